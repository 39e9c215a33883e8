// Stand-in for TensorFlow.NET's Keras API written for this project, not the real library.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Tensorflow.Keras;
using Tensorflow.Keras.Datasets;
using Tensorflow.Keras.Layers;
using Tensorflow.Keras.Losses;
using Tensorflow.Keras.Optimizers;
using Tensorflow.NumPy;

namespace Tensorflow
{
    public static class KerasApi
    {
        public static KerasInterface keras { get; } = new KerasInterface();
    }
}

namespace Tensorflow.Keras
{
    public delegate Tensor Activation(Tensor features);

    public class Activations
    {
        public Activation Linear { get; } = x => x;
        public Activation Relu { get; } = x => Ops.Relu(x);
        public Activation Sigmoid { get; } = x => Ops.Sigmoid(x);
        public Activation Softmax { get; } = x => Ops.Softmax(x);
        public Activation Tanh { get; } = x => Ops.Tanh(x);
    }

    public class KerasInterface
    {
        public LayersApi layers { get; } = new LayersApi();
        public Activations activations { get; } = new Activations();
        public LossesApi losses { get; } = new LossesApi();
        public OptimizerApi optimizers { get; } = new OptimizerApi();
        public DatasetsApi datasets { get; } = new DatasetsApi();

        /// <summary>A symbolic input; shape excludes the batch dimension, which stays -1.</summary>
        public Tensor Input(Shape shape = null, int batch_size = -1, Shape batch_input_shape = null,
            TF_DataType dtype = TF_DataType.DtInvalid, string name = null, bool sparse = false, bool ragged = false, Tensor tensor = null)
        {
            // Passing a batch_input_shape, a sparse or ragged flag, or an existing tensor throws
            // NotSupportedException in this stub, while Keras accepts each of them.
            LayersApi.Supported(batch_input_shape == null && !sparse && !ragged && tensor == null, "Input other than a shape");
            return new InputLayer(name, Ops.Concat(batch_size > 0 ? batch_size : -1, shape.dims)).InboundNodes[0].Outputs[0];
        }

        public Engine.Model Model(Tensors inputs, Tensors outputs, string name = null) => new Engine.Model(inputs, outputs, name);
    }
}

namespace Tensorflow.Keras.Losses
{
    public interface ILossFunc
    {
        /// <summary>The scalar loss, computed with taped ops.</summary>
        Tensor Call(Tensor y_true, Tensor y_pred);
    }

    public class LossesApi
    {
        public ILossFunc MeanSquaredError() => new MeanSquaredError();
        public ILossFunc SparseCategoricalCrossentropy() => new SparseCategoricalCrossentropy();
    }

    internal class MeanSquaredError : ILossFunc
    {
        public Tensor Call(Tensor y_true, Tensor y_pred)
        {
            var diff = y_pred - Ops.Reshape(y_true, y_pred.dimsArr);
            return Ops.Sum(diff * diff, true);
        }
    }

    /// <summary>Cross-entropy of integer labels against probabilities (the model ends in softmax).</summary>
    internal class SparseCategoricalCrossentropy : ILossFunc
    {
        public Tensor Call(Tensor y_true, Tensor y_pred) => Ops.SparseCrossEntropy(y_true, y_pred);
    }
}

namespace Tensorflow.Keras.Optimizers
{
    public class OptimizerApi
    {
        /// <summary>
        /// The name argument is ignored in this stub, while Keras uses it as the optimizer's name.
        /// </summary>
        public OptimizerV2 Adam(float learning_rate = 0.001f, float beta_1 = 0.9f, float beta_2 = 0.999f,
            float epsilon = 1e-7f, bool amsgrad = false, string name = "Adam") =>
            new Adam(learning_rate, beta_1, beta_2, epsilon, amsgrad);

        public OptimizerV2 SGD(float learning_rate = 0.01f) => new SGD(learning_rate);
        public OptimizerV2 RMSprop(float learning_rate = 0.001f) => new RMSprop(learning_rate);
    }

    public abstract class OptimizerV2
    {
        protected readonly float lr;
        private int iterations;
        private readonly Dictionary<ResourceVariable, float[][]> slots = new Dictionary<ResourceVariable, float[][]>();

