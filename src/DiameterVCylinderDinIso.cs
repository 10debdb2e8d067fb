/*
 * Computes the measuring cylinder diameter as the pitch diameter shifted by twice the profile
 * offset times the module, using pinion or gear values chosen by analysisType.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Статический класс, в котором содержатся методы для вычисленя диаметров измерительного цилиндра согласно ДинИсо.
    /// </summary>
    internal class DiameterVCylinderDinIso
    {
        /// <summary>
        /// Вычисление диаметра измерительного цилиндра согласно ДинИсо.
        /// </summary>
        public static double Calculate(Plugin.Type gearingType, AnalysisType analysisType, EstimatedParameters estimatedParameters, Diameters diameters, TypeModelData typeModelData)
        {
            // The shift is subtracted only for the gear of an internal pair; every other
            // combination adds it.
            double multiplier = 1;
            if (gearingType == Plugin.Type.Internal && analysisType == AnalysisType.Gear)
            {
                multiplier = -1;
            }
            double referenceDiameter = 0;
            if (analysisType == AnalysisType.Pinion)
            {
                referenceDiameter = diameters.PinionPitchDiameter;
            }

            else if (analysisType == AnalysisType.Gear)
            {
                referenceDiameter = diameters.GearPitchDiameter;
            }
            double offset = 0;
            if (analysisType == AnalysisType.Pinion)
            {
                offset = typeModelData.OffsetFirstObj;
            }

            else if (analysisType == AnalysisType.Gear)
            {
                offset = typeModelData.OffsetSecondObj;
            }

            // Pitch diameter 100, offset 0.5 and module 2 give 100 + 2·0.5·2 = 102, or 98 for an
            // internal gear. With an analysisType other than Pinion or Gear, both the diameter and
            // the offset stay 0, so the result is 0.
            double diameterVCylinder = referenceDiameter + multiplier * 2 * offset * estimatedParameters.Module;
            return diameterVCylinder;
        }
    }
}
