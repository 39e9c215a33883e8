using Grasshopper.Kernel;

namespace Pug.UIWidgets
{
    /// <summary>
    /// One unit of a switcher component: it registers its evaluation unit and solves it.
    /// </summary>
    public abstract class SubComponent
    {
        /// <summary>
        /// The unit's name, which the switcher matches against the active unit.
        /// </summary>
        public abstract string name();

        public abstract string display_name();

        public abstract void registerEvaluationUnits(EvaluationUnitManager mngr);

        public abstract void OnComponentLoaded();

        /// <summary>
        /// Reads the unit's inputs and sets its outputs. A problem is reported through msg and
        /// level instead of an exception; msg stays "" when there is none.
        /// </summary>
        public abstract void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level);
    }
}
