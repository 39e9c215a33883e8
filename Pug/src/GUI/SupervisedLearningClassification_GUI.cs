/*
 * Supplies the Classification unit of the supervised-learning component. Each solve reads the run
 * flag, the training tensors X and Y and the label list. It then builds the agent either around an
 * explicitly supplied network or from X's size, the labels and the hidden-layer sizes. When run is
 * true it trains through SupervisedLearning_GUI.Train and keeps the accuracy history it returns. A
 * path, if given, saves the weights on every solve, and the agent and accuracy list are fields
 * that carry over between solves.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Pug.Agents;
using Pug.UIWidgets;
using Pug.Utilities;
using Pug.Neural_Networks;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Pug.Properties;


namespace Pug.GUI
{
    public class SupervisedLearningClassification_GUI : SubComponent
    {
        public override string name()
        {
            return "Classification";
        }  //the name that the button will have on the context menu
        public override string display_name()
        {
            return "Classification";
        } //the name that the button will have on the unit type manager

        /// <summary>
        /// One agent per unit instance, rebuilt by CreateAgent on each solve that has all required
        /// inputs, and output as this same object.
        /// </summary>
        ClassificationAgent agent = new ClassificationAgent();
        /// <summary>
        /// Replaced only when training runs, so a solve with run false still outputs the last
        /// training's history.
        /// </summary>
        List<double> acc = new List<double>(); //for storing accuracy from each step

        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit unit = new EvaluationUnit(name(), display_name(), "Classification.");
            unit.Icon = Resources.SL_Classification;    //another option is set a specific icon for the contextMenu; 16x16 pixels

            mngr.RegisterUnit(unit);
            Setup(unit);
        }

        public override void OnComponentLoaded()
        {
        }

        /// <summary>
        /// SolveInstance reads inputs by registration order: run 0, X 1, Y 2, Labels 3, Hidden 4,
        /// ANN 5, Path 6, Batch Size 7, Epochs 8, Validation split 9. The outputs registered in
        /// between do not shift input indices.
        /// </summary>
        protected void Setup(EvaluationUnit unit)
        {
            //Inputs
            unit.RegisterInputParam(new Param_Boolean() { },
                                    "run",
                                    "run",
                                    "run",
                                    GH_ParamAccess.item
                                    );
            unit.RegisterInputParam(new Param_Pug() { },
                                    "X",
                                    "X",
                                    "Input training data tensors.",
                                    GH_ParamAccess.item
                                    );
            unit.RegisterInputParam(new Param_Pug() { },
                                    "Y",
                                    "Y",
                                    "Tensor with labels of training data.",
                                    GH_ParamAccess.item
                                    );
            unit.RegisterInputParam(new Param_String() { },
                                    "Labels",
                                    "L",
                                    "Define labels.",
                                    GH_ParamAccess.list
                                    );
            unit.RegisterInputParam(new Param_Integer() { },
                                    "Hidden",
                                    "H",
                                    "Size of hidden layers",
                                    GH_ParamAccess.list
                                    );
            // Hidden may be left unconnected; SolveInstance then passes an empty list.
            unit.Inputs[4].Parameter.Optional = true;
            unit.RegisterOutputParam(new Param_Pug() { },
                                     "Agent",
                                     "Agent",
                                     "Agent with trained Neural Network."
                                     );
            unit.RegisterOutputParam(new Param_Number() { },
                                     "Accuracy",
                                     "Acc",
                                     "Accuracy history throughout training process."
                                     );

            unit.RegisterInputParam(new Param_Pug() { },
                                    "ANN",
                                    "ANN",
                                    "Explicitly defined Neural Network.",
                                    GH_ParamAccess.item
                                    );
            // Without ANN, the network is built from X's size, the labels and the hidden sizes.
            unit.Inputs[5].Parameter.Optional = true; // optional;
            GH_ExtendableMenu ex = new GH_ExtendableMenu(0, "Extendable Menu");
            ex.Name = "Explicit ANN";
            ex.Expand();
            unit.AddMenu(ex);

            for (int i = 5; i <= 5; i++)
            {
                ex.RegisterInputPlug(unit.Inputs[i]);
            }


            unit.RegisterInputParam(new Param_FilePath() { },
                                    "Path",
                                    "Path",
                                    "Directory Path to save neural network weights",
                                    GH_ParamAccess.item
                                    );
            unit.Inputs[6].Parameter.Optional = true; // optional;

            //Extendable Menu Section
            GH_ExtendableMenu ex2 = new GH_ExtendableMenu(0, "Extendable Menu");
            ex2.Name = "Save";
            ex2.Expand();
            unit.AddMenu(ex2);

            for (int i = 6; i <= 6; i++)
            {
                ex2.RegisterInputPlug(unit.Inputs[i]);
            }


            //Inputs
            unit.RegisterInputParam(new Param_Integer() { },
                                    "Batch Size",
                                    "Batch",
                                    "Batch size.",
                                    GH_ParamAccess.item,
                                    new GH_Integer(10)
                                    );
            unit.RegisterInputParam(new Param_Integer() { },
                                    "Epochs",
                                    "Epochs",
                                    "Epochs in training process.",
                                    GH_ParamAccess.item,
                                    new GH_Integer(2)
                                    );
            unit.RegisterInputParam(new Param_Number() { },
                                    "Validation split",
                                    "Val",
                                    "Way to predict the fit of a model to a hypothetical testing set when an explicit testing set is not available.",
                                    GH_ParamAccess.item,
                                    new GH_Number(0.2)
                                    );
            // All three hyperparameters have registered defaults (10, 2, 0.2), so they can stay
            // unconnected.
            unit.Inputs[7].Parameter.Optional = true;
            unit.Inputs[8].Parameter.Optional = true;
            unit.Inputs[9].Parameter.Optional = true;


            //Extendable Menu Section
            GH_ExtendableMenu ex3 = new GH_ExtendableMenu(1, "Extendable Menu");
            ex3.Name = "Hyperparameters";
            ex3.Collapse();
            unit.AddMenu(ex3);

            for (int i = 7; i <= 9; i++)
            {
                ex3.RegisterInputPlug(unit.Inputs[i]);
            }
        }

        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = "";
            level = GH_RuntimeMessageLevel.Warning;
            bool run = false;
            GH_Pug x_pug = new GH_Pug();
            GH_Pug y_pug = new GH_Pug();
            List<string> labels = new List<string>();
            // A missing run, X, Y or label list ends the solve with no message, no outputs and no
            // agent rebuild.
            if (!DA.GetData(0, ref run)) return;
            if (!DA.GetData(1, ref x_pug)) return;
            Tensor x = (Tensor)x_pug.Value;
            if (!DA.GetData(2, ref y_pug)) return;
            Tensor y = (Tensor)y_pug.Value;
            if (!DA.GetDataList(3, labels)) return;

            List<int> hidden = new List<int>();
            DA.GetDataList(4, hidden);
            GH_Pug ann_pug = new GH_Pug();
            // An explicit network takes precedence over the hidden sizes. If CreateAgent fails it
            // fills msg, which the parent shows at Warning level, and nothing is output.
            if (DA.GetData(5, ref ann_pug))
            {
                if (!agent.CreateAgent((ANN)ann_pug.Value, labels, x, out msg))
                    return;
            }
            else
                agent.CreateAgent(x.GetSize(), labels, hidden);

            // 7 is the index of Batch Size, the first of the three hyperparameter inputs. The
            // agent's network and Train method are handed over, and the returned history replaces
            // acc.
            if (run)
                acc = SupervisedLearning_GUI.Train(DA, 7, x, y, agent.NeuralNetwork, agent.Train);

            string path = "";
            // Saving runs whenever a path is given, even when run is false and nothing was trained
            // in this solve.
            if (DA.GetData(6, ref path))
                agent.Save(path);

            DA.SetData(0, agent);
            DA.SetDataList(1, acc);
        }
    }
}
