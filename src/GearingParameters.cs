/*
 * Holds a leveling factor, pinion and gear working diameters, ratio, an angle and per-part step
 * angles, with no logic.
 */
namespace SelroLia.Gears.Plugin
{
    class GearingParameters
    {
        public double LevelingFactorDy { get; set; }
        public double PinionWorkingDiameter { get; set; }
        public double GearWorkingDiameter { get; set; }
        public double Ratio { get; set; }
        public double AngleToGearing { get; set; }
        public double StepAnglePinion { get; set; }
        public double StepAngleGear { get; set; }
    }
}
