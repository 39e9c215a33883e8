using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Pug.UIWidgets;
using Pug.Utilities;

namespace Pug.GUI
{
    public class PredictData_GUI : GH_SwitcherComponent
    {
        public override string UnitMenuName { get { return "Type of Component"; } }
        protected override string DefaultEvaluationUnit { get { return subcomponents_[0].name(); } }
        private List<SubComponent> subcomponents_ = new List<SubComponent>();
        /// <summary>
        /// Initializes a new instance of the PredictData_GUI class.
        /// </summary>
        public PredictData_GUI()
          : base("SL Predict Data", "Predict",
              "Predict data with a trained neural network.",
              "Pug", "2. Agents")
        {
            Hidden = true;

        }

        public override IEnumerable<string> Keywords{ get { return new string[] { "tensor", "construct" }; } }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {


        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {

        }

        protected override void RegisterEvaluationUnits(EvaluationUnitManager mngr)
        {
            subcomponents_.Add(new PredictDataClassification_GUI());
            subcomponents_.Add(new PredictDataRegression_GUI());

            foreach (SubComponent sb in subcomponents_)
            {
                sb.registerEvaluationUnits(mngr);
            }
        }

        protected override void SolveInstance(IGH_DataAccess DA, EvaluationUnit unit)
        {
            if (unit != null)
            {
                foreach (SubComponent sb in subcomponents_)
                {
                    if (unit.Name.Equals(sb.name()))
                    {
                        string message;
                        GH_RuntimeMessageLevel level;
                        sb.SolveInstance(DA, out message, out level);
                        if (message != "")
                        {
                            this.AddRuntimeMessage(level, message + "It may cause errors.");
                        }
                        return;
                    }
                }
                throw new Exception("Invalid sub-component");
            }
        }

        /// <summary>
        /// Reads a unit's agent and input tensor. Weights from a given path load into a copy of
        /// the agent: the agent received is shared with other components.
        /// </summary>
        internal static bool GetAgent<T>(IGH_DataAccess DA, Func<T, T> copy, out T agent, out Neural_Networks.Tensor x) where T : Agents.Agent
        {
            GH_Pug agent_pug = new GH_Pug();
            GH_Pug x_pug = new GH_Pug();
            agent = DA.GetData(0, ref agent_pug) ? agent_pug.Value as T : null;
            x = DA.GetData(1, ref x_pug) ? x_pug.Value as Neural_Networks.Tensor : null;
            if (agent == null || x == null)
                return false;

            string path = "";
            if (DA.GetData(2, ref path))
            {
                agent = copy(agent);
                agent.Load(path);
            }
            return true;
        }

        /// <summary>
        /// The Exposure property controls where in the panel a component icon 
        /// will appear. There are seven possible locations (primary to septenary), 
        /// each of which can be combined with the GH_Exposure.obscure flag, which 
        /// ensures the component will only be visible on panel dropdowns.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.primary;

        /// <summary>
        /// Each component must have a unique Guid to identify it. 
        /// It is vital this Guid doesn't change otherwise old ghx files 
        /// that use the old ID will partially fail during loading.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("b535fe91-3c46-4ef1-82f8-f1ac2037e9ba"); }
        }
    }
}
