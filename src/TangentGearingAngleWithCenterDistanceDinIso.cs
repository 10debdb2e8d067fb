/*
 * Computes the working transverse angle from a given center distance, as arccos of the reference
 * center distance times cos αt divided by the given distance.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Статический класс, в котором вычисляется параметр в цилиндрической зубчатой передаче.
    /// </summary>
    internal class TangentGearingAngleWithCenterDistanceDinIso
    {
        /// <summary>
        /// Вычисление параметра в цилиндрической зубчатой передаче.
        /// </summary>
        public static double Calculate(Plugin.Type gearingType, EstimatedParameters estimatedParameters, double pinionNumberTeeth, double gearNumberTeeth, double centerDistance)
        {
            // Internal pairs use the absolute difference of the teeth counts, so the order of
            // pinion and gear does not matter.
            double numberTeethPlusAndMinus = 0;
            if (gearingType == Plugin.Type.External)
            {
                numberTeethPlusAndMinus = pinionNumberTeeth + gearNumberTeeth;
            }
            else if (gearingType == Plugin.Type.Internal)
            {
                numberTeethPlusAndMinus = Math.Abs(pinionNumberTeeth - gearNumberTeeth);
            }
            // A teeth sum of 50, module 2, zero lean angle and center distance 50 make the
            // argument equal to cos αt, so αt itself is returned; an argument above 1 gives NaN.
            double parameter = Math.Acos(numberTeethPlusAndMinus * estimatedParameters.Module * Math.Cos(estimatedParameters.TanPressureAngle) / (2 * centerDistance * Math.Cos(estimatedParameters.RadToothLeaningAngle)));
            return parameter;
        }
    }
}
