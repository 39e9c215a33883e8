/*
 * Draws the current state of a cart-pole environment: it reads one environment object, casts it to
 * CartPoleEnv and passes that environment's own state to Render in "human" mode, then sends the
 * returned geometry to the output.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Rhino;
using Rhino.Geometry;
using Pug.Environments;
using Pug.Agents;
using Pug.Utilities;
using Pug.Properties;

namespace Pug.GUI
{
    public class CartPole_Render_GUI : GH_Component
    {

        public CartPole_Render_GUI()
          : base("Render", "Render", "Render current state of CartPole Environment", "Pug", "3. Environments")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Pug(), "Env", "E", "Environment object", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Geometry", "G", "Rendered geometry", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            GH_Pug gh_pug = new GH_Pug();

            // Without an environment the output stays unset.
            if (!DA.GetData(0, ref gh_pug))
                return;

            // The cast throws InvalidCastException when the wrapped object is not a CartPoleEnv,
            // so only cart-pole environments may be wired in.
            var myEnv = (CartPoleEnv)gh_pug.Value;

            var geometry = myEnv.Render(myEnv.state, "human");

            DA.SetDataList(0, geometry);
        }

        protected override Bitmap Icon => Resources.Plugin_Symbols_222_4;

        public override Guid ComponentGuid
        {
            get { return new Guid("c6460d31-a8c2-435c-8e9f-5f495b74888d"); }
        }
    }
}
