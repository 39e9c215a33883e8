using System.Collections.Generic;

namespace Pug.UIWidgets
{
    /// <summary>
    /// Holds the evaluation units of a switcher component in registration order.
    /// </summary>
    public class EvaluationUnitManager
    {
        public EvaluationUnitManager(GH_SwitcherComponent component)
        {
            Component = component;
            Units = new List<EvaluationUnit>();
        }

        public GH_SwitcherComponent Component { get; }

        public List<EvaluationUnit> Units { get; }

        public void RegisterUnit(EvaluationUnit unit)
        {
            unit.Component = Component;
            Units.Add(unit);
        }
    }
}
