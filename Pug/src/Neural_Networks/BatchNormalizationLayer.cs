/*
 * Wraps a Keras batch-normalization step as a graph node that records its parent by ID. When the
 * model is built, ToKeras looks up the parent's position in the layer list and applies the
 * normalization to the tensor at that same position.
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
using Tensorflow.Keras.Engine;
using Tensorflow;
using Gym;
using Pug.Utilities;

namespace Pug.Neural_Networks
{
    public class BatchNormalizationLayer : Layer
    {
        public static string LayerName { get { return "Batch Normalization"; } }
        public override string Name { get { return LayerName; } }
        public float Momentum { get; set; }
        public Guid Parent { get; set; }
        private Guid id;
        public override Guid ID { get { return id; } }

        public BatchNormalizationLayer(Guid parent, double momentum, List<Layer> upstream_layers = null)
        {
            Parent = parent;
            Momentum = (float)momentum;
            UpstreamLayers = upstream_layers;
            id = Guid.NewGuid();
        }
        public override Tensorflow.Tensor ToKeras(List<Tensorflow.Tensor> tensors, List<Layer> layers, ref Dictionary<string,int> layer_indexes)
        {
            int parentIndex = layers.FindIndex(x => x.ID == Parent);

            // Normalizes along the last axis (-1) with epsilon 0.001. The name comes from
            // GenerateName, so each call advances the shared counter for this layer type.
            return keras.layers.BatchNormalization(-1, Momentum, 0.001f, true, true, null, null, null,  null, true, GenerateName(ref layer_indexes)).Apply(tensors[parentIndex]);
        }
        public override string ToString()
        {
            return "Batch Normalization Layer";
        }
    }
}
