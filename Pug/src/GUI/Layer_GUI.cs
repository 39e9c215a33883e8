/*
 * Gathers eleven layer builders, from Input to UpSampling2D, in one switcher component whose menu
 * picks the active unit. RegisterEvaluationUnits creates the sub-components and lets each one
 * register its unit. SolveInstance then passes the solve to the sub-component whose name matches
 * the chosen unit and reports any message it returns. Static helpers read inputs at fixed
 * positions for layer units: the parent layer and its upstream chain, an activation, initializers,
 * and the whole convolution case for both Conv2D and Conv2DTranspose.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;

using Pug.Neural_Networks;
using Pug.UIWidgets;
using Pug.Utilities;

namespace Pug.GUI
{
    public class Layer_GUI : GH_SwitcherComponent
    {
        public override string UnitMenuName
        {
            get { return "Type of Component"; }
        }

        /// <summary>
        /// Relies on RegisterEvaluationUnits having filled subcomponents_, so the default is the
        /// name of the first one added, the Input layer unit.
        /// </summary>
        protected override string DefaultEvaluationUnit => subcomponents_[0].name();

        List<UIWidgets.SubComponent> subcomponents_ = new List<UIWidgets.SubComponent>();

        public Layer_GUI() : base("Keras Layer", "Keras Layer",
                "Construct a layer for a neural network.",
                "Pug", "1. Neural Networks")
        {
            Hidden = true;
        }

        public override IEnumerable<string> Keywords
        {
            get { return new string[] { "layer", "construct" }; }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
        }

        protected override void RegisterEvaluationUnits(UIWidgets.EvaluationUnitManager mngr)
        {
            // The order of these calls sets the default unit, which is the first one added, and
            // the order in which units are registered in the manager.
            subcomponents_.Add(new LayerInput_GUI());
            subcomponents_.Add(new LayerDense_GUI());
            subcomponents_.Add(new LayerConv2D_GUI());
            subcomponents_.Add(new LayerConv2DTranspose_GUI());
            subcomponents_.Add(new LayerMaxPooling2D_GUI());
            subcomponents_.Add(new LayerFlatten_GUI());
            subcomponents_.Add(new LayerDropout_GUI());
            subcomponents_.Add(new LayerLeakyReLU_GUI());
            subcomponents_.Add(new LayerReshape_GUI());
            subcomponents_.Add(new LayerBatchNormalization_GUI());
            subcomponents_.Add(new LayerUpSampling2D_GUI());

            foreach (var c in subcomponents_)
            {
                c.registerEvaluationUnits(mngr);
            }
        }

        protected override void SolveInstance(IGH_DataAccess DA, EvaluationUnit unit)
        {
            // With no unit chosen, the solve does nothing and sets no output.
            if (unit != null)
            {
                foreach (UIWidgets.SubComponent c in subcomponents_)
                {
                    // Units are matched by name, so each sub-component's name() must be unique
                    // here and must equal the name its unit was registered with. The first match
                    // handles the solve.
                    if (unit.Name.Equals(c.name()))
                    {
                        string runtime_message; GH_RuntimeMessageLevel runtime_level;
                        c.SolveInstance(DA, out runtime_message, out runtime_level);
                        if (runtime_message != "")
                        {
                            // Sub-component messages end in a period and a space, so "Check input
                            // values. " becomes "Check input values. It may cause errors."
                            AddRuntimeMessage(runtime_level, runtime_message + "It may cause errors.");
                        }
                        return;
                    }
                }

                throw new Exception("Invalid sub-component");
            }
        }

        /// <summary>
        /// Reads the parent layer at input 0, and the upstream list a child layer takes: the
        /// parent's UpstreamLayers followed by the parent.
        /// </summary>
        internal static bool GetParent(IGH_DataAccess DA, out Layer parent, out List<Layer> upstream)
        {
            GH_Pug pug = new GH_Pug();
            // A failed read and a value that isn't a Layer both give a null parent and a false
            // result.
            parent = DA.GetData(0, ref pug) ? pug.Value as Layer : null;
            // Builds a new list so the parent is not changed; a parent P whose UpstreamLayers are
            // [A, B] gives [A, B, P].
            upstream = parent == null ? null : new List<Layer>(parent.UpstreamLayers) { parent };
            return parent != null;
        }

        /// <summary>
        /// The activation chosen at input index; None when nothing is given.
        /// </summary>
        internal static ActivationType GetActivationType(IGH_DataAccess DA, int index)
        {
            int activation = 0;
            DA.GetData(index, ref activation);
            return (ActivationType)activation;
        }

        /// <summary>
        /// The initializer chosen at input index with the values at index + 1; null when none is
        /// chosen, and also when the values don't fit it, whose message is then added to msg.
        /// </summary>
        internal static Tensorflow.IInitializer GetInitializer(IGH_DataAccess DA, int index, ref string msg)
        {
            int type = 0;
            List<double> values = new List<double>();
            DA.GetData(index, ref type);
            // With nothing connected at index + 1, the values list stays empty and is still passed
            // to Layer.GetInitializer.
            DA.GetDataList(index + 1, values);
            var initializer = Layer.GetInitializer((InitializerType)type, values, out string initializer_msg);
            // Messages are appended, so a caller that reads two initializers collects both
            // messages in msg.
            msg += initializer_msg;
            return initializer;
        }

        /// <summary>
        /// Solves a convolution unit: parent, filters, kernel size and strides (null when not
        /// given), padding, activation, and kernel and bias initializers, made into a Conv2D layer,
        /// or a Conv2DTranspose layer when transpose is set.
        /// </summary>
        internal static void SolveConvolution(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level, bool transpose)
        {
            msg = "";
            // Starts at Warning so that initializer messages gathered below show as warnings. Only
            // a missing parent or filter count changes it to Error and stops before anything is
            // built.
            level = GH_RuntimeMessageLevel.Warning;
            int filters = 0;
            if (!GetParent(DA, out Layer parent, out List<Layer> upstream) || !DA.GetData(1, ref filters))
            {
                msg = "Check input values. ";
                level = GH_RuntimeMessageLevel.Error;
                return;
            }

            // Input positions used here are 0 parent, 1 filters, 2 kernel size, 3 strides, 4
            // padding, 5 activation, 6 and 7 the kernel initializer type and values, and 8 and 9
            // the bias initializer type and values.
            List<int> kernel_size = new List<int>();
            List<int> strides = new List<int>();
            int padding = 0;
            DA.GetData(4, ref padding);
            ActivationType activation = GetActivationType(DA, 5);
            var kernel_initializer = GetInitializer(DA, 6, ref msg);
            var bias_initializer = GetInitializer(DA, 8, ref msg);
            // An unconnected list becomes null rather than an empty list.
            if (!DA.GetDataList(2, kernel_size))
                kernel_size = null;
            if (!DA.GetDataList(3, strides))
                strides = null;
            // Both branches take the same arguments. Padding is turned into the layer's own value
            // through that class's GetPadding, and the activation is passed both as the function
            // from Layer.GetActivation and as the enum.
            if (transpose)
                DA.SetData(0, new Conv2DTransposeLayer(parent.ID, filters, kernel_size, strides, Conv2DTransposeLayer.GetPadding((PaddingType)padding), upstream,
                    Layer.GetActivation(activation), activation, kernel_initializer, bias_initializer));
            else
                DA.SetData(0, new Conv2DLayer(parent.ID, filters, kernel_size, strides, Conv2DLayer.GetPadding((PaddingType)padding), upstream,
                    Layer.GetActivation(activation), activation, kernel_initializer, bias_initializer));
        }

        public override GH_Exposure Exposure { get { return GH_Exposure.secondary; } }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.Keras_Layer;

        public override Guid ComponentGuid
        {
            get { return new Guid("a3918176-7169-4f91-8f3d-25863febd09d"); }
        }
    }
}
