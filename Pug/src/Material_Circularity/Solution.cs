/*
 * Records one cut: the culm copy holding the piece, the member it serves and the offset T0 where
 * that member starts.
 */
using Pug.Utilities;

namespace Pug.Material_Circularity
{
    public class Solution
    {
        public Culm Culm { get; set; }
        public int MemberID { get; set; }
        public int T0 { get; set; }

        public Solution(Culm culm, int member_id, int t0)
        {
            this.Culm = culm;
            this.MemberID = member_id;
            this.T0 = t0;
        }
    }
}
