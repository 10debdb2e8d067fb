/*
 * Turns the length from GeneralNormalLength.Calculate into a radius: half that length, divided by
 * cos βb for an external gear and multiplied by cos βb for an internal one.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    class CurvatureRadiusAtPointsDefiningNormal
    {
        public static double Calculate(DialogData data, EstimatedParameters estimatedParameters, double numberTeeth, double offset, bool userMeasuringTeethNumber, int userTeethNumber)
        {
            double rCircle = 0;
            if (data.Type == Type.External)
            {
                rCircle = 0.5 * GeneralNormalLength.Calculate(estimatedParameters, numberTeeth, offset,
                    userMeasuringTeethNumber, userTeethNumber)/Math.Cos(CurvatureRadiusAtPointsDefiningChord.CalculateBetaB(estimatedParameters));
            }
            else if(data.Type == Type.Internal)
            {
                rCircle = 0.5 * GeneralNormalLength.Calculate(estimatedParameters, numberTeeth, offset,
                    userMeasuringTeethNumber, userTeethNumber)*Math.Cos(CurvatureRadiusAtPointsDefiningChord.CalculateBetaB(estimatedParameters));
            }
            // Any Type other than External or Internal leaves the result at 0.
            return rCircle;
        }
    }
}
