/*
 * Holds a deep Q-network agent made of two Keras networks with the same shape. The learning
 * network picks actions and is trained, and the target network supplies the future values used in
 * its training targets. The constructor builds both through CreateModel, which also records the
 * input and action counts that GetAction relies on, and then copies the learner's weights into the
 * target. GetAction chooses epsilon-greedily, while Train turns a minibatch of transitions into
 * Q-value targets, fits the learner, and refreshes the target after every UpdateTargetEvery calls.
 * Save writes only the learner, and Load fills both networks from one file.
 */
using Grasshopper;
using Pug.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Tensorflow.Keras;
using Tensorflow.Keras.Engine;
using Tensorflow.Keras.Losses;
using Tensorflow.Keras.Optimizers;
using Tensorflow.NumPy;
using static Tensorflow.Binding;
using static Tensorflow.KerasApi;

namespace Pug.Agents
{
    class DQNAgent_OLD : IGrassPug
    {


        public double Discount { get; set; }

        public float LearningRate { get; set; }

        public int UpdateTargetEvery { get; set; }

        public int Epochs { get; set; }

        public string ModelName { get; set; }

        public Tensorflow.Keras.Engine.Model ModelNetwork { get; set; }

        public Tensorflow.Keras.Engine.Model TargetNetwork { get; set; }

        public bool New { get ; set; }

        public int TrainingCounter { get; set; }

        public Guid Guid { get ; set ; }

        public ReplayMemory_OLD ReplayMemory { get; set; }

        /// <summary>
        /// Counts Train calls since the target network was last refreshed, and is reset to 0 at
        /// each refresh.
        /// </summary>
        int target_update_counter = 0;
        /// <summary>
        /// number_actions and observation_size are written by every CreateModel call and read by
        /// GetAction, so they hold the sizes of the most recently built network.
        /// </summary>
        int number_actions = 0;
        int observation_size = 0;
        /// <summary>
        /// Shared by all instances, and used by GetAction both for the exploration roll and for the
        /// random action.
        /// </summary>
        static readonly Random rand = new Random();
        public DQNAgent_OLD(int input_size, List<int> hidden_sizes, int output_size)
        {
            ModelName = "DQN";
            Discount = 0.99;
            LearningRate = 0.01f;
            UpdateTargetEvery = 25;
            Epochs = 1;
            New = true;

            // Both networks are built from the same sizes, so UpdateTargetNetwork can copy weights
            // between them and the target starts with the learner's weights rather than its own
            // random ones.
            ModelNetwork = CreateModel(input_size, hidden_sizes, output_size);
            TargetNetwork = CreateModel(input_size, hidden_sizes, output_size);
            UpdateTargetNetwork();

            Guid = Guid.NewGuid();
        }

        public void Save (string file)
        {
            ModelNetwork.save_weights(file, true);
           
        }

        public void Load(string file_path)
        {
            // Loading one file into both networks leaves them identical, just as a target refresh
            // does.
            ModelNetwork.load_weights(file_path, by_name: false, skip_mismatch: false);
            TargetNetwork.load_weights(file_path, by_name: false, skip_mismatch: false);
        }



        public int GetAction (NDArray state, double epsilon)
        {
            int action = 0;

            // The roll takes one of 100 values, 0 to 99, so epsilon is compared against 0.00 to
            // 0.99 in steps of 0.01. With epsilon 0.3, rolls 0 to 29 explore, a 30% chance;
            // epsilon of 1 or more always explores and 0 or less never does.
            int random_number = rand.Next(0, 100);

            if (random_number / 100d < epsilon)
            {
                // The upper bound is exclusive, so any action index from 0 to number_actions - 1
                // can be drawn.
                action = rand.Next(0, number_actions);
            }
            else
            {
                // The network takes a batch, so the single state becomes one row of
                // observation_size values; the greedy action is the index of the largest Q-value
                // in that row.
                state = state.reshape(( 1, observation_size));
                action = (int)np.argmax(ModelNetwork.Apply(state).numpy()[0]);
            }

            return action;
        }
        
