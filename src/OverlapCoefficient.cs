/*
 * Computes the axial and transverse contact ratios and their sum; EpsolonGamma just adds the other
 * two, and cof switches the transverse formula between external and internal gearing.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    class OverlapCoefficient
    {
        /// <summary>
        /// Метод, определяющий коэффициент осевого перекрытия
        /// </summary>
        public static double EpsilonBeta(EstimatedParameters estimatedParameters, TypeModelData typeModelData)
        {
            // Equals WorkDepth*sin(lean)/(π*Module); a zero lean makes the divisor infinite, so
            // the result is 0.
            return typeModelData.WorkDepth / ((Math.PI * estimatedParameters.Module) / (Math.Sin(estimatedParameters.RadToothLeaningAngle)));
        }

        /// <summary>
        /// Метод, определяющий коэффициент торцового перекрытия
        /// </summary>
        public static double EpsolonAlfa(TypeFormula typeGOSTCalculate, Type type, EstimatedParameters estimatedParameters, TypeModelData typeModelData, Diameters diameters, ExternalInternalDiameters externalInternalDiameters, GearingBorders gearingBorders)
        {
            double cof;
            // External gearing gives (z1*tan αa1 + z2*tan αa2 - (z1 + z2)*tan GearingAngle)/2π;
            // with cof -1 the gear term is subtracted and (z2 - z1)*tan GearingAngle is added.
            if (type == Type.Internal)
            {
                cof = -1;
            }
            else
            {
                cof = 1;
            }
            // Each tip angle comes from AngleAlfaDefine.CalculateAngle with that wheel's pitch,
            // tip and base diameters.
            return (typeModelData.PinionTeethNumber * Math.Tan(AngleAlfaDefine.CalculateAngle(estimatedParameters, diameters.PinionPitchDiameter, externalInternalDiameters.Da1, diameters.PinionBasicDiameter, typeGOSTCalculate)) +
                cof * typeModelData.GearTeethNumber * Math.Tan(AngleAlfaDefine.CalculateAngle(estimatedParameters, diameters.GearPitchDiameter, externalInternalDiameters.Da2, diameters.GearBasicDiameter, typeGOSTCalculate)) - cof *
                (typeModelData.GearTeethNumber + cof * typeModelData.PinionTeethNumber) * Math.Tan(typeModelData.GearingAngle)) / (2 * Math.PI);
        }

        /// <summary>
        /// Метод, определяющий суммарный коэффициент перекрытия
        /// </summary>
        public static double EpsolonGamma(TypeFormula typeGOSTCalculate, Type type, EstimatedParameters estimatedParameters, TypeModelData typeModelData, Diameters diameters, ExternalInternalDiameters externalInternalDiameters, GearingBorders gearingBorders)
        {
            return OverlapCoefficient.EpsilonBeta(estimatedParameters, typeModelData) + OverlapCoefficient.EpsolonAlfa(typeGOSTCalculate, type, estimatedParameters, typeModelData, diameters, externalInternalDiameters, gearingBorders);
        }
    }
}
