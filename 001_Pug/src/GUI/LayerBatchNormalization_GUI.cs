namespace Pug.GUI
{
    using Grasshopper.Kernel;
    using Grasshopper.Kernel.Parameters;
    using Grasshopper.Kernel.Types;
    using Pug.UIWidgets;
    using Pug;
    using Pug.Neural_Networks;
    using Pug.Properties;
    using Pug.Utilities;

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
            unit.RegisterInputParam(new Param_Number(), "Momentum", "Momentum", "Momentum.", GH_ParamAccess.item, new GH_Number(0.99));
            unit.RegisterOutputParam(new Param_Pug(), "Layer", "L", "Dense Layer");
        }
    }
}
