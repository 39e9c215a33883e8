// Stand-in for TensorFlow.NET written for this project, not the real library.
// Eager tensors hold their values as float[] whatever the dtype; a tensor with no values is a
// symbolic Keras tensor (batch dimension -1) made by keras.Input or a layer applied to one.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Tensorflow.Keras.Engine;
using Tensorflow.NumPy;

namespace Tensorflow
{
    public enum TF_DataType
    {
        DtInvalid = 0,
        TF_FLOAT = 1,
        TF_INT32 = 3,
        TF_UINT8 = 4,
        TF_BOOL = 10
    }

    public class Shape
    {
        public long[] dims { get; }

        public Shape(params int[] dims)
        {
            this.dims = dims.Select(d => (long)d).ToArray();
        }

        public Shape(params long[] dims)
        {
            this.dims = (long[])dims.Clone();
        }

        public long this[int index] => dims[index];

        public static implicit operator Shape(int dim) => new Shape(dim);
        public static implicit operator Shape(long dim) => new Shape(dim);
        public static implicit operator Shape((int, int) dims) => new Shape(dims.Item1, dims.Item2);
        public static implicit operator Shape((long, long) dims) => new Shape(dims.Item1, dims.Item2);

        public override string ToString() =>
            "(" + string.Join(", ", dims.Select(d => d < 0 ? "None" : d.ToString())) + (dims.Length == 1 ? ",)" : ")");
    }

    public class Tensor
    {
        internal float[] data;
        internal long[] dimsArr;
        internal TF_DataType type;

        // Autograd record, set only while a GradientTape records and an input is tracked.
        internal Tensor[] inputs;
        internal Action<float[]> back;
        internal ResourceVariable variable;
        internal float[] grad;
        internal bool needs;
        internal int mark;

        // Keras graph: the node that produced this symbolic tensor.
        internal Node node;

        internal Tensor(float[] data, long[] dims, TF_DataType dtype = TF_DataType.TF_FLOAT)
        {
            this.data = data;
            dimsArr = dims;
            type = dtype;
        }

        /// <summary>Wraps the values of another tensor, copying them when copy is true.</summary>
        public Tensor(Tensor value, bool copy = false)
            : this(copy ? (float[])value.data.Clone() : value.data, value.dimsArr, value.type)
        {
        }

        public Shape shape => new Shape(dimsArr);
        public long[] dims => (long[])dimsArr.Clone();
        public int ndim => dimsArr.Length;
        public long size => data != null ? data.Length : Size(dimsArr);
        public TF_DataType dtype => type;

        internal bool Tracked => back != null || variable != null;
        internal float[] Grad => grad ?? (grad = new float[data.Length]);

        internal static long Size(long[] dims)
        {
            long s = 1;
            foreach (var d in dims)
                s *= d;
            return s;
        }

        public NDArray numpy()
        {
            if (data == null)
                throw new InvalidOperationException("A symbolic Keras tensor has no values.");
            return this as NDArray ?? new NDArray(data, dimsArr, type);
        }

        public T[] ToArray<T>()
        {
            if (typeof(T) == typeof(float))
                return (T[])(object)(float[])data.Clone();
            if (typeof(T) == typeof(byte))
                return (T[])(object)data.Select(v => (byte)v).ToArray();
            if (typeof(T) == typeof(int))
                return (T[])(object)data.Select(v => (int)v).ToArray();
            var result = new T[data.Length];
            for (int i = 0; i < data.Length; i++)
                result[i] = (T)Convert.ChangeType(data[i], typeof(T));
            return result;
        }

        /// <summary>
        /// This stub gives only the nested value lists, or a shape note for a symbolic tensor.
        /// TensorFlow.NET instead prints an eager tensor as tf.Tensor with its shape, dtype and
        /// numpy values.
        /// </summary>
        public override string ToString()
        {
            if (data == null)
                return "<symbolic tensor " + shape + ">";
            var sb = new StringBuilder();
            int pos = 0;
            Format(sb, 0, ref pos);
            return sb.ToString();
        }

        private void Format(StringBuilder sb, int axis, ref int pos)
        {
            if (axis == dimsArr.Length)
            {
                float v = data[pos++];
                sb.Append(type == TF_DataType.TF_FLOAT ? v.ToString() : ((long)v).ToString());
                return;
            }
            sb.Append('[');
            for (long i = 0; i < dimsArr[axis]; i++)
            {
                if (i > 0)
                    sb.Append(", ");
                Format(sb, axis + 1, ref pos);
            }
            sb.Append(']');
        }

        internal static Tensor Scalar(float v) => new Tensor(new[] { v }, new long[0]);

        public static Tensor operator +(Tensor a, Tensor b) => Ops.Binary(a, b, '+');
        public static Tensor operator -(Tensor a, Tensor b) => Ops.Binary(a, b, '-');
        public static Tensor operator *(Tensor a, Tensor b) => Ops.Binary(a, b, '*');
        public static Tensor operator /(Tensor a, Tensor b) => Ops.Binary(a, b, '/');
        public static implicit operator Tensor(float value) => Scalar(value);
    }

    /// <summary>One or more tensors, as layers and models take and return them.</summary>
    public class Tensors
    {
        internal readonly List<Tensor> items;

        public Tensors(IEnumerable<Tensor> tensors)
        {
            items = tensors.ToList();
        }

        public Tensor this[int index] => items[index];
        public Shape shape => items[0].shape;
        public NDArray numpy() => items[0].numpy();

        public static implicit operator Tensors(Tensor tensor) => new Tensors(new[] { tensor });
        public static implicit operator Tensors(List<Tensor> tensors) => new Tensors(tensors);
        public static implicit operator Tensor(Tensors tensors) => tensors.items[0];
    }

    public interface IVariableV1
    {
        NDArray numpy();
    }

    /// <summary>A weight. Assigning gives it a new value tensor, so values that a tape recorded
    /// earlier keep the numbers they had.</summary>
    public class ResourceVariable : IVariableV1
    {
        internal readonly string name;
        internal readonly bool trainable;
        internal Tensor value;

        internal ResourceVariable(string name, long[] dims, float[] data, bool trainable)
        {
            this.name = name;
            this.trainable = trainable;
            value = new Tensor(data, dims);
            assign(data);
        }

        internal void assign(float[] data)
        {
            value = new Tensor(data, value.dimsArr) { variable = trainable ? this : null };
        }

        public NDArray numpy() => new NDArray((float[])value.data.Clone(), value.dimsArr);
    }

    public interface IInitializer
    {
        /// <summary>Returns the initial values for a weight of the given dimensions.</summary>
        float[] Apply(long[] dims);
    }
}
