/*
 * Switcher sub-component that subtracts a number from a Pug tensor. It registers one evaluation
 * unit with tensor and value inputs and a tensor output. Solving delegates to
 * TensorOperations_GUI.Operate with a lambda that subtracts the value from the array. Operate
 * fills the message and level that are handed back.
 */
using Grasshopper.Kernel;
using Rhino.Geometry;
using System.Drawing;
using Pug.Neural_Networks;
using Pug.UIWidgets;
using Pug.Utilities;

namespace Pug.GUI
{
  public class TensorOperationsSubtraction_GUI : SubComponent
  {
    public override string name()
    {
      return "Tensor Substraction";
    }

    public override string display_name()
    {
      return "Substraction";
    }
    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {

      EvaluationUnit unit = new EvaluationUnit(name(), display_name(), "Substraction.");
      unit.Icon = Properties.Resources.tensor_substraction;
      mngr.RegisterUnit(unit);
      Setup(unit);
    }

    public override void OnComponentLoaded()
    {
    }

    protected void Setup(EvaluationUnit unit)
    {
      unit.RegisterInputParam(new Param_Pug(), "Tensor", "T", "Tensor", GH_ParamAccess.item);
      // The value input is registered second, so it arrives as input 1 after the tensor at input
      // 0.
      unit.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), "Values", "Val", "Values to operate with the input tensor.", GH_ParamAccess.item);
      unit.RegisterOutputParam(new Param_Pug(), "Tensor", "T", "Tensor");


    }

    public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
    {
      // Operand order matters here: the value is subtracted from each array element, so the array
      // minus 1 lowers every element by 1.
      TensorOperations_GUI.Operate(DA, (array, value) => array - value, out msg, out level);
    }
  }
}
