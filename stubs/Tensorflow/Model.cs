// Stand-in for TensorFlow.NET's Keras Model written for this project, not the real library.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Tensorflow.Gradients;
using Tensorflow.Keras.Layers;
using Tensorflow.Keras.Losses;
using Tensorflow.Keras.Optimizers;
using Tensorflow.NumPy;
using static Tensorflow.Binding;

namespace Tensorflow.Keras.Engine
{
    /// <summary>A functional model: the graph of layers between keras.Input tensors and outputs.</summary>
    public class Model : Layer
    {
        private readonly List<Tensor> inputs, outputs;
        private readonly List<Node> nodes = new List<Node>();
        private OptimizerV2 optimizer;
        private ILossFunc loss;
        private string[] metrics = new string[0];

        internal Model(Tensors inputs, Tensors outputs, string name) : base(name, "Model")
        {
            this.inputs = inputs.items;
            this.outputs = outputs.items;
            foreach (var t in this.outputs)
                Collect(t);
            foreach (var node in nodes)
                if (node.input == null && !this.inputs.Any(t => t.node == node))
                    throw new ArgumentException($"The outputs of model {Name} depend on {node.layer.Name}, which is not among its inputs");
            Layers = nodes.Select(n => n.layer).Distinct().OrderBy(l => l is InputLayer ? 0 : 1).ToList();
            built = true;
        }

        /// <summary>The layers in execution order, input layers first.</summary>
        public List<Layer> Layers { get; }

        internal override IEnumerable<ResourceVariable> Weights => Layers.SelectMany(l => l.Weights);

        private void Collect(Tensor t)
        {
            if (t.node == null)
                throw new ArgumentException("Model inputs and outputs must be Keras tensors made from keras.Input");
            if (nodes.Contains(t.node))
                return;
            if (t.node.input != null)
                Collect(t.node.input);
            nodes.Add(t.node);
        }

        internal override long[] OutputDims(long[] dims) => outputs[0].dimsArr;
        internal override Tensor Call(Tensor x, bool training) => Invoke(x, training)[0];

        internal override Tensors Invoke(Tensors x, bool training)
        {
            if (x.items.Count != inputs.Count)
                throw new ArgumentException($"Model {Name} takes {inputs.Count} input(s), got {x.items.Count}");
            var values = new Dictionary<Node, Tensor>();
            for (int i = 0; i < inputs.Count; i++)
            {
                var v = x[i];
                // Symbolic inputs throw here, so a model cannot be nested as a layer of another
                // functional model as Keras allows.
                Supported(v.data != null, "Calling a model on symbolic tensors");
                if (!Ops.Tail(v.dimsArr, 1).SequenceEqual(Ops.Tail(inputs[i].dimsArr, 1)))
                    throw new ArgumentException($"Model {Name} expects input {inputs[i].shape}, got {v.shape}");
                values[inputs[i].node] = v;
            }
            foreach (var node in nodes)
                if (node.input != null)
                    values[node] = node.layer.Call(values[node.input.node], training);
            return new Tensors(outputs.Select(o => values[o.node]));
        }

        private static void Supported(bool ok, string what) => LayersApi.Supported(ok, what);

        public Tensors predict(Tensor x) => Invoke(x, false);

        public void compile(OptimizerV2 optimizer = null, ILossFunc loss = null, string[] metrics = null)
        {
            metrics = metrics ?? new string[0];
            foreach (var m in metrics)
                Supported(m == "accuracy" || m == "acc" || m == "mae", $"Metric '{m}'");
            // A null optimizer or loss is stored as null, and fit then throws. Keras compile
            // instead defaults the optimizer to RMSprop.
            this.optimizer = optimizer;
            this.loss = loss;
            this.metrics = metrics;
        }

        public void fit(NDArray x, NDArray y, int batch_size = -1, int epochs = 1, int verbose = 1)
        {
            var history = new List<double>();
            fit(x, y, ref history, batch_size, epochs, verbose);
        }

        /// <summary>
        /// Trains on the first (1 - validation_split) of the samples and validates on the rest.
        /// history gets, per epoch, the first metric (the loss when there is none) averaged over
        /// the epoch's training samples.
        /// </summary>
        public void fit(NDArray x, NDArray y, ref List<double> history, int batch_size = -1, int epochs = 1,
            int verbose = 1, float validation_split = 0f, bool shuffle = true)
        {
            if (optimizer == null || loss == null)
                throw new InvalidOperationException($"Model {Name} must be compiled with an optimizer and a loss before fit");
            if (x.dimsArr[0] != y.dimsArr[0])
                throw new ArgumentException($"x has {x.dimsArr[0]} samples but y has {y.dimsArr[0]}");
            int n = (int)x.dimsArr[0], split = (int)(n * (1 - validation_split)), bs = batch_size > 0 ? batch_size : 32;
            var order = Enumerable.Range(0, split).ToArray();
            var vars = trainable_variables;
            for (int epoch = 1; epoch <= epochs; epoch++)
            {
                if (shuffle)
                    for (int i = split - 1; i > 0; i--)
                    {
                        int j = Ops.Rng.Next(i + 1);
                        (order[i], order[j]) = (order[j], order[i]);
                    }
                var sums = new double[metrics.Length + 1];
                for (int start = 0; start < split; start += bs)
                {
                    var rows = order.Skip(start).Take(bs).ToArray();
                    var (xb, yb) = (Rows(x, rows), Rows(y, rows));
                    using (var tape = new GradientTape())
                    {
                        var pred = Invoke(xb, true)[0];
                        var l = loss.Call(yb, pred);
                        optimizer.apply_gradients(zip(tape.gradient(l, vars), vars.Cast<ResourceVariable>()));
                        Accumulate(sums, l, yb, pred, rows.Length);
                    }
                }
                var means = sums.Select(s => s / Math.Max(split, 1)).ToArray();
                history.Add(metrics.Length > 0 ? means[1] : means[0]);
                if (verbose == 0)
                    continue;
                // At verbose 1 this stub prints one summary line per epoch, with no per-batch
                // progress bar as Keras shows.
                var line = $"Epoch {epoch}/{epochs} - {split}/{split} - " + Describe("", means);
                if (split < n)
                {
                    var rows = Enumerable.Range(split, n - split).ToArray();
                    var (xv, yv) = (Rows(x, rows), Rows(y, rows));
                    var pred = Invoke(xv, false)[0];
                    var val = new double[metrics.Length + 1];
                    Accumulate(val, loss.Call(yv, pred), yv, pred, 1);
                    line += " - " + Describe("val_", val);
                }
                print(line);
            }
        }

