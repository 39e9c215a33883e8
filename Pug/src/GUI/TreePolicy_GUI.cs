using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Pug.MCTS;
using Pug.Utilities;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using System.Linq;
using Pug.Environments;

namespace Pug.GUI
{
    public class TreePolicy_GUI : GH_Component
    {

        /// <summary>
        /// Initializes a new instance of the TreePolicy_GUI class.
        /// </summary>
        public TreePolicy_GUI() : base("Tree Policy", "TPolicy",
              "Returns node to be analyzed according to tree policy",
              "Pug", "4. MCTS")
        {
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter("T", "Tree", "MCTS", GH_ParamAccess.item);
            pManager.AddIntegerParameter("N", "Iterations", "Number of Iterations", GH_ParamAccess.item);
            pManager[1].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddIntegerParameter("S", "state", "state", GH_ParamAccess.list);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters and 
        /// to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            Tree _mcts = null;
            if (!DA.GetData(0, ref _mcts)) { return; }
            int count = Int32.MaxValue;
            DA.GetData(1, ref count);
            int iterations = 0;
            Node currentNode = _mcts.Root;
            while (iterations < count && currentNode.Children.Count > 0)
            {
                currentNode = currentNode.Children.OrderByDescending(i => i.Q).First();
                if (currentNode.IsTerminalNode || currentNode.Children.Count == 0)
                {
                    break;
                }
                iterations++;
            }
            DA.SetDataList(0, (System.Collections.IEnumerable)currentNode.State);
        }

        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.Plugin_Symbols_222_7;
            }
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("ee135fc3-7ba4-4e90-94dd-76bf16a5f0dc"); }
        }
    }
}
