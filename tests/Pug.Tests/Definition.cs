using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Pug.GUI;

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

        /// <summary>
        /// A Keras Layer component switched to the unit, wired to its parent (when there is one),
        /// with values for its other inputs; an array gives a list.
        /// </summary>
        public GH_Component Layer(string unit, GH_Component parent, params (int input, object value)[] inputs)
        {
            var layer = new Layer_GUI();
            layer.SwitchUnit(unit);
            Place(layer);
            if (parent != null)
                Wire(parent, 0, layer, 0);
            foreach (var (input, value) in inputs)
                Set(layer, input, value is object[] values ? values : new[] { value });
            return layer;
        }

        public static object[] List(params int[] values) => values.Cast<object>().ToArray();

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
