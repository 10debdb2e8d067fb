/*
 * Lists, for the pinion or the gear, how many tooth steps a base-tangent width spans, with
 * DimensionW and DimensionB for each count. Each pass widens the angle by half a step angle and
 * asks FindDimensionW for the widths at the base diameter. It also asks IntersectionEvolAndWPlane
 * where that plane meets the involute. The walk stops when that radius reaches the limit radius,
 * or when a zero width follows earlier entries.
 */
using System;
using System.Collections.Generic;

namespace SelroLia.Gears.Plugin
{
    class NumberTeethAndValueDimensionW
    {
        public static List<double[]> Calculate(EstimatedParameters estimatedParameters,
                                                       PinionEvolInputData ped,
                                                       GearEvolInputData ged,
                                                       Type gearingType,
                                                       AnalysisType analysisType,
                                                       DomainDefinition domainDefinition,
                                                       GearingParameters gearingParameters)
        {
            List<double[]> res = new List<double[]>();

            double Da = 0;
            double stepAngle = 0;
            double k = 1;
            double angleOffset = 0;
            double baseDiameter = 0;
            TypeMeasuringTooth typeMeasuringTooth = TypeMeasuringTooth.AtTooth;

            if (analysisType == AnalysisType.Pinion)
            {
                baseDiameter = ped.BasicDiameter;
                Da = ped.Da / 2;
                stepAngle = gearingParameters.StepAnglePinion;
            }
            else if (analysisType == AnalysisType.Gear)
            {
                baseDiameter = ged.BasicDiameter;
                stepAngle = gearingParameters.StepAngleGear;

                if (gearingType == Type.External)
                {
                    Da = ged.Da / 2;
                }
                else if (gearingType == Type.Internal)
                {
                    k = -1;
                    // For an internal gear the limit is the involute intersection radius rather
                    // than the tip radius, measurement moves to the space, and the angle runs in
                    // reverse.
                    Da = domainDefinition.RadiusIntersectionETGear;
                    typeMeasuringTooth = TypeMeasuringTooth.AtSpace;
                }
            }

            if (typeMeasuringTooth == TypeMeasuringTooth.AtSpace)
            {
                // Reached only for an internal gear, so the gear step angle is the one in use.
                angleOffset = gearingParameters.StepAngleGear / 2;
            }

            bool bol_err = false;
            double firstAngle = stepAngle / 2;
            double mstEx = 0;
            int i = 0;

            while (!bol_err)
            {
                double secondAngle = firstAngle * i;

                var result = new FindDimensionW().Calculate(estimatedParameters, ped, ged, gearingType, analysisType,
                                                                       typeMeasuringTooth, TypeMeasuringDimension.DimensionW, TypeCalcNormalLineInPlane.Normal, domainDefinition, gearingParameters, baseDiameter, secondAngle);

                double radiusIntersectionETWPin = IntersectionEvolAndWPlane.CalcRadius(ped, ged, gearingType, analysisType,
                                                                               domainDefinition, baseDiameter, secondAngle * k - angleOffset);

                if (radiusIntersectionETWPin < Da)
                    bol_err = false;
                else
                    bol_err = true;

                double dimensionW_Z = result.DimensionW;
                double dimensionB_Z = result.DimensionB;

                // A zero width before any entry does not end the walk; it is skipped below.
                if (bol_err || (res.Count > 0 && dimensionW_Z == 0))
                    break;

                // mstEx counts every pass, including skipped zero-width ones, so each entry's
                // first field is the pass number; e.g. a zero at pass 1 and W > 0 at pass 2 store
                // 2.
                mstEx++;

                if (dimensionW_Z > 0)
                    res.Add(new double[3] { mstEx, dimensionW_Z, dimensionB_Z });

                i++;
            }

            return res;
        }
    }
}
