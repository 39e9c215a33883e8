/*
 * Applies a set of bamboo member cuts to a stock and outputs the updated stock with a reward.
 * SolveInstance reads the stock, the members and one culm index per member. Cut works on a copy of
 * the stock, cutting each member from its culm in turn and summing the reward each cut returns. If
 * any member can't be cut, nothing is output and an error is reported.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;

using Pug.Material_Circularity;
using Pug.UIWidgets;
using Pug.Utilities;

namespace Pug.GUI
{
    public class UpdateStockBamboo_GUI : SubComponent
    {
        public override string name()
        {
            return "Bamboo";
        }

        public override string display_name()
        {
            return "Bamboo";
        }

        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit unit = new EvaluationUnit(name(), display_name(), "Valid Elements.");
            unit.Icon = Properties.Resources.Plugin_Symbols_222_17;
            mngr.RegisterUnit(unit);

            Setup(unit);
        }

        public override void OnComponentLoaded()
        {
        }

        protected void Setup(EvaluationUnit unit)
        {
            unit.RegisterInputParam(new Param_Pug(), "Stock", "S", "Stock of building elements.", GH_ParamAccess.item);
            unit.RegisterInputParam(new Param_Pug(), "Member", "M", "Bamboo member.", GH_ParamAccess.list);
            unit.RegisterInputParam(new Param_Integer(), "Element index", "N", "Index of bamboo element from stock.", GH_ParamAccess.list);

            unit.RegisterOutputParam(new Param_Pug(), "Stock", "S", "Updated stock.");
            unit.RegisterOutputParam(new Param_Number(), "Reward", "R", "Reward for that particular action.");
        }

        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = "";
            level = GH_RuntimeMessageLevel.Blank;
            GH_Pug pug = new GH_Pug();
            List<GH_Pug> pugs = new List<GH_Pug>();
            List<int> indices = new List<int>();
            if (!DA.GetData(0, ref pug)) return;
            // The cast throws if the incoming value is not a Stock_Bamboo.
            Stock_Bamboo stock = (Stock_Bamboo)pug.Value;
            if (!DA.GetDataList(1, pugs)) return;
            // Likewise, each item in the member list must hold a Member.
            List<Member> members = pugs.Select(p => (Member)p.Value).ToList();
            if (!DA.GetDataList(2, indices)) return;

            Stock_Bamboo updated = Cut(stock, members, indices, out double reward);
            if (updated == null)
            {
                msg = "A member does not fit its element. ";
                level = GH_RuntimeMessageLevel.Error;
                return;
            }
            DA.SetData(0, updated);
            DA.SetData(1, reward);
        }

        /// <summary>
        /// Cuts each member from the culm at its index; null when one does not fit. The stock
        /// received is shared with other components, so the cuts go to a copy, in which each culm
        /// that is cut gets a new Available list.
        /// </summary>
        internal static Stock_Bamboo Cut(Stock_Bamboo stock, List<Member> members, List<int> indices, out double reward)
        {
            Stock_Bamboo updated = new Stock_Bamboo(stock.Culms);
            reward = 0;
            // The index list drives the loop, pairing indices[i] with members[i]. The member list
            // needs at least as many entries as the index list, and any extra members are ignored.
            for (int i = 0; i < indices.Count; i++)
            {
                Culm culm = updated.Culms[indices[i]];
                // The best offset has the largest split, as StructureEnv.find_next_state picks.
                var t_list = culm.Check(members[i]);
                // Check gives offsets, each with a split value, and the offset with the largest
                // value is used. An empty result means the member fits nowhere on that culm.
                var solution = t_list.Count > 0 ? culm.ExtractSolution(t_list.OrderByDescending(x => x.Value).First().Key, members[i]) : null;
                // Returning null drops the partly cut copy, so neither a partial stock nor a
                // partial reward reaches the outputs.
                if (solution == null)
                    return null;
                // Item2 of the solution is the reward for that cut; two cuts scoring 0.4 and 0.3
                // give a total of 0.7.
                reward += solution.Item2;
            }
            return updated;
        }
    }
}
