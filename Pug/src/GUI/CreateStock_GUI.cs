/*
 * Hosts the steel and bamboo stock builders as switchable modes of one component.
 * RegisterEvaluationUnits fills subcomponents_ and lets each sub-component register its unit.
 * SolveInstance then hands the data access to the sub-component whose name equals the active
 * unit's name, and turns any message it returns into a runtime message.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Pug.UIWidgets;

namespace Pug.GUI
{
    public class CreateStock_GUI : GH_SwitcherComponent
    {
        public override string UnitMenuName => "Type of Component";

        /// <summary>
        /// The steel builder is added first, so it is the default mode; reading index 0 needs
        /// RegisterEvaluationUnits to have run.
        /// </summary>
        protected override string DefaultEvaluationUnit => subcomponents_[0].name();

        private List<SubComponent> subcomponents_ = new List<SubComponent>();

        public CreateStock_GUI() : base("Create Stock", "Stock", "Creates a stock of building elements.", "Pug", "5. Circularity")
        {
            Hidden = true;
        }

        public override IEnumerable<string> Keywords => new string[] { "stock", "create" };

        protected override void RegisterInputParams(GH_InputParamManager pManager) { }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager) { }

        protected override void RegisterEvaluationUnits(EvaluationUnitManager mngr)
        {
            subcomponents_.Add(new CreateStockSteel_GUI());
            subcomponents_.Add(new CreateStockBamboo_GUI());

            foreach (SubComponent e in subcomponents_)
            {
                e.registerEvaluationUnits(mngr);
            }
        }

        protected override void SolveInstance(IGH_DataAccess DA, EvaluationUnit unit)
        {
            if (unit != null)
            {
                foreach (SubComponent e in subcomponents_)
                {
                    if (unit.Name.Equals(e.name()))
                    {
                        var msg = string.Empty;
                        GH_RuntimeMessageLevel level;

                        e.SolveInstance(DA, out msg, out level);
                        if (msg != "")
                        {
                            // The steel message ends with ". ", so the result reads "A cross
                            // section has different weights. It may cause errors."
                            AddRuntimeMessage(level, $"{msg}It may cause errors.");
                        }

                        return;
                    }
                }

                // Reached only when no sub-component name matches the unit; a null unit skips
                // dispatch and produces nothing.
                throw new Exception("Invalid sub-component");
            }
        }

        public override GH_Exposure Exposure => GH_Exposure.quarternary;

        public override Guid ComponentGuid
        {
            get { return new Guid("33a5668d-48d4-4417-a9d8-583b0a1d34da"); }
        }
    }
}
