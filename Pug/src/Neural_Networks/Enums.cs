/*
 * Enumerations naming activation functions, padding modes, weight initializers and optimizers for
 * neural network layers and training.
 */
namespace Pug.Neural_Networks
{
    public enum ActivationType
    {
        None,
        ReLu,
        Sigmoid,
        Softmax,
        Tanh
    }

    public enum PaddingType
    {
        valid,
        same
    }

    public enum InitializerType
    {
        None,
        Ones,
        Zeros,
        Constant,
        RandomUniform,
        RandomNormal,
        TruncatedNormal,
        GlorotUniform, // Xavier
        HeNormal
    }

    public enum OptimizerType
    {
        Adam,
        RMSprop,
        SGD,
    }
}
