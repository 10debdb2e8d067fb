/*
 * Gives tip and root diameters for the pinion and gear of external or internal pairs. The tip
 * diameter comes from the pitch diameter, offset, addendum and tip alteration. Root diameters come
 * either from explicit inputs, from the rack profile or from shaper cutter data. Where a sign
 * depends on the pair, only the gear of an internal pair reverses it.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Статический класс, в котором содержатся методы для вычисленя диаметров вершин и впадин внешней и внутренних передач согласно ДинИсо.
    /// </summary>
    internal class ExternalInternalDiametersDinIso
    {
        /// <summary>
        /// Вычисление диаметра вершин внешней и внутренней передачи согласно ДинИсо.
        /// </summary>
        public static double StandardExternalDa(Plugin.Type typeGaering, AnalysisType analysisType, EstimatedParameters estimatedParameters, Diameters diameter, TypeModelData typeModelData, double tipAlterationCoefficientK)
        {
            // With an analysisType other than Pinion or Gear, the reference diameter and offset
            // stay 0.
            double referenceDiameter = 0;
            double offset = 0;
            double standardExternalDA = 0;
            if (analysisType == AnalysisType.Pinion)
            {
                referenceDiameter = diameter.PinionPitchDiameter;
                offset = typeModelData.OffsetFirstObj;
            }

            else if (analysisType == AnalysisType.Gear)
            {
                referenceDiameter = diameter.GearPitchDiameter;
                offset = typeModelData.OffsetSecondObj;
            }

            if (typeGaering == Plugin.Type.Internal && analysisType == AnalysisType.Gear)
            {
                // For example, d = 100, x = 0.5, m = 2, HaParameter = 2 and k = 0 give 100 − 2·(1
                // + 2) = 94 for an internal gear and 106 otherwise.
                standardExternalDA = referenceDiameter - (2 * (offset * estimatedParameters.Module + estimatedParameters.HaParameter + tipAlterationCoefficientK * estimatedParameters.Module));
            }
            else
            {
                standardExternalDA = referenceDiameter + (2 * (offset * estimatedParameters.Module + estimatedParameters.HaParameter + tipAlterationCoefficientK * estimatedParameters.Module));
            }
            return standardExternalDA;
        }

        /// <summary>
        /// Вычисление диаметра впадин согласно ДинИсо.
        /// </summary>
        public static double StandardInternalDf(Plugin.Type typeGaering, AnalysisType analysisType, double pithDiametr, double offset, double normalModule, double coefficienfHf)
        {
            double standardInternalDf = 0;
            if (typeGaering == Plugin.Type.Internal && analysisType == AnalysisType.Gear)
            {
                // coefficienfHf is combined directly with offset·normalModule, so it is treated as
                // a length. For example, d = 100, hf = 2.5, x = 0.5 and m = 2 give 100 − 2·1.5 =
                // 97, or 103 for an internal gear.
                standardInternalDf = pithDiametr + 2 * (coefficienfHf - offset * normalModule);
            }
            else
            {
                standardInternalDf = pithDiametr - 2 * (coefficienfHf - offset * normalModule);
            }
            return standardInternalDf;
        }

        /// <summary>
        /// Вычисление диаметра впадин, с учетом формы переходной поверхности зуба в рамках данной задачи, согласно ДинИсо.
        /// </summary>
        public static double RackInternalDf(EstimatedParameters estimatedParameters, double pithDiameter, double offsetE)
        {
            // HfParameter is already scaled by the module, so only the offset is multiplied by it:
            // d = 100, x = 0.5, m = 2 and hf = 2.5 give 100 + 2 − 5 = 97. The pair type is not
            // considered here.
            double coefficienfHfE = estimatedParameters.HfParameter;
            double rackInternalDf = pithDiameter + 2 * offsetE * estimatedParameters.Module - 2 * coefficienfHfE;

            return rackInternalDf;
        }

        /// <summary>
        /// Вычисление диаметра впадин, с учетом формы переходной поверхности зуба в рамках данной задачи, согласно ДинИсо.
        /// </summary>
        public static double CutterInternalDf(Plugin.Type gearingType, AnalysisType analysisType, CutterParameters cutterParameters)
        {
            double cutterInternalDf = 0;
            double mulitiplier = 1;
            if (gearingType == Plugin.Type.Internal && analysisType == AnalysisType.Gear)
            {
                mulitiplier = -1;
            }
            // The root diameter is twice the cutter center distance minus the cutter tip diameter.
            // For the gear of an internal pair the multiplier turns the minus into a plus, while
            // the pinion branch does not use it. Other analysis types give 0.
            if (analysisType == AnalysisType.Pinion)
            {
                cutterInternalDf = 2 * cutterParameters.PinionCenterDistance - cutterParameters.PinionDa0;
            }
            else if (analysisType == AnalysisType.Gear)
            {
                cutterInternalDf = 2 * cutterParameters.GearCenterDistance - mulitiplier * cutterParameters.GearDa0;
            }

            return cutterInternalDf;
        }
    }
}