        public Tensorflow.Keras.Engine.Model CreateModel(int input_size, List<int> hidden_size, int output_size)
        {
            tf.Context.reset_context();
            var inputs = keras.Input(shape: input_size);
            observation_size = input_size;
            // hidden_size needs at least one entry because its first element builds the first
            // layer; every hidden layer uses ReLU with a variance-scaling initializer of scale 2.
            var x = keras.layers.Dense(hidden_size[0], keras.activations.Relu, kernel_initializer: tf.variance_scaling_initializer(2)).Apply(inputs);

            for (int i=1; i<hidden_size.Count; i++)
            {
                x = keras.layers.Dense(hidden_size[i], keras.activations.Relu, kernel_initializer: tf.variance_scaling_initializer(2)).Apply(x);
            }

            // One linear output per action gives raw Q-values; the small normal weights (standard
            // deviation 0.015) and the bias of -0.2 make every Q-value start close to -0.2.
            var value = keras.layers.Dense(output_size, keras.activations.Linear, 
                kernel_initializer: tf.random_normal_initializer(0f, 0.015f), bias_initializer: tf.constant_initializer(-0.2f)).Apply(x);

            number_actions = output_size;

            var model = keras.Model(inputs, value, name: ModelName); 
            model.summary();




            // This uses the LearningRate current at construction; CompileModel can replace the
            // optimizer later.
            model.compile(optimizer: keras.optimizers.Adam(learning_rate: LearningRate), loss: keras.losses.MeanSquaredError(), metrics: new[] { "mae" });

            tf.global_variables_initializer();
            

            return model;
        }

        /// <summary>
        /// Gives both networks a fresh Adam optimizer at the given rate, but leaves the
        /// LearningRate property unchanged.
        /// </summary>
        public void CompileModel(float learning_rate)
        {
            ModelNetwork.compile(optimizer: keras.optimizers.Adam(learning_rate: learning_rate), loss: keras.losses.MeanSquaredError(), metrics: new[] { "mae" });
            TargetNetwork.compile(optimizer: keras.optimizers.Adam(learning_rate: learning_rate), loss: keras.losses.MeanSquaredError(), metrics: new[] { "mae" });
        }
        


        public void Train(Transition_OLD[] minibatch)
        {
            if (minibatch == null) return; 
            

            var current_state_batch = HelperLibrary.ToNDArray(minibatch.Select(x => x.CurrentState));
            
            // The learner's own predictions become the fit targets, so actions that were not taken
            // keep their predicted values and add no error.
            NDArray current_q_list = ModelNetwork.Apply(current_state_batch).numpy();

            var new_state_batch = HelperLibrary.ToNDArray(minibatch.Select(x => x.NewState));

            // Future values come from the target network, which changes only at refreshes, and not
            // from the learner being trained.
            NDArray future_q_list = TargetNetwork.Apply(new_state_batch).numpy();
            for (int i = 0; i < minibatch.Length; i++)
            {
                float new_q = 0;

                //If not final state get max value of available actions
                if (!minibatch[i].Done)
                {
                    var max_future_q = HelperLibrary.Max(future_q_list[i]);
                    // Example: reward 1, Discount 0.99 and a largest future Q of 2 give 1 + 0.99 ×
                    // 2 = 2.98.
                    new_q = (float)(minibatch[i].Reward + Discount * max_future_q);
                }

                //Otherwise use the reward
                else
                {
                    // A finished episode has no future, so the target is the reward alone.
                    new_q = (float)minibatch[i].Reward;
                }

                NDArray q_list = current_q_list[i];
                // Only the entry for the action actually taken is overwritten with the new target.
                q_list[minibatch[i].Action] = new_q;
                current_q_list[i] = q_list;
            }

            //Neural network learns on current state and action
            ModelNetwork.fit(current_state_batch, current_q_list, minibatch.Length, Epochs);
            

            // The fit above uses the whole minibatch as one batch, so each epoch is a single
            // gradient step. With UpdateTargetEvery at 25, the 25th Train call refreshes the
            // target and resets this count.
            target_update_counter += 1;

            //Update weights of target network
            if (target_update_counter >= UpdateTargetEvery)
            {
                UpdateTargetNetwork();
                target_update_counter = 0;

            }
          
        }

        /// <summary>
        /// Hands the model's weights to the target network through a weights file beside the plug-in.
        /// </summary>
        void UpdateTargetNetwork()
        {
            // The plug-in's own component id locates its loaded assembly, and the weights file
            // goes in that folder; with ModelName "DQN" the file is named DQN_weights.
            var id = new Pug().Id;
            string dll_location = System.IO.Path.GetDirectoryName(Instances.ComponentServer.FindAssembly(id).Location);

            string weight_path = dll_location + "\\" + ModelName + "_weights";

            try
            {
                ModelNetwork.save_weights(weight_path);
            }

            catch (Exception)
            {
                throw;
            }
            

            // Reading back the file just written makes the target a copy of the learner's current
            // weights.
            TargetNetwork.load_weights(weight_path);
        }
    }



   
}
