/*
 * Picks an action for a DQN agent from a state tensor with an ε-greedy policy. SolveInstance reads
 * the agent, the state and ε, passes the state's NDArray and ε to the agent's GetAction, and
 * outputs the integer it returns.
 */
using System;
using System.Drawing;

using Grasshopper.Kernel;
using Pug.Utilities;
using Pug.Agents;
using Pug.Properties;
using Tensorflow.NumPy;
using Pug.Neural_Networks;

namespace Pug.GUI
{
    public class DQN_ChooseAction_GUI : GH_Component
    {
        /// <summary>
        /// Initializes a new instance of the DQN_ChooseAction_GUI class.
        /// </summary>
        public DQN_ChooseAction_GUI()
          : base("DQN Choose Action", "Action", "DQN Agent takes action", "Pug", "2. Agents")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Pug(), "DQN Agent", "A", "DQN Agent", GH_ParamAccess.item);
            pManager.AddParameter(new Param_Pug(), "State", "S", "State Tensor", GH_ParamAccess.item);
            pManager.AddNumberParameter("ε", "ε", "Epsilon for ε-greedy exploration policy", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddIntegerParameter("Action", "A", "Action integer", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            double epsilon = 0.0;

            // create agent object
            GH_Pug agent_pug = new GH_Pug();
            DA.GetData(0, ref agent_pug);
            // The GetData result is not checked; a null agent is handled below, where it ends the
            // solution with no output.
            var agent = (DQNAgent)agent_pug.Value;

            // create state object
            GH_Pug state_pug = new GH_Pug();

            int action = 0;
            // The single & evaluates all three operands, so state and ε are read even when the
            // agent is null. If the agent exists but state or ε is missing, action keeps 0 and 0
            // is output.
            if (agent != null & DA.GetData(1, ref state_pug) & DA.GetData(2, ref epsilon))
            {
                // The state input must hold a Tensor; otherwise this cast throws.
                NDArray state = ((Tensor)state_pug.Value).Array;
                action = agent.GetAction(state, epsilon);
            }
            else if (agent == null)
                return;

            DA.SetData(0, action);
        }

        protected override Bitmap Icon => Resources.Plugin_Symbols_222_3;

        public override Guid ComponentGuid
        {
            get { return new Guid("e81b4a98-3cc1-4b0d-a53a-8b8b3703e388"); }
        }

        public override GH_Exposure Exposure => GH_Exposure.tertiary;
    }
}
