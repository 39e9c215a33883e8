// Stand-in for TensorFlow.NET written for this project, not the real library.
// The eager kernels, each with its backward pass for the GradientTape.
using System;
using System.Linq;
using Tensorflow.Gradients;

namespace Tensorflow
{
    internal static class Ops
    {
        internal static readonly Random Rng = new Random();

        internal static float Normal()
        {
            double u = 1.0 - Rng.NextDouble(), v = Rng.NextDouble();
            return (float)(Math.Sqrt(-2.0 * Math.Log(u)) * Math.Cos(2.0 * Math.PI * v));
        }

        /// <summary>Keeps the backward pass on y when a tape records and an input is tracked.</summary>
        internal static Tensor Record(Tensor y, Action<float[]> back, params Tensor[] inputs)
        {
            if (GradientTape.recording > 0 && inputs.Any(t => t != null && t.Tracked))
            {
                y.inputs = inputs;
                y.back = back;
            }
            return y;
        }

        internal static long[] Tail(long[] dims, int from) => dims.Skip(from).ToArray();

        internal static long[] Concat(long first, long[] rest) => new[] { first }.Concat(rest).ToArray();

        /// <summary>Element-wise + - * / with numpy broadcasting.</summary>
        internal static Tensor Binary(Tensor a, Tensor b, char op)
        {
            long[] da = a.dimsArr, db = b.dimsArr;
            int n = Math.Max(da.Length, db.Length);
            var od = new long[n];
            for (int i = 0; i < n; i++)
            {
                long x = i >= n - da.Length ? da[i - n + da.Length] : 1;
                long y = i >= n - db.Length ? db[i - n + db.Length] : 1;
                if (x != y && x != 1 && y != 1)
                    throw new ArgumentException($"Incompatible shapes {a.shape} and {b.shape}");
                od[i] = x == 1 ? y : x;
            }
            int size = (int)Tensor.Size(od);
            int[] ia = Map(da, od, size), ib = Map(db, od, size);
            bool sa = a.data.Length == 1, sb = b.data.Length == 1;
            float[] A = a.data, B = b.data, r = new float[size];
            for (int i = 0; i < size; i++)
            {
                float x = A[sa ? 0 : ia == null ? i : ia[i]], y = B[sb ? 0 : ib == null ? i : ib[i]];
                r[i] = op == '+' ? x + y : op == '-' ? x - y : op == '*' ? x * y : x / y;
            }
            var type = a.type == TF_DataType.TF_FLOAT || b.type == TF_DataType.TF_FLOAT ? TF_DataType.TF_FLOAT : a.type;
            return Record(new Tensor(r, od, type), g =>
            {
                float[] ga = a.needs ? a.Grad : null, gb = b.needs ? b.Grad : null;
                for (int i = 0; i < size; i++)
                {
                    int j = sa ? 0 : ia == null ? i : ia[i], k = sb ? 0 : ib == null ? i : ib[i];
                    float x = A[j], y = B[k];
                    if (ga != null)
                        ga[j] += g[i] * (op == '*' ? y : op == '/' ? 1f / y : 1f);
                    if (gb != null)
                        gb[k] += g[i] * (op == '+' ? 1f : op == '-' ? -1f : op == '*' ? x : -x / (y * y));
                }
            }, a, b);
        }

        /// <summary>Flat source offsets for broadcasting dims to od; null when no mapping is needed.</summary>
        private static int[] Map(long[] dims, long[] od, int size)
        {
            if (Tensor.Size(dims) == 1 || dims.SequenceEqual(od))
                return null;
            int n = od.Length, k = n - dims.Length;
            var strides = new long[n];
            long s = 1;
            for (int i = n - 1; i >= 0; i--)
            {
                long d = i >= k ? dims[i - k] : 1;
                strides[i] = d == 1 ? 0 : s;
                s *= d;
            }
            var map = new int[size];
            var idx = new long[n];
            for (int f = 0; f < size; f++)
            {
                long off = 0;
                for (int i = 0; i < n; i++)
                    off += idx[i] * strides[i];
                map[f] = (int)off;
                for (int i = n - 1; i >= 0 && ++idx[i] == od[i]; i--)
                    idx[i] = 0;
            }
            return map;
        }

        /// <summary>y = f(x) element-wise; d(x, y) is dy/dx.</summary>
        internal static Tensor Unary(Tensor x, Func<float, float> f, Func<float, float, float> d)
        {
            float[] X = x.data, r = new float[X.Length];
            for (int i = 0; i < r.Length; i++)
                r[i] = f(X[i]);
            return Record(new Tensor(r, x.dimsArr, x.type), g =>
            {
                var gx = x.Grad;
                for (int i = 0; i < r.Length; i++)
                    gx[i] += g[i] * d(X[i], r[i]);
            }, x);
        }

