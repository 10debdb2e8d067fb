/*
 * Finds a tooth's constant chord numerically, as a length and a height measured at the diameter
 * where half the tooth width, projected by the local involute slope, best matches the radial
 * distance from the reference circle. FindMeasuringDistanse scans candidate diameters and scores
 * each through DifferentСathet, which calls FindDimensionW and samples the involute with
 * Evolventa.Coordinates. Calculate takes the radius found, asks FindDimensionW once more for the
 * width there, and packs length and height into a new FindChordParameters. None of the methods
 * reads instance state; every call recomputes from its arguments.
 */
using System;
using System.Collections.Generic;

namespace SelroLia.Gears.Plugin
{
    class FindChordParameters
    {
        public double LengthChord { get; set; }
        public double HeightChord { get; set; }

        /// <summary>
        /// Scores one candidate diameter. The score is half the tooth width W times the sine of the
        /// involute slope, minus the radial distance from the reference radius to the candidate,
        /// taken as an absolute value, so zero means the two legs agree.
        /// </summary>
        public static double DifferentСathet(EstimatedParameters estimatedParameters,
                                PinionEvolInputData ped,
                                GearEvolInputData ged,
                                Type gearingType, AnalysisType analysisType,
                                TypeMeasuringDimension typeMeasuringDimension,
                                DomainDefinition domainDefinition,
                                GearingParameters gearingParameters,
                                double distanceToPlaneDiameter)
        {
            // reference_diameter ends up holding the reference radius, and Da the tip radius,
            // because both are halved below.
            double reference_diameter = 0;
            double radFootDiameterEvol = 0;
            double Da = 0;

            if (analysisType == AnalysisType.Pinion)
            {
                reference_diameter = ped.PitchDiameter / 2;
                radFootDiameterEvol = domainDefinition.RadiusIntersectionETPinion;
                Da = ped.Da / 2;
            }
            else if (analysisType == AnalysisType.Gear)
            {
                reference_diameter = ged.PitchDiameter / 2;
                radFootDiameterEvol = domainDefinition.RadiusIntersectionETGear;
                Da = ged.Da / 2;
            }

            double cos_psi = 0;

            TypeCalcNormalLineInPlane typeCalcNormalLineInPlane = TypeCalcNormalLineInPlane.Specified;

            // Normal chords project the x-difference by the cosine of the leaning angle, and
            // transverse chords use 1. For any other dimension type cos_psi stays 0, which makes
            // sinAlpha 0 and the score just the radial distance.
            if (typeMeasuringDimension == TypeMeasuringDimension.NormalChord)
            {
                cos_psi = Math.Cos(estimatedParameters.RadToothLeaningAngle);
                typeCalcNormalLineInPlane = TypeCalcNormalLineInPlane.Specified;
            }
            else if (typeMeasuringDimension == TypeMeasuringDimension.TransverseChord)
            {
                cos_psi = 1;
                typeCalcNormalLineInPlane = TypeCalcNormalLineInPlane.Normal;
            }

            var resW = new FindDimensionW().Calculate(estimatedParameters, ped, ged, gearingType, analysisType, TypeMeasuringTooth.AtTooth,
                                                                     typeMeasuringDimension, typeCalcNormalLineInPlane, domainDefinition, gearingParameters, distanceToPlaneDiameter, 0);

            double dim_W = resW.DimensionW / 2;

            double rad_firstAngle = resW.RightAngleRadiusEvol;

            double radiuseVol1 = resW.RadiusEvol;

            // The finite-difference half-step is one thousandth of the radial span between the
            // involute intersection radius and the tip radius.
            double eps = Math.Abs(radFootDiameterEvol - Da) / 1000;

            double[,] koord1 = new double[1, 2];
            double[,] koord2 = new double[1, 2];

            koord1 = Evolventa.Coordinates(ped, ged, gearingType, analysisType, TypeRotation.Right, rad_firstAngle, radiuseVol1 + eps);
            koord2 = Evolventa.Coordinates(ped, ged, gearingType, analysisType, TypeRotation.Right, rad_firstAngle, radiuseVol1 - eps);

            // Slope of the involute at the radius reported by FindDimensionW, from points eps
            // above and below it: |Δx·cos_psi| / |Δy|.
            double sinAlpha = Math.Abs((koord1[0, 0] - koord2[0, 0]) * cos_psi) / Math.Abs(koord1[0, 1] - koord2[0, 1]);

            double d_d = dim_W * sinAlpha;

            double dist = Math.Abs(reference_diameter - distanceToPlaneDiameter / 2);

            return Math.Abs(d_d - dist);
        }