        private static Tensor Rows(Tensor t, int[] rows) => new Tensor(Ops.Gather(t, rows, out var dims), dims, t.type);

        private string Describe(string prefix, double[] values) =>
            string.Join(" - ", new[] { "loss" }.Concat(metrics).Select((m, i) => $"{prefix}{m}: {values[i]:0.0000}"));

        private void Accumulate(double[] sums, Tensor l, Tensor y, Tensor pred, int weight)
        {
            sums[0] += l.data[0] * weight;
            for (int m = 0; m < metrics.Length; m++)
                sums[m + 1] += Metric(metrics[m], y, pred) * weight;
        }

        private static double Metric(string metric, Tensor y, Tensor p)
        {
            float[] Y = y.data, P = p.data;
            if (metric == "mae")
                return Y.Select((v, i) => Math.Abs(P[i] - v)).Average();
            int k = (int)p.dimsArr[p.dimsArr.Length - 1], n = P.Length / k, hits = 0;
            Supported(Y.Length == n, "Accuracy of labels that are not one per sample");
            for (int i = 0; i < n; i++)
            {
                int best = 0;
                for (int j = 1; j < k; j++)
                    if (P[i * k + j] > P[i * k + best])
                        best = j;
                if (k == 1 ? (P[i] > 0.5f ? 1 : 0) == (int)Y[i] : best == (int)Y[i])
                    hits++;
            }
            return (double)hits / n;
        }

        /// <summary>Writes every layer weight, in layer order, to one binary file.</summary>
        public void save_weights(string filepath, bool overwrite = true)
        {
            if (!overwrite && File.Exists(filepath))
                throw new IOException($"{filepath} exists and overwrite is false");
            // The file uses this stub's own binary layout, neither the HDF5 nor the TensorFlow
            // checkpoint format that Keras writes, so only load_weights here can read it.
            using (var w = new BinaryWriter(File.Create(filepath)))
            {
                var all = Weights.ToList();
                w.Write("weights");
                w.Write(all.Count);
                foreach (var v in all)
                {
                    w.Write(v.name);
                    w.Write(v.value.dimsArr.Length);
                    foreach (var d in v.value.dimsArr)
                        w.Write(d);
                    foreach (var f in v.value.data)
                        w.Write(f);
                }
            }
        }

        /// <summary>Reads a file from save_weights into a model of the same structure (or by weight name).</summary>
        public void load_weights(string filepath, bool by_name = false, bool skip_mismatch = false)
        {
            var targets = Weights.ToList();
            using (var r = new BinaryReader(File.OpenRead(filepath)))
            {
                if (r.ReadString() != "weights")
                    throw new InvalidDataException(filepath + " is not a weights file");
                int count = r.ReadInt32();
                if (!by_name && !skip_mismatch && count != targets.Count)
                    throw new InvalidDataException($"{filepath} holds {count} weights, model {Name} has {targets.Count}");
                for (int i = 0; i < count; i++)
                {
                    var name = r.ReadString();
                    var dims = new long[r.ReadInt32()];
                    for (int d = 0; d < dims.Length; d++)
                        dims[d] = r.ReadInt64();
                    var data = new float[Tensor.Size(dims)];
                    for (int j = 0; j < data.Length; j++)
                        data[j] = r.ReadSingle();
                    var target = by_name ? targets.FirstOrDefault(t => t.name == name) : i < targets.Count ? targets[i] : null;
                    if (target != null && target.value.dimsArr.SequenceEqual(dims))
                        target.assign(data);
                    else if (!skip_mismatch)
                        throw new InvalidDataException($"Weight {name} {new Shape(dims)} from {filepath} does not fit model {Name}");
                }
            }
        }

        public void summary()
        {
            string Row(string a, string b, string c) => a.PadRight(33) + " " + b.PadRight(23) + " " + c;
            var line = new string('_', 70);
            print($"Model: \"{Name}\"");
            print(line);
            print(Row("Layer (type)", "Output Shape", "Param #"));
            print(new string('=', 70));
            foreach (var layer in Layers)
                print(Row($"{layer.Name} ({layer.kind})", nodes.First(n => n.layer == layer).Outputs.shape.ToString(),
                    layer.Weights.Sum(w => w.value.data.Length).ToString()));
            print(new string('=', 70));
            long trainable = Weights.Where(w => w.trainable).Sum(w => (long)w.value.data.Length);
            long all = Weights.Sum(w => (long)w.value.data.Length);
            print($"Total params: {all}");
            print($"Trainable params: {trainable}");
            print($"Non-trainable params: {all - trainable}");
            print(line);
        }
    }
}
