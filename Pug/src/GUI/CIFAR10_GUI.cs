/*
 * Loads the CIFAR10 data set into four tensors when the run input is true and sends them to the
 * four outputs: training inputs, training outputs, test inputs and test outputs. The tensors stay
 * in a field between solves, so a later solve with run false outputs the last loaded set without
 * loading it again.
 */
using System;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace Pug.GUI
{
    public class CIFAR10_GUI : GH_Component
    {
        /// <summary>
        /// Starts as four null entries, so each output receives null until the first run. After a
        /// run it holds what GetCifar10 returned, which needs at least four entries for the SetData
        /// calls below.
        /// </summary>
        Neural_Networks.Tensor[] cifar_tensors = new Neural_Networks.Tensor[4];

        public CIFAR10_GUI() : base("CIFAR10", "CIFAR10",
              "Get CIFAR10 database.",
              "Pug", "6. Utilities")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddBooleanParameter("run", "run", "run", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new Param_Pug(), "XTrain", "XTrain", "Input tensors of the training data.", GH_ParamAccess.item);
            pManager.AddParameter(new Param_Pug(), "YTrain", "YTrain", "Output tensors of the training data.", GH_ParamAccess.item);
            pManager.AddParameter(new Param_Pug(), "XTest", "XTest", "Input tensors of the test data.", GH_ParamAccess.item);
            pManager.AddParameter(new Param_Pug(), "YTest", "YTest", "Output tensors of the test data.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            bool run = false;
            // If run is unconnected, the solve ends before any output is set.
            if (!DA.GetData(0, ref run)) { return; }

            if (run)
            {
                cifar_tensors = Neural_Networks.Tensor.GetCifar10();
            }

            DA.SetData(0, cifar_tensors[0]);
            DA.SetData(1, cifar_tensors[1]);
            DA.SetData(2, cifar_tensors[2]);
            DA.SetData(3, cifar_tensors[3]);
        }

        protected override System.Drawing.Bitmap Icon => null;

        public override Guid ComponentGuid
        {
            get { return new Guid("201af5a4-e3b7-4ed9-8100-b4d44cb82e2a"); }
        }

        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
    }
}
