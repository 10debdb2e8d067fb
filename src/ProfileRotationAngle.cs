/*
 * Holds rotation angles for pinion and gear, an active pinion angle, an AngleType per part, a
 * TypeBinding choice, and corrected rotation and y offsets, including an extra gear offset. It is
 * plain data with no logic.
 */
namespace SelroLia.Gears.Plugin
{
    class ProfileRotationAngle
    {
        public double PinionAngle { get; set; }
        public double PinionAngleActive { get; set; }
        public double GearAngle { get; set; }
        public AngleType PinionAngleType { get; set; }
        public AngleType GearAngleType { get; set; }
        public TypeBinding TypeBinding { get; set; }
        public double GearCorrectedRotationAngle { get; set; }
        public double GearCorrectedOffsetY { get; set; }
        public double PinionCorrectedOffsetY { get; set; }
        public double AdditionalGearCorrectedOffsetY { get; set; }
    }
}
