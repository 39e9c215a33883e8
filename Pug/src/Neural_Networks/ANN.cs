/*
 * Describes a Keras network as an ordered list of Layer objects plus the positions of its input
 * and output layers, and holds the optimizer settings used to train it. CreateModel turns the
 * layers into a Keras Model, which CompileModel, CopyWeights and get_layers_description then use,
 * so CreateModel must run before them. GetOptimizer replaces the optimizer, type and learning rate
 * together so the three stay in step.
 */
using Grasshopper;
using Pug.Utilities;
using System;
using System.Collections.Generic;
using System.Diagnostics.PerformanceData;
using System.IO;
using System.Security.Cryptography;
using Tensorflow.Keras.Engine;
using Tensorflow.Keras.Optimizers;

namespace Pug.Neural_Networks
{
    public class ANN : IGrassPug
    {
        #region Properties
        
        public Model Model { get; set; }
        public string Name { get; set; }


        public List<Layer> Layers { get; set; }
        /// <summary>
        /// Positions in Layers whose Keras tensors become the model inputs; output_layer_indexes
        /// does the same for the outputs.
        /// </summary>
        public List<int> input_layer_indexes;
        public List<int> output_layer_indexes;


        public OptimizerV2 Optimizer { get; set; }
        public OptimizerType OptimizerType { get; set; }
        public double LearningRate { get; set; }

