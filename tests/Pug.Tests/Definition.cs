using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

namespace Pug.Tests
{
    /// <summary>
    /// A document in the stand-in host: components are placed, given data or wired, and solved
    /// as the host does.
    /// </summary>
    class Definition
    {
        public GH_Document Document { get; } = new GH_Document();

        public T Place<T>(T component) where T : GH_Component
        {
            Document.AddObject(component, false);
            return component;
        }

        public void Solve()
        {
            Document.NewSolution(true);
        }

        public static void Set(GH_Component component, int input, params object[] values)
        {
            component.Params.Input[input].SetPersistentData(values);
        }

        public static void Wire(GH_Component from, int output, GH_Component to, int input)
        {
            to.Params.Input[input].AddSource(from.Params.Output[output]);
        }

        /// <summary>The output's values, goo unwrapped.</summary>
        public static List<object> Values(GH_Component component, int output)
        {
            return component.Params.Output[output].VolatileData.AllGoo().Select(g => g?.ScriptVariable()).ToList();
        }

        public static T Value<T>(GH_Component component, int output)
        {
            return (T)Values(component, output).Single();
        }

        public static IList<string> Messages(GH_Component component, GH_RuntimeMessageLevel level)
        {
            return component.RuntimeMessages(level);
        }
    }
}
