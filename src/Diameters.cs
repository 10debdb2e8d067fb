/*
 * Holds pitch and basic diameters for pinion and gear; all default to 0.
 */
namespace SelroLia.Gears.Plugin
{
    class Diameters
    {
        public double PinionPitchDiameter { get; set; }
        public double PinionBasicDiameter { get; set; }
        public double GearPitchDiameter { get; set; }
        public double GearBasicDiameter { get; set; }
    }
}