        internal static Tensor Relu(Tensor x) => Unary(x, v => v > 0 ? v : 0, (v, y) => v > 0 ? 1 : 0);
        internal static Tensor Sigmoid(Tensor x) => Unary(x, v => (float)(1 / (1 + Math.Exp(-v))), (v, y) => y * (1 - y));
        internal static Tensor Tanh(Tensor x) => Unary(x, v => (float)Math.Tanh(v), (v, y) => 1 - y * y);
        internal static Tensor LeakyRelu(Tensor x, float alpha) => Unary(x, v => v > 0 ? v : alpha * v, (v, y) => v > 0 ? 1 : alpha);
        internal static Tensor Log(Tensor x) => Unary(x, v => (float)Math.Log(v), (v, y) => 1 / v);
        internal static Tensor Sqrt(Tensor x) => Unary(x, v => (float)Math.Sqrt(v), (v, y) => 0.5f / y);
        internal static Tensor Clip(Tensor x, float lo, float hi) => Unary(x, v => v < lo ? lo : v > hi ? hi : v, (v, y) => v >= lo && v <= hi ? 1 : 0);

        internal static Tensor Cast(Tensor x, TF_DataType type)
        {
            // Every type but float32 truncates toward zero, bool included, so 0.5 cast to bool
            // gives 0 here, whereas TensorFlow maps every nonzero value to true.
            bool integer = type != TF_DataType.TF_FLOAT;
            var y = Unary(x, v => integer ? (float)Math.Truncate(v) : v, (v, r) => integer ? 0 : 1);
            y.type = type;
            return y;
        }

        internal static Tensor Softmax(Tensor x)
        {
            int k = (int)x.dimsArr[x.dimsArr.Length - 1], rows = x.data.Length / k;
            float[] X = x.data, r = new float[X.Length];
            for (int n = 0; n < rows; n++)
            {
                int o = n * k;
                float max = float.NegativeInfinity, sum = 0;
                for (int j = 0; j < k; j++)
                    max = Math.Max(max, X[o + j]);
                for (int j = 0; j < k; j++)
                    sum += r[o + j] = (float)Math.Exp(X[o + j] - max);
                for (int j = 0; j < k; j++)
                    r[o + j] /= sum;
            }
            return Record(new Tensor(r, x.dimsArr), g =>
            {
                var gx = x.Grad;
                for (int n = 0; n < rows; n++)
                {
                    int o = n * k;
                    float dot = 0;
                    for (int j = 0; j < k; j++)
                        dot += g[o + j] * r[o + j];
                    for (int j = 0; j < k; j++)
                        gx[o + j] += r[o + j] * (g[o + j] - dot);
                }
            }, x);
        }

        internal static Tensor Sum(Tensor x, bool mean)
        {
            double s = 0;
            foreach (var v in x.data)
                s += v;
            int n = x.data.Length;
            var type = mean ? TF_DataType.TF_FLOAT : x.type;
            return Record(new Tensor(new[] { (float)(mean ? s / n : s) }, new long[0], type), g =>
            {
                var gx = x.Grad;
                float d = mean ? g[0] / n : g[0];
                for (int i = 0; i < n; i++)
                    gx[i] += d;
            }, x);
        }

        internal static Tensor Prod(Tensor x)
        {
            float p = 1;
            foreach (var v in x.data)
                p *= v;
            return new Tensor(new[] { p }, new long[0], x.type);
        }

        /// <summary>Same values under new dimensions; the gradient passes straight through.</summary>
        internal static Tensor Reshape(Tensor x, long[] dims)
        {
            if (Tensor.Size(dims) != x.data.Length)
                throw new ArgumentException($"Cannot reshape {x.data.Length} values to {new Shape(dims)}");
            return Record(new Tensor(x.data, dims, x.type), g =>
            {
                var gx = x.Grad;
                for (int i = 0; i < g.Length; i++)
                    gx[i] += g[i];
            }, x);
        }

        /// <summary>Rows of x picked by index along the first axis (no gradient).</summary>
        internal static float[] Gather(Tensor x, int[] rows, out long[] dims)
        {
            int row = (int)(x.data.Length / x.dimsArr[0]);
            var r = new float[rows.Length * row];
            for (int i = 0; i < rows.Length; i++)
                Array.Copy(x.data, (long)rows[i] * row, r, (long)i * row, row);
            dims = Concat(rows.Length, Tail(x.dimsArr, 1));
            return r;
        }

