/*
 * Builds small Keras networks through the plugin's layer classes and ANN wrapper and checks that
 * they learn. One is a dense net trained on the sum of two inputs, whose weights pass through a
 * file into a fresh model. The other is a convolutional classifier whose layer sizes follow Keras
 * shape rules. Each layer is listed with the layers before it, an optimizer is set before the
 * model is created and compiled, and fit fills the passed list with metric values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Pug.Neural_Networks;
using Tensorflow.NumPy;
using Xunit;
using static Tensorflow.KerasApi;

namespace Pug.Tests
{
    public class NeuralNetworkTests
    {
        /// <summary>
        /// Fills a rows by columns array with floats in [0, 1) from the given generator, so a fixed
        /// seed always gives the same data.
        /// </summary>
        static NDArray Random(int rows, int columns, Random random)
        {
            return np.array(Enumerable.Range(0, rows * columns).Select(_ => (float)random.NextDouble()).ToArray()).reshape((rows, columns));
        }

        static float[] Predict(ANN ann, NDArray x)
        {
            // Apply returns a list of tensors; the first is the model output, flattened row after
            // row into a float array.
            return ann.Model.Apply(x)[0].numpy().ToArray<float>();
        }

        [Fact]
        public void Dense_network_learns_a_sum_and_keeps_it_through_its_weights_file()
        {
            var input = new InputLayer(new List<int> { 2 });
            var hidden = new DenseLayer(input.ID, 16, new List<Layer> { input }, keras.activations.Relu, ActivationType.ReLu);
            var output = new DenseLayer(hidden.ID, 1, new List<Layer> { input, hidden });
            var ann = new ANN(new List<Layer> { input, hidden, output });
            ann.GetOptimizer(OptimizerType.Adam, 0.01);
            ann.CreateModel("Sum");
            ann.CompileModel(keras.losses.MeanSquaredError(), new[] { "mae" });
            var x = Random(300, 2, new Random(1));
            float[] values = x.ToArray<float>();
            // Targets are the row sums, read from the flattened input, where row i holds values 2i
            // and 2i + 1.
            var sums = np.array(Enumerable.Range(0, 300).Select(i => values[2 * i] + values[2 * i + 1]).ToArray()).reshape((300, 1));

            var mae = new List<double>();
            ann.Model.fit(x, sums, ref mae, 10, 40, 0, validation_split: 0.1f);

            // The metric must fall to under half of its first recorded value.
            Assert.True(mae.Last() < mae.First() / 2);
            // Rows (0.2, 0.3) and (0.6, 0.1) sum to 0.5 and 0.7, so each prediction may be off by
            // 0.1.
            var probe = np.array(new[] { 0.2f, 0.3f, 0.6f, 0.1f }).reshape((2, 2));
            float[] predicted = Predict(ann, probe);
            Assert.InRange(predicted[0], 0.4, 0.6);
            Assert.InRange(predicted[1], 0.6, 0.8);
            Assert.Equal("Input_1:2,Dense_1:16,Dense_2:1", ann.get_layers_description());

            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".hd5");
            ann.Model.save_weights(path);
            // A new ANN built from the first gets a fresh model of the same layers, and after
            // loading the saved file it must predict exactly the same values.
            var fresh = new ANN(ann);
            fresh.CreateModel("Fresh");
            fresh.Model.load_weights(path);
            Assert.Equal(predicted, Predict(fresh, probe));
        }

        [Fact]
        public void Convolutional_network_fits_and_predicts_with_the_keras_shapes()
        {
            var input = new InputLayer(new List<int> { 8, 8, 1 });
            var conv = new Conv2DLayer(input.ID, 4, new List<int> { 3, 3 }, null, "valid", new List<Layer> { input }, keras.activations.Relu, ActivationType.ReLu);
            var pool = new MaxPooling2DLayer(conv.ID, new List<int> { 2, 2 }, null, "valid", new List<Layer> { input, conv });
            var flatten = new FlattenLayer(pool.ID, new List<Layer> { input, conv, pool });
            var dense = new DenseLayer(flatten.ID, 2, new List<Layer> { input, conv, pool, flatten }, keras.activations.Softmax, ActivationType.Softmax);
            var ann = new ANN(new List<Layer> { input, conv, pool, flatten, dense });
            ann.GetOptimizer(OptimizerType.Adam, 0.01);
            ann.CreateModel("Conv");
            ann.CompileModel(keras.losses.SparseCategoricalCrossentropy(), new[] { "accuracy" });
            // Class 1 images are bright in their top half, class 0 images in their bottom half.
            var random = new Random(2);
            var labels = Enumerable.Range(0, 20).Select(i => (float)(i % 2)).ToArray();
            // For label 0, pixel 40 gives (false) == (false), so it is 1, while pixel 10 gets
            // noise below 0.2.
            var images = labels.SelectMany(label => Enumerable.Range(0, 64).Select(p => (p < 32) == (label == 1) ? 1f : (float)random.NextDouble() * 0.2f)).ToArray();
            var x = np.array(images).reshape(new Tensorflow.Shape(20, 8, 8, 1));

            var accuracy = new List<double>();
            ann.Model.fit(x, np.array(labels), ref accuracy, 5, 15, 0, validation_split: 0f);

            // Traced by Keras shape rules: a valid 3 by 3 convolution turns 8 by 8 into 6 by 6
            // with 4 filters, 2 by 2 pooling gives 3 by 3, and flattening gives 3 × 3 × 4 = 36.
            Assert.Equal("Input_1:8,Conv2D_1:6,MaxPooling2D_1:3,Flatten_1:36,Dense_1:2", ann.get_layers_description());
            Assert.True(accuracy.Last() >= 0.8);
            var probabilities = ann.Model.Apply(x)[0].numpy();
            Assert.Equal(new long[] { 20, 2 }, probabilities.shape.dims);
            // Softmax rows sum to 1, checked on the first image to four places.
            Assert.Equal(1, probabilities[0].ToArray<float>().Sum(), 4);
        }
    }
}
