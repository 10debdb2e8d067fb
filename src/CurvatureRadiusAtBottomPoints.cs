/*
 * Computes a profile curvature radius at the lower active point of a wheel from the diameters it
 * is given. The caller in this document passes the mating wheel's pitch, basic and tip diameters.
 * The profile angle at diameter Da comes from AngleAlfaDefine.CalculateAngle. The result combines
 * 0.5·basicDiameter·tan of that angle with CenterDistance·sin(GearingAngle), with the sign pattern
 * chosen by gear type and by which wheel is analysed.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    internal class CurvatureRadiusAtBottomPoints
    {
        /// <summary>
        /// Радиус кривизны в нижних точках
        /// </summary>
        /// <param name="data"></param>
        /// <param name="typeObject"></param>
        /// <param name="estimatedParameters"></param>
        /// <param name="typeModelData"></param>
        /// <param name="pithDiameter"></param>
        /// <param name="basicDiameter"></param>
        /// <param name="Da"></param>
        /// <param name="variant"></param>
        /// <returns></returns>
        public static double Calculate(DialogData data, AnalysisType typeObject, EstimatedParameters estimatedParameters, TypeModelData typeModelData, double pithDiameter, double basicDiameter, double Da, TypeFormula variant)
        {
            // Stays 0 when data.Type is neither External nor Internal, since neither branch
            // assigns it.
            double radius = 0;

            if (data.Type == Type.External)
            {
                // External pair: centre-distance term minus the half basic diameter times the
                // tangent of the angle at Da.
                radius = typeModelData.CenterDistance * Math.Sin(typeModelData.GearingAngle) -
                    0.5 * basicDiameter * Math.
                    Tan(AngleAlfaDefine.CalculateAngle(estimatedParameters, pithDiameter, Da, basicDiameter, variant));
            }
            else if (data.Type == Type.Internal)
            {
                // For an internal pair both formulas take the tangent term first; only the sign of
                // the centre-distance term differs, minus for the pinion and plus for the gear.
                if (typeObject == AnalysisType.Pinion)
                {
                    radius = 0.5 * basicDiameter * Math.
                        Tan(AngleAlfaDefine.CalculateAngle(estimatedParameters, pithDiameter, Da, basicDiameter, variant)) -
                        typeModelData.CenterDistance * Math.Sin(typeModelData.GearingAngle);
                }
                else
                {
                    radius = 0.5 * basicDiameter * Math.
                        Tan(AngleAlfaDefine.CalculateAngle(estimatedParameters, pithDiameter, Da, basicDiameter, variant)) +
                        typeModelData.CenterDistance * Math.Sin(typeModelData.GearingAngle);
                }
            }
            return radius;
        }
    }
}
