/*
 * Grasshopper component that gives a Pug tensor a new per-item shape. It reads the tensor, works
 * on a fresh Tensor built from it, and reads the target shape as a list. It then reshapes while
 * keeping the batch axis and outputs the result. A missing tensor or shape stops the solve with an
 * error.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System.Drawing;
using Pug.Neural_Networks;
using Grasshopper.Kernel.Parameters;
using Pug.Utilities;

namespace Pug.GUI
{
    public class TensorReshape_GUI : GH_Component
  {
        public TensorReshape_GUI()
          : base("Reshape Tensor", "Tensor","Reshape Tensor.", "Pug","1. Neural Networks")
        { }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Pug(), "Tensor", "T", "Tensor", GH_ParamAccess.item);
            // The shape list excludes the batch axis, which the reshape adds back as the leading
            // dimension.
            pManager.AddParameter(new Param_Integer(), "Shape", "Val", "Values to operate with the input tensor.", GH_ParamAccess.list);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
          pManager.AddParameter(new Param_Pug(), "Tensor", "T", "Tensor",GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            string message = "";
            GH_Pug tensor_pug = new GH_Pug();
            if (!DA.GetData(0, ref tensor_pug))
            {
                message += "Input tensor is null. ";
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, message);
                return;
            }

            // Reshape reassigns Array and Shape, so working on a new Tensor leaves the input
            // object's properties untouched.
            Tensor tensor = new Tensor((Tensor)tensor_pug.Value);
            List<int> shape = new List<int>();
            if (!DA.GetDataList(1, shape))
            {
                message += "Check input shape. ";
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, message);
                return;
            }

            // BatchDim stays the leading axis, so the product of the new shape must equal the old
            // item size; for example, [28, 28] can become [784] or [4, 196].
            tensor.Reshape(shape);

            DA.SetData(0, tensor);
        }
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.tensorflow_reshape;
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("68fa2179-3519-40e6-a176-7d2bfade35fd"); }
        }
        public override GH_Exposure Exposure => GH_Exposure.primary;
    }
}
