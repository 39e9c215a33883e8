/*
 * Converts NumSharp arrays to TensorFlow.NET float arrays by reading each element through its
 * string form. Elements are visited by a single index, and any that do not parse as float become
 * 0. The result is a flat list or 1-D array of the same size.
 */
using System.Collections.Generic;
using System.Linq;
using static Tensorflow.NumPy.np;
using Tensorflow.NumPy;
using Tensorflow;

namespace Pug.Utilities
{
    public class Helper
	{
		public static NDArray numSharpNDArray_to_sciSharpNDArray(NumSharp.NDArray numSharp_input)
		{

            List<double> data = numSharpNDArray_to_list(numSharp_input);
            
            return new NDArray(data.Select(d => (float)d).ToArray());
		}

        public static List<double> numSharpNDArray_to_list(NumSharp.NDArray numSharp_input)
        {
            List<double> state_array = new List<double>();
            for (int i = 0; i <= numSharp_input.size-1; i++)
            {
                // Parsing the string form turns unparseable elements into 0 instead of throwing.
                double d = string_to_float(numSharp_input[i].ToString());
                state_array.Add(d);
            }
                        
            return state_array;
        }

        /// <summary>
        /// Uses the current culture's number format; a failed parse yields 0.
        /// </summary>
        public static float string_to_float(string value)
        {
            if (float.TryParse(value, out float result))
                return result;
            else
                return 0;
        }

        public Helper()
		{
		}

        private List<double> NDArray_to_list(NDArray input)
        {
            List<double> state_array = new List<double>();
            for (int i = 0; i <= (int)input.size - 1; i++)
            {
                double d = string_to_float(input[i].ToString());
                state_array.Add(d);
            }

            return state_array;
        }
    }
}
