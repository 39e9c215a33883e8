/*
 * Lets the node editor build a batch normalization layer from a parent layer and a momentum value.
 * registerEvaluationUnits registers one unit and calls Setup to give it a parent input, a momentum
 * input and a layer output. SolveInstance then reads those inputs by their registration index and
 * emits the new layer, or reports the problem through msg and level.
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

    public class LayerBatchNormalization_GUI : SubComponent
    {
        public override string name()
        {
            return "Batch Normalization Layer";
        }

        public override string display_name()
        {
            return "BatchNorm";
        }

        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit u = new EvaluationUnit(name(), display_name(), "Construct a LeakyReLU layer.");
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
            // Momentum is input 1, and 0.99 is passed as its default value.
            unit.RegisterInputParam(new Param_Number(), "Momentum", "Momentum", "Momentum.", GH_ParamAccess.item, new GH_Number(0.99));
            unit.RegisterOutputParam(new Param_Pug(), "Layer", "L", "Dense Layer");
        }

        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = "";
            level = GH_RuntimeMessageLevel.Warning;
            double momentum = 0;
            // The || short-circuits, so momentum is read only after a parent was found. Either
            // failure turns the starting Warning into an Error and leaves the output unset.
            if (!Layer_GUI.GetParent(DA, out Layer parent, out List<Layer> upstream) || !DA.GetData(1, ref momentum))
            {
                msg = "Check input values. ";
                level = GH_RuntimeMessageLevel.Error;
                return;
            }

            // The parent is passed by its ID, together with the upstream layers that GetParent
            // returned.
            DA.SetData(0, new BatchNormalizationLayer(parent.ID, momentum, upstream));
        }
    }
}
