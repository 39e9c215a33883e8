/*
 * Builds a bamboo stock from wrapped culms. It registers one evaluation unit with an element list
 * input and a stock output. When the parent switcher calls SolveInstance, it unwraps each culm,
 * wraps the list in a Stock_Bamboo and numbers the stock's culms by position before output.
 */
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Pug.Utilities;
using Pug.UIWidgets;
using Pug.Material_Circularity;
using Pug.Properties;

namespace Pug.GUI
{
    public class CreateStockBamboo_GUI : SubComponent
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
            EvaluationUnit unit = new EvaluationUnit(name(),
              display_name(),
              "Create Stock.",
              null);

            unit.Icon = Resources.Plugin_Symbols_222_14;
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
        }

        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = "";
            // An empty msg tells the parent switcher to add no runtime message, and nothing here
            // ever sets one.
            level = GH_RuntimeMessageLevel.Blank;
            List<GH_Pug> pugs = new List<GH_Pug>();
            if (!DA.GetDataList(0, pugs)) return;
            // Each item must hold a Culm; any other value makes the cast throw
            // InvalidCastException.
            List<Culm> culms = pugs.Select(p => (Culm)p.Value).ToList();

            // The stock holds copies, so numbering them leaves the culms received unchanged.
            Stock_Bamboo stock = new Stock_Bamboo(culms);
            // IDs follow stock order from zero, e.g. three culms get 0, 1 and 2.
            for (int i = 0; i < stock.Culms.Count; i++)
            {
                stock.Culms[i].ID = i;
            }
            DA.SetData(0, stock);
        }
    }
}
