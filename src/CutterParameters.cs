/*
 * Holds cutter data as pinion/gear pairs, with working diameters in both directions (part to
 * cutter and cutter to part) for each, plus one unpaired LevelingFactorDy0. It has no logic and
 * every value defaults to 0.
 */
namespace SelroLia.Gears.Plugin
{
    class CutterParameters
    {
        public double PinionDa0 { get; set; }
        public double GearDa0 { get; set; }
        public double RatioPinion0 { get; set; }
        public double RatioGear0 { get; set; }
        public double PinionCenterDistance { get; set; }
        public double GearCenterDistance { get; set; }
        public double WorkingPinionToCutterDiameter { get; set; }
        public double WorkingCutterToPinionDiameter { get; set; }
        public double WorkingGearToCutterDiameter { get; set; }
        public double WorkingCutterToGearDiameter { get; set; }
        public double TetaCutterPinion { get; set; }
        public double TetaCutterGear { get; set; }
        public double LevelingFactorDy0 { get; set; }
    }
}
