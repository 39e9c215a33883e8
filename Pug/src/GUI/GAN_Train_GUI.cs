/*
 * Trains a generative adversarial network from a data tensor and two user-supplied networks. The
 * constructor creates one GANAgent that lives as long as the component. Each solve runs a license
 * check, reads the tensor and both networks, and binds them to the agent. Only when Run is true
 * does it reset the model, train with the batch and epoch inputs, and save weights if the path
 * names an existing directory. The agent and both loss-history fields carry over between solves,
 * so a solve with Run false still outputs the last trained histories.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Pug.Agents;
using Pug.Utilities;
using Pug.UIWidgets;
using Pug.Neural_Networks;

namespace Pug.GUI
{
    /// <summary>
    /// Generative Adverserial Agent component to define and train GAN.
    /// </summary>
    public class GAN_Train_GUI : GH_SwitcherComponent
    {
        #region Members
        /// <summary>
        /// Created once in the constructor and rebound to the current networks on each solve;
        /// replaced by a fresh agent when training throws.
        /// </summary>
        private GANAgent agent;
        /// <summary>
        /// Replaced only at the start of a training run or after an exception, so a solve with Run
        /// false outputs the previous run's values.
        /// </summary>
        List<double> loss_generator = new List<double>();
        List<double> loss_discriminator = new List<double>();
        #endregion

        #region Methods
        public GAN_Train_GUI() : base(
            "GAN Agent",
            "GAN",
            "Train Generator and Discriminator of GAN Agent.",
            "Pug",
            "2. Agents")
        {
            agent = new GANAgent();
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Output for full GAN agent and loss histories
            pManager.AddParameter(new Param_Pug(), "Agent", "Agent", "GAN Agent", GH_ParamAccess.item);
            pManager.AddNumberParameter("Generator Loss", "GLoss", "Loss history of Generator Agent", GH_ParamAccess.list);
            pManager.AddNumberParameter("Discriminator Loss", "DLoss", "Loss history of Discriminator Agent", GH_ParamAccess.list);
        }

        /// <summary>
        /// SolveInstance reads inputs by registration order: Run 0, X 1, Generator 2, Discriminator
        /// 3, Path 4, Batch Size 5, Epochs 6. Inserting an input shifts every later index.
        /// </summary>
        protected override void RegisterEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit unit = new EvaluationUnit("ExtendableComponent", "ExtComp", "Extendable component", null);
            mngr.RegisterUnit(unit);

            // #0
            unit.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Boolean(),
                "Run",
                "Run",
                "Start training.",
                GH_ParamAccess.item);

            // #1
            unit.RegisterInputParam(
                new Param_Pug(),
                "X",
                "X",
                "Input training data tensors.",
                GH_ParamAccess.item);

            // #2
            unit.RegisterInputParam(
                new Param_Pug(),
                "Generator",
                "Gen",
                "ANN that represents the Generator.",
                GH_ParamAccess.item);

            // #3
            unit.RegisterInputParam(
                new Param_Pug(),
                "Discriminator",
                "Dis",
                "ANN that represents the Discriminator.",
                GH_ParamAccess.item);

            // #4
            unit.RegisterInputParam(
                    new Grasshopper.Kernel.Parameters.Param_FilePath(),
                    "Path",
                    "Path",
                    "Directory Path to save neural network weights",
                    GH_ParamAccess.item);
            // Path is optional so the agent can train without saving.
            unit.Inputs[4].Parameter.Optional = true;

            // The Save menu starts expanded, and the loop below puts only input 4 in it.
            GH_ExtendableMenu e_save = new GH_ExtendableMenu(0, "Extendable Menu");
            e_save.Name = "Save";
            e_save.Expand();
            unit.AddMenu(e_save);
            for (int i = 4; i <= 4; i++)
            {
                e_save.RegisterInputPlug(unit.Inputs[i]);
            }

            // #5
            unit.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Integer(),
                "Batch Size",
                "Batch",
                "Batch size.",
                GH_ParamAccess.item,
                new GH_Integer(64));

            // #6
            unit.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Integer(),
                "Epochs",
                "Epochs",
                "Epochs in training process.",
                GH_ParamAccess.item,
                new GH_Integer(20));
            // Batch Size and Epochs have registered defaults of 64 and 20, so making them optional
            // lets the component solve with them unconnected.
            for (int i = 5; i <= 6; i++)
            {
                unit.Inputs[i].Parameter.Optional = true;
            }

            // The Hyperparameters menu starts collapsed and holds inputs 5 and 6.
            GH_ExtendableMenu e_hyper = new GH_ExtendableMenu(1, "Extendable Menu");
            e_hyper.Name = "Hyperparameters";
            e_hyper.Collapse();
            unit.AddMenu(e_hyper);
            for (int i = 5; i <= 6; i++)
            {
                e_hyper.RegisterInputPlug(unit.Inputs[i]);
            }
        }

        protected override void SolveInstance(IGH_DataAccess DA, EvaluationUnit unit)
        {
            string exMessage = "";
            // The license check uses the document's file path. On failure it warns and stops
            // before any input is read, so no outputs are set.
            if (!License.CheckExpirationDate(OnPingDocument().FilePath, out exMessage))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, exMessage);
                return;
            }

            bool run = false;
            // A missing Run value ends the solve quietly, with no message and no outputs.
            if (!DA.GetData(0, ref run)) return;

            // input tensor
            GH_Pug gh_inputs = new GH_Pug();
            // Rejects both a missing input and a wrapped value that is not a Tensor; the
            // null-conditional covers a null wrapper.
            if (!DA.GetData(1, ref gh_inputs)||!(gh_inputs?.Value is Tensor))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Input tensor is null.");
                return;
            }
            Tensor inputs = (Tensor)gh_inputs.Value;

            // generator artificial neural network
            GH_Pug gh_gen = new GH_Pug();
            if(!DA.GetData(2, ref gh_gen))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Check Generator.");
                return;
            }
            // The as-cast yields null for any wrapped value that is not an ANN, which gets the
            // same message as a missing input.
            ANN generator = gh_gen.Value as ANN;
            if(generator == null)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Check Generator.");
                return;
            }

            // discriminator artificial neural network
            GH_Pug gh_dis = new GH_Pug();
            if (!DA.GetData(3, ref gh_dis))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Check Discriminator.");
                return;
            }
            ANN discriminator = gh_dis.Value as ANN;
            if (discriminator == null)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Check Discriminator.");
                return;
            }

            // assign generator and discriminator to the gan agent
            if (!agent.CreateGeneratorAndDiscriminator(
                generator, discriminator, inputs, 
                out exMessage,
                silent: false))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, exMessage);
                return;
            }

            // The binding above runs on every solve, even when Run is false; only the steps below
            // depend on Run.
            if (run)
            {
                try
                {
                    // ResetModel runs even when batch turns out to be non-positive and training is
                    // then skipped.
                    agent.ResetModel();

                    bool keep_all_models = false;

                    int batch = 64;
                    // If no value comes through, batch keeps 64, matching the registered default;
                    // epoch likewise keeps 20.
                    DA.GetData(5, ref batch);

                    int epoch = 20;
                    DA.GetData(6, ref epoch);

                    // A batch of zero or less skips training without clearing the loss lists, so
                    // the earlier histories are still output. Epochs are not range-checked.
                    if (batch > 0)
                    {
                        // Both lists are made fresh before training and passed by ref, so Train
                        // can fill or replace them.
                        loss_generator = new List<double>();
                        loss_discriminator = new List<double>();

                        agent.Train(inputs.Array, ref loss_generator, ref loss_discriminator, batch, epoch, keep_all_models);
                    }


                    string path = "";
                    // The save needs a path that names an existing directory; a missing or
                    // nonexistent path skips it without a message.
                    if (DA.GetData(4, ref path) && System.IO.Directory.Exists(path))
                    {
                        agent.Save(path);
                    }

                }
                catch (Exception e)
                {
                    // Any failure during reset, training or saving discards the agent and
                    // histories, warns, and returns before outputs are set.
                    agent = new GANAgent();
                    loss_generator = new List<double>();
                    loss_discriminator = new List<double>();
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, e.Message);
                    return;
                }
            }

            // Outputs the field's own agent instance.
            DA.SetData(0, agent);
            DA.SetDataList(1, loss_generator);
            DA.SetDataList(2, loss_discriminator);
        }


        #endregion

        #region Properties
        protected override System.Drawing.Bitmap Icon => Properties.Resources.palette;
        /// <summary>
        /// Saved Grasshopper documents refer to this component by this Guid.
        /// </summary>
        public override Guid ComponentGuid => new Guid("e3938c5b-6aa8-4d38-8489-37d0537b8dd6");
        public override GH_Exposure Exposure => GH_Exposure.secondary;

        #endregion
    }
}
