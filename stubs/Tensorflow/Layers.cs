// Stand-in for TensorFlow.NET's Keras layers written for this project, not the real library.
// Tensors are channels-last (NHWC). Applied to a symbolic tensor a layer builds its weights and
// returns a symbolic tensor of the inferred shape; applied to values it computes.
using System;
using System.Collections.Generic;
using System.Linq;
using Tensorflow.Keras.Engine;
using Tensorflow.Operations.Initializers;

namespace Tensorflow.Keras.Engine
{
    public class Node
    {
        internal readonly Layer layer;
        internal readonly Tensor input;

        internal Node(Layer layer, Tensor input, Tensor output)
        {
            this.layer = layer;
            this.input = input;
            output.node = this;
            Outputs = output;
        }

        public Tensors Outputs { get; }
    }

    public abstract class Layer
    {
        private static readonly Dictionary<string, int> counters = new Dictionary<string, int>();
        internal readonly string kind;
        internal readonly List<ResourceVariable> weights = new List<ResourceVariable>();
        internal bool built;

        private protected Layer(string name, string kind)
        {
            this.kind = kind;
            if (name == null)
            {
                counters.TryGetValue(kind, out int n);
                counters[kind] = ++n;
                // Automatic names here are the lowercased kind plus a count that starts at 1, such
                // as dense_1 for the first Dense or batchnormalization_1. Keras gives the first
                // layer of a kind no suffix (dense) and writes kinds in snake case
                // (batch_normalization).
                name = kind.ToLowerInvariant() + "_" + n;
            }
            Name = name;
        }

        public string Name { get; }
        public List<Node> InboundNodes { get; } = new List<Node>();

        internal virtual IEnumerable<ResourceVariable> Weights => weights;
        public List<IVariableV1> trainable_variables => Weights.Where(w => w.trainable).Cast<IVariableV1>().ToList();

        /// <summary>Runs the layer in inference mode (or adds it to the graph of a symbolic input).</summary>
        public Tensors Apply(Tensors inputs) => Invoke(inputs, false);

        internal virtual Tensors Invoke(Tensors inputs, bool training)
        {
            var x = inputs[0];
            if (!built)
            {
                Build(x.dimsArr);
                built = true;
            }
            if (x.data != null)
                return Call(x, training);
            var y = new Tensor(null, OutputDims(x.dimsArr));
            InboundNodes.Add(new Node(this, x, y));
            return y;
        }

        /// <summary>Creates the weights for an input of the given dimensions (batch first).</summary>
        internal virtual void Build(long[] dims)
        {
        }

        internal abstract long[] OutputDims(long[] dims);
        internal abstract Tensor Call(Tensor x, bool training);

        internal ResourceVariable AddWeight(string name, long[] dims, IInitializer init, bool trainable = true)
        {
            var v = new ResourceVariable(Name + "/" + name, dims, init.Apply(dims), trainable);
            weights.Add(v);
            return v;
        }

        private protected static void RequireImage(long[] dims, string kind)
        {
            if (dims.Length != 4)
                throw new ArgumentException($"{kind} expects (batch, height, width, channels) input, got {new Shape(dims)}");
        }
    }
}

namespace Tensorflow.Keras.Layers
{
    public class LayersApi
    {
        internal static void Supported(bool ok, string what)
        {
            if (!ok)
                throw new NotSupportedException(what + " is not supported by this stand-in");
        }

        private static bool Same(string padding)
        {
            var p = padding?.ToLowerInvariant();
            Supported(p == "valid" || p == "same", $"Padding '{padding}'");
            return p == "same";
        }

        /// <summary>
        /// Only channels_last (or null) is accepted in this stub, while Keras also takes
        /// channels_first.
        /// </summary>
        private static void ChannelsLast(string data_format) =>
            Supported(data_format == null || data_format == "channels_last", $"Data format '{data_format}'");

        public Layer Dense(int units, Activation activation = null, IInitializer kernel_initializer = null,
            IInitializer bias_initializer = null) =>
            new Dense(null, units, activation, true, kernel_initializer, bias_initializer, true);

        public Tensor dense(Tensor inputs, int units, Activation activation = null, bool use_bias = true,
            IInitializer kernel_initializer = null, IInitializer bias_initializer = null, bool trainable = true, string name = null) =>
            new Dense(name, units, activation, use_bias, kernel_initializer, bias_initializer, trainable).Apply(inputs);

