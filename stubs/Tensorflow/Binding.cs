// Stand-in for TensorFlow.NET written for this project, not the real library.
// Eager execution only: the graph and session switches are no-ops.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Tensorflow.Gradients;
using Tensorflow.Operations.Initializers;

namespace Tensorflow
{
    public static class Binding
    {
        public static tensorflow tf { get; } = new tensorflow();

        /// <summary>Where print writes; the console when null.</summary>
        public static TextWriter tf_output_redirect;

        public static IEnumerable<(T1, T2)> zip<T1, T2>(IEnumerable<T1> first, IEnumerable<T2> second) =>
            first.Zip(second, (a, b) => (a, b));

        public static void print(object obj) => (tf_output_redirect ?? Console.Out).WriteLine(obj?.ToString());
    }

    public class tensorflow
    {
        public class EagerContext
        {
            public void reset_context()
            {
            }
        }

        public EagerContext Context { get; } = new EagerContext();

        public void enable_eager_execution()
        {
        }

        /// <summary>
        /// Returns nothing here. TensorFlow.NET returns an operation that is meant to be run in a
        /// session.
        /// </summary>
        public void global_variables_initializer()
        {
        }

        public IInitializer ones_initializer => new Constant(1f);
        public IInitializer zeros_initializer => new Constant(0f);
        public IInitializer constant_initializer(float value) => new Constant(value);
        public IInitializer random_normal_initializer(float mean = 0f, float stddev = 0.05f) => new RandomNormal(mean, stddev, false);
        public IInitializer truncated_normal_initializer(float mean = 0f, float stddev = 1f) => new RandomNormal(mean, stddev, true);
        public IInitializer variance_scaling_initializer(float factor = 2f) => new VarianceScaling(factor);

        /// <summary>
        /// Both arguments are ignored. In TensorFlow a tape that is not persistent allows only one
        /// call to gradient, but every tape here can be asked again, because gradient clears its
        /// marks before returning.
        /// </summary>
        public GradientTape GradientTape(bool persistent = false, bool watch_accessed_variables = true) => new GradientTape();

        public Tensor reduce_mean(Tensor input) => Ops.Sum(input, true);
        public Tensor reduce_sum(Tensor input) => Ops.Sum(input, false);
        public Tensor reduce_prod(Tensor input) => Ops.Prod(input);
        public Tensor log(Tensor x) => Ops.Log(x);
        public Tensor cast(Tensor x, TF_DataType dtype) => Ops.Cast(x, dtype);
        public Tensor clip_by_value(Tensor t, float clip_value_min, float clip_value_max, string name = null) => Ops.Clip(t, clip_value_min, clip_value_max);

        public Tensor shape(Tensor input) =>
            new Tensor(input.dimsArr.Select(d => (float)d).ToArray(), new long[] { input.ndim }, TF_DataType.TF_INT32);

        public Tensor ones_like(Tensor x) => Fill(x, 1f);
        public Tensor zeros_like(Tensor x) => Fill(x, 0f);

        private static Tensor Fill(Tensor x, float v)
        {
            var r = new float[x.data.Length];
            for (int i = 0; i < r.Length; i++)
                r[i] = v;
            return new Tensor(r, x.dimsArr, x.type);
        }
    }
}

namespace Tensorflow.Operations.Initializers
{
    internal class Constant : IInitializer
    {
        private readonly float value;

        internal Constant(float value)
        {
            this.value = value;
        }

        public float[] Apply(long[] dims)
        {
            var r = new float[Tensor.Size(dims)];
            for (int i = 0; i < r.Length; i++)
                r[i] = value;
            return r;
        }
    }

    internal class RandomNormal : IInitializer
    {
        private readonly float mean, stddev;
        private readonly bool truncated;

        internal RandomNormal(float mean, float stddev, bool truncated)
        {
            this.mean = mean;
            this.stddev = stddev;
            this.truncated = truncated;
        }

        public float[] Apply(long[] dims)
        {
            var r = new float[Tensor.Size(dims)];
            for (int i = 0; i < r.Length; i++)
            {
                float z;
                do
                    z = Ops.Normal();
                while (truncated && Math.Abs(z) > 2);
                r[i] = mean + stddev * z;
            }
            return r;
        }
    }

    public class RandomUniform : IInitializer
    {
        private readonly float minval, maxval;

        /// <summary>
        /// The dtype argument is ignored and the values are always floats. TensorFlow.NET draws
        /// values of the requested type.
        /// </summary>
        public RandomUniform(TF_DataType dtype = TF_DataType.TF_FLOAT, float minval = -0.05f, float maxval = 0.05f)
        {
            this.minval = minval;
            this.maxval = maxval;
        }

        public float[] Apply(long[] dims)
        {
            var r = new float[Tensor.Size(dims)];
            for (int i = 0; i < r.Length; i++)
                r[i] = minval + (maxval - minval) * (float)Ops.Rng.NextDouble();
            return r;
        }
    }

    /// <summary>
    /// Truncated normal with stddev sqrt(factor / fan_in) (He normal for factor 2), or, for
    /// GlorotUniform, uniform with limit sqrt(3 * scale / fan_avg).
    /// </summary>
    public class VarianceScaling : IInitializer
    {
        private readonly float factor;
        private readonly bool glorot;

        public VarianceScaling(float factor = 2f) : this(factor, false)
        {
        }

        private protected VarianceScaling(float factor, bool glorot)
        {
            this.factor = factor;
            this.glorot = glorot;
        }

        public float[] Apply(long[] dims)
        {
            // Kernels are (in, out) or (kh, kw, in, out): the window multiplies both fans.
            long receptive = Tensor.Size(dims.Take(Math.Max(dims.Length - 2, 0)).ToArray());
            double fanIn = dims.Length > 1 ? dims[dims.Length - 2] * receptive : dims[0];
            double fanOut = dims[dims.Length - 1] * receptive;
            var r = new float[Tensor.Size(dims)];
            if (glorot)
            {
                double limit = Math.Sqrt(3 * factor / ((fanIn + fanOut) / 2));
                for (int i = 0; i < r.Length; i++)
                    r[i] = (float)((Ops.Rng.NextDouble() * 2 - 1) * limit);
                return r;
            }
            return new RandomNormal(0f, (float)(Math.Sqrt(factor / fanIn) / 0.87962566103423978), true).Apply(dims);
        }
    }

    public class GlorotUniform : VarianceScaling
    {
        public GlorotUniform(float scale = 1f) : base(scale, true)
        {
        }
    }
}
