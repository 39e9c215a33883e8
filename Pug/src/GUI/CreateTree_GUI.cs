using System;
using Grasshopper.Kernel;
using Gh = Grasshopper.Instances;
using Pug.MCTS;
using Pug.Environments;
using Pug.Utilities;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using System.Collections.Generic;
using System.Linq;


namespace Pug.GUI
{
    public class CreateTree_GUI : GH_Component
    {
        Tree _mcts;
        /// <summary>
        /// Initializes a new instance of the CreateTree_GUI class.
        /// </summary>
        public CreateTree_GUI() : base("Create Tree", "CTree",
              "Create MCTS Tree",
              "Pug", "4. MCTS")
        {
        }


        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddBooleanParameter("Reset", "R", "reset", GH_ParamAccess.item);
            pManager.AddIntegerParameter("Simulations", "N", "Number of Simulations", GH_ParamAccess.item);
            pManager.AddBooleanParameter("Sequence Independent", "SI", "The order of the moves of the state doesn't matter", GH_ParamAccess.item);
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("T", "Tree", "MCTS", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters and 
        /// to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            string msg = "";
            if (!License.CheckExpirationDate(this.OnPingDocument().FilePath, out msg))
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msg);
                return;
            }

            bool reset = false;
            int _number_of_simulations = 0;
            bool _sequence_independent = false;

            if (!DA.GetData(0, ref reset)) { return; }
            if (!DA.GetData(1, ref _number_of_simulations)) { return; }
            if (!DA.GetData(2, ref _sequence_independent)) { return; }

            if (reset)
            {
                Node root = new Node(new List<int>(), null);
                _mcts = new Tree(root, _number_of_simulations, _sequence_independent);
                _mcts.CurrentNode = root;
                return;
            }
            DA.SetData(0, _mcts);
        }


        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.Plugin_Symbols_222_9;
            }
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("6b59a37f-b0a1-45a8-b6c3-4c2c87d55b43"); }
        }
    }
}
