/*
 * Uses stock steel elements for a list of member lengths and outputs the updated stock and a
 * reward. Each member length is paired with the element at the same position in the index list,
 * and that element is shortened on a copy of the stock. The reward adds the share of the element's
 * remaining length that the member takes. A member too long for its element stops the solve with
 * an error and sets no output.
 */
using System;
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
    public class UpdateStockSteel_GUI : SubComponent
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
            EvaluationUnit unit = new EvaluationUnit(name(), display_name(), "Valid Elements.");
            unit.Icon = Properties.Resources.Plugin_Symbols_222_18;
            mngr.RegisterUnit(unit);

            Setup(unit);
        }

        public override void OnComponentLoaded()
        {
        }

        protected void Setup(EvaluationUnit unit)
        {
            unit.RegisterInputParam(new Param_Pug(), "Stock", "S", "Stock of building elements.", GH_ParamAccess.item);
            unit.RegisterInputParam(new Param_Number(), "Length of members", "L", "Steel member.", GH_ParamAccess.list);
            unit.RegisterInputParam(new Param_Integer(), "Element index", "N", "Index of steel element from stock.", GH_ParamAccess.list);

            unit.RegisterOutputParam(new Param_Pug(), "Stock", "S", "Updated stock.");
            unit.RegisterOutputParam(new Param_Number(), "Reward", "R", "Reward for that particular action.");
        }

        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = "";
            level = GH_RuntimeMessageLevel.Blank;
            GH_Pug pug = new GH_Pug();
            List<double> lengths = new List<double>();
            List<int> indices = new List<int>();
            if (!DA.GetData(0, ref pug)) return;
            Stock_Steel stock = (Stock_Steel)pug.Value;
            if (!DA.GetDataList(1, lengths)) return;
            if (!DA.GetDataList(2, indices)) return;

            // The stock received is shared with other components, so its elements are copied.
            Stock_Steel updated = new Stock_Steel(stock.Elements.Select(e => new Element_Steel(e.Material, e.CroSec, e.InitialLength, e.RelativeWeight) { AvailableLength = e.AvailableLength }).ToList());
            double reward = 0;
            for (int i = 0; i < indices.Count; i++)
            {
                Element_Steel element = updated.Elements[indices[i]];
                // Read before Use, so the ratio is taken against the length left before this
                // member.
                double available = element.AvailableLength;
                // Lengths are indexed by the same i as the indices, so the length list needs at
                // least as many entries as the index list.
                if (!element.Use(lengths[i]))
                {
                    msg = "An element is too short for its member. ";
                    level = GH_RuntimeMessageLevel.Error;
                    return;
                }
                // For example, an element with 6 left that serves two members of 3 adds 3/6 = 0.5
                // and then 3/3 = 1.0, for 1.5 in total. A short cut from a long element therefore
                // earns less than one that uses up most of it.
                reward += lengths[i] / available;
            }
            DA.SetData(0, updated);
            DA.SetData(1, reward);
        }
    }
}
