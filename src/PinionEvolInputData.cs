/*
 * Has the same eleven properties as GearEvolInputData, with matching names and types, for the
 * pinion. TypeCalculationEvol and GeometricCalculationStandard are enum selectors, and the rest
 * are doubles defaulting to 0.
 */
namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Класс для сохранения входныхе данных для шестерни для построения эвольвенты.
    /// </summary>
    class PinionEvolInputData
    {
        public double PitchDiameter { get; set; }
        public double BasicDiameter { get; set; }
        public double TanPresseAngle { get; set; }
        public double PresseAngle { get; set; }
        public double ThicknessAngle { get; set; }
        public double Da { get; set; }
        public double Df { get; set; }
        public double Offset { get; set; }
        public double TeethNumber { get; set; }
        public TypeCalculationEvol TypeCalculationEvol { get; set; }
        public GeometricCalculationStandard GeometricCalculationStandard { get; set; }
    }
}
