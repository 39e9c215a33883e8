/*
 * Grasshopper component that asks a DQNAgent_OLD for an action, given a state list and an
 * exploration rate, and outputs the agent unchanged together with the chosen action index. It is
 * hidden from the toolbar.
 */
using Grasshopper.Kernel;
using Pug.Agents;
using Pug.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using Tensorflow;
using Tensorflow.NumPy;


namespace Pug.GUI
{
    public class DQN_ChooseAction_GUI_OBSOLETE : GH_Component
    {
        public DQN_ChooseAction_GUI_OBSOLETE()
          : base("Action", "Action DQN Agent",
              "DQN Agenttakes action",
              "Pug", "Agents")
        {
        }



        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Pug(), "DQN Agent", "A", "DQN Agent", GH_ParamAccess.item);
            pManager.AddNumberParameter("State", "S", "Environment state", GH_ParamAccess.list);

            pManager.AddNumberParameter("ε", "ε", "Epsilon for ε-greedy exploration policy", GH_ParamAccess.item);
        }



        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new Param_Pug(), "Agent", "Agent", "DQN Agent", GH_ParamAccess.item);
            pManager.AddIntegerParameter("Action", "A", "Action integer", GH_ParamAccess.item);
        }
            
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // declaring variables
            List<double> state_list = new List<double>();
            double epsilon = 0;

            int action = 0;

            // getting input values
            GH_Pug gh_pug = new GH_Pug();
            DA.GetData(0, ref gh_pug);

            // The input value is cast directly, so it must hold a DQNAgent_OLD or be null.
            DQNAgent_OLD agent = (DQNAgent_OLD)gh_pug.Value;

            // The non-short-circuit & reads all three inputs even when an earlier read fails;
            // GetAction runs only when the agent is present and both the state and epsilon were
            // read.
            if (agent != null & DA.GetDataList(1, state_list) & DA.GetData(2, ref epsilon))
            {
                // Each state number is narrowed from double to float before it is passed to
                // GetAction.
                float[] state_values = state_list.Select(x => (float)x).ToArray();

                action = agent.GetAction(state_values, epsilon);
            }

            // Both outputs are always set, so when inputs are missing the action stays 0 and the
            // agent output is whatever was read, possibly null.
            DA.SetData(0, agent);
            DA.SetData(1, action);

        }

        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.Plugin_Symbols_222_3;
            }
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("5d04695e-9c27-4bbf-b3bf-aff68a1cf33d"); }
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }
    }
}
