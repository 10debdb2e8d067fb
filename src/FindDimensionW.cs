/*
 * Finds, for one gear of the pair, the span between a left and a right involute flank where a
 * measuring plane cuts them, together with the axial offset, the plane radius and the rotation
 * angle at which the span is taken. Calculate turns the profiles back from startRotationAngle in
 * small steps. At each angle it asks IntersectionEvolAndWPlane.CalcRadius for the radius where the
 * plane meets the profile, takes both flank points from Evolventa.Coordinates, and tracks a
 * deviation value until the deviation stops decreasing. For a leaning tooth with a specified
 * normal, it then searches around the previous coarse step in both directions with a finer step
 * and keeps the better side. The result comes back as a new instance whose five properties the
 * caller reads.
 */
using System;
using System.Collections.Generic;
using SelroLia.Model;
using SelroLia.Model.Model2D;
using System.Resources;
using System.Windows.Forms;
using Line = SelroLia.Model.Model2D.Line;
using TextAlignment = SelroLia.Model.Model2D.TextAlignment;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// The class both runs the search and carries its result. Calculate does not use the receiver's
    /// state and returns a fresh instance, so callers must keep the returned object rather than the
    /// one they called on.
    /// </summary>
    class FindDimensionW
    {
        /// <summary>
        /// Нахождение количества зубьев и размера общей нормали
        /// </summary>
        /// <param name="estimatedParameters">Расчетные параметры</param>
        /// <param name="ped">Ввод эвольвентного профиля для шестерни</param>
        /// <param name="ged">Ввод эвольвентного профиля для колеса</param>
        /// <param name="gearingType">Тип зацепления</param>
        /// <param name="analysisType">Анализ для шестерни или колеса</param>
        /// <param name="typeMeasuringTooth">Способ измерения: па впадине между зубьев? или по зубьям?</param>
        /// <param name="typeMeasuringDimension">Тип измениния размера: по общей нормали? по хорде зубьев?</param>
        /// <param name="typeCalcNormalLineInPlane">Способ расчёта нормали в плоскости: вычислить или задать?</param>
        /// <param name="domainDefinition">Параметры начала зацепления или концарадиуса одного из эвольвент</param>
        /// <param name="gearingParameters">Параметры зацепления</param>
        /// <param name="diameterIntersectionPlane">Диаметр окружности, по которой плоскость расчета пересекает профили</param>
        /// <param name="startRotationAngle">Угол вращения профилей из первоначального положения при первом измерении длинны размера</param>
        /// <returns></returns>
        public FindDimensionW Calculate(EstimatedParameters estimatedParameters, PinionEvolInputData ped, GearEvolInputData ged, Type gearingType, AnalysisType analysisType,
                    TypeMeasuringTooth typeMeasuringTooth, TypeMeasuringDimension typeMeasuringDimension, TypeCalcNormalLineInPlane typeCalcNormalLineInPlane,
                    DomainDefinition domainDefinition, GearingParameters gearingParameters, double diameterIntersectionPlane, double startRotationAngle)
        {
            // Every property of this object starts at zero. If the scan ends without writing
            // values, for example when the loop is never entered, it is returned with all zeros.
            FindDimensionW result = new FindDimensionW();
            double[,] arrPinion = new double[1, 2];
            double[,] arrGear = new double[1, 2];
            double[,] arrTestMinus = new double[1, 2];
            double[,] arrTest = new double[1, 2];
            List<double> recordDeviation = new List<double>();
            List<double> rotationAngle = new List<double>();
            List<double> radPlane = new List<double>();
            List<double> dYPlane = new List<double>();
            List<double> dimensionWRightFind = new List<double>();
            List<double> dimensionWLeftFind = new List<double>();
            List<double> rightAngleArrEvolWLeftFind = new List<double>();
            List<double> recordDeviationVariantOne = new List<double>();
            List<double> recordDeviationVariantTwo = new List<double>();
            double rp = 0;
            double rb = 0;
            double r1 = 0;
            double sign = 1;
            double incrGearRotationAngle = 0;
            double angleMeasurement = 0;

            // rp, rb and r1 stay zero if analysisType or gearingType matches none of the branches
            // below. With r1 at zero the loop condition fails at once and the result stays all
            // zeros.
            if (analysisType == AnalysisType.Pinion)
            {
                rp = ped.PitchDiameter;
                rb = domainDefinition.RadiusIntersectionETPinion;
                r1 = ped.Da / 2;
            }
            else if (analysisType == AnalysisType.Gear)
            {
                rp = ged.PitchDiameter;
                if (gearingType == Type.External)
                {
                    rb = domainDefinition.RadiusIntersectionETGear;
                    r1 = ged.Da / 2;
                }
                else if (gearingType == Type.Internal)
                {
                    // For internal gearing the two bounds trade roles: the tip radius becomes the
                    // lower limit rb and the intersection radius becomes the upper limit r1. The
                    // window test in the loop accepts a radius only when it lies strictly between
                    // rb and r1.
                    rb = ged.Da / 2;
                    r1 = domainDefinition.RadiusIntersectionETGear;
                }
            }

            // Measuring across a space shifts every angle back by half a step angle, adds a whole
            // step angle to the left profile's angle and flips the rotation sign. For any other
            // measuring type these stay 0, 0 and 1, so both flanks are evaluated from the same
            // base angle.
            if (typeMeasuringTooth == TypeMeasuringTooth.AtSpace)
            {
                if (analysisType == AnalysisType.Pinion)
                {
                    incrGearRotationAngle = gearingParameters.StepAnglePinion;
                    angleMeasurement = gearingParameters.StepAnglePinion / 2;
                }
                else if (analysisType == AnalysisType.Gear)
                {
                    incrGearRotationAngle = gearingParameters.StepAngleGear;
                    angleMeasurement = gearingParameters.StepAngleGear / 2;
                }
                sign = -1;
            }
            // Angle steps are in radians. stepIteration is π/10000 for the coarse scan and
            // stepIteration2 is π/1000000 for the refinement. halfStepIteration is π/1000 for the
            // coarse finite difference, and halfStepAngle is π/10000 for the refined one.
            double stepIteration = 0.0003141592653589793;
            double stepIteration2 = stepIteration / 100;
            double halfStepIteration = 0.0031415926535897933;

            //половина шага для нахождения соответствующих точек на двух профилях
            double halfStepAngle = halfStepIteration / 10;
            // radRoot starts at zero, so the first pass enters the loop whenever r1 is positive.
            // After that, any radius outside the window is handled by the else branch below, which
            // breaks out of the loop.
            double radRoot = 0;
            int i = 0;
            while (radRoot < r1)
            {
                // Coarse step i turns the profiles to startRotationAngle minus i·π/10000. With a
                // start of 0.5 rad, step 3 uses about 0.49906 rad.
                double currentIterationAngle = stepIteration * i;
                rotationAngle.Add(startRotationAngle - currentIterationAngle);
                radRoot = IntersectionEvolAndWPlane.CalcRadius(ped, ged, gearingType, analysisType,
                domainDefinition, diameterIntersectionPlane, rotationAngle[i] * sign - angleMeasurement);
                // Each pass either appends exactly one entry to every list below or breaks out of
                // the loop. As a result, list index i always equals the loop counter, which the
                // later i - 1 lookups rely on.
                if (radRoot < r1 && radRoot > rb)
                {
                    //минимальный шаг для размера W
                    double radiusLeftMinus = IntersectionEvolAndWPlane.CalcRadius(ped, ged, gearingType, analysisType,
                    domainDefinition, diameterIntersectionPlane, rotationAngle[i] * sign - halfStepIteration - angleMeasurement);

                    // The radii half a finite-difference step to either side of the current angle
                    // feed the right-profile samples arrTestMinus and arrTest. The difference of
                    // their x coordinates gives the rate used in faultDimension.
                    double radiusLeft = IntersectionEvolAndWPlane.CalcRadius(ped, ged, gearingType, analysisType,
                    domainDefinition, diameterIntersectionPlane, rotationAngle[i] * sign - angleMeasurement);

                    double radiusLeftPlus = IntersectionEvolAndWPlane.CalcRadius(ped, ged, gearingType, analysisType,
                    domainDefinition, diameterIntersectionPlane, rotationAngle[i] * sign + halfStepIteration - angleMeasurement);

                    radPlane.Add(radiusLeft);

                    // dY is the axial offset that matches the angle turned so far, |θ·(rp/2)/tan
                    // β|, where β is the tooth leaning angle. For θ = 0.001 rad, rp = 100 and β =
                    // 0.2 rad (tan β ≈ 0.2027), dY is about 0.2467. Straight teeth, or a
                    // transverse chord measurement, keep dY at zero.
                    if (estimatedParameters.RadToothLeaningAngle != 0 && typeMeasuringDimension != TypeMeasuringDimension.TransverseChord)
                    {
                        dYPlane.Add(Math.Abs(currentIterationAngle / (Math.Tan(estimatedParameters.RadToothLeaningAngle) / (rp / 2))));
                    }
                    else if (estimatedParameters.RadToothLeaningAngle == 0 || typeMeasuringDimension == TypeMeasuringDimension.TransverseChord)
                    {
                        dYPlane.Add(0);
                    }
                    
                    Evolventa.Coordinates(ped, ged, gearingType, analysisType, TypeRotation.Left, -(rotationAngle[i] + incrGearRotationAngle
                        - halfStepIteration) * sign - angleMeasurement, radiusLeftMinus);

                    // The left flank point uses the negated angle, plus the extra step angle when
                    // measuring across a space. Only its x coordinate is kept, as one half of the
                    // span.
                    arrPinion = Evolventa.Coordinates(ped, ged, gearingType, analysisType, TypeRotation.Left, -(rotationAngle[i] + incrGearRotationAngle)
                        * sign - angleMeasurement, radiusLeft);
                    dimensionWLeftFind.Add(arrPinion[0, 0]);

                    Evolventa.Coordinates(ped, ged, gearingType, analysisType, TypeRotation.Left, -(rotationAngle[i] + incrGearRotationAngle
                        + halfStepIteration) * sign - angleMeasurement, radiusLeftPlus);

                    arrTestMinus = Evolventa.Coordinates(ped, ged, gearingType, analysisType, TypeRotation.Right, (rotationAngle[i] - halfStepIteration) * sign - angleMeasurement
                        , radiusLeftMinus);

                    // The right flank point at the current angle gives the other half of the span.
                    // The angle itself is stored so the chosen step can report it later.
                    arrGear = Evolventa.Coordinates(ped, ged, gearingType, analysisType, TypeRotation.Right, rotationAngle[i] * sign - angleMeasurement, radiusLeft);
                    dimensionWRightFind.Add(arrGear[0, 0]);

                    arrTest = Evolventa.Coordinates(ped, ged, gearingType, analysisType, TypeRotation.Right, (rotationAngle[i] + halfStepIteration) * sign - angleMeasurement, radiusLeftPlus);
                    rightAngleArrEvolWLeftFind.Add(rotationAngle[i] * sign - angleMeasurement);

                    // faultEstimate is the ratio of axial offset to the right point's x.
                    // faultDimension is how fast the right point's x changes per unit of axial
                    // offset, because removeYFromDimension is the offset covered by
                    // 2·halfStepIteration. Their absolute difference is the deviation being
                    // tracked. With no lean, or with a transverse chord, both terms are zero, so
                    // every deviation is zero and the test below fires at i = 1, returning the
                    // values from the starting angle.
                    double faultEstimate = Math.Abs(dYPlane[i] / dimensionWRightFind[i]); //Расчетная ошибка
                    double faultDimension = 0;
                    double removeYFromDimension;
                    if (estimatedParameters.RadToothLeaningAngle != 0 && typeMeasuringDimension != TypeMeasuringDimension.TransverseChord)
                    {
                        removeYFromDimension = Math.Abs(2 * halfStepIteration / (Math.Tan(estimatedParameters.RadToothLeaningAngle) / (rp / 2)));
                        faultDimension = Math.Abs(arrTestMinus[0, 0] - arrTest[0, 0]) / removeYFromDimension;
                    }
                    else if (estimatedParameters.RadToothLeaningAngle == 0 || typeMeasuringDimension == TypeMeasuringDimension.TransverseChord)
                    {
                        faultDimension = 0;
                    }
                    recordDeviation.Add(Math.Abs(faultEstimate - faultDimension));

                    // A deviation that does not drop below the previous one marks step i - 1 as
                    // the coarse minimum. All reported values come from i - 1, never from i.
                    if (i > 0 && recordDeviation[i] >= recordDeviation[i - 1])
                    {
                        if (typeCalcNormalLineInPlane == TypeCalcNormalLineInPlane.Automatically
                            || estimatedParameters.RadToothLeaningAngle == 0)
                        {
                            // The span treats the sum of the two x magnitudes and the doubled
                            // axial offset as the legs of a right triangle. For x values −10 and
                            // 12 and dY = 3, the span is √(22² + 6²) = √520 ≈ 22.80 and DimensionB
                            // is 6.
                            result.DimensionW = Math.Sqrt(Math.Pow(Math.Abs(dimensionWLeftFind[i - 1]) + Math.Abs(dimensionWRightFind[i - 1]), 2) + Math.Pow(2 * dYPlane[i - 1], 2));
                            result.DimensionB = 2 * dYPlane[i - 1];
                            result.RadiusEvol = radPlane[i - 1];
                            result.RightAngleRadiusEvol = rightAngleArrEvolWLeftFind[i - 1];
                            result.AngleDimensionW = 0;
                            break;
                        }
                        else if (typeCalcNormalLineInPlane == TypeCalcNormalLineInPlane.Specified && estimatedParameters.RadToothLeaningAngle != 0)
                        {
                            // Refinement around step i - 1 runs two passes in steps of π/1000000.
                            // Pass k = 0 moves toward step i, pass k = 1 moves the other way
                            // toward step i - 2, and the pass with the smaller local minimum wins.
                            double signTest = 1;
                            double dimensionWRight = 0;
                            double variantOneB = 0;
                            double variantTwoDimensionW = 0;
                            double variantTwoB = 0;
                            double variantTwoRadLeft = 0;
                            double variantOneRadLeft = 0;
                            double variantTwoRightAngle = 0;
                            double variantOneRightAngle = 0;
                            // Both minima start at 1. A pass that reaches its bound without
                            // finding a minimum keeps 1 and loses to any pass whose minimum is
                            // below 1. On a tie, the first pass wins.
                            double minTwoTest = 1;
                            double minTwoTestVariantTwo = 1;
                            for (int k = 0; k <= 1; k++)
                            {
                                // With i below 2 there is no step i - 2 to bound the second pass.
                                // The first pass's values are written instead (zero if it found no
                                // minimum), and the for loop ends.
                                if (k == 1 && i < 2)
                                {
                                    result.DimensionW = dimensionWRight;
                                    result.DimensionB = variantOneB;
                                    result.RadiusEvol = variantOneRadLeft;
                                    result.RightAngleRadiusEvol = variantOneRightAngle;
                                    result.AngleDimensionW = 0;
                                    break;
                                }
                                if (k == 1)
                                {
                                    signTest = -1;
                                }
                                double currentRotationAngle = 0;
                                bool stopWhileTest = false;
                                // recordDeviationVariantOne and recordDeviationVariantTwo are
                                // declared at method level, but each is filled during only one
                                // pass. Their index therefore lines up with j and with these
                                // per-pass lists.
                                List<double> dimensionWRightVariantTwo = new List<double>();
                                List<double> dimensionWLeftVariantTwo = new List<double>();
                                List<double> dYPlaneVariantTwo = new List<double>();
                                List<double> radLeftPlane = new List<double>();
                                List<double> rightAngleArrEvolWLeftVariantTwo = new List<double>();
                                int j = 0;
                                // The stop flag is checked only at the top of the loop, so the
                                // sample that reaches or crosses the bound is still evaluated.
                                // Because the coarse step is 100 fine steps, a pass runs about 101
                                // samples at most.
                                while (stopWhileTest == false)
                                {
                                    //если угол невозможно уменьшить, цикл прерывается
                                    double smallRotationAngle = signTest * stepIteration2 * j;
                                    // At j = 0 the sample is exactly the coarse angle
                                    // rotationAngle[i - 1]. Pass 0 then moves to smaller angles
                                    // and pass 1 to larger ones.
                                    currentRotationAngle = rotationAngle[i - 1] - smallRotationAngle;

                                    //цикл прервется, если будет найден соседний профиль (если стартовый угол rotationAngle[i - 1] близок к к нулю, то цикл не станет искать профиль зуба, находящегося за нулем в отрицательной области)
                                    if (k == 0 && currentRotationAngle <= rotationAngle[i])
                                    {
                                        stopWhileTest = true;
                                    }
                                    else if (k == 1 && currentRotationAngle >= rotationAngle[i - 2])
                                    {
                                        stopWhileTest = true;
                                    }

                                    //минимальный шаг для размера W
                                    radiusLeftMinus = IntersectionEvolAndWPlane.CalcRadius(ped, ged, gearingType, analysisType,
                                     domainDefinition, diameterIntersectionPlane, currentRotationAngle * sign - halfStepAngle - angleMeasurement);

                                    double radiusLeftCurrent = IntersectionEvolAndWPlane.CalcRadius(ped, ged, gearingType, analysisType,
                                     domainDefinition, diameterIntersectionPlane, currentRotationAngle * sign - angleMeasurement);

                                    radiusLeftPlus = IntersectionEvolAndWPlane.CalcRadius(ped, ged, gearingType, analysisType,
                                     domainDefinition, diameterIntersectionPlane, currentRotationAngle * sign + halfStepAngle - angleMeasurement);

                                    radLeftPlane.Add(radiusLeftCurrent);

                                    // The refined axial offset adds the sub-step's offset, signed
                                    // by the pass direction, to the coarse offset at i - 1, and
                                    // then takes the magnitude.
                                    dYPlaneVariantTwo.Add(Math.Abs(smallRotationAngle / (Math.Tan(estimatedParameters.RadToothLeaningAngle) / (rp / 2)) + dYPlane[i - 1]));

                                    Evolventa.Coordinates(ped, ged, gearingType, analysisType, TypeRotation.Left, -(currentRotationAngle + incrGearRotationAngle
                                        - halfStepAngle) * sign - angleMeasurement, radiusLeftMinus);

                                    arrPinion = Evolventa.Coordinates(ped, ged, gearingType, analysisType, TypeRotation.Left, -(currentRotationAngle 
                                        + incrGearRotationAngle) * sign - angleMeasurement, radiusLeftCurrent);
                                    dimensionWLeftVariantTwo.Add(arrPinion[0, 0]);

                                    Evolventa.Coordinates(ped, ged, gearingType, analysisType, TypeRotation.Left, -(currentRotationAngle + incrGearRotationAngle
                                        + halfStepAngle) * sign - angleMeasurement, radiusLeftPlus);

                                    // Finite differences in the refinement use halfStepAngle, a
                                    // tenth of the coarse halfStepIteration.
                                    arrTestMinus = Evolventa.Coordinates(ped, ged, gearingType, analysisType, TypeRotation.Right, (currentRotationAngle - halfStepAngle) * sign - angleMeasurement
                                        , radiusLeftMinus);

                                    arrGear = Evolventa.Coordinates(ped, ged, gearingType, analysisType, TypeRotation.Right, currentRotationAngle * sign - angleMeasurement, radiusLeftCurrent);
                                    dimensionWRightVariantTwo.Add(arrGear[0, 0]);

                                    arrTest = Evolventa.Coordinates(ped, ged, gearingType, analysisType, TypeRotation.Right, (currentRotationAngle + halfStepAngle) * sign - angleMeasurement, radiusLeftPlus);
                                    rightAngleArrEvolWLeftVariantTwo.Add(currentRotationAngle * sign - angleMeasurement);

                                    faultEstimate = Math.Abs(dYPlaneVariantTwo[j] / dimensionWRightVariantTwo[j]);

                                    // removeYFromDimension is rescaled to the finer half-step, so
                                    // faultDimension stays a rate per unit of axial offset.
                                    removeYFromDimension = Math.Abs(2 * halfStepAngle / (Math.Tan(estimatedParameters.RadToothLeaningAngle) / (rp / 2)));
                                    faultDimension = Math.Abs(arrTestMinus[0, 0] - arrTest[0, 0]) / removeYFromDimension;

                                    if (k == 0)
                                    {
                                        recordDeviationVariantOne.Add(Math.Abs(faultEstimate - faultDimension));
                                        // At the first non-decrease, the values from j - 1 and
                                        // that sample's deviation are stored as this pass's
                                        // result. The break leaves only the while loop; the for
                                        // loop goes on to the next pass.
                                        if (j > 0 && recordDeviationVariantOne[j] >= recordDeviationVariantOne[j - 1])
                                        {
                                            minTwoTest = recordDeviationVariantOne[j - 1];
                                            dimensionWRight = Math.Sqrt(Math.Pow(Math.Abs(dimensionWLeftVariantTwo[j - 1]) + Math.Abs(dimensionWRightVariantTwo[j - 1]), 2) + Math.Pow(2 * dYPlaneVariantTwo[j - 1], 2));
                                            variantOneB = 2 * dYPlaneVariantTwo[j - 1];
                                            variantOneRadLeft = radLeftPlane[j - 1];
                                            variantOneRightAngle = rightAngleArrEvolWLeftVariantTwo[j - 1];
                                            break;
                                        }
                                    }
                                    else if (k == 1)
                                    {
                                        recordDeviationVariantTwo.Add(Math.Abs(faultEstimate - faultDimension));
                                        if (j > 0 && recordDeviationVariantTwo[j] >= recordDeviationVariantTwo[j - 1])
                                        {
                                            minTwoTestVariantTwo = recordDeviationVariantTwo[j - 1];
                                            variantTwoDimensionW = Math.Sqrt(Math.Pow(Math.Abs(dimensionWLeftVariantTwo[j - 1]) + Math.Abs(dimensionWRightVariantTwo[j - 1]), 2) + Math.Pow(2 * dYPlaneVariantTwo[j - 1], 2));
                                            variantTwoB = 2 * dYPlaneVariantTwo[j - 1];
                                            variantTwoRadLeft = radLeftPlane[j - 1];
                                            variantTwoRightAngle = rightAngleArrEvolWLeftVariantTwo[j - 1];
                                            break;
                                        }
                                    }
                                    j++;
                                }
                                // After the second pass, the result takes whichever pass reached
                                // the lower minimum.
                                if (k == 1)
                                {
                                    if (minTwoTest <= minTwoTestVariantTwo)
                                    {
                                        result.DimensionW = dimensionWRight;
                                        result.DimensionB = variantOneB;
                                        result.RadiusEvol = variantOneRadLeft;
                                        result.RightAngleRadiusEvol = variantOneRightAngle;
                                        result.AngleDimensionW = 0;
                                    }
                                    else if (minTwoTest > minTwoTestVariantTwo)
                                    {
                                        result.DimensionW = variantTwoDimensionW;
                                        result.DimensionB = variantTwoB;
                                        result.RadiusEvol = variantTwoRadLeft;
                                        result.RightAngleRadiusEvol = variantTwoRightAngle;
                                        result.AngleDimensionW = 0;
                                    }
                                }
                            }
                            // If neither pass produced a span, the coarse values from step i - 1
                            // are used, exactly as in the automatic case.
                            if (result.DimensionW == 0)
                            {
                                result.DimensionW = (Math.Sqrt(Math.Pow(Math.Abs(dimensionWLeftFind[i - 1]) + Math.Abs(dimensionWRightFind[i - 1]), 2) + Math.Pow(2 * dYPlane[i - 1], 2)));
                                result.DimensionB = 2 * dYPlane[i - 1];
                                result.RadiusEvol = radPlane[i - 1];
                                result.RightAngleRadiusEvol = rightAngleArrEvolWLeftFind[i - 1];
                                result.AngleDimensionW = 0;
                            }
                            // Once a refined or fallback result has been written, this break ends
                            // the coarse scan.
                            break;
                        }
                    }
                }
                else
                {
                    // Any radius outside the open window (rb, r1), at or past r1 as well as at or
                    // below rb, ends the scan with all zeros, even when earlier steps were
                    // recorded. A minimum must therefore appear before the plane leaves the
                    // window.
                    result.DimensionW = 0;
                    result.DimensionB = 0;
                    result.RadiusEvol = 0;
                    result.RightAngleRadiusEvol = 0;
                    result.AngleDimensionW = 0;
                    break;
                }
                i++;
            }
            return result;
        }
        /// <summary>
        /// The span found, built from the two flank x values and twice the axial offset.
        /// </summary>
        public double DimensionW
        {
            get; set;
        }
        /// <summary>
        /// Twice the axial offset at the chosen step; zero for straight teeth or a transverse
        /// chord.
        /// </summary>
        public double DimensionB
        {
            get; set;
        }
        /// <summary>
        /// Radius where the plane cuts the profile at the chosen step.
        /// </summary>
        public double RadiusEvol
        {
            get; set;
        }
        /// <summary>
        /// Rotation angle passed for the right profile at the chosen step, including the sign and
        /// half-step shift used for space measurement.
        /// </summary>
        public double RightAngleRadiusEvol
        {
            get; set;
        }
        /// <summary>
        /// Every path through Calculate sets this to zero.
        /// </summary>
        public double AngleDimensionW
        {
            get; set;
        }
    }
}
