/*
 * Holds eight values, four quantities each for pinion and gear, taken from GOST or numerical
 * geometric results and passed to the GOST control-parameter deviation calculation.
 */
namespace SelroLia.Gears.Plugin
{
    class NominalOffsets
    {
        public double AngleAlfaDPinion { get; set; }
        public double AngleAlfaDGear { get; set; }
        public double DimensionWPinion { get; set; }
        public double DimensionWGear { get; set; }
        public double DimensionMPinion { get; set; }
        public double DimensionMGear { get; set; }
        public double DimensionScPinion { get; set; }
        public double DimensionScGear { get; set; }
    }
}
