/*
 * Switcher sub-component that builds a steel stock element from a cross-section name, a material
 * name, a length and an optional relative weight. The unit is registered under the name Steel,
 * Setup gives it four inputs and one output, and SolveInstance reads them by position into an
 * Element_Steel.
 */
using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;

using Pug.Material_Circularity;
using Pug.UIWidgets;
using Pug.Utilities;



namespace Pug.GUI
{
    public class DefineElementSteel_GUI : SubComponent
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
            EvaluationUnit unit = new EvaluationUnit(name(), display_name(), "Define Element.");
            unit.Icon = Properties.Resources.Plugin_Symbols_222_12;
            mngr.RegisterUnit(unit);

            Setup(unit);
        }

        public override void OnComponentLoaded()
        {
        }

        protected void Setup(EvaluationUnit unit)
        {
            unit.RegisterInputParam(new Param_String(), "Cross Ssection", "CS", "Cross Section.", GH_ParamAccess.item);
            unit.RegisterInputParam(new Param_String(), "Material", "M", "Material.", GH_ParamAccess.item);
            unit.RegisterInputParam(new Param_Number(), "Length", "L", "Element length.", GH_ParamAccess.item);
            unit.RegisterInputParam(new Param_Number(), "Weight", "W", "Relative weights to sort the cross sections, such as kgCO2/m or kg/m.", GH_ParamAccess.item);
            // Marks Weight, at index 3, as optional, so the unit still solves when Weight is left
            // unconnected.
            unit.Inputs[3].Parameter.Optional = true;

            unit.RegisterOutputParam(new Param_Pug(), "Element", "E", "Steel element.");
        }

        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = "";
            level = GH_RuntimeMessageLevel.Blank;
            string crosec = "";
            string material = "";
            double length = 0;
            double weight = 0;
            // Cross section, material and length are required, and a missing one ends the solve
            // without output. The constructor below takes material before cross section, the
            // reverse of the input order.
            if (!DA.GetData(0, ref crosec)) return;
            if (!DA.GetData(1, ref material)) return;
            if (!DA.GetData(2, ref length)) return;

            // The GetData call on the optional weight both reads it and chooses the constructor.
            // When the read succeeds, the weight goes to the four-argument constructor; otherwise
            // the three-argument one is used.
            DA.SetData(0, DA.GetData(3, ref weight) ? new Element_Steel(material, crosec, length, weight) : new Element_Steel(material, crosec, length));
        }
    }
}
