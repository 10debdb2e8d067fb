/*
 * Searches measuring-roller sizes for a tooth space by walking a test diameter outward from the
 * involute intersection circle (inward for an internal gear), turning each width from
 * FindDimensionW into a roller size and a measurement over rollers. The returned 3×2 array holds
 * (roller size, measurement) rows. Row 0 is the first roller whose edges pass the tip and root
 * radii and row 2 the last valid sample. Row 1 is the sample just above their midpoint or, when an
 * enabled custom roller lies in that range, the user's size refined with a tenfold finer step.
 * Rows not reached stay zero.
 */
using System;
using System.Collections.Generic;

namespace SelroLia.Gears.Plugin
{
    class FindParametersDimensionM
    {
        public static double[,] Calculate(DialogData data,
                                                  EstimatedParameters estimatedParameters,
                                                  PinionEvolInputData ped,
                                                  GearEvolInputData ged,
                                                  Type gearingType, AnalysisType analysisType,
                                                  DomainDefinition domainDefinition,
                                                  GearingParameters gearingParameters,
                                                  TypeModelData typeModelData,
                                                  double userRollDiameter)
        {
            double[,] res = new double[3, 2] { { 0, 0 }, { 0, 0 }, { 0, 0 } };

            // dimensionM, dimensionW and chord grow by one entry per pass and share the index z.
            // dimensionF, dimensionG and measuringF are filled only during the custom-roller
            // refinement and share the index i2.
            List<double> dimensionW = new List<double>();
            List<double> chord = new List<double>();
            List<double> dimensionF = new List<double>();
            List<double> measuringF = new List<double>();
            List<double> dimensionG = new List<double>();
            List<double> dimensionM = new List<double>();

            double radFootDiameterEvol = 0;
            double teethCount = 0;
            double Da = 0;
            double df = 0;
            double stepAngle = 0;
            double vecSign = 1;
            TypeMeasuringTooth typeMeasuringTooth = TypeMeasuringTooth.AtSpace;
            TypeCalcNormalLineInPlane typeCalcNormalLineInPlane = TypeCalcNormalLineInPlane.Specified;

            // A zero leaning angle switches the width calculation to the normal-plane mode.
            if (estimatedParameters.RadToothLeaningAngle == 0)
                typeCalcNormalLineInPlane = TypeCalcNormalLineInPlane.Normal;

            double rad_firstAngle = 0;
            bool userRoll = false;

            if (analysisType == AnalysisType.Pinion)
            {
                teethCount = typeModelData.PinionTeethNumber;
                radFootDiameterEvol = domainDefinition.RadiusIntersectionETPinion;
                Da = ped.Da / 2;
                df = ped.Df / 2;
                stepAngle = gearingParameters.StepAnglePinion;

                // The involute is sampled at half a step angle, negated in the Evolventa calls
                // below.
                rad_firstAngle = gearingParameters.StepAnglePinion / 2;

                if (data.OperatingCharacteristics.StandardizedControlParameters.CustomPinionMeasuringRollerDiameter == true)
                    userRoll = true;

            }
            else if (analysisType == AnalysisType.Gear)
            {
                teethCount = typeModelData.GearTeethNumber;
                stepAngle = gearingParameters.StepAngleGear;
                rad_firstAngle = gearingParameters.StepAngleGear / 2;

                df = ged.Df / 2;

                radFootDiameterEvol = domainDefinition.RadiusIntersectionETGear;
                Da = ged.Da / 2;

                if (data.OperatingCharacteristics.StandardizedControlParameters.CustomGearMeasuringRollerDiameter == true)
                    userRoll = true;

                // vecSign reverses every radial offset for an internal gear, so both the walk and
                // the edge checks move inward.
                if (gearingType == Type.Internal)
                    vecSign = -1;
            }

            // The step size is one thousandth of the radial span between the tip radius and the
            // intersection radius; e.g. Da = 52 and 50 give 0.002.
            double eps = Math.Abs(Da - radFootDiameterEvol) / 1000;
            double u = 0;
            bool bol_err = false;
            int z = 0;

            while (!bol_err)
            {
               
                // Candidate diameter for pass z, starting at twice the intersection radius.
                dimensionM.Add(radFootDiameterEvol*2 + vecSign * eps * z);

                var res_W = new FindDimensionW().Calculate(estimatedParameters, ped, ged, gearingType, analysisType, typeMeasuringTooth,
                                                                  TypeMeasuringDimension.DimensionM, typeCalcNormalLineInPlane, domainDefinition, gearingParameters, dimensionM[z], 0);

                u = res_W.RadiusEvol;
                double radiusInt = IntersectionEvolAndWPlane.CalcRadius(ped, ged, gearingType, analysisType,
                                                                              domainDefinition, dimensionM[z], 0);

                // The walk stops once the intersection radius passes the tip radius (falls below
                // it for an internal gear) or, outside that case, once FindDimensionW reports a
                // zero radius u. The current pass still completes.
                if (analysisType == AnalysisType.Gear && gearingType == Type.Internal)
                {
                    if (radiusInt < Da)
                        bol_err = true;
                }
                else
                {
                    if (radiusInt > Da || u == 0)
                        bol_err = true;
                }

                double dimensionW_EY1 = res_W.DimensionW;

                // Находим точки для определения угла бэты
                double half_eps = eps / 2;
                // Four samples at radii u ∓ eps/2 under rotation -rad_firstAngle give beta_b =
                // atan(|Δx·cos leaning angle| / |Δy|). Dividing the width by cos beta_b gives the
                // roller size stored in dimensionW.
                double p1 = Evolventa.Coordinates(ped, ged, gearingType, analysisType, TypeRotation.Right, -rad_firstAngle, u - half_eps)[0, 0];
                double r1 = Evolventa.Coordinates(ped, ged, gearingType, analysisType, TypeRotation.Right, -rad_firstAngle, u - half_eps)[0, 1];
                double p2 = Evolventa.Coordinates(ped, ged, gearingType, analysisType, TypeRotation.Right, -rad_firstAngle, u + half_eps)[0, 0];
                double r2 = Evolventa.Coordinates(ped, ged, gearingType, analysisType, TypeRotation.Right, -rad_firstAngle, u + half_eps)[0, 1];
                double beta_b = Math.Atan(Math.Abs((p1 - p2) * Math.Cos(estimatedParameters.RadToothLeaningAngle)) / Math.Abs(r1 - r2));
                dimensionW.Add(dimensionW_EY1 / Math.Cos(beta_b));

                // dim_m1 shifts the half-diameter by tan(beta_b)·W/2. dim_m2 and dim_m3 lie half a
                // roller size beyond and before it, and are the edges tested against Da and df.
                double dim_m1 = dimensionM[z] / 2 + vecSign * Math.Tan(beta_b) * dimensionW_EY1 / 2;

                double dim_m2 = dim_m1 + vecSign * dimensionW[z] / 2;
                double dim_m3 = dim_m1 - vecSign * dimensionW[z] / 2;

                // Even tooth counts take twice dim_m2. Odd counts scale 2·dim_m1 by sin((π −
                // stepAngle/2)/2) and add one roller size.
                if (teethCount % 2 == 0)
                    chord.Add(2 * dim_m2);
                else
                    chord.Add(2 * dim_m1 * Math.Sin((Math.PI - stepAngle / 2) / 2) + vecSign * dimensionW[z]);

                // Row 0 is set once, by the first nonzero roller with dim_m2 beyond the tip radius
                // and dim_m3 beyond the root radius (both comparisons reversed for an internal
                // gear). If the stop flag rose on that same pass, the loop ends with rows 1 and 2
                // still zero.
                if (dimensionW[z] != 0 && res[0, 0] == 0)
                {
                    if (analysisType == AnalysisType.Gear && gearingType == Type.Internal)
                    {
                        if (dim_m2 < Da && dim_m3 < df)
                        {
                            res[0, 0] = dimensionW[z];
                            res[0, 1] = chord[z];
                        }
                    }
                    else if (dim_m2 > Da && dim_m3 > df)
                    {
                        res[0, 0] = dimensionW[z];
                        res[0, 1] = chord[z];
                    }


                }
                else
                {
                    // For an internal gear this is the only check on u, and it applies only after
                    // row 0 exists.
                    if (res[0, 0] != 0 && u == 0)
                        bol_err = true;


                    // The walk is finished when the roller size drops to zero or the stop flag is
                    // set. Pass z − 1 becomes row 2; it always exists, because row 0 was filled on
                    // an earlier pass.
                    if ((dimensionW[z] == 0 && res[0, 0] != 0) || (bol_err && res[0, 0] != 0))
                    {
                        res[2, 0] = dimensionW[z - 1];
                        res[2, 1] = chord[z - 1];

                        double medW = (res[2, 0] + res[0, 0]) / 2;

                        // Without a custom roller, or with one outside [row 0, row 2], row 1 is
                        // the first sample above the midpoint; e.g. rows of 3.0 and 4.0 give medW
                        // = 3.5.
                        if (userRollDiameter < res[0, 0] || userRollDiameter > res[2, 0] || userRoll == false)
                        {
                            for (int i1 = 0; i1 < dimensionW.Count; i1++)
                                if (dimensionW[i1] > medW)
                                {
                                    res[1, 0] = dimensionW[i1];
                                    res[1, 1] = chord[i1];
                                    break;
                                }

                        }
                        else
                        {
                            // For a custom roller, the first coarse sample larger than it is
                            // found. The walk then restarts from the preceding diameter in steps
                            // of eps/10 until the roller size exceeds the requested one. Row 1
                            // keeps the requested size, paired with the measurement from that fine
                            // step.
                            for (int i1 = 0; i1 < dimensionW.Count; i1++)
                                if (dimensionW[i1] > userRollDiameter)
                                {


                                    double m = 0;
                                    int i2 = 0;
                                    while (m <= dimensionW[i1])
                                    {

                                        double epsM = eps / 10;
                                        dimensionF.Add(dimensionM[i1 - 1] + vecSign * epsM * i2);

                                        var res_W_1 = new FindDimensionW().Calculate(estimatedParameters, ped, ged, gearingType, analysisType, typeMeasuringTooth,
                                                                  TypeMeasuringDimension.DimensionM, typeCalcNormalLineInPlane, domainDefinition, gearingParameters, dimensionF[i2], 0);

                                        u = res_W_1.RadiusEvol;
                                        dimensionW_EY1 = res_W_1.DimensionW;

                                        half_eps = epsM / 2;
                                        p1 = Evolventa.Coordinates(ped, ged, gearingType, analysisType, TypeRotation.Right, -rad_firstAngle, u - half_eps)[0, 0];
                                        r1 = Evolventa.Coordinates(ped, ged, gearingType, analysisType, TypeRotation.Right, -rad_firstAngle, u - half_eps)[0, 1];
                                        p2 = Evolventa.Coordinates(ped, ged, gearingType, analysisType, TypeRotation.Right, -rad_firstAngle, u + half_eps)[0, 0];
                                        r2 = Evolventa.Coordinates(ped, ged, gearingType, analysisType, TypeRotation.Right, -rad_firstAngle, u + half_eps)[0, 1];
                                        beta_b = Math.Atan(Math.Abs((p1 - p2) * Math.Cos(estimatedParameters.RadToothLeaningAngle)) / Math.Abs(r1 - r2));

                                        double W_test = dimensionW_EY1 / Math.Cos(beta_b);
                                        m = W_test;

                                        dimensionG.Add(m);

                                        dim_m1 = dimensionF[i2] / 2 + vecSign * Math.Tan(beta_b) * dimensionW_EY1 / 2;

                                        if (teethCount % 2 == 0)
                                            measuringF.Add(2 * (dim_m1 + vecSign * dimensionG[i2] / 2));
                                        else
                                            measuringF.Add(2 * dim_m1 * Math.Sin((Math.PI - stepAngle / 2) / 2) + vecSign * dimensionG[i2]);
                                        if (dimensionG[i2] > userRollDiameter)
                                        {

                                            res[1, 0] = userRollDiameter;
                                            res[1, 1] = measuringF[i2];
                                            break;
                                        }
                                        i2++;
                                    }
                                    break;
                                }



                        }





                        // Ends the outer walk once rows 1 and 2 are settled.
                        break;
                    }
                }

                z++;

            }

            return res;
        }
    }
}
