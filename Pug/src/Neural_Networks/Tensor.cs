using System;
using System.Collections.Generic;
using System.Linq;
using Pug.Utilities;
using static Tensorflow.Binding;
using Tensorflow;
using static Tensorflow.KerasApi;
using Tensorflow.NumPy;
using Tensorflow.Keras.Engine;
namespace Pug.Neural_Networks
{
    public class Tensor:IGrassPug
    {
        #region Properties
        public NDArray Array { get; set; }
        /// <summary>
        /// The shape of each item in the tensor. This does NOT consider the first
        /// ndim of the Array (which is typically the batchsize)
        /// </summary>
        public List<int> Shape { get; set; }
        public int BatchDim { get; set; }
        public Type Type { get; set; } // The System.Type which constructs the store values of the NDArray  
        #endregion
        #region Constructors
        /// <summary>
        /// Creates a deep copy of the given tensor
        /// </summary>
        /// <param name="other"></param>
        public Tensor(Tensor other)
        {
            var ts = new Tensorflow.Tensor(new Tensorflow.Tensor(other.Array), true);  // Intermediate holder of the values in a tensorflow tensor
            Array = ts.numpy();   // Array holds the values contained in the tensor
            Shape = new List<int>(other.Shape);
            BatchDim = other.BatchDim;
            Type = other.Type;
        }

        /// <summary>
        /// Create a tensor from a tensorflow array.
        /// Wraps the given NDArray and reads its batch dimension, shape and value type
        /// </summary>
        /// <param name="array"></param>
        public Tensor(NDArray array)
        {
            Array = array;
            // Axis 0 is the batch, e.g. shape (60000, 28, 28) gives BatchDim 60000 and Shape [28,
            // 28].
            BatchDim = (int)array.shape.dims[0];
            Shape = new List<int>();
            for (int d = 1; d < array.ndim; d++) // Skips the first item in the cascade order which contains BatchDim
            {
                Shape.Add((int)array.shape.dims[d]);
            }
            // A rank-1 array such as a label vector gets Shape [1] so every item has at least one
            // dimension.
            if(Shape.Count == 0)
            {
                Shape.Add(1);
            }
            // Any other dtype leaves Type null, which makes TotalCount return 0.
            if (array.dtype == TF_DataType.TF_FLOAT)
            {
                Type = typeof(float);
            }
            else if (array.dtype == TF_DataType.TF_UINT8)
            {
                Type = typeof(byte);
            }
        }

        public Tensor(List<float> values, List<int> shape)
        {
            // Every entry of shape must be nonzero, since item_size is used as a divisor.
            int item_size = 1;
            for (int i = 0; i < shape.Count; i++)
            {
                item_size *= shape[i];
            }
            // When values do not split into whole items, the constructor returns with Array, Shape
            // and Type unset.
            if(values.Count % item_size != 0)
            {
                return;
            }
            this.Shape = shape;
            // For example, 12 values with shape [2, 3] give item_size 6, BatchDim 2 and an array
            // of shape (2, 2, 3).
            BatchDim = values.Count / item_size;

            int[] new_shape = new int[shape.Count + 1];
            new_shape[0] = BatchDim;
            for (int i = 0; i < shape.Count; i++)
            {
                new_shape[i + 1] = shape[i];
            }

            this.Array = np.array(values.ToArray());
            this.Array = this.Array.reshape(new Tensorflow.Shape(new_shape));
            this.Type = typeof(float);

        }
        #endregion

        /// <summary>
        /// Keeps BatchDim, so the product of the new shape must equal GetSize; e.g. [28, 28] can
        /// become [784].
        /// </summary>
        public void Reshape(List<int> shape)
        {
            this.Shape = shape;

            int[] new_shape = new int[shape.Count + 1];
            new_shape[0] = BatchDim;
            for (int i = 0; i < shape.Count; i++)
            {
                new_shape[i + 1] = shape[i];
            }

            this.Array = this.Array.reshape(new Tensorflow.Shape(new_shape));
        }

        public override string ToString()
        {
            return "Tensor->" +"BatchDim:" + BatchDim.ToString() + ";Shape:" +get_shape_description()+";";
        }

        private string get_shape_description()
        {
            string output_string = "";
            foreach (var dim in Shape)
            {
                output_string += dim.ToString();
                output_string += ",";
                
            }
            output_string = output_string.Substring(0, output_string.Length - 1);
            return output_string;
        }

        /// <summary>
        /// Counts every element including the batch axis, e.g. (60000, 28, 28) gives 47,040,000.
        /// </summary>
        public int TotalCount()
        {
            if(this.Type == typeof(float))
            {
                return Array.ToArray<float>().Length;
            }
            else if(this.Type == typeof(byte))
            {
                return Array.ToArray<byte>().Length;

            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// returns a tensor that hold the training and testing data
        /// first two tensors are training input (x) data, and labels (y) data
        /// second two tensors are testing input (x) data, and labels (y) data
        /// </summary>
        /// <returns></returns>
        public static Tensor[] GetMNIST()
        {
            tf.enable_eager_execution();
            var (x_train_i, y_train_i, x_test_i, y_test_i) = KerasApi.keras.datasets.mnist.load_data();

            // Multiplying by 1f turns the images into floats so Type is set to float; labels keep
            // their loaded dtype.
            var x_train = x_train_i * 1f;
            var y_train = y_train_i;
            var x_test = x_test_i * 1f;
            var y_test = y_test_i;

            Tensor t_xtrain = new Tensor(x_train);
            Tensor t_ytrain = new Tensor(y_train);
            Tensor t_xtest = new Tensor(x_test);
            Tensor t_ytest = new Tensor(y_test);
            Tensor[] tensors = { t_xtrain, t_ytrain, t_xtest, t_ytest };
            return tensors;
        }

        /// <summary>
        /// returns a tensor that hold the traning and testing data
        /// first two tensors are training input (x) data, and labels (y) data
        /// second two tensors are testing input (x) data, and labels (y) data
        /// </summary>
        /// <returns></returns>
        public static Tensor[] GetCifar10()
        {
            tf.enable_eager_execution();
            var (x_train_i, y_train_i, x_test_i, y_test_i) = KerasApi.keras.datasets.cifar10.load_data();

            // CIFAR-10 images load as (50000, 32, 32, 3), giving Shape [32, 32, 3], and labels as
            // (50000, 1), giving Shape [1].
            var x_train = x_train_i * 1f;
            var y_train = y_train_i;
            var x_test = x_test_i * 1f;
            var y_test = y_test_i;

            Tensor t_xtrain = new Tensor(x_train);
            Tensor t_ytrain = new Tensor(y_train);
            Tensor t_xtest = new Tensor(x_test);
            Tensor t_ytest = new Tensor(y_test);
            Tensor[] tensors = { t_xtrain, t_ytrain, t_xtest, t_ytest };
            return tensors;
        }
        /// <summary>
        /// Returns size of elements without batch dim
        /// </summary>
        /// <returns></returns>
        public int GetSize()
        {
            // An empty Shape yields 1.
            int output = 1;
            for (int i = 0; i < Shape.Count; i++)
            {
                output *= Shape[i];
            }
            return output;
        }
    }
}
