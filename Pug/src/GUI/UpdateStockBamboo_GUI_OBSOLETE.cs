/*
 * Switcher sub-component that cuts a bamboo stock element for a structural member. It registers a
 * unit with stock, member and element-index inputs, plus updated-stock and reward outputs. Solving
 * reads the three inputs in order, then passes them to UpdateStockBamboo_GUI.Cut as single-item
 * lists. It outputs the updated stock and the reward, or reports an error when Cut returns null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Grasshopper.Kernel;

using Pug.Agents;
using Pug.Utilities;
using Pug.UIWidgets;
using Pug.Material_Circularity;
namespace Pug.GUI
{
    #region Evaluation Units
    public class UpdateStockBamboo_GUI_OBSOLETE : SubComponent
    {
        #region Methods
        #region Overrides
        public override string name() { return "Bamboo"; }
        public override string display_name() { return "Bamboo"; }
        #endregion

        #region Methods
        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            // Create custom Evaluation Unit (define name, nickname, description, default ports)
            EvaluationUnit unit = new EvaluationUnit(name(), display_name(), "Valid Elements.", null);
            unit.Icon = Properties.Resources.Plugin_Symbols_222_17;
            mngr.RegisterUnit(unit);

            Setup(unit);
        }

        public override void OnComponentLoaded()
        {
        }


        protected void Setup(EvaluationUnit unit)
        {
            unit.RegisterInputParam(
                new Param_Pug(),
                "Stock",
                "S",
                "Stock of building elements.",
                GH_ParamAccess.item);

            unit.RegisterInputParam(
                new Param_Pug(),
                "Member",
                "M",
                "Bamboo member.",
                GH_ParamAccess.item);

            // The index selects which stock element the member is cut from, and it is passed to
            // Cut unchanged.
            unit.RegisterInputParam(
                 new Grasshopper.Kernel.Parameters.Param_Integer(),
                 "Element index",
                 "N",
                 "Index of bamboo element from stock.",
                 GH_ParamAccess.item);

            // Outputs as Elements
            unit.RegisterOutputParam(
               new Param_Pug(),
               "Stock",
               "S",
               "Updated stock.");

            // The reward is output 1, after the updated stock at output 0.
            unit.RegisterOutputParam(
                new Grasshopper.Kernel.Parameters.Param_Number(),
               "Reward",
               "R",
               "Reward for that particular action.");
        }

        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = "";
            level = GH_RuntimeMessageLevel.Blank;
            GH_Pug pug = new GH_Pug();
            GH_Pug gh_member = new GH_Pug();
            int index = 0;
            // A missing input returns with an empty message and Blank level, so nothing is
            // reported and no output is set.
            if (!DA.GetData(0, ref pug)) return;
            // The casts assume the Pug inputs hold a Stock_Bamboo and a Member respectively.
            Stock_Bamboo stock = (Stock_Bamboo)pug.Value;
            if (!DA.GetData(1, ref gh_member)) return;
            Member member = (Member)gh_member.Value;
            if (!DA.GetData(2, ref index)) return;

            // Cut takes lists of members and indices, so the one member and the one index are each
            // wrapped in a one-item list; the reward comes back through the out parameter.
            Stock_Bamboo updated = UpdateStockBamboo_GUI.Cut(stock, new List<Member> { member }, new List<int> { index }, out double reward);
            // A null stock is treated as the member not fitting the chosen element, and in that
            // case no outputs are set.
            if (updated == null)
            {
                msg = "The member does not fit the element. ";
                level = GH_RuntimeMessageLevel.Error;
                return;
            }
            DA.SetData(0, updated);
            DA.SetData(1, reward);
        }
        #endregion
        #endregion
    }
    #endregion
}
