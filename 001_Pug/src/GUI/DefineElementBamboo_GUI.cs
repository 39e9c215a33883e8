using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.Kernel.Expressions;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;

using Pug.Material_Circularity;
using Pug.UIWidgets;
using Pug.Utilities;

namespace Pug.GUI
{
    public class DefineElementBamboo_GUI : Pug.UIWidgets.SubComponent
    {
        public override string name()
        {
            return "Bamboo";
        }

        public override string display_name()
        {
            return "Bamboo";
        }

        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit unit = new EvaluationUnit(name(), display_name(), "Define Element.");
            unit.Icon = Properties.Resources.Plugin_Symbols_222_15;
            mngr.RegisterUnit(unit);

            Setup(unit);
        }

        public override void OnComponentLoaded()
        {
        }

        protected void Setup(EvaluationUnit unit)
        {
            unit.RegisterInputParam(new Param_Integer(), "d0", "d0", "d0", GH_ParamAccess.item);
            unit.RegisterInputParam(new Param_Integer(), "d1", "d1", "d1", GH_ParamAccess.item);
            unit.RegisterInputParam(new Param_Integer(), "t0", "t0", "t0", GH_ParamAccess.item);
            unit.RegisterInputParam(new Param_Integer(), "t1", "t1", "t1", GH_ParamAccess.item);
            unit.RegisterInputParam(new Param_Integer(), "nodes", "nodes", "nodes", GH_ParamAccess.list);

            unit.RegisterOutputParam(new Param_Pug(), "Element", "E", "Bamboo element.");
        }
    }
}
