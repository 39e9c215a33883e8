/*
 * Trains the plugin's supervised-learning components inside a Grasshopper definition built in code
 * and checks their outputs. Helpers place a SupervisedLearning or PredictData component with a
 * chosen unit, fill its inputs and wire the agent's first output into the predictor. Each test
 * builds its own Definition, calls Solve once, then reads outputs, warnings or errors. The dataset
 * test writes small NPY and CIFAR files under a temporary Keras home and sets KERAS_HOME before
 * solving. The console test swaps Console.Out for a StringWriter and restores it afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Pug.Agents;
using Pug.GUI;
using Pug.Neural_Networks;
using Pug.Utilities;
using Xunit;

namespace Pug.Tests
{
    public class SupervisedLearningTests
    {
        /// <summary>
        /// Makes count two-coordinate points, with each coordinate uniform in [-1, 1). The per-item
        /// shape is {2}, so the tensor's batch dimension is count.
        /// </summary>
        static Tensor Points(Random random, int count)
        {
            return new Tensor(Enumerable.Range(0, 2 * count).Select(_ => (float)random.NextDouble() * 2 - 1).ToList(), new List<int> { 2 });
        }

        /// <summary>Class 0 where x1 &lt; x2, else 1.</summary>
        static Tensor Classes(Tensor points)
        {
            // Reads the points as a flat x, y, x, y… array, so item i sits at 2i and 2i + 1.
            float[] xy = points.Array.ToArray<float>();
            return new Tensor(Enumerable.Range(0, points.BatchDim).Select(i => xy[2 * i] < xy[2 * i + 1] ? 0f : 1f).ToList(), new List<int> { 1 });
        }

        /// <summary>
        /// Picks the unit on the new component first, then places it and returns the placed
        /// instance.
        /// </summary>
        static T Switched<T>(Definition definition, T component, string unit) where T : UIWidgets.GH_SwitcherComponent
        {
            component.SwitchUnit(unit);
            return definition.Place(component);
        }

        /// <summary>
        /// Sets input 0 to true, input 1 to the features and input 2 to the targets. Each extra
        /// pair sets one more input; an object[] is passed as several items and any other value is
        /// wrapped as one item.
        /// </summary>
        static GH_Component Agent(Definition definition, string unit, Tensor x, Tensor y, params (int input, object value)[] inputs)
        {
            var agent = Switched(definition, new SupervisedLearning_GUI(), unit);
            Definition.Set(agent, 0, true);
            Definition.Set(agent, 1, x);
            Definition.Set(agent, 2, y);
            foreach (var (input, value) in inputs)
                Definition.Set(agent, input, value is object[] values ? values : new[] { value });
            return agent;
        }

        /// <summary>
        /// Wires the agent's output 0 into the predictor's input 0 and gives the predictor the
        /// points to classify or evaluate.
        /// </summary>
        static GH_Component Predict(Definition definition, string unit, GH_Component agent, Tensor x)
        {
            var predict = Switched(definition, new PredictData_GUI(), unit);
            Definition.Wire(agent, 0, predict, 0);
            Definition.Set(predict, 1, x);
            return predict;
        }

        /// <summary>
        /// Three probe points. By the rule in Classes, (0.1, 0.9) and (-0.5, 0.4) have x &lt; y and
        /// are class 0, while (0.8, 0.2) is class 1, so the predictions should be "a", "b", "a".
        /// </summary>
        static readonly Tensor NewPoints = new Tensor(new List<float> { 0.1f, 0.9f, 0.8f, 0.2f, -0.5f, 0.4f }, new List<int> { 2 });

        [Fact]
        public void Classification_agent_learns_which_coordinate_is_larger()
        {
            var definition = new Definition();
            var x = Points(new Random(4), 40);
            // Input 3 gives the label names for classes 0 and 1. Input 8 set to 30 is matched by
            // the 30 accuracy values asserted below.
            var agent = Agent(definition, "Classification", x, Classes(x), (3, new object[] { "a", "b" }), (4, 16), (7, 1), (8, 30));
            var predict = Predict(definition, "Classification", agent, NewPoints);
            definition.Solve();

            Assert.IsType<ClassificationAgent>(Definition.Value<ClassificationAgent>(agent, 0));
            var accuracy = Definition.Values(agent, 1).Cast<double>().ToList();
            Assert.Equal(30, accuracy.Count);
            // The last accuracy must reach 0.8 and must not fall below the first. The joined list
            // is shown if the check fails.
            Assert.True(accuracy.Last() >= 0.8 && accuracy.Last() >= accuracy.First(), string.Join(" ", accuracy));
            Assert.Equal(new object[] { "a", "b", "a" }, Definition.Values(predict, 0));
            var probabilities = predict.Params.Output[1].VolatileData;
            Assert.Equal(3, probabilities.Paths.Count);
            foreach (var path in probabilities.Paths)
                Assert.Equal(1, probabilities.get_Branch(path).Cast<IGH_Goo>().Sum(g => (double)g.ScriptVariable()), 4);
        }

        [Fact]
        public void Classification_agent_takes_an_explicit_network_that_ends_in_softmax()
        {
            var definition = new Definition();
            var x = Points(new Random(5), 40);
            // Both candidate heads share the input and ReLU hidden layers. One ends in a two-unit
            // softmax, the other in a two-unit dense layer with no activation set.
            var input = definition.Layer("Input Layer", null, (0, new object[] { 2 }));
            var hidden = definition.Layer("Dense Layer", input, (1, 8), (2, (int)ActivationType.ReLu));
            var softmax = definition.Layer("Dense Layer", hidden, (1, 2), (2, (int)ActivationType.Softmax));
            var linear = definition.Layer("Dense Layer", hidden, (1, 2));
            // Each last layer gets its own model, compiled with Adam at a learning rate of 0.01.
            var models = new[] { softmax, linear }.Select(last =>
            {
                var model = definition.Place(new CreateModel2_GUI());
                Definition.Wire(last, 0, model, 0);
                Definition.Set(model, 2, (int)OptimizerType.Adam);
                Definition.Set(model, 3, 0.01);
                return model;
            }).ToList();
            var agents = models.Select(model =>
            {
                var agent = Agent(definition, "Classification", x, Classes(x), (3, new object[] { "a", "b" }), (7, 4), (8, 30));
                // The model goes into agent input 5. Only the softmax-ending agent is used for
                // prediction.
                Definition.Wire(model, 0, agent, 5);
                return agent;
            }).ToList();
            var predict = Predict(definition, "Classification", agents[0], NewPoints);
            definition.Solve();

            Assert.Equal(new object[] { "a", "b", "a" }, Definition.Values(predict, 0));
            Assert.Equal(new[] { "The last layer must have a softmax activation function. It may cause errors." },
                Definition.Messages(agents[1], GH_RuntimeMessageLevel.Warning));
            // The agent with a linear last layer warns and outputs no agent.
            Assert.Empty(Definition.Values(agents[1], 0));
        }

        [Fact]
        public void Regression_agent_learns_a_line_and_predicts_it_again_from_its_weights_file()
        {
            var definition = new Definition();
            var random = new Random(6);
            // 60 samples in [0, 1) with targets y = 2x + 1, so the probes 0.25 and 0.75 should
            // give about 1.5 and 2.5.
            var x = new Tensor(Enumerable.Range(0, 60).Select(_ => (float)random.NextDouble()).ToList(), new List<int> { 1 });
            var y = new Tensor(x.Array.ToArray<float>().Select(v => 2 * v + 1).ToList(), new List<int> { 1 });
            // A folder that does not exist yet: saving makes it.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var agent = Agent(definition, "Regression", x, y, (3, 32), (5, folder), (6, 1), (7, 60));
            var probe = new Tensor(new List<float> { 0.25f, 0.75f }, new List<int> { 1 });
            var predict = Predict(definition, "Regression", agent, probe);
            definition.Solve();

            var mae = Definition.Values(agent, 1).Cast<double>().ToList();
            // Output 1 holds mean absolute error, which must fall over training.
            Assert.True(mae.Last() < mae.First());
            var values = Definition.Values(predict, 0).Cast<double>().ToList();
            Assert.Equal(1.5, values[0], 0.2);
            Assert.Equal(2.5, values[1], 0.2);

            // Saving must have written exactly one .hd5 file into the new folder.
            string file = Directory.GetFiles(folder, "*.hd5").Single();
            var loaded = Predict(new Definition(), "Regression", agent, probe);
            // Input 2 points the predictor at the saved weights. Solving again must reproduce the
            // predictions made from the trained agent.
            Definition.Set(loaded, 2, file);
            loaded.OnPingDocument().NewSolution(true);
            Assert.Equal(values, Definition.Values(loaded, 0).Cast<double>());
        }

        [Fact]
        public void Deconstruct_ann_lists_names_layers_weights_and_biases()
        {
            var definition = new Definition();
            var x = Points(new Random(7), 10);
            // Input 4 sets three units in the hidden dense layer, which gives the Dense_1 size
            // used in the counts below.
            var agent = Agent(definition, "Classification", x, Classes(x), (0, false), (3, new object[] { "a", "b" }), (4, 3));
            var deconstruct = definition.Place(new DeconstructANN_GUI());
            Definition.Wire(agent, 0, deconstruct, 0);
            definition.Solve();

            Assert.Equal(new object[] { "Classification_Model" }, Definition.Values(deconstruct, 0));
            Assert.Equal(new object[] { "Input_1", "Dense_1", "Dense_2" }, Definition.Values(deconstruct, 1));
            // There are 2×3 kernel weights from two inputs to three units and 3×2 from three units
            // to two outputs.
            Assert.Equal(2 * 3 + 3 * 2, Definition.Values(deconstruct, 2).Count);
            // There is one bias per unit: 3 hidden plus 2 output.
            Assert.Equal(3 + 2, Definition.Values(deconstruct, 3).Count);
        }

        /// <summary>
        /// Builds an NPY version 1.0 file of unsigned bytes with the given shape. Element i holds i
        /// mod 256.
        /// </summary>
        static byte[] Npy(params int[] shape)
        {
            // A one-element shape needs the trailing comma of a Python tuple, e.g. (3,).
            string header = "{'descr': '|u1', 'fortran_order': False, 'shape': (" + string.Join(", ", shape) + (shape.Length == 1 ? ",), }" : "), }");
            // Pads so the 10-byte preamble plus the header fills whole 64-byte blocks. For shape
            // (3) the header is 57 characters, so it is padded to 117 and the newline makes it
            // 118, and 10 + 118 = 128.
            header = header.PadRight(((10 + header.Length) / 64 + 1) * 64 - 11) + "\n";
            var bytes = new List<byte> { 0x93 };
            bytes.AddRange(Encoding.ASCII.GetBytes("NUMPY"));
            // Version bytes 1 and 0, then the header length as a little-endian 16-bit value.
            bytes.AddRange(new byte[] { 1, 0, (byte)header.Length, (byte)(header.Length >> 8) });
            bytes.AddRange(Encoding.ASCII.GetBytes(header));
            bytes.AddRange(Enumerable.Range(0, shape.Aggregate(1, (a, d) => a * d)).Select(i => (byte)i));
            return bytes.ToArray();
        }

        [Fact]
        public void Mnist_and_cifar10_read_their_local_files()
        {
            string home = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string datasets = Directory.CreateDirectory(Path.Combine(home, "datasets", "cifar-10-batches-bin")).Parent.FullName;
            using (var zip = ZipFile.Open(Path.Combine(datasets, "mnist.npz"), ZipArchiveMode.Create))
                foreach (var (name, data) in new[] { ("x_train.npy", Npy(3, 28, 28)), ("y_train.npy", Npy(3)), ("x_test.npy", Npy(2, 28, 28)), ("y_test.npy", Npy(2)) })
                    using (var entry = zip.CreateEntry(name).Open())
                        entry.Write(data, 0, data.Length);
            // CIFAR-10 binary records are 3073 bytes: one label byte plus 32×32×3 pixel bytes.
            // This makes two training records and one test record, all zero.
            File.WriteAllBytes(Path.Combine(datasets, "cifar-10-batches-bin", "data_batch_1.bin"), new byte[2 * 3073]);
            File.WriteAllBytes(Path.Combine(datasets, "cifar-10-batches-bin", "test_batch.bin"), new byte[3073]);
            // Dataset loading then looks under home/datasets for the files written above.
            Environment.SetEnvironmentVariable("KERAS_HOME", home);

            var definition = new Definition();
            var mnist = definition.Place(new MNIST_GUI());
            Definition.Set(mnist, 0, true);
            var cifar = definition.Place(new CIFAR10_GUI());
            Definition.Set(cifar, 0, true);
            definition.Solve();

            Assert.Equal(new[] { "Tensor->BatchDim:3;Shape:28,28;", "Tensor->BatchDim:3;Shape:1;", "Tensor->BatchDim:2;Shape:28,28;", "Tensor->BatchDim:2;Shape:1;" },
                Enumerable.Range(0, 4).Select(i => Definition.Value<Tensor>(mnist, i).ToString()));
            // Element 255 of the flattened training images is the byte 255, so pixel values arrive
            // unscaled.
            Assert.Equal(255f, Definition.Value<Tensor>(mnist, 0).Array.ToArray<float>()[255]);
            Assert.Equal(new[] { "Tensor->BatchDim:2;Shape:32,32,3;", "Tensor->BatchDim:2;Shape:1;", "Tensor->BatchDim:1;Shape:32,32,3;", "Tensor->BatchDim:1;Shape:1;" },
                Enumerable.Range(0, 4).Select(i => Definition.Value<Tensor>(cifar, i).ToString()));
        }

        [Fact]
        public void Hidden_keras_test_trains_and_prints_through_the_plugin_writer()
        {
            // Output is expected through the plugin's writer, so the test captures Console.Out.
            GHWriter.Activate = true;
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                var definition = new Definition();
                var keras = definition.Place(new TFPluginComponent());
                Definition.Set(keras, 0, true);
                definition.Solve();
            }
            finally
            {
                // Restoring the console in finally keeps later tests writing to the real output
                // even if solving throws.
                Console.SetOut(console);
            }

            Assert.Contains("Hello world", output.ToString());
            Assert.Contains("Prediction for x = 0.5", output.ToString());
            // Both the string and the char overloads must append without adding a line break.
            var writer = new TFWriter(output);
            writer.Write("Epoch 1/1 ");
            writer.Write('-');
            Assert.EndsWith("Epoch 1/1 -", output.ToString());
        }
    }
}
