// Stand-in for Grasshopper's goo types (Grasshopper.Kernel.Types), written for this project from
// the plug-in's calls; it is not the real Grasshopper library.
using System;
using GH_IO.Serialization;
using Rhino.Geometry;

namespace Grasshopper.Kernel.Types
{
    /// <summary>A value that travels along a wire.</summary>
    public interface IGH_Goo
    {
        /// <summary>
        /// Only these three members are declared here. Grasshopper's IGH_Goo also declares IsValid,
        /// TypeName, TypeDescription and Duplicate, which in this stub exist only on
        /// GH_Goo&lt;T&gt;, so code that holds a bare IGH_Goo cannot reach them.
        /// </summary>
        object ScriptVariable();
        bool CastFrom(object source);
        bool CastTo<Q>(ref Q target);
    }

    public abstract class GH_Goo<T> : IGH_Goo
    {
        protected T m_value;

        protected GH_Goo() { }

        protected GH_Goo(T internal_data)
        {
            m_value = internal_data;
        }

        public virtual T Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        public abstract bool IsValid { get; }
        public abstract string TypeName { get; }
        public abstract string TypeDescription { get; }
        public abstract IGH_Goo Duplicate();

        public virtual object ScriptVariable()
        {
            return Value;
        }

        public virtual bool CastFrom(object source)
        {
            if (source is T value)
            {
                Value = value;
                return true;
            }
            return false;
        }

        public virtual bool CastTo<Q>(ref Q target)
        {
            if (Value is Q value)
            {
                target = value;
                return true;
            }
            return false;
        }

        public virtual bool Write(GH_IWriter writer)
        {
            return true;
        }

        public virtual bool Read(GH_IReader reader)
        {
            return true;
        }

        public override string ToString()
        {
            return Value == null ? "Null" : Value.ToString();
        }
    }

    /// <summary>Goo of one primitive value, converted from the other primitives as the host does.</summary>
    public abstract class GH_PrimitiveGoo<T> : GH_Goo<T> where T : IConvertible
    {
        protected GH_PrimitiveGoo() { }
        protected GH_PrimitiveGoo(T value) : base(value) { }

        public override bool IsValid => true;
        public override string TypeName => typeof(T).Name;
        public override string TypeDescription => typeof(T).Name + " value";

        public override bool CastFrom(object source)
        {
            if (source is IGH_Goo goo)
                source = goo.ScriptVariable();
            if (source is T value)
            {
                Value = value;
                return true;
            }
            if (!(source is IConvertible))
                return false;
            try
            {
                if (typeof(T) == typeof(int) && !(source is string))
                    source = Math.Round(Convert.ToDouble(source, System.Globalization.CultureInfo.InvariantCulture));
                Value = (T)Convert.ChangeType(source, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                return false;
            }
        }

        public override string ToString()
        {
            return Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    public class GH_Number : GH_PrimitiveGoo<double>
    {
        public GH_Number() { }
        public GH_Number(double number) : base(number) { }
        public override IGH_Goo Duplicate() => new GH_Number(Value);
    }

    public class GH_Integer : GH_PrimitiveGoo<int>
    {
        public GH_Integer() { }
        public GH_Integer(int number) : base(number) { }
        public override IGH_Goo Duplicate() => new GH_Integer(Value);
    }

    public class GH_Boolean : GH_PrimitiveGoo<bool>
    {
        public GH_Boolean() { }
        public GH_Boolean(bool value) : base(value) { }
        public override IGH_Goo Duplicate() => new GH_Boolean(Value);
    }

    public class GH_String : GH_PrimitiveGoo<string>
    {
        public GH_String() { }
        public GH_String(string text) : base(text) { }
        public override IGH_Goo Duplicate() => new GH_String(Value);
    }

    public class GH_Line : GH_Goo<Line>
    {
        public GH_Line() { }
        public GH_Line(Line line) : base(line) { }
        public override bool IsValid => Value.IsValid;
        public override string TypeName => "Line";
        public override string TypeDescription => "Line segment";
        public override IGH_Goo Duplicate() => new GH_Line(Value);
    }

    /// <summary>Wraps any object that has no goo type of its own.</summary>
    public class GH_ObjectWrapper : GH_Goo<object>
    {
        public GH_ObjectWrapper() { }
        public GH_ObjectWrapper(object value) : base(value) { }
        public override bool IsValid => Value != null;
        public override string TypeName => Value == null ? "Null" : Value.GetType().Name;
        public override string TypeDescription => "Wrapped object";
        public override IGH_Goo Duplicate() => new GH_ObjectWrapper(Value);

        public override bool CastFrom(object source)
        {
            Value = source is IGH_Goo goo ? goo.ScriptVariable() : source;
            return true;
        }
    }
}
