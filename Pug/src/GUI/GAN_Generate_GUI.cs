/*
 * Runs a trained GAN generator on an input tensor and outputs the generated images as a tensor.
 * Its parameters are declared through one evaluation unit rather than the standard registration
 * methods, and an optional weights path sits in a collapsed "Load" menu. Each solve checks the
 * license, then reads the agent. It keeps a cached copy of the agent, validates the input against
 * the agent's latent size, optionally loads weights and predicts.
 */
using System;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Pug.Agents;
using Pug.Utilities;
using Pug.UIWidgets;
using Pug.Neural_Networks;

namespace Pug.GUI
{
    /// <summary>
    /// GAN Generate component to generate images with a trained Generator.
    /// </summary>
    public class GAN_Generate_GUI : GH_SwitcherComponent
    {
        #region Members
        /// <summary>
        /// Persists between solves and is rebuilt only when the incoming agent differs, so weights
        /// loaded by an earlier solve stay on it.
        /// </summary>
        private GANAgent agent;
        #endregion

        #region Constructor
        public GAN_Generate_GUI() : base(
            "GAN Generate Image",
            "Generate",
            "Generate images with a trained GAN agent.",
            "Pug",
            "2. Agents")
        {
        }

        /// <summary>
        /// Left empty because every parameter is registered by the evaluation unit below.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
        }

        protected override void RegisterEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit unit = new EvaluationUnit("ExtendableComponent", "ExtComp", "Extendable component", null);
            mngr.RegisterUnit(unit);

            // #0
            unit.RegisterInputParam(
                new Param_Pug(),
                "Agent",
                "Agent",
                "Agent with trained Neural Network.",
                GH_ParamAccess.item);

            // #1
            unit.RegisterInputParam(
                new Param_Pug(),
                "X",
                "X",
                "Input data tensor.",
                GH_ParamAccess.item);

            // output
            unit.RegisterOutputParam(
                new Param_Pug(),
                "Generated",
                "Gen",
                "Generated images.");

            // #2
            unit.RegisterInputParam(
                    new Grasshopper.Kernel.Parameters.Param_FilePath(),
                    "Path",
                    "Path",
                    "File Path to load neural network weights",
                    GH_ParamAccess.item);
            // Input index 2 is the Path parameter, registered after the output but still third
            // among the inputs.
            unit.Inputs[2].Parameter.Optional = true;

            GH_ExtendableMenu e_load = new GH_ExtendableMenu(0, "Extendable Menu");
            e_load.Name = "Load";
            e_load.Collapse();
            unit.AddMenu(e_load);
            // The range covers only index 2, placing just the Path input in the collapsible Load
            // menu.
            for (int i = 2; i <= 2; i++)
            {
                e_load.RegisterInputPlug(unit.Inputs[i]);
            }
        }

        protected override void SolveInstance(IGH_DataAccess DA, EvaluationUnit unit)
        {
            string exMessage = "";
            // The check uses the file path of the document this component belongs to, and a failed
            // check ends the solve with only a warning.
            if (!License.CheckExpirationDate(OnPingDocument().FilePath, out exMessage))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, exMessage);
                return;
            }

            GH_Pug gh_agent = new GH_Pug();
            if (!DA.GetData(0, ref gh_agent) || gh_agent == null)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Input agent is null.");
                return;
            }

            // deep copy agent to avoid side-effects
            GANAgent input_agent = (GANAgent)gh_agent.Value;

            // The cached agent is reused when it compares equal to the input. Otherwise it is
            // rebuilt through the GANAgent constructor from the input agent.
            if (agent == null || !agent.Equals(input_agent))
            {
                agent = new GANAgent(input_agent);
            }

            // input data for image generation
            GH_Pug gh_input = new GH_Pug();
            // A missing input tensor ends the solve without a message.
            if (!DA.GetData(1, ref gh_input))
            {
                return;
            }

            Tensor input = (Tensor)gh_input.Value;

            if (agent.TrainedGeneratorModels == null || agent.TrainedGeneratorModels.Length == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "No trained ANN detected.");
                return;
            }
            else if (input.GetSize() != agent.LatentDim)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Size of input tensor must match Latent Dim of GAN");
                return;
            }

            string path = "";
            // Weights are loaded after validation and before prediction, so a supplied path
            // affects this solve's output.
            if (DA.GetData(2, ref path))
            {
                agent.Load(path);
            }

            // Predict using trained model and input data
            Tensor generated_images = new Tensor(agent.Predict(input));

            // Output index 0 is the Generated parameter, the only output of the unit.
            DA.SetData(0, generated_images);
        }
        #endregion

        #region Properties
        protected override System.Drawing.Bitmap Icon => Properties.Resources.generated_images;
        public override Guid ComponentGuid => new Guid("286c468e-a6a8-4599-8983-b600c64a2d45");
        public override GH_Exposure Exposure => GH_Exposure.secondary;

        #endregion
    }
}
