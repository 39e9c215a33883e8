using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Pug.Utilities;
using Rhino.Geometry;
using Pug.Neural_Networks;
using Pug.Properties;
using Pug.UIWidgets;
using static Tensorflow.KerasApi;

namespace Pug.GUI
{
    public class CreateModel2_GUI : GH_SwitcherComponent
    {
        public CreateModel2_GUI()
          : base("Keras Model", "Keras Model",
              "Create a Keras Model or Neural Network.",
              "Pug", "1. Neural Networks")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Pug(), "Layer ", "L", "Output layer.", GH_ParamAccess.item);
            pManager.AddTextParameter("Name ", "N", "Model name.", GH_ParamAccess.item);
            Params.Input[1].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new Param_Pug(), "ANN", "ANN", "Keras Sequential Model.", GH_ParamAccess.item);
        }

        protected override void RegisterEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit unit =
                new EvaluationUnit("ExtendableComponent",
                                   "ExtComp",
                                   "Extendable component",
                                   null);

            mngr.RegisterUnit(unit);
            #region Inputs
            //Inputs
            unit.RegisterInputParam(new Param_Integer() { }, "Keras Optimizer", "Opt", HelperLibrary.DescriptionTypes(typeof(OptimizerType)), GH_ParamAccess.item);
            unit.Inputs[0].EnumInput = HelperLibrary.ListTypes(typeof(OptimizerType));
            unit.Inputs[0].Parameter.Optional = true;

            unit.RegisterInputParam(new Param_Number() { },
                                    "Learning Rate",
                                    "LR",
                                    "Learning Rate",
                                    GH_ParamAccess.item,
                                    new GH_Number(0.001)
                                    );
            unit.Inputs[1].Parameter.Optional = true;  // Optional parameter

            //Hyperparameter of Adam Optimizer
            unit.RegisterInputParam(new Param_Number() { },
                                    "Beta 1",  //beta_1: A float value or a constant float tensor, or a callable that takes no arguments and returns the actual value to use. The exponential decay rate for the 1st moment estimates. 
                                    "β1",
                                    "Beta 1 parameter of Adam Optimizer 0.9 by default",
                                    GH_ParamAccess.item
                                    );
            unit.Inputs[2].Parameter.Optional = true;  // Optional parameter

            //Hyperparameter of Adam Optimizer
            unit.RegisterInputParam(new Param_Number() { },
                                    "Beta 2",  //beta_2: A float value or a constant float tensor, or a callable that takes no arguments and returns the actual value to use. The exponential decay rate for the 2nd moment estimates
                                    "β2",
                                    "Beta 2 parameter of Adam Optimizer 0.999 by default",
                                    GH_ParamAccess.item
                                    );
            unit.Inputs[3].Parameter.Optional = true;  // Optional parameter
            #endregion

            //Extendable Menu Section
            GH_ExtendableMenu optMenu = new GH_ExtendableMenu(1, "Extendable Menu");
            optMenu.Name = "Optimizer";
            optMenu.Expand();
            unit.AddMenu(optMenu);

            for (int i = 0; i <= 3; i++)
            {
                optMenu.RegisterInputPlug(unit.Inputs[i]);
            }
        }

        protected override void SolveInstance(IGH_DataAccess DA, EvaluationUnit unit)
        {
            GH_Pug layer = new GH_Pug();
            if (!DA.GetData(0, ref layer))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Layer is null. ");
                return;
            }

            Layer output_layer = (Layer)layer.Value;
            if (output_layer == null)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Layer is null. ");
                return;
            }
            List<Layer> structures = new List<Layer>();
            structures.AddRange(output_layer.UpstreamLayers);
            structures.Add(output_layer);

            ANN model = new ANN(structures);
            string name = "";
            DA.GetData(1, ref name);
            model.Name = name; 

            int optimizerIndex = 0;
            if (DA.GetData(2, ref optimizerIndex))
            {
                double lr = 0;
                DA.GetData(3, ref lr);
                model.GetOptimizer((OptimizerType)optimizerIndex, lr);
            }

            double b1 = 0.9;
            double b2 = 0.999;
            if (DA.GetData(4, ref b1) | DA.GetData(5, ref b2))
            {
                if (optimizerIndex != (int)OptimizerType.Adam)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Parameters Beta only apply to Adam optimizer. ");
                    return;
                }

                model.Optimizer = keras.optimizers.Adam(learning_rate: (float)model.LearningRate,
                                                        beta_1: (float)b1, beta_2: (float)b2,
                                                        epsilon: 1e-07f, amsgrad: false,
                                                        name: "Adam");
            }

            DA.SetData(0, model);
        }



        /// <summary>
        /// The Exposure property controls where in the panel a component icon 
        /// will appear. There are seven possible locations (primary to septenary), 
        /// each of which can be combined with the GH_Exposure.obscure flag, which 
        /// ensures the component will only be visible on panel dropdowns.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.secondary;

        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override Bitmap Icon => Resources.Create_Model;

        /// <summary>
        /// Each component must have a unique Guid to identify it. 
        /// It is vital this Guid doesn't change otherwise old ghx files 
        /// that use the old ID will partially fail during loading.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("d2da54e9-31f9-4fb2-a0a1-af7379474094"); }
        }
    }
}
