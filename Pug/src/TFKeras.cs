using System;
using Tensorflow.NumPy;
using static Tensorflow.KerasApi;

namespace Pug
{
    /// <summary>
    /// The Keras example the hidden test component runs: a small dense network learns y = 2x + 1
    /// by supervised learning and prints its progress and a prediction through Console.
    /// </summary>
    public static class TFKeras
    {
        public static void Run()
        {
            int samples = 100;
            float[] x_values = new float[samples];
            float[] y_values = new float[samples];
            for (int i = 0; i < samples; i++)
            {
                x_values[i] = 2f * i / samples - 1;
                y_values[i] = 2 * x_values[i] + 1;
            }
            var x_train = np.array(x_values).reshape((samples, 1));
            var y_train = np.array(y_values).reshape((samples, 1));

            var inputs = keras.Input(shape: 1);
            var hidden = keras.layers.Dense(16, keras.activations.Relu).Apply(inputs);
            var outputs = keras.layers.Dense(1).Apply(hidden);
            var model = keras.Model(inputs, outputs, name: "Keras_Test");
            model.summary();
            model.compile(optimizer: keras.optimizers.Adam(learning_rate: 0.01f), loss: keras.losses.MeanSquaredError(), metrics: new[] { "mae" });
            model.fit(x_train, y_train, 10, 30);

            var prediction = model.Apply(np.array(new float[] { 0.5f }).reshape((1, 1))).numpy();
            Console.WriteLine("Prediction for x = 0.5: " + (float)prediction[0] + " (y = 2x + 1 gives 2)");
        }
    }
}
