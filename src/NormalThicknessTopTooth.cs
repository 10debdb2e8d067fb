/*
 * Computes a tooth thickness at diameter Da: Da times an angular width built from the offset,
 * Inv.CalculateInv values and the angle AngleAlfaDefine finds at Da, times cos of BetaA.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    class NormalThicknessTopTooth
    {
        /// <summary>
        /// Метод, который определяет нормальную толщину зуба по вершинам
        /// </summary>
        public static double Calculate(DialogData data, int typeObject, EstimatedParameters estimatedParameters, double pithDiameter, double Da, double offset, double numberTeeth, double basicDiameter, TypeFormula variant)
        {
            double sign = 1;
            // sign is -1 only for an internal wheel when typeObject is 1, which reverses the
            // offset share and both Inv terms but not the π/2 share.
            if (data.Type == Type.Internal && typeObject == 1)
            {
                sign = -1;
            }
            else
            {
                sign = 1;
            }
            return (Da * ((Math.PI / 2 + sign * 2 * offset * Math.Tan(estimatedParameters.RadPressureAngle)) / numberTeeth + sign *
                Inv.CalculateInv(estimatedParameters.TanPressureAngle) - sign * Inv.CalculateInv(AngleAlfaDefine.CalculateAngle(estimatedParameters, pithDiameter, Da, basicDiameter, variant))) * Math.Cos(BetaA(estimatedParameters, pithDiameter, Da)));
        }

        /// <summary>
        /// Метод, который отдельно определяет угольное число под косинусом в методе Calculate
        /// </summary>
        public static double BetaA(EstimatedParameters estimatedParameters, double pithDiameter, double Da)
        {
            // BetaA scales tan of the lean by Da/pithDiameter; zero lean gives 0 and so a cosine
            // factor of 1.
            return Math.Atan(Da / pithDiameter * Math.Tan(estimatedParameters.RadToothLeaningAngle));
        }
    }
}
