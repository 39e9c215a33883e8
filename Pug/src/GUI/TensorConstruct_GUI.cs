/*
 * A Grasshopper component that builds one Tensor from a list of numbers and a shape given without
 * its batch dimension. It first validates both inputs and reports any problem as an error. The
 * value count must then be a whole multiple of the shape's product, and the leftover factor
 * becomes the batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System.Drawing;
using Pug.Neural_Networks;
using Grasshopper.Kernel.Parameters;
using Pug.Utilities;
using Grasshopper.Kernel.Types;

namespace Pug.GUI
{
    public class TensorConstruct_GUI : GH_Component
    {
        public TensorConstruct_GUI()
          : base("Construct Tensor", "Tensor", "Construct Tensor.", "Pug", "1. Neural Networks")
        { }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Number(), "Values", "Val", "Values to be reshaped into a tensor.", GH_ParamAccess.list);
            // Set right after the first parameter is added, so Input[0] is the values. Flattening
            // makes a whole data tree arrive as one list.
            Params.Input[0].DataMapping = GH_DataMapping.Flatten;
            pManager.AddParameter(new Param_Integer(), "Shape", "S", "Tensor shape without batch dimension.", GH_ParamAccess.list);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new Param_Pug(), "Tensor", "T", "Tensor", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<double> values = new List<double>();
            List<int> shape = new List<int>();

            string message = "";

            // A missing or empty value list stops with an error before the shape is read.
            if (!DA.GetDataList(0, values) || values.Count == 0)
            {
                message += "Check input values. ";
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, message);
                return;
            }

            // The zero check comes first, so the modulo never divides by a zero product. For shape
            // [2,3] (product 6), 12 values pass, while 4 (fewer than 6) and 10 (not a multiple)
            // are rejected.
            if (!DA.GetDataList(1, shape) || shape.Any(x => x == 0) || values.Count < shape.Aggregate((a, x) => a * x) || ((values.Count % shape.Aggregate((a, x) => a * x)) != 0))
            {
                message += "Check input shape. ";
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, message);
                return;
            }

            // Values are narrowed from double to float before the tensor is built.
            Tensor tensor = new Tensor(values.ConvertAll(x => (float)x),shape);

            if (tensor == null)
            {
                message += "Provided shape does not match with list of values. ";
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, message);
                return;
            }

            // The single tensor is written to the only output.
            DA.SetData(0, tensor);
        }
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.tensor;
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("57b41093-b431-4c5c-ac1d-5e0a53451adc"); }
        }
        public override GH_Exposure Exposure => GH_Exposure.primary;
    }
}
