/*
 * A hidden switcher component that offers addition, subtraction, multiplication and division of a
 * tensor by a number as selectable evaluation units. RegisterEvaluationUnits fills subcomponents_
 * in that order, and the first entry is the default unit. SolveInstance finds the sub-component
 * named like the selected unit and lets it solve, with no licence check here. Any message it
 * returns is surfaced with an added suffix. Operate is the shared static helper: it takes a tensor
 * from input 0 and a number from input 1, applies the given delegate and outputs the result.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Pug.Neural_Networks;
using Pug.UIWidgets;
using Pug.Utilities;
using Tensorflow.NumPy;

namespace Pug.GUI
{
    public class TensorOperations_GUI : GH_SwitcherComponent
  {
        public TensorOperations_GUI()
          : base("Tensor Operations", "Operations","Operate with tensors.", "Pug","1. Neural Networks")
        {
            Hidden = true;

        }

        public override IEnumerable<string> Keywords => new string[] { "tensor", "construct" };

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {

        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
        }

        public override string UnitMenuName => "Type of Component";

        /// <summary>
        /// Depends on RegisterEvaluationUnits having filled the list; the addition unit is the
        /// default.
        /// </summary>
        protected override string DefaultEvaluationUnit => subcomponents_[0].name();

        private List<SubComponent> subcomponents_ = new List<SubComponent>();
        protected override void RegisterEvaluationUnits(EvaluationUnitManager mngr)
        {
            subcomponents_.Add(new TensorOperationsAddition_GUI());
            subcomponents_.Add(new TensorOperationsSubtraction_GUI());
            subcomponents_.Add(new TensorOperationsMultiplication_GUI());
            subcomponents_.Add(new TensorOperationsDivision_GUI());

            foreach (SubComponent subcomp in subcomponents_)
            {
                subcomp.registerEvaluationUnits(mngr);
            }
        }


        protected override void SolveInstance(IGH_DataAccess DA, EvaluationUnit unit)
        {
            if (unit != null)
            {
                // Units are matched by exact name, and the first match handles the solve.
                foreach (SubComponent subcomp in subcomponents_)
                {
                    if (unit.Name.Equals(subcomp.name()))
                    {
                        subcomp.SolveInstance(DA, out string msg, out GH_RuntimeMessageLevel level);
                        if (msg != "")
                        {
                            // For example, a returned "Shape mismatch. " is shown as "Shape
                            // mismatch. It may cause errors."
                            AddRuntimeMessage(level, msg + "It may cause errors.");
                        }
                        return;
                    }
                }
                // Thrown when the selected unit's name matches none of the four sub-components.
                throw new Exception("Invalid sub-component");
            }
        }

        /// <summary>
        /// Reads a unit's tensor and number, and outputs a new tensor of the operation's results.
        /// </summary>
        internal static void Operate(IGH_DataAccess DA, Func<NDArray, float, NDArray> operation, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = "";
            // The level starts as Warning, but msg is never filled here, so callers passing these
            // through add no message.
            level = GH_RuntimeMessageLevel.Warning;
            GH_Pug pug = new GH_Pug();
            double value = 0;
            // A missing tensor or number ends the call silently, with no output and an empty
            // message.
            if (!DA.GetData(0, ref pug)) return;
            // The cast throws InvalidCastException if the wrapped value is not a Tensor.
            Tensor tensor = (Tensor)pug.Value;
            if (!DA.GetData(1, ref value)) return;

            // The number is narrowed to float, and the input tensor's array plus that float go to
            // the delegate. Its resulting array is wrapped in a new Tensor on output 0.
            DA.SetData(0, new Tensor(operation(tensor.Array, (float)value)));
        }

        public override GH_Exposure Exposure => GH_Exposure.primary;

        public override Guid ComponentGuid
        {
            get { return new Guid("18ce2bdc-0bc1-4f21-a502-89dd017cb669"); }
        }
    }
}
