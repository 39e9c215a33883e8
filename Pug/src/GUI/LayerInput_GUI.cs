/*
 * Lets the node editor build the input layer that starts a network. Unlike the other layer
 * components, it takes no parent: its only input is an integer list giving the shape.
 * SolveInstance wraps that list in an InputLayer, or reports an Error when the list cannot be
 * read.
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
            // Shape is read as a list, so one integer per dimension is expected.
            unit.RegisterInputParam(new Param_Integer(), "Shape", "S", "Input shape.", GH_ParamAccess.list);
            unit.RegisterOutputParam(new Param_Pug(), "Layer", "L", "Input Layer");
        }

        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = "";
            level = GH_RuntimeMessageLevel.Warning;
            List<int> shape = new List<int>();
            // A shape that cannot be read stops the solve with an Error.
            if (!DA.GetDataList(0, shape))
            {
                msg = "Check input values. ";
                level = GH_RuntimeMessageLevel.Error;
                return;
            }

            // The list is passed as a List<int>, whereas the reshape component converts its shape
            // to an array.
            DA.SetData(0, new InputLayer(shape));
        }
    }
}
