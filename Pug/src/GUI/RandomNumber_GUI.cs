/*
 * Returns one integer drawn from a System.Random seeded with the Seed input, in the range Minimum
 * to Maximum with both ends included.
 */
using System;
using Grasshopper.Kernel;

namespace Pug.GUI
{
    public class RandomNumber_GUI : GH_Component
    {
        public RandomNumber_GUI() : base("Random Number", "Random",
                "A random number is generated from the seed.",
                "Pug", "6. Utilities")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddIntegerParameter("Minimum", "Min", "Lower Bound.", GH_ParamAccess.item);
            pManager.AddIntegerParameter("Maximum", "Max", "Uppero Bound.", GH_ParamAccess.item);
            pManager.AddIntegerParameter("Seed", "Seed", "Random Seed.", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddIntegerParameter("Random", "Rnd", "Output random number.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            int min = 0;
            int max = 0;
            int seed = 0;

            if (!DA.GetData(0, ref min)) { return; }
            if (!DA.GetData(1, ref max)) { return; }
            if (!DA.GetData(2, ref seed)) { return; }

            // Equal bounds are allowed and return that value; a reversed range gives a warning and
            // no output.
            if (min > max)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Minimum is greater than Maximum. ");
                return;
            }

            // A new generator is made on each solve, so the same seed and bounds give the same
            // number every time.
            System.Random rnd = new System.Random(seed);
            // Next excludes its upper bound, hence max + 1. With min 1 and max 6, the result can
            // be any of 1 to 6; with min and max both 4, it is 4.
            int random_number = rnd.Next(min, max + 1);
            DA.SetData(0, random_number);
        }

        public override GH_Exposure Exposure { get { return GH_Exposure.secondary; } }
        protected override System.Drawing.Bitmap Icon => Properties.Resources.random_number;

        public override Guid ComponentGuid
        {
            get { return new Guid("e6cec27c-9fb5-4a09-89a0-61f5046293bc"); }
        }
    }
}
