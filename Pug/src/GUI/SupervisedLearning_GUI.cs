/*
 * A hidden Grasshopper switcher component that hosts a classification and a regression
 * sub-component as selectable evaluation units. RegisterEvaluationUnits fills subcomponents_ and
 * lets each one register its units. SolveInstance first checks the licence against the document's
 * file path, then hands solving to the sub-component whose name matches the chosen unit. Any
 * message that sub-component returns is surfaced on this component. The static Train helper reads
 * the batch settings from a given input index and forwards the arrays to a supplied training
 * delegate.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;
using Rhino;
using Pug.Utilities;
using System.Collections;
using Grasshopper.Kernel.Data;
using Rhino.Display;
using NumSharp;
using Tensorflow;
using System.Xml.Serialization;
using Pug.Agents;
using Pug.Neural_Networks;
using Grasshopper.Kernel.Parameters;
using static Tensorflow.Binding;
using Pug.UIWidgets;
using System.Security.Cryptography;

namespace Pug.GUI
{
    public class SupervisedLearning_GUI : GH_SwitcherComponent
    {
        public SupervisedLearning_GUI()
          : base("SL Agent", "SL", "Train a neural network to solve a Supervised Learning task.", "Pug", "2. Agents")
        {
            // Turns off this component's viewport preview.
            Hidden = true;

        }

        public override IEnumerable<string> Keywords => new string[] { "tensor", "construct" };

        /// <summary>
        /// Left empty because the parameters come from the evaluation units that the sub-components
        /// register.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
          
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
        }

        public override string UnitMenuName => "Type of Component";

        /// <summary>
        /// Reads subcomponents_[0], so it relies on RegisterEvaluationUnits having already run;
        /// with the list empty this indexing throws.
        /// </summary>
        protected override string DefaultEvaluationUnit => subcomponents_[0].name();

        /// <summary>
        /// The order of entries sets the default unit (classification first) and the search order
        /// used in SolveInstance.
        /// </summary>
        private List<SubComponent> subcomponents_ = new List<SubComponent>();
        protected override void RegisterEvaluationUnits(EvaluationUnitManager mngr)
        {
          subcomponents_.Add(new SupervisedLearningClassification_GUI());
          subcomponents_.Add(new SupervisedLearningRegression_GUI());

          foreach (SubComponent subcomp in subcomponents_)
          {
            subcomp.registerEvaluationUnits(mngr);
          }
        }

        protected override void SolveInstance(IGH_DataAccess DA, EvaluationUnit unit)
        {
            string message = "";
            // A failed licence check shows the returned message as an error and skips solving
            // entirely.
            if (!License.CheckExpirationDate(OnPingDocument().FilePath, out message))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, message);
                return;
            }

            // With no unit selected nothing is solved and no message is raised.
            if (unit != null)
            {
                foreach (SubComponent subcomp in subcomponents_)
                {
                    // Matching is by exact name and the first match wins.
                    if (unit.Name.Equals(subcomp.name()))
                    {
                        subcomp.SolveInstance(DA, out string msg,out GH_RuntimeMessageLevel level);
                        // A non-empty message gets a suffix at the sub-component's chosen level,
                        // e.g. "Bad shape. " becomes "Bad shape. It may cause errors."
                        if (msg!="")
                        {
                            AddRuntimeMessage(level, msg + "It may cause errors.");
                        }
                        return;
                    }
                }
                // Reached only when the selected unit's name matches none of the registered
                // sub-components.
                throw new Exception("Invalid sub-component");
            }
        }

        /// <summary>
        /// Trains a unit's agent on X and Y with the batch size, epochs and validation split at
        /// inputs first to first + 2; an implicit network takes each sample flattened, as Predict
        /// gives it. Returns the history of the first metric.
        /// </summary>
        internal static List<double> Train(IGH_DataAccess DA, int first, Neural_Networks.Tensor x, Neural_Networks.Tensor y, ANN network,
            Func<Tensorflow.NumPy.NDArray, Tensorflow.NumPy.NDArray, int, int, float, List<double>> train)
        {
            // These defaults stand whenever the inputs at first, first + 1 or first + 2 supply no
            // data.
            int batch_size = 10;
            int epochs = 2;
            double validation_split = 0.2;
            DA.GetData(first, ref batch_size);
            DA.GetData(first + 1, ref epochs);
            DA.GetData(first + 2, ref validation_split);
            // Only an implicit network gets the two-dimensional reshape (batch dimension by
            // x.GetSize()); otherwise the array is passed as it stands.
            var x_train = network.ImplicitNetwork ? x.Array.reshape((x.BatchDim, x.GetSize())) : x.Array;
            // The validation split is narrowed to float because the training delegate takes a
            // float.
            return train(x_train, y.Array, batch_size, epochs, (float)validation_split);
        }

        public override GH_Exposure Exposure => GH_Exposure.primary;

        public override Guid ComponentGuid
        {
            get { return new Guid("33a5665d-48d4-4017-a9d8-583b0a1d34da"); }
        }
    }
}