        public static double FindMeasuringDistanse(EstimatedParameters estimatedParameters,
                                                   PinionEvolInputData ped,
                                                   GearEvolInputData ged,
                                                   Type gearingType, AnalysisType analysisType,
                                                   TypeMeasuringDimension typeMeasuringDimension,
                                                   DomainDefinition domainDefinition,
                                                   GearingParameters gearingParameters)
        {

            double refferences_diameter = 0;
            double height = 0;
            // Direction of the scan: +1 walks outward from the reference diameter and -1 inward;
            // internal gears start inward.
            double k = 1;
            double finaldim = 0;

            if (analysisType == AnalysisType.Pinion)
            {
                height = Math.Abs(ped.Da / 2 - domainDefinition.RadiusIntersectionETPinion);
                refferences_diameter = ped.PitchDiameter;
            }
            else if (analysisType == AnalysisType.Gear)
            {
                height = Math.Abs(ged.Da / 2 - domainDefinition.RadiusIntersectionETGear);
                refferences_diameter = ged.PitchDiameter;

                if (gearingType == Type.Internal )
                    k = -1;
            }

            // The loop takes 1001 samples (i = 0..1000), so it covers one height in steps of
            // height/1000 added to the reference diameter.
            int n = 1000;
            double step = height / n;

            List<double> valuesDifferent = new List<double>();
            List<double> values = new List<double>();
            int k1 = 0;

            for (int i = 0; i <= n; i++)
            {
                values.Add(refferences_diameter + k*step * i);
                valuesDifferent.Add(
                    DifferentСathet(estimatedParameters, ped, ged, gearingType, analysisType, typeMeasuringDimension, domainDefinition,
                                    gearingParameters, values[i]));

                // Only a rise from one sample to the next ends the scan; if the score never rises,
                // finaldim stays 0.
                if (i > 0 && valuesDifferent[i] > valuesDifferent[i - 1])
                {


                    // Past the second sample, the previous sample is taken as the minimum, and
                    // half its diameter is returned as a radius.
                    if (i > 1)
                    {
                        finaldim = values[i - 1] / 2;
                        break;
                    }
                    else if (i == 1)
                    {
                        // A rise at i = 1 means the minimum lies the other way. The first time,
                        // both lists are cleared, the direction flips, and i = -1 restarts at 0
                        // after the loop increment. A second rise at i = 1 accepts values[0], the
                        // reference diameter.
                        if (k1 == 0)
                        {
                            i = -1;
                            values.Clear();
                            valuesDifferent.Clear();
                            k1 = 1;
                            if (k == 1)
                                k = -1;
                            else k = 1;
                        }
                        else
                        {
                            finaldim = values[i - 1] / 2;
                            break;
                        }
                    }
                }
            }
            return finaldim;
        }

        /// <summary>
        /// Returns a fresh FindChordParameters and leaves the instance it is called on unchanged.
        /// </summary>
        public FindChordParameters Calculate(EstimatedParameters estimatedParameters,
                                                         PinionEvolInputData ped,
                                                         GearEvolInputData ged,
                                                         Type gearingType, AnalysisType analysisType,
                                                         TypeMeasuringDimension typeMeasuringDimension,
                                                         DomainDefinition domainDefinition,
                                                         GearingParameters gearingParameters)
        {
            FindChordParameters findChordParameters = new FindChordParameters();

            double diamDa = 0;

            if (analysisType == AnalysisType.Pinion)
            {
                diamDa = ped.Da;
            }
            else if (analysisType == AnalysisType.Gear)
            {
                diamDa = ged.Da;
            }

            TypeCalcNormalLineInPlane typeCalcNormalLineInPlane = TypeCalcNormalLineInPlane.Specified;

            if (typeMeasuringDimension == TypeMeasuringDimension.NormalChord)
            {
                typeCalcNormalLineInPlane = TypeCalcNormalLineInPlane.Specified;
            }
            else if (typeMeasuringDimension == TypeMeasuringDimension.TransverseChord)
            {
                typeCalcNormalLineInPlane = TypeCalcNormalLineInPlane.Normal;
            }

            // dimSum is a radius, so it is doubled before it goes to FindDimensionW, which takes a
            // diameter here just as in DifferentСathet.
            double  dimSum  = FindMeasuringDistanse(estimatedParameters, ped, ged, gearingType, analysisType, 
                                                                    typeMeasuringDimension, domainDefinition, gearingParameters);

            var resW = new FindDimensionW().Calculate(estimatedParameters, ped, ged, gearingType, analysisType, TypeMeasuringTooth.AtTooth,
                                                                     typeMeasuringDimension, typeCalcNormalLineInPlane, domainDefinition, gearingParameters, dimSum*2, 0);

            findChordParameters.LengthChord = resW.DimensionW;

            // Height is the radial distance from the tip circle down to the measuring radius; e.g.
            // Da = 104 and dimSum = 50.5 give 1.5.
            findChordParameters.HeightChord = Math.Abs(diamDa / 2 - dimSum);

            return findChordParameters;
        }
    }
}
