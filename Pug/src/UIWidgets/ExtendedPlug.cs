/*
 * Wraps a Grasshopper parameter together with three pieces of extra data: a menu flag, an
 * EvaluationUnit and a list of strings. The constructor fixes the parameter and it stays read-only
 * afterwards. The other three are plain get/set properties with no checks; the flag starts as
 * false and the other two start as null.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

namespace Pug.UIWidgets
{
    public class ExtendedPlug
    {
        bool isMenu;
        IGH_Param parameter;
        EvaluationUnit unit;
        List<string> EnumValues;

        public IGH_Param Parameter
        {
            get
            {
                return parameter;
            }
        }

        public ExtendedPlug(IGH_Param parameter)
        {
            this.parameter = parameter;

        }

        public bool IsMenu
        {
            get
            {
                return isMenu;
            }
            set
            {
                isMenu = value;
            }
        }

        public EvaluationUnit Unit
        {
            get
            {
                return unit;
            }
            set
            {
                unit = value;
            }
        }

        /// <summary>
        /// The getter returns the same list instance that was assigned, so changes a caller makes
        /// to it are also seen through this property.
        /// </summary>
        public List<string> EnumInput
        {
            get
            {
                return EnumValues;
            }
            set
            {
                EnumValues = value;
            }

        }
    }
    

}
