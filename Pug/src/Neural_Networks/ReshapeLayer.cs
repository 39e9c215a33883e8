/*
 * Describes a node that reshapes its parent's output to a fixed target shape. It is applied as a
 * Keras Reshape layer to the tensor whose index matches the parent's position in layers.
 */
using System;
using System.Collections.Generic;
using Tensorflow;
using static Tensorflow.Binding;
using static Tensorflow.KerasApi;
using Pug.Utilities;
using Tensorflow.Keras.Engine;
using Tensorflow.Keras;
using Tensorflow.NumPy;

namespace Pug.Neural_Networks
{
    public class ReshapeLayer : Layer
    {
        public static string LayerName { get { return "Reshape"; } }
        public override string Name { get { return LayerName; } }

        public Shape TargetShape {get;set;}
        public Guid Parent { get; set; }
        private Guid id;
        public override Guid ID { get { return id; } }

        public ReshapeLayer(Guid parent, int[] shape, List<Layer> upstream_layers = null)
        {
            Parent = parent;
            // Keras Reshape leaves the batch axis out of the target shape, so for example [7, 7,
            // 32] needs an input holding 1568 values per sample.
            TargetShape = new Shape(shape);
            UpstreamLayers = upstream_layers;
            id = Guid.NewGuid();
        }
        public override Tensorflow.Tensor ToKeras(List<Tensorflow.Tensor> tensors, List<Layer> layers, ref Dictionary<string,int> layer_indexes)
        {
            // A missing parent yields -1, and reading tensors at that index then throws.
            int parentIndex = layers.FindIndex(x => x.ID == Parent);

            return keras.layers.Reshape(TargetShape, GenerateName(ref layer_indexes)).Apply(tensors[parentIndex]);
        }
        public override string ToString()
        {
            return "Reshape Layer";
        }
    }
}
