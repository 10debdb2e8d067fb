/*
 * Carries one pair's setup as plain properties: tooth numbers, offsets, centre distance, ratio,
 * angles, coefficients, and enum choices of model, standard and build type.
 */
namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Класс для сохранения промежуточных результатов прогтраммы.
    /// </summary>
    class PairGearingsParametersForMechanisms
    {
        public double PinionTeethNumber { get; set; }
        public double GearTeethNumber { get; set; }
        public double OffsetFirstObj { get; set; }
        public double OffsetSecondObj { get; set; }
        public double CenterDistance { get; set; }
        public double Ratio { get; set; }
        /// <summary>
        /// Type is the enum compared with Type.Internal in the calculators, not System.Type, which
        /// has no such member.
        /// </summary>
        public Type Type { get; set; }
        public Model Model { get; set; }
        public CenterDistanceToothSelectedModel CenterDistanceToothSelectedModel { get; set; }
        public CenterDistanceOffsetModel CenterDistanceOffsetModel { get; set; }
        public BuildType3D Type3D { get; set; }
        public ContourStandard ContourStandard { get; set; }
        public ModuleStandard ModuleStandard { get; set; }
        public AngleType AngleType { get; set; }
        /// <summary>
        /// These two angles share their names with the EstimatedParameters properties marked as
        /// radians.
        /// </summary>
        public double RadToothLeaningAngle { get; set; }
        public double RadPressureAngle { get; set; }
        public double BoundaryToothDepthCoefficient { get; set; }
        public double RadialBacklashCoefficient { get; set; }
        public double FilletRadius { get; set; }
    }
}
