using Grasshopper.Kernel;
using Pug.Utilities;

namespace Pug
{
    /// <summary>
    /// Parameter of GH_Pug values: anything the plug-in's components pass on is wrapped in a GH_Pug.
    /// </summary>
    public class Param_Pug : GH_Param<GH_Pug>
    {
        protected override GH_Pug PreferredCast(object data)
        {
            return data is IGrassPug pug ? new GH_Pug(pug) : null;
        }
    }
}
