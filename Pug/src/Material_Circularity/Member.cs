/*
 * Describes a member by points S along its axis, with a tolerance S0 before and S1 after each
 * point; Length is the span from the first point to the last.
 */
using System.Collections.Generic;
using Pug.Utilities;

namespace Pug.Material_Circularity
{
    public class Member : IGrassPug
    {
        public int ID { get; set; }
        public List<int> S0 { get; set; }
        public List<int> S1 { get; set; }
        public List<int> S { get; set; }
        public double Length { get; set; }

        public Member(int id, List<int> s, List<int> s0, List<int> s1)
        {
            this.ID = id;
            this.S = s;
            this.S1 = s1;
            this.S0 = s0;
            this.Length = s[s.Count - 1] - s[0];
        }

        /// <summary>
        /// Returns the culm ID plus one from the first solution for this member, so 0 means
        /// unplaced; e.g. culm ID 2 gives 3.
        /// </summary>
        public int GetCulm(List<Solution> solutions)
        {
            foreach (var solution in solutions)
            {
                if (this.ID == solution.MemberID)
                {
                    return solution.Culm.ID + 1;
                }
            }
            return 0;
        }
    }
}
