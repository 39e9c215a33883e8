/*
 * Lets the node editor build a fully connected layer from a parent and a unit count. Setup
 * registers the parent and size, then an optional activation in its own menu, then kernel and bias
 * initializers, each followed by a values list, in a second menu. SolveInstance requires the
 * parent and size. It resolves the activation and both initializers through Layer_GUI helpers,
 * using the input indices fixed in Setup, and emits a DenseLayer.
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

    public class LayerDense_GUI : SubComponent
    {
        public override string name()
        {
            return "Dense Layer";
        }

        public override string display_name()
        {
            return "Dense";
        }

        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit u = new EvaluationUnit(name(), display_name(), "Construct dense layer.");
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
            // Size is input 1, read as a single integer and required.
            unit.RegisterInputParam(new Param_Integer(), "Size", "S", "Number of units of dense layer.", GH_ParamAccess.item);
            unit.RegisterOutputParam(new Param_Pug(), "Layer", "L", "Dense Layer");
            unit.RegisterInputParam(new Param_Integer(), "Activator", "Activator", HelperLibrary.DescriptionTypes(typeof(ActivationType)), GH_ParamAccess.item);
            // The activation is input 2 because only two inputs precede it. The output registered
            // above does not count toward input indices.
            unit.Inputs[2].EnumInput = HelperLibrary.ListTypes(typeof(ActivationType));
            unit.Inputs[2].Parameter.Optional = true;
            GH_ExtendableMenu activator = new GH_ExtendableMenu(0, "Extendable Menu");
            activator.Name = "Activation";
            activator.Collapse();
            unit.AddMenu(activator);
            // The loop runs once and moves input 2 into the Activation menu, which starts
            // collapsed.
            for (int i = 2; i <= 2; i++)
            {
                activator.RegisterInputPlug(unit.Inputs[i]);
            }
            unit.RegisterInputParam(new Param_Integer(), "Kernel initializer", "Kernel", HelperLibrary.DescriptionTypes(typeof(InitializerType)), GH_ParamAccess.item);
            unit.Inputs[3].EnumInput = HelperLibrary.ListTypes(typeof(InitializerType));
            unit.Inputs[3].Parameter.Optional = true;
            // Each initializer type is followed by its optional values list. That puts the kernel
            // pair at indices 3 and 4 and the bias pair at 5 and 6.
            unit.RegisterInputParam(new Param_Number(), "Values", "Values", Layer.GetInitializersDefaultValues(), GH_ParamAccess.list);
            unit.Inputs[4].Parameter.Optional = true;
            unit.RegisterInputParam(new Param_Integer(), "Bias initializer", "Bias", HelperLibrary.DescriptionTypes(typeof(InitializerType)), GH_ParamAccess.item);
            unit.Inputs[5].EnumInput = HelperLibrary.ListTypes(typeof(InitializerType));
            unit.Inputs[5].Parameter.Optional = true;
            unit.RegisterInputParam(new Param_Number(), "Values", "Values", Layer.GetInitializersDefaultValues(), GH_ParamAccess.list);
            unit.Inputs[6].Parameter.Optional = true;
            GH_ExtendableMenu initializer = new GH_ExtendableMenu(0, "Extendable Menu");
            initializer.Name = "Initializers";
            initializer.Collapse();
            unit.AddMenu(initializer);
            // Inputs 3 through 6 are gathered into the collapsed Initializers menu.
            for (int i = 3; i <= 6; i++)
            {
                initializer.RegisterInputPlug(unit.Inputs[i]);
            }
        }

        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = "";
            level = GH_RuntimeMessageLevel.Warning;
            int size = 0;
            // If no parent is found the size is never read. Either failure is reported as an Error
            // and no layer is produced.
            if (!Layer_GUI.GetParent(DA, out Layer parent, out List<Layer> upstream) || !DA.GetData(1, ref size))
            {
                msg = "Check input values. ";
                level = GH_RuntimeMessageLevel.Error;
                return;
            }

            // Index 2 is the activation input registered in Setup.
            ActivationType activation = Layer_GUI.GetActivationType(DA, 2);
            // Only the type indices 3 and 5 are passed here; each values list sits at the next
            // index. msg is passed by ref, so any text the helper adds is reported at Warning
            // level, since level is not raised on this path.
            var kernel_initializer = Layer_GUI.GetInitializer(DA, 3, ref msg);
            var bias_initializer = Layer_GUI.GetInitializer(DA, 5, ref msg);
            // The activation is passed twice: once as the object built by Layer.GetActivation and
            // once as the enum value it came from.
            DA.SetData(0, new DenseLayer(parent.ID, size, upstream, Layer.GetActivation(activation), activation, kernel_initializer, bias_initializer));
        }
    }
}
