/*
 * Builds a bamboo member from three integer lists, s, s0 and s1, and lists the indices of the
 * stock's culms that can take it. A culm qualifies when its Check of the member returns at least
 * one entry. The member itself is also output, so it can be passed on together with a chosen
 * index.
 */
using System.Collections.Generic;
using System.Linq;

using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;

using Pug.Material_Circularity;
using Pug.UIWidgets;
using Pug.Utilities;

namespace Pug.GUI
{
    public class ValidElementsBamboo_GUI : SubComponent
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
            unit.Icon = Properties.Resources.Plugin_Symbols_222_13;
            mngr.RegisterUnit(unit);

            Setup(unit);
        }

        public override void OnComponentLoaded()
        {
        }

        protected void Setup(EvaluationUnit unit)
        {
            unit.RegisterInputParam(new Param_Pug(), "Stock", "S", "Stock of building elements.", GH_ParamAccess.item);
            unit.RegisterInputParam(new Param_Integer(), "s", "s", "s", GH_ParamAccess.list);
            unit.RegisterInputParam(new Param_Integer(), "s0", "s0", "s0", GH_ParamAccess.list);
            unit.RegisterInputParam(new Param_Integer(), "s1", "s1", "s1", GH_ParamAccess.list);

            unit.RegisterOutputParam(new Param_Integer(), "Elements", "N", "Possible bamboo elements.");
            unit.RegisterOutputParam(new Param_Pug(), "Member", "M", "Bamboo member.");
        }

        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = "";
            level = GH_RuntimeMessageLevel.Blank;
            GH_Pug pug = new GH_Pug();
            List<int> s = new List<int>();
            List<int> s0 = new List<int>();
            List<int> s1 = new List<int>();
            if (!DA.GetData(0, ref pug)) return;
            // The cast throws if the incoming value is not a Stock_Bamboo.
            Stock_Bamboo stock = (Stock_Bamboo)pug.Value;
            if (!DA.GetDataList(1, s)) return;
            if (!DA.GetDataList(2, s0)) return;
            if (!DA.GetDataList(3, s1)) return;

            // The member's id is fixed at 0.
            Member member = new Member(0, s, s0, s1);
            // Indices follow the stock's culm order. With three culms where only culm 1 passes
            // Check, the output is [1]; if no culm passes, the output is an empty list.
            DA.SetDataList(0, Enumerable.Range(0, stock.Culms.Count).Where(i => stock.Culms[i].Check(member).Count > 0));
            DA.SetData(1, member);
        }
    }
}
