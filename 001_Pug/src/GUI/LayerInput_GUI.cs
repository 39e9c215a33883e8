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

    public class LayerInput_GUI : SubComponent
    {
        public override string name()
        {
            return "Input Layer";
        }

        public override string display_name()
        {
            return "Input";
        }

        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit u = new EvaluationUnit(name(), display_name(), "Construct input layer.");
            u.Icon = Resources.Keras_Layer;
            mngr.RegisterUnit(u);
            Setup(u);
        }

        public override void OnComponentLoaded()
        {
        }

        protected void Setup(EvaluationUnit unit)
        {
            unit.RegisterInputParam(new Param_Integer(), "Shape", "S", "Input shape.", GH_ParamAccess.list);
            unit.RegisterOutputParam(new Param_Pug(), "Layer", "L", "Input Layer");
        }
    }
}
