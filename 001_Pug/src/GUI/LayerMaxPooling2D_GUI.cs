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

    public class LayerMaxPooling2D_GUI : SubComponent
    {
        public override string name()
        {
            return "MaxPooling2D Layer";
        }

        public override string display_name()
        {
            return "MaxPooling2D";
        }

        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit u = new EvaluationUnit(name(), display_name(), "Construct a MaxPooling2D layer.");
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
            unit.RegisterInputParam(new Param_Integer(), "Pool size", "S", "Pool size.", GH_ParamAccess.list);
            unit.RegisterInputParam(new Param_Integer(), "Stride", "Str", "Stride size.", GH_ParamAccess.list);
            unit.RegisterInputParam(new Param_Integer(), "Padding", "P", HelperLibrary.DescriptionTypes(typeof(PaddingType)), GH_ParamAccess.item);
            unit.Inputs[3].EnumInput = HelperLibrary.ListTypes(typeof(PaddingType));
            unit.Inputs[3].Parameter.Optional = true;
            unit.RegisterOutputParam(new Param_Pug(), "Layer", "L", "Dense Layer");
        }
    }
}
