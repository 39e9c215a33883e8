/*
 * Supplies the Regression unit of the prediction component. It takes an agent, a data tensor and
 * an optional weights path, and outputs the predicted values. It shares the helper in
 * PredictData_GUI, which loads weights from a given path into a copy of the agent. The parent
 * routes to this unit by the string name() returns.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Pug.Agents;
using Pug.UIWidgets;
using Pug.Utilities;
using System.Linq;
using System.Drawing;
using Pug.Properties;
using Pug.Neural_Networks;

namespace Pug.GUI
{
    public class PredictDataRegression_GUI : SubComponent
    {
        public override string name()
        {
            // The parent matches the selected unit's Name against this string, and
            // registerEvaluationUnits names the unit with it.
            return "Regression";
        }  //the name that the button will have on the context menu
        public override string display_name()
        {
            return "Regression";
        } //the name that the button will have on the unit type manager

        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit unit = new EvaluationUnit(name(), display_name(), "Regression.");
            unit.Icon = Resources.Ohne_Titel_10_2;    //another option is set a specific icon for the contextMenu; 16x16 pixels

            mngr.RegisterUnit(unit);
            Setup(unit);
        }

        public override void OnComponentLoaded()
        {
        }

        protected void Setup(EvaluationUnit unit)
        {
            //Inputs
            unit.RegisterInputParam(new Param_Pug() { },
                                    "Agent",
                                    "Agent",
                                    "Agent with trained Neural Network.",
                                    GH_ParamAccess.item
                                    );
            unit.RegisterInputParam(new Param_Pug() { },
                                    "X",
                                    "X",
                                    "Input data tensor.",
                                    GH_ParamAccess.item
                                    );
            unit.RegisterOutputParam(new Param_Number() { },
                                     "Values",
                                     "Val",
                                     "Predicted values."
                                     );
            // As the third input registered, this is index 2, where GetAgent looks for the path.
            unit.RegisterInputParam(new Param_FilePath() { },
                                    "Path",
                                    "Path",
                                    "File Path to load neural network weights",
                                    GH_ParamAccess.item
                                    );
            unit.Inputs[2].Parameter.Optional = true; // optional;

            //Extendable Menu Section
            GH_ExtendableMenu ex = new GH_ExtendableMenu(0, "Extendable Menu");
            ex.Name = "Load";
            ex.Collapse();
            unit.AddMenu(ex);

            for (int i = 2; i <= 2; i++)
            {
                ex.RegisterInputPlug(unit.Inputs[i]);
            }
        }

        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = "";
            level = GH_RuntimeMessageLevel.Warning;
            // Fails when the agent is missing or not a RegressionAgent, or the tensor is missing.
            // The parent appends its own sentence to this message.
            if (!PredictData_GUI.GetAgent(DA, other => new RegressionAgent(other), out RegressionAgent agent, out Tensor x))
            {
                msg = "Check input values. ";
                level = GH_RuntimeMessageLevel.Error;
                return;
            }

            // The prediction is flattened into one float array and widened to doubles. All
            // samples' values come out in a single list with no per-sample grouping.
            DA.SetDataList(0, agent.Predict(x).ToArray<float>().Select(v => (double)v));
        }
    }
}
