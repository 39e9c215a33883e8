/*
 * Switcher component that finds valid stock elements for part of a structure, with one unit for
 * steel and one for bamboo. Registering evaluation units fills the sub-component list and has each
 * sub-component register its unit. Solving looks up the sub-component whose name matches the
 * active unit and lets it read inputs and set outputs. The component has no fixed parameters of
 * its own.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;

using Pug.Material_Circularity;


namespace Pug.GUI
{
    public class ValidElements_GUI : UIWidgets.GH_SwitcherComponent
    {
        public override string UnitMenuName
        {
            get { return "Type of Component"; }
        }

        /// <summary>
        /// This requires the list to be filled already; the steel sub-component, added first,
        /// supplies the default unit name.
        /// </summary>
        protected override string DefaultEvaluationUnit => subcomponents_[0].name();

        List<UIWidgets.SubComponent> subcomponents_ = new List<UIWidgets.SubComponent>();

        public ValidElements_GUI() : base("Valid Elements", "Valid",
                "Get valid elements for a certain part of the structure.",
                "Pug", "5. Circularity")
        {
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
            // The order of these additions decides the default unit and the order in which names
            // are compared when solving.
            subcomponents_.Add(new ValidElementsSteel_GUI());
            subcomponents_.Add(new ValidElementsBamboo_GUI());

            foreach (var c in subcomponents_)
            {
                c.registerEvaluationUnits(mngr);
            }
        }

        protected override void SolveInstance(IGH_DataAccess DA, UIWidgets.EvaluationUnit unit)
        {
            // A null unit skips solving entirely, so no outputs are set.
            if (unit != null)
            {
                foreach (UIWidgets.SubComponent c in subcomponents_)
                {
                    // Dispatch depends on each sub-component's name() matching the name of the
                    // unit it registered.
                    if (unit.Name.Equals(c.name()))
                    {
                        string runtime_message; GH_RuntimeMessageLevel runtime_level;
                        c.SolveInstance(DA, out runtime_message, out runtime_level);
                        // A non-empty message is reported at the level the sub-component chose,
                        // with "It may cause errors." appended.
                        if (runtime_message != "")
                        {
                            AddRuntimeMessage(runtime_level, runtime_message + "It may cause errors.");
                        }
                        return;
                    }
                }

                // Only a unit name that matches no sub-component reaches this throw.
                throw new Exception("Invalid sub-component");
            }
        }

        public override GH_Exposure Exposure { get { return GH_Exposure.quarternary; } }

        public override Guid ComponentGuid
        {
            get { return new Guid("9e051a80-2c04-48e7-8aa9-bd2e52380d69"); }
        }
    }
}
