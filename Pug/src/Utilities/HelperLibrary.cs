/*
 * Converts between NumSharp and TensorFlow.NET arrays, samples from a discrete distribution,
 * computes population standard deviation and lists enum names, and License adds a time-based
 * check. The conversions flatten their input into float arrays; only ToNDArray restores a
 * two-dimensional shape. Choice draws from one Random instance shared by every call.
 */
using System.Collections.Generic;
using System.Linq;
using System;

using Tensorflow.NumPy;
using static Tensorflow.NumPy.np;

namespace Pug.Utilities
{
    public static class License
    {
        /// <summary>
        /// Passes while the current time is before the cutoff. After the cutoff, the check still
        /// passes when file_path names a file last written before it; otherwise msg receives the
        /// expiry text and false is returned.
        /// </summary>
        public static bool CheckExpirationDate(string file_path, out string msg )
        {
            msg = "";

            if(DateTime.Compare(DateTime.Now, expiration_date) > 0)
            {
                if(file_path != null && DateTime.Compare(System.IO.File.GetLastWriteTime(file_path), expiration_date) < 0)
                {
                    // new version exist
                    return true;
                    
                }    
                msg = expiration_message;
                return false;
            }
            return true;
        }

        private static DateTime expiration_date = new DateTime(2099, 1, 1);
        private static string expiration_message = "Expiration date reached. Please update Pug.gha to the latest version on food4rhino."; 
    }

    public static class HelperLibrary
    {
        static readonly Random rand = new Random();

        /// <summary>
        /// Flattens any shape into a 1-D float array in enumeration order.
        /// </summary>
        public static NDArray ToTFNDArray(this NumSharp.NDArray array)
        {
            float[] v = new float[array.size];
            int i = 0;
            foreach (double e in array)
            {
                v[i] = (float)e;
                i++;
            }
                
            return np.array<float>(v);

        }
        public static NumSharp.NDArray ToNSNDArray(this NDArray array)
        {
            float[] v = new float[array.size];
            int i = 0;
            foreach (NDArray e in array)
            {
                v[i] = (float)e;
                i++;
            }

            return NumSharp.np.array<float>(v);
        }

        /// <summary>
        /// Concatenates the arrays row by row and reshapes the result to (count, total / count);
        /// for example, three arrays of four values give a (3, 4) array. The arrays must have equal
        /// sizes.
        /// </summary>
        public static NDArray ToNDArray(this IEnumerable<NDArray> arrays)
        {
            List<float> x_list = new List<float>();
            int n = 0;
            foreach (var a in arrays) 
            {
                foreach(var j in a)
                    x_list.Add((float)j);
                n++;
            }
            return np.array<float>(x_list.ToArray()).reshape((n, x_list.Count / n));         
        }



        /// <summary>
        /// Returns negative infinity for an empty array.
        /// </summary>
        public static float Max(this NDArray ndarray)
        {
            float max = -(float)np.inf;

            foreach (NDArray e in ndarray)
            {
                if(e>max)
                    max = e;
            }

            return max;
        }

        /// <summary>
        /// Samples an index with probability given by the entries, using a running sum. For [0.2,
        /// 0.5, 0.3] the sums are 0.2, 0.7 and 1.0, so a draw of 0.65 passes index 0 and stops at
        /// 1. The last entry is never compared, so any draw beyond the earlier sums, including a
        /// gap left by rounding, selects the last index.
        /// </summary>
        public static int Choice(this NDArray distribution)
        {
            float v = 0;
            int n = (int)distribution.size;
            float[] cumulative_distribution = new float[n];

            for (int i = 0; i < n; i++)
            {
                v += distribution[i];
                cumulative_distribution[i] = v;
            }

            int action = 0;
            double t = rand.NextDouble();
            for (int i = 0; i < n-1; i++)
            {

                if (t < cumulative_distribution[i])
                    break;
                action++;
            }
            return action;
        }

        /// <summary>
        /// Population deviation, dividing by N: for [1, 3] the mean is 2, the squared deviations
        /// sum to 2, and sqrt(2 / 2) gives 1.
        /// </summary>
        public static NDArray StandardDeviation(this NDArray arr)
        {
            var mean = np.mean(arr);
            return np.sqrt(np.sum((arr - mean) * (arr - mean)) / (NDArray)(float)arr.size);
        }

        /// <summary>
        /// Uses the same population formula computed in double and returns it as a one-element
        /// array.
        /// </summary>
        public static NDArray StandardDeviation(this float[] arr)
        {
            double mean = arr.Average();
            float stdev = (float)Math.Sqrt((arr.Select(val => (val - mean) * (val - mean)).Sum()) / arr.Length);
            return array(new float[] { stdev });
        }

        public static IEnumerable<string> GetEnumerable(Type type)
        {
            List<string> names = new List<string>();
            foreach (var e in Enum.GetValues(type))
                names.Add(e.ToString());
            return names;
        }

        /// <summary>
        /// Builds text such as "Type: A, B." by trimming the final comma and space before adding a
        /// period.
        /// </summary>
        public static string DescriptionTypes(Type type)
        {
            string name = type.Name+": ";
            foreach (var e in GetEnumerable(type))
                name = name + e.ToString() + ", ";
            name = name.Substring(0, name.Length - 2)+".";
            return name; 
        }

        public static List<string> ListTypes(Type type)
        {
            List<string> names = new List<string>();
            foreach (var e in GetEnumerable(type))
                names.Add(e.ToString());
            return names;
        }
    }
}
