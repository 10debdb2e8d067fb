/*
 * Computes the base tangent (general normal) length of one wheel and the number of teeth it spans.
 * Calculate either uses a user-supplied span count or obtains one from CalculateNumberTeeth.
 * CalculateNumberTeeth gets its angle from CalculateAlfaX and the base helix angle from
 * CurvatureRadiusAtPointsDefiningChord.CalculateBetaB. All three methods are static and read only
 * EstimatedParameters plus the tooth count and offset passed in.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    internal class GeneralNormalLength
    {
        /// <summary>
        /// Рассчитывает общую нормаль для ГОСТ
        /// </summary>
        /// <param name="estimatedParameters"></param>
        /// <param name="numberTeeth"></param>
        /// <param name="offset"></param>
        /// <param name="userMeasuringTeethNumber"></param>
        /// <param name="userTeethNumber"></param>
        /// <returns></returns>
        public static double Calculate(EstimatedParameters estimatedParameters, double numberTeeth, double offset,
            bool userMeasuringTeethNumber, int userTeethNumber)
        {
            double z;
            // When the user flag is set, the integer userTeethNumber replaces the computed span
            // count, and CalculateNumberTeeth is not called at all.
            if (!userMeasuringTeethNumber)
                z = CalculateNumberTeeth(estimatedParameters, numberTeeth, offset);
            else
                z = userTeethNumber;

            // W = (π·(z − 0.5) + 2·offset·tan α + numberTeeth·inv(TanPressureAngle))·Module·cos α.
            // For example, z = 3 gives the first term π·2.5 ≈ 7.854.
            return (Math.PI * (z - 0.5) + 2 * offset * Math.Tan(estimatedParameters.RadPressureAngle) +
                numberTeeth * Inv.CalculateInv(estimatedParameters.TanPressureAngle)) * estimatedParameters.Module *
                Math.Cos(estimatedParameters.RadPressureAngle);
        }

        /// <summary>
        /// Рассчитывает число зубьев в длине общей нормали для ГОСТ
        /// </summary>
        /// <param name="estimatedParameters"></param>
        /// <param name="numberTeeth"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public static double CalculateNumberTeeth(EstimatedParameters estimatedParameters, double numberTeeth, double offset)
        {
            double z;

            double alfaX = CalculateAlfaX(estimatedParameters, numberTeeth, offset);

            // A zero angle from CalculateAlfaX marks the case where its ratio reached 1 or more;
            // the span count then falls back to 3 teeth.
            if (alfaX == 0)
            {
                z = 3;
            }
            else
            {
                // Adding 0.5 before rounding with AwayFromZero rounds upward at halves. An inner
                // value of 2.0 becomes 2.5, which rounds to 3, and 2.3 becomes 2.8, which also
                // rounds to 3.
                z = Math.Round(numberTeeth / Math.PI * (Math.Tan(alfaX) /
                    Math.Pow(Math.Cos(CurvatureRadiusAtPointsDefiningChord.CalculateBetaB(estimatedParameters)), 2) -
                    2 * offset * Math.Tan(estimatedParameters.RadPressureAngle) / numberTeeth -
                    Inv.CalculateInv(estimatedParameters.TanPressureAngle)) + 0.5, MidpointRounding.AwayFromZero);
                // A rounded result of 0 is raised to 1, so the span covers at least one tooth;
                // negative results are returned unchanged.
                if (z == 0)
                    z = 1;
            }

            return z;
        }

        /// <summary>
        /// Расчет угла профиля на делительном цилиндре
        /// </summary>
        /// <param name="estimatedParameters"></param>
        /// <param name="numberTeeth"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public static double CalculateAlfaX(EstimatedParameters estimatedParameters, double numberTeeth, double offset)
        {
            // Ratio numberTeeth·cos(TanPressureAngle) / (numberTeeth +
            // 2·offset·cos(RadToothLeaningAngle)). With offset 0 it reduces to
            // cos(TanPressureAngle).
            var evolventFunction = numberTeeth * Math.Cos(estimatedParameters.TanPressureAngle) /
                (numberTeeth + 2 * offset * Math.Cos(estimatedParameters.RadToothLeaningAngle));

            double alfaX;

            // Math.Acos is defined only up to 1, so a ratio of 1 or more is mapped to 0 instead,
            // and CalculateNumberTeeth treats that 0 as its fallback signal.
            if (evolventFunction >= 1)
            {
                alfaX = 0;
            }
            else
            {
                alfaX = Math.Acos(evolventFunction);
            }
            return alfaX;
        }
    }
}
