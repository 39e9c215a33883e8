/*
 * Grasshopper component that stores one transition per solve in a DQNAgent_OLD's replay memory
 * and, when asked, trains the agent and saves its weights. The first time it sees an agent still
 * marked New, it builds the memory from the sizing inputs and clears the flag, so later changes to
 * those sizes do not affect that agent. Each solve then records the state, action, new state,
 * reward and done flag. Training runs only when Train is on and the transition ends an episode,
 * and it first copies the hyperparameter inputs onto the agent. Saving does not depend on
 * training, and the agent is output only when a solve gets that far.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Pug.Utilities;
using Pug.Agents;
using Pug.UIWidgets;

namespace Pug.GUI
{
    /// <summary>
    /// Component to train DQN.
    /// </summary>
    public class DQN_ReplayMemory_GUI_OBSOLETE : GH_SwitcherComponent
    {
        #region Constructor
        public DQN_ReplayMemory_GUI_OBSOLETE() : base(
            "Replay Memory",
            "Replay memory",
            "Store environment transitions and train DQN neural network.",
            "Pug",
            "Agents")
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
        /// Sixteen inputs are registered in three menus: transition data (#0-#4), train and save
        /// switches (#5-#8), and hyperparameters (#9-#15), the last two collapsed by default.
        /// </summary>
        protected override void RegisterEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit unit = new EvaluationUnit("ExtendableComponent", "ExtComp", "Extendable component", null);
            mngr.RegisterUnit(unit);

            // #0
            unit.RegisterInputParam(
               new Grasshopper.Kernel.Parameters.Param_Number(),
               "State",
               "S",
               "Game state",
               GH_ParamAccess.list);

            // #1
            unit.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Integer(),
                "Action",
                "A",
                "Chosen Action",
                GH_ParamAccess.item);

            // #2
            unit.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Number(),
                "New state",
                "N",
                "New game state",
                GH_ParamAccess.list);

            // #3
            unit.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Number(),
                "Reward",
                "R",
                "Game state reward",
                GH_ParamAccess.item);

            // #4
            unit.RegisterInputParam(
               new Grasshopper.Kernel.Parameters.Param_Boolean(),
               "Done",
               "D",
               "did the last aciton end the game?",
               GH_ParamAccess.item);

            GH_ExtendableMenu e_transition = new GH_ExtendableMenu(0, "Extendable Menu");
            e_transition.Name = "Transition";
            e_transition.Expand();
            unit.AddMenu(e_transition);
            // Only the five transition inputs go into the first menu, and they stay required, so a
            // solve stops unless all of them are supplied.
            for (int i = 0; i <= 4; i++)
            {
                e_transition.RegisterInputPlug(unit.Inputs[i]);
            }


            // #5
            unit.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Boolean(),
                "Train",
                "Train",
                "Train agent?",
                GH_ParamAccess.item);

            // #6
            unit.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Boolean(),
                "Save",
                "Save",
                "Save agent?",
                GH_ParamAccess.item);

            // #7
            unit.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_String(),
                "Name",
                "Name",
                "File name",
                GH_ParamAccess.item);

            // #8
            unit.RegisterInputParam(
               new Grasshopper.Kernel.Parameters.Param_FilePath(),
               "Path",
               "Path",
               "Directory Path to save neural network weights",
               GH_ParamAccess.item);

            // The switches, name and path are optional, so a solve without them just records the
            // transition.
            for (int i = 5; i <= 8; i++)
            {
                unit.Inputs[i].Parameter.Optional = true;
            }

            GH_ExtendableMenu e_train_and_save = new GH_ExtendableMenu(1, "Extendable Menu");
            e_train_and_save.Name = "Train and Save";
            e_train_and_save.Collapse();
            unit.AddMenu(e_train_and_save);
            for (int i = 5; i <= 8; i++)
            {
                e_train_and_save.RegisterInputPlug(unit.Inputs[i]);
            }

            // #9
            unit.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Integer(),
                "Batch Size",
                "Batch",
                "Batch size. Only used when replay memory is reset.",
                GH_ParamAccess.item,
                new GH_Integer(20));

            // #10
            unit.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Integer(),
                "Min size",
                "Min",
                "Minimum memory size. Only used when replay memory is reset.",
                GH_ParamAccess.item,
                new GH_Integer(100));

            // #11
            unit.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Integer(),
                "Max size",
                "Max",
                "Maximum memory size. Only used when replay memory is reset.",
                GH_ParamAccess.item,
                new GH_Integer(10000));

            // #12
            unit.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Number(),
                "Discount Factor",
                "Disc",
                "Discount Factor. ",
                GH_ParamAccess.item,
                new GH_Number(0.99));

            // #13
            unit.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Number(),
                "Learning Rate",
                "LR",
                "Learning Rate",
                GH_ParamAccess.item,
                new GH_Number(0.01));

            // #14
            unit.RegisterInputParam(
               new Grasshopper.Kernel.Parameters.Param_Integer(),
               "Epochs",
               "Epochs",
               "Epochs in training process",
               GH_ParamAccess.item,
               new GH_Integer(1));

            // #15
            unit.RegisterInputParam(
               new Grasshopper.Kernel.Parameters.Param_Integer(),
               "Update target",
               "Target",
               "Update period of target network",
               GH_ParamAccess.item,
               new GH_Integer(25));

            // The hyperparameter inputs are optional and carry defaults; the three sizing values
            // matter only when the memory is first built.
            for (int i = 9; i <= 15; i++)
            {
                unit.Inputs[i].Parameter.Optional = true;
            }

            GH_ExtendableMenu e_hyperparams = new GH_ExtendableMenu(2, "Extendable Menu");
            e_hyperparams.Name = "Hyperparameters";
            e_hyperparams.Collapse();
            unit.AddMenu(e_hyperparams);
            for (int i = 9; i <= 15; i++)
            {
                e_hyperparams.RegisterInputPlug(unit.Inputs[i]);
            }
        }

        protected override void SolveInstance(IGH_DataAccess DA, EvaluationUnit unit)
        {
            GH_Pug pug = new GH_Pug();
            // Data indices here run one above the # numbers in RegisterEvaluationUnits because the
            // Agent input sits at index 0: index 10 is Batch Size (#9), 11 is Min size and 12 is
            // Max size.
            if (!DA.GetData(0, ref pug)) return;
            // as yields null for a value of any other type, which is then treated like a missing
            // agent.
            DQNAgent_OLD agent = pug.Value as DQNAgent_OLD;

            // Memory is built once per agent: New is cleared right after, so this branch runs only
            // on the first solve that sees that agent.
            if (agent != null && agent.New)
            {
                int batch = 100;
                DA.GetData(10, ref batch);

                int min = 20;
                DA.GetData(11, ref min);

                int max = 10000;
                DA.GetData(12, ref max);

                // The three values are passed to the ReplayMemory_OLD constructor in the order
                // min, max, batch.
                agent.ReplayMemory = new ReplayMemory_OLD(min, max, batch);
                agent.New = false;
            }
            else if (agent==null||agent.ReplayMemory==null)
            {
                // An agent that is not new but has no memory cannot store transitions, so the
                // solve ends without output.
                return;
            }

            // state
            List<double> states = new List<double>();
            // Any missing transition input ends the solve before anything is stored or output.
            if (!DA.GetDataList(1, states)) return;

            // action
            int action = 0; 
            if (!DA.GetData(2, ref action)) return;            
            // new state
            List<double> new_states = new List<double>();
            if (!DA.GetDataList(3, new_states)) return;

            double reward = 0; 
            if (!DA.GetData(4, ref reward)) return;

            bool done = false;
            if (!DA.GetData(5, ref done)) return;

            // Both state lists are narrowed from double to float before the transition is built.
            float[] state_values = states.Select(x => (float)x).ToArray();
            float[] new_state_values = new_states.Select(x => (float)x).ToArray();

            // Update Replay Memory
            Transition_OLD t = new Transition_OLD(
                current_state: state_values,
                new_state: new_state_values,
                action: action,
                reward: reward,
                done: done);
            // The transition is stored on every solve that gets this far, whether or not training
            // follows.
            agent.ReplayMemory.Update(t);

            bool train = false;
            DA.GetData(6, ref train);
            // Training happens only on the step that ends an episode, so with Train on the agent
            // learns once per episode rather than on every step.
            if (train && done)
            {
                double discount = 0.99;
                // Each hyperparameter is copied onto the agent just before training, so changed
                // inputs take effect at the next episode end.
                DA.GetData(13, ref discount);
                agent.Discount = discount;

                double lr = 0.01;
                // The networks are recompiled only when a learning rate is read, which gives both
                // of them a fresh Adam optimizer.
                if (DA.GetData(14, ref lr))
                {
                    agent.CompileModel((float)lr);
                }

                int epochs = 1;
                DA.GetData(15, ref epochs);
                agent.Epochs = epochs;

                int update = 25;
                DA.GetData(16, ref update);
                agent.UpdateTargetEvery = update;

                // train deep q network with batch data
                Transition_OLD[] batch = agent.ReplayMemory.GetBatch();
                // A null batch skips training and leaves TrainingCounter unchanged, so the counter
                // counts only Train calls that actually ran.
                if (batch != null)
                {
                    agent.Train(batch);
                    agent.TrainingCounter++;
                }
            }

            bool save = false;
            // Saving needs Save set to true plus both Path and Name; if either is missing, a
            // warning is shown and the agent is still output.
            if (DA.GetData(7, ref save))
            {
                if (save)
                {
                    string path = "";
                    string file_name = "";
                    if (DA.GetData(9, ref path) &&
                        DA.GetData(8, ref file_name))
                    {
                        // The file name joins path, "//", name and ".hd5", so path runs with name
                        // cart gives runs//cart.hd5; Save writes only the learning network's
                        // weights.
                        agent.Save(path + "//" + file_name + ".hd5");
                    }
                    else
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Some parameters missing to save file.");
                    }
                }
            }

            DA.SetData(0, agent);
        }
        #endregion

        #region Properties
        protected override System.Drawing.Bitmap Icon => Properties.Resources.Plugin_Symbols_222_2;
        public override Guid ComponentGuid => new Guid("0c3f18fc-4652-4551-9832-b07518b7124e");
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        #endregion
    }

}
