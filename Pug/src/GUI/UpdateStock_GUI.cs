/*
 * Switcher component that hosts the stock update sub-components for steel and bamboo. Registering
 * evaluation units fills the sub-component list and lets each sub-component add its own unit.
 * Solving forwards the data access to whichever sub-component's name matches the active unit. The
 * component declares no fixed parameters, since each unit brings its own inputs and outputs. A
 * non-empty message from the sub-component is reported with a fixed suffix.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;

using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;

using Pug.Material_Circularity;
namespace Pug.GUI
{
    public class UpdateStock_GUI : UIWidgets.GH_SwitcherComponent
    {
        public override string UnitMenuName
        {
            get { return "Type of Component"; }
        }

        /// <summary>
        /// Indexing the list requires RegisterEvaluationUnits to have filled it first; steel is
        /// added first and so becomes the default unit.
        /// </summary>
        protected override string DefaultEvaluationUnit => subcomponents_[0].name();

        List<UIWidgets.SubComponent> subcomponents_ = new List<UIWidgets.SubComponent>();

        public UpdateStock_GUI() : base("Update Stock", "Update",
                "Update stock by using a certain element for the provided structural member.",
                "Pug", "5. Circularity")
        {
            // Hidden switches off the component's viewport preview.
            Hidden = true;
        }

        public override IEnumerable<string> Keywords
        {
            get { return new string[] { "elements", "valid" }; }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
           
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {

        }

        protected override void RegisterEvaluationUnits(UIWidgets.EvaluationUnitManager mngr)
        {
            // The order of these additions fixes the default unit, and dispatch tries the
            // sub-components in this order.
            subcomponents_.Add(new UpdateStockSteel_GUI());
            subcomponents_.Add(new UpdateStockBamboo_GUI());

            foreach (var c in subcomponents_)
            {
                c.registerEvaluationUnits(mngr);
            }
        }

        protected override void SolveInstance(IGH_DataAccess DA, UIWidgets.EvaluationUnit unit)
        {
            // With no active unit, nothing is solved and the outputs stay empty.
            if (unit != null)
            {
                foreach (UIWidgets.SubComponent c in subcomponents_)
                {
                    // Units are matched by their name string, so a sub-component's name() must
                    // equal the name it gave its unit.
                    if (unit.Name.Equals(c.name()))
                    {
                        string runtime_message; GH_RuntimeMessageLevel runtime_level;
                        c.SolveInstance(DA, out runtime_message, out runtime_level);
                        // An empty message means no report. Otherwise a message such as "Bad
                        // input. " is shown as "Bad input. It may cause errors." at the returned
                        // level.
                        if (runtime_message != "")
                        {
                            AddRuntimeMessage(runtime_level, runtime_message + "It may cause errors.");
                        }
                        return;
                    }
                }

                // Reaching this point means no registered sub-component claims the active unit's
                // name.
                throw new Exception("Invalid sub-component");
            }
        }

        public override GH_Exposure Exposure { get { return GH_Exposure.quarternary; } }

        public override Guid ComponentGuid
        {
            get { return new Guid("6020f546-40d8-4214-80cb-1a0d85b9cba8"); }
        }
    }
}
