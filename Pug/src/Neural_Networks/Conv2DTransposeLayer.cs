/*
 * Describes a transposed-convolution node, the upsampling counterpart of Conv2DLayer, which holds
 * filters, kernel size, strides, padding, activation and initializers until ToKeras builds the
 * Keras layer. ToKeras finds the parent's index by ID in layers and applies the new layer to the
 * tensor at that index, so tensors must list each layer's output in the same order. The layer name
 * is drawn from the shared per-type counter.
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
    public class Conv2DTransposeLayer : Layer
    {
        public static string LayerName { get { return "Conv2DTranspose"; } }
        public override string Name { get { return LayerName; } }
        public int Filters {get ; set ; }
        public Tensorflow.Keras.Activation Activation {get ; set ; }
        public Guid Parent { get; set; }
        private Guid id;
        public override Guid ID { get { return id; } }
        public IInitializer KernelInitializer { get; set; }
        public IInitializer BiasInitializer { get; set; }
        /// <summary>
        /// Kernel size and strides are optional: null is passed through unchanged, while a list
        /// like [2, 2] becomes an int array with the same values.
        /// </summary>
        public List<int> KernelSize { get; set; }
        public List<int> Strides { get; set; }
        public string Padding { get; set; }

        public Conv2DTransposeLayer(Guid parent, int filters,List<int> kernel_size = null, List<int> strides = null, string padding = "valid", List<Layer> upstream_layers = null, Tensorflow.Keras.Activation activation = null, ActivationType activationtype = ActivationType.None, IInitializer kernel_initializer =null, IInitializer bias_initializer = null) 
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
            // When no layer has the Parent ID, the result is -1 and tensors[parentIndex] throws.
            int parentIndex = layers.FindIndex(x => x.ID == Parent);

            // Activation may be null, which is what GetActivation returns for a type it does not
            // map; Keras then applies no activation.
            return keras.layers.Conv2DTranspose(Filters, KernelSize == null ? null : KernelSize.ToArray(), Strides == null ? null : Strides.ToArray(), Padding, null, null, Activation, false, KernelInitializer, BiasInitializer, null, null, null, GenerateName(ref layer_indexes)).Apply(tensors[parentIndex]);
        }
        public override string ToString()
        {
            return "Conv2DTranspose Layer";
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
                    // Unmapped enum values return this marker string rather than raising an
                    // exception.
                    return "invalid padding";
            }    
        }
    }
}
