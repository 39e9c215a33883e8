/*
 * Lets Pug objects travel through Grasshopper as goo values and persist in documents. Write
 * serializes the wrapped IGrassPug with the shared binary formatter and stores it as a Base64
 * string under Object_bin; Read reverses that. During deserialization, the formatter's binder
 * rejects any type outside this assembly.
 */
using GH_IO.Serialization;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Pug.Utilities
{
    /// <summary>
    /// Resolves a stored type only when its assembly full name, including version, equals this
    /// assembly's; data written by a different build fails with SerializationException.
    /// </summary>
    internal sealed class ActiveTypeBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (this.GetType().Assembly.FullName.Equals(assemblyName))
                return this.GetType().Assembly.GetType(typeName);
            else
                throw new SerializationException("A stored Pug object may only hold types of " + this.GetType().Assembly.GetName().Name + ", not " + typeName + ".");
        }
    }

    public class GH_Pug : GH_Goo<IGrassPug>
    {
        public GH_Pug() : base()
        {

        }
        public GH_Pug(IGrassPug Pugobject) : base(Pugobject)
        {

        }

        /// <summary>
        /// Shares the wrapped object rather than copying it, so Duplicate yields a second wrapper
        /// around one instance.
        /// </summary>
        public GH_Pug(GH_Pug other)
            : base(other.Value)
        {
        }

        public override IGH_Goo Duplicate()
        {
            return new GH_Pug(this);
        }

        /// <summary>
        /// Reports valid even when Value is null.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return true;
            }
        }

        public override string TypeName
        {
            get
            {
                if (Value != null)
                    return Value.GetType().Name;
                else
                    return "Pug";
            }
        }

        public override string TypeDescription
        {
            get { return "Pug Object"; }
        }

        public override string ToString()
        {
            return Value != null ? Value.ToString() : TypeName;
        }

        /// <summary>
        /// Value is serialized in full, so every object it reaches must be serializable. The base
        /// Write runs after the payload is stored.
        /// </summary>
        public override bool Write(GH_IWriter writer)
        {
            IFormatter fmt = PugSerializer.GetInstance().Formatter;
            MemoryStream strm = new MemoryStream();
            try
            {
                fmt.Serialize(strm, Value);
            }
            catch (Exception e)
            {
                throw e;
            }
            string objString = Convert.ToBase64String(strm.ToArray());
            writer.SetString("Object_bin", objString);
            return base.Write(writer);
        }

        public override bool Read(GH_IReader reader)
        {
            string objString = "";
            // A missing Object_bin entry leaves Value unchanged, and only the base data is read.
            if (reader.TryGetString("Object_bin", ref objString))
            {
                IFormatter fmt = PugSerializer.GetInstance().Formatter;
                MemoryStream strm = new MemoryStream(Convert.FromBase64String(objString));
                try
                {
                    strm.Position = 0;
                    Value = (IGrassPug)fmt.Deserialize(strm);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            return base.Read(reader);
        }

        /// <summary>
        /// No conversions to other types are offered.
        /// </summary>
        public override bool CastTo<Q>(ref Q target)
        {
            return false;
        }
        public static GH_Pug operator +(GH_Pug num1, GH_Number num2)
        {
            return new GH_Pug();
        }
    }
}