        private protected OptimizerV2(float learning_rate)
        {
            lr = learning_rate;
        }

        private protected abstract int SlotCount { get; }

        /// <summary>Updates w in place from gradient g at step t (counted from 1).</summary>
        private protected abstract void Update(float[] w, float[] g, float[][] s, int t);

        public void apply_gradients(IEnumerable<(Tensor, ResourceVariable)> grads_and_vars)
        {
            iterations++;
            foreach (var (grad, variable) in grads_and_vars)
            {
                if (grad == null || variable == null)
                    continue;
                if (!slots.TryGetValue(variable, out var s))
                    slots[variable] = s = Enumerable.Range(0, SlotCount).Select(_ => new float[grad.data.Length]).ToArray();
                var w = (float[])variable.value.data.Clone();
                Update(w, grad.data, s, iterations);
                variable.assign(w);
            }
        }
    }

    internal class SGD : OptimizerV2
    {
        internal SGD(float learning_rate) : base(learning_rate)
        {
        }

        private protected override int SlotCount => 0;

        private protected override void Update(float[] w, float[] g, float[][] s, int t)
        {
            for (int i = 0; i < w.Length; i++)
                w[i] -= lr * g[i];
        }
    }

    internal class RMSprop : OptimizerV2
    {
        internal RMSprop(float learning_rate) : base(learning_rate)
        {
        }

        private protected override int SlotCount => 1;

        private protected override void Update(float[] w, float[] g, float[][] s, int t)
        {
            var ms = s[0];
            for (int i = 0; i < w.Length; i++)
            {
                ms[i] = 0.9f * ms[i] + 0.1f * g[i] * g[i];
                w[i] -= lr * g[i] / ((float)Math.Sqrt(ms[i]) + 1e-7f);
            }
        }
    }

    internal class Adam : OptimizerV2
    {
        private readonly float beta1, beta2, epsilon;
        private readonly bool amsgrad;

        internal Adam(float learning_rate, float beta_1, float beta_2, float epsilon, bool amsgrad) : base(learning_rate)
        {
            beta1 = beta_1;
            beta2 = beta_2;
            this.epsilon = epsilon;
            this.amsgrad = amsgrad;
        }

        private protected override int SlotCount => 3;

        private protected override void Update(float[] w, float[] g, float[][] s, int t)
        {
            float[] m = s[0], v = s[1], vmax = s[2];
            float step = (float)(lr * Math.Sqrt(1 - Math.Pow(beta2, t)) / (1 - Math.Pow(beta1, t)));
            for (int i = 0; i < w.Length; i++)
            {
                m[i] = beta1 * m[i] + (1 - beta1) * g[i];
                v[i] = beta2 * v[i] + (1 - beta2) * g[i] * g[i];
                float vh = amsgrad ? (vmax[i] = Math.Max(vmax[i], v[i])) : v[i];
                w[i] -= step * m[i] / ((float)Math.Sqrt(vh) + epsilon);
            }
        }
    }
}

namespace Tensorflow.Keras.Datasets
{
    /// <summary>Reads the data sets from $KERAS_HOME/datasets (default ~/.keras/datasets); never downloads.</summary>
    public class DatasetsApi
    {
        public Mnist mnist { get; } = new Mnist();
        public Cifar10 cifar10 { get; } = new Cifar10();

        internal static string Folder()
        {
            var home = Environment.GetEnvironmentVariable("KERAS_HOME");
            if (string.IsNullOrEmpty(home))
                home = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".keras");
            return Path.Combine(home, "datasets");
        }

