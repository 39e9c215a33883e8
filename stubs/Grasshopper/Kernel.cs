// Stand-in for the Grasshopper host's kernel (components, documents and their solutions), written
// for this project from the plug-in's calls; it is not the real Grasshopper library. It runs each
// expired component once per solution, in wire order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;

namespace Grasshopper.Kernel
{
    public enum GH_Exposure { hidden = -1, primary = 2, secondary = 4, tertiary = 8, quarternary = 16 }

    /// <summary>
    /// Grasshopper also has a Remark level; this stub has only Blank, Warning and Error.
    /// </summary>
    public enum GH_RuntimeMessageLevel { Blank, Warning, Error }

    /// <summary>What a plug-in assembly tells about itself.</summary>
    public abstract class GH_AssemblyInfo
    {
        public virtual string Name => null;
        public virtual Bitmap Icon => null;
        public virtual string Description => null;
        public virtual Guid Id => Guid.Empty;
        public virtual string AuthorName => null;
        public virtual string AuthorContact => null;
        public virtual string AssemblyVersion => GetType().Assembly.GetName().Version.ToString();
        /// <summary>The file the assembly was loaded from.</summary>
        public string Location { get; internal set; }
    }

    public abstract class GH_DocumentObject
    {
        GH_Document document;

        /// <summary>
        /// The nickname and description are dropped here, so document objects have neither, unlike
        /// Grasshopper, which stores both.
        /// </summary>
        protected GH_DocumentObject(string name, string nickname, string description, string category, string subCategory)
        {
            Name = name;
            Category = category;
            SubCategory = subCategory;
        }

        public string Name { get; set; }
        public string Category { get; set; }
        public string SubCategory { get; set; }
        public abstract Guid ComponentGuid { get; }
        public virtual GH_Exposure Exposure => GH_Exposure.primary;
        public virtual IEnumerable<string> Keywords => null;
        protected virtual Bitmap Icon => null;
        public Bitmap Icon_24x24 => Icon;

        public GH_Document OnPingDocument()
        {
            return document;
        }

        internal void Attach(GH_Document doc)
        {
            document = doc;
        }

        /// <summary>Marks this object and everything downstream for the next solution, and runs it when asked.</summary>
        public void ExpireSolution(bool recompute)
        {
            document?.Expire(this);
            if (recompute)
                document?.NewSolution(false);
        }
    }

    public abstract class GH_Component : GH_DocumentObject
    {
        readonly List<KeyValuePair<GH_RuntimeMessageLevel, string>> messages = new List<KeyValuePair<GH_RuntimeMessageLevel, string>>();

        protected GH_Component(string name, string nickname, string description, string category, string subCategory)
            : base(name, nickname, description, category, subCategory)
        {
            Params = new GH_ComponentParamServer();
            RegisterInputParams(new GH_InputParamManager(this));
            RegisterOutputParams(new GH_OutputParamManager(this));
        }

        public GH_ComponentParamServer Params { get; }
        /// <summary>Whether the preview of the component's geometry is hidden.</summary>
        public bool Hidden { get; set; }

        protected abstract void RegisterInputParams(GH_InputParamManager pManager);
        protected abstract void RegisterOutputParams(GH_OutputParamManager pManager);
        protected abstract void SolveInstance(IGH_DataAccess DA);

        public void AddRuntimeMessage(GH_RuntimeMessageLevel level, string text)
        {
            messages.Add(new KeyValuePair<GH_RuntimeMessageLevel, string>(level, text));
        }

        public IList<string> RuntimeMessages(GH_RuntimeMessageLevel level)
        {
            return messages.Where(m => m.Key == level).Select(m => m.Value).ToList();
        }

        /// <summary>Fills the host's context menu of this component.</summary>
        public bool AppendMenuItems(ToolStripDropDown menu)
        {
            // Only the component's own items are added here; Grasshopper also adds its standard
            // entries, such as Preview and Enabled, around them.
            AppendAdditionalComponentMenuItems(menu);
            return true;
        }

