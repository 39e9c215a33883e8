// Stand-in for NumSharp written for this project, not the real library.
using System;
using System.Collections;

namespace NumSharp
{
    /// <summary>A flat array of doubles: enough for an environment state vector.</summary>
    public class NDArray : IEnumerable
    {
        private readonly double[] data;

        internal NDArray(double[] data)
        {
            this.data = data;
        }

        public int size => data.Length;

        /// <summary>The element at index; its ToString() gives the number.</summary>
        public double this[int index] => data[index];

        /// <summary>Yields each element boxed as a double, so <c>foreach (double e in a)</c> works.</summary>
        public IEnumerator GetEnumerator()
        {
            foreach (double d in data)
                yield return d;
        }
    }

    public static class np
    {
        public static NDArray array<T>(params T[] values)
        {
            var data = new double[values.Length];
            for (int i = 0; i < values.Length; i++)
                data[i] = Convert.ToDouble(values[i]);
            return new NDArray(data);
        }
    }
}
