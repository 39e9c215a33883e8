/*
 * Advances a CartPole environment by one step. It takes an environment object and an integer
 * action, and rejects any action other than 0 or 1. It then calls Step on the environment and
 * outputs the environment, the new state as a list of numbers, the reward and the done flag.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Pug.Environments;
using Pug.Utilities;
using NumSharp;
using Gym.Collections;

namespace Pug.GUI
{
    public class CartPole_Step_GUI : GH_Component
    {
        /// <summary>
        /// Initializes a new instance of the CartPole_Step_GUI class.
        /// </summary>
        public CartPole_Step_GUI() : base("Step", "Step Env",
              "Take a step in CartPole Environment",
              "Pug", "3. Environments")
        {
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Input 0 must carry a CartPoleEnv, because the cast in SolveInstance throws if the
            // wrapper holds any other type.
            pManager.AddParameter(new Param_Pug(), "Env", "E", "Environment object", GH_ParamAccess.item);
            pManager.AddIntegerParameter("Action", "A", "Action integer", GH_ParamAccess.item);
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new Param_Pug(), "Env", "E", "Environment object", GH_ParamAccess.item);
            pManager.AddNumberParameter("New state", "N", "New game state", GH_ParamAccess.list);
            pManager.AddNumberParameter("Reward", "R", "Game state reward", GH_ParamAccess.item);
            pManager.AddBooleanParameter("Done", "D", "did the last aciton end the game?", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters and 
        /// to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            GH_Pug gh_environment = new GH_Pug();
            // A missing input, an empty wrapper or a wrapper without a value ends the solve with
            // no outputs set.
            if (!DA.GetData(0, ref gh_environment)) { return; }
            if (gh_environment == null) { return; }
            if (gh_environment.Value == null) { return; }
            CartPoleEnv my_env = (CartPoleEnv)gh_environment.Value;

            int action = 0;
            if (!DA.GetData(1, ref action)) { return; }

            // Only 0 and 1 pass. For example, an action of 2 or -1 reports an error and returns
            // before Step is called, so the environment is not advanced.
            if (action < 0 || action > 1)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "action has to be between 0 and 1");
                return;
            }

            // Step returns a four-part tuple, and the fourth part is discarded.
            var (new_state, reward, done, _) = my_env.Step(action);

            List<double> new_state_list = numSharpNDArray_to_list(new_state);

            DA.SetData(0, my_env);
            DA.SetDataList(1, new_state_list);
            DA.SetData(2, reward);
            DA.SetData(3, done);
        }
        /// <summary>
        /// Copies an NDArray element by element into a list of doubles, turning each element into
        /// its text and parsing it with Helper.string_to_float.
        /// </summary>
        List<double> numSharpNDArray_to_list(NDArray numSharp_input)
        {

            List<double> ret = new List<double>();
            // Using <= with size - 1 visits indices 0 to size - 1, and a size of 0 gives an empty
            // list.
            for (int i = 0; i <= numSharp_input.size - 1; i++)

            {
                double x = Helper.string_to_float(numSharp_input[i].ToString());
                ret.Add(x);
            }

            return ret;
        }


        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.Plugin_Symbols_222_5;
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("2b1fe6bd-0a20-428b-9bbd-1003a12be8bf"); }
        }
    }
}
