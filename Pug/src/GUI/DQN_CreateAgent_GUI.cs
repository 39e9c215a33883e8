/*
 * Creates and holds a DQN agent for other components. The agent lives in the dqn_agent field
 * across solutions. A run with Reset true builds a fresh agent, either around an explicit ANN or
 * from input, output and hidden layer sizes, optionally loads saved weights, and outputs nothing.
 * Runs with Reset false output whatever agent the field holds. A license check and an input check
 * can stop any run first with a warning.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Pug.Agents;
using Pug.Neural_Networks;
using Pug.Properties;
using Pug.UIWidgets;
using Pug.Utilities;

namespace Pug.GUI
{
    public class DQN_CreateAgent_GUI : GH_SwitcherComponent
    {
        /// <summary>
        /// Null until a Reset run builds an agent, so a Reset false run before that passes null to
        /// the output.
        /// </summary>
        DQNAgent dqn_agent;

        /// <summary>
        /// Initializes a new instance of the DQN_CreateAgent_GUI class.
        /// </summary>
        public DQN_CreateAgent_GUI()
          : base("DQN Agent", "DQN", "Create DQN Agent", "Pug", "2. Agents")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager) 
        {
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager) 
        {
            pManager.AddParameter(new Param_Pug(), "A", "Agent", "DQN Agent", GH_ParamAccess.item);
        }

        protected override void RegisterEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit unit = new EvaluationUnit(
                "ExtendableComponent",
                "ExtComp",
                "A Test Component",
                null);

            mngr.RegisterUnit(unit);

            // Reset is the only required input. Input, output, hidden sizes, ANN and path are
            // optional, and an explicit ANN takes priority over the sizes.
            unit.RegisterInputParam(new Param_Boolean(), "Reset", "R", "True or false", GH_ParamAccess.item);
            unit.RegisterInputParam(new Param_Integer(), "Input", "I", "Size of Input layer", GH_ParamAccess.item);
            unit.Inputs[1].Parameter.Optional = true;
            unit.RegisterInputParam(new Param_Integer(), "Output", "O", "Size of Output layer", GH_ParamAccess.item);
            unit.Inputs[2].Parameter.Optional = true;
            unit.RegisterInputParam(new Param_Integer(), "Hidden", "H", "Size of Hidden layer", GH_ParamAccess.list);
            unit.Inputs[3].Parameter.Optional = true;
            unit.RegisterInputParam(new Param_Pug(), "ANN", "ANN", "Explicitly defined Neural Network. The number of actions is equivalent to the number of units in the last dense layer.", GH_ParamAccess.item);
            unit.Inputs[4].Parameter.Optional = true;

            // Each of the two loops below registers exactly one input into its own expanded menu:
            // ANN at 4 and Path at 5.
            var menu0 = new GH_ExtendableMenu(0, "Extendable Menu");
            menu0.Name = "Explicit ANN";
            menu0.Expand();
            unit.AddMenu(menu0);

            for (int i = 4; i <= 4; i++)
            {
                menu0.RegisterInputPlug(unit.Inputs[i]);
            }

            unit.RegisterInputParam(new Param_FilePath(), "Path", "Path", "Directory Path to load neural network weights", GH_ParamAccess.item);
            unit.Inputs[5].Parameter.Optional = true;

            var menu1 = new GH_ExtendableMenu(0, "Extendable Menu");
            menu1.Name = "Load";
            menu1.Expand();
            unit.AddMenu(menu1);

            for (int i = 5; i <= 5; i++)
            {
                menu1.RegisterInputPlug(unit.Inputs[i]);
            }
        }

        protected override void SolveInstance(IGH_DataAccess DA, EvaluationUnit unit)
        {
            string msg = "";
            // A failed check stops the solution before any input is read, leaving the output
            // unset.
            if (!License.CheckExpirationDate(OnPingDocument().FilePath, out msg))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, msg);
                return;
            }

            bool reset = false;
            if (!DA.GetData(0, ref reset))
                return;

            int input = 0;
            int output = 0;

            GH_Pug ann_pug = new GH_Pug();
            // Validation runs on every solution, not only on resets. An ANN must pass CheckANN
            // with no state to compare; without an ANN, both input and output sizes are required,
            // while hidden sizes are not.
            if (DA.GetData(4, ref ann_pug))
            {
                var ann = (ANN)ann_pug.Value;

                msg = "";
                if (!DQNAgent.CheckANN(ann, null, out msg))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, msg);
                    return;
                }
            }
            else if (!DA.GetData(1, ref input) || !DA.GetData(2, ref output))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Not enough data to create DQN agent. Provide either input and output size or explicit ANN.");
                return;
            }

            if (reset)
            {
                if (DA.GetData(4, ref ann_pug))
                {
                    var ann = (ANN)ann_pug.Value;
                    // The agent is built around the given ANN, and any sizes supplied alongside it
                    // are ignored.
                    dqn_agent = new DQNAgent(ann);
                }
                else if (DA.GetData(1, ref input) && DA.GetData(2, ref output))
                {
                    var sizes = new List<int>();
                    // Without hidden sizes the list stays empty and is passed as is.
                    DA.GetDataList(3, sizes);
                    dqn_agent = new DQNAgent(
                        input_size: input,   
                        output_size: output,    
                        hidden_units: sizes,
                        name: "DQN"); 
                }

                string saveFile = "";
                // Weights are loaded only on a Reset run, into the agent just built.
                if (DA.GetData(5, ref saveFile))
                {
                    dqn_agent.Load(saveFile);
                }
                // A Reset run outputs nothing, so Reset must go back to false before the new agent
                // appears downstream.
                return;
            }
            DA.SetData(0, dqn_agent);
        }

        protected override Bitmap Icon => Resources.Plugin_Symbols_222_1;

        public override Guid ComponentGuid
        {
            get { return new Guid("0c97a65f-5cdd-4600-9c20-d9ecb21a6328"); }
        }

        public override GH_Exposure Exposure => GH_Exposure.tertiary;
    }
}
