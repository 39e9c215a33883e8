using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Gh = Grasshopper.Instances;
using Pug.Utilities;
using Pug.Environments;

namespace Pug.GUI
{
    public class CartPole_Create_GUI : GH_Component
    {
        CartPoleEnv cp;

        /// <summary>
        /// Initializes a new instance of the CartPole_Create_GUI class.
        /// </summary>
        public CartPole_Create_GUI()
          : base("Reset Env", "Reset Env",
              "Create CartPole Environment",
              "Pug", "3. Environments")
        {
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddBooleanParameter("Reset", "R", "True or false", GH_ParamAccess.item);
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new Param_Pug(), "Env", "E", "Environment object", GH_ParamAccess.item);
            pManager.AddNumberParameter("State", "S", "State param list", GH_ParamAccess.list);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters and 
        /// to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<double> ret = new List<double>();

            bool reset = false;
            if (!DA.GetData(0, ref reset)) { return; }
            if (reset)
            {
                cp = new CartPoleEnv();
            }

            if (cp != null)
            {
                ret = Helper.numSharpNDArray_to_list(reset ? cp.Reset() : cp.state);
            }
            DA.SetData(0, cp);
            DA.SetDataList(1, ret);
        }

        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.Plugin_Symbols_222_6;
            }
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("56864f10-8424-4ae4-bbee-bace0c9f4101");
            }
        }
    }
}
