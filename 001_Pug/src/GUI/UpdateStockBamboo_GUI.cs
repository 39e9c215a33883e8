using System;
using System.Linq;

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
    public class UpdateStockBamboo_GUI : Pug.UIWidgets.SubComponent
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
            EvaluationUnit unit = new EvaluationUnit(name(), display_name(), "Valid Elements.");
            unit.Icon = Properties.Resources.Plugin_Symbols_222_17;
            mngr.RegisterUnit(unit);

            Setup(unit);
        }

        public override void OnComponentLoaded()
        {
        }

        protected void Setup(EvaluationUnit unit)
        {
            unit.RegisterInputParam(new Param_Pug(), "Stock", "S", "Stock of building elements.", GH_ParamAccess.item);
            unit.RegisterInputParam(new Param_Pug(), "Member", "M", "Bamboo member.", GH_ParamAccess.list);
            unit.RegisterInputParam(new Param_Integer(), "Element index", "N", "Index of bamboo element from stock.", GH_ParamAccess.list);

            unit.RegisterOutputParam(new Param_Pug(), "Stock", "S", "Updated stock.");
            unit.RegisterOutputParam(new Param_Number(), "Reward", "R", "Reward for that particular action.");
        }
    }
}
