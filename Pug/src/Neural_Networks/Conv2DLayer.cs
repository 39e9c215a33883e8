/*
 * Describes a 2D convolution node whose settings stay as plain values until ToKeras turns them
 * into a Keras Conv2D and applies it to the parent's output tensor. The parent is found by ID in
 * the layers list, and that same index must address its output in tensors, so the two lists have
 * to stay in step. GetPadding maps the padding enum to the string stored in Padding.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using NumSharp;
using Rhino.Display;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using static Tensorflow.Binding;
using static Tensorflow.KerasApi;
using Tensorflow.Keras;
using Tensorflow.Operations.Initializers;
using Tensorflow.Keras.Engine;
using Tensorflow;
using System.Linq;
using Gym;
using Pug.Utilities;

namespace Pug.Neural_Networks
{
    public class Conv2DLayer : Layer
    {
        public static string LayerName { get { return "Conv2D"; } }
        public override string Name { get { return LayerName; } }
        public int Filters {get ; set ; }
        public Tensorflow.Keras.Activation Activation {get ; set ; }
        public Guid Parent { get; set; }
        private Guid id;
        public override Guid ID { get { return id; } }
        public IInitializer KernelInitializer { get; set; }
        public IInitializer BiasInitializer { get; set; }
        /// <summary>
        /// Null means no kernel size or stride array is passed to Keras. A list such as [3, 3] is
        /// turned into an int array of the same values when the model is built.
        /// </summary>
        public List<int> KernelSize { get; set; }
        public List<int> Strides { get; set; }
        public string Padding { get; set; }
        
        public Conv2DLayer(Guid parent, int filters,List<int> kernel_size = null, List<int> strides = null, string padding = "valid", List<Layer> upstream_layers = null, Tensorflow.Keras.Activation activation = null, ActivationType activationtype = ActivationType.None, IInitializer kernel_initializer =null, IInitializer bias_initializer = null)
        {
            Parent = parent;
            Filters = filters;
            KernelSize = kernel_size;
            Strides = strides;
            Padding = padding;
            UpstreamLayers= upstream_layers;
            Activation = activation;
            ActivationType = activationtype;
            KernelInitializer = kernel_initializer;
            BiasInitializer = bias_initializer;
            id = Guid.NewGuid();
        }
        public override Tensorflow.Tensor ToKeras(List<Tensorflow.Tensor> tensors, List<Layer> layers, ref Dictionary<string,int> layer_indexes)
        {
            // FindIndex gives -1 when no layer carries the Parent ID, and the indexing of tensors
            // below then throws.
            int parentIndex = layers.FindIndex(x => x.ID == Parent);

            return keras.layers.Conv2D(Filters, KernelSize == null? null : KernelSize.ToArray(), Strides == null ? null : Strides.ToArray(), Padding, null, null,1, Activation, true, KernelInitializer,BiasInitializer, null, null,null, GenerateName(ref layer_indexes)).Apply(tensors[parentIndex]);
        }
        public override string ToString()
        {
            return "Conv2D Layer";
        }

        public static string GetPadding(PaddingType padding_type)
        {
            switch (padding_type) 
            {
                case PaddingType.valid:
                    return "valid";
                case PaddingType.same:
                    return "same";
                default:
                    // Any other enum value yields this text instead of throwing, so nothing fails
                    // here and the text is what gets stored as the padding value.
                    return "invalid padding";
            }            
        }
    }
}
