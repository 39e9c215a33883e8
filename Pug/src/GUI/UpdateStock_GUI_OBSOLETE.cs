/*
 * A hidden Grasshopper switcher component for updating stock, which holds two sub-components
 * (UpdateStockSteel_GUI and UpdateStockBamboo_GUI_OBSOLETE). RegisterEvaluationUnits fills the
 * list and lets each sub-component register its own evaluation units. SolveInstance then hands the
 * data access to the sub-component whose name matches the selected unit. Any message that
 * sub-component returns is shown as a runtime message.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Pug.Utilities;
using Pug.UIWidgets;

namespace Pug.GUI
{
    public class UpdateStock_GUI_OBSOLETE : GH_SwitcherComponent
    {
        /// <summary>
        /// Filled only in RegisterEvaluationUnits. Insertion order matters, because index 0
        /// supplies the default unit.
        /// </summary>
        private List<SubComponent> subcomponents_ = new List<SubComponent>();
        public override string UnitMenuName { get { return "Type of Component"; } }
        /// <summary>
        /// Reads index 0, so it throws if it is read while the list is still empty, before
        /// RegisterEvaluationUnits has run.
        /// </summary>
        protected override string DefaultEvaluationUnit { get { return subcomponents_[0].name(); } }

        /// <summary>
        /// Initializes a new instance of the UpdateStock_GUI_OBSOLETE class.
        /// </summary>
        public UpdateStock_GUI_OBSOLETE()
          : base("Update Stock", "Update",
              "Update stock by using a certain element for the provided structural member.",
              "Pug", "5. Circularity")
        {
            // Switches off the viewport preview. Exposure below keeps the component off the
            // toolbar.
            Hidden = true;
        }

        public override IEnumerable<string> Keywords{ get
            { return new string[]{ "elements", "valid"}; } 
        }

        /// <summary>
        /// No fixed parameters are declared here; the sub-components register evaluation units
        /// instead.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
        }

        protected override void RegisterEvaluationUnits(EvaluationUnitManager mngr)
        {
            // Steel comes first and so becomes the default unit.
            subcomponents_.Add(new UpdateStockSteel_GUI());
            subcomponents_.Add(new UpdateStockBamboo_GUI_OBSOLETE());
            foreach (SubComponent sb in subcomponents_)
            {
                sb.registerEvaluationUnits(mngr);
            }
        }

        protected override void SolveInstance(IGH_DataAccess DA, EvaluationUnit unit)
        {
            // With no unit selected the call does nothing, and no outputs are set.
            if (unit != null)
            {
                foreach (SubComponent sb in subcomponents_)
                {
                    // Dispatch is by exact name equality, and the first match wins.
                    if (unit.Name.Equals(sb.name()))
                    {
                        string message;
                        GH_RuntimeMessageLevel level;
                        sb.SolveInstance(DA, out message, out level);
                        // An empty message means success. Otherwise the suffix is appended with no
                        // separator between the two texts.
                        if (message != "")
                        {
                            this.AddRuntimeMessage(level, message + "It may cause errors.");
                        }
                        return;
                    }
                }
                // A selected unit whose name matches no sub-component aborts the solve.
                throw new Exception("Invalid sub-component");
            }
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        public override Guid ComponentGuid
        {
            // This GUID identifies the component in saved definitions, so it must stay fixed.
            get { return new Guid("67cd1d87-812e-4d12-bb8a-05407c19fba4"); }
        }
    }
}
