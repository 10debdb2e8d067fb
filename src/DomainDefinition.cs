/*
 * Holds one ET intersection radius each for pinion and gear.
 */
namespace SelroLia.Gears.Plugin
{
    class DomainDefinition
    {
        public double RadiusIntersectionETPinion { get; set; }
        public double RadiusIntersectionETGear { get; set; }
    }
}
