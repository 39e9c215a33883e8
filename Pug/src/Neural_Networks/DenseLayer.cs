/*
 * Describes a fully connected node of Size units that is turned into a Keras dense layer when the
 * model is built. ToKeras locates the parent by ID in layers and takes the tensor at the same
 * index in tensors as input. It then calls keras.layers.dense directly on that tensor, rather than
 * creating a layer and calling Apply.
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
    public class DenseLayer : Layer
    {
        public static string LayerName { get { return "Dense"; } }
        public override string Name { get { return LayerName; } }
        /// <summary>
        /// Number of output units: a parent output of shape [batch, 64] with Size 10 yields [batch,
        /// 10].
        /// </summary>
        public int Size { get; set; }
        public Tensorflow.Keras.Activation Activation {get ; set ; }

        public Guid Parent { get; set; }
        private Guid id;
        public override Guid ID { get { return id; } }
        public IInitializer KernelInitializer { get; set; }
        public IInitializer BiasInitializer { get; set; }
        public DenseLayer(Guid parent, int size,List<Layer> upstream_layers = null, Tensorflow.Keras.Activation activation = null, ActivationType activationtype = ActivationType.None, IInitializer kernel_initializer=null, IInitializer bias_initializer=null)
        {
            Parent = parent;
            Size = size;
            UpstreamLayers= upstream_layers;
            Activation = activation;
            ActivationType = activationtype;
            KernelInitializer = kernel_initializer;
            BiasInitializer = bias_initializer;
            id = Guid.NewGuid();
        }
        public override Tensorflow.Tensor ToKeras(List<Tensorflow.Tensor> tensors, List<Layer> layers, ref Dictionary<string,int> layer_indexes)
        {
            // Returns -1 if the Parent ID is absent, which makes the tensors lookup throw.
            int parentIndex = layers.FindIndex(x => x.ID == Parent);
            // GenerateName is evaluated as an argument before dense runs, so the Dense counter
            // advances even if building the layer then fails.
            return keras.layers.dense(tensors[parentIndex], Size, Activation, true, KernelInitializer, BiasInitializer, true, GenerateName(ref layer_indexes));
        }
        public override string ToString()
        {
            return "Dense Layer";
        }
    }
}
