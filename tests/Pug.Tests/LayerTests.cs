/*
 * Checks the Keras Layer component across its units, and the tensor operation components, by
 * building definitions in the test host. Layer chains are wired into CreateModel2_GUI and solved.
 * The resulting ANN is then checked for its layer classes, the output shapes Keras gives after
 * CreateModel, training with fit, and the warnings that unfit inputs raise. Shapes carry -1 for
 * the batch dimension of the symbolic tensors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Pug.GUI;
using Pug.Neural_Networks;
using Tensorflow.NumPy;
using Xunit;
using static Tensorflow.KerasApi;

namespace Pug.Tests
{
    public class LayerTests
    {
        /// <summary>
        /// Solves the whole definition right after wiring, so every layer must already be placed.
        /// It returns null when the model component gives no ANN, since SingleOrDefault yields null
        /// on an empty output.
        /// </summary>
        static ANN Model(Definition definition, GH_Component last, params (int input, object value)[] inputs)
        {
            var model = definition.Place(new CreateModel2_GUI());
            Definition.Wire(last, 0, model, 0);
            foreach (var (input, value) in inputs)
                Definition.Set(model, input, value);
            definition.Solve();
            return (ANN)Definition.Values(model, 0).SingleOrDefault();
        }

        [Fact]
        public void Keras_layer_builds_a_layer_in_each_unit()
        {
            var definition = new Definition();
            var input = definition.Layer("Input Layer", null, (0, Definition.List(4, 4, 1)));
            // Padding same keeps 4 x 4. The pooling below halves it to 2 x 2, upsampling restores
            // 4 x 4, and the transposed convolution with input 3 at (2, 2) doubles it to the 8 x 8
            // checked at Layers[6].
            var conv = definition.Layer("Conv2D Layer", input, (1, 4), (2, Definition.List(3, 3)), (4, (int)PaddingType.same));
            var norm = definition.Layer("Batch Normalization Layer", conv);
            var leaky = definition.Layer("LeakyReLU Layer", norm);
            var pool = definition.Layer("MaxPooling2D Layer", leaky, (1, Definition.List(2, 2)), (2, Definition.List(2, 2)));
            var up = definition.Layer("UpSampling2D Layer", pool);
            var transpose = definition.Layer("Conv2DTranspose Layer", up, (1, 1), (2, Definition.List(3, 3)), (3, Definition.List(2, 2)), (4, (int)PaddingType.same));
            var flatten = definition.Layer("Flatten Layer", transpose);
            var dropout = definition.Layer("Dropout Layer", flatten, (1, 0.5));
            var dense = definition.Layer("Dense Layer", dropout, (1, 16));
            // Dense gives 16 values, exactly 4 * 4 * 1, so the Reshape fits.
            var reshape = definition.Layer("Reshape Layer", dense, (1, Definition.List(4, 4, 1)));

            ANN ann = Model(definition, reshape);

            Assert.Equal(new[] { typeof(InputLayer), typeof(Conv2DLayer), typeof(BatchNormalizationLayer), typeof(LeakyReLULayer),
                typeof(MaxPooling2DLayer), typeof(UpSampling2DLayer), typeof(Conv2DTransposeLayer), typeof(FlattenLayer),
                typeof(DropoutLayer), typeof(DenseLayer), typeof(ReshapeLayer) }, ann.Layers.Select(l => l.GetType()));
            ann.CreateModel("All");
            Assert.Equal(new long[] { -1, 4, 4, 1 }, ann.Model.Layers.Last().InboundNodes[0].Outputs.shape.dims);
            // Index 6 counts the input layer as 0, so it is the Conv2DTranspose layer.
            Assert.Equal(new long[] { -1, 8, 8, 1 }, ann.Model.Layers[6].InboundNodes[0].Outputs.shape.dims);
        }

        [Fact]
        public void Layer_chain_becomes_a_keras_model_with_its_output_sizes_that_trains()
        {
            var definition = new Definition();
            var input = definition.Layer("Input Layer", null, (0, Definition.List(28, 28, 1)));
            // Without padding, the 3 x 3 kernel trims one cell from each edge, so 28 becomes 26.
            // Pooling by 2 gives 13, and Flatten gives 13 * 13 * 8 = 1352.
            var conv = definition.Layer("Conv2D Layer", input, (1, 8), (2, Definition.List(3, 3)), (5, (int)ActivationType.ReLu));
            var pool = definition.Layer("MaxPooling2D Layer", conv, (1, Definition.List(2, 2)), (2, Definition.List(2, 2)));
            var flatten = definition.Layer("Flatten Layer", pool);
            var dense = definition.Layer("Dense Layer", flatten, (1, 10), (2, (int)ActivationType.Softmax));

            // Input 1 of the model component sets the network's name.
            ANN ann = Model(definition, dense, (1, "Digits"));

            Assert.Equal("Digits", ann.Name);
            ann.CreateModel(ann.Name);
            Assert.Equal(new[] { "-1,28,28,1", "-1,26,26,8", "-1,13,13,8", "-1,1352", "-1,10" },
                ann.Model.Layers.Select(l => string.Join(",", l.InboundNodes[0].Outputs.shape.dims)));
            // Sparse categorical crossentropy takes integer class labels, here 0 to 3 for the four
            // samples, against the 10 softmax outputs.
            ann.CompileModel(keras.losses.SparseCategoricalCrossentropy(), new[] { "accuracy" });
            var random = new Random(3);
            var x = np.array(Enumerable.Range(0, 4 * 784).Select(_ => (float)random.NextDouble()).ToArray()).reshape(new Tensorflow.Shape(4, 28, 28, 1));
            var accuracy = new List<double>();
            ann.Model.fit(x, np.array(new[] { 0f, 1f, 2f, 3f }), ref accuracy, 2, 2, 0, validation_split: 0f);
            // With validation_split 0, fit is expected to add exactly two values to accuracy.
            Assert.Equal(2, accuracy.Count);
        }

        [Fact]
        public void Wrong_initializer_values_and_beta_without_adam_are_reported()
        {
            var definition = new Definition();
            var input = definition.Layer("Input Layer", null, (0, Definition.List(2)));
            // The Constant initializer is given two values, 0.5 and 0.7, where it takes one.
            var dense = definition.Layer("Dense Layer", input, (1, 1), (3, (int)InitializerType.Constant), (4, new object[] { 0.5, 0.7 }));
            var model = definition.Place(new CreateModel2_GUI());
            Definition.Wire(dense, 0, model, 0);
            Definition.Set(model, 2, (int)OptimizerType.SGD);
            // Input 4 holds a beta value, which alongside SGD raises the Adam-only warning.
            Definition.Set(model, 4, 0.8);
            definition.Solve();

            Assert.Equal(new[] { "The Constant initializer takes one input value. Check description in Grasshopper component. It may cause errors." },
                Definition.Messages(dense, GH_RuntimeMessageLevel.Warning));
            Assert.Equal(new[] { "Parameters Beta only apply to Adam optimizer. " }, Definition.Messages(model, GH_RuntimeMessageLevel.Warning));
            // Besides the two warnings, the model component gives no ANN.
            Assert.Empty(Definition.Values(model, 0));
        }

        [Fact]
        public void Tensor_operations_apply_their_number_to_every_value()
        {
            var definition = new Definition();
            var tensor = new Tensor(new List<float> { 1, 2, 3, 4 }, new List<int> { 4 });
            var results = new Dictionary<string, GH_Component>();
            foreach (string unit in new[] { "Tensor Addition", "Tensor Substraction", "Tensor Multiplication", "Tensor Division" })
            {
                var operation = new TensorOperations_GUI();
                operation.SwitchUnit(unit);
                results[unit] = definition.Place(operation);
                Definition.Set(operation, 0, tensor);
                // Each unit gets the same four values and the number 2.0 on input 1.
                Definition.Set(operation, 1, 2.0);
            }
            definition.Solve();

            // Shadows Definition.Values inside this test and reads each unit's single Tensor as
            // floats.
            float[] Values(string unit) => Definition.Value<Tensor>(results[unit], 0).Array.ToArray<float>();
            Assert.Equal(new float[] { 3, 4, 5, 6 }, Values("Tensor Addition"));
            Assert.Equal(new float[] { -1, 0, 1, 2 }, Values("Tensor Substraction"));
            Assert.Equal(new float[] { 2, 4, 6, 8 }, Values("Tensor Multiplication"));
            // Division works per element: 1 / 2 = 0.5 and 4 / 2 = 2.
            Assert.Equal(new float[] { 0.5f, 1, 1.5f, 2 }, Values("Tensor Division"));
        }
    }
}
