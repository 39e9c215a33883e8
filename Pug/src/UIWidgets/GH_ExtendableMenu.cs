using System.Collections.Generic;

namespace Pug.UIWidgets
{
    /// <summary>
    /// A titled group of a unit's inputs that can be expanded or collapsed; the inputs stay on the
    /// component either way.
    /// </summary>
    public class GH_ExtendableMenu
    {
        public GH_ExtendableMenu(int tag, string name)
        {
            Tag = tag;
            Name = name;
            Inputs = new List<ExtendedPlug>();
        }

        public int Tag { get; }

        public string Name { get; set; }

        public bool Expanded { get; private set; }

        public List<ExtendedPlug> Inputs { get; }

        public void Expand()
        {
            Expanded = true;
        }

        public void Collapse()
        {
            Expanded = false;
        }

        public void RegisterInputPlug(ExtendedPlug plug)
        {
            plug.IsMenu = true;
            Inputs.Add(plug);
        }
    }
}
