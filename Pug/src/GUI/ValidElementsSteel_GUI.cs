/*
 * Lists every way of taking a structure's members from a steel stock, with a weight for each. Each
 * line becomes a member with its length and a minimum cross-section index. GetValidElements then
 * searches depth first: for each member in turn, it tries every element that is long enough and
 * has a large enough cross section. It shortens that element while the deeper members are placed
 * and restores it afterwards. Each complete assignment becomes one branch of the tree output, with
 * its weight at the same position in the weight list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Data;

using Pug.Material_Circularity;
using Pug.UIWidgets;
using Pug.Utilities;

namespace Pug.GUI
{
    public class ValidElementsSteel_GUI : SubComponent
    {
        public override string name()
        {
            return "Steel";
        }

        public override string display_name()
        {
            return "Steel";
        }

        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit unit = new EvaluationUnit(name(), display_name(), "Valid Elements.");
            unit.Icon = Properties.Resources.Plugin_Symbols_222_10;
            mngr.RegisterUnit(unit);

            Setup(unit);
        }

        public override void OnComponentLoaded()
        {
        }

        protected void Setup(EvaluationUnit unit)
        {
            unit.RegisterInputParam(new Param_Line(), "Lines", "L", "Member lines of the structure.", GH_ParamAccess.list);
            unit.RegisterInputParam(new Param_Integer(), "Min Cross Sections", "CS", "Minimum cross section index for each member.", GH_ParamAccess.list);
            unit.RegisterInputParam(new Param_Pug(), "Stock", "S", "Stock of available structural elements." , GH_ParamAccess.item);

            unit.RegisterOutputParam(new Param_Integer(), "Cross Sections", "CS", "Cross Sections from the material stock.");
            unit.RegisterOutputParam(new Param_Number(), "Weight", "W", "Minimum cross section index for each member.");
        }

        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = "";
            level = GH_RuntimeMessageLevel.Blank;
            List<Line> lines = new List<Line>();
            List<int> crosecs = new List<int>();
            GH_Pug pug = new GH_Pug();
            if (!DA.GetDataList(0, lines)) return;
            if (!DA.GetDataList(1, crosecs)) return;
            if (!DA.GetData(2, ref pug)) return;
            Stock_Steel stock = (Stock_Steel)pug.Value;

            // Member i takes its id from the line's position and its minimum cross-section index
            // from crosecs[i], so crosecs needs an entry for every line.
            List<Member_Steel> members = lines.Select((line, i) => new Member_Steel(i, crosecs[i], line.Length)).ToList();
            GH_Structure<GH_Integer> elements = new GH_Structure<GH_Integer>();
            List<double> weights = new List<double>();
            foreach (var solution in GenerateSolutions(members, stock))
            {
                // Branch path k holds the k-th solution as enumerated. It lists, in member order,
                // the element index each member uses.
                elements.AppendRange(solution.Key.Select(x => new GH_Integer(x)), new GH_Path(weights.Count));
                weights.Add(solution.Value);
            }
            DA.SetDataTree(0, elements);
            DA.SetDataList(1, weights);
        }

        //generate possible solutions based on the viability 
        public Dictionary<List<int>, double> GenerateSolutions(List<Member_Steel> members, Stock_Steel stock)
        {
            //this is a partition problem, so we need a lot of computation.
            //no need to reduce the results in the first round. It will give us the range of cases that can exist.

            Dictionary<List<int>,double> valid_elements = new Dictionary<List<int>, double>();
            int member_index = 0;

            GetValidElements(member_index, members.Count, ref valid_elements, members, stock);
            
            return valid_elements;
        }

        /// <summary>
        /// Recursive step, where member_index counts the members already placed. The stock passed
        /// in is the received stock itself; it is changed during the search and each change is
        /// undone on the way back. Afterwards, the members keep the ElementID of the last
        /// assignment tried.
        /// </summary>
        private void GetValidElements(int member_index, int members_count, ref Dictionary<List<int>, double> dictionary_elements, List<Member_Steel> members, Stock_Steel stock)
        {
            //final iteration for the member.
            if (member_index == members_count)
            {
                //memberID,elementID

                //this method adds to the dictionary
                List<int> ids_members = new List<int>();
                double weight = 0;

                foreach (Member_Steel m in members)
                {
                    ids_members.Add(m.ElementID);
                    // The weight is each member's length times its element's RelativeWeight,
                    // summed. For example, lengths 2 and 3 on elements with weights 10 and 5 give
                    // 2*10 + 3*5 = 35.
                    weight += m.Length * stock.Elements[m.ElementID].RelativeWeight;
                }

                // A new list is made each time, and list keys compare by reference, so two
                // solutions with the same indices never collide.
                dictionary_elements.Add(ids_members, weight);
            }
            else
            {
                //gets the elements that are available in the storage

                List<int> id_valid_elements = new List<int>();

                for (int i = 0; i < stock.Elements.Count; i++)
                {
                    // IndexOf gives the element's cross-section position in stock.CroSecs, or -1
                    // if it is absent, and -1 fails any member index of 0 or more.
                    if (members[member_index].Length <= stock.Elements[i].AvailableLength && members[member_index].CS <= stock.CroSecs.IndexOf((stock.Elements[i].CroSec)))
                    {
                        //adds to the id of valid elements
                        id_valid_elements.Add(i);
                    }
                }

                //loops through every available element
                foreach (int element_index in id_valid_elements)
                {
                    double availableStorage = stock.Elements[element_index].AvailableLength;

                    //use the storage
                    members[member_index].ElementID = element_index;
                    stock.Elements[element_index].Use(members[member_index].Length);
                    
                    //move to next
                    GetValidElements(member_index + 1, members_count, ref dictionary_elements, members, stock);

                    // Restores the length before the next element is tried, so each branch starts
                    // from the state its caller saw. For example, take elements of 6 and 2,
                    // members of 2 and 3, and cross sections that pass. The first member on
                    // element 0 leaves 4 there, the second also fits element 0, and that gives
                    // [0,0]. After the reset, the first member on element 1 leaves element 0 at 6,
                    // which gives [1,0].
                    stock.Elements[element_index].AvailableLength = availableStorage;

                }
            }

            return;
        }


    }
}
