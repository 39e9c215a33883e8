/*
 * Describes a leaky ReLU node that is built as a Keras LeakyReLU layer over its parent's output.
 * The parent is found by ID in layers, and its output is read from tensors at the same index.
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
    public class LeakyReLULayer : Layer
    {
        public static string LayerName { get { return "LeakyReLU"; } }
        public override string Name { get { return LayerName; } }
        /// <summary>
        /// Slope used for negative inputs: with 0.1, an input of -5 becomes -0.5, while positive
        /// inputs pass unchanged.
        /// </summary>
        public float Alpha { get; set; }

        public Guid Parent { get; set; }
        private Guid id;
        public override Guid ID { get { return id; } }

        public LeakyReLULayer(Guid parent, double alpha, List<Layer> upstream_layers = null)
        {
            Parent = parent;
            Alpha = (float)alpha;
            UpstreamLayers = upstream_layers;
            id = Guid.NewGuid();
        }
        public override Tensorflow.Tensor ToKeras(List<Tensorflow.Tensor> tensors, List<Layer> layers, ref Dictionary<string,int> layer_indexes)
        {
            // No match for the Parent ID gives -1, and the tensors indexer then throws.
            int parentIndex = layers.FindIndex(x => x.ID == Parent);
            return keras.layers.LeakyReLU(Alpha, GenerateName(ref layer_indexes)).Apply(tensors[parentIndex]);
        }
        public override string ToString()
        {
            return "LeakyReLU Layer";
        }
    }
}
