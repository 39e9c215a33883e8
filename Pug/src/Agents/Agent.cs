using Grasshopper;
using Pug.Neural_Networks;
using Pug.Utilities;
using Tensorflow.Keras.Engine;

namespace Pug.Agents
{
    /// <summary>
    /// Base for learning agents; each subclass handles its own persistence and exposes the networks
    /// it trains.
    /// </summary>
    public abstract class Agent : IGrassPug
    { 
        public abstract void Save(string path);
        public abstract void Load(string path);
        /// <summary>
        /// Declared abstract so every agent must provide its own description.
        /// </summary>
        public override abstract string ToString();
        public abstract Model[] GetNeuralNetworks();
        /// <summary>
        /// The weights file a Save writes: path itself when it ends in .hd5, else name.hd5 in the
        /// folder path, which is created when missing.
        /// </summary>
        protected static string WeightsFile(string path, string name)
        {
            if (path.EndsWith(".hd5"))
                return path;
            System.IO.Directory.CreateDirectory(path);
            return path + "\\" + name + ".hd5";
        }
        protected Agent()
        {

        }
    }
}
