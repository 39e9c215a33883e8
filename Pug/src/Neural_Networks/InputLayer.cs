/*
 * Describes the network's entry point, which has no parent and starts with an empty upstream list.
 * ToKeras ignores tensors and layers and creates a Keras input of the stored Shape instead.
 * GetSize gives the number of values one sample of that shape holds.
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
    public class InputLayer : Layer
    {
        public static string LayerName { get { return "Input"; } }
        public override string Name { get { return LayerName; } }
        public List<int> Shape { get; set; }
        private Guid id;
        public override Guid ID { get { return id; } }

        public InputLayer(List<int> shape)
        {
            Shape = shape;
            id = Guid.NewGuid();
            UpstreamLayers = new List<Layer>();
        }
        public override Tensorflow.Tensor ToKeras(List<Tensorflow.Tensor> tensors, List<Layer> layers, ref Dictionary<string,int> layer_indexes)
        {
            return keras.Input(new Tensorflow.Shape(Shape.ToArray()), -1, null, TF_DataType.DtInvalid, GenerateName(ref layer_indexes), false, false, null);
        }
        public override string ToString()
        {
            return "Input Layer";
        }
        public int GetSize()
        {
            // Product of all dimensions, starting from 1: Shape [28, 28, 1] gives 784, and an
            // empty Shape gives 1.
            int s = 1;
            for (int i=0; i<Shape.Count; i++)
            {
                s *= Shape[i];
            }
            return s;
        }
    }
}
