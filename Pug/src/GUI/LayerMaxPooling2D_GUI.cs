/*
 * Lets the node editor build a 2D max pooling layer. Setup registers a parent, pool size and
 * stride lists, and an optional padding choice. SolveInstance requires the first three inputs. It
 * converts the padding integer through Conv2DLayer.GetPadding, the same conversion used for
 * convolution, and emits a MaxPooling2DLayer.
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
            // Pool size and stride are integer lists and, unlike the convolution components, are
            // not marked optional.
            unit.RegisterInputParam(new Param_Integer(), "Pool size", "S", "Pool size.", GH_ParamAccess.list);
            unit.RegisterInputParam(new Param_Integer(), "Stride", "Str", "Stride size.", GH_ParamAccess.list);
            unit.RegisterInputParam(new Param_Integer(), "Padding", "P", HelperLibrary.DescriptionTypes(typeof(PaddingType)), GH_ParamAccess.item);
            // Padding is input 3, and its picker entries come from the PaddingType enum.
            unit.Inputs[3].EnumInput = HelperLibrary.ListTypes(typeof(PaddingType));
            unit.Inputs[3].Parameter.Optional = true;
            unit.RegisterOutputParam(new Param_Pug(), "Layer", "L", "Dense Layer");
        }

        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = "";
            level = GH_RuntimeMessageLevel.Warning;
            List<int> pool_size = new List<int>();
            List<int> strides = new List<int>();
            // The checks run left to right and stop at the first failure: parent, then pool size,
            // then strides. Any failure yields an Error with no output.
            if (!Layer_GUI.GetParent(DA, out Layer parent, out List<Layer> upstream) || !DA.GetDataList(1, pool_size) || !DA.GetDataList(2, strides))
            {
                msg = "Check input values. ";
                level = GH_RuntimeMessageLevel.Error;
                return;
            }

            int padding = 0;
            // The return value is not checked, so an unwired padding input leaves padding at 0.
            DA.GetData(3, ref padding);
            // The integer is cast to PaddingType, and Conv2DLayer.GetPadding turns it into the
            // value the layer takes.
            DA.SetData(0, new MaxPooling2DLayer(parent.ID, pool_size, strides, Conv2DLayer.GetPadding((PaddingType)padding), upstream));
        }
    }
}
