/*
 * Computes a constant-chord length and height for the pinion or the gear from the module, the
 * profile offset of the chosen wheel, the pressure angles and the tooth leaning angle. Both
 * methods pick the offset by AnalysisType and share the bracket term (π/2 + 2·offset·tan
 * RadPressureAngle). The height method subtracts a scaled form of that term from half the radial
 * gap between the tip and pitch diameters.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    class ConstantChordDinIso
    {
        public static double CalculateLength(AnalysisType analysisType,
                              EstimatedParameters estimatedParameters,
                              TypeModelData typeModelData)
        {
            // Stays 0 for an AnalysisType other than Pinion or Gear, which reduces the bracket to
            // π/2.
            double offsetObj = 0;

            if (analysisType == AnalysisType.Pinion)
            {
                offsetObj = typeModelData.OffsetFirstObj;
            }
            else if (analysisType == AnalysisType.Gear)
            {
                offsetObj = typeModelData.OffsetSecondObj;
            }

            return estimatedParameters.Module * (Math.PI / 2 + 2 * offsetObj * Math.Tan(estimatedParameters.RadPressureAngle))
                                               * Math.Pow(Math.Cos(estimatedParameters.TanPressureAngle), 2) 
                                               / Math.Cos(estimatedParameters.RadToothLeaningAngle);
        }

        public static double CalculateHeigth(AnalysisType analysisType,
                                             EstimatedParameters estimatedParameters,
                                             TypeModelData typeModelData,
                                             Diameters diameters,
                                             ExternalInternalDiameters externalInternalDiameters)
        {
            // For any other AnalysisType both stay 0, so the result is just the negated chord
            // term.
            double offsetObj = 0;
            double diameter = 0;


            if (analysisType == AnalysisType.Pinion)
            {
                // Abs keeps the gap positive whichever diameter is larger; e.g. Da1 = 104 and a
                // pitch diameter of 100 give 2.
                diameter = Math.Abs(externalInternalDiameters.Da1 - diameters.PinionPitchDiameter) / 2;
                offsetObj = typeModelData.OffsetFirstObj;
            }
            else if (analysisType == AnalysisType.Gear)
            {
                diameter = Math.Abs(externalInternalDiameters.Da2 - diameters.GearPitchDiameter) / 2;
                offsetObj = typeModelData.OffsetSecondObj;
            }

            return diameter - estimatedParameters.Module / 2 * (Math.PI / 2 + 2 * offsetObj * Math.Tan(estimatedParameters.RadPressureAngle))
                            * Math.Sin(estimatedParameters.TanPressureAngle) * Math.Cos(estimatedParameters.TanPressureAngle)
                            / Math.Cos(estimatedParameters.RadToothLeaningAngle);

        }
    }
}
