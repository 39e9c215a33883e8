/*
 * Implements a deep Q-network agent that keeps two networks of the same layout: ModelNetwork picks
 * actions and is trained, and TargetNetwork supplies the future-value estimates used to build
 * training targets. Either constructor first runs the parameterless one for default
 * hyperparameters, then builds and compiles the model, clones it into the target and copies the
 * weights so both start equal. GetAction chooses an action epsilon-greedily from the model's
 * Q-values. Train takes a minibatch of transitions, overwrites the Q-value of each taken action
 * with its Bellman target, fits the model, and copies the weights into the target after every
 * UpdateTargetEvery calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Tensorflow;
using Tensorflow.Keras.Engine;
using Tensorflow.Keras.Layers;
using Tensorflow.NumPy;
using Pug.Utilities;
using static Tensorflow.Binding;
using static Tensorflow.KerasApi;
using Grasshopper.Kernel;

namespace Pug.Agents
{

    class DQNAgent : Agent
    {
        public DQNAgent() : base()
        {
            Utilities.GHWriter.Activate = true;

            // Defaults: future rewards are discounted by 0.99, the target network is synced after
            // 25 Train calls, and each Train call fits for one epoch.
            Discount = 0.99;
            LearningRate = 0.01f;
            UpdateTargetEvery = 25;
            Epochs = 1;
            New = true;
        }

        public DQNAgent(int input_size, List<int> hidden_units, int output_size, string name = "DQN") : this()
        {
            // The TensorFlow context is reset before any layer is built, so this network starts
            // from a fresh context.
            Binding.tf.Context.reset_context();

            observation_size = input_size;
            number_actions = output_size;
            HiddenUnits = hidden_units;

            ModelNetwork = new Neural_Networks.ANN();
            ModelNetwork.Name = name;

            ModelNetwork.Layers = new List<Neural_Networks.Layer>();
            ModelNetwork.Layers.Add(new Neural_Networks.InputLayer(new List<int>() { input_size }));
            // Layers[i] is always the layer just before the i-th hidden layer because the input
            // layer sits at index 0, so each Dense layer is wired to the ID of its predecessor.
            for (int i = 0; i < hidden_units.Count; i++)
                ModelNetwork.Layers.Add(new Neural_Networks.DenseLayer(ModelNetwork.Layers[i].ID, hidden_units[i], null, keras.activations.Relu));
            // The output layer has one unit per action and no activation argument, so its raw
            // outputs are the Q-value estimates.
            ModelNetwork.Layers.Add(new Neural_Networks.DenseLayer(ModelNetwork.Layers[hidden_units.Count].ID, number_actions));

            ModelNetwork.input_layer_indexes = new List<int>() { 0 };
            // For input 4 and hidden [32, 16], the layers sit at indexes 0 to 3 and the output
            // index is 3.
            ModelNetwork.output_layer_indexes = new List<int>() { hidden_units.Count + 1 };

            ModelNetwork.CreateModel(name);
            ModelNetwork.Model.summary();
            ModelNetwork.CompileModel(loss: keras.losses.MeanSquaredError(), metrics: new string[] { "mae" });

            // With input 4, hidden [32, 16] and 2 actions this gives "DQN_4_32_16_2";
            // get_layers_units returns an empty suffix when the network is not implicit.
            ModelNetwork.Name = ModelNetwork.Name + "_" + get_layers_units();

            TargetNetwork = new Neural_Networks.ANN(ModelNetwork);
            TargetNetwork.CreateModel(name);
            TargetNetwork.CopyWeights(ModelNetwork);
            // The target name is taken before "_Model" is appended, so the names end in "_Target"
            // and "_Model" rather than "_Model_Target".
            TargetNetwork.Name = ModelNetwork.Name + "_Target";


            ModelNetwork.Name = ModelNetwork.Name + "_Model";
        }

        public DQNAgent(Neural_Networks.ANN ann) : this()
        {
            Binding.tf.enable_eager_execution();
            ModelNetwork = ann;
            HiddenUnits = null;
            if (ModelNetwork.Name == "")
                ModelNetwork.Name = "DQN";
            ModelNetwork.CreateModel(ModelNetwork.Name);
            ModelNetwork.Model.summary();
            ModelNetwork.CompileModel(loss: keras.losses.MeanSquaredError(), metrics: new string[] { "mae" });
            TargetNetwork = new Neural_Networks.ANN(ModelNetwork);
            TargetNetwork.CreateModel(ModelNetwork.Name);
            TargetNetwork.CopyWeights(ModelNetwork);
            TargetNetwork.Name = ModelNetwork.Name + "_Target";


            ModelNetwork.Name = ModelNetwork.Name + "_Model";

            // The cast yields null if the last layer is not Dense, and reading Size would then
            // throw; CheckANN rejects such networks.
            var last_layer = ann.Layers[ann.Layers.Count-1] as Neural_Networks.DenseLayer;
            number_actions = last_layer.Size;
        }

        public override void Save(string path)
        {
            // Only the model's weights are written; Load restores the target by copying from the
            // model.
            ModelNetwork.Model.save_weights(WeightsFile(path, ModelNetwork.Name));
        }

        public override void Load(string file_path)
        {
            ModelNetwork.Model.load_weights(file_path);
            // Copying here keeps the target identical to the freshly loaded model.
            TargetNetwork.CopyWeights(ModelNetwork);
        }

        public int GetAction(NDArray state, double epsilon)
        {
            var action_next = 0;

            // The draw is 0.00 to 0.99 in steps of 0.01, so epsilon 0.1 explores on 10 of 100
            // values, epsilon 1 or more always explores, and 0 or less never does.
            if ((random.Next(0, 100) / 100.0) < epsilon)
            {
                action_next = random.Next(0, number_actions);
            }
            else
            {
                if (ModelNetwork.ImplicitNetwork)
                    state = state.reshape((1, observation_size));
                // Apply returns a batch of Q-value rows; row 0 is this state's, and argmax gives
                // the index of its highest Q-value.
                action_next = (int)np.argmax(ModelNetwork.Model.Apply(state).numpy()[new int[1] { 0 }]);
            }

            return action_next;
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, whose reason is returned in
        /// msg.
        /// </summary>
        public static bool CheckANN(Neural_Networks.ANN ann, Neural_Networks.Tensor input_tensor, out string msg)
        {
            msg = "";
            if(ann.output_layer_indexes.Count != 1)
            {
                msg = "There can be jsut one output layer. ";
                return false;
            }

            var output_layer = ann.Layers[ann.Layers.Count - 1] as Neural_Networks.DenseLayer;
            if (output_layer == null)
            {
                msg = "The output layer must be a Dense layer. ";
                return false;
            }

            if (output_layer.ActivationType != Neural_Networks.ActivationType.None)
            {
                msg = "The last layer mustn't have an activation function. ";
                return false;
            }

            if (ann.input_layer_indexes.Count != 1)
            {
                msg = "There can be just one input layer in a DQN model. ";
                return false;
            }
            var input_layer = ann.Layers[ann.input_layer_indexes[0]] as Neural_Networks.InputLayer;
            if (input_layer == null)
            {
                msg = "The input layer must be an Input Layer. ";
                return false;
            }

            // A null tensor skips the shape checks, so only the network's structure is validated.
            if (input_tensor == null)
                return true;
            if (input_tensor.GetSize() != input_layer.GetSize())
            {
                msg = "The input tensor is not compatible with the input shape. ";
                return false;
            }
            else
            {
                // Implicit networks only need the same total element count, while other networks
                // need the exact same shape.
                if (ann.ImplicitNetwork == false)
                    if (input_layer.Shape.SequenceEqual(input_tensor.Shape) == false)
                    {
                        msg = "The input tensor is not compatible with the input shape. ";
                        return false;
                    }
            }

            return true;

        }

        public void Train(Transition[] minibatch)
        {
            // A null minibatch, as ReplayMemory.GetBatch returns while the memory is below
            // MinSize, makes this a no-op.
            if (minibatch == null)
                return;

            // States are joined along axis 0, so each stored state must already carry a leading
            // batch dimension.
            var current_states_x = np.concatenate(minibatch.Select(x => x.CurrentState).ToArray(), 0);
            var current_qs_list_y = ModelNetwork.Model.Apply(current_states_x).numpy();

            var new_current_states_x = np.concatenate(minibatch.Select(x => x.NewState).ToArray(), 0);
            var future_qs_list_y = TargetNetwork.Model.Apply(new_current_states_x).numpy();

            for (int index = 0; index < minibatch.Length; index++)
            {
                float new_q = 0;
                if (!minibatch[index].Done)
                {
                    var max_future_q = HelperLibrary.Max(future_qs_list_y[new int[] { index }]);
                    // Bellman target: for reward 1, discount 0.99 and a best future Q of 2, new_q
                    // is 1 + 0.99 * 2 = 2.98; terminal transitions use the reward alone.
                    new_q = (float)(minibatch[index].Reward + Discount * max_future_q);
                }
                else
                    new_q = (float)minibatch[index].Reward;
                var current_qs = current_qs_list_y[new int[] { index }];
                // Only the taken action's entry is replaced; the others keep the model's own
                // predictions, so they add no error to the loss.
                current_qs[new int[] { minibatch[index].Action }] = new_q;
                current_qs_list_y[index] = current_qs;
            }

            //verbosity 0 = silent, 1 = progress bar, 2 = one line per epoch
            ModelNetwork.Model.fit(current_states_x, current_qs_list_y, batch_size: minibatch.Length, epochs: Epochs, verbose: 1);
            // The counter advances once per Train call, not per fit step.
            target_update_counter += 1;
            if (target_update_counter >= UpdateTargetEvery)
            {
                TargetNetwork.CopyWeights(ModelNetwork);
                target_update_counter = 0;
            }
        }

        public string get_layers_units()
        {
            // Returns an empty string unless the network is implicit; otherwise it returns sizes
            // joined by underscores, such as "4_32_16_2".
            if (ModelNetwork == null || !ModelNetwork.ImplicitNetwork)
                return "";

            string description = observation_size + "_";
            for (int i = 0; i < HiddenUnits.Count; i++)
            {
                description += HiddenUnits[i] + "_";
            }
            description += number_actions;
            return description;
        }

        public override string ToString()
        {
            return "DQN Agent -> Layers:" + ModelNetwork.get_layers_description();
        }

        public override Model[] GetNeuralNetworks()
        {
            // The model comes first and the target second.
            return new Model[2] { ModelNetwork.Model, TargetNetwork.Model};
        }

        /// <summary>
        /// Counts Train calls since the last weight copy into the target.
        /// </summary>
        int target_update_counter;

        /// <summary>
        /// Static, so every agent draws from the same generator.
        /// </summary>
        static readonly Random random = new Random();

        int number_actions;

        int observation_size;

        public double Discount { get; set; }

        public float LearningRate { get; set; }

        public int UpdateTargetEvery { get; set; }

        public int Epochs { get; set; }

        public Neural_Networks.ANN ModelNetwork { get; set; }

        public Neural_Networks.ANN TargetNetwork { get; set; }

        public bool New { get; set; }

        public List<int> HiddenUnits { get; set; }

        public ReplayMemory ReplayMemory { get; set; }
    }
}
