/*
 * Tracks one steel stock piece by material, cross-section and remaining length; members consume
 * length from it until Reset restores the initial length.
 */
using System;
using System.Linq;
using Pug.Utilities;

namespace Pug.Material_Circularity
{
    public class Element_Steel : IGrassPug
    {
        public string Material { get; set; }
        public string CroSec { get; set; }
        public double InitialLength { get; set; }
        public double AvailableLength { get; set; }
        public double RelativeWeight { get; set; }

        public Element_Steel(string material, string crosec, double initial_length)
        {
            this.Material = material;
            this.CroSec = crosec;
            this.InitialLength = initial_length;
            this.AvailableLength = initial_length;
        }

        /// <summary>
        /// With the three-argument constructor RelativeWeight stays 0; Stock_Steel orders
        /// cross-sections by this weight.
        /// </summary>
        public Element_Steel(string material, string crosec, double initial_length, double weight)
            : this(material, crosec, initial_length)
        {
            this.RelativeWeight = weight;
        }

        public override string ToString()
        {
            return $"SteelElement->Material:{this.Material};CroSec:{this.CroSec};AvailableLength:{this.AvailableLength}";
        }

        /// <summary>
        /// Length is consumed only when enough remains; asking for exactly AvailableLength succeeds
        /// and leaves 0, and a refused request changes nothing.
        /// </summary>
        public bool Use(double required_length)
        {
            if (required_length > AvailableLength)
            {
                return false;
            }

            this.AvailableLength -= required_length;
            return true;
        }

        public void Reset()
        {
            this.AvailableLength = this.InitialLength;
        }

        /// <summary>
        /// A member fits when its list of acceptable cross-sections names this one and enough
        /// length remains; the check consumes no length.
        /// </summary>
        public bool IsCompatible(Member_Steel member)
        {
            if (member.CroSecs.Contains(this.CroSec) && this.AvailableLength >= member.Length)
            {
                return true;
            }
            return false;
        }
    }
}
