/*
 * Describes a 2D upsampling node that has no settings of its own beyond its parent. ToKeras
 * resolves the parent's index by ID and applies a Keras UpSampling2D to the tensor at that index.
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
    public class UpSampling2DLayer : Layer
    {
        public static string LayerName { get { return "UpSampling2D"; } }
        public override string Name { get { return LayerName; } }
        public Tensorflow.Keras.Activation Activation {get ; set ; }
        public Guid Parent { get; set; }
        private Guid id;
        public override Guid ID { get { return id; } }
        public IInitializer KernelInitializer { get; set; }
        public IInitializer BiasInitializer { get; set; }

        public UpSampling2DLayer(Guid parent, List<Layer> upstream_layers = null)
        {
            Parent = parent;
            UpstreamLayers= upstream_layers;
            id = Guid.NewGuid();
        }
        public override Tensorflow.Tensor ToKeras(List<Tensorflow.Tensor> tensors, List<Layer> layers, ref Dictionary<string,int> layer_indexes)
        {
            int parentIndex = layers.FindIndex(x => x.ID == Parent);
            // Size and data format are passed as null. Nearest interpolation copies each input
            // pixel into a block, so with a 2 by 2 size a 14 by 14 input becomes 28 by 28.
            return keras.layers.UpSampling2D(null, null, "nearest", this.GenerateName(ref layer_indexes)).Apply(tensors[parentIndex]);
        }
        public override string ToString()
        {
            return "UpSampling2D Layer";
        }
    }
}
