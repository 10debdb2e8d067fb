/*
 * Gives pinion and gear each their own GearToothChamfer, created with the object so neither starts
 * null. Each holds a diameter, a depth and two offsets.
 */
namespace SelroLia.Gears.Plugin
{
    class GearsChamfers
    {
        public GearToothChamfer Pinion { get; set; } = new GearToothChamfer();
        public GearToothChamfer Gear { get; set; } = new GearToothChamfer();
    }

    class GearToothChamfer
    {
        public double DaDiameter { get; set; }
        public double Depth { get; set; }
        public double ChamferOffsetFirst { get; set; }
        public double ChamferOffsetSecond { get; set; }
    }
}