        public bool ImplicitNetwork { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Defaults to Adam at a learning rate of 0.001; Layers and the index lists stay null until
        /// set.
        /// </summary>
        public ANN()
        {
            GHWriter.Activate= true;
            Name = "";
            OptimizerType = OptimizerType.Adam;
            LearningRate = 0.001;
            Optimizer = Tensorflow.KerasApi.keras.optimizers.Adam((float)LearningRate);
            ImplicitNetwork = true;
        }
        public ANN(List<Layer> layers):this()
        {
            Layers = layers;
            // Treats the first layer as the only input and the last as the only output, so a
            // three-layer list gives inputs {0} and outputs {2}.
            input_layer_indexes = new List<int>() { 0 };
            output_layer_indexes = new List<int>() { layers.Count-1 };
            ImplicitNetwork = false;
        }
        /// <summary>
        /// Shares the other network's Layers list, index lists and optimizer object rather than
        /// copying them, and leaves Model null, so CreateModel is needed before use.
        /// </summary>
        public ANN(ANN other)
        {
            Name = other.Name;
            Layers = other.Layers;
            input_layer_indexes = other.input_layer_indexes;
            output_layer_indexes = other.output_layer_indexes; 
            Optimizer = other.Optimizer;
            OptimizerType = other.OptimizerType;
            LearningRate = other.LearningRate;
            ImplicitNetwork = other.ImplicitNetwork;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Moves weights by saving the other model to a temp_weights.hd5 file beside the assembly
        /// and loading it into this Model, so both models need matching layer structures.
        /// </summary>
        public void CopyWeights(ANN other)
        {
            var path = Path.GetDirectoryName(Grasshopper.Instances.ComponentServer.FindAssembly(new Pug().Id).Location) + @"\temp_weights.hd5";
            // Nothing is copied when the source network has no built model.
            if (other.Model == null)return;

            try
            {
                other.Model.save_weights(path, overwrite: true);
                Model.load_weights(path);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns a new dictionary with every layer type's counter at 1, so numbering restarts on
        /// each call.
        /// </summary>
        public static Dictionary<string, int> initialize_indexes()
        {
            return new Dictionary<string, int>
            {
                { InputLayer.LayerName, 1 },
                { DenseLayer.LayerName, 1 },
                { MaxPooling2DLayer.LayerName, 1 },
                { Conv2DLayer.LayerName, 1 },
                { FlattenLayer.LayerName, 1 },
                { DropoutLayer.LayerName, 1 },
                { LeakyReLULayer.LayerName, 1 },
                { Conv2DTransposeLayer.LayerName, 1 },
                { ReshapeLayer.LayerName, 1 },
                { BatchNormalizationLayer.LayerName, 1 },
                { UpSampling2DLayer.LayerName, 1 },

            };
        }
        public void CreateModel(string name)
        {
            // Initialize the per-layer-type name indexes
            Dictionary<string, int> indexes = initialize_indexes();
            List<Tensorflow.Tensor> tensors = new List<Tensorflow.Tensor>();

            foreach (Layer l in Layers)
            {
                // Each layer gets the tensors built so far, so tensors[i] always belongs to
                // Layers[i] and a layer can only draw on layers earlier in the list.
                var tensor = l.ToKeras(tensors, Layers, ref indexes);
                tensors.Add(tensor);

            }
            // Create a list of input tensors
            var inputs = new List<Tensorflow.Tensor>();
            foreach (int input_index in input_layer_indexes)
            {
                // An index at or past the number of layers throws here.
                inputs.Add(tensors[input_index]);
            }
            // Create a list of output tensors
            var outputs = new List<Tensorflow.Tensor>();
            foreach (int output_index in output_layer_indexes)
            {
                outputs.Add(tensors[output_index]);
            }
            // Create Keras model object
            Model = Tensorflow.KerasApi.keras.Model(inputs, outputs, name);
        }

        public void CompileModel(Tensorflow.Keras.Losses.ILossFunc loss, string[] metrics)
        {
            // Uses the optimizer currently held, so GetOptimizer must be called before this to
            // take effect.
            Model.compile(Optimizer, loss, metrics);
        }

        public override string ToString()
        {
            return ("ANN->" + "Layers:" + get_layers_description());


        }
        /// <summary>
        /// Lists each built layer as its name and the second dimension of its output shape, e.g.
        /// layers of width 784 and 10 give "a:784,b:10" with the trailing comma trimmed.
        /// </summary>
        public string get_layers_description()
        {
            if (Model == null)
            {
                return "";
            }
            string output_string = "";
            for (int i = 0; i < Model.Layers.Count; i++)
            {
                string layer_name = Model.Layers[i].Name;
                string dim = Model.Layers[i].InboundNodes[0].Outputs.shape.dims[1].ToString();
                output_string += layer_name + ":" + dim + ",";
            }
            output_string = output_string.Substring(0, output_string.Length - 1);
            

            return output_string;
        }

        public void GetOptimizer(OptimizerType optimizer_type, double learning_rate)
        {
            switch (optimizer_type)
            {
                case OptimizerType.Adam:
                    this.OptimizerType = OptimizerType.Adam;
                    this.LearningRate = learning_rate;
                    // A rate of 0 selects the library default for Adam, while LearningRate still
                    // records 0.
                    if (learning_rate == 0)
                    {
                        this.Optimizer = Tensorflow.KerasApi.keras.optimizers.Adam();
                    }
                    else
                    {
                        this.Optimizer = Tensorflow.KerasApi.keras.optimizers.Adam((float)learning_rate);
                    }
                    break;
                case OptimizerType.SGD:
                    this.OptimizerType = OptimizerType.SGD;
                    this.LearningRate = learning_rate;
                    if (learning_rate == 0)
                    {
                        // SGD falls back to an explicit 0.001 when the rate is 0.
                        this.Optimizer = Tensorflow.KerasApi.keras.optimizers.SGD(0.001f);
                    }
                    else
                    {
                        this.Optimizer = Tensorflow.KerasApi.keras.optimizers.SGD((float)learning_rate);
                    }
                    break;
                case OptimizerType.RMSprop:
                    this.OptimizerType = OptimizerType.RMSprop;
                    this.LearningRate = learning_rate;
                    if (learning_rate == 0)
                    {
                        this.Optimizer = Tensorflow.KerasApi.keras.optimizers.RMSprop();
                    }
                    else
                    {
                        this.Optimizer = Tensorflow.KerasApi.keras.optimizers.RMSprop((float)learning_rate);
                    }
                    break;
                default:
                    // An unknown type clears the optimizer but keeps the previous OptimizerType
                    // and LearningRate.
                    this.Optimizer = null;
                    break;
            }
        }
        #endregion

    }
}
