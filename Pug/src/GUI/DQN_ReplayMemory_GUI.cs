/*
 * Feeds one environment transition per solution into a DQN agent's replay memory, and optionally
 * trains and saves the agent. The first run on a new agent builds its ReplayMemory from the
 * hyperparameter inputs and clears agent.New, so later runs keep adding to the same memory. Each
 * run then reads state, action, new state, reward and done, and checks the state against the model
 * network and the new state's shape. It stores the transition, trains on a batch if Train is set,
 * saves if Save and Path are given, and outputs the agent.
 */
using System;
using System.Drawing;
using System.Linq;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Pug.Agents;
using Pug.Neural_Networks;
using Pug.Properties;
using Pug.UIWidgets;
using Pug.Utilities;

namespace Pug.GUI
{
    public class DQN_ReplayMemory_GUI : GH_SwitcherComponent
    {
        /// <summary>
        /// Initializes a new instance of the DQN_ReplayMemory_GUI class.
        /// </summary>
        public DQN_ReplayMemory_GUI() 
            : base("DQN Replay Memory", "Replay memory", "Store environment transitions and train DQN neural network.", "Pug", "2. Agents")
        { 
        }
        
        protected override void RegisterInputParams(GH_InputParamManager pManager) 
        {
            pManager.AddParameter(new Param_Pug(), "Agent", "Agent", "DQN Agent", GH_ParamAccess.item);
        }
        
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new Param_Pug(), "Agent", "Agent", "DQN Agent", GH_ParamAccess.item);
        }

        /// <summary>
        /// The unit's inputs fall into three menus: transition (0 to 4, open), train and save (5 to
        /// 7, collapsed) and hyperparameters (8 to 13, collapsed). SolveInstance reads each one at
        /// one above its position here, because the component's own Agent input is index 0. For
        /// example, Min size sits at unit.Inputs[9] and is read with DA index 10.
        /// </summary>
        protected override void RegisterEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit unit = new EvaluationUnit(
                "ExtendableComponent",
                "ExtComp",
                "Extendable component",
                null);

            mngr.RegisterUnit(unit);

            unit.RegisterInputParam(new Param_Pug(), "State", "S", "State Tensor", GH_ParamAccess.item);
            unit.RegisterInputParam(new Param_Integer(), "Action", "A", "Chosen Action", GH_ParamAccess.item);
            unit.RegisterInputParam(new Param_Pug(), "New State", "N", "New State Tensor", GH_ParamAccess.item);
            unit.RegisterInputParam(new Param_Number(), "Reward", "R", "Game state reward", GH_ParamAccess.item);
            unit.RegisterInputParam(new Param_Boolean(), "Done", "D", "Did the last aciton end the game?", GH_ParamAccess.item);

            var menu0 = new GH_ExtendableMenu(0, "Extendable Menu");
            menu0.Name = "Transition";
            menu0.Expand();
            unit.AddMenu(menu0);

            for (int i = 0; i <= 4; i++)
                menu0.RegisterInputPlug(unit.Inputs[i]);

            unit.RegisterInputParam(new Param_Boolean(), "Train", "Train", "Train agent?", GH_ParamAccess.item);
            unit.RegisterInputParam(new Param_Boolean(), "Save", "Save", "Save agent?", GH_ParamAccess.item);
            unit.RegisterInputParam(new Param_FilePath(), "Path", "Path", "Directory Path to save neural network weights", GH_ParamAccess.item);

            // Train, Save and Path may be left empty, while the five transition inputs stay
            // required.
            unit.Inputs[5].Parameter.Optional = true;
            unit.Inputs[6].Parameter.Optional = true;
            unit.Inputs[7].Parameter.Optional = true;

            var menu1 = new GH_ExtendableMenu(1, "Extendable Menu");
            menu1.Name = "Train and Save";
            menu1.Collapse();
            unit.AddMenu(menu1);

            for (int i = 5; i <= 7; i++)
                menu1.RegisterInputPlug(unit.Inputs[i]);

            // The registered defaults match the fallbacks in SolveInstance: batch 20, minimum 100,
            // maximum 10000, discount 0.99, one epoch and a target update every 25.
            unit.RegisterInputParam(new Param_Integer(), "Batch Size", "Batch", 
                "Batch size. Only used when replay memory is reset.", GH_ParamAccess.item, new GH_Integer(20));
            unit.RegisterInputParam(new Param_Integer(), "Min size", "Min", 
                "Minimum memory size. Only used when replay memory is reset.", GH_ParamAccess.item, new GH_Integer(100));
            unit.RegisterInputParam(new Param_Integer(), "Max size", "Max", 
                "Maximum memory size. Only used when replay memory is reset.", GH_ParamAccess.item, new GH_Integer(10000));
            unit.RegisterInputParam(new Param_Number(), "Discount Factor", "Disc", 
                "Discount Factor. Only used when replay memory is reset.", GH_ParamAccess.item, new GH_Number(0.99));
            unit.RegisterInputParam(new Param_Integer(), "Epochs", "Epochs", 
                "Epochs in training process. Only used when replay memory is reset.", GH_ParamAccess.item, new GH_Integer(1));
            unit.RegisterInputParam(new Param_Integer(), "Update target", "Target", 
                "Update period of target network. Only used when replay memory is reset.", GH_ParamAccess.item, new GH_Integer(25));

            unit.Inputs[8].Parameter.Optional = true;
            unit.Inputs[9].Parameter.Optional = true;
            unit.Inputs[10].Parameter.Optional = true;
            unit.Inputs[11].Parameter.Optional = true;
            unit.Inputs[12].Parameter.Optional = true;
            unit.Inputs[13].Parameter.Optional = true;

            var menu2 = new GH_ExtendableMenu(2, "Extendable Menu");
            menu2.Name = "Hyperparameters";
            menu2.Collapse();
            unit.AddMenu(menu2);

            for (int i = 8; i <= 13; i++)
                menu2.RegisterInputPlug(unit.Inputs[i]);
        }


        protected override void SolveInstance(IGH_DataAccess DA, EvaluationUnit unit)
        {
            // Agent
            GH_Pug agent_pug = new GH_Pug();
            if (!DA.GetData(0, ref agent_pug))
                return;

            // The Agent input must hold a DQNAgent; any other value makes the cast throw.
            var agent = (DQNAgent)agent_pug.Value;

            if (agent == null)
                return;

            // Hyperparameters are applied only here, once per agent; changing them later has no
            // effect until an agent with New true arrives.
            if (agent.New)
            {
                int minSize = 100;
                // With all hyperparameter inputs empty, the memory is built as ReplayMemory(100,
                // 10000, 20), with discount 0.99, 1 epoch and a target update every 25.
                DA.GetData(10, ref minSize);
                int batchSize = 20;
                DA.GetData(9, ref batchSize);
                int maxSize = 10000;
                DA.GetData(11, ref maxSize);

                int epochs = 1;
                DA.GetData(13, ref epochs);
                agent.Epochs = epochs;

                int updateTarget = 25;
                DA.GetData(14, ref updateTarget);

                double discount = 0.99;
                DA.GetData(12, ref discount);
                agent.Discount = discount;

                agent.UpdateTargetEvery = updateTarget;
                agent.ReplayMemory = new ReplayMemory(minSize, maxSize, batchSize);
                // Clearing New keeps later runs from replacing the memory and losing the
                // transitions stored so far.
                agent.New = false;
            }
            else if (agent.ReplayMemory == null)
                return;

            // State Tensor
            GH_Pug state_pug = new GH_Pug();
            // An agent that is not new but has no memory was already skipped above. From here on,
            // any missing transition input ends the run without output.
            if (!DA.GetData(1, ref state_pug))
                return;

            var state = (Tensor)state_pug.Value;

            // Action
            int action = 0;
            if (!DA.GetData(2, ref action))
                return;

            // New State Tensor
            GH_Pug new_state_pug = new GH_Pug();
            if (!DA.GetData(3, ref new_state_pug))
                return;

            var new_state = (Tensor)new_state_pug.Value;

            // Reward
            double reward = 0;
            if (!DA.GetData(4, ref reward))
                return;

            // Done
            bool done = false;
            if (!DA.GetData(5, ref done))
                return;

            var msg = "";
            // CheckANN must accept the model network for this state; otherwise the run stops
            // before anything is stored.
            if (!DQNAgent.CheckANN(agent.ModelNetwork, state, out msg))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, msg);
                return;
            }

            // Shapes must match element by element, e.g. [4] against [4, 1] fails.
            if (!state.Shape.SequenceEqual(new_state.Shape))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "State Tensor and New State Tensor have different shapes!");
                return;
            }

            Transition transition = new Transition(
                state.Array, 
                new_state.Array, 
                action, 
                reward, 
                done);

            // Every valid run stores one transition, whether or not training is on.
            agent.ReplayMemory.Update(transition);

            bool train = false;
            DA.GetData(6, ref train);
            if (train)
            {
                // GetBatch can return null; training is then skipped for this run, but the
                // transition just stored is kept.
                Transition[] batch = agent.ReplayMemory.GetBatch();
                if (batch != null)
                    agent.Train(batch);
            }

            bool save = false;
            // Path is read only when Save is true. A missing path gives a warning, but the agent
            // is still output.
            if (DA.GetData(7, ref save))
            {
                if (save)
                {
                    var path = "";
                    if (DA.GetData(8, ref path))
                    {
                        agent.Save(path);
                    }
                    else
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Some parameters missing to save file.");
                    }
                }
            };

            // The same agent object is output, now holding the updated memory and any training.
            DA.SetData(0, agent);
        }

        protected override Bitmap Icon => Resources.Plugin_Symbols_222_2;

        public override Guid ComponentGuid
        {
            get { return new Guid("fd4e0a0b-c11b-4545-b256-4d777e759bcf"); }
        }

        public override GH_Exposure Exposure => GH_Exposure.tertiary;
    }
}
