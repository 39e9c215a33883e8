using Grasshopper.Kernel;
using System;
using System.Windows.Forms;
using Tensorflow.Keras.Engine;
using Pug.Utilities;
using Tensorflow.Keras.Layers;
using Tensorflow.NumPy;
using Tensorflow.Keras.Losses;
using Tensorflow.Operations;
using Grasshopper.Kernel.Data;
using NumSharp;
using Tensorflow.Keras;

namespace Pug
{
    /// <summary>
    /// Hidden test component that runs the Keras example once the run input is true and sends
    /// console output through a TFWriter.
    /// </summary>
    public class TFPluginComponent : GH_Component
    {
        public TFPluginComponent() : base("Keras", "Keras", "Keras Test with supervised learning", "Pug", "Test")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddBooleanParameter("run", "run", "run", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            bool run = false;
            // Nothing runs when the run input has no value.
            if (!DA.GetData(0, ref run))
                return;

            // The example only runs while the toggle is true, so a false input skips the training
            // work.
            if(!run)
                return;

            // TFWriter wraps the current Console.Out and replaces it until the run ends, so
            // everything written meanwhile, including by TFKeras.Run, goes through myWriter.
            System.IO.TextWriter previous = Console.Out;
            TFWriter myWriter = new TFWriter(Console.Out);
            Console.SetOut(myWriter);            
            Console.WriteLine("Hello world");
            Console.WriteLine("Bye!");

            TFKeras.Run();                        

            myWriter.GetLines();   
            Console.SetOut(previous);
        }

        protected override System.Drawing.Bitmap Icon => null;

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("9f94cd3d-4653-4fc8-9c24-ecea19d0ef99"); }
        }

        /// <summary>
        /// Hidden exposure keeps the component off the toolbar panels.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
    }
}
