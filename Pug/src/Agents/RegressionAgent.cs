/*
 * Wraps one neural network that predicts a single value, trained with mean squared error and
 * tracking mean absolute error. The network is built either from sizes by the first CreateAgent
 * overload, which lays out Dense ReLU layers and a one-unit output, or from a caller-supplied ANN
 * by the second, which must first pass CheckANN. Both overloads return early without rebuilding
 * when the current network already matches the request. Train reshapes targets into a column
 * before fitting, and Predict flattens each sample for implicit networks before applying the
 * model. Save and Load go through the Agent base class's weight-file handling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Tensorflow.NumPy;

namespace Pug.Agents
{
    /// <summary>
    /// Regression agent
    /// </summary>
    public class RegressionAgent : Agent
    {
        /// <summary>
        /// Neural network to be used as Agent's approximator
        /// </summary>
        public Neural_Networks.ANN NeuralNetwork { get; set; }

        /// <summary>
        /// Input size
        /// </summary>
        public int InputSize { get; set; }

        /// <summary>
        /// Output size
        /// </summary>
        public int OutputSize { get; set; }

        /// <summary>
        /// Hidden units
        /// </summary>
        public List<int> HiddenUnits { get; set; }

        /// <summary>
        /// Creator
        /// </summary>
        public RegressionAgent() : base()
        {
            Utilities.GHWriter.Activate = true;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public RegressionAgent(RegressionAgent other) : this()
        {
            // The assignment shares the HiddenUnits list with the source agent rather than copying
            // it.
            InputSize = other.InputSize;
            OutputSize = other.OutputSize;
            HiddenUnits = other.HiddenUnits;

            //Copy network
            NeuralNetwork = new Neural_Networks.ANN(other.NeuralNetwork);

            //Create agent
            if (NeuralNetwork.ImplicitNetwork)
            {
                // For implicit networks the network is rebuilt from sizes, and CreateAgent appends
                // a size suffix to the name, so the source's name is restored afterwards.
                CreateAgent(InputSize, HiddenUnits, silent: true);
                NeuralNetwork.Name = other.NeuralNetwork.Name;
            }

            this.NeuralNetwork.Name = other.NeuralNetwork.Name;

            // The Keras model is rebuilt and compiled before weights are copied, so the copy lands
            // in a fresh, trainable model.
            ResetModel();
            this.NeuralNetwork.CopyWeights(other.NeuralNetwork);
        }

        /// <summary>
        /// Creates agent
        /// </summary>
        /// <param name="input_size"></param>
        /// <param name="hidden_units"></param>
        public void CreateAgent(int input_size, List<int> hidden_units, string name = "Classification_Model", bool silent = false)
        {
            // The network is not rebuilt when it is implicit and already has the same input size,
            // one output and the same hidden sizes in the same order.
            if (NeuralNetwork != null && NeuralNetwork.Model != null && InputSize == input_size && OutputSize == 1 &&
                HiddenUnits != null && NeuralNetwork.ImplicitNetwork && Enumerable.SequenceEqual(HiddenUnits, hidden_units))
            {
                return;
            }

            Tensorflow.Binding.tf.enable_eager_execution();

            InputSize = input_size;
            // The output is always one unit, which CheckANN also requires of caller-supplied
            // networks.
            OutputSize = 1;
            HiddenUnits = hidden_units;

            //Create neural network
            NeuralNetwork = new Neural_Networks.ANN();
            NeuralNetwork.Name = name;
            NeuralNetwork.Layers = new List<Neural_Networks.Layer>();

            //Add input layer
            NeuralNetwork.Layers.Add(new Neural_Networks.InputLayer(new List<int>() { input_size }));

            //Add first layers
            for (int i = 0; i < hidden_units.Count; i++)
            {
                // Each hidden Dense layer takes the ID of the layer before it, and the input layer
                // is at index 0.
                NeuralNetwork.Layers.Add(new Neural_Networks.DenseLayer(NeuralNetwork.Layers[i].ID, hidden_units[i], activation: Tensorflow.KerasApi.keras.activations.Relu));
            }

            //Add output layer
            NeuralNetwork.Layers.Add(new Neural_Networks.DenseLayer(NeuralNetwork.Layers[hidden_units.Count].ID, 1));

            NeuralNetwork.input_layer_indexes = new List<int>() { 0 };
            // For hidden [8, 8] the output layer sits at index 3.
            NeuralNetwork.output_layer_indexes = new List<int>() { hidden_units.Count + 1 };

            //Compile network
            NeuralNetwork.CreateModel(name);
            if(!silent) NeuralNetwork.Model.summary();
            NeuralNetwork.CompileModel(Tensorflow.KerasApi.keras.losses.MeanSquaredError(), new string[] { "mae" });

            // For input 3 and hidden [8, 8] this appends "_3_8_8_1".
            NeuralNetwork.Name += "_"+get_layers_units();
        }

        /// <summary>
        /// Checks if ann is a valid regression functional model
        /// </summary>
        /// <returns></returns>
        public bool CreateAgent(Neural_Networks.ANN ann, Neural_Networks.Tensor input_tensor, out string msg, bool silent = false)
        {
            msg = ""; 

            if(!CheckANN(ann, input_tensor, out msg))
            {
                return false;
            }

            // Rebuilding is skipped when the current network is explicit and its layers,
            // optimizer, learning rate and name all equal those of the supplied ANN.
            if (NeuralNetwork != null && NeuralNetwork.Model != null && !NeuralNetwork.ImplicitNetwork && Enumerable.SequenceEqual(ann.Layers, NeuralNetwork.Layers)
                && NeuralNetwork.OptimizerType == ann.OptimizerType && NeuralNetwork.LearningRate == ann.LearningRate && NeuralNetwork.Name == ann.Name)
            {
                return true; 
            }

            Tensorflow.Binding.tf.enable_eager_execution();
            // The agent keeps the supplied ANN itself rather than a copy, so later changes through
            // either reference affect both.
            NeuralNetwork = ann;

            if (NeuralNetwork.Name == "")
            {
                NeuralNetwork.Name = "Regression_Model";
            }

            NeuralNetwork.CreateModel(NeuralNetwork.Name);
            if (!silent) NeuralNetwork.Model.summary();
            NeuralNetwork.CompileModel(Tensorflow.KerasApi.keras.losses.MeanSquaredError(), new string[] { "mae" });

            return true; 
        }

        /// <summary>
        /// Same structure checks as the DQN agent, plus a single output unit; unlike the DQN
        /// version, input_tensor is used without a null check.
        /// </summary>
        public static bool CheckANN(Neural_Networks.ANN ann, Neural_Networks.Tensor input_tensor, out string msg)
        {
            msg = "";

            if (ann.output_layer_indexes.Count != 1)
            {
                msg = "There can be jsut one output layer. ";
                return false;
            }

            Neural_Networks.DenseLayer output_layer = ann.Layers[ann.Layers.Count - 1] as Neural_Networks.DenseLayer;
            if (output_layer == null)
            {
                msg = "The output layer must be a Dense layer. ";
                return false;
            }

            if (output_layer.Size != 1)
            {
                msg = "The last layer must have just one unit. ";
                return false;
            }

            if (ann.input_layer_indexes.Count != 1)
            {
                msg = "There can be just one input layer in a regression model. ";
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

            // Implicit networks only need equal element counts; other networks need the exact
            // shape.
            if (!ann.ImplicitNetwork && !Enumerable.SequenceEqual(input_layer.Shape, input_tensor.Shape))
            {
                msg = "The input tensor is not compatible with the input shape. ";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Resets the model/target
        /// </summary>
        public void ResetModel()
        {
            NeuralNetwork.CreateModel(NeuralNetwork.Name);
            NeuralNetwork.CompileModel(Tensorflow.KerasApi.keras.losses.MeanSquaredError(), new string[] { "mae" });
        }

        /// <summary>
        /// Train on a minibatch
        /// </summary>
        public List<double> Train(NDArray x_train, NDArray y_train, 
            int batch_size = 64, int epochs = 2, float validation_split = 0.2f)
        {
            // Targets of shape (100,) become (100, 1) to match the single-unit output.
            NDArray y_train_reshaped = y_train.reshape((y_train.dims[0], 1));
            List<double> metrics = new List<double>();

            // The fit overload fills metrics through ref, and this method returns that list;
            // shuffling is on, and the validation_split fraction of samples, 0.2 by default, is
            // held out.
            NeuralNetwork.Model.fit(x_train, y_train_reshaped, ref metrics,
                batch_size: batch_size,
                epochs: epochs, 
                validation_split: validation_split,
                shuffle: true);

            return metrics; 
        }

        public NDArray Predict(Neural_Networks.Tensor input_tensor)
        {
            NDArray input_array = input_tensor.Array;

            //COnvert to explicit tensor
            if (NeuralNetwork.ImplicitNetwork)
            {
                // For implicit networks each sample is flattened: a batch of 5 samples shaped (2,
                // 3) becomes (5, 6).
                input_array = input_array.reshape((input_tensor.BatchDim, input_tensor.GetSize()));
            }

            //Predict
            return NeuralNetwork.Model.Apply(input_array)[0].numpy();
        }

        public override void Save(string path)
        {
            NeuralNetwork.Model.save_weights(WeightsFile(path, NeuralNetwork.Name), true);
        }

        public override void Load(string file_path)
        {
            NeuralNetwork.Model.load_weights(file_path, false, false);
        }

        public override string ToString()
        {
            return "ANN->Task:Regression;Layers:" + NeuralNetwork.get_layers_description();
        }

        public string get_layers_units()
        {
            // Returns an empty string for non-implicit networks; otherwise input, hidden and
            // output sizes joined by underscores, such as "3_8_8_1".
            if (NeuralNetwork == null || !NeuralNetwork.ImplicitNetwork) return "";
            string descr = InputSize.ToString()+"_";
            for(int i=0; i<HiddenUnits.Count; i++)
            {
                descr += HiddenUnits[i].ToString() + "_";
            }
            descr += OutputSize.ToString();

            return descr;
        }

        public override Tensorflow.Keras.Engine.Model[] GetNeuralNetworks()
        {
            return new Tensorflow.Keras.Engine.Model[]
            {
                NeuralNetwork.Model
            };
        }
    }
}
