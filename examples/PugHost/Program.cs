// The start: does the host's part for Pug.gha in the stand-in Grasshopper host. It loads the
// plug-in, lists what it offers, then places, wires and solves a short definition.
using System;
using System.IO;
using System.Linq;
using Grasshopper;
using Grasshopper.Kernel;

namespace PugHost
{
    static class Program
    {
        static void Main(string[] args)
        {
            // The plug-in path comes from the first argument, else Pug.gha in the executable's
            // folder.
            string path = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Pug.gha");
            GH_AssemblyInfo info = Instances.ComponentServer.LoadGHA(path);
            Console.WriteLine($"{info.Name} {info.AssemblyVersion} by {info.AuthorName} <{info.AuthorContact}>");
            Console.WriteLine(info.Description);
            // Every component type the server has found is listed, sorted by subcategory and then
            // by name.
            foreach (GH_ObjectProxy proxy in Instances.ComponentServer.ObjectProxies.OrderBy(p => p.SubCategory).ThenBy(p => p.Name))
                Console.WriteLine($"  {proxy.Category} / {proxy.SubCategory} / {proxy.Name} ({proxy.Exposure})");

            // Components are placed with update false, so none is solved until the single
            // NewSolution below; input indices follow each component's registration order.
            var doc = new GH_Document();
            GH_Component construct = Place(doc, "Construct Tensor");
            construct.Params.Input[0].SetPersistentData(1.0, 2.0, 3.0, 4.0, 5.0, 6.0);
            construct.Params.Input[1].SetPersistentData(3);
            GH_Component add = Place(doc, "Tensor Operations");
            // AddSource wires one component's output into the next one's input; the solver uses
            // these wires to solve construct, then add, then deconstruct.
            add.Params.Input[0].AddSource(construct.Params.Output[0]);
            add.Params.Input[1].SetPersistentData(10.0);
            GH_Component deconstruct = Place(doc, "Deconstruct Tensor");
            deconstruct.Params.Input[0].AddSource(add.Params.Output[0]);

            GH_Component reset = Place(doc, "Reset Env");
            reset.Params.Input[0].SetPersistentData(true);
            GH_Component step = Place(doc, "Step");
            step.Params.Input[0].AddSource(reset.Params.Output[0]);
            step.Params.Input[1].SetPersistentData(1);

            GH_Component random = Place(doc, "Random Number");
            random.Params.Input[0].SetPersistentData(1);
            random.Params.Input[1].SetPersistentData(6);
            random.Params.Input[2].SetPersistentData(0);
            GH_Component sleep = Place(doc, "Sleep Thread");
            sleep.Params.Input[0].AddSource(random.Params.Output[0]);
            sleep.Params.Input[1].SetPersistentData(100);

            // True expires every object, so each component is solved exactly once, after those
            // wired into it; a wiring loop throws InvalidOperationException.
            doc.NewSolution(true);
            Console.WriteLine();
            foreach (GH_Component component in doc.Objects.OfType<GH_Component>())
                Print(component);
        }

        static GH_Component Place(GH_Document doc, string name)
        {
            // The name must match a loaded component's Name exactly; First throws
            // InvalidOperationException when none does.
            GH_Component component = Instances.ComponentServer.ObjectProxies.First(p => p.Name == name).CreateInstance();
            doc.AddObject(component, false);
            return component;
        }

        static void Print(GH_Component component)
        {
            Console.WriteLine(component.Name);
            foreach (IGH_Param output in component.Params.Output)
                Console.WriteLine($"  {output.Name}: {string.Join(", ", output.VolatileData.AllGoo())}");
            // Only warnings and errors are printed; messages of level Blank are skipped.
            foreach (GH_RuntimeMessageLevel level in new[] { GH_RuntimeMessageLevel.Warning, GH_RuntimeMessageLevel.Error })
                foreach (string message in component.RuntimeMessages(level))
                    Console.WriteLine($"  {level}: {message}");
        }
    }
}