        /// <summary>A null kernel size means 5x5 and null strides mean 1x1.</summary>
        public Layer Conv2D(int filters, int[] kernel_size = null, int[] strides = null, string padding = "valid",
            string data_format = null, int[] dilation_rate = null, int groups = 1, Activation activation = null,
            bool use_bias = true, IInitializer kernel_initializer = null, IInitializer bias_initializer = null,
            object kernel_regularizer = null, object bias_regularizer = null, object activity_regularizer = null, string name = null)
        {
            ChannelsLast(data_format);
            // Dilation rates other than 1 and groups above 1 throw here, though Keras Conv2D
            // supports both.
            Supported((dilation_rate == null || dilation_rate.All(d => d == 1)) && groups == 1, "Dilation or groups");
            // Any regularizer throws in this stub, while Keras adds its penalty to the loss.
            Supported(kernel_regularizer == null && bias_regularizer == null && activity_regularizer == null, "A regularizer");
            return new Conv(name, false, filters, kernel_size, strides, Same(padding), activation, use_bias, kernel_initializer, bias_initializer);
        }

        /// <summary>A null kernel size means 5x5 and null strides mean 1x1.</summary>
        public Layer Conv2DTranspose(int filters, int[] kernel_size = null, int[] strides = null, string padding = "valid",
            string data_format = null, int[] dilation_rate = null, Activation activation = null, bool use_bias = true,
            IInitializer kernel_initializer = null, IInitializer bias_initializer = null,
            object kernel_regularizer = null, object bias_regularizer = null, object activity_regularizer = null, string name = null)
        {
            ChannelsLast(data_format);
            Supported(dilation_rate == null || dilation_rate.All(d => d == 1), "Dilation");
            Supported(kernel_regularizer == null && bias_regularizer == null && activity_regularizer == null, "A regularizer");
            return new Conv(name, true, filters, kernel_size, strides, Same(padding), activation, use_bias, kernel_initializer, bias_initializer);
        }

        /// <summary>A null pool size means 2x2 and null strides mean the pool size.</summary>
        public Tensor max_pooling2d(Tensor inputs, int[] pool_size, int[] strides, string padding = "valid",
            string data_format = "channels_last", string name = null)
        {
            ChannelsLast(data_format);
            return new MaxPooling2D(name, pool_size ?? new[] { 2, 2 }, strides, Same(padding)).Apply(inputs);
        }

        public Layer Flatten(string data_format = null, string name = null)
        {
            ChannelsLast(data_format);
            return new Reshape(name, "Flatten", null);
        }

        public Layer Reshape(Shape target_shape, string name = null) => new Reshape(name, "Reshape", target_shape.dims);

        public Layer Dropout(float rate, int[] noise_shape = null, int? seed = null, string name = null)
        {
            // A noise_shape throws and seed is ignored in this stub, unlike Keras, which uses
            // both.
            Supported(noise_shape == null, "A noise shape");
            return new Dropout(name, rate);
        }

        public Layer LeakyReLU(float alpha = 0.3f, string name = null) => new LeakyReLU(name, alpha);

        public Layer BatchNormalization(int axis = -1, float momentum = 0.99f, float epsilon = 0.001f, bool center = true,
            bool scale = true, IInitializer beta_initializer = null, IInitializer gamma_initializer = null,
            IInitializer moving_mean_initializer = null, IInitializer moving_variance_initializer = null,
            bool trainable = true, string name = null)
        {
            // Keras normalizes along any given axis, but only the last axis is allowed here.
            Supported(axis == -1, "An axis other than -1");
            return new BatchNormalization(name, momentum, epsilon, center, scale, beta_initializer, gamma_initializer,
                moving_mean_initializer, moving_variance_initializer, trainable);
        }

        /// <summary>Nearest-neighbour upsampling; a null size means 2x2.</summary>
        public Layer UpSampling2D(int[] size = null, string data_format = null, string interpolation = "nearest", string name = null)
        {
            ChannelsLast(data_format);
            // Only nearest interpolation is accepted here, while Keras UpSampling2D also offers
            // bilinear.
            Supported(interpolation == "nearest", $"Interpolation '{interpolation}'");
            return new UpSampling2D(name, size ?? new[] { 2, 2 });
        }
    }

    internal class InputLayer : Layer
    {
        internal InputLayer(string name, long[] dims) : base(name, "InputLayer")
        {
            built = true;
            InboundNodes.Add(new Node(this, null, new Tensor(null, dims)));
        }

        internal override long[] OutputDims(long[] dims) => dims;
        internal override Tensor Call(Tensor x, bool training) => x;
    }

