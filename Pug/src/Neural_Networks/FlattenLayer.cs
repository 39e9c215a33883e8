/*
 * Describes a node that flattens its parent's output to one dimension per sample. ToKeras finds
 * the parent by ID, takes the tensor at the same index and applies a Keras Flatten layer named
 * from the shared counter.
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
    public class FlattenLayer : Layer
    {
        public static string LayerName { get { return "Flatten"; } }
        public override string Name { get { return LayerName; } }
        public Guid Parent { get; set; }
        private Guid id;
        public override Guid ID { get { return id; } }

        public FlattenLayer(Guid parent, List<Layer> upstream_layers = null)
        {
            Parent = parent;
            UpstreamLayers= upstream_layers;
            id = Guid.NewGuid();
        }
        public override Tensorflow.Tensor ToKeras(List<Tensorflow.Tensor> tensors, List<Layer> layers, ref Dictionary<string,int> layer_indexes)
        {
            int parentIndex = layers.FindIndex(x => x.ID == Parent);

            // For example, an input of shape [batch, 7, 7, 32] comes out as [batch, 1568], and the
            // layer is named Flatten_N, where N is the current Flatten count.
            return keras.layers.Flatten(null, GenerateName(ref layer_indexes)).Apply(tensors[parentIndex]);
        }
        public override string ToString()
        {
            return "Flatten Layer";
        }
    }
}
