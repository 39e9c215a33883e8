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

    public class LayerUpSampling2D_GUI : SubComponent
    {
        public override string name()
        {
            return "UpSampling2D Layer";
        }

        public override string display_name()
        {
            return "UpSampling2D";
        }

        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit u = new EvaluationUnit(name(), display_name(), "Construct an UpSampling2D layer.");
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
            unit.RegisterOutputParam(new Param_Pug(), "Layer", "L", "Dense Layer");
        }
    }
}
