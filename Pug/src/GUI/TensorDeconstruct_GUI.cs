/*
 * Grasshopper component that unpacks a Pug tensor into plain numbers. It reads a tensor and an
 * optional batch index, flattens the NDArray into one list, and slices that list by item size.
 * Without a batch index, each batch item becomes its own branch of a data tree. With an index,
 * only that item's values come out as a flat list. Float tensors yield numbers and byte tensors
 * yield integers, and the per-item shape and batch count are output after the values.
 */
using System;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System.Drawing;
using Pug.Neural_Networks;
using Pug.Utilities;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Data;

namespace Pug.GUI
{
    public class TensorDeconstruct_GUI : GH_Component
  {
        public TensorDeconstruct_GUI()
          : base("Deconstruct Tensor", "Tensor","Deconstruct Tensor.", "Pug","1. Neural Networks")
        { }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Pug(), "Tensor", "T", "Tensor", GH_ParamAccess.item);
            pManager.AddParameter(new Param_Integer(), "Batch", "B", "Optional batch to get from tensor. If no input is provided, the complete tensor is deconstructed.", GH_ParamAccess.item);
            // Leaving the batch input optional lets GetData fail quietly below, and that failure
            // is what selects deconstruction of the whole tensor.
            Params.Input[1].Optional = true;

        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new Param_Number(), "Values", "Val", "Tensor values.", GH_ParamAccess.list);
            pManager.AddParameter(new Param_Integer(), "Shape", "S", "Tensor shape without batch dimension.", GH_ParamAccess.list);
            pManager.AddParameter(new Param_Integer(), "Batch Dimension", "B", "Batch dimension.",GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            string message = "";
            GH_Pug tensor_pug = new GH_Pug();
            int batch = 0;
            // Checking the wrapped value's type here guarantees that the 'as' cast below never
            // yields null.
            if (!DA.GetData(0, ref tensor_pug) || !(tensor_pug.Value is Tensor))
            {
                message += "Input tensor is null. ";
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, message);
                return;
            }

            Tensor tensor = tensor_pug.Value as Tensor;
            // Item size is the product of Shape. For example, [28, 28] gives 784, so batch item i
            // occupies indices 784*i to 784*i+783 of the flattened list.
            int tensorSize = tensor.GetSize();
            if (tensor.Type == typeof(float))
            {
                GH_Structure<GH_Number> data = new GH_Structure<GH_Number>();
                // Reshaping to a single axis of length item size times BatchDim flattens all items
                // in order; 3 items of 4 values give 12 values.
                var allValues = ((float[])tensor.Array.reshape(tensorSize * tensor.BatchDim).ToMultiDimArray<float>()).ToList();
                if (!DA.GetData(1, ref batch))
                {
                    for (int i = 0; i < tensor.BatchDim; i++)
                    {
                        // Each batch item gets its own branch, so item 2 lands on path {2}.
                        GH_Path path = new GH_Path(i);

                        data.EnsurePath(path);

                        var values = allValues.GetRange(tensorSize * (i), tensorSize).ToList();

                        data.AppendRange(values.Select(x => new GH_Number(x)));
                    }

                    // The output is registered with list access, but a whole tree is written so
                    // that the items stay in separate branches.
                    DA.SetDataTree(0, data);
                }
                else
                {
                    // Valid indices run from 0 to BatchDim - 1. Any other index would make
                    // GetRange throw, so it is reported as an error instead.
                    if (batch < 0 || batch >= tensor.BatchDim)
                    {
                        message += "Requested batch exceeds tensor dimension. ";
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, message);
                        return;
                    }

                    DA.SetDataList(0, allValues.GetRange(tensorSize * (batch), tensorSize).ToArray().Select(x => new GH_Number(x)));
                }
            }
            else if (tensor.Type == typeof(byte))
            {
                GH_Structure<GH_Integer> data = new GH_Structure<GH_Integer>();
                // Byte values are widened to GH_Integer, so they come out in the range 0 to 255.
                var allValues = tensor.Array.reshape(tensorSize * tensor.BatchDim).ToByteArray().ToList();
                if (!DA.GetData(1, ref batch))
                {
                    for (int i = 0; i < tensor.BatchDim; i++)
                    {
                        GH_Path path = new GH_Path(i);

                        data.EnsurePath(path);

                        var values = allValues.GetRange(tensorSize * (i), tensorSize).ToList();

                        data.AppendRange(values.Select(x => new GH_Integer(x)));
                    }

                    DA.SetDataTree(0, data);
                }
                else
                {
                    if (batch < 0 || batch >= tensor.BatchDim)
                    {
                        message += "Requested batch exceeds tensor dimension. ";
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, message);
                        return;
                    }

                    DA.SetDataList(0, allValues.GetRange(tensorSize * (batch), tensorSize).ToArray().Select(x => new GH_Integer(x)));
                }
            }

            // Shape and batch count are written for both the whole-tensor path and the
            // single-batch path.
            DA.SetDataList(1, tensor.Shape);
            DA.SetData(2, tensor.BatchDim);
        }
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.tensorflow_deconstruct;
            }
        }

        public override Guid ComponentGuid
        {
            // Grasshopper identifies saved instances of the component by this GUID, so changing it
            // breaks existing definitions.
            get { return new Guid("78bea7fc-0094-4fbd-9adf-2c594eab2a38"); }
        }
        public override GH_Exposure Exposure => GH_Exposure.primary;
    }
}
