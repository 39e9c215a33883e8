// Stand-in for TensorFlow.NET's Tensorflow.NumPy written for this project, not the real library.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Tensorflow.NumPy
{
    /// <summary>An eager array of values. Operators between arrays give arrays.</summary>
    public class NDArray : Tensor, IEnumerable<NDArray>
    {
        internal NDArray(float[] data, long[] dims, TF_DataType dtype = TF_DataType.TF_FLOAT)
            : base(data, dims, dtype)
        {
        }

        public NDArray(float[] values)
            : base((float[])values.Clone(), new long[] { values.Length })
        {
        }

        internal static NDArray From(Tensor t) => new NDArray(t.data, t.dimsArr, t.type);

        /// <summary>Same values (shared) under a new shape; one dimension may be -1.</summary>
        public NDArray reshape(Shape newshape)
        {
            var d = newshape.dims.ToArray();
            int unknown = Array.IndexOf(d, -1L);
            if (unknown >= 0)
            {
                d[unknown] = 1;
                d[unknown] = data.Length / Size(d);
            }
            if (Size(d) != data.Length)
                throw new ArgumentException($"Cannot reshape {shape} to {newshape}");
            return new NDArray(data, d, type);
        }

        public NDArray astype(TF_DataType dtype) => From(Ops.Cast(this, dtype));

        private int Offset(int[] indices, out long[] rest)
        {
            if (indices.Length > dimsArr.Length)
                throw new IndexOutOfRangeException("Too many indices for the array");
            long off = 0;
            for (int i = 0; i < indices.Length; i++)
            {
                if (indices[i] < 0 || indices[i] >= dimsArr[i])
                    throw new IndexOutOfRangeException($"Index {indices[i]} is out of bounds for axis {i} with size {dimsArr[i]}");
                off = off * dimsArr[i] + indices[i];
            }
            rest = Ops.Tail(dimsArr, indices.Length);
            return (int)(off * Size(rest));
        }

        /// <summary>A copy of the row at index along the first axis.</summary>
        public NDArray this[int index]
        {
            get => this[new[] { index }];
            set => this[new[] { index }] = value;
        }

        /// <summary>A copy of the sub-array (or element) at the leading indices.</summary>
        public NDArray this[params int[] indices]
        {
            get
            {
                int off = Offset(indices, out var rest);
                var r = new float[Size(rest)];
                Array.Copy(data, off, r, 0, r.Length);
                return new NDArray(r, rest, type);
            }
            set
            {
                int off = Offset(indices, out var rest);
                long n = Size(rest);
                if (value.data.Length != n && value.data.Length != 1)
                    throw new ArgumentException($"Cannot assign {value.shape} to {new Shape(rest)}");
                for (int i = 0; i < n; i++)
                    data[off + i] = value.data[value.data.Length == 1 ? 0 : i];
            }
        }

        /// <summary>The rows picked by an array of indices.</summary>
        public NDArray this[NDArray index]
        {
            get
            {
                var r = Ops.Gather(this, index.data.Select(v => (int)v).ToArray(), out var d);
                return new NDArray(r, d, type);
            }
        }

        public Array ToMultiDimArray<T>()
        {
            if (dimsArr.Length == 1)
                return ToArray<T>();
            var result = Array.CreateInstance(typeof(T), dimsArr);
            var idx = new long[dimsArr.Length];
            foreach (var v in ToArray<T>())
            {
                result.SetValue(v, idx);
                for (int i = idx.Length - 1; i >= 0 && ++idx[i] == dimsArr[i]; i--)
                    idx[i] = 0;
            }
            return result;
        }

        /// <summary>The raw buffer: one byte per uint8 value, four per float32 or int32 value.</summary>
        public byte[] ToByteArray()
        {
            if (type == TF_DataType.TF_UINT8 || type == TF_DataType.TF_BOOL)
                return ToArray<byte>();
            var bytes = new byte[data.Length * 4];
            if (type == TF_DataType.TF_INT32)
                Buffer.BlockCopy(ToArray<int>(), 0, bytes, 0, bytes.Length);
            else
                Buffer.BlockCopy(data, 0, bytes, 0, bytes.Length);
            return bytes;
        }

        /// <summary>Yields the sub-arrays along the first axis (elements of a 1-D array).</summary>
        public IEnumerator<NDArray> GetEnumerator()
        {
            if (dimsArr.Length == 0)
                throw new InvalidOperationException("A 0-d array cannot be iterated");
            for (int i = 0; i < dimsArr[0]; i++)
                yield return this[i];
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private float AsScalar()
        {
            if (data.Length != 1)
                throw new InvalidCastException($"Only a one-element array converts to a number, not {shape}");
            return data[0];
        }

        public static implicit operator NDArray(float[] values) => new NDArray(values);
        public static implicit operator NDArray(float value) => new NDArray(new[] { value }, new long[0]);
        public static implicit operator float(NDArray a) => a.AsScalar();
        public static explicit operator int(NDArray a) => (int)a.AsScalar();

        public static bool operator true(NDArray a) => a.data.All(v => v != 0);
        public static bool operator false(NDArray a) => !a.data.All(v => v != 0);

        private static NDArray Compare(NDArray a, float b, bool greater)
        {
            var r = a.data.Select(v => (greater ? v > b : v < b) ? 1f : 0f).ToArray();
            return new NDArray(r, a.dimsArr, TF_DataType.TF_BOOL);
        }

        public static NDArray operator >(NDArray a, float b) => Compare(a, b, true);
        public static NDArray operator <(NDArray a, float b) => Compare(a, b, false);

        public static NDArray operator -(NDArray a, NDArray b) => From(Ops.Binary(a, b, '-'));
        public static NDArray operator *(NDArray a, NDArray b) => From(Ops.Binary(a, b, '*'));
        public static NDArray operator /(NDArray a, NDArray b) => From(Ops.Binary(a, b, '/'));
        public static NDArray operator +(NDArray a, float b) => From(Ops.Binary(a, Scalar(b), '+'));
        public static NDArray operator -(NDArray a, float b) => From(Ops.Binary(a, Scalar(b), '-'));
        public static NDArray operator *(NDArray a, float b) => From(Ops.Binary(a, Scalar(b), '*'));
        public static NDArray operator /(NDArray a, float b) => From(Ops.Binary(a, Scalar(b), '/'));
        public static NDArray operator +(float a, NDArray b) => From(Ops.Binary(Scalar(a), b, '+'));
    }

    public static class np
    {
        public const double inf = double.PositiveInfinity;
        public static readonly TF_DataType float32 = TF_DataType.TF_FLOAT;

        public static NDArray array<T>(params T[] values)
        {
            // Every value is held as a float whatever the dtype, so int32 values beyond 2^24 in
            // magnitude lose precision here, unlike the real library, which keeps a buffer of the
            // array's own type.
            var data = values as float[] ?? values.Select(v => Convert.ToSingle(v)).ToArray();
            var type = typeof(T) == typeof(byte) ? TF_DataType.TF_UINT8 : typeof(T) == typeof(int) ? TF_DataType.TF_INT32 : TF_DataType.TF_FLOAT;
            return new NDArray(data == (object)values ? (float[])data.Clone() : data, new long[] { data.Length }, type);
        }

        public static NDArray concatenate(NDArray[] arrays, int axis = 0)
        {
            var first = arrays[0].dimsArr;
            if (axis < 0)
                axis += first.Length;
            long outer = Tensor.Size(first.Take(axis).ToArray());
            var dims = first.ToArray();
            // Only the first array's dimensions shape the result, and the other arrays are not
            // checked against them, unlike numpy, which raises an error when any dimension but the
            // concatenation axis differs.
            dims[axis] = arrays.Sum(a => a.dimsArr[axis]);
            var r = new float[Tensor.Size(dims)];
            int pos = 0;
            for (long o = 0; o < outer; o++)
                foreach (var a in arrays)
                {
                    int chunk = (int)(a.data.Length / outer);
                    Array.Copy(a.data, o * chunk, r, pos, chunk);
                    pos += chunk;
                }
            return new NDArray(r, dims, arrays[0].type);
        }

        /// <summary>Index of the largest value of the flattened array.</summary>
        public static NDArray argmax(NDArray a)
        {
            int best = 0;
            for (int i = 1; i < a.data.Length; i++)
                if (a.data[i] > a.data[best])
                    best = i;
            return new NDArray(new float[] { best }, new long[0], TF_DataType.TF_INT32);
        }

        public static NDArray mean(NDArray a) => NDArray.From(Ops.Sum(a, true));
        public static NDArray sum(NDArray a) => NDArray.From(Ops.Sum(a, false));
        public static NDArray sqrt(NDArray a) => NDArray.From(Ops.Sqrt(a));

        public static class random
        {
            /// <summary>Integers drawn uniformly from [low, high).</summary>
            public static NDArray randint(int low, int high, Shape size, TF_DataType dtype = TF_DataType.TF_INT32)
            {
                var r = new float[Tensor.Size(size.dims)];
                for (int i = 0; i < r.Length; i++)
                    r[i] = Ops.Rng.Next(low, high);
                return new NDArray(r, size.dims, dtype);
            }

            public static NDArray normal(float loc, float scale, Shape size)
            {
                var r = new float[Tensor.Size(size.dims)];
                for (int i = 0; i < r.Length; i++)
                    r[i] = loc + scale * Ops.Normal();
                return new NDArray(r, size.dims);
            }
        }
    }
}
