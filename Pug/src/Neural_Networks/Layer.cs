/*
 * Holds what every network node shares: a type name, a unique ID, the upstream list, the
 * activation choice and the abstract ToKeras step. Model building hands each node the same layers
 * and tensors lists, in which a parent's position in layers is also where its output sits in
 * tensors, plus one name-counter dictionary that GenerateName advances per type. Static helpers
 * turn the component's enum choices and number lists into Keras initializers and activations.
 */
using Pug.Utilities;
using System;
using System.Collections.Generic;
using Tensorflow;
using static Tensorflow.Binding;
using static Tensorflow.KerasApi;
using Tensorflow.Keras;
using Tensorflow.Operations.Initializers;
using Tensorflow.Keras.Engine;
using Rhino.Geometry;
using Tensorflow.NumPy;
using Rhino.UI;
using Grasshopper.Kernel;

namespace Pug.Neural_Networks
{
    public abstract class Layer : IGrassPug
    {
        public abstract string Name { get; }
        public abstract Guid ID { get; }

        public List<Layer> UpstreamLayers { get; set; }
        public ActivationType ActivationType { get; set; }
        /// <summary>
        /// Reads the current count for this type's Name and then increments it, so names are unique
        /// per type within one dictionary. With {Dense: 0}, two calls give Dense_0 and then Dense_1
        /// and leave Dense at 2. The Name key must already be present, because the dictionary
        /// indexer throws on a missing key.
        /// </summary>
        public string GenerateName(ref Dictionary<string,int> layer_indexes)
        {
            int i= layer_indexes[Name];
            layer_indexes[Name]++;
            return Name + "_" + i.ToString();
        }
        public abstract Tensorflow.Tensor ToKeras(List<Tensorflow.Tensor> tensors, List<Layer> layers, ref Dictionary<string,int> layer_indexes);
        public abstract override string ToString();

        /// <summary>
        /// Returns help text naming each initializer and the parameters, in input order, that
        /// GetInitializer reads from the values list.
        /// </summary>
        public static string GetInitializersDefaultValues()
        {
            return "Overwrite default values of initializers:" + Environment.NewLine +
                "Zeros:" + Environment.NewLine +
                "Ones:" + Environment.NewLine +
                "Constant: Value=0.0;" + Environment.NewLine +
                "RandomUniform: MinVal=-0.05; MaxVal=0.05;" + Environment.NewLine +
                "RandomNormal: Mean=0.0; StdDev=0.05;" + Environment.NewLine +
                "TruncatedNormal: Mean=0.0; StdDev=1.0;" + Environment.NewLine +
                "GlorotUniform: Scale=1.0;" + Environment.NewLine +
                "HeNormal: Factor=2.0;" + Environment.NewLine;
        }
        /// <summary>
        /// Checks the value count for the chosen type; when it does not fit, it returns null with
        /// msg set, and otherwise msg stays empty. With zero values, the random and scaling types
        /// use their library defaults, while Ones and Zeros accept no values and Constant needs
        /// exactly one. An unknown type returns null with an empty msg, and a null values list
        /// throws on Count.
        /// </summary>
        public static IInitializer GetInitializer(InitializerType type, List<double> values, out string msg)
        {
            msg = "";
            switch (type)
            {
                case InitializerType.Ones:
                    if (values.Count != 0)
                    {
                        msg = "The Ones initializer doesn't take any input values. Check description in Grasshopper component. ";
                        return null;
                    }
                    return tf.ones_initializer;
                case InitializerType.Zeros:
                    if (values.Count != 0)
                    {
                        msg = "The Zeros initializer doesn't take any input values. Check description in Grasshopper component. ";
                        return null;
                    }
                    return tf.zeros_initializer;
                case InitializerType.Constant:
                    if (values.Count != 1)
                    {
                        msg = "The Constant initializer takes one input value. Check description in Grasshopper component. ";
                        return null;
                    }
                    return tf.constant_initializer((float)values[0]);
                // Values are read as minimum, then maximum: [-0.1, 0.1] gives a uniform range from
                // -0.1f to 0.1f.
                case InitializerType.RandomUniform:
                    if (values.Count == 0)
                        return new Tensorflow.Operations.Initializers.RandomUniform();
                    if (values.Count != 2)
                    {   
                        msg = "The Random Uniform initializer takes two input values. Check description in Grasshopper component. ";
                        return null;
                    }
                    return new Tensorflow.Operations.Initializers.RandomUniform(TF_DataType.TF_FLOAT, (float)values[0], (float)values[1]);
                // Two values are read as mean, then standard deviation, matching the order in the
                // help text.
                case InitializerType.RandomNormal:
                    if (values.Count == 0)
                        return tf.random_normal_initializer(); 
                    if (values.Count != 2)
                    {
                        msg = "The Random Normal initializer takes two input values. Check description in Grasshopper component. ";
                        return null;
                    }
                    return tf.random_normal_initializer((float)values[0], (float)values[1]);
                case InitializerType.TruncatedNormal:
                    if (values.Count == 0)
                        return tf.truncated_normal_initializer();
                    if (values.Count != 2)
                    {
                        msg = "The Truncated Normal initializer takes two input values. Check description in Grasshopper component. ";
                        return null;
                    }
                    return tf.truncated_normal_initializer((float)values[0], (float)values[1]);
                case InitializerType.GlorotUniform: 
                    if (values.Count == 0)
                        return new Tensorflow.Operations.Initializers.GlorotUniform();
                    if (values.Count != 1)
                    {
                       msg = "The Glorot Uniform initializer takes one input value. Check description in Grasshopper component. ";
                        return null;
                    }
                    return new Tensorflow.Operations.Initializers.GlorotUniform((float)values[0]);
                // He Normal is built as VarianceScaling, and a single value such as 2.0 becomes
                // its scaling factor.
                case InitializerType.HeNormal: 
                    if (values.Count == 0)
                        return new Tensorflow.Operations.Initializers.VarianceScaling();
                    if (values.Count != 1)
                    {
                       msg = "The He Normal initializer takes one input value. Check description in Grasshopper component. ";
                        return null;
                    }
                    return new Tensorflow.Operations.Initializers.VarianceScaling((float)values[0]);
                default: return null;
            }
        }

        /// <summary>
        /// Maps the enum to a Keras activation. Any type not listed, including None, returns null,
        /// which the layers pass on to Keras as no activation.
        /// </summary>
        public static Tensorflow.Keras.Activation GetActivation(ActivationType activationType)
        {
            switch (activationType)
            {
                case ActivationType.Sigmoid:
                    return keras.activations.Sigmoid;              
                case ActivationType.Softmax:
                    return keras.activations.Softmax;            
                case ActivationType.Tanh:
                    return keras.activations.Tanh;              
                case ActivationType.ReLu:
                    return keras.activations.Relu;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Two layers are equal only when both their runtime types and their IDs match. Since each
        /// constructor draws a new Guid, separately built layers with identical settings compare
        /// unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            else if (obj.GetType() != GetType())
                return false;
            else
            {
                Layer layer = obj as Layer;
                return (this.ID == layer.ID);
            }
        }
    }
}
