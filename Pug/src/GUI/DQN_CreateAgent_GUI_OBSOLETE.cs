/*
 * Builds a Grasshopper component that reads input, hidden and output layer sizes and creates a
 * DQNAgent_OLD from them. It can load saved weights from an optional path before sending the agent
 * out on its single output. Its exposure is hidden, so it stays off the ribbon.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;

using Pug.Utilities;
using Pug.Agents;
namespace Pug.GUI
{
    /// <summary>
    /// Deep Q Network Agent. Create DQNAgent.
    /// </summary>
    public class DQN_CreateAgent_GUI_OBSOLETE : GH_Component
    {
        #region Members
        /// <summary>
        /// Replaced on every solve, so an agent never carries state from one solution into the
        /// next.
        /// </summary>
        DQNAgent_OLD dqn_agent;
        #endregion

        #region Constructor
        public DQN_CreateAgent_GUI_OBSOLETE() : base(
            "DQN",
            "Create DQN Agent",
            "Create DQN Agent",
            "Pug",
            "Agents")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddIntegerParameter("Input", "I", "Size of Input layer", GH_ParamAccess.item);
            pManager.AddIntegerParameter("Hidden", "H", "Size of Hidden layer", GH_ParamAccess.list);
            pManager.AddIntegerParameter("Output", "O", "Size of Output layer", GH_ParamAccess.item);

            Grasshopper.Kernel.Parameters.Param_FilePath param = new Grasshopper.Kernel.Parameters.Param_FilePath();
            pManager.AddParameter(param, "Path", "P", "Directory Path to load neural network weights", GH_ParamAccess.item);
            // Index 3 is the Path parameter, so leaving it unconnected does not block the solve.
            pManager[3].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new Param_Pug(), "A", "Agent", "DQN Agent", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            int input = 0;
            // Each of the three size inputs must deliver data, or the solve stops with no agent
            // and no output.
            if (!DA.GetData(0, ref input)) return;
            List<int> hidden = new List<int>();
            if (!DA.GetDataList(1, hidden)) return;
            int output = 0;
            if (!DA.GetData(2, ref output)) return;

            GHWriter.Activate = true;

            // A fresh agent is built each time, sized to the given layers (for example 4, [16,
            // 16], 2).
            dqn_agent = new DQNAgent_OLD(input, hidden, output);

            string path = "";
            // Weights are loaded only when a path arrives, and after construction, so they go onto
            // the network just built.
            if (DA.GetData(3, ref path))
            {
                dqn_agent.Load(path);
            }

            DA.SetData(0, dqn_agent);
        }
        #endregion

        #region Properties

        protected override System.Drawing.Bitmap Icon => Properties.Resources.Plugin_Symbols_222_1;
        public override Guid ComponentGuid => new Guid("111c4049-7d74-45bc-a5d2-6a19f918c258");
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        #endregion
    }
}