        protected virtual void AppendAdditionalComponentMenuItems(ToolStripDropDown menu) { }

        /// <summary>One solve: collect the inputs, skip when a required one is empty, else run SolveInstance.</summary>
        internal void ComputeData()
        {
            messages.Clear();
            foreach (IGH_Param output in Params.Output)
                output.ClearData();
            foreach (IGH_Param input in Params.Input)
                input.CollectData();
            foreach (IGH_Param input in Params.Input.Where(p => !p.Optional))
            {
                if (!input.VolatileData.AllGoo().Any(g => g != null))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"Input parameter {input.NickName} failed to collect data");
                    return;
                }
            }
            try
            {
                // SolveInstance runs once per solution here, and GetData reads only the first item
                // of an input; Grasshopper calls it once per matched set of items for inputs with
                // item access.
                SolveInstance(new GH_DataAccess(this));
            }
            catch (Exception e)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Solution exception:" + e.Message);
            }
        }

        public class GH_InputParamManager : GH_ParamManager
        {
            internal GH_InputParamManager(GH_Component owner) : base(owner.Params.Input) { }
        }

        public class GH_OutputParamManager : GH_ParamManager
        {
            internal GH_OutputParamManager(GH_Component owner) : base(owner.Params.Output) { }
        }
    }

    /// <summary>Adds params to a component's inputs or outputs while it registers them.</summary>
    public abstract class GH_ParamManager
    {
        readonly List<IGH_Param> parameters;

        internal GH_ParamManager(List<IGH_Param> parameters)
        {
            this.parameters = parameters;
        }

        public IGH_Param this[int index] => parameters[index];

        public int AddParameter(IGH_Param parameter, string name, string nickname, string description, GH_ParamAccess access)
        {
            parameter.Name = name;
            parameter.NickName = nickname;
            parameter.Description = description;
            parameter.Access = access;
            parameters.Add(parameter);
            return parameters.Count - 1;
        }

        public int AddBooleanParameter(string name, string nickname, string description, GH_ParamAccess access) => AddParameter(new Param_Boolean(), name, nickname, description, access);
        public int AddIntegerParameter(string name, string nickname, string description, GH_ParamAccess access) => AddParameter(new Param_Integer(), name, nickname, description, access);
        public int AddNumberParameter(string name, string nickname, string description, GH_ParamAccess access) => AddParameter(new Param_Number(), name, nickname, description, access);
        public int AddTextParameter(string name, string nickname, string description, GH_ParamAccess access) => AddParameter(new Param_String(), name, nickname, description, access);
        public int AddGenericParameter(string name, string nickname, string description, GH_ParamAccess access) => AddParameter(new Param_GenericObject(), name, nickname, description, access);
        public int AddGeometryParameter(string name, string nickname, string description, GH_ParamAccess access) => AddParameter(new Param_Geometry(), name, nickname, description, access);
    }

    public class GH_ComponentParamServer
    {
        public List<IGH_Param> Input { get; } = new List<IGH_Param>();
        public List<IGH_Param> Output { get; } = new List<IGH_Param>();
    }

    public interface IGH_DataAccess
    {
        bool GetData<T>(int index, ref T destination);
        bool GetDataList<T>(int index, List<T> list);
        bool GetDataTree<T>(int index, out GH_Structure<T> tree) where T : IGH_Goo;
        bool SetData(int paramIndex, object data);
        bool SetDataList(int paramIndex, IEnumerable data);
        bool SetDataTree(int paramIndex, IGH_Structure tree);
    }

    /// <summary>Hands a component its collected inputs and takes its outputs, once per solution.</summary>
    class GH_DataAccess : IGH_DataAccess
    {
        readonly GH_Component component;

        public GH_DataAccess(GH_Component component)
        {
            this.component = component;
        }

        IEnumerable<IGH_Goo> Input(int index) => component.Params.Input[index].VolatileData.AllGoo();

        static bool Convert<T>(IGH_Goo goo, out T value)
        {
            value = default;
            if (goo == null)
                return false;
            if (goo is T same)
            {
                value = same;
                return true;
            }
            if (goo.CastTo(ref value))
                return true;
            object inner = goo.ScriptVariable();
            if (inner is IConvertible && typeof(IConvertible).IsAssignableFrom(typeof(T)))
            {
                value = (T)System.Convert.ChangeType(inner, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
                return true;
            }
            return false;
        }

        public bool GetData<T>(int index, ref T destination)
        {
            if (!Convert(Input(index).FirstOrDefault(), out T value))
                return false;
            destination = value;
            return true;
        }

        public bool GetDataList<T>(int index, List<T> list)
        {
            bool any = false;
            foreach (IGH_Goo goo in Input(index))
            {
                if (Convert(goo, out T value))
                {
                    list.Add(value);
                    any = true;
                }
            }
            return any;
        }

        public bool GetDataTree<T>(int index, out GH_Structure<T> tree) where T : IGH_Goo
        {
            tree = new GH_Structure<T>();
            IGH_Structure data = component.Params.Input[index].VolatileData;
            foreach (GH_Path path in data.Paths)
            {
                tree.EnsurePath(path);
                foreach (IGH_Goo goo in data.get_Branch(path))
                    if (Convert(goo, out T value))
                        tree.Append(value, path);
            }
            return data.DataCount > 0;
        }

        public bool SetData(int paramIndex, object data)
        {
            // Every item is added to branch {0} here; Grasshopper places it on the path of the
            // current iteration instead.
            return component.Params.Output[paramIndex].AddVolatileData(new GH_Path(0), 0, data);
        }

        public bool SetDataList(int paramIndex, IEnumerable data)
        {
            if (data == null)
                return false;
            foreach (object item in data)
                SetData(paramIndex, item);
            return true;
        }

        public bool SetDataTree(int paramIndex, IGH_Structure tree)
        {
            IGH_Param output = component.Params.Output[paramIndex];
            foreach (GH_Path path in tree.Paths)
                foreach (object item in tree.get_Branch(path))
                    output.AddVolatileData(path, 0, item);
            return true;
        }
    }

    /// <summary>A definition: components, the wires between their params, and its solutions.</summary>
    public class GH_Document
    {
        readonly List<GH_DocumentObject> objects = new List<GH_DocumentObject>();
        readonly HashSet<GH_DocumentObject> expired = new HashSet<GH_DocumentObject>();

        /// <summary>The file the document was saved to; null while unsaved.</summary>
        public string FilePath { get; }
        public IList<GH_DocumentObject> Objects => objects.AsReadOnly();

        public bool AddObject(GH_DocumentObject docObject, bool update)
        {
            docObject.Attach(this);
            objects.Add(docObject);
            expired.Add(docObject);
            if (update)
                NewSolution(false);
            return true;
        }

        IEnumerable<GH_Component> Upstream(GH_Component component)
        {
            var sources = component.Params.Input.SelectMany(p => p.Sources).ToList();
            return objects.OfType<GH_Component>().Where(c => c != component && c.Params.Output.Any(sources.Contains));
        }

        internal void Expire(GH_DocumentObject docObject)
        {
            if (!expired.Add(docObject))
                return;
            foreach (GH_Component downstream in objects.OfType<GH_Component>().Where(c => Upstream(c).Contains(docObject)))
                Expire(downstream);
        }

        /// <summary>Solves the expired components (all of them when asked), each after the ones wired into it.</summary>
        public void NewSolution(bool expireAllObjects)
        {
            if (expireAllObjects)
                expired.UnionWith(objects);
            var done = new HashSet<GH_Component>();
            var pending = objects.OfType<GH_Component>().ToList();
            while (pending.Count > 0)
            {
                GH_Component next = pending.FirstOrDefault(c => Upstream(c).All(done.Contains));
                if (next == null)
                    throw new InvalidOperationException("The wires of the document form a loop.");
                pending.Remove(next);
                if (expired.Remove(next))
                    next.ComputeData();
                done.Add(next);
            }
            expired.Clear();
        }
    }
}
