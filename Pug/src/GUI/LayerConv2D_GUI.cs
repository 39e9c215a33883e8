/*
 * Lets the node editor build a plain 2D convolution layer. Setup fixes the input order: parent,
 * filter count, optional kernel and stride lists, and padding, followed by an activation choice
 * and two initializer type-and-values pairs. Those last five inputs sit in collapsible menus.
 * SolveInstance delegates all reading and layer construction to Layer_GUI.SolveConvolution with
 * the transpose flag off, so that helper works from the indices fixed here.
 */
namespace Pug.GUI
{
    using Grasshopper.Kernel;
    using Grasshopper.Kernel.Parameters;
    using Grasshopper.Kernel.Types;
    using global::Pug.UIWidgets;
    using global::Pug;
    using global::Pug.Neural_Networks;
    using global::Pug.Properties;
    using global::Pug.Utilities;

    public class LayerConv2D_GUI : SubComponent
    {
        public override string name()
        {
            return "Conv2D Layer";
        }

        public override string display_name()
        {
            return "Conv2D";
        }

        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit u = new EvaluationUnit(name(), display_name(), "Construct a conv2D layer.");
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
            unit.RegisterInputParam(new Param_Integer(), "Filters", "F", "Number of units of dense layer.", GH_ParamAccess.item);
            // Kernel and stride take lists of integers rather than single values. Both are
            // optional, so an unwired list does not stop the solve here.
            unit.RegisterInputParam(new Param_Integer(), "Kernel", "K", "Kernel size. 5x5 by default.", GH_ParamAccess.list);
            unit.Inputs[2].Parameter.Optional = true;
            unit.RegisterInputParam(new Param_Integer(), "Stride", "Str", "Stride size. 1x1 by default.", GH_ParamAccess.list);
            unit.Inputs[3].Parameter.Optional = true;
            // The padding choice is stored as an integer. Its picker entries and description are
            // both generated from the PaddingType enum.
            unit.RegisterInputParam(new Param_Integer(), "Padding", "P", HelperLibrary.DescriptionTypes(typeof(PaddingType)), GH_ParamAccess.item);
            unit.Inputs[4].EnumInput = HelperLibrary.ListTypes(typeof(PaddingType));
            unit.Inputs[4].Parameter.Optional = true;
            unit.RegisterOutputParam(new Param_Pug(), "Layer", "L", "Dense Layer");

            // Activation
            unit.RegisterInputParam(new Param_Integer(), "Activator", "Activator", HelperLibrary.DescriptionTypes(typeof(ActivationType)), GH_ParamAccess.item);
            // Input index 5 follows the five earlier inputs. The output registered just above does
            // not shift input numbering.
            unit.Inputs[5].EnumInput = HelperLibrary.ListTypes(typeof(ActivationType));
            unit.Inputs[5].Parameter.Optional = true;
            GH_ExtendableMenu activator = new GH_ExtendableMenu(0, "Extendable Menu");
            activator.Name = "Activation";
            activator.Collapse();
            unit.AddMenu(activator);
            // This single-pass loop places input 5 in the Activation menu, which starts collapsed.
            for (int i = 5; i <= 5; i++)
            {
                activator.RegisterInputPlug(unit.Inputs[i]);
            }

            // Initializers
            unit.RegisterInputParam(new Param_Integer(), "Kernel initializer", "Kernel", HelperLibrary.DescriptionTypes(typeof(InitializerType)), GH_ParamAccess.item);
            unit.Inputs[6].EnumInput = HelperLibrary.ListTypes(typeof(InitializerType));
            unit.Inputs[6].Parameter.Optional = true;
            // The kernel initializer type at index 6 is followed by its values list at 7. The bias
            // pair follows at 8 and 9.
            unit.RegisterInputParam(new Param_Number(), "Values", "Values", Layer.GetInitializersDefaultValues(), GH_ParamAccess.list);
            unit.Inputs[7].Parameter.Optional = true;
            unit.RegisterInputParam(new Param_Integer(), "Bias initializer", "Bias", HelperLibrary.DescriptionTypes(typeof(InitializerType)), GH_ParamAccess.item);
            unit.Inputs[8].EnumInput = HelperLibrary.ListTypes(typeof(InitializerType));
            unit.Inputs[8].Parameter.Optional = true;
            unit.RegisterInputParam(new Param_Number(), "Values", "Values", Layer.GetInitializersDefaultValues(), GH_ParamAccess.list);
            unit.Inputs[9].Parameter.Optional = true;
            GH_ExtendableMenu initializer = new GH_ExtendableMenu(0, "Extendable Menu");
            initializer.Name = "Initializers";
            initializer.Collapse();
            unit.AddMenu(initializer);
            // All four initializer inputs, 6 through 9, go into one collapsed Initializers menu.
            for (int i = 6; i <= 9; i++)
            {
                initializer.RegisterInputPlug(unit.Inputs[i]);
            }
        }

        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            // false selects the ordinary convolution. LayerConv2DTranspose_GUI passes true to the
            // same helper.
            Layer_GUI.SolveConvolution(DA, out msg, out level, false);
        }
    }
}
