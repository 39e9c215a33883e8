/*
 * Bundles the params of one switcher mode. The register methods name each param, set input access
 * and any default value, and wrap the param in an ExtendedPlug that points back to this unit.
 * EvaluationUnitManager.RegisterUnit sets Component later, and GH_SwitcherComponent.SwitchUnit
 * puts the Inputs and Outputs lists after the component's own params.
 */
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

namespace Pug.UIWidgets
{
    /// <summary>
    /// One mode of a switcher component: its name, icon, and the inputs and outputs it adds after
    /// the component's own.
    /// </summary>
    public class EvaluationUnit
    {
        public EvaluationUnit(string name, string displayName, string description, Bitmap icon = null)
        {
            Name = name;
            DisplayName = displayName;
            Description = description;
            Icon = icon;
            Inputs = new List<ExtendedPlug>();
            Outputs = new List<ExtendedPlug>();
            Menus = new List<GH_ExtendableMenu>();
        }

        /// <summary>
        /// SwitchUnit finds units by this name with First, so if two units share a name only the
        /// earlier one can become active.
        /// </summary>
        public string Name { get; }

        public string DisplayName { get; }

        public string Description { get; }

        public Bitmap Icon { get; set; }

        public GH_SwitcherComponent Component { get; set; }

        /// <summary>
        /// List order is param order: with 2 own inputs, the unit's first input is read at
        /// data-access index 2. Plugs that are added only to a menu never reach the component,
        /// because SwitchUnit reads only this list.
        /// </summary>
        public List<ExtendedPlug> Inputs { get; }

        public List<ExtendedPlug> Outputs { get; }

        public List<GH_ExtendableMenu> Menus { get; }

        /// <summary>
        /// A default value becomes the input's persistent data, used while nothing is wired in.
        /// </summary>
        public void RegisterInputParam(IGH_Param param, string name, string nickName, string description, GH_ParamAccess access, IGH_Goo defaultValue = null)
        {
            param.Name = name;
            param.NickName = nickName;
            param.Description = description;
            param.Access = access;
            if (defaultValue != null)
                param.SetPersistentData(defaultValue);
            Inputs.Add(new ExtendedPlug(param) { Unit = this });
        }

        public void RegisterOutputParam(IGH_Param param, string name, string nickName, string description)
        {
            param.Name = name;
            param.NickName = nickName;
            param.Description = description;
            Outputs.Add(new ExtendedPlug(param) { Unit = this });
        }

        public void AddMenu(GH_ExtendableMenu menu)
        {
            Menus.Add(menu);
        }
    }
}