    internal class Dense : Layer
    {
        private readonly int units;
        private readonly Activation activation;
        private readonly bool useBias, trainable;
        private readonly IInitializer kernelInit, biasInit;
        private ResourceVariable kernel, bias;

        internal Dense(string name, int units, Activation activation, bool useBias, IInitializer kernelInit,
            IInitializer biasInit, bool trainable) : base(name, "Dense")
        {
            this.units = units;
            this.activation = activation;
            this.useBias = useBias;
            this.kernelInit = kernelInit ?? new GlorotUniform();
            this.biasInit = biasInit ?? new Constant(0f);
            this.trainable = trainable;
        }

        internal override void Build(long[] dims)
        {
            kernel = AddWeight("kernel", new[] { dims[dims.Length - 1], units }, kernelInit, trainable);
            if (useBias)
                bias = AddWeight("bias", new long[] { units }, biasInit, trainable);
        }

        internal override long[] OutputDims(long[] dims)
        {
            var d = dims.ToArray();
            d[d.Length - 1] = units;
            return d;
        }

        internal override Tensor Call(Tensor x, bool training)
        {
            var y = Ops.MatMul(x, kernel.value);
            if (bias != null)
                y = Ops.BiasAdd(y, bias.value);
            return activation == null ? y : activation(y);
        }
    }

    /// <summary>Conv2D, or Conv2DTranspose when transpose is set.</summary>
    internal class Conv : Layer
    {
        private readonly bool transpose, useBias, same;
        private readonly int filters, kh, kw, sh, sw;
        private readonly Activation activation;
        private readonly IInitializer kernelInit, biasInit;
        private ResourceVariable kernel, bias;

        internal Conv(string name, bool transpose, int filters, int[] kernel_size, int[] strides, bool same,
            Activation activation, bool useBias, IInitializer kernelInit, IInitializer biasInit)
            : base(name, transpose ? "Conv2DTranspose" : "Conv2D")
        {
            this.transpose = transpose;
            this.filters = filters;
            kernel_size = kernel_size ?? new[] { 5, 5 };
            strides = strides ?? new[] { 1, 1 };
            kh = kernel_size[0];
            kw = kernel_size.Length > 1 ? kernel_size[1] : kh;
            sh = strides[0];
            sw = strides.Length > 1 ? strides[1] : sh;
            this.same = same;
            this.activation = activation;
            this.useBias = useBias;
            this.kernelInit = kernelInit ?? new GlorotUniform();
            this.biasInit = biasInit ?? new Constant(0f);
        }

        internal override void Build(long[] dims)
        {
            RequireImage(dims, kind);
            long c = dims[3];
            kernel = AddWeight("kernel", transpose ? new[] { kh, kw, filters, c } : new[] { kh, kw, c, filters }, kernelInit);
            if (useBias)
                bias = AddWeight("bias", new long[] { filters }, biasInit);
        }

        internal override long[] OutputDims(long[] dims)
        {
            long Size(long n, int k, int s) => transpose ? (same ? n * s : (n - 1) * s + k) : Ops.Window(n, k, s, same).size;
            return new[] { dims[0], Size(dims[1], kh, sh), Size(dims[2], kw, sw), filters };
        }

        internal override Tensor Call(Tensor x, bool training)
        {
            var y = transpose ? Ops.Conv2DTranspose(x, kernel.value, sh, sw, same) : Ops.Conv2D(x, kernel.value, sh, sw, same);
            if (bias != null)
                y = Ops.BiasAdd(y, bias.value);
            return activation == null ? y : activation(y);
        }
    }

    internal class MaxPooling2D : Layer
    {
        private readonly int ph, pw, sh, sw;
        private readonly bool same;

        internal MaxPooling2D(string name, int[] pool, int[] strides, bool same) : base(name, "MaxPooling2D")
        {
            strides = strides ?? pool;
            ph = pool[0];
            pw = pool.Length > 1 ? pool[1] : ph;
            sh = strides[0];
            sw = strides.Length > 1 ? strides[1] : sh;
            this.same = same;
        }

        internal override void Build(long[] dims) => RequireImage(dims, kind);

        internal override long[] OutputDims(long[] dims) =>
            new[] { dims[0], Ops.Window(dims[1], ph, sh, same).size, Ops.Window(dims[2], pw, sw, same).size, dims[3] };

        internal override Tensor Call(Tensor x, bool training) => Ops.MaxPool(x, ph, pw, sh, sw, same);
    }

    /// <summary>Reshape to a per-sample target (one entry may be -1), or Flatten when target is null.</summary>
    internal class Reshape : Layer
    {
        private readonly long[] target;

