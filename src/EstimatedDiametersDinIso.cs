using System;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Статический класс, в котором вычисляются делительные и основные диаметра по оценочным формулам.
    /// </summary>
    internal class EstimatedDiametersDinIso
    {
        /// <summary>
        /// Вычисление делительного диаметра.
        /// </summary>
        public static double ReferenceDiameter(EstimatedParameters estimatedParameters, double teethNumber)
        {
            // Abs keeps the diameter positive even when a negative teeth count is passed. Example:
            // z = 20, m = 2, β = 0 gives 40.
            double referenceDiameter = Math.Abs(teethNumber) * estimatedParameters.Module / Math.Cos(estimatedParameters.RadToothLeaningAngle);
            return referenceDiameter;
        }

        /// <summary>
        /// Вычисление основного диаметра.
        /// </summary>
        public static double BasicDiameter(EstimatedParameters estimatedParameters, double teethNumber)
        {
            // Base diameter is d·cos αt; TanPressureAngle is used here as an angle in radians.
            double basicDiameter = ReferenceDiameter(estimatedParameters, teethNumber) * Math.Cos(estimatedParameters.TanPressureAngle);
            return basicDiameter;
        }
    }
}