        /// <summary>x (..., K) times w (K, N).</summary>
        internal static Tensor MatMul(Tensor x, Tensor w)
        {
            int K = (int)w.dimsArr[0], N = (int)w.dimsArr[1], M = x.data.Length / K;
            if (x.dimsArr[x.dimsArr.Length - 1] != K)
                throw new ArgumentException($"Input {x.shape} does not match a kernel of {w.shape}");
            float[] X = x.data, W = w.data, r = new float[M * N];
            for (int m = 0; m < M; m++)
                for (int k = 0; k < K; k++)
                {
                    float xv = X[m * K + k];
                    if (xv == 0)
                        continue;
                    for (int n = 0, o = m * N, wo = k * N; n < N; n++)
                        r[o + n] += xv * W[wo + n];
                }
            var dims = x.dimsArr.ToArray();
            dims[dims.Length - 1] = N;
            return Record(new Tensor(r, dims), g =>
            {
                float[] gx = x.needs ? x.Grad : null, gw = w.needs ? w.Grad : null;
                for (int m = 0; m < M; m++)
                    for (int k = 0; k < K; k++)
                    {
                        float xv = X[m * K + k], s = 0;
                        for (int n = 0, o = m * N, wo = k * N; n < N; n++)
                        {
                            s += g[o + n] * W[wo + n];
                            if (gw != null)
                                gw[wo + n] += xv * g[o + n];
                        }
                        if (gx != null)
                            gx[m * K + k] += s;
                    }
            }, x, w);
        }

        /// <summary>Adds b along the last axis.</summary>
        internal static Tensor BiasAdd(Tensor x, Tensor b)
        {
            int n = b.data.Length;
            float[] X = x.data, B = b.data, r = new float[X.Length];
            for (int i = 0; i < r.Length; i++)
                r[i] = X[i] + B[i % n];
            return Record(new Tensor(r, x.dimsArr), g =>
            {
                if (x.needs)
                {
                    var gx = x.Grad;
                    for (int i = 0; i < g.Length; i++)
                        gx[i] += g[i];
                }
                if (b.needs)
                {
                    var gb = b.Grad;
                    for (int i = 0; i < g.Length; i++)
                        gb[i % n] += g[i];
                }
            }, x, b);
        }

        /// <summary>Output size and leading padding of a window sliding over size positions.</summary>
        internal static (int size, int pad) Window(long size, int kernel, int stride, bool same)
        {
            if (!same)
            {
                int o = (int)((size - kernel) / stride + 1);
                if (size < kernel)
                    throw new ArgumentException($"A window of {kernel} does not fit in {size} with 'valid' padding");
                return (o, 0);
            }
            int outSize = (int)((size + stride - 1) / stride);
            return (outSize, Math.Max((outSize - 1) * stride + kernel - (int)size, 0) / 2);
        }

        /// <summary>NHWC convolution with a (kh, kw, in, out) kernel.</summary>
        internal static Tensor Conv2D(Tensor x, Tensor w, int sh, int sw, bool same)
        {
            int N = (int)x.dimsArr[0], H = (int)x.dimsArr[1], W = (int)x.dimsArr[2], C = (int)x.dimsArr[3];
            int KH = (int)w.dimsArr[0], KW = (int)w.dimsArr[1], F = (int)w.dimsArr[3];
            var (OH, pt) = Window(H, KH, sh, same);
            var (OW, pl) = Window(W, KW, sw, same);
            float[] X = x.data, K = w.data, r = new float[N * OH * OW * F];
            Action<float[], float[], float[]> loop = (g, gx, gk) =>
            {
                for (int n = 0; n < N; n++)
                    for (int oy = 0; oy < OH; oy++)
                        for (int ox = 0; ox < OW; ox++)
                        {
                            int ob = ((n * OH + oy) * OW + ox) * F;
                            for (int ky = 0; ky < KH; ky++)
                            {
                                int iy = oy * sh + ky - pt;
                                if (iy < 0 || iy >= H)
                                    continue;
                                for (int kx = 0; kx < KW; kx++)
                                {
                                    int ix = ox * sw + kx - pl;
                                    if (ix < 0 || ix >= W)
                                        continue;
                                    int xb = ((n * H + iy) * W + ix) * C, kb = (ky * KW + kx) * C * F;
                                    for (int c = 0; c < C; c++, kb += F)
                                    {
                                        float xv = X[xb + c];
                                        if (g == null)
                                        {
                                            for (int f = 0; f < F; f++)
                                                r[ob + f] += xv * K[kb + f];
                                            continue;
                                        }
                                        float s = 0;
                                        for (int f = 0; f < F; f++)
                                        {
                                            s += g[ob + f] * K[kb + f];
                                            if (gk != null)
                                                gk[kb + f] += xv * g[ob + f];
                                        }
                                        if (gx != null)
                                            gx[xb + c] += s;
                                    }
                                }
                            }
                        }
            };
            loop(null, null, null);
            return Record(new Tensor(r, new long[] { N, OH, OW, F }),
                g => loop(g, x.needs ? x.Grad : null, w.needs ? w.Grad : null), x, w);
        }

