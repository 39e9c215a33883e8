/*
 * Describes a dropout node with a drop rate, which is turned into a Keras Dropout layer and
 * applied to the parent's output when the model is built. The parent is resolved by ID to an index
 * that the layers and tensors lists share.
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
using Gym;
using Pug.Utilities;

namespace Pug.Neural_Networks
{
    public class DropoutLayer : Layer
    {
        public static string LayerName { get { return "Dropout"; } }
        public override string Name { get { return LayerName; } }
        /// <summary>
        /// Fraction of inputs dropped during training, narrowed from the constructor's double; 0.25
        /// drops about a quarter of the values.
        /// </summary>
        public float Rate { get; set; }

        public Tensorflow.Keras.Activation Activation {get ; set ; }
        public Guid Parent { get; set; }
        private Guid id;
        public override Guid ID { get { return id; } }
        public IInitializer KernelInitializer { get; set; }
        public IInitializer BiasInitializer { get; set; }

        public DropoutLayer(Guid parent, double rate, List<Layer> upstream_layers = null)
        {
            Parent = parent;
            Rate = (float)rate;
            UpstreamLayers= upstream_layers;
            id = Guid.NewGuid();
        }
        public override Tensorflow.Tensor ToKeras(List<Tensorflow.Tensor> tensors, List<Layer> layers, ref Dictionary<string,int> layer_indexes)
        {
            // If no layer has the Parent ID, the index is -1 and tensors[-1] throws.
            int parentIndex = layers.FindIndex(x => x.ID == Parent);
            return keras.layers.Dropout(Rate, null, null, GenerateName(ref layer_indexes)).Apply(tensors[parentIndex]);
        }
        public override string ToString()
        {
            return "Dropout Layer";
        }
    }
}
