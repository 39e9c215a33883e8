/*
 * Builds a steel stock from wrapped Element_Steel objects inside a switcher component. It
 * registers one evaluation unit with an element list input and two outputs, the stock and its
 * cross sections. SolveInstance wraps the elements in a Stock_Steel and reports problems through
 * msg and level, which the parent turns into a runtime message.
 */
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Pug.Utilities;
using Pug.Properties;
using Pug.UIWidgets;
using Pug.Material_Circularity;
using Rhino.Geometry;
using Rhino;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Data;

namespace Pug.GUI
{
    public class CreateStockSteel_GUI : SubComponent
    {
        public override string name()
        {
            return "Steel";
        }

        public override string display_name()
        {
            return "Steel";
        }

        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit unit = new EvaluationUnit(name(), 
                display_name(), 
                "Create Stock.", 
                null);

            unit.Icon = Resources.Plugin_Symbols_222_11;
            mngr.RegisterUnit(unit);
            Setup(unit);
        }

        public override void OnComponentLoaded()
        {
           
        }

        protected void Setup(EvaluationUnit unit)
        {
            unit.RegisterInputParam(new Param_Pug(), "Elements", "E", "Elements that make up the stock.", GH_ParamAccess.list);
            unit.RegisterOutputParam(new Param_Pug(), "Stock", "S", "Stock of building elements.");
            unit.RegisterOutputParam(new Param_String(), "Cross Sections", "CS", "Sorted cross sections of elements stock according to relative weights.");
        }

        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = "";
            level = GH_RuntimeMessageLevel.Blank;
            List<GH_Pug> pugs = new List<GH_Pug>();
            if (!DA.GetDataList(0, pugs)) return;
            // An item that does not hold an Element_Steel makes this cast throw
            // InvalidCastException.
            List<Element_Steel> elements = pugs.Select(p => (Element_Steel)p.Value).ToList();

            Stock_Steel stock = new Stock_Steel(elements);
            // The stock is output before the cross-section check, so it still flows downstream
            // when CroSecs is null.
            DA.SetData(0, stock);
            if (stock.CroSecs == null)
            {
                // The trailing space matters because the parent appends "It may cause errors."
                // directly after msg; the CS output is left unset in this case.
                msg = "A cross section has different weights. ";
                level = GH_RuntimeMessageLevel.Warning;
                return;
            }
            DA.SetDataList(1, stock.CroSecs);
        }
    }
}
