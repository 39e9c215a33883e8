/*
 * Wraps a feed-forward classifier built on TensorFlow.NET Keras. It can assemble a network itself
 * from an input size, hidden unit counts and labels (the implicit case), or it can adopt a
 * caller-supplied network once CheckANN accepts it. Both paths end by building the model and
 * compiling it with sparse categorical cross-entropy, so training targets are class indices rather
 * than one-hot vectors. Train and Predict work on the compiled Model. Save and Load move only
 * weights, so a loaded file must match the current architecture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tensorflow.Keras.Engine;
using Tensorflow.NumPy;
using static Tensorflow.Binding;
using static Tensorflow.KerasApi;

namespace Pug.Agents
{
    public class ClassificationAgent : Agent
    {
        public Neural_Networks.ANN NeuralNetwork { get; set; }

        public int InputSize { get; set; }
        public int OutputSize { get; set; }
        public List<int> HiddenUnits { get; set; }
        public List<string> Labels { get; set; }    

        /// <summary>
        /// Assigning GHWriter.Activate is a first touch of that class's statics, which runs its
        /// static constructor and so redirects Console output; the stored value itself is not read
        /// by this code.
        /// </summary>
        public ClassificationAgent()
        {
            Utilities.GHWriter.Activate = true; // so Console output is redirected to GH panel
        }

        /// <summary>
        /// Labels and HiddenUnits are shared by reference with the source agent, not copied. An
        /// implicit network is regenerated through CreateAgent, which replaces NeuralNetwork and
        /// appends a size suffix to its name, so the source name is restored afterwards. An
        /// explicit network is rebuilt from its own layers via ResetModel. Weights are copied last
        /// because both rebuild paths leave a freshly initialised model.
        /// </summary>
        public ClassificationAgent(ClassificationAgent other) : this()
        {
            Labels = other.Labels;
            InputSize = other.InputSize;
            OutputSize = other.OutputSize;
            HiddenUnits = other.HiddenUnits;
            NeuralNetwork = new Neural_Networks.ANN(other.NeuralNetwork);
            if (NeuralNetwork.ImplicitNetwork)
            {
                this.CreateAgent(InputSize, Labels, HiddenUnits, "Classification_Model", true);    
                NeuralNetwork.Name = other.NeuralNetwork.Name;
            }
            else
            {
                NeuralNetwork.Name = other.NeuralNetwork.Name;
                this.ResetModel();
            }
            NeuralNetwork.CopyWeights(other.NeuralNetwork);
        }


        public void CreateAgent(int input_size, List<string> labels, List<int> hidden_units, string name="Classification_Model", bool silent = false)
        {
            // Skips the rebuild, and so keeps trained weights, when an implicit model with the
            // same input size, label count and hidden units already exists.
            if (NeuralNetwork != null && NeuralNetwork.Model != null && InputSize == input_size &&
                OutputSize == labels.Count && HiddenUnits != null && NeuralNetwork.ImplicitNetwork &&
                HiddenUnits.SequenceEqual(hidden_units))
                return;

            tf.enable_eager_execution();

            InputSize = input_size;
            OutputSize = labels.Count;
            HiddenUnits = hidden_units;
            Labels = labels;

            NeuralNetwork = new Neural_Networks.ANN();  
            NeuralNetwork.Name = name;
            NeuralNetwork.Layers = new List<Neural_Networks.Layer>();

            // Layer h+1 links to layer h by ID. With input_size 5, hidden_units [32, 16] and three
            // labels, the chain is Input(5), Dense 32 ReLU, Dense 16 ReLU, Dense 3 softmax, and
            // the output index is 3.
            NeuralNetwork.Layers.Add(new Neural_Networks.InputLayer(new List<int> { input_size }));
            for (int h = 0; h < hidden_units.Count; h++)
            {
                NeuralNetwork.Layers.Add(new Neural_Networks.DenseLayer(NeuralNetwork.Layers[h].ID, hidden_units[h], null,
                    keras.activations.Relu, Neural_Networks.ActivationType.None));
            }

            NeuralNetwork.Layers.Add(new Neural_Networks.DenseLayer(NeuralNetwork.Layers[hidden_units.Count].ID, labels.Count, 
                null, keras.activations.Softmax, Neural_Networks.ActivationType.Softmax));

            NeuralNetwork.input_layer_indexes = new List<int> { 0};
            NeuralNetwork.output_layer_indexes = new List<int> { hidden_units.Count+1 };

            NeuralNetwork.CreateModel(name);

            if(!silent)
                NeuralNetwork.Model.summary();

            NeuralNetwork.CompileModel(keras.losses.SparseCategoricalCrossentropy(), new string[] { "accuracy" });
            // The suffix from get_layers_units is empty unless the network reports
            // ImplicitNetwork; otherwise, for the example above, the name becomes
            // Classification_Model_5_32_16_3.
            NeuralNetwork.Name = NeuralNetwork.Name + "_" + get_layers_units();
        }


        /// <summary>
        /// Adopts a user-built network. Returns false with the reason in msg if CheckANN rejects
        /// it, and true when the network is already in place or has just been built and compiled.
        /// </summary>
        public bool CreateAgent(Neural_Networks.ANN ann, List<string> labels, Neural_Networks.Tensor input_tensor, out string msg, bool silent = false)
        {
            msg = "";
            if(!CheckANN(ann, input_tensor, labels, out msg))
                return false;

            // An explicit model with equal layers, optimizer, learning rate and name is reused as
            // is, keeping its weights.
            if (NeuralNetwork != null && NeuralNetwork.Model != null && !NeuralNetwork.ImplicitNetwork && ann.Layers.SequenceEqual(NeuralNetwork.Layers) &&
                ann.OptimizerType == NeuralNetwork.OptimizerType && ann.LearningRate == NeuralNetwork.LearningRate && NeuralNetwork.Name == ann.Name)
                return true;
            

            tf.enable_eager_execution();

            Labels = labels;
            NeuralNetwork = ann;
                        
            // HiddenUnits only describes implicit networks; InputSize and OutputSize are left
            // unchanged on this path.
            HiddenUnits = null;

            if (NeuralNetwork.Name == "")
                NeuralNetwork.Name = "Classification_Model";

            NeuralNetwork.CreateModel(NeuralNetwork.Name);

            if (!silent)
                NeuralNetwork.Model.summary();

            NeuralNetwork.CompileModel(keras.losses.SparseCategoricalCrossentropy(), new string[] { "accuracy" });
            
            return true;
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, whose text goes to msg. The output
        /// layer that is checked is the last entry of Layers, not the one named by
        /// output_layer_indexes. Input compatibility first compares element counts. Explicit
        /// networks must also match the shape exactly, while implicit ones accept any shape with
        /// the same count, such as a [2, 3] tensor against an input of size 6, because Predict
        /// flattens the input.
        /// </summary>
        public static bool CheckANN(Neural_Networks.ANN ann, Neural_Networks.Tensor input_tensor,
            List<string> labels, out string msg)
        {
            msg = "";

            /// checking output layer
            if (ann.output_layer_indexes.Count != 1)
            {
                msg = "There can be jsut one output layer. ";
                return false;
            }


            Neural_Networks.DenseLayer output_layer = ann.Layers[ann.Layers.Count - 1] as Neural_Networks.DenseLayer;
            if(output_layer == null)
            {
                msg = "The output layer must be a Dense layer. ";
                return false;
            }

            if(output_layer.ActivationType != Neural_Networks.ActivationType.Softmax)
            {
                msg = "The last layer must have a softmax activation function. ";
                return false;
            }

            if (output_layer.Size != labels.Count)
            {
                msg = "The last layer must have the same number of units as labels are. ";
                return false;
            }

            /// checking input layer
            if (ann.input_layer_indexes.Count != 1)
            {
                msg = "There can be just one input layer in a classification model. ";
                return false;
            }

            Neural_Networks.InputLayer input_layer = ann.Layers[ann.input_layer_indexes[0]] as Neural_Networks.InputLayer;

            if (input_layer == null)
            {
                msg = "The input layer must be an Input Layer. ";
                return false;
            }

            if (input_tensor.GetSize() != input_layer.GetSize())
            {
                msg = "The input tensor is not compatible with the input shape. ";
                return false;
            }

            if (!ann.ImplicitNetwork &&  !input_layer.Shape.SequenceEqual(input_tensor.Shape))
            {
                msg = "The input tensor is not compatible with the input shape. ";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rebuilds and recompiles from the current layers, which discards learned weights.
        /// </summary>
        public void ResetModel()
        {
            this.NeuralNetwork.CreateModel(this.NeuralNetwork.Name);
            this.NeuralNetwork.CompileModel(keras.losses.SparseCategoricalCrossentropy(), new string[] { "accuracy" });
        }

        /// <summary>
        /// Targets are flattened to one dimension of length dims[0], so a (100, 1) column of class
        /// indices becomes a vector of 100. The returned list holds whatever fit writes into
        /// losses.
        /// </summary>
        public List<double> Train(NDArray x_train, NDArray y_train, int batch_size = 64, int epochs = 2, float validation_split = 0.2f)
        {
            NDArray y = y_train.reshape(y_train.dims[0]);
            
            List<double> losses = new List<double>();
            NeuralNetwork.Model.fit(x_train, y, ref losses, batch_size, epochs, 1, validation_split:validation_split);
            return losses;
        }

        /// <summary>
        /// For implicit networks, each sample is flattened to (BatchDim, element count) to suit the
        /// single dense input layer. Only the first model output is returned, with one softmax row
        /// per sample.
        /// </summary>
        public NDArray Predict(Neural_Networks.Tensor input_tensor)
        {
            NDArray x = input_tensor.Array;
            if (NeuralNetwork.ImplicitNetwork)
                x = x.reshape((input_tensor.BatchDim, input_tensor.GetSize()));
        
            return NeuralNetwork.Model.Apply(x)[0].numpy();
        }

        /// <summary>
        /// Only weights are written. The file name is derived from the network name, which for
        /// implicit networks encodes the layer sizes.
        /// </summary>
        public override void Save(string path)
        {
            NeuralNetwork.Model.save_weights(WeightsFile(path, NeuralNetwork.Name));
        }

        /// <summary>
        /// Expects a full weights file path and a model already built with a matching architecture.
        /// </summary>
        public override void Load(string file_path)
        {
            NeuralNetwork.Model.load_weights(file_path);
        }

        public override string ToString()
        {
            return "ANN->Task:Classification;Layers:"+NeuralNetwork.get_layers_description();
        }

        /// <summary>
        /// Joins input, hidden and output sizes with underscores, e.g. 5_32_16_3; returns an empty
        /// string for explicit or missing networks.
        /// </summary>
        public string get_layers_units()
        {
            if (NeuralNetwork == null || !NeuralNetwork.ImplicitNetwork)
                return "";

            string names = InputSize.ToString() + "_";
            for (int i = 0; i < HiddenUnits.Count; i++)
                names += HiddenUnits[i].ToString() + "_";
            names += OutputSize.ToString();
            return names;
        }

        public override Model[] GetNeuralNetworks()
        {
            return new Model[] { NeuralNetwork.Model };
        }
    }
}
