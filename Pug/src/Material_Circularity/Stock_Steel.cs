/*
 * Groups steel stock pieces and derives their cross-sections ordered by weight; Reset restores
 * every piece's full length.
 */
using System.Collections.Generic;
using System.Linq;
using Pug.Utilities;

namespace Pug.Material_Circularity
{
    public class Stock_Steel : IGrassPug
    {
        public List<Element_Steel> Elements { get; set; }
        public List<string> CroSecs { get; set; }

        public Stock_Steel(List<Element_Steel> elements)
        {
            this.Elements = elements;

            this.CroSecs = new List<string>();
            // Maps each cross-section to the weight of its first piece; if a later piece of that
            // cross-section has a different weight, CroSecs becomes null and the scan stops.
            Dictionary<string, double> crosecs = new Dictionary<string, double>();
            foreach (var element in elements)
            {
                if (!crosecs.ContainsKey(element.CroSec))
                {
                    crosecs.Add(element.CroSec, element.RelativeWeight);
                }
                else if (crosecs[element.CroSec] != element.RelativeWeight)
                {
                    this.CroSecs = null;
                    break;
                }
            }

            if (this.CroSecs != null)
            {
                // Cross-sections run from lightest to heaviest relative weight, e.g. A at 2.0 and
                // B at 1.0 give [B, A].
                this.CroSecs = crosecs.OrderBy(
                        entry => entry.Value).Select(entry => entry.Key).
                    ToList();
            }
        }

        public override string ToString()
        {
            return $"Stock->Material:Steel;Elements:{this.Elements.Count}";
        }

        public void Reset()
        {
            foreach (var element in this.Elements)
            {
                element.Reset();
            }
        }
    }
}
