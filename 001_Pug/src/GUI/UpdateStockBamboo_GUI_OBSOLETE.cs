using System;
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

            unit.RegisterOutputParam(
                new Grasshopper.Kernel.Parameters.Param_Number(),
               "Reward",
               "R",
               "Reward for that particular action.");
        }
        #endregion
        #endregion
    }
    #endregion
}
