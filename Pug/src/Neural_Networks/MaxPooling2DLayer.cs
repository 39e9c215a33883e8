/*
 * Describes a 2D max-pooling node that stores pool size, strides and padding, which ToKeras passes
 * to keras.layers.max_pooling2d on the parent's output tensor. The parent is located by ID in
 * layers, and its tensor is taken from the same index in tensors.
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
    public class MaxPooling2DLayer : Layer
    {
        public static string LayerName { get { return "MaxPooling2D"; } }
        public override string Name { get { return LayerName; } }
        public Tensorflow.Keras.Activation Activation {get ; set ; }
        public Guid Parent { get; set; }
        private Guid id;
        public override Guid ID { get { return id; } }
        public IInitializer KernelInitializer { get; set; }
        public IInitializer BiasInitializer { get; set; }
        /// <summary>
        /// Window size per spatial axis: [2, 2] with strides of 2 and valid padding turns a 28 by
        /// 28 input into 14 by 14.
        /// </summary>
        public List<int> PoolSize { get; set; }
        public List<int> Strides { get; set; }
        public string Padding { get; set; }

        public MaxPooling2DLayer(Guid parent, List<int> pool_size, List<int> strides = null, string padding = "valid", List<Layer> upstream_layers = null)
        {
            Parent = parent;
            PoolSize = pool_size;
            Strides = strides;
            Padding = padding;
            UpstreamLayers= upstream_layers;
            id = Guid.NewGuid();
        }
        public override Tensorflow.Tensor ToKeras(List<Tensorflow.Tensor> tensors, List<Layer> layers, ref Dictionary<string,int> layer_indexes)
        {
            int parentIndex = layers.FindIndex(x => x.ID == Parent);

            // Data is read as channels_last, meaning batch, height, width, channels. Null pool
            // sizes and strides are forwarded as null.
            return keras.layers.max_pooling2d(tensors[parentIndex],PoolSize==null? null : PoolSize.ToArray(), Strides == null ? null : Strides.ToArray(), Padding, "channels_last", GenerateName(ref layer_indexes));
        }
        public override string ToString()
        {
            return "MaxPooling2D Layer";
        }
    }
}
