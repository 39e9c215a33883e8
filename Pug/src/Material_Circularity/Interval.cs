/*
 * Closed integer range [T1, T2], where Contains counts both ends; Length is computed once in the
 * constructor and does not follow later changes to T1 or T2.
 */
using Pug.Utilities;

namespace Pug.Material_Circularity
{
    public class Interval
    {
        public int T1 { get; set; }
        public int T2 { get; set; }
        public double Length { get; set; }
        
        public Interval(int extreme1, int extreme2)
        {
            this.T1 = extreme1;
            this.T2 = extreme2;
            this.Length = this.T2 - this.T1;
        }

        public bool Contains(int t)
        {
            return t >= this.T1 && t <= this.T2;
        }
    }
}
