/*
 * Serializable gear material: Poisson ratio, elastic modulus and a name defaulting to a shared
 * constant.
 */
using System;
using SelroLia.Command;

namespace SelroLia.Gears.Plugin
{
    [Serializable]
    class GearMaterial
    {
        public double PoissonRatio { get; set; }
        
        public double ElasticModulus { get; set; }
        
        public string Name { get; set; } = Constants.DefaultFragmentMaterial;
    }
}
