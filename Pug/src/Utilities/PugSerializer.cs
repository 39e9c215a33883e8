/*
 * Holds one lazily created binary formatter for the assembly, with ActiveTypeBinder attached so
 * deserialization resolves only this assembly's types; GH_Pug uses it for both reading and
 * writing.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Pug.Utilities
{
    public class PugSerializer
    {
        private static PugSerializer instance;
        private IFormatter formatter;

        public IFormatter Formatter
        {
            get { return formatter; }
        }

        private PugSerializer()
        {
            formatter = new BinaryFormatter() { Binder = new ActiveTypeBinder() };
        }

        /// <summary>
        /// The instance is created on the first call and reused afterwards.
        /// </summary>
        public static PugSerializer GetInstance()
        {
            if (instance == null)
                instance = new PugSerializer();
            return instance;
        }
    }
}
