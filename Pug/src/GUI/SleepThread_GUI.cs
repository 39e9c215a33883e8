/*
 * Blocks the solving thread for the given number of milliseconds each time the component solves.
 * It has no outputs.
 */
using System;
using Grasshopper.Kernel;

namespace Pug.GUI
{
    public class SleepThread_GUI : GH_Component
    {
        public SleepThread_GUI() : base("Sleep Thread", "Sleep",
                "Sleep thread by a given amount of miliseconds.",
                "Pug", "6. Utilities")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Trigger is never read. Connecting data to it only makes the component solve, and so
            // sleep, when that data changes.
            pManager.AddGenericParameter("Trigger", "Trigger", "Trigger sleep time.", GH_ParamAccess.tree);
            pManager.AddIntegerParameter("Sleep time", "Time", "Time in miliseconds.", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            int sleepTime = 0;

            if (!DA.GetData(1, ref sleepTime)) { return; }

            // Thread.Sleep throws for negative times other than -1, and -1 blocks without end. A
            // time of 0 only gives up the rest of the current time slice.
            System.Threading.Thread.Sleep(sleepTime);
        }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.sleep_thread;

        public override Guid ComponentGuid
        {
            get { return new Guid("392edd09-accb-47fe-848d-1c6d9d6134a6"); }
        }

        public override GH_Exposure Exposure { get { return GH_Exposure.secondary; } }
    }
}
