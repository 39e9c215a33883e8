/*
 * Lets the node editor build a dropout layer under a parent layer. Setup registers a required
 * parent and an optional rate. SolveInstance fails with an Error only when the parent cannot be
 * resolved, and otherwise emits a DropoutLayer built with the rate that was read.
 */
namespace Pug.GUI
{
    using System.Collections.Generic;
    using Grasshopper.Kernel;
    using Grasshopper.Kernel.Parameters;
    using Grasshopper.Kernel.Types;
    using global::Pug.UIWidgets;
    using global::Pug;
    using global::Pug.Neural_Networks;
    using global::Pug.Properties;
    using global::Pug.Utilities;

    public class LayerDropout_GUI : SubComponent
    {
        public override string name()
        {
            return "Dropout Layer";
        }

        public override string display_name()
        {
            return "Dropout";
        }

        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit u = new EvaluationUnit(name(), display_name(), "Construct a dropout layer.");
            u.Icon = Resources.Keras_Layer;
            mngr.RegisterUnit(u);
            Setup(u);
        }

        public override void OnComponentLoaded()
        {
        }

        protected void Setup(EvaluationUnit unit)
        {
            unit.RegisterInputParam(new Param_Pug(), "Parent ", "P", "Parent layer.", GH_ParamAccess.item);
            unit.RegisterInputParam(new Param_Number(), "Rate", "R", "Dropout rate.", GH_ParamAccess.item);
            // The rate is optional, unlike most of this component's siblings, so a parent alone is
            // enough to build the layer.
            unit.Inputs[1].Parameter.Optional = true;
            unit.RegisterOutputParam(new Param_Pug(), "Layer", "L", "Dense Layer");
        }

        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = "";
            level = GH_RuntimeMessageLevel.Warning;
            // Only the parent is checked. A missing rate is not an error.
            if (!Layer_GUI.GetParent(DA, out Layer parent, out List<Layer> upstream))
            {
                msg = "Check input values. ";
                level = GH_RuntimeMessageLevel.Error;
                return;
            }

            // Without a rate nothing is dropped.
            double rate = 0;
            // The return value is ignored on purpose; when input 1 is empty, rate keeps its
            // initial 0.
            DA.GetData(1, ref rate);
            // The layer links to its parent by ID and keeps the upstream list from GetParent.
            DA.SetData(0, new DropoutLayer(parent.ID, rate, upstream));
        }
    }
}
