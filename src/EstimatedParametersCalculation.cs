/*
 * Builds an EstimatedParameters object from dialog input. It holds the angles scaled by koefPi,
 * the tooth-depth coefficients with their module-scaled lengths, the transverse pressure angle for
 * the chosen calculation standard, and the normal, transverse and axial pitches. Although this is
 * an instance method, it keeps no state between calls.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Статический класс, в котором вычисляются оценочные параметры.
    /// </summary>
    internal class EstimatedParametersCalculation
    {

        /// <summary>
        /// Вычисление оценочных параметров.
        /// </summary>
        public EstimatedParameters Calculate(DialogData data, double koefPi)
        {
            EstimatedParameters estimatedParameters = new EstimatedParameters();

            // The later Math.Tan, Cos and Sin calls receive these Rad values and work in radians,
            // so koefPi is the factor that brings the dialog angles into radians.
            estimatedParameters.RadToothLeaningAngle = data.ToothLeaningAngle * koefPi;
            estimatedParameters.RadPressureAngle = data.ContourInput.PressureAngle * koefPi;
            estimatedParameters.Module = data.Module;
            estimatedParameters.RadialGapCoefficient = data.ContourInput.RadialBacklashCoefficient;
            estimatedParameters.HaCoefficient = data.ContourInput.BoundaryToothDepthCoefficient;
            estimatedParameters.HiCoefficient = 2 * estimatedParameters.HaCoefficient;
            estimatedParameters.FilletRadiusCoefficient = data.ContourInput.FilletRadius;
            // For any contour standard other than User, the dedendum coefficient is the addendum
            // coefficient plus the radial gap coefficient; only a User contour takes HfCoefficient
            // as entered. HfParameter below follows the same rule.
            if (data.ContourStandard != ContourStandard.User)
            {
                estimatedParameters.HfCoefficient = estimatedParameters.HaCoefficient + estimatedParameters.RadialGapCoefficient;
            }
            else
            {
                estimatedParameters.HfCoefficient = data.ContourInput.HfCoefficient;
            }
            estimatedParameters.HaParameter = data.ContourInput.BoundaryToothDepthCoefficient * estimatedParameters.Module;
            estimatedParameters.HiParameter = 2 * estimatedParameters.HaCoefficient * estimatedParameters.Module;
            estimatedParameters.FilletRadiusParameter = data.ContourInput.FilletRadius * estimatedParameters.Module;
            if (data.ContourStandard != ContourStandard.User)
            {
                estimatedParameters.HfParameter = (estimatedParameters.HaCoefficient + estimatedParameters.RadialGapCoefficient) * estimatedParameters.Module;
            }
            else
            {
                estimatedParameters.HfParameter = data.ContourInput.HfCoefficient * estimatedParameters.Module;
            }
            // Despite the Tan name, both branches compute the transverse pressure angle arctan(tan
            // αn / cos β), written in two equivalent forms. If the standard is neither Gost nor
            // DinIso, the field is not set here.
            if (data.GeometricCalculationStandard == GeometricCalculationStandard.Gost)
            {
                estimatedParameters.TanPressureAngle = Math.Atan(Math.Tan(estimatedParameters.RadPressureAngle) / Math.Cos(estimatedParameters.RadToothLeaningAngle));
            }
            else if (data.GeometricCalculationStandard == GeometricCalculationStandard.DinIso)
            {
                estimatedParameters.TanPressureAngle = Math.Acos(Math.Cos(estimatedParameters.RadToothLeaningAngle) / Math.Sqrt(Math.Pow(Math.Tan(estimatedParameters.RadPressureAngle), 2) + Math.Pow(Math.Cos(estimatedParameters.RadToothLeaningAngle), 2)));
            }

            // With module 2 and a zero lean angle, the normal and transverse pitches are both 2π ≈
            // 6.283, while the axial pitch divides by sin 0 and becomes infinity.
            estimatedParameters.NormalPitch = Math.PI * estimatedParameters.Module; //шаг по нормали 
            estimatedParameters.TransversePitch = Math.PI * estimatedParameters.Module / Math.Cos(estimatedParameters.RadToothLeaningAngle); //шаг по полному зацеплению
            estimatedParameters.AxialPith = Math.PI * estimatedParameters.Module / Math.Sin(estimatedParameters.RadToothLeaningAngle); //осевой шаг

            return estimatedParameters;
        }
    }
}
