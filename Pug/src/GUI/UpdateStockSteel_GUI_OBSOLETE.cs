using Grasshopper.Kernel;
using Rhino.Geometry;
using Pug.Utilities;
using Pug.UIWidgets;
using Pug.Properties;

namespace Pug.GUI
{
    public class UpdateStockSteel_GUI_OBSOLETE : SubComponent
    {
        public override string name()
        {
            return "Steel";
        }  //the name that the button will have on the context menu
        public override string display_name()
        {
            return "Steel";
        } //the name that the button will have on the unit type manager

        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit unit = new EvaluationUnit(name(), display_name(), "Valid Elements.");
            unit.Icon = Resources.Plugin_Symbols_222_18;    //another option is set a specific icon for the contextMenu; 16x16 pixels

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
                                    "null",
                                    "null",
                                    "null.",
                                    GH_ParamAccess.item
                                    );
            unit.Inputs[0].Parameter.Optional = true;  // Optional parameter

            //Outputs 
            unit.RegisterOutputParam(new Param_Pug() { },
                                    "null",
                                    "null",
                                    "null."
                                    );
        }

        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = "";
            level = GH_RuntimeMessageLevel.Blank;
        }
    }
}
