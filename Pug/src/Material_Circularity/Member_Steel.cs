/*
 * Describes a steel member by length and either a list of acceptable cross-section names or an ID
 * with a numeric cross-section.
 */
using System.Collections.Generic;
using Pug.Utilities;

namespace Pug.Material_Circularity
{
    public class Member_Steel : IGrassPug
    {
        public List<string> CroSecs { get; set; }
        public double Length { get; set; }
        public int ID { get; set; }
        public int CS { get; set; }
        public int ElementID { get; set; }

        public Member_Steel(List<string> crosecs, double length)
        {
            this.CroSecs = crosecs;
            this.Length = length;
        }

        /// <summary>
        /// This form leaves CroSecs unset, while ToString reads CroSecs.
        /// </summary>
        public Member_Steel(int id, int crosec, double length)
        {
            this.ID = id;
            this.CS = crosec;
            this.Length = length;
        }

        public override string ToString()
        {
            return $"SteelMember->CroSec:{crosecs_to_list()};Length:{this.Length}";
        }

        /// <summary>
        /// Joins CroSecs with semicolons, e.g. ["A", "B"] gives "A;B", and an empty list gives an
        /// empty string.
        /// </summary>
        private string crosecs_to_list()
        {
            string target = "";
            for (int i = 0; i < this.CroSecs.Count; i++)
            {
                if (i != 0)
                {
                    target += ";";
                }
                target += this.CroSecs[i];
            }
            return target;
        }
    }
}
