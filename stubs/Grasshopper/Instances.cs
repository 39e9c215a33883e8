// Stand-in for Grasshopper's component server (Grasshopper.Instances), written for this project;
// it is not the real Grasshopper library. It loads a plug-in assembly and finds what it offers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Grasshopper.Kernel;

namespace Grasshopper
{
    public static class Instances
    {
        public static GH_ComponentServer ComponentServer { get; } = new GH_ComponentServer();
    }

    /// <summary>One component type a loaded plug-in offers.</summary>
    public class GH_ObjectProxy
    {
        internal GH_ObjectProxy(Type type, GH_Component sample)
        {
            Type = type;
            Name = sample.Name;
            Category = sample.Category;
            SubCategory = sample.SubCategory;
            Exposure = sample.Exposure;
        }

        public Type Type { get; }
        public string Name { get; }
        public string Category { get; }
        public string SubCategory { get; }
        public GH_Exposure Exposure { get; }

        /// <summary>
        /// CreateInstance returns GH_Component in this stub, so callers need no cast; Grasshopper's
        /// object proxies return IGH_DocumentObject.
        /// </summary>
        public GH_Component CreateInstance()
        {
            return (GH_Component)Activator.CreateInstance(Type);
        }
    }

    public class GH_ComponentServer
    {
        readonly List<GH_AssemblyInfo> libraries = new List<GH_AssemblyInfo>();
        readonly List<GH_ObjectProxy> proxies = new List<GH_ObjectProxy>();

        public IList<GH_ObjectProxy> ObjectProxies => proxies.AsReadOnly();

        /// <summary>Loads a .gha file: its assembly info and every component it holds.</summary>
        public GH_AssemblyInfo LoadGHA(string path)
        {
            Assembly assembly = Assembly.LoadFrom(path);
            GH_AssemblyInfo info = Register(assembly, path);
            foreach (Type type in TypesOf(assembly).Where(t => typeof(GH_Component).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null))
                proxies.Add(new GH_ObjectProxy(type, (GH_Component)Activator.CreateInstance(type)));
            return info;
        }

        GH_AssemblyInfo Register(Assembly assembly, string location)
        {
            Type type = TypesOf(assembly).FirstOrDefault(t => typeof(GH_AssemblyInfo).IsAssignableFrom(t) && !t.IsAbstract);
            if (type == null)
                return null;
            var info = (GH_AssemblyInfo)Activator.CreateInstance(type);
            info.Location = location;
            libraries.Add(info);
            return info;
        }

        /// <summary>The plug-in with this id, also when its assembly came in as a reference rather than through LoadGHA.</summary>
        public GH_AssemblyInfo FindAssembly(Guid id)
        {
            GH_AssemblyInfo found = libraries.FirstOrDefault(l => l.Id == id);
            if (found != null)
                return found;
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
            {
                Type type = TypesOf(assembly).FirstOrDefault(t => typeof(GH_AssemblyInfo).IsAssignableFrom(t) && !t.IsAbstract);
                if (type != null && ((GH_AssemblyInfo)Activator.CreateInstance(type)).Id == id)
                    return Register(assembly, assembly.Location);
            }
            return null;
        }

        static IEnumerable<Type> TypesOf(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }
    }
}
