using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Pug.Agents;
using Pug.UIWidgets;
using Pug.Utilities;
using System.Drawing;
using Pug.Properties;



namespace Pug.GUI
{
    public class PredictDataClassification_GUI : SubComponent
    {
        public override string name()
        {
            return "Classification";
        }  //the name that the button will have on the context menu
        public override string display_name()
        {
            return "Classification";
        } //the name that the button will have on the unit type manager

        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit unit3d = new EvaluationUnit(name(), display_name(), "Classification.");
            unit3d.Icon = Resources.Ohne_Titel_10_4;    //another option is set a specific icon for the contextMenu; 16x16 pixels

            mngr.RegisterUnit(unit3d);
            Setup(unit3d);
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
            unit.RegisterOutputParam(new Param_String() { },
                                     "YPred",
                                     "YPred",
                                     "Predicted data."
                                     );
            unit.RegisterOutputParam(new Param_Number() { },
                                     "Probability",
                                     "Prob",
                                     "Probability for each possible label to be the right one."
                                     );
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
    }
}
