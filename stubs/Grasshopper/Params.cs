// Stand-in for Grasshopper's parameters (Grasshopper.Kernel and Grasshopper.Kernel.Parameters),
// written for this project from the plug-in's calls; it is not the real Grasshopper library.
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

namespace Grasshopper.Kernel
{
    public enum GH_ParamAccess { item, list, tree }

    /// <summary>
    /// Only None and Flatten exist here. Grasshopper's data mapping also has Graft, so grafted
    /// inputs cannot be expressed with this stub.
    /// </summary>
    public enum GH_DataMapping { None, Flatten }

    /// <summary>An input or output of a component: wires in, default data, and the data of the last solution.</summary>
    public interface IGH_Param
    {
        string Name { get; set; }
        string NickName { get; set; }
        string Description { get; set; }
        GH_ParamAccess Access { get; set; }
        bool Optional { get; set; }
        GH_DataMapping DataMapping { get; set; }
        IList<IGH_Param> Sources { get; }
        IList<IGH_Param> Recipients { get; }
        IGH_Structure VolatileData { get; }
        void AddSource(IGH_Param source);
        void RemoveSource(IGH_Param source);
        void ReplaceSource(IGH_Param oldSource, IGH_Param newSource);
        void RemoveAllSources();
        void SetPersistentData(params object[] values);
        bool AddVolatileData(GH_Path path, int index, object data);
        void CollectData();
        void ClearData();
    }

    public abstract class GH_Param<T> : IGH_Param where T : class, IGH_Goo
    {
        readonly List<IGH_Param> sources = new List<IGH_Param>();
        readonly List<IGH_Param> recipients = new List<IGH_Param>();

        public string Name { get; set; }
        public string NickName { get; set; }
        public string Description { get; set; }
        public GH_ParamAccess Access { get; set; }
        public bool Optional { get; set; }
        public GH_DataMapping DataMapping { get; set; }
        public IList<IGH_Param> Sources => sources;
        public IList<IGH_Param> Recipients => recipients;
        public GH_Structure<T> PersistentData { get; } = new GH_Structure<T>();
        public GH_Structure<IGH_Goo> VolatileData { get; } = new GH_Structure<IGH_Goo>();
        IGH_Structure IGH_Param.VolatileData => VolatileData;

        public void AddSource(IGH_Param source)
        {
            sources.Add(source);
            source.Recipients.Add(this);
        }

        public void RemoveSource(IGH_Param source)
        {
            sources.Remove(source);
            source.Recipients.Remove(this);
        }

        /// <summary>Puts the new source in the old one's place, so the order of the wires stays.</summary>
        public void ReplaceSource(IGH_Param oldSource, IGH_Param newSource)
        {
            sources[sources.IndexOf(oldSource)] = newSource;
            oldSource.Recipients.Remove(this);
            newSource.Recipients.Add(this);
        }

        public void RemoveAllSources()
        {
            foreach (IGH_Param source in sources)
                source.Recipients.Remove(this);
            sources.Clear();
        }

        public void SetPersistentData(params object[] values)
        {
            PersistentData.Clear();
            foreach (object value in values)
                PersistentData.Append((T)Cast(value), new GH_Path(0));
        }

        /// <summary>
        /// The index argument is ignored and the item is always appended to the end of the branch,
        /// where Grasshopper puts it at that index. The result is always true, even when the value
        /// ends up wrapped rather than cast.
        /// </summary>
        public bool AddVolatileData(GH_Path path, int index, object data)
        {
            VolatileData.Append(Cast(data), path);
            return true;
        }

        /// <summary>Wired data when there are wires, else the persistent data, cast to this param's goo.</summary>
        public void CollectData()
        {
            ClearData();
            if (sources.Count == 0)
            {
                foreach (GH_Path path in PersistentData.Paths)
                    VolatileData.AppendRange(PersistentData.get_Branch(path), DataMapping == GH_DataMapping.Flatten ? new GH_Path(0) : path);
                return;
            }
            foreach (IGH_Param source in sources)
                foreach (GH_Path path in source.VolatileData.Paths)
                    foreach (object item in source.VolatileData.get_Branch(path))
                        AddVolatileData(DataMapping == GH_DataMapping.Flatten ? new GH_Path(0) : path, 0, item);
        }

        public void ClearData()
        {
            VolatileData.Clear();
        }

        /// <summary>The goo a value becomes in this param: itself, the preferred cast, a cast of T, or a wrapper.</summary>
        public IGH_Goo Cast(object data)
        {
            if (data == null || data is T)
                return (T)data;
            T preferred = PreferredCast(data);
            if (preferred != null)
                return preferred;
            T goo = InstantiateT();
            if (goo != null && goo.CastFrom(data))
                return goo;
            return data as IGH_Goo ?? new GH_ObjectWrapper(data);
        }

        protected virtual T PreferredCast(object data)
        {
            return null;
        }

        protected virtual T InstantiateT()
        {
            return typeof(T).IsAbstract || typeof(T).IsInterface ? null : Activator.CreateInstance<T>();
        }
    }
}

namespace Grasshopper.Kernel.Parameters
{
    public class Param_Number : GH_Param<GH_Number> { }

    public class Param_Integer : GH_Param<GH_Integer> { }

    public class Param_Boolean : GH_Param<GH_Boolean> { }

    public class Param_String : GH_Param<GH_String> { }

    public class Param_FilePath : GH_Param<GH_String> { }

    public class Param_Line : GH_Param<GH_Line> { }

    public class Param_GenericObject : GH_Param<IGH_Goo>
    {
        protected override IGH_Goo InstantiateT() => new GH_ObjectWrapper();
    }

    /// <summary>
    /// The type here is any goo, with an object wrapper as the fallback, so values of every kind
    /// pass. Grasshopper's geometry parameter holds only geometric goo.
    /// </summary>
    public class Param_Geometry : GH_Param<IGH_Goo>
    {
        protected override IGH_Goo InstantiateT() => new GH_ObjectWrapper();
    }
}
