/*
 * Trains and runs a generative adversarial network over image tensors: a generator turns latent
 * normal-noise vectors into images, and a discriminator scores images as real or generated.
 * CreateGeneratorAndDiscriminator first validates the input tensor and both network definitions
 * with the static Check methods, then builds their models. Train must come next; it alternates
 * discriminator and generator gradient steps and stores either each step's generator snapshot or
 * just the live generator in TrainedGeneratorModels. Predict, Save and Load work from that array
 * or from the live Generator model, and the copy constructor rebuilds models and copies the
 * trained weights across.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Grasshopper.Kernel;
using Pug.Utilities;
using Tensorflow;
using Tensorflow.Gradients;
using Tensorflow.Keras.Engine;
using Tensorflow.NumPy;
using Random = System.Random;
using static Tensorflow.Binding;

namespace Pug.Agents
{
    public class GANAgent : Agent
    {

        /// <summary>
        /// Width of each noise vector, taken from the first shape entry of the generator's input
        /// layer when the networks are created, so the noise passed to Apply and predict matches
        /// that layer.
        /// </summary>
        public int LatentDim { get; set; }

        public Neural_Networks.ANN Generator { get; set; }

        public Neural_Networks.ANN Discriminator { get; set; }

        /// <summary>
        /// Generator models used by Predict(input_tensor, step) and Save: one per training step
        /// when Train keeps all models, otherwise a single entry holding the live Generator model;
        /// it stays null until Train, Load or the copy constructor assigns it.
        /// </summary>
        public Model[] TrainedGeneratorModels { get; set; }

        public GANAgent() : base()
        {
            // Sets the static GHWriter.Activate flag on every construction, including through the
            // copy constructor.
            GHWriter.Activate = true;
        }

        public GANAgent(GANAgent other) : this()
        {
            LatentDim = other.LatentDim;

            // Duplicates both network definitions; ResetModel then calls CreateModel on each copy.
            Generator = new Neural_Networks.ANN(other.Generator);
            Discriminator = new Neural_Networks.ANN(other.Discriminator);

            ResetModel();

            if(other.TrainedGeneratorModels != null)
            {
                TrainedGeneratorModels = new Model[other.TrainedGeneratorModels.Length];

                for (int i = 0; i < other.TrainedGeneratorModels.Length; i++)
                {
                    // Forces a full garbage collection and runs pending finalizers before each new
                    // model is built.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    GC.Collect();

                    // Each trained model is rebuilt from a clone of this agent's generator
                    // definition with a 1-based suffix, e.g. Generator_Model_3 for index 2; the
                    // other agent's model is wrapped in a bare ANN only so CopyWeights can read
                    // from it.
                    var generator = new Neural_Networks.ANN(Generator);
                    generator.CreateModel(generator.Name + "_" + (i + 1));
                    var other_generator = new Neural_Networks.ANN();
                    other_generator.Model = other.TrainedGeneratorModels[i];
                    generator.CopyWeights(other_generator);

                    TrainedGeneratorModels[i] = generator.Model;
                }
            }
        }

        /// <summary>
        /// Agents count as equal only when both have at least one trained generator model and the
        /// first trainable variable of their first models holds the same values; other variables
        /// and models are not compared, and a missing or empty array gives false.
        /// </summary>
        public bool Equals(GANAgent other)
        {
            if (TrainedGeneratorModels == null || TrainedGeneratorModels.Length == 0 || other.TrainedGeneratorModels == null || other.TrainedGeneratorModels.Length == 0)
                return false;

            return other.TrainedGeneratorModels[0].trainable_variables[0].numpy().SequenceEqual(TrainedGeneratorModels[0].trainable_variables[0].numpy());
        }

        public bool CreateGeneratorAndDiscriminator(Neural_Networks.ANN generator, Neural_Networks.ANN discriminator, Neural_Networks.Tensor input_tensor, out string msg, bool silent = false)
        {
            msg = "";
            if(!CheckInputImages(input_tensor, out msg))
                return false;
            if(!CheckGenerator(generator, input_tensor, out msg))
                return false;
            if (!CheckDiscriminator(discriminator, input_tensor, out msg))
                return false;

            // If both networks match the current ones in layers, optimizer type, learning rate and
            // name, and their models already exist, it returns early without rebuilding, which
            // keeps any weights already trained.
            if (Generator != null && Generator.Model != null && generator.Layers.SequenceEqual(Generator.Layers) && generator.OptimizerType == Generator.OptimizerType && generator.LearningRate == Generator.LearningRate && generator.Name == Generator.Name
                && Discriminator != null && Discriminator.Model != null && discriminator.Layers.SequenceEqual(Discriminator.Layers) && discriminator.OptimizerType == Discriminator.OptimizerType && discriminator.LearningRate == Discriminator.LearningRate && discriminator.Name == Discriminator.Name)
                return true;

            // Train records operations on a GradientTape and reads loss values with numpy(), both
            // of which run in eager mode.
            Binding.tf.enable_eager_execution();

            Generator = generator;
            // Layers[0] is cast as the input layer, and its first shape entry becomes the latent
            // size used by Train and Predict.
            LatentDim = ((Neural_Networks.InputLayer)Generator.Layers[0]).Shape[0];
            // Empty names get defaults, so Save and the step snapshots, which build file and model
            // names from these, always have a base name.
            if(Generator.Name == "")
                Generator.Name = "Generator_Model";
            Generator.CreateModel(Generator.Name);
            if(!silent)
                Generator.Model.summary();

            Discriminator = discriminator;
            if (Discriminator.Name == "")
                Discriminator.Name = "Discriminator_Model";
            Discriminator.CreateModel(Discriminator.Name);
            if(!silent)
                Discriminator.Model.summary();

            return true;
        }

        /// <summary>
        /// Requires at least three layers, exactly one input and one output layer, a
        /// one-dimensional input shape, and a Dense second layer with no activation whose size
        /// matches the image tensor; input_tensor must be non-null, which
        /// CreateGeneratorAndDiscriminator ensures by running CheckInputImages first.
        /// </summary>
        public static bool CheckGenerator(Neural_Networks.ANN ann, Neural_Networks.Tensor input_tensor, out string msg)
        {
            msg = "";
            if(ann.Layers.Count < 3)
            {
                msg = "Not enough layers. Check Generator. ";
                return false;
            }

            if (ann.output_layer_indexes.Count != 1)
            {
                msg = "There can be jsut one output layer. Check Generator. ";
                return false;
            }

            if (ann.input_layer_indexes.Count != 1)
            {
                msg = "There can be just one input layer in a classification model. Check Generator. ";
                return false;
            }
            var input_layer = ann.Layers[ann.input_layer_indexes[0]] as Neural_Networks.InputLayer;
            if (input_layer == null)
            {
                msg = "The input layer must be an Input Layer. Check Generator. ";
                return false;
            }

            if (input_layer.Shape.Count != 1)
            {
                msg = "The input layer must have a one dimension shape. Check Generator. ";
                return false;
            }

            var first_layer = ann.Layers[1] as Neural_Networks.DenseLayer;
            if (first_layer == null)
            {
                msg = "The second layer must be a Dense Layer. Check Generator. ";
                return false;
            }
            else
            {
                if (first_layer.ActivationType != Neural_Networks.ActivationType.None)
                {
                    msg = "The second layer musn't have an activation function. Check Generator. ";
                    return false;
                }
            }

            if (first_layer != null)
            {
                // The expression is evaluated left to right with integer division: for a 28x28
                // image, 28/4=7, 7*28=196, 196/4=49 and 49*256=12544 units. CheckInputImages
                // requires multiples of 4, so no remainder is lost.
                if(first_layer.Size != input_tensor.Shape[0]/4*input_tensor.Shape[1]/4 * 256)
                {
                    msg = "The size of the first dense layer is wrong. Check Generator. ";
                    return false;
                }
            }

            return true;

        }

        /// <summary>
        /// Requires at least three layers, one output and one input layer, a Conv2D second layer,
        /// and a last entry in Layers that is a one-unit Dense layer with sigmoid activation, so
        /// that its output reads as a probability for BinaryCrossentropy.
        /// </summary>
        public static bool CheckDiscriminator(Neural_Networks.ANN ann, Neural_Networks.Tensor input_tensor, out string msg)
        {
            msg = "";
            if (ann.Layers.Count < 3)
            {
                msg = "Not enough layers. Check Discriminator. ";
                return false;
            }

            if (ann.output_layer_indexes.Count != 1)
            {
                msg = "There can be jsut one output layer. Check Discriminator. ";
                return false;
            }
            var output_layer = ann.Layers[ann.Layers.Count-1] as Neural_Networks.DenseLayer;
            if (output_layer == null)
            {
                msg = "The output layer must be a Dense layer. Check Discriminator. ";
                return false;
            }

            if (output_layer.Size != 1)
            {
                msg = "The output layer must have one unit. Check Discriminator. ";
                return false;
            }

            if (output_layer.ActivationType != Neural_Networks.ActivationType.Sigmoid)
            {
                msg = "The output layer must have a sigmoid activation function. Check Discriminator. ";
                return false;
            }

            if (ann.input_layer_indexes.Count != 1)
            {
                msg = "There can be just one input layer in a classification model. Check Discriminator. ";
                return false;
            }
            var input_layer = ann.Layers[ann.input_layer_indexes[0]] as Neural_Networks.InputLayer;
            if (input_layer == null)
            {
                msg = "The input layer must be an Input Layer. Check Discriminator. ";
                return false;
            }

            var first_layer = ann.Layers[1] as Neural_Networks.Conv2DLayer;
            if (first_layer == null)
            {
                msg = "The second layer must be a Conv2D Layer. Check Discriminator. ";
                return false;
            }

            // A null tensor skips only the shape comparison; all the structural checks above still
            // apply.
            if (input_tensor == null)
                return true;
            // The GetSize values must agree first. When ImplicitNetwork is false, the shape lists
            // must also be equal element by element, while an implicit network accepts any shape
            // of the same size.
            if (input_tensor.GetSize() != input_layer.GetSize())
            {
                msg = "The input tensor is not compatible with the input shape. Check Discriminator. ";
                return false;
            }
            else
            {
                if (ann.ImplicitNetwork == false)
                    if (input_layer.Shape.SequenceEqual(input_tensor.Shape) == false)
                    {
                        msg = "The input tensor is not compatible with the input shape. Check Discriminator. ";
                        return false;
                    }
            }

            return true;

        }


        /// <summary>
        /// Accepts only a three-dimensional tensor whose first two dimensions, which CheckGenerator
        /// uses for the dense size, are multiples of 4; the third dimension is not constrained.
        /// </summary>
        public static bool CheckInputImages(Neural_Networks.Tensor input_tensor, out string msg)
        {
            msg = "";

            if(input_tensor == null)
            {
                msg = "The input tensor is null. ";
                return false;
            }

            if(input_tensor.Shape.Count != 3)
            {
                msg = "The input tensor must have a three dimensional shape. ";
                return false;
            }
            if(input_tensor.Shape[0] % 4 != 0 || input_tensor.Shape[1] % 4 != 0)
            {
                msg = "The width and height of the image must be a multiple of 4. ";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rebuilds both models from their definitions under their current names, so Generator and
        /// Discriminator must both be set.
        /// </summary>
        public void ResetModel()
        {
            Generator.CreateModel(Generator.Name);
            Discriminator.CreateModel(Discriminator.Name);
        }

        /// <summary>
        /// Each loop pass is one gradient step on one random batch, not a full pass over x_train;
        /// each step appends one generator loss and one discriminator loss to the given lists.
        /// </summary>
        public void Train(NDArray x_train, ref List<double> loss_generator, ref List<double> loss_discriminator, int batch_size = 64, int epochs = 20, bool keep_all_models = false)
        {
            if(keep_all_models)
                TrainedGeneratorModels = new Model[epochs];
            else
                TrainedGeneratorModels = new Model[1];


            for (int epoch = 0; epoch < epochs; epoch++)
            {
                // Indices are drawn independently from [0, sample count), so a batch can repeat
                // samples and some samples may never be used.
                var index = np.random.randint(0, (int)x_train.shape[0], batch_size, TF_DataType.TF_INT32);
                var real_samples = x_train[index];

                Tensor g_loss, d_loss, binary_crossentropy_fake, binary_crossentropy_real;
                float real_loss_, fake_loss_, d_loss_, g_loss_;
                // The tape is persistent because gradient is called twice on it, once for each
                // network's loss.
                using (var tape = tf.GradientTape(persistent: true, watch_accessed_variables: true))
                {
                    // Fresh standard-normal noise of shape (batch_size, LatentDim) is drawn every
                    // step and cast to float32 before it goes to the generator.
                    var random_vector_values = np.random.normal(0, 1, new Shape(batch_size, LatentDim));
                    random_vector_values = random_vector_values.astype(np.float32);
                    //The random vector is given to the generator to create generated images
                    var generated_samples = Generator.Model.Apply(random_vector_values);
                    //The generated images are given to the discriminator
                    var out_fake = Discriminator.Model.Apply(generated_samples);
                    //The discriminator also sees the real samples
                    var out_real = Discriminator.Model.Apply(real_samples);

                    //It computes how good it was at recognizing the real and fake images by the binary_crossentropy results.
                    binary_crossentropy_real = BinaryCrossentropy(out_real, tf.ones_like(out_real));
                    // Real outputs are scored against ones and generated outputs against zeros,
                    // which pushes the discriminator toward 1 for real images and 0 for generated
                    // ones.
                    binary_crossentropy_fake = BinaryCrossentropy(out_fake, tf.zeros_like(out_fake));

                    //Between the tree results og the loss the last one measures how good the generator is at fooling the discriminator by deducing the loss calculated with ones.
                    g_loss = BinaryCrossentropy(out_fake, tf.ones_like(out_fake));

                    //The two calculated losses are added together.
                    d_loss = binary_crossentropy_real + binary_crossentropy_fake;

                    //With the d_loss tensor the discriminator can calculate the gradient and learn to tack decisions based on them.
                    var d_grads = tape.gradient(d_loss, Discriminator.Model.trainable_variables);
                    // Each gradient is paired with its variable cast to ResourceVariable, the form
                    // apply_gradients receives here.
                    Discriminator.Optimizer.apply_gradients(zip(d_grads, Discriminator.Model.trainable_variables.Select(x => x as ResourceVariable)));

                    //With the g_loss the generator can calculate the gradient that lets it fool the discriminator.
                    var gen_grads = tape.gradient(g_loss, Generator.Model.trainable_variables);
                    Generator.Optimizer.apply_gradients(zip(gen_grads, Generator.Model.trainable_variables.Select(x => x as ResourceVariable)));
                }

                // BinaryCrossentropy already returns scalars; reduce_mean only yields a scalar
                // tensor that can be converted to float for logging and for the loss lists.
                real_loss_ = (float)tf.reduce_mean(binary_crossentropy_real).numpy();
                fake_loss_ = (float)tf.reduce_mean(binary_crossentropy_fake).numpy();
                d_loss_ = (float)tf.reduce_mean(d_loss).numpy();
                g_loss_ = (float)tf.reduce_mean(g_loss).numpy();
                print($"Step {epoch + 1} - Discriminator Loss: {d_loss_} (Real: {real_loss_} + Fake: {fake_loss_}) Generator Loss: {g_loss_}");

                loss_generator.Add(g_loss_);
                loss_discriminator.Add(d_loss_);

                // Snapshots the generator after this step into a separately named model whose
                // suffix is the 1-based step, because the live Generator keeps changing in later
                // steps.
                if(keep_all_models)
                {
                    var generator = new Neural_Networks.ANN(Generator);
                    generator.CreateModel(generator.Name + "_" + (epoch + 1));
                    generator.CopyWeights(Generator);
                    TrainedGeneratorModels[epoch] = generator.Model;
                }

                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }

            // Without snapshots, the single entry is the live Generator.Model itself rather than a
            // copy, so it holds the final weights and reflects any later training.
            if(!keep_all_models)
                TrainedGeneratorModels[0] = Generator.Model;
        }

        private Tensor BinaryCrossentropy(Tensor x, Tensor y)
        {
            // count is the total number of elements, so the result is the mean over all of them as
            // a scalar. Clipping to [1e-6, 1-1e-6] keeps both logs finite: x=0.9 with y=1 gives
            // -log(0.9)≈0.105, and x=0 with y=1 gives -log(1e-6)≈13.8 instead of infinity.
            var count = tf.cast(tf.reduce_prod(tf.shape(x)), TF_DataType.TF_FLOAT);
            x = tf.clip_by_value(x, 0.000001f, 1 - 0.000001f, "ClipByValue");

            //The following line of code is equal to bce(x,y) = -1 / N * (y*log(x) + (1-y)*log(1-x)).
            var tensor = y * tf.log(x) + (1-y) * tf.log(1 - x);
            return -1f / count * tf.reduce_sum(tensor);
        }
        

        /// <summary>
        /// Generates 25 images (a 5x5 set) from new noise using the live Generator model and
        /// ignores TrainedGeneratorModels.
        /// </summary>
        public NDArray Predict()
        {
            int number_to_generate = 5 * 5;
            var random_values = np.random.normal(0, 1, new Shape(number_to_generate, LatentDim));
            random_values = random_values.astype(np.float32);
            return Generator.Model.predict(random_values).numpy();

        }

        /// <summary>
        /// Flattens the input to (BatchDim, GetSize) and runs the trained generator at index step.
        /// With per-step snapshots, index k holds the model after step k+1; otherwise only index 0
        /// exists.
        /// </summary>
        public NDArray Predict(Neural_Networks.Tensor input_tensor, int step = 0)
        {
            NDArray x_input = input_tensor.Array;
            x_input = x_input.reshape((input_tensor.BatchDim, input_tensor.GetSize()));

            return TrainedGeneratorModels[step].Apply(x_input).numpy();
        }

        /// <summary>
        /// Writes generator weights only. With one trained model they go to the path from
        /// WeightsFile; with several, the last four characters of that path are replaced by _1.hd5,
        /// _2.hd5 and so on, one file per step.
        /// </summary>
        public override void Save(string path)
        {
            var file_path = WeightsFile(path, Generator.Model.Name);

            if (TrainedGeneratorModels.Length == 1)
            {
                TrainedGeneratorModels[0].save_weights(file_path);
                return;
            }

            for (int i = 0; i < TrainedGeneratorModels.Length; i++)
            {
                TrainedGeneratorModels[i].save_weights(file_path.Substring(0, file_path.Length - 4) + "_" + (i + 1) + ".hd5");
            }
        }

        /// <summary>
        /// Loads weights into the current Generator.Model and makes it the single trained model, so
        /// the generator must already be built with a matching architecture.
        /// </summary>
        public override void Load(string file_path)
        {
            TrainedGeneratorModels = new Model[1];
            TrainedGeneratorModels[0] = Generator.Model;
            TrainedGeneratorModels[0].load_weights(file_path);
        }

        public override string ToString()
        {
            return "GAN-Agent";
        }

        /// <summary>
        /// Returns the live models, generator first, not the trained snapshots.
        /// </summary>
        public override Model[] GetNeuralNetworks()
        {
            return new Model[] { Generator.Model, Discriminator.Model };
        }


    }
}