        /// <summary>NHWC transposed convolution with a (kh, kw, out, in) kernel.</summary>
        internal static Tensor Conv2DTranspose(Tensor x, Tensor w, int sh, int sw, bool same)
        {
            int N = (int)x.dimsArr[0], H = (int)x.dimsArr[1], W = (int)x.dimsArr[2], C = (int)x.dimsArr[3];
            int KH = (int)w.dimsArr[0], KW = (int)w.dimsArr[1], F = (int)w.dimsArr[2];
            int OH = same ? H * sh : (H - 1) * sh + KH, OW = same ? W * sw : (W - 1) * sw + KW;
            int pt = same ? Math.Max((H - 1) * sh + KH - OH, 0) / 2 : 0;
            int pl = same ? Math.Max((W - 1) * sw + KW - OW, 0) / 2 : 0;
            float[] X = x.data, K = w.data, r = new float[N * OH * OW * F];
            Action<float[], float[], float[]> loop = (g, gx, gk) =>
            {
                for (int n = 0; n < N; n++)
                    for (int iy = 0; iy < H; iy++)
                        for (int ix = 0; ix < W; ix++)
                        {
                            int xb = ((n * H + iy) * W + ix) * C;
                            for (int ky = 0; ky < KH; ky++)
                            {
                                int oy = iy * sh + ky - pt;
                                if (oy < 0 || oy >= OH)
                                    continue;
                                for (int kx = 0; kx < KW; kx++)
                                {
                                    int ox = ix * sw + kx - pl;
                                    if (ox < 0 || ox >= OW)
                                        continue;
                                    int ob = ((n * OH + oy) * OW + ox) * F, kb = (ky * KW + kx) * F * C;
                                    for (int f = 0; f < F; f++, kb += C)
                                    {
                                        if (g == null)
                                        {
                                            float s = 0;
                                            for (int c = 0; c < C; c++)
                                                s += X[xb + c] * K[kb + c];
                                            r[ob + f] += s;
                                            continue;
                                        }
                                        float gv = g[ob + f];
                                        for (int c = 0; c < C; c++)
                                        {
                                            if (gx != null)
                                                gx[xb + c] += gv * K[kb + c];
                                            if (gk != null)
                                                gk[kb + c] += gv * X[xb + c];
                                        }
                                    }
                                }
                            }
                        }
            };
            loop(null, null, null);
            return Record(new Tensor(r, new long[] { N, OH, OW, F }),
                g => loop(g, x.needs ? x.Grad : null, w.needs ? w.Grad : null), x, w);
        }

        internal static Tensor MaxPool(Tensor x, int ph, int pw, int sh, int sw, bool same)
        {
            int N = (int)x.dimsArr[0], H = (int)x.dimsArr[1], W = (int)x.dimsArr[2], C = (int)x.dimsArr[3];
            var (OH, pt) = Window(H, ph, sh, same);
            var (OW, pl) = Window(W, pw, sw, same);
            float[] X = x.data, r = new float[N * OH * OW * C];
            var arg = new int[r.Length];
            for (int n = 0, o = 0; n < N; n++)
                for (int oy = 0; oy < OH; oy++)
                    for (int ox = 0; ox < OW; ox++)
                        for (int c = 0; c < C; c++, o++)
                        {
                            float best = float.NegativeInfinity;
                            int bi = -1;
                            for (int iy = Math.Max(oy * sh - pt, 0); iy < Math.Min(oy * sh - pt + ph, H); iy++)
                                for (int ix = Math.Max(ox * sw - pl, 0); ix < Math.Min(ox * sw - pl + pw, W); ix++)
                                {
                                    int i = ((n * H + iy) * W + ix) * C + c;
                                    if (bi < 0 || X[i] > best)
                                    {
                                        best = X[i];
                                        bi = i;
                                    }
                                }
                            r[o] = best;
                            arg[o] = bi;
                        }
            return Record(new Tensor(r, new long[] { N, OH, OW, C }), g =>
            {
                var gx = x.Grad;
                for (int i = 0; i < g.Length; i++)
                    gx[arg[i]] += g[i];
            }, x);
        }

