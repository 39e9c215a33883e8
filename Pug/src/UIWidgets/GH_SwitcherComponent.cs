using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.Kernel;

namespace Pug.UIWidgets
{
    /// <summary>
    /// A component with several evaluation units, one active at a time. The active unit's inputs
    /// and outputs follow the component's own in Params, so data-access indices run on from them;
    /// the context menu switches between the units.
    /// </summary>
    public abstract class GH_SwitcherComponent : GH_Component
    {
        readonly int own_inputs;
        readonly int own_outputs;

        protected GH_SwitcherComponent(string name, string nickname, string description, string category, string subCategory)
            : base(name, nickname, description, category, subCategory)
        {
            own_inputs = Params.Input.Count;
            own_outputs = Params.Output.Count;
            EvaluationUnits = new EvaluationUnitManager(this);
            RegisterEvaluationUnits(EvaluationUnits);
            SwitchUnit(DefaultEvaluationUnit ?? EvaluationUnits.Units.First().Name);
        }

        /// <summary>
        /// Title of the context-menu entry that lists the units.
        /// </summary>
        public virtual string UnitMenuName => "Evaluation Units";

        /// <summary>
        /// Name of the unit that is active when the component is created; null means the first one.
        /// </summary>
        protected virtual string DefaultEvaluationUnit => null;

        public EvaluationUnitManager EvaluationUnits { get; }

        public EvaluationUnit ActiveUnit { get; private set; }

        /// <summary>
        /// The active unit's icon, unless the component has its own.
        /// </summary>
        protected override Bitmap Icon => ActiveUnit?.Icon;

        protected abstract void RegisterEvaluationUnits(EvaluationUnitManager mngr);

        protected abstract void SolveInstance(IGH_DataAccess DA, EvaluationUnit unit);

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            SolveInstance(DA, ActiveUnit);
        }

        /// <summary>
        /// Makes the named unit active: its params replace those of the previous unit, and take over
        /// the wires of the previous params of the same name; the wires of the others are removed.
        /// </summary>
        public void SwitchUnit(string unitName)
        {
            EvaluationUnit unit = EvaluationUnits.Units.First(u => u.Name == unitName);
            List<IGH_Param> oldInputs = Params.Input.Skip(own_inputs).ToList();
            List<IGH_Param> oldOutputs = Params.Output.Skip(own_outputs).ToList();
            List<List<IGH_Param>> sources = oldInputs.Select(p => p.Sources.ToList()).ToList();
            oldInputs.ForEach(p => p.RemoveAllSources());
            Params.Input.RemoveRange(own_inputs, Params.Input.Count - own_inputs);
            Params.Output.RemoveRange(own_outputs, Params.Output.Count - own_outputs);
            Params.Input.AddRange(unit.Inputs.Select(plug => plug.Parameter));
            Params.Output.AddRange(unit.Outputs.Select(plug => plug.Parameter));
            foreach (IGH_Param input in unit.Inputs.Select(plug => plug.Parameter))
            {
                int previous = oldInputs.FindIndex(p => p.Name == input.Name);
                if (previous >= 0)
                    sources[previous].ForEach(input.AddSource);
            }
            foreach (IGH_Param output in oldOutputs)
            {
                IGH_Param replacement = unit.Outputs.Select(plug => plug.Parameter).FirstOrDefault(p => p.Name == output.Name);
                foreach (IGH_Param recipient in output.Recipients.ToList())
                {
                    if (replacement == null)
                        recipient.RemoveSource(output);
                    else
                        recipient.ReplaceSource(output, replacement);
                }
            }
            ActiveUnit = unit;
            ExpireSolution(false);
        }

        protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
        {
            var units = new ToolStripMenuItem(UnitMenuName);
            foreach (EvaluationUnit unit in EvaluationUnits.Units)
            {
                var item = new ToolStripMenuItem(unit.DisplayName, unit.Icon, (sender, e) =>
                {
                    SwitchUnit(unit.Name);
                    ExpireSolution(true);
                });
                item.Checked = unit == ActiveUnit;
                item.ToolTipText = unit.Description;
                units.DropDownItems.Add(item);
            }
            menu.Items.Add(units);
        }
    }
}
