/*
 * Switcher sub-component that builds one bamboo culm element from four integer inputs, d0, d1, t0
 * and t1, and a list of node integers. registerEvaluationUnits registers a unit under the name
 * Bamboo, and Setup then gives that unit its parameters. SolveInstance reads the parameters back
 * by position and outputs a Culm.
 */
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;

using Pug.Material_Circularity;
using Pug.UIWidgets;
using Pug.Utilities;

namespace Pug.GUI
{
    public class DefineElementBamboo_GUI : SubComponent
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

        /// <summary>
        /// The input order here fixes the indices SolveInstance reads: 0 to 3 are the single
        /// integers in the order d0, d1, t0, t1, and 4 is the node list. Reordering one side
        /// without the other mixes up the values.
        /// </summary>
        protected void Setup(EvaluationUnit unit)
        {
            unit.RegisterInputParam(new Param_Integer(), "d0", "d0", "d0", GH_ParamAccess.item);
            unit.RegisterInputParam(new Param_Integer(), "d1", "d1", "d1", GH_ParamAccess.item);
            unit.RegisterInputParam(new Param_Integer(), "t0", "t0", "t0", GH_ParamAccess.item);
            unit.RegisterInputParam(new Param_Integer(), "t1", "t1", "t1", GH_ParamAccess.item);
            unit.RegisterInputParam(new Param_Integer(), "nodes", "nodes", "nodes", GH_ParamAccess.list);

            unit.RegisterOutputParam(new Param_Pug(), "Element", "E", "Bamboo element.");
        }

        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = "";
            level = GH_RuntimeMessageLevel.Blank;
            int d0 = 0, d1 = 0, t0 = 0, t1 = 0;
            List<int> nodes = new List<int>();
            // Any input that can't be read ends the solve with no output, with msg left empty and
            // level left Blank, so there is nothing to report.
            if (!DA.GetData(0, ref d0)) return;
            if (!DA.GetData(1, ref d1)) return;
            if (!DA.GetData(2, ref t0)) return;
            if (!DA.GetData(3, ref t1)) return;
            if (!DA.GetDataList(4, nodes)) return;

            // Create Stock's Bamboo unit numbers the culms, so the id is set there.
            DA.SetData(0, new Culm(0, d0, d1, t0, t1, nodes));
        }
    }
}