        internal static Tensor UpSampling(Tensor x, int sy, int sx)
        {
            int N = (int)x.dimsArr[0], H = (int)x.dimsArr[1], W = (int)x.dimsArr[2], C = (int)x.dimsArr[3];
            int OH = H * sy, OW = W * sx;
            float[] X = x.data, r = new float[N * OH * OW * C];
            var src = new int[r.Length];
            for (int n = 0, o = 0; n < N; n++)
                for (int oy = 0; oy < OH; oy++)
                    for (int ox = 0; ox < OW; ox++)
                        for (int c = 0; c < C; c++, o++)
                            r[o] = X[src[o] = ((n * H + oy / sy) * W + ox / sx) * C + c];
            return Record(new Tensor(r, new long[] { N, OH, OW, C }), g =>
            {
                var gx = x.Grad;
                for (int i = 0; i < g.Length; i++)
                    gx[src[i]] += g[i];
            }, x);
        }

        /// <summary>
        /// Normalizes over every axis but the last, with the batch statistics (returned in
        /// batchMean/batchVar) when training, else with the given moving statistics.
        /// gamma and beta may be null (no scale, no center).
        /// </summary>
        internal static Tensor BatchNorm(Tensor x, Tensor gamma, Tensor beta, float[] movingMean, float[] movingVar,
            float eps, bool training, out float[] batchMean, out float[] batchVar)
        {
            int C = (int)x.dimsArr[x.dimsArr.Length - 1], M = x.data.Length / C;
            float[] X = x.data, mean = movingMean, vr = movingVar;
            batchMean = batchVar = null;
            if (training)
            {
                mean = batchMean = new float[C];
                vr = batchVar = new float[C];
                for (int i = 0; i < X.Length; i++)
                    mean[i % C] += X[i] / M;
                for (int i = 0; i < X.Length; i++)
                    vr[i % C] += (X[i] - mean[i % C]) * (X[i] - mean[i % C]) / M;
            }
            var inv = vr.Select(v => (float)(1 / Math.Sqrt(v + eps))).ToArray();
            float[] xhat = new float[X.Length], r = new float[X.Length];
            for (int i = 0; i < X.Length; i++)
            {
                int c = i % C;
                xhat[i] = (X[i] - mean[c]) * inv[c];
                r[i] = xhat[i] * (gamma?.data[c] ?? 1) + (beta?.data[c] ?? 0);
            }
            return Record(new Tensor(r, x.dimsArr), g =>
            {
                var sdy = new float[C];
                var sdyx = new float[C];
                for (int i = 0; i < g.Length; i++)
                {
                    sdy[i % C] += g[i];
                    sdyx[i % C] += g[i] * xhat[i];
                }
                if (gamma != null && gamma.needs)
                    for (int c = 0; c < C; c++)
                        gamma.Grad[c] += sdyx[c];
                if (beta != null && beta.needs)
                    for (int c = 0; c < C; c++)
                        beta.Grad[c] += sdy[c];
                if (!x.needs)
                    return;
                var gx = x.Grad;
                for (int i = 0; i < g.Length; i++)
                {
                    int c = i % C;
                    float k = (gamma?.data[c] ?? 1) * inv[c];
                    gx[i] += training ? k / M * (M * g[i] - sdy[c] - xhat[i] * sdyx[c]) : k * g[i];
                }
            }, x, gamma, beta);
        }

        /// <summary>Mean of -log p[label] over the rows of probabilities p (N, K).</summary>
        internal static Tensor SparseCrossEntropy(Tensor labels, Tensor p)
        {
            const float eps = 1e-7f;
            int K = (int)p.dimsArr[p.dimsArr.Length - 1], N = p.data.Length / K;
            if (labels.data.Length != N)
                throw new ArgumentException($"Expected {N} labels, got {labels.data.Length}");
            var at = new int[N];
            double loss = 0;
            for (int n = 0; n < N; n++)
            {
                int label = (int)labels.data[n];
                if (label < 0 || label >= K)
                    throw new ArgumentException($"Label {label} is outside [0, {K})");
                at[n] = n * K + label;
                loss -= Math.Log(Math.Min(Math.Max(p.data[at[n]], eps), 1 - eps));
            }
            return Record(new Tensor(new[] { (float)(loss / N) }, new long[0]), g =>
            {
                var gp = p.Grad;
                foreach (int i in at)
                    if (p.data[i] > eps && p.data[i] < 1 - eps)
                        gp[i] -= g[0] / N / p.data[i];
            }, p);
        }
    }
}
