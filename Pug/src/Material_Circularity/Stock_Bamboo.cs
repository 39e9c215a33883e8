/*
 * Holds bamboo stock built from copies of the given culms; each copy shares its Nodes and
 * Available lists with the culm it came from.
 */
using System.Collections.Generic;
using System.Linq;
using Pug.Utilities;

namespace Pug.Material_Circularity
{
    public class Stock_Bamboo : IGrassPug
    {
        public List<Culm> Culms { get; set; }
        public Stock_Bamboo(List<Culm> elements)
        {
            this.Culms = elements.Select(x => new Culm(x)).ToList();
        }

        public override string ToString()
        {
            return $"Stock->Material:Bamboo;Elements:{this.Culms.Count}";
        }
    }
}
