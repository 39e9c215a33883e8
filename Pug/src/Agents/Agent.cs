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
        protected Agent()
        {

        }
    }
}
