/*
 * Loads the MNIST data set into four tensors when run is true and sends them to the four outputs:
 * training inputs, training outputs, test inputs and test outputs.
 */
using System;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace Pug.GUI
{
    public class MNIST_GUI : GH_Component
    {
        /// <summary>
        /// Kept across solves. It starts as four nulls, so the outputs are null until the first
        /// run; after a run, solves with run false reuse the loaded tensors without loading them
        /// again.
        /// </summary>
        Neural_Networks.Tensor[] mnist_tensors = new Neural_Networks.Tensor[4];

        public MNIST_GUI() : base("MNIST Database", "MNIST",
              "Get MNIST database.",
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

            if(run)
            {
                mnist_tensors = Neural_Networks.Tensor.GetMNIST();
            }

            // The indexing assumes GetMNIST returned at least four tensors, in the same order as
            // the outputs.
            DA.SetData(0, mnist_tensors[0]);
            DA.SetData(1, mnist_tensors[1]);
            DA.SetData(2, mnist_tensors[2]);
            DA.SetData(3, mnist_tensors[3]);
        }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.mnist_dataset;

        public override Guid ComponentGuid
        {
            get { return new Guid("9f94cd3d-4653-4fc8-7c24-ecea19d0ef99"); }
        }

        public override GH_Exposure Exposure { get { return GH_Exposure.primary; } }
    }
}