        internal static void Require(string path)
        {
            // A missing file throws here, whereas Keras first downloads the data set into this
            // folder.
            if (!File.Exists(path))
                throw new FileNotFoundException("Data set file not found: " + path, path);
        }
    }

    public class Mnist
    {
        /// <summary>(x_train, y_train, x_test, y_test) as uint8 arrays from mnist.npz.</summary>
        public (NDArray, NDArray, NDArray, NDArray) load_data()
        {
            var path = Path.Combine(DatasetsApi.Folder(), "mnist.npz");
            DatasetsApi.Require(path);
            using (var zip = new ZipArchive(File.OpenRead(path)))
            {
                NDArray Read(string name)
                {
                    var entry = zip.GetEntry(name) ?? throw new InvalidDataException($"{path} has no {name}");
                    using (var s = entry.Open())
                        return ReadNpy(s, path + ":" + name);
                }
                return (Read("x_train.npy"), Read("y_train.npy"), Read("x_test.npy"), Read("y_test.npy"));
            }
        }

        /// <summary>Parses a .npy array of unsigned bytes ('|u1', C order).</summary>
        internal static NDArray ReadNpy(Stream stream, string what)
        {
            var r = new BinaryReader(stream);
            var magic = r.ReadBytes(6);
            if (magic.Length < 6 || magic[0] != 0x93 || Encoding.ASCII.GetString(magic, 1, 5) != "NUMPY")
                throw new InvalidDataException(what + " is not a .npy file");
            int major = r.ReadByte();
            r.ReadByte();
            int length = major == 1 ? r.ReadUInt16() : (int)r.ReadUInt32();
            var header = Encoding.UTF8.GetString(r.ReadBytes(length));
            var descr = Regex.Match(header, @"'descr'\s*:\s*'([^']*)'").Groups[1].Value;
            if (descr != "|u1" || Regex.IsMatch(header, @"'fortran_order'\s*:\s*True"))
                throw new NotSupportedException($"{what}: only C-ordered '|u1' arrays are read, not '{descr}'");
            var dims = Regex.Match(header, @"'shape'\s*:\s*\(([^)]*)\)").Groups[1].Value
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(d => long.Parse(d.Trim())).ToArray();
            var bytes = r.ReadBytes((int)Tensor.Size(dims));
            if (bytes.Length != Tensor.Size(dims))
                throw new InvalidDataException(what + " is truncated");
            return new NDArray(bytes.Select(b => (float)b).ToArray(), dims, TF_DataType.TF_UINT8);
        }
    }

    public class Cifar10
    {
        /// <summary>
        /// (x_train, y_train, x_test, y_test): images (n, 32, 32, 3) and labels (n, 1), uint8, from
        /// whichever cifar-10-batches-bin/data_batch_*.bin exist and test_batch.bin.
        /// </summary>
        public (NDArray, NDArray, NDArray, NDArray) load_data()
        {
            // This stub reads the binary CIFAR-10 batches from cifar-10-batches-bin, while Keras
            // loads the Python pickle batches from cifar-10-batches-py.
            var folder = Path.Combine(DatasetsApi.Folder(), "cifar-10-batches-bin");
            var batches = Directory.Exists(folder) ? Directory.GetFiles(folder, "data_batch_*.bin").OrderBy(f => f).ToArray() : new string[0];
            if (batches.Length == 0)
                DatasetsApi.Require(Path.Combine(folder, "data_batch_1.bin"));
            var test = Path.Combine(folder, "test_batch.bin");
            DatasetsApi.Require(test);
            var (x_train, y_train) = Read(batches.SelectMany(File.ReadAllBytes).ToArray(), folder);
            var (x_test, y_test) = Read(File.ReadAllBytes(test), test);
            return (x_train, y_train, x_test, y_test);
        }

        private static (NDArray, NDArray) Read(byte[] bytes, string what)
        {
            const int record = 1 + 3072;
            if (bytes.Length % record != 0)
                throw new InvalidDataException(what + " does not hold whole CIFAR-10 records");
            int n = bytes.Length / record;
            float[] x = new float[n * 3072], y = new float[n];
            for (int i = 0; i < n; i++)
            {
                int b = i * record;
                y[i] = bytes[b];
                for (int c = 0; c < 3; c++)
                    for (int p = 0; p < 1024; p++)
                        x[i * 3072 + p * 3 + c] = bytes[b + 1 + c * 1024 + p];
            }
            return (new NDArray(x, new long[] { n, 32, 32, 3 }, TF_DataType.TF_UINT8),
                new NDArray(y, new long[] { n, 1 }, TF_DataType.TF_UINT8));
        }
    }
}
