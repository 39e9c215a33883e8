/*
 * Grasshopper component that lists the Keras networks an Agent exposes, with their names, layer
 * names and flattened parameters. Network i and layer j share branch {i;j} across the three trees,
 * so layer names, weights and biases can be matched by path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System.Drawing;
using Grasshopper.Kernel.Types;
using Rhino;
using Pug.Utilities;
using Grasshopper.Kernel.Data;
using Rhino.Display;
using NumSharp;
using Tensorflow;
using System.Xml.Serialization;
using Pug.Agents;
using Pug.Neural_Networks;
using Grasshopper.Kernel.Parameters;
using static Tensorflow.Binding;

namespace Pug.GUI
{
    public class DeconstructANN_GUI : GH_Component
    {

        public DeconstructANN_GUI()
          : base("Deconstruct ANN", "Deconstruct ANN","Deconstruct ANN from Agent.", "Pug","1. Neural Networks")
        { }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Pug(), "Agent", "A", "Agent to get ANN from.", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("Name", "N", "ANN Name.", GH_ParamAccess.list);
            pManager.AddTextParameter("Layers", "L", "ANN Layers.", GH_ParamAccess.tree);
            pManager.AddTextParameter("Weights", "W", "Layer weights.", GH_ParamAccess.tree);
            pManager.AddTextParameter("Bias", "B", "Layer biases.", GH_ParamAccess.tree);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {

            GH_Pug agent_pug = new GH_Pug();
            if (!DA.GetData(0, ref agent_pug)) return;
            if (agent_pug == null) return;
            Agent agent = agent_pug.Value as Agent;
            // A value that is not an Agent gives an error and no output.
            if (agent==null)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Input agent is null.");
                return;
            }

            // GetNeuralNetworks decides which networks appear and in what order; that order sets
            // the first path index and the order of the Name list.
            Tensorflow.Keras.Engine.Model[] anns = agent.GetNeuralNetworks();

            List<string> name = new List<string>();
            GH_Structure<GH_String> layerName = new GH_Structure<GH_String>() ;
            GH_Structure<GH_Number> weights = new GH_Structure<GH_Number>();
            GH_Structure<GH_Number> bias = new GH_Structure<GH_Number>();

            for (int i=0;i<anns.Length;i++)
            {
                name.Add(anns[i].Name);
                for (int j=0;j< anns[i].Layers.Count;j++)
                {
                    GH_Path path = new GH_Path(i, j);
                    // EnsurePath makes branch {i;j} in all three trees, so a layer with no
                    // parameters still gets empty weight and bias branches and the paths stay
                    // aligned.
                    layerName.EnsurePath(path);
                    weights.EnsurePath(path);
                    bias.EnsurePath(path);
                    layerName.Append(new GH_String(anns[i].Layers[j].Name));
                    
                    // Only layers with exactly two trainable variables are flattened, the first
                    // into Weights and the second into Bias; a layer with any other count, such as
                    // one with none, contributes only its name.
                    if (anns[i].Layers[j].trainable_variables.Count==2)
                    {
                        // ToArray flattens the whole variable into one list, so a 4-by-8 kernel
                        // yields 32 numbers.
                        weights.AppendRange(anns[i].Layers[j].trainable_variables[0].numpy().ToArray<float>().Select(x => new GH_Number(x)));
                        bias.AppendRange(anns[i].Layers[j].trainable_variables[1].numpy().ToArray<float>().Select(x => new GH_Number(x)));
                    }
                }
            }

            DA.SetDataList(0, name);
            DA.SetDataTree(1, layerName);
            DA.SetDataTree(2, weights);
            DA.SetDataTree(3, bias);

        }
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.deconstruct_agent;
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("7a0e4793-fce0-4536-b42c-071444ef7971"); }
        }
        public override GH_Exposure Exposure => GH_Exposure.tertiary;

    }
}