        internal Reshape(string name, string kind, long[] target) : base(name, kind)
        {
            this.target = target;
        }

        internal override long[] OutputDims(long[] dims)
        {
            long size = Tensor.Size(Ops.Tail(dims, 1));
            var d = (target ?? new[] { -1L }).ToArray();
            int unknown = Array.IndexOf(d, -1L);
            if (unknown >= 0)
                d[unknown] = size / -Tensor.Size(d);
            if (Tensor.Size(d) != size)
                throw new ArgumentException($"{Name}: cannot reshape {new Shape(dims)} to {new Shape(Ops.Concat(-1, d))}");
            return Ops.Concat(dims[0], d);
        }

        internal override Tensor Call(Tensor x, bool training) => Ops.Reshape(x, OutputDims(x.dimsArr));
    }

    internal class Dropout : Layer
    {
        private readonly float rate;

        internal Dropout(string name, float rate) : base(name, "Dropout")
        {
            this.rate = rate;
        }

        internal override long[] OutputDims(long[] dims) => dims;

        internal override Tensor Call(Tensor x, bool training)
        {
            if (!training || rate <= 0)
                return x;
            var mask = new float[x.data.Length];
            for (int i = 0; i < mask.Length; i++)
                mask[i] = Ops.Rng.NextDouble() < rate ? 0f : 1f / (1f - rate);
            return x * new Tensor(mask, x.dimsArr);
        }
    }

    internal class LeakyReLU : Layer
    {
        private readonly float alpha;

        internal LeakyReLU(string name, float alpha) : base(name, "LeakyReLU")
        {
            this.alpha = alpha;
        }

        internal override long[] OutputDims(long[] dims) => dims;
        internal override Tensor Call(Tensor x, bool training) => Ops.LeakyRelu(x, alpha);
    }

    /// <summary>Normalizes the last axis: batch statistics when training, moving averages otherwise.</summary>
    internal class BatchNormalization : Layer
    {
        private readonly float momentum, epsilon;
        private readonly bool center, scale, trainable;
        private readonly IInitializer betaInit, gammaInit, meanInit, varInit;
        private ResourceVariable gamma, beta, movingMean, movingVar;

        internal BatchNormalization(string name, float momentum, float epsilon, bool center, bool scale,
            IInitializer betaInit, IInitializer gammaInit, IInitializer meanInit, IInitializer varInit, bool trainable)
            : base(name, "BatchNormalization")
        {
            this.momentum = momentum;
            this.epsilon = epsilon;
            this.center = center;
            this.scale = scale;
            this.betaInit = betaInit ?? new Constant(0f);
            this.gammaInit = gammaInit ?? new Constant(1f);
            this.meanInit = meanInit ?? new Constant(0f);
            this.varInit = varInit ?? new Constant(1f);
            this.trainable = trainable;
        }

        internal override void Build(long[] dims)
        {
            var c = new[] { dims[dims.Length - 1] };
            if (scale)
                gamma = AddWeight("gamma", c, gammaInit, trainable);
            if (center)
                beta = AddWeight("beta", c, betaInit, trainable);
            movingMean = AddWeight("moving_mean", c, meanInit, false);
            movingVar = AddWeight("moving_variance", c, varInit, false);
        }

        internal override long[] OutputDims(long[] dims) => dims;

        internal override Tensor Call(Tensor x, bool training)
        {
            var y = Ops.BatchNorm(x, gamma?.value, beta?.value, movingMean.value.data, movingVar.value.data, epsilon,
                training, out var mean, out var variance);
            if (training)
            {
                movingMean.assign(movingMean.value.data.Select((m, i) => momentum * m + (1 - momentum) * mean[i]).ToArray());
                movingVar.assign(movingVar.value.data.Select((v, i) => momentum * v + (1 - momentum) * variance[i]).ToArray());
            }
            return y;
        }
    }

    internal class UpSampling2D : Layer
    {
        private readonly int sy, sx;

        internal UpSampling2D(string name, int[] size) : base(name, "UpSampling2D")
        {
            sy = size[0];
            sx = size.Length > 1 ? size[1] : sy;
        }

        internal override void Build(long[] dims) => RequireImage(dims, kind);
        internal override long[] OutputDims(long[] dims) => new[] { dims[0], dims[1] * sy, dims[2] * sx, dims[3] };
        internal override Tensor Call(Tensor x, bool training) => Ops.UpSampling(x, sy, sx);
    }
}
