/*
 * Computes the full geometric and strength model of a cylindrical gear pair (pinion and gear) from
 * the dialog parameters of a GearPair and returns one GearData. The result holds 2D tooth
 * contours, 3D twist and offset data, diameters, the line-of-action limits, interference points,
 * stress and sliding plots, and a single status message. Calculate runs a fixed chain of private
 * steps, and each step receives the result objects of earlier steps, so the call order follows the
 * data: estimated parameters, diameters, cutter and meshing data, profile inputs, line of action,
 * sampled contours, then the strength sweep. The costly sampling (contour loop, interference
 * sweep, strength sweep) is sized by counts from the input data, and the strength sweep runs only
 * when plots or offset optimisation are requested.
 */
using System;
using System.Collections.Generic;
using SelroLia.Drawing;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Holds the inputs of one gear pair and turns them into a GearData. Every private step reads
    /// the dialog data through the properties below and returns a new result object, so Calculate
    /// can be called again on the same instance.
    /// </summary>
    class GearModelDataCallculation
    {
        /// <summary>
        /// The pair being modelled. Besides supplying Parameters, it is asked which shaft objects
        /// or coordinate systems are bound and for a cylindrical binding offset when the profile
        /// rotation angles are worked out.
        /// </summary>
        private GearPair GearPair { get; set; }
        /// <summary>
        /// Dialog parameters taken from GearPair.Parameters in the constructor. Nearly every step
        /// branches on its gearing type (external or internal), geometric standard (AtStandard or
        /// DinIso) and manufacturing type.
        /// </summary>
        private DialogData Data { get; set; }
        /// <summary>
        /// Its ComputePlots flag, together with OffsetOptimisation.ComputeOffset, decides whether
        /// CalculateStrength fills its arrays and whether MapParameters builds the analysis plot
        /// data.
        /// </summary>
        private CalculationOptions CalcOptions { get; set; }
        /// <summary>
        /// Passed to the type-model step. Its ComputeOffset flag also switches on the strength
        /// sweep and the plot mapping, just like ComputePlots.
        /// </summary>
        private OffsetOptimisation OffsetOptimisation { get; set; }
        /// <summary>
        /// Degrees-to-radians factor (π/180). Multiplying by it turns a degree input, such as a
        /// chamfer angle, into radians. Dividing by it turns a computed radian angle into the
        /// degrees written to the 3D data and the intersection and gearing lists.
        /// </summary>
        private const double KoefPi = 0.017453292519943295;
        /// <summary>
        /// Only stores the inputs. Data is taken from the pair's Parameters at this point, and
        /// nothing is calculated until Calculate runs.
        /// </summary>
        public GearModelDataCallculation(GearPair gearPair, CalculationOptions options, OffsetOptimisation offsetOptimisation)
        {
            GearPair = gearPair;
            Data = gearPair.Parameters;
            CalcOptions = options;
            OffsetOptimisation = offsetOptimisation;
        }
        /// <summary>
        /// Runs the whole pipeline once and maps it into a GearData. Each local is passed only to
        /// later steps, so a call cannot move above the step that produces one of its arguments.
        /// The strength object is always created but holds data only when plots or offset
        /// optimisation are on, and MapParameters reads it only under the same condition.
        /// </summary>
        public GearData Calculate()
        {
            var gearingType = Data.Type;                                                                // Структура расчета
            var gearManufacturingType = Data.GearManufacturingType;                                     // Вид производства
            var estimatedParameters = CalculateEstimatedParameters();                                   // Расчетные параметры
            var typeModelData = CalculateTypeModelData(estimatedParameters);                            // Данные типа модели передачи
            var diameters = CalculateDiameters(estimatedParameters, typeModelData);                     // Диаметры
            var profileRotaionAngle = CalculateRotationAngle(estimatedParameters, diameters, gearingType, typeModelData); // Угол поворота профиля
            var cutterParameters = CalculateCutterParameters(estimatedParameters, typeModelData);       // Параметры эталонного контуре
            var gearingParameter = CalculateGearingParameters(estimatedParameters, typeModelData, diameters); // Параметры зацепления
            var externalInternalDiameters = CalculateExtIntDiameters(typeModelData, diameters, cutterParameters, gearingParameter, estimatedParameters); // Внешние и внутренние диаметры
            var toothParameters = CalculateToothParameters(estimatedParameters, typeModelData, diameters, cutterParameters, externalInternalDiameters, gearingParameter); // Параметры зубьев
            // The two trochoid inputs combine the root diameters, pitch-circle tooth angles and
            // the cutter-to-blank working data, so they need the cutter, diameter and tooth steps
            // above.
            var   ptd = CalculatePTIData(estimatedParameters, diameters, cutterParameters, externalInternalDiameters, toothParameters);                         // Входные данные для троихоидного профиля шестерни T1
            var   gtd = CalculateGTIData(estimatedParameters, diameters, cutterParameters, externalInternalDiameters, toothParameters, typeModelData);          // Входные данные для троихоидного профиля колеса T2
            // The involute inputs carry base and pitch diameters, the tooth angle on the base
            // circle, and the tip and root limits. The same ped and ged objects are later handed
            // to Evolventa for every involute point.
            var   ped = CalculatePEIData(estimatedParameters, diameters, toothParameters, externalInternalDiameters, typeModelData);                           // Входные данные для эвольвентного профиля шестерни E1
            var   ged = CalculateGEIData(estimatedParameters, diameters, toothParameters, externalInternalDiameters, typeModelData);                           // Входные данные для эвольвентного профиля колеса E2
            // The domain definition holds, for each wheel, the radius where the involute meets the
            // trochoid. It splits every radial sampling range used by the contour, diagnostic,
            // interference and strength steps.
            var domainDefinition = CalculateDomainDefinition(gearManufacturingType, ptd, gtd, ped, ged, gearingType);   // Оопределения области зацепления
            var gearingBorders = CalculateGearingBorders(typeModelData, gearingParameter, externalInternalDiameters, domainDefinition, estimatedParameters, diameters, toothParameters); // Границы зацепления
            var gearsChamfers = CalculateGearsChamfers(externalInternalDiameters, typeModelData, gearingType);      // Фаски на зубьях
            // The sampled contours need the line of action and the profile rotation, because the
            // pinion start angle from the borders rotates every profile point.
            var outParameters = CalculateOutParameters(externalInternalDiameters, domainDefinition, gearingType, ped, ged, ptd, gtd, gearManufacturingType, gearingParameter, gearingBorders, diameters, typeModelData, estimatedParameters, profileRotaionAngle); // Выходные параметры для геометрии
            var parametersDiagnostic = CalculateParametersDiagnostic(gearingType, diameters, externalInternalDiameters, gearingParameter, ped, ged, ptd, gtd, gearManufacturingType, domainDefinition, gearsChamfers, typeModelData); // Диагностика ошибок
            // The interference sweep uses the start and end angles that the out-parameters copied
            // from the gearing borders.
            var checkIntersections = CalculateCheckIntersection(externalInternalDiameters, domainDefinition, gearingType, ped, ged, ptd, gtd, gearManufacturingType, gearingParameter, gearingBorders, diameters, typeModelData, estimatedParameters, outParameters, toothParameters); // Проверка пересечений
            var resultInputParameresStrength = CalculateIPS(diameters); // Входной параметр для прочности
            var powerCharacteristics = CalculetaePC(typeModelData); // Мощность, момент и частота вращения
            // The strength sweep needs the total contact ratio from the out-parameters to decide
            // how many tooth pairs to follow, and it needs the power data for loads and timing.
            var strenth = CalculateStrength(gearingBorders, resultInputParameresStrength, profileRotaionAngle, diameters, typeModelData, estimatedParameters, ped, ged, gearingType, externalInternalDiameters, outParameters, gearingParameter, domainDefinition, powerCharacteristics, ptd, gtd, gearManufacturingType);
            var   isoGeometricParametersForStrengthCal = CalculateIsoGeometricParametersForStrength(estimatedParameters, externalInternalDiameters, typeModelData);
            var result = MapParameters(outParameters, profileRotaionAngle, typeModelData, gearingParameter, diameters,
                externalInternalDiameters, gearingBorders, checkIntersections, strenth, powerCharacteristics, estimatedParameters, parametersDiagnostic, domainDefinition, ped, ged, gearsChamfers, isoGeometricParametersForStrengthCal);
            return result;
        }

        /// <summary>
        /// Copies the step results into a GearData. It builds one GearModelData per wheel (pinion
        /// first, gear second) with contours, arcs, diameters and 3D twist. Then it adds non-zero
        /// interference points, optional plot series, contact ratios, the line of action and a
        /// status message picked from the diagnostic flags.
        /// </summary>
        private GearData MapParameters(OutParameters outParameters, ProfileRotationAngle profileRotationAngle, TypeModelData typeModelData, GearingParameters gearingParameter, Diameters diameters, ExternalInternalDiameters externalInternalDiameters,
            GearingBorders gearingBorders, CheckIntersections checkIntersections, Strength strength, PowerCharacteristics powerCharacteristics, EstimatedParameters estimatedParameters, ParametersDiagnostic parametersDiagnostic, DomainDefinition domainDefinition, PinionEvolInputData pinionevolInputData, GearEvolInputData gearevolInputData, GearsChamfers gearsChamfers, IsoGeometricParametersForStrengthCal isoGeometricParametersForStrengthCal)
        {
            var result = new GearData();
            result.EstimatedParameters = estimatedParameters;
            result.Diameters = diameters;
            result.ExternalInternalDiameters = externalInternalDiameters;
            result.GearingParameters = gearingParameter;
            result.IsoGeometricParametersForStrengthCal = isoGeometricParametersForStrengthCal;
            // Accuracy results are the only values computed here rather than handed in. They are
            // built from the dialog data, estimated parameters, diameters and type-model data.
            result.AccuracyAnalysisResults = AccuracyAnalysisResults.NewInstance(Data, estimatedParameters, diameters, typeModelData);

            // The pinion body is added first and the gear body second, so index 0 of
            // GearModelDatas is the pinion and index 1 is the gear.
            var gearModelDatas = new List<GearModelData>();
            result.GearModelDatas = gearModelDatas;
            var gearBody1 = new GearModelData();
            // The four curves outline one pitch. They are the right-flank involute and trochoid of
            // the tooth at the start angle (Evolventa2, Throhoid2), and the left-flank trochoid
            // and involute sampled one pitch angle further on (Throhoid1, Evolventa1). The bottom
            // arc joins the two trochoid ends, and the top arc spans the tip of the tooth at the
            // start angle.
            gearBody1.gearData2D.GeometryFirstMode.FirstCurveContour = new Contour() { Points = MapArray(outParameters.PinionEvolventa1) };
            gearBody1.gearData2D.GeometryFirstMode.SecondCurveContour = new Contour() { Points = MapArray(outParameters.PinionThrohoid1) };
            gearBody1.gearData2D.GeometryFirstMode.ThirdCurveContour = new Contour() { Points = MapArray(outParameters.PinionThrohoid2) };
            gearBody1.gearData2D.GeometryFirstMode.FourthCurveContour = new Contour() { Points = MapArray(outParameters.PinionEvolventa2) };
            gearBody1.gearData2D.GeometryFirstMode.TopArc = MapArc(outParameters.PinionTopArc);
            gearBody1.gearData2D.GeometryFirstMode.BottomArc = MapArc(outParameters.PinionBottomArc);
            // Total helix twist of the pinion over its face width, converted to degrees. For
            // example, a twist of 0.268 rad gives 0.268 / 0.01745 ≈ 15.4°.
            gearBody1.gearData3D.EndAngle = profileRotationAngle.PinionAngle / KoefPi;
            gearBody1.gearData3D.Height = typeModelData.WorkPinionDepth;
            // The segment count is the tooth number cast to int, so any fraction is truncated.
            gearBody1.gearData2D.GeometryFirstMode.SegmentArrayCount = (int)typeModelData.PinionTeethNumber;
            gearBody1.gearData2D.GearDiameters.BasicDiameter = diameters.PinionBasicDiameter;
            gearBody1.gearData2D.GearDiameters.PitchDiameter = diameters.PinionPitchDiameter;
            gearBody1.gearData2D.GearDiameters.WorkingDiameter = gearingBorders.PinionWorkingDiameter;
            gearBody1.gearData2D.GearDiameters.TipDiameter = externalInternalDiameters.Da1;
            gearBody1.gearData2D.GearDiameters.BottomDiameter = externalInternalDiameters.Df1;
            gearModelDatas.Add(gearBody1);

            var gearBody2 = new GearModelData();
            gearBody2.gearData2D.GeometryFirstMode.FirstCurveContour = new Contour() { Points = MapArray(outParameters.GearEvolventa1) };
            gearBody2.gearData2D.GeometryFirstMode.SecondCurveContour = new Contour() { Points = MapArray(outParameters.GearThrohoid1) };
            gearBody2.gearData2D.GeometryFirstMode.ThirdCurveContour = new Contour() { Points = MapArray(outParameters.GearThrohoid2) };
            gearBody2.gearData2D.GeometryFirstMode.FourthCurveContour = new Contour() { Points = MapArray(outParameters.GearEvolventa2) };
            gearBody2.gearData2D.GeometryFirstMode.TopArc = MapArc(outParameters.GearTopArc);
            gearBody2.gearData2D.GeometryFirstMode.BottomArc = MapArc(outParameters.GearBottomArc);
            gearBody2.gearData3D.EndAngle = profileRotationAngle.GearAngle / KoefPi;
            gearBody2.gearData3D.Height = typeModelData.WorkGearDepth;
            gearBody2.gearData2D.GeometryFirstMode.SegmentArrayCount = (int)typeModelData.GearTeethNumber;
            gearBody2.gearData2D.GearDiameters.BasicDiameter = diameters.GearBasicDiameter;
            gearBody2.gearData2D.GearDiameters.PitchDiameter = diameters.GearPitchDiameter;
            gearBody2.gearData2D.GearDiameters.WorkingDiameter = gearingBorders.GearWorkingDiameter;
            gearBody2.gearData2D.GearDiameters.TipDiameter = externalInternalDiameters.Da2;
            gearBody2.gearData2D.GearDiameters.BottomDiameter = externalInternalDiameters.Df2;
            // The gear contour is centred at (0, CentralDistance), while the pinion stays at the
            // origin. For internal gearing CentralDistance is stored negative, so the gear centre
            // lies on the opposite side of the pinion's x axis.
            gearBody2.gearData2D.ContourCenterPoint = new Point(0, gearingBorders.CentralDistance);
            gearModelDatas.Add(gearBody2);
            gearBody2.gearData3D.CenterDistance = gearingBorders.CentralDistance;
            gearBody2.gearData2D.GearRatio = gearingParameter.Ratio;
            // The inner radius is a fixed three modules, for example 6 for a module of 2.
            gearBody2.gearData2D.GeometryFirstMode.InnerGearRadius = 3 * estimatedParameters.Module;

            result.TypeModelData = typeModelData;
            result.DomainDefinition = domainDefinition;
            result.GearingBorders = gearingBorders;
            result.ProfileRotationAngle = profileRotationAngle;
            result.PinionEvolInputData = pinionevolInputData;
            result.GearEvolInputData = gearevolInputData;
            result.GearsChamfers = gearsChamfers;

            // When only the gear is bound, the gear body takes the pinion's corrected offset,
            // which the centring step sets to (gear depth − pinion depth) / 2. For every other
            // binding it takes the gear's own corrected offset.
            if (profileRotationAngle.TypeBinding == TypeBinding.Gear)
            { 
                gearBody2.gearData3D.CorrectedOffsetY = profileRotationAngle.PinionCorrectedOffsetY;
            }
            else
            {
                gearBody2.gearData3D.CorrectedOffsetY = profileRotationAngle.GearCorrectedOffsetY;
            } 
            // The corrected rotation angle is stored in degrees. It stays at its default when the
            // helix angle is zero, because it is computed only for helical teeth.
            gearBody2.gearData3D.CorrectedRotationAngle = profileRotationAngle.GearCorrectedRotationAngle / KoefPi;
            var gearingIntersections = new List<GearingIntersection>();
            result.GearingIntersections = gearingIntersections;
            // The check table always has four rows (pinion and gear tips on both flanks), one per
            // interference test. A row whose x or y is zero is skipped, because a test that found
            // nothing writes (0,0). The stored angle is negated and converted to degrees.
            if (checkIntersections.CoordinateCheckPoint.Length > 0
                && checkIntersections.CoordinateCheckPoint.GetLength(0) == checkIntersections.IntersectionAnglePinion.Length)
            {
                for (var j = 0; j < checkIntersections.CoordinateCheckPoint.GetLength(0); j++)
                {
                    var x = checkIntersections.CoordinateCheckPoint[j, 0];
                    var y = checkIntersections.CoordinateCheckPoint[j, 1];
                    if (x != 0 && y != 0)
                    {
                        gearingIntersections.Add(new GearingIntersection
                        {
                            PinionAngle = -checkIntersections.IntersectionAnglePinion[j] / KoefPi, IntersectionPoint = new Point(x, y),
                        });  
                    }
                }
            }

            // Plot data exists only when plots or offset optimisation are requested, matching the
            // condition under which CalculateStrength filled its tables. Outside this block,
            // AnalysisPlotData is left unset.
            if (CalcOptions.ComputePlots || OffsetOptimisation.ComputeOffset)
            {
                var flagComputePlotsZeroOverlap = CalculateNonContactVariant.Calculate;
                var analysisPlotData = new AnalysisPlotData();
                var contactStress = new AnalysisGraph();
                var  contactLineLength = new AnalysisGraph();
                var  graphPositionContactStress = new GraphPosition();
                var listPointsContactStress = new List<Point>();
                var listPointsContactLineLength = new List<Point>();
                var bendingStress = new AnalysisGraph();
                var listPointsBendingStress = new List<Point>();
                var graphPositionBendingStress = new GraphPosition();
                var slipSpeed = new AnalysisGraph();
                var listPointsSlipSpeed = new List<Point>();
                var slipSpeedCoefficients= new AnalysisGraph();
                var listPointsSlipSpeedCoefficients= new List<Point>();

                result.AnalysisPlotData = analysisPlotData;
                analysisPlotData.ContactStress = contactStress;
                analysisPlotData.ContactLineLength = contactLineLength;
                contactStress.Points = listPointsContactStress;
                analysisPlotData.ContactStressExtremum = graphPositionContactStress;
                contactLineLength.Points = listPointsContactLineLength;
                analysisPlotData.BendingStress = bendingStress;
                bendingStress.Points = listPointsBendingStress;
                analysisPlotData.BendingStressExtremum = graphPositionBendingStress;
                analysisPlotData.SlipSpeed = slipSpeed;
                slipSpeed.Points = listPointsSlipSpeed;
                analysisPlotData.SlipSpeedCoefficients = slipSpeedCoefficients;
                slipSpeedCoefficients.Points = listPointsSlipSpeedCoefficients;

                // With a total contact ratio below 1 and the non-contact variant set to
                // NotCalculate, no plot points are added and both maxima are written as zero.
                if (outParameters.GeneralOverlap < 1 && flagComputePlotsZeroOverlap == CalculateNonContactVariant.NotCalculate)
                {
                    analysisPlotData.MaximumBendingStress = 0;
                    analysisPlotData.MaximumContactStress = 0;
                }
                else
                {
                    int spinPinionOrGear;

                    // The analysis type picks the pinion or gear tables. Their first dimension is
                    // the number of gearing positions (GearingPositionCount), so one point is
                    // added per position.
                    if (Data.OperatingCharacteristics.AnalysisType == AnalysisType.Pinion)
                    {
                        spinPinionOrGear = strength.ConactStressPinion.GetLength(0);
                    }
                    else
                    {
                        spinPinionOrGear = strength.ConactStressGear.GetLength(0);
                    }
                    // Column 0 of each strength table holds the time of that gearing position and
                    // column 1 the value, so every point is (time, value). SelectedEndSection must
                    // be below EndSectionsCount, or indexing these tables throws.
                    for (var j = 0; j < spinPinionOrGear; j++)                                  //добавление в списки точек графиков
                    {
                        double contactStressPoint1, contactStressPoint2, bendingStressPoint1, bendingStressPoint2, slipSpeedPoint, slipSpeedPoint1, slipSpeedCoefficientsPoint1, slipSpeedCoefficientsPoint2;

                        if (Data.OperatingCharacteristics.AnalysisType == AnalysisType.Pinion)
                        {
                            contactStressPoint1 = strength.ConactStressPinion[j, 0, Data.OperatingCharacteristics.SelectedEndSection];
                            contactStressPoint2 = strength.ConactStressPinion[j, 1, Data.OperatingCharacteristics.SelectedEndSection];
                            bendingStressPoint1 = strength.BendingStressPinion[j, 0, Data.OperatingCharacteristics.SelectedEndSection];
                            bendingStressPoint2 = strength.BendingStressPinion[j, 1, Data.OperatingCharacteristics.SelectedEndSection];
                            slipSpeedCoefficientsPoint1 = strength.SlippingCoefficientPinion[j, 0, Data.OperatingCharacteristics.SelectedEndSection];
                            slipSpeedCoefficientsPoint2 = strength.SlippingCoefficientPinion[j, 1, Data.OperatingCharacteristics.SelectedEndSection];
                        }
                        else
                        {
                            contactStressPoint1 = strength.ConactStressGear[j, 0, Data.OperatingCharacteristics.SelectedEndSection];
                            contactStressPoint2 = strength.ConactStressGear[j, 1, Data.OperatingCharacteristics.SelectedEndSection];
                            bendingStressPoint1 = strength.BendingStressGear[j, 0, Data.OperatingCharacteristics.SelectedEndSection];
                            bendingStressPoint2 = strength.BendingStressGear[j, 1, Data.OperatingCharacteristics.SelectedEndSection];
                            slipSpeedCoefficientsPoint1 = strength.SlippingCoefficientGear[j, 0, Data.OperatingCharacteristics.SelectedEndSection];
                            slipSpeedCoefficientsPoint2 = strength.SlippingCoefficientGear[j, 1, Data.OperatingCharacteristics.SelectedEndSection];
                        }
                        // The contact-line length table has no end-section dimension, because its
                        // length is summed over all sections.
                        var contactLineLengthPoint1 = strength.LengthContactLine[j, 0];
                        var contactLineLengthPoint2 = strength.LengthContactLine[j, 1];
                        slipSpeedPoint = strength.SlippingVelocity[j, 0, Data.OperatingCharacteristics.SelectedEndSection];
                        slipSpeedPoint1 = strength.SlippingVelocity[j, 1, Data.OperatingCharacteristics.SelectedEndSection];
                        listPointsContactStress.Add(new Point(contactStressPoint1, contactStressPoint2));
                        listPointsContactLineLength.Add(new Point(contactLineLengthPoint1, contactLineLengthPoint2));
                        listPointsBendingStress.Add(new Point(bendingStressPoint1, bendingStressPoint2));
                        listPointsSlipSpeed.Add(new Point(slipSpeedPoint, slipSpeedPoint1));
                        listPointsSlipSpeedCoefficients.Add(new Point(slipSpeedCoefficientsPoint1, slipSpeedCoefficientsPoint2));
                    }
                    if (Data.OperatingCharacteristics.AnalysisType == AnalysisType.Pinion)         // записывание данных графиков
                    {
                        // The extremum point is the maximum within the selected section. The
                        // MaxExtremum arrays are the maximum over all sections, laid out as [0]
                        // time, [1] value, [2] gearing position index and [3] section index, so
                        // the casts recover the two indices.
                        var p1 = new Point(strength.ExtremumConactStressPinion[0, 0, Data.OperatingCharacteristics.SelectedEndSection],
                                            strength.ExtremumConactStressPinion[0, 1, Data.OperatingCharacteristics.SelectedEndSection]);
                        contactStress.Extremum = p1;
                        graphPositionContactStress.GearingPosition = (int)strength.MaxExtremumConactStressPinion[2];
                        graphPositionContactStress.EndSection = (int)strength.MaxExtremumConactStressPinion[3];
                        analysisPlotData.MaximumContactStress = strength.MaxExtremumConactStressPinion[1];
                        var p2 = new Point(strength.ExtremumBendingStressPinion[0, 0, Data.OperatingCharacteristics.SelectedEndSection],
                                            strength.ExtremumBendingStressPinion[0, 1, Data.OperatingCharacteristics.SelectedEndSection]);
                        bendingStress.Extremum = p2;
                        graphPositionBendingStress.GearingPosition = (int)strength.MaxExtremumBendingStressPinion[2];
                        graphPositionBendingStress.EndSection = (int)strength.MaxExtremumBendingStressPinion[3];
                        analysisPlotData.MaximumBendingStress = strength.MaxExtremumBendingStressPinion[1];
                        var p4 = new Point(strength.ExtremumSlippingCoefficientPinion[0, 0, Data.OperatingCharacteristics.SelectedEndSection],
                                            strength.ExtremumSlippingCoefficientPinion[0, 1, Data.OperatingCharacteristics.SelectedEndSection]);
                        slipSpeedCoefficients.Extremum = p4;
                    }
                    else
                    {
                        var p1 = new Point(strength.ExtremumConactStressGear[0, 0, Data.OperatingCharacteristics.SelectedEndSection],
                                            strength.ExtremumConactStressGear[0, 1, Data.OperatingCharacteristics.SelectedEndSection]);
                        contactStress.Extremum = p1;
                        graphPositionContactStress.GearingPosition = (int)strength.MaxExtremumConactStressGear[2];
                        graphPositionContactStress.EndSection = (int)strength.MaxExtremumConactStressGear[3];
                        analysisPlotData.MaximumContactStress = strength.MaxExtremumConactStressGear[1];
                        var p2 = new Point(strength.ExtremumBendingStressGear[0, 0, Data.OperatingCharacteristics.SelectedEndSection],
                                            strength.ExtremumBendingStressGear[0, 1, Data.OperatingCharacteristics.SelectedEndSection]);
                        bendingStress.Extremum = p2;
                        graphPositionBendingStress.GearingPosition = (int)strength.MaxExtremumBendingStressGear[2];
                        graphPositionBendingStress.EndSection = (int)strength.MaxExtremumBendingStressGear[3];
                        analysisPlotData.MaximumBendingStress = strength.MaxExtremumBendingStressGear[1];
                        var p4 = new Point(strength.ExtremumSlippingCoefficientGear[0, 0, Data.OperatingCharacteristics.SelectedEndSection],
                                            strength.ExtremumSlippingCoefficientGear[0, 1, Data.OperatingCharacteristics.SelectedEndSection]);
                        slipSpeedCoefficients.Extremum = p4;
                    }
                    // ExtremumContactLine holds the minimum total contact-line length and its
                    // time, not a maximum like the stress extrema.
                    var p3 = new Point(strength.ExtremumContactLine[0, 0], strength.ExtremumContactLine[0, 1]);
                    contactLineLength.Extremum = p3;
                    var p6 = new Point(strength.ExtremumSlippingVelocity[0, 0, Data.OperatingCharacteristics.SelectedEndSection],
                                        strength.ExtremumSlippingVelocity[0, 1, Data.OperatingCharacteristics.SelectedEndSection]);
                    slipSpeed.Extremum = p6;
                }

                var gearingInfo = new List<GearingInfo>();
                analysisPlotData.GearingInfo = gearingInfo;

                // One entry per gearing position, always taken from the main tooth pair (index 0)
                // in the selected section. The rotation is the pinion angle converted to degrees
                // and negated, the same sign convention as the intersection list.
                for (var j = 0; j < strength.ХDataArray.GetLength(0); j++)
                {
                    var x = strength.XCoordinateGearingPoint[j, 0, Data.OperatingCharacteristics.SelectedEndSection];
                    var y = strength.YCoordinateGearingPoint[j, 0, Data.OperatingCharacteristics.SelectedEndSection];
                    gearingInfo.Add(new GearingInfo
                    {
                        PinionRotation = -strength.ХDataArray[j, 0, Data.OperatingCharacteristics.SelectedEndSection] / KoefPi,
                        ContactPoint = new Point(x, y),
                    });
                }
            }

            var gearingCoefficients = new GearingCoefficients();
            result.GearingCoefficients = gearingCoefficients;
            // The transverse ratio is the angular width of the line of action divided by the
            // pinion pitch angle. The general ratio also adds the active helix twist.
            gearingCoefficients.TransverseGearingCoefficient = outParameters.SectionOverlap;
            gearingCoefficients.GeneralGearingCoefficient = outParameters.GeneralOverlap;
            gearingCoefficients.PinionTopThicknessCoefficient = outParameters.PinionTopThicknessCoefficient;
            gearingCoefficients.GearTopThicknessCoefficient = outParameters.GearTopThicknessCoefficient;

            result.PowerCharacteristics = powerCharacteristics;
            var gearingLine = new GearingLine();
            result.GearingLine = gearingLine;
            // The line of action runs from the entry point to the exit point found by
            // CalculateGearingBorders. Both are (0,0) when the tip circles do not overlap.
            var gearingStart = new Point(gearingBorders.FirstPoint[0, 0], gearingBorders.FirstPoint[0, 1]);
            var gearingEnd = new Point(gearingBorders.SecondPoint[0, 0], gearingBorders.SecondPoint[0, 1]);
            gearingLine.Start = gearingStart;
            gearingLine.End = gearingEnd;

            // Only one message is reported. The first true flag in this order wins: Da2 corrected,
            // pointed tooth tip, chamfer collision, root thickness, tool not reaching the
            // involute, pinion tip in the cutting zone, and gear tip in the cutting zone.
            if (parametersDiagnostic.LimitInternalDiameterDa) // корректировка окружности выступов Da2
            {
                result.ResultMessage = ResultMessage.DiameterCorrected;
            }
            else if (parametersDiagnostic.LimitTopThickness) // ограничение по толщине зуба по окружности выступов
            {
                result.ResultMessage = ResultMessage.InvalidToothPointing;
            }
            else if (parametersDiagnostic.InvalidChamfer) // коллизии фасок
            {
                result.ResultMessage = ResultMessage.InvalidChamfer;
            }
            else if (parametersDiagnostic.LimitBotoomThickness) // ограничение по толщине зуба по окружности впадин
            {
                result.ResultMessage = ResultMessage.InvalidToolShift;
            }
            else if (parametersDiagnostic.InvalidTool) // инструмент не обрабатывает эвольвентную часть
            {
                result.ResultMessage = ResultMessage.InvalidTool;
            }
            else if (parametersDiagnostic.InvalidDaPinion) // окружность выступов шестерни попадает в зону обработки
            {
                result.ResultMessage = ResultMessage.InvalidDaPinion;
            }
            else if (parametersDiagnostic.InvalidDaGear) // окружность выступов колеса попадает в зону обработки
            {
                result.ResultMessage = ResultMessage.InvalidDaGear;
            }
            else if (!parametersDiagnostic.LimitTopThickness && !parametersDiagnostic.LimitInternalDiameterDa
                && !parametersDiagnostic.LimitInternalDiameterDa && !parametersDiagnostic.InvalidTool
                && !parametersDiagnostic.InvalidDaPinion && !parametersDiagnostic.InvalidDaGear
                && !parametersDiagnostic.InvalidChamfer)
            {
                result.ResultMessage = ResultMessage.OK;
            }
            return result;
        }
        /// <summary>
        /// Expects a 3×2 array whose rows are start, middle and end points with x in column 0 and y
        /// in column 1, as CalculateOutParameters allocates for every arc.
        /// </summary>
        private CircleArcData MapArc(double[,] arc)
        {
            return new CircleArcData
            {
                StartPoint = new Point(arc[0, 0], arc[0, 1]),
                MiddlePoint = new Point(arc[1, 0], arc[1, 1]),
                EndPoint = new Point(arc[2, 0], arc[2, 1]),
            };
        }
        /// <summary>
        /// Turns an n×2 coordinate array into n points in row order. An array with no rows gives an
        /// empty list.
        /// </summary>
        static private List<Point> MapArray(double[,] paramArray)
        {
            var result = new List<Point>();
            for (var i = 0; i < paramArray.GetLength(0); i++)
            {
                result.Add(new Point(paramArray[i, 0], paramArray[i, 1]));
            }
            return result;
        }
        /// <summary>
        /// Delegates to EstimatedParametersCalculation, passing the degree factor so that angle
        /// inputs can be converted. The result supplies the module, pressure and helix angles and
        /// the addendum, dedendum, clearance and fillet coefficients used by every later step.
        /// </summary>
        private EstimatedParameters CalculateEstimatedParameters() // Расчет расчетных параметров
        {
            var СalcEstimatedParametres = new EstimatedParametersCalculation();
            return СalcEstimatedParametres.Calculate(Data, KoefPi);
        }
        /// <summary>
        /// The type-model step also receives the offset optimisation settings. Its result provides
        /// tooth numbers, profile shifts, face widths (depths), centre distance, ratio and gearing
        /// angle.
        /// </summary>
        private TypeModelData CalculateTypeModelData(EstimatedParameters estimatedParameters) // Расчет данных типа модели
        {
            var calcTypeModelData = new TypeModelDataCalculation();
            return calcTypeModelData.Calculate(Data, OffsetOptimisation, estimatedParameters);
        }
        /// <summary>
        /// AtStandard uses d = m·z / cos β and db = d·cos(TanPressureAngle), with TanPressureAngle
        /// used as an angle. For example, m = 2, z = 20 and β = 0 give d = 40, and with a 20° angle
        /// db = 40·0.9397 ≈ 37.6. DinIso delegates to EstimatedDiametersDinIso. Any other standard
        /// leaves all four diameters at zero.
        /// </summary>
        private Diameters CalculateDiameters(EstimatedParameters estimatedParameters, TypeModelData typeModelData)// Расчет диаметров
        {
            var diameters = new Diameters();
            if (Data.GeometricCalculationStandard == GeometricCalculationStandard.AtStandard)
            {
                diameters.PinionPitchDiameter = estimatedParameters.Module * typeModelData.PinionTeethNumber / Math.Cos(estimatedParameters.RadToothLeaningAngle);
                diameters.PinionBasicDiameter = diameters.PinionPitchDiameter * Math.Cos(estimatedParameters.TanPressureAngle);
                diameters.GearPitchDiameter = estimatedParameters.Module * typeModelData.GearTeethNumber / Math.Cos(estimatedParameters.RadToothLeaningAngle);
                diameters.GearBasicDiameter = diameters.GearPitchDiameter * Math.Cos(estimatedParameters.TanPressureAngle);
            }
            else if (Data.GeometricCalculationStandard == GeometricCalculationStandard.DinIso)
            {
                diameters.PinionPitchDiameter = EstimatedDiametersDinIso.ReferenceDiameter(estimatedParameters, typeModelData.PinionTeethNumber);
                diameters.PinionBasicDiameter = EstimatedDiametersDinIso.BasicDiameter(estimatedParameters, typeModelData.PinionTeethNumber);
                diameters.GearPitchDiameter = EstimatedDiametersDinIso.ReferenceDiameter(estimatedParameters, typeModelData.GearTeethNumber);
                diameters.GearBasicDiameter = EstimatedDiametersDinIso.BasicDiameter(estimatedParameters, typeModelData.GearTeethNumber);
            }
            return diameters;
        }
        /// <summary>
        /// Works out the helix twist of each wheel over its face width, the hand of the gear, the
        /// shaft binding mode, and the axial offset and extra rotation that align the gear with the
        /// pinion.
        /// </summary>
        private ProfileRotationAngle CalculateRotationAngle(EstimatedParameters estimatedParameters, Diameters diameters, Type gearingType, TypeModelData typeModelData) // Расчет угла поворота профиля
        {
            var profileRotationAngle = new ProfileRotationAngle();
            double coefAngle;
            // A left hand gives a positive twist and any other hand a negative one. This sign
            // carries into every angle below.
            if (Data.AngleType == AngleType.Left)
            {
                coefAngle = 1;
            }
            else
            {
                coefAngle = -1;
            }
            profileRotationAngle.PinionAngleType = Data.AngleType;
            // The twist is the arc b·tan β laid on the pitch radius, then turned into an angle.
            // For example, b = 20, tan β = 0.268 and d = 40 (r = 20) give 20·0.268 / 20 = 0.268
            // rad.
            profileRotationAngle.PinionAngle = coefAngle * typeModelData.WorkPinionDepth * Math.Tan(estimatedParameters.RadToothLeaningAngle) / (diameters.PinionPitchDiameter / 2);
            double correctedOffsetY;
            // The active twist uses the narrower of the two face widths, because contact can only
            // happen where both wheels overlap. This value feeds the general contact ratio.
            if (typeModelData.WorkPinionDepth <= typeModelData.WorkGearDepth)
            {
                correctedOffsetY = typeModelData.WorkPinionDepth;
            }
            else
            {
                correctedOffsetY = typeModelData.WorkGearDepth;
            }
            profileRotationAngle.PinionAngleActive = coefAngle * correctedOffsetY * Math.Tan(estimatedParameters.RadToothLeaningAngle) / (diameters.PinionPitchDiameter / 2);
            // In external gearing the gear turns the opposite way, so its twist has the opposite
            // sign and hand. In internal gearing the gear keeps the pinion's sign and hand.
            if (gearingType == Type.External)
            {
                profileRotationAngle.GearAngle = -coefAngle * typeModelData.WorkGearDepth * Math.Tan(estimatedParameters.RadToothLeaningAngle) / (diameters.GearPitchDiameter / 2);
                if (profileRotationAngle.PinionAngleType == AngleType.Left)
                {
                    profileRotationAngle.GearAngleType = AngleType.Right;
                }
                else
                {
                    profileRotationAngle.GearAngleType = AngleType.Left;
                }
            }
            else
            {
                profileRotationAngle.GearAngle = coefAngle * typeModelData.WorkGearDepth * Math.Tan(estimatedParameters.RadToothLeaningAngle) / (diameters.GearPitchDiameter / 2);
                profileRotationAngle.GearAngleType = profileRotationAngle.PinionAngleType;
            }
            var typeBinding = TypeBinding.None;
            // A bound pinion (object or coordinate system) gives Pinion, and both wheels bound
            // give TwoShafts. Only a bound gear gives Gear, and nothing bound leaves None.
            if (GearPair.PinionObject.Value != null || GearPair.PinionLCS.Value != null)
            {
                typeBinding = TypeBinding.Pinion;
                if (GearPair.GearObject.Value != null || GearPair.GearLCS.Value != null)
                {
                    typeBinding = TypeBinding.TwoShafts;
                }
            }
            else if (GearPair.GearObject.Value != null || GearPair.GearLCS.Value != null)
            {
                typeBinding = TypeBinding.Gear;
                if (GearPair.PinionObject.Value != null || GearPair.PinionLCS.Value != null)
                {
                    typeBinding = TypeBinding.TwoShafts;
                }
            }
            profileRotationAngle.TypeBinding = typeBinding;

            double sweepGearing;
            // An offset supplied by the pair's cylindrical binding becomes the gear's axial
            // offset. The matching extra rotation is computed only for helical teeth, because with
            // β = 0 it would be zero.
            if (GearPair.TryGetCylindricalBindingOffset(out sweepGearing))
            {
                profileRotationAngle.GearCorrectedOffsetY = sweepGearing;
                if (estimatedParameters.RadToothLeaningAngle != 0)
                {
                    profileRotationAngle.GearCorrectedRotationAngle = CalculateGearCorrectedRotationAngle(
                        estimatedParameters, diameters, typeModelData, profileRotationAngle.GearAngle, sweepGearing);
                }
            }
            // The user's extra gear depth offset is recorded here. It is added to the gear offset
            // only in the centring branch below when the pinion, both shafts or nothing is bound.
            profileRotationAngle.AdditionalGearCorrectedOffsetY = (double)Data.GearDepthOffset;
            // Centring places the narrower wheel in the middle of the wider one. For example, a 30
            // mm pinion and a 20 mm gear give (30 − 20) / 2 = 5 for the gear. When only the gear
            // is bound, the pinion is shifted instead by (gear − pinion) / 2 and the gear offset
            // is zero. These values replace any offset from the binding above.
            if (Data.СenterGearDepth)
            {
                if (typeBinding == TypeBinding.None || typeBinding == TypeBinding.Pinion || typeBinding == TypeBinding.TwoShafts)
                {
                    sweepGearing = (typeModelData.WorkPinionDepth - typeModelData.WorkGearDepth) / 2;
                    profileRotationAngle.GearCorrectedOffsetY = sweepGearing + profileRotationAngle.AdditionalGearCorrectedOffsetY;
                    profileRotationAngle.PinionCorrectedOffsetY = 0;
                }
                else if (typeBinding == TypeBinding.Gear)
                {
                    sweepGearing = (typeModelData.WorkGearDepth - typeModelData.WorkPinionDepth) / 2;
                    profileRotationAngle.GearCorrectedOffsetY = 0;
                    profileRotationAngle.PinionCorrectedOffsetY = sweepGearing;
                }
                if (estimatedParameters.RadToothLeaningAngle != 0)
                {
                    profileRotationAngle.GearCorrectedRotationAngle = CalculateGearCorrectedRotationAngle(
                        estimatedParameters, diameters, typeModelData, profileRotationAngle.GearAngle, sweepGearing);
                }
            }

            return profileRotationAngle;
        }
        /// <summary>
        /// Extra gear rotation needed to keep the helix continuous after an axial shift. It takes
        /// the sign of the gear twist and is |offset|·tan β divided by the gear pitch radius. It is
        /// negated when the pinion is narrower than the gear, and it is zero when the gear twist is
        /// NaN.
        /// </summary>
        public static double CalculateGearCorrectedRotationAngle(EstimatedParameters estimatedParameters, Diameters diameters, TypeModelData typeModelData, double gearAngle, double correctedOffsetY)
        {
            double correctedRotationAngle;
            if (double.IsNaN(gearAngle))
            {
                correctedRotationAngle = 0;
            }
            else
            {
                correctedRotationAngle = Math.Sign(gearAngle) * Math.Abs(correctedOffsetY) *
                                                                            Math.Tan(estimatedParameters.RadToothLeaningAngle) / (diameters.GearPitchDiameter / 2);
                if (typeModelData.WorkPinionDepth < typeModelData.WorkGearDepth)
                {
                    correctedRotationAngle *= -1;
                }
            }
            return correctedRotationAngle;
        }
        /// <summary>
        /// Builds the cutter data for shaping each wheel with a gear cutter: cutter tip diameters,
        /// cutter-to-blank centre distances, working diameters on both sides, the internal
        /// levelling factor and the involute angle offsets (Teta) used by the trochoid inputs.
        /// </summary>
        private CutterParameters CalculateCutterParameters(EstimatedParameters estimatedParameters, TypeModelData typeModelData) // Расчет параметров режущего инструмента
        {
            var cutterParameters = new CutterParameters();
            // These locals hold m·z0 / cos β for each cutter, the pitch-diameter formula applied
            // to the cutter tooth number. They are the base for the cutter tip diameters and the
            // pressure-angle calls below.
            var pinionCutterTeethNumber = estimatedParameters.Module * Data.GearCutterInput.PinionCutterTeethNumber / Math.Cos(estimatedParameters.RadToothLeaningAngle);
            var gearCutterTeethNumber = estimatedParameters.Module * Data.GearCutterInput.GearCutterTeethNumber / Math.Cos(estimatedParameters.RadToothLeaningAngle);
            var haCoefficient = estimatedParameters.HaCoefficient;
            var radialGapCoefficient = estimatedParameters.RadialGapCoefficient;
            // The cutter tip diameter is its pitch value plus twice (addendum + clearance + cutter
            // shift) modules. For example, 40 + 2·(1 + 0.25 + 0)·2 = 45.
            cutterParameters.PinionDa0 = pinionCutterTeethNumber + 2 * (haCoefficient + radialGapCoefficient + (double)Data.GearCutterInput.PinionCutterShift) * estimatedParameters.Module;
            cutterParameters.GearDa0 = gearCutterTeethNumber + 2 * (haCoefficient + radialGapCoefficient + (double)Data.GearCutterInput.GearCutterShift) * estimatedParameters.Module;
            // Ratio of blank teeth to cutter teeth. It splits the cutter centre distance into
            // working diameters.
            cutterParameters.RatioPinion0 = typeModelData.PinionTeethNumber / Data.GearCutterInput.PinionCutterTeethNumber;
            cutterParameters.RatioGear0 = typeModelData.GearTeethNumber / Data.GearCutterInput.GearCutterTeethNumber;
            // The pinion is always cut externally, so the centre distance uses the sum of tooth
            // numbers and the sum of the blank and cutter shifts.
            cutterParameters.PinionCenterDistance = CalculateCenetrDistance.Distance(estimatedParameters.Module, estimatedParameters.TanPressureAngle,
                                    estimatedParameters.RadToothLeaningAngle, typeModelData.PinionTeethNumber + Data.GearCutterInput.PinionCutterTeethNumber,
                                    CalculateGearingAngle.Angle(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle,
                                    typeModelData.OffsetFirstObj + (double)Data.GearCutterInput.PinionCutterShift, typeModelData.PinionTeethNumber
                                    + Data.GearCutterInput.PinionCutterTeethNumber, Data.GeometricCalculationStandard));
            // The working diameters divide the centre distance in proportion to the ratio. For
            // example, a0 = 60 and u = 2 give 2·60·2/3 = 80 for the blank and 2·60/3 = 40 for the
            // cutter, whose radii add back to 60.
            cutterParameters.WorkingPinionToCutterDiameter = 2 * cutterParameters.PinionCenterDistance * cutterParameters.RatioPinion0 / (cutterParameters.RatioPinion0 + 1);
            cutterParameters.WorkingCutterToPinionDiameter = 2 * cutterParameters.PinionCenterDistance / (cutterParameters.RatioPinion0 + 1);
            // An internal gear is cut with the cutter inside it. The gear branch therefore uses
            // differences of tooth numbers and shifts, and ratio − 1, and only it has a non-zero
            // levelling factor.
            if (Data.Type == Type.External)
            {
                cutterParameters.GearCenterDistance = CalculateCenetrDistance.Distance(estimatedParameters.Module, estimatedParameters.TanPressureAngle,
                        estimatedParameters.RadToothLeaningAngle, typeModelData.GearTeethNumber + Data.GearCutterInput.GearCutterTeethNumber,
                        CalculateGearingAngle.Angle(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle,
                        typeModelData.OffsetSecondObj + (double)Data.GearCutterInput.GearCutterShift, typeModelData.GearTeethNumber
                        + Data.GearCutterInput.GearCutterTeethNumber, Data.GeometricCalculationStandard));
                cutterParameters.WorkingGearToCutterDiameter = 2 * cutterParameters.GearCenterDistance * cutterParameters.RatioGear0 / (cutterParameters.RatioGear0 + 1);
                cutterParameters.WorkingCutterToGearDiameter = 2 * cutterParameters.GearCenterDistance / (cutterParameters.RatioGear0 + 1);
                cutterParameters.LevelingFactorDy0 = 0;
            }
            else
            {
                cutterParameters.GearCenterDistance = CalculateCenetrDistance.Distance(estimatedParameters.Module, estimatedParameters.TanPressureAngle,
                estimatedParameters.RadToothLeaningAngle, typeModelData.GearTeethNumber - Data.GearCutterInput.GearCutterTeethNumber,
                CalculateGearingAngle.Angle(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle,
                typeModelData.OffsetSecondObj - (double)Data.GearCutterInput.GearCutterShift, typeModelData.GearTeethNumber
                - Data.GearCutterInput.GearCutterTeethNumber, Data.GeometricCalculationStandard));
                cutterParameters.WorkingGearToCutterDiameter = 2 * cutterParameters.GearCenterDistance * cutterParameters.RatioGear0 / (cutterParameters.RatioGear0 - 1);
                cutterParameters.WorkingCutterToGearDiameter = 2 * cutterParameters.GearCenterDistance / (cutterParameters.RatioGear0 - 1);
                // The internal levelling factor is the shift difference minus the centre distance
                // in modules beyond its unshifted value (z2 − z0)/(2 cos β). It later lowers the
                // pinion tip diameter in the internal gear-cutter branch.
                cutterParameters.LevelingFactorDy0 = typeModelData.OffsetSecondObj - (double)Data.GearCutterInput.GearCutterShift
                                                    - (cutterParameters.GearCenterDistance / estimatedParameters.Module
                                                    - (typeModelData.GearTeethNumber - Data.GearCutterInput.GearCutterTeethNumber)
                                                    / (2 * Math.Cos(estimatedParameters.RadToothLeaningAngle)));
            }
            // Teta is the involute-function difference between the cutter tip circle and the
            // working circle. It gives the angular offset of the cutter tip point that the
            // trochoid generation needs.
            cutterParameters.TetaCutterPinion = Inv.CalculateInv(AdjustedPressAngle.Angle
                                                (pinionCutterTeethNumber, estimatedParameters.TanPressureAngle, cutterParameters.PinionDa0)) -
                                                Inv.CalculateInv(AdjustedPressAngle.Angle(pinionCutterTeethNumber,
                                                estimatedParameters.TanPressureAngle, cutterParameters.WorkingCutterToPinionDiameter));
            cutterParameters.TetaCutterGear = Inv.CalculateInv(AdjustedPressAngle.Angle(gearCutterTeethNumber,
                                                estimatedParameters.TanPressureAngle, cutterParameters.GearDa0)) -
                                                Inv.CalculateInv(AdjustedPressAngle.Angle(gearCutterTeethNumber,
                                                estimatedParameters.TanPressureAngle,  cutterParameters.WorkingCutterToGearDiameter));

            return cutterParameters;
        }
        /// <summary>
        /// Produces pitch angles, working diameters, the levelling factor, the angle at which the
        /// gear profile is placed relative to the pinion, and the working ratio.
        /// </summary>
        private GearingParameters CalculateGearingParameters(EstimatedParameters estimatedParameters, TypeModelData typeModelData, Diameters diameters) // Расчет яраметров зацепления
        {
            var gearingParameter = new GearingParameters();
            // One tooth pitch in radians, for example 2π / 20 ≈ 0.314 for 20 teeth. Every sampled
            // profile is repeated one pitch on by adding this angle.
            gearingParameter.StepAnglePinion = 2 * Math.PI / typeModelData.PinionTeethNumber;
            gearingParameter.StepAngleGear = 2 * Math.PI / typeModelData.GearTeethNumber;
            double pinionAngleThicknessCutter;
            double gearAngleThicknessCutter;
            if (Data.Type == Type.External)
            {
                if (Data.GeometricCalculationStandard == GeometricCalculationStandard.AtStandard)
                {
                    // The working diameters split the centre distance by the ratio. For example, a
                    // = 60 and u = 2 give 2·60/3 = 40 and 2·60·2/3 = 80.
                    gearingParameter.PinionWorkingDiameter = 2 * Math.Abs(typeModelData.CenterDistance) / (typeModelData.Ratio + 1);
                    gearingParameter.GearWorkingDiameter = 2 * Math.Abs(typeModelData.CenterDistance) * typeModelData.Ratio / (typeModelData.Ratio + 1);
                }
                else if (Data.GeometricCalculationStandard == GeometricCalculationStandard.DinIso)
                {
                    gearingParameter.PinionWorkingDiameter = WorkingDiameterDinIso.CenterDistanceModel(Type.External, AnalysisType.Pinion, typeModelData.CenterDistance, typeModelData.PinionTeethNumber, typeModelData.GearTeethNumber);
                    gearingParameter.GearWorkingDiameter = WorkingDiameterDinIso.CenterDistanceModel(Type.External, AnalysisType.Gear, typeModelData.CenterDistance, typeModelData.PinionTeethNumber, typeModelData.GearTeethNumber);
                }
                // The levelling factor is the sum of shifts minus how far the centre distance
                // exceeds its unshifted value, in modules. For example, x1 = x2 = 0.3, m = 2, z1 +
                // z2 = 60, β = 0 and a = 61 give 0.6 − (61 − 60)/2 = 0.1.
                gearingParameter.LevelingFactorDy = typeModelData.OffsetFirstObj + typeModelData.OffsetSecondObj -
                                                    (typeModelData.CenterDistance - estimatedParameters.Module * (typeModelData.GearTeethNumber + typeModelData.PinionTeethNumber) /
                                                    (2 * Math.Cos(estimatedParameters.RadToothLeaningAngle))) / estimatedParameters.Module;
                pinionAngleThicknessCutter = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber,
                                            typeModelData.OffsetFirstObj, gearingParameter.PinionWorkingDiameter, Type.External, AnalysisType.Pinion, Data.GeometricCalculationStandard);
                gearAngleThicknessCutter = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber,
                                            typeModelData.OffsetSecondObj, gearingParameter.GearWorkingDiameter, Type.External, AnalysisType.Gear, Data.GeometricCalculationStandard);
                // The gear is turned so that a tooth space faces the pinion tooth. The angle is π
                // minus the two half tooth thicknesses, both laid on the gear working radius.
                gearingParameter.AngleToGearing = Math.PI - (pinionAngleThicknessCutter / 2) / (gearingParameter.GearWorkingDiameter / 2) - (gearAngleThicknessCutter / 2) / (gearingParameter.GearWorkingDiameter / 2);
            }
            else
            {
                if (Data.GeometricCalculationStandard == GeometricCalculationStandard.AtStandard)
                {
                    gearingParameter.PinionWorkingDiameter = 2 * Math.Abs(typeModelData.CenterDistance) / (typeModelData.Ratio - 1);
                    gearingParameter.GearWorkingDiameter = 2 * Math.Abs(typeModelData.CenterDistance) * typeModelData.Ratio / (typeModelData.Ratio - 1);
                }
                else if (Data.GeometricCalculationStandard == GeometricCalculationStandard.DinIso)
                {
                    gearingParameter.PinionWorkingDiameter = WorkingDiameterDinIso.CenterDistanceModel(Type.Internal, AnalysisType.Pinion, typeModelData.CenterDistance, typeModelData.PinionTeethNumber, typeModelData.GearTeethNumber);
                    gearingParameter.GearWorkingDiameter = WorkingDiameterDinIso.CenterDistanceModel(Type.Internal, AnalysisType.Gear, typeModelData.CenterDistance, typeModelData.PinionTeethNumber, typeModelData.GearTeethNumber);
                }
                // For internal gearing the levelling factor uses the shift difference and the
                // tooth-number difference, consistent with ratio − 1 in the working diameters.
                gearingParameter.LevelingFactorDy = typeModelData.OffsetSecondObj - typeModelData.OffsetFirstObj - (typeModelData.CenterDistance
                                                    - estimatedParameters.Module * (typeModelData.GearTeethNumber - typeModelData.PinionTeethNumber) /
                                                    (2 * Math.Cos(estimatedParameters.RadToothLeaningAngle))) / estimatedParameters.Module;
                // The pinion is always an external wheel, so its thickness uses Type.External even
                // in the internal branch, and only the gear uses Type.Internal.
                pinionAngleThicknessCutter = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber,
                                                typeModelData.OffsetFirstObj, gearingParameter.PinionWorkingDiameter, Type.External, AnalysisType.Pinion, Data.GeometricCalculationStandard);
                gearAngleThicknessCutter = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber,
                                            typeModelData.OffsetSecondObj, gearingParameter.GearWorkingDiameter, Type.Internal, AnalysisType.Gear, Data.GeometricCalculationStandard);
                // Inside a ring gear no half-turn is needed, so the placement angle is just the
                // two half-thicknesses laid on the gear working radius.
                gearingParameter.AngleToGearing = pinionAngleThicknessCutter / 2 / (gearingParameter.GearWorkingDiameter / 2) + gearAngleThicknessCutter / 2 / (gearingParameter.GearWorkingDiameter / 2);
            }
            // The working ratio comes from the working diameters, for example 80 / 40 = 2. It is
            // used for every gear rotation that follows pinion rotation.
            gearingParameter.Ratio = gearingParameter.GearWorkingDiameter / gearingParameter.PinionWorkingDiameter;

            return gearingParameter;
        }
        /// <summary>
        /// Sets the tip (Da) and root (Df) diameters of both wheels from the geometric standard,
        /// gearing type and manufacturing method. It then applies user overrides and raises Da2 to
        /// the gear base diameter if it falls below it, recording that in CorrectDa2.
        /// </summary>
        private ExternalInternalDiameters CalculateExtIntDiameters(TypeModelData typeModelData, Diameters diameters, CutterParameters cutterParameters, GearingParameters gearingParameters, EstimatedParameters estimatedParameters)// Расчет внешних и внутренних диаметров
        {
            var externalInternalDiameters = new ExternalInternalDiameters();
            externalInternalDiameters.CorrectDa2 = false;
            if (Data.GeometricCalculationStandard == GeometricCalculationStandard.AtStandard)
            {
                if (Data.GearManufacturingType == GearManufacturingType.GearCutter)
                {
                    // With a gear cutter, the root is where the cutter tip reaches: twice the
                    // centre distance minus the cutter tip diameter. For example, 2·60 − 45 = 75.
                    externalInternalDiameters.Df1 = 2 * cutterParameters.PinionCenterDistance - cutterParameters.PinionDa0;
                }
                else
                {
                    // Otherwise the root is the pitch diameter minus twice (dedendum − shift)
                    // modules. For example, 40 − 2·(1.25 − 0)·2 = 35.
                    externalInternalDiameters.Df1 = diameters.PinionPitchDiameter -
                                                2 * (estimatedParameters.HfCoefficient - typeModelData.OffsetFirstObj) * estimatedParameters.Module;
                }
                if (Data.Type == Type.External && Data.GearManufacturingType == GearManufacturingType.GearCutter)
                {
                    externalInternalDiameters.Df2 = 2 * cutterParameters.GearCenterDistance - cutterParameters.GearDa0;
                }
                else if (Data.Type == Type.External && Data.GearManufacturingType != GearManufacturingType.GearCutter)
                {
                    externalInternalDiameters.Df2 = diameters.GearPitchDiameter - 2 * (estimatedParameters.HfCoefficient - typeModelData.OffsetSecondObj) * estimatedParameters.Module;
                }
                else if (Data.Type == Type.Internal && Data.GearManufacturingType == GearManufacturingType.GearCutter) // рассчет для внутреннего зацепления
                {
                    // For a ring gear cut by a gear cutter, the root lies outside, so the cutter
                    // tip diameter is added rather than subtracted.
                    externalInternalDiameters.Df2 = 2 * cutterParameters.GearCenterDistance + cutterParameters.GearDa0;
                }
                else
                {
                    // For a ring gear made any other way, the root also lies outside the pitch
                    // circle, so the dedendum and shift terms are added.
                    externalInternalDiameters.Df2 = diameters.GearPitchDiameter + 2 * (estimatedParameters.HfCoefficient + typeModelData.OffsetSecondObj) * estimatedParameters.Module;
                }
                if ((Data.Type == Type.External && Data.GearManufacturingType == GearManufacturingType.Rack) ||
                    (Data.Type == Type.External && Data.GearManufacturingType == GearManufacturingType.RoundedRack))
                {
                    // External rack-cut tips are the pitch diameter plus twice (addendum + shift −
                    // levelling factor) modules. The levelling factor shortens the tips to keep
                    // the clearance when shifts push the wheels apart.
                    externalInternalDiameters.Da1 = diameters.PinionPitchDiameter +
                                        2 * (estimatedParameters.HaCoefficient + typeModelData.OffsetFirstObj - gearingParameters.LevelingFactorDy) * estimatedParameters.Module;
                    externalInternalDiameters.Da2 = diameters.GearPitchDiameter + 2 * (estimatedParameters.HaCoefficient + typeModelData.OffsetSecondObj - gearingParameters.LevelingFactorDy) * estimatedParameters.Module;
                }
                else if (Data.Type == Type.External && Data.GearManufacturingType == GearManufacturingType.GearCutter)
                {
                    // With a gear cutter, each tip is sized from the other wheel's root so that
                    // exactly the clearance remains. For example, a = 60, Df2 = 75, c* = 0.25 and
                    // m = 2 give 120 − 75 − 1 = 44.
                    externalInternalDiameters.Da1 = 2 * typeModelData.CenterDistance - externalInternalDiameters.Df2 - 2 *
                                                    estimatedParameters.RadialGapCoefficient * estimatedParameters.Module;
                    externalInternalDiameters.Da2 = 2 * typeModelData.CenterDistance - externalInternalDiameters.Df1 - 2 *
                                                    estimatedParameters.RadialGapCoefficient * estimatedParameters.Module;
                }
                else if (Data.Type == Type.Internal && Data.GearManufacturingType == GearManufacturingType.GearCutter)// рассчет для внутреннего зацепления
                {
                    externalInternalDiameters.Da1 = diameters.PinionPitchDiameter + 2 * (estimatedParameters.HaCoefficient + typeModelData.OffsetFirstObj + gearingParameters.LevelingFactorDy - cutterParameters.LevelingFactorDy0) * estimatedParameters.Module;
                    double csCoefficient;
                    if (typeModelData.OffsetSecondObj < 2)
                    {
                        // The extra ring-gear tip term shrinks as the gear shift grows and stops
                        // at a shift of 2. For example, a shift of 0.4 gives 0.25 − 0.05 = 0.2.
                        csCoefficient = 0.25 - 0.125 * typeModelData.OffsetSecondObj;
                    }
                    else
                    {
                        csCoefficient = 0;
                    }
                    externalInternalDiameters.Da2 = diameters.GearPitchDiameter - 2 * (estimatedParameters.HaCoefficient - typeModelData.OffsetSecondObj + gearingParameters.LevelingFactorDy - csCoefficient) * estimatedParameters.Module;
                }
                else
                {
                    // This covers every remaining combination, including a ring gear not made by a
                    // gear cutter. The gear tip is reduced by (addendum − shift − 0.2) modules
                    // from the pitch diameter.
                    externalInternalDiameters.Da1 = diameters.PinionPitchDiameter + 2 * (estimatedParameters.HaCoefficient + typeModelData.OffsetFirstObj) * estimatedParameters.Module;
                    externalInternalDiameters.Da2 = diameters.GearPitchDiameter - 2 * (estimatedParameters.HaCoefficient - typeModelData.OffsetSecondObj - 0.2) * estimatedParameters.Module;
                }
            }
            else if (Data.GeometricCalculationStandard == GeometricCalculationStandard.DinIso)
            {
                // The tip radius factors stay zero unless the dialog asks for non-zero values.
                double tipRadiusFactorPinion = 0, tipRadiusFactorGear = 0;
                if (Data.TypeTipRadiusFactor == TypeTipRadiusFactor.NonZero)
                {
                    tipRadiusFactorPinion = Data.TipRadiusFactorPinion;
                    tipRadiusFactorGear = Data.TipRadiusFactorGear;
                }
                else if (Data.TypeTipRadiusFactor == TypeTipRadiusFactor.Zero)
                {
                    tipRadiusFactorPinion = 0;
                    tipRadiusFactorGear = 0;
                }
                // Under DinIso the tips always come from StandardExternalDa, and only the root
                // formula depends on the manufacturing method. The pinion is passed as External
                // and the gear with the actual gearing type. If no method matches, the diameters
                // keep their default values.
                if (Data.GearManufacturingType == GearManufacturingType.AtStandard)
                {
                    externalInternalDiameters.Da1 = ExternalInternalDiametersDinIso.StandardExternalDa(Type.External, AnalysisType.Pinion, estimatedParameters, diameters, typeModelData, tipRadiusFactorPinion);
                    externalInternalDiameters.Da2 = ExternalInternalDiametersDinIso.StandardExternalDa(Data.Type, AnalysisType.Gear, estimatedParameters, diameters, typeModelData, tipRadiusFactorGear);
                    externalInternalDiameters.Df1 = ExternalInternalDiametersDinIso.StandardInternalDf(Type.External, AnalysisType.Pinion, diameters.PinionPitchDiameter, typeModelData.OffsetFirstObj, estimatedParameters.Module, estimatedParameters.HfParameter);
                    externalInternalDiameters.Df2 = ExternalInternalDiametersDinIso.StandardInternalDf(Data.Type, AnalysisType.Gear, diameters.GearPitchDiameter, typeModelData.OffsetSecondObj, estimatedParameters.Module, estimatedParameters.HfParameter);
                }
                else if (Data.GearManufacturingType == GearManufacturingType.Rack || Data.GearManufacturingType == GearManufacturingType.RoundedRack)
                {
                    externalInternalDiameters.Da1 = ExternalInternalDiametersDinIso.StandardExternalDa(Type.External, AnalysisType.Pinion, estimatedParameters, diameters, typeModelData, tipRadiusFactorPinion);
                    externalInternalDiameters.Da2 = ExternalInternalDiametersDinIso.StandardExternalDa(Data.Type, AnalysisType.Gear, estimatedParameters, diameters, typeModelData, tipRadiusFactorGear);
                    externalInternalDiameters.Df1 = ExternalInternalDiametersDinIso.RackInternalDf(estimatedParameters, diameters.PinionPitchDiameter, typeModelData.OffsetFirstObj);
                    externalInternalDiameters.Df2 = ExternalInternalDiametersDinIso.RackInternalDf(estimatedParameters, diameters.GearPitchDiameter, typeModelData.OffsetSecondObj);
                }
                else if (Data.GearManufacturingType == GearManufacturingType.GearCutter)
                {
                    externalInternalDiameters.Da1 = ExternalInternalDiametersDinIso.StandardExternalDa(Type.External, AnalysisType.Pinion, estimatedParameters, diameters, typeModelData, tipRadiusFactorPinion);
                    externalInternalDiameters.Da2 = ExternalInternalDiametersDinIso.StandardExternalDa(Data.Type, AnalysisType.Gear, estimatedParameters, diameters, typeModelData, tipRadiusFactorGear);
                    externalInternalDiameters.Df1 = ExternalInternalDiametersDinIso.CutterInternalDf(Type.External, AnalysisType.Pinion, cutterParameters);
                    externalInternalDiameters.Df2 = ExternalInternalDiametersDinIso.CutterInternalDf(Data.Type, AnalysisType.Gear, cutterParameters);
                }
            }
            // User-entered tip diameters replace the computed ones after all formulas. Every later
            // step, including the base-circle check below, sees the user value.
            if (Data.UserInputDaPinion == true)
            {
                externalInternalDiameters.Da1 = (double)Data.UserDaPinion;
            } 
            if (Data.UserInputDaGear == true)
            {
                externalInternalDiameters.Da2 = (double)Data.UserDaGear;
            }
            // A gear tip below the gear base circle would leave no involute to sample, so Da2 is
            // raised to the base diameter. For example, Da2 = 148 and db2 = 150 give 150, and the
            // flag later becomes the DiameterCorrected message.
            if (externalInternalDiameters.Da2 < diameters.GearBasicDiameter)
            {
                externalInternalDiameters.Da2 = diameters.GearBasicDiameter;
                externalInternalDiameters.CorrectDa2 = true;
            }
            return externalInternalDiameters;
        }
        /// <summary>
        /// Turns tangential tooth thicknesses into angles (thickness divided by radius) at six
        /// diameters of each wheel: against the cutter, working, pitch, tip, root and base. For
        /// example, 3.14 at radius 20 is 0.157 rad. The pinion is always treated as external, and
        /// the gear uses the actual gearing type.
        /// </summary>
        private ToothParameters CalculateToothParameters(EstimatedParameters estimatedParameters, TypeModelData typeModelData, Diameters diameters, CutterParameters cutterParameters, ExternalInternalDiameters externalInternalDiameters, GearingParameters gearingParameter)
        {
            var toothParameters = new ToothParameters();
            toothParameters.WorkingAngleThicknessPinionCutter = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj,
                cutterParameters.WorkingPinionToCutterDiameter, Type.External, AnalysisType.Pinion, Data.GeometricCalculationStandard) / (cutterParameters.WorkingPinionToCutterDiameter / 2);
            toothParameters.WorkingAngleThicknessPinion = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj,
                gearingParameter.PinionWorkingDiameter, Type.External, AnalysisType.Pinion, Data.GeometricCalculationStandard) / (gearingParameter.PinionWorkingDiameter / 2);
            toothParameters.PithAngleThicknessPinion = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj,
                diameters.PinionPitchDiameter, Type.External, AnalysisType.Pinion, Data.GeometricCalculationStandard) / (diameters.PinionPitchDiameter / 2);
            toothParameters.DaAngleThicknessPinion = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj,
                externalInternalDiameters.Da1, Type.External, AnalysisType.Pinion, Data.GeometricCalculationStandard) / (externalInternalDiameters.Da1 / 2);
            toothParameters.DfAngleThicknessPinion = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj,
                externalInternalDiameters.Df1, Type.External, AnalysisType.Pinion, Data.GeometricCalculationStandard) / (externalInternalDiameters.Df1 / 2);
            toothParameters.BasicAngleThicknessPinion = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj,
                                                        diameters.PinionBasicDiameter, Type.External, AnalysisType.Pinion, Data.GeometricCalculationStandard) / (diameters.PinionBasicDiameter / 2);
            if (Data.Type == Type.External)
            {
                toothParameters.WorkingAngleThicknessGearCutter = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj,
                    cutterParameters.WorkingGearToCutterDiameter, Type.External, AnalysisType.Gear, Data.GeometricCalculationStandard) / (cutterParameters.WorkingGearToCutterDiameter / 2);
                toothParameters.WorkingAngleThicknessGear = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj,
                    gearingParameter.GearWorkingDiameter, Type.External, AnalysisType.Gear, Data.GeometricCalculationStandard) / (gearingParameter.GearWorkingDiameter / 2);
                toothParameters.PithAngleThicknessGear = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj,
                    diameters.GearPitchDiameter, Type.External, AnalysisType.Gear, Data.GeometricCalculationStandard) / (diameters.GearPitchDiameter / 2);
                toothParameters.DaAngleThicknessGear = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj,
                    externalInternalDiameters.Da2, Type.External, AnalysisType.Gear, Data.GeometricCalculationStandard) / (externalInternalDiameters.Da2 / 2);
                toothParameters.DfAngleThicknessGear = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj,
                    externalInternalDiameters.Df2, Type.External, AnalysisType.Gear, Data.GeometricCalculationStandard) / (externalInternalDiameters.Df2 / 2);
                toothParameters.BasicAngleThicknessGear = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj,
                                                             diameters.GearBasicDiameter, Type.External, AnalysisType.Gear, Data.GeometricCalculationStandard) / (diameters.GearBasicDiameter / 2);
            }
            else
            {
                toothParameters.WorkingAngleThicknessGearCutter = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj,
                    cutterParameters.WorkingGearToCutterDiameter, Type.Internal, AnalysisType.Gear, Data.GeometricCalculationStandard) / (cutterParameters.WorkingGearToCutterDiameter / 2);
                toothParameters.WorkingAngleThicknessGear = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj,
                    gearingParameter.GearWorkingDiameter, Type.Internal, AnalysisType.Gear, Data.GeometricCalculationStandard) / (gearingParameter.GearWorkingDiameter / 2);
                toothParameters.PithAngleThicknessGear = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj,
                    diameters.GearPitchDiameter, Type.Internal, AnalysisType.Gear, Data.GeometricCalculationStandard) / (diameters.GearPitchDiameter / 2);
                toothParameters.DaAngleThicknessGear = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj,
                    externalInternalDiameters.Da2, Type.Internal, AnalysisType.Gear, Data.GeometricCalculationStandard) / (externalInternalDiameters.Da2 / 2);
                toothParameters.DfAngleThicknessGear = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj,
                    externalInternalDiameters.Df2, Type.Internal, AnalysisType.Gear, Data.GeometricCalculationStandard) / (externalInternalDiameters.Df2 / 2);
                toothParameters.BasicAngleThicknessGear = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj,
                                                            diameters.GearBasicDiameter, Type.Internal, AnalysisType.Gear, Data.GeometricCalculationStandard) / (diameters.GearBasicDiameter / 2);
            }
            return toothParameters;
        }
        /// <summary>
        /// Collects the pinion trochoid inputs. The fillet radius is the fillet coefficient times
        /// the module, while the gear version takes its rounding radius from the type-model data.
        /// </summary>
        private PinionThrohoidInputData CalculatePTIData(EstimatedParameters estimatedParameters, Diameters diameters, CutterParameters cutterParameters, ExternalInternalDiameters externalInternalDiameters, ToothParameters toothParameters)
        {
            var ptd = new PinionThrohoidInputData
            {
                PitchDiameter = diameters.PinionPitchDiameter,
                Df = externalInternalDiameters.Df1,
                TanPresseAngle = estimatedParameters.TanPressureAngle,
                AngleThicknessPitch = toothParameters.PithAngleThicknessPinion,
                RoundedRadius = estimatedParameters.FilletRadiusCoefficient * estimatedParameters.Module,
                WorkDiameterObj = cutterParameters.WorkingPinionToCutterDiameter,
                WorkDiameterCutter = cutterParameters.WorkingCutterToPinionDiameter,
                DaCutter = cutterParameters.PinionDa0,
                CutterCenerDistance = cutterParameters.PinionCenterDistance,
                AngleThicknessWork = toothParameters.WorkingAngleThicknessPinionCutter,
                TetaCutter = cutterParameters.TetaCutterPinion
            };
            return ptd;
        }
        private GearThrohoidInputData CalculateGTIData(EstimatedParameters estimatedParameters, Diameters diameters, CutterParameters cutterParameters, ExternalInternalDiameters externalInternalDiameters, ToothParameters toothParameters, TypeModelData typeModelData)
        {
            var gtd = new GearThrohoidInputData
            {
                PitchDiameter = diameters.GearPitchDiameter,
                Df = externalInternalDiameters.Df2,
                TanPresseAngle = estimatedParameters.TanPressureAngle,
                AngleThicknessPitch = toothParameters.PithAngleThicknessGear,
                RoundedRadius = typeModelData.RoundedRadius,
                WorkDiameterObj = cutterParameters.WorkingGearToCutterDiameter,
                WorkDiameterCutter = cutterParameters.WorkingCutterToGearDiameter,
                DaCutter = cutterParameters.GearDa0,
                CutterCenerDistance = cutterParameters.GearCenterDistance,
                AngleThicknessWork = toothParameters.WorkingAngleThicknessGearCutter,
                TetaCutter = cutterParameters.TetaCutterGear,
            };
            return gtd;
        }
        /// <summary>
        /// Collects the involute inputs of the pinion. The tooth angle is the one on the base
        /// circle, where the involute starts, and the evolvent calculation type and geometric
        /// standard choose the formula variant used later.
        /// </summary>
        private PinionEvolInputData CalculatePEIData(EstimatedParameters estimatedParameters, Diameters diameters, ToothParameters toothParameters, ExternalInternalDiameters externalInternalDiameters, TypeModelData typeModelData)
        {
            var ped = new PinionEvolInputData
            {
                PitchDiameter = diameters.PinionPitchDiameter,
                BasicDiameter = diameters.PinionBasicDiameter,
                TanPresseAngle = estimatedParameters.TanPressureAngle,
                PresseAngle = estimatedParameters.RadPressureAngle,
                ThicknessAngle = toothParameters.BasicAngleThicknessPinion,
                Da = externalInternalDiameters.Da1,
                Df = externalInternalDiameters.Df1,
                TypeCalculationEvol = Data.EvolventTypeCalculation,
                GeometricCalculationStandard = Data.GeometricCalculationStandard,
                Offset = typeModelData.OffsetFirstObj,
                TeethNumber = typeModelData.PinionTeethNumber
            };
            return ped;
        }
        private GearEvolInputData CalculateGEIData(EstimatedParameters estimatedParameters, Diameters diameters, ToothParameters toothParameters, ExternalInternalDiameters externalInternalDiameters, TypeModelData typeModelData)
        {
            var ged = new GearEvolInputData
            {
                PitchDiameter = diameters.GearPitchDiameter,
                BasicDiameter = diameters.GearBasicDiameter,
                TanPresseAngle = estimatedParameters.TanPressureAngle,
                PresseAngle = estimatedParameters.RadPressureAngle,
                ThicknessAngle = toothParameters.BasicAngleThicknessGear,
                Da = externalInternalDiameters.Da2,
                Df = externalInternalDiameters.Df2,
                TypeCalculationEvol = Data.EvolventTypeCalculation,
                GeometricCalculationStandard = Data.GeometricCalculationStandard,
                Offset = typeModelData.OffsetSecondObj,
                TeethNumber = typeModelData.GearTeethNumber
            };
            return ged;
        }
        /// <summary>
        /// Finds the involute–trochoid junction radius of each wheel, turning direction Left in
        /// both cases. The pinion is always evaluated as external, and the gear uses the actual
        /// gearing type, so for a ring gear its junction lies inside the root circle.
        /// </summary>
        private DomainDefinition CalculateDomainDefinition(GearManufacturingType type, PinionThrohoidInputData ptd, GearThrohoidInputData gtd, PinionEvolInputData ped, GearEvolInputData ged, Type gearingType)
        {
            var domainDefinition = new DomainDefinition
            {
                RadiusIntersectionETPinion = CalculateTEIntersection.Radius(type, ptd, gtd, ped, ged, Type.External, AnalysisType.Pinion, TypeRotation.Left),
                RadiusIntersectionETGear = CalculateTEIntersection.Radius(type, ptd, gtd, ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Left),
            };
            return domainDefinition;
        }
        /// <summary>
        /// Finds the active part of the line of action. The working diameters and placement angle
        /// come from either the model or a user centre distance. The entry and exit points are
        /// intersections of the action line with the pinion junction, the pinion tip, the gear
        /// junction and the gear tip circles, and from them come the radii, polar angles, total
        /// length and the pinion start and end angles.
        /// </summary>
        private GearingBorders CalculateGearingBorders(TypeModelData typeModelData, GearingParameters gearingParameter, ExternalInternalDiameters externalInternalDiameters, DomainDefinition domainDefinition, EstimatedParameters estimatedParameters, Diameters diameters, ToothParameters toothParameters) // расчет границ зацепления
        {
            var gearingBorders = new GearingBorders();
            gearingBorders.FirstPoint = new double[1, 2];
            gearingBorders.SecondPoint = new double[1, 2];
            gearingBorders.GearingAngle = typeModelData.GearingAngle;
            double centerDistance;
            double pinionWorkingDiameter = 0;
            double gearWorkingDiameter = 0;
            double workingAngleThicknessPinion;
            double workingAngleThicknessGear;
            double angleToGearing;
            // Without a user centre distance, the values from CalculateGearingParameters and
            // CalculateToothParameters are reused unchanged.
            if (Data.UseUserCenterDistance == false)
            {
                centerDistance = typeModelData.CenterDistance;
                pinionWorkingDiameter = gearingParameter.PinionWorkingDiameter;
                gearWorkingDiameter = gearingParameter.GearWorkingDiameter;
                workingAngleThicknessPinion = toothParameters.WorkingAngleThicknessPinion;
                workingAngleThicknessGear = toothParameters.WorkingAngleThicknessGear;
                angleToGearing = gearingParameter.AngleToGearing;
            }
            else
            {
                // A user centre distance needs the working diameters, working tooth angles and
                // placement angle recomputed with the same formulas as the model, because all of
                // them depend on the centre distance.
                centerDistance = (double)Data.UserCenterDistance;
                if (Data.Type == Type.External)
                {
                    if (Data.GeometricCalculationStandard == GeometricCalculationStandard.AtStandard)
                    {
                        pinionWorkingDiameter = 2 * Math.Abs(centerDistance) / (typeModelData.Ratio + 1);
                        gearWorkingDiameter = 2 * Math.Abs(centerDistance) * typeModelData.Ratio / (typeModelData.Ratio + 1);
                    }
                    else if (Data.GeometricCalculationStandard == GeometricCalculationStandard.DinIso)
                    {
                        pinionWorkingDiameter = WorkingDiameterDinIso.CenterDistanceModel(Type.External, AnalysisType.Pinion, centerDistance, typeModelData.PinionTeethNumber, typeModelData.GearTeethNumber);
                        gearWorkingDiameter = WorkingDiameterDinIso.CenterDistanceModel(Type.External, AnalysisType.Gear, centerDistance, typeModelData.PinionTeethNumber, typeModelData.GearTeethNumber);
                    }
                    var pinionTangentThickness = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle,
                                                 diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, pinionWorkingDiameter,
                                                 Type.External, AnalysisType.Pinion, Data.GeometricCalculationStandard);
                    var gearTangentThickness = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter,
                                               typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, gearWorkingDiameter,
                                               Type.External, AnalysisType.Gear, Data.GeometricCalculationStandard);
                    workingAngleThicknessPinion = pinionTangentThickness / (pinionWorkingDiameter / 2);
                    workingAngleThicknessGear = gearTangentThickness / (gearWorkingDiameter / 2);
                    angleToGearing = Math.PI - pinionTangentThickness / 2 / (gearWorkingDiameter / 2) - gearTangentThickness / 2 / (gearWorkingDiameter / 2);
                }
                else
                {
                    if (Data.GeometricCalculationStandard == GeometricCalculationStandard.AtStandard)
                    {
                        pinionWorkingDiameter = 2 * Math.Abs(centerDistance) / (typeModelData.Ratio - 1);
                        gearWorkingDiameter = 2 * Math.Abs(centerDistance) * typeModelData.Ratio / (typeModelData.Ratio - 1);
                    }
                    else if (Data.GeometricCalculationStandard == GeometricCalculationStandard.DinIso)
                    {
                        pinionWorkingDiameter = WorkingDiameterDinIso.CenterDistanceModel(Type.Internal, AnalysisType.Pinion, centerDistance, typeModelData.PinionTeethNumber, typeModelData.GearTeethNumber);
                        gearWorkingDiameter = WorkingDiameterDinIso.CenterDistanceModel(Type.Internal, AnalysisType.Gear, centerDistance, typeModelData.PinionTeethNumber, typeModelData.GearTeethNumber);
                    }
                    var pinionTangentThickness = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle,
                                                diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, pinionWorkingDiameter,
                                                Type.External, AnalysisType.Pinion, Data.GeometricCalculationStandard);
                    var gearTangentThickness = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle,
                                               diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, gearWorkingDiameter,
                                               Type.Internal, AnalysisType.Gear, Data.GeometricCalculationStandard);
                    workingAngleThicknessPinion = pinionTangentThickness / (pinionWorkingDiameter / 2);
                    workingAngleThicknessGear = gearTangentThickness / (gearWorkingDiameter / 2);
                    angleToGearing = pinionTangentThickness / 2 / (gearWorkingDiameter / 2) + gearTangentThickness / 2 / (gearWorkingDiameter / 2);
                }
            }
            // Internal gearing stores the centre distance negated. Every later use that places the
            // gear at (0, CentralDistance) puts the ring gear centre on the opposite side.
            if (Data.Type == Type.External)
            {
                gearingBorders.CentralDistance = centerDistance;
            }
            else
            {
                gearingBorders.CentralDistance = -centerDistance;
            }
            gearingBorders.PinionWorkingDiameter = pinionWorkingDiameter;
            gearingBorders.GearWorkingDiameter = gearWorkingDiameter;
            gearingBorders.WorkingAngleThicknessPinion = workingAngleThicknessPinion;
            gearingBorders.WorkingAngleThicknessGear = workingAngleThicknessGear;
            gearingBorders.AngleToGearing = angleToGearing;

            var typeExtInt = Type.External;
            var analysisTypePinion = AnalysisType.Pinion;
            var analysisTypeGear = AnalysisType.Gear;
            var tipEnter = GearingPoint.Enter;
            var rootExit = GearingPoint.Exit;
            // Mirrors Data.Type into the local passed to the line intersections. Any other value
            // leaves it External.
            if (Data.Type == Type.External)
            {
                typeExtInt = Type.External;
            }
            else if (Data.Type == Type.Internal)
            {
                typeExtInt = Type.Internal;
            }

            // Contact exists only if the tip circles overlap along the centre line. For external
            // gearing the tip radii must add to more than the centre distance. For internal
            // gearing the pinion tip radius minus the gear tip radius must exceed the negative
            // stored distance, for example 20 − 45 = −25 > −30.
            if ((Data.Type == Type.External && externalInternalDiameters.Da2 / 2 + externalInternalDiameters.Da1 / 2 > gearingBorders.CentralDistance)
                || (Data.Type == Type.Internal && externalInternalDiameters.Da1 / 2 - externalInternalDiameters.Da2 / 2 > gearingBorders.CentralDistance)) //расчет первой и второй точеки
            {
                // Entry candidates are where the line of action meets the pinion junction circle
                // and the gear tip circle. Each candidate has a length along the line and y and x
                // coordinates from IntersectioCircleLine.
                var tipEnterPinionLength = IntersectioCircleLine.CalculateLength(typeExtInt, analysisTypePinion, tipEnter, gearingBorders.GearingAngle, 0, pinionWorkingDiameter, 2 * domainDefinition.RadiusIntersectionETPinion);
                var tipEnterGearLength = IntersectioCircleLine.CalculateLength(typeExtInt, analysisTypeGear, tipEnter, gearingBorders.GearingAngle, gearingBorders.CentralDistance, pinionWorkingDiameter, externalInternalDiameters.Da2);
                double tipEnterCoordinateYMore = 0;
                var tipEnterPinionCoordinateY = IntersectioCircleLine.CalculateCircleLine(typeExtInt, analysisTypePinion, tipEnter, gearingBorders.GearingAngle, 0, pinionWorkingDiameter, 2 * domainDefinition.RadiusIntersectionETPinion)[0, 0];
                var tipEnterGearCoordinateY = IntersectioCircleLine.CalculateCircleLine(typeExtInt, analysisTypeGear, tipEnter, gearingBorders.GearingAngle, gearingBorders.CentralDistance, pinionWorkingDiameter, externalInternalDiameters.Da2)[0, 0];
                if (tipEnterPinionCoordinateY > tipEnterGearCoordinateY)
                {
                    tipEnterCoordinateYMore = tipEnterPinionCoordinateY;
                }
                else
                {
                    tipEnterCoordinateYMore = tipEnterGearCoordinateY;
                }
                // When both candidates lie at y ≤ 0, the one with the shorter length is the entry
                // point. Otherwise the candidate with the larger y is used.
                if (tipEnterCoordinateYMore <= 0)
                {
                    if (tipEnterPinionLength < tipEnterGearLength)
                    {
                        gearingBorders.LengthFirst = tipEnterPinionLength;
                        gearingBorders.FirstPoint[0, 0] = IntersectioCircleLine.CalculateCircleLine(typeExtInt, analysisTypePinion, tipEnter, gearingBorders.GearingAngle, 0, pinionWorkingDiameter, 2 * domainDefinition.RadiusIntersectionETPinion)[0, 0];
                        gearingBorders.FirstPoint[0, 1] = IntersectioCircleLine.CalculateCircleLine(typeExtInt, analysisTypePinion, tipEnter, gearingBorders.GearingAngle, 0, pinionWorkingDiameter, 2 * domainDefinition.RadiusIntersectionETPinion)[0, 1];
                    }
                    else
                    {
                        gearingBorders.LengthFirst = tipEnterGearLength;
                        gearingBorders.FirstPoint[0, 0] = IntersectioCircleLine.CalculateCircleLine(typeExtInt, analysisTypeGear, tipEnter, gearingBorders.GearingAngle, gearingBorders.CentralDistance, pinionWorkingDiameter, externalInternalDiameters.Da2)[0, 0];
                        gearingBorders.FirstPoint[0, 1] = IntersectioCircleLine.CalculateCircleLine(typeExtInt, analysisTypeGear, tipEnter, gearingBorders.GearingAngle, gearingBorders.CentralDistance, pinionWorkingDiameter, externalInternalDiameters.Da2)[0, 1];
                    }
                }
                else if (tipEnterCoordinateYMore > 0)
                {
                    if (tipEnterPinionCoordinateY >= tipEnterGearCoordinateY)
                    {
                        gearingBorders.LengthFirst = tipEnterPinionLength;
                        gearingBorders.FirstPoint[0, 0] = IntersectioCircleLine.CalculateCircleLine(typeExtInt, analysisTypePinion, tipEnter, gearingBorders.GearingAngle, 0, pinionWorkingDiameter, 2 * domainDefinition.RadiusIntersectionETPinion)[0, 0];
                        gearingBorders.FirstPoint[0, 1] = IntersectioCircleLine.CalculateCircleLine(typeExtInt, analysisTypePinion, tipEnter, gearingBorders.GearingAngle, 0, pinionWorkingDiameter, 2 * domainDefinition.RadiusIntersectionETPinion)[0, 1];
                    }
                    else if (tipEnterPinionCoordinateY < tipEnterGearCoordinateY)
                    {
                        gearingBorders.LengthFirst = tipEnterGearLength;
                        gearingBorders.FirstPoint[0, 0] = IntersectioCircleLine.CalculateCircleLine(typeExtInt, analysisTypeGear, tipEnter, gearingBorders.GearingAngle, gearingBorders.CentralDistance, pinionWorkingDiameter, externalInternalDiameters.Da2)[0, 0];
                        gearingBorders.FirstPoint[0, 1] = IntersectioCircleLine.CalculateCircleLine(typeExtInt, analysisTypeGear, tipEnter, gearingBorders.GearingAngle, gearingBorders.CentralDistance, pinionWorkingDiameter, externalInternalDiameters.Da2)[0, 1];
                    }
                }
                // Exit candidates are where the line meets the pinion tip circle and the gear
                // junction circle. When both x values are ≥ 0, the shorter length wins. Otherwise
                // the candidate with the smaller x is used.
                var rootExitPinionLength = IntersectioCircleLine.CalculateLength(typeExtInt, analysisTypePinion, rootExit, gearingBorders.GearingAngle, 0, pinionWorkingDiameter, externalInternalDiameters.Da1);
                var rootExitGearLength = IntersectioCircleLine.CalculateLength(typeExtInt, analysisTypeGear, rootExit, gearingBorders.GearingAngle, gearingBorders.CentralDistance, pinionWorkingDiameter, 2 * domainDefinition.RadiusIntersectionETGear);
                double rootExitCoordinateXLess = 0;
                var rootExitPinionCoordinateX = IntersectioCircleLine.CalculateCircleLine(typeExtInt, analysisTypePinion, rootExit, gearingBorders.GearingAngle, 0, pinionWorkingDiameter, externalInternalDiameters.Da1)[0, 0];
                var rootExitGearCoordinateX = IntersectioCircleLine.CalculateCircleLine(typeExtInt, analysisTypeGear, rootExit, gearingBorders.GearingAngle, gearingBorders.CentralDistance, pinionWorkingDiameter, 2 * domainDefinition.RadiusIntersectionETGear)[0, 0];
                if (rootExitPinionCoordinateX < rootExitGearCoordinateX)
                {
                    rootExitCoordinateXLess = rootExitPinionCoordinateX;
                }
                else
                {
                    rootExitCoordinateXLess = rootExitGearCoordinateX;
                }
                if (rootExitCoordinateXLess >= 0)
                {
                    if (rootExitPinionLength < rootExitGearLength)
                    {
                        gearingBorders.LengthSecond = rootExitPinionLength;
                        gearingBorders.SecondPoint[0, 0] = IntersectioCircleLine.CalculateCircleLine(typeExtInt, analysisTypePinion, rootExit, gearingBorders.GearingAngle, 0, pinionWorkingDiameter, externalInternalDiameters.Da1)[0, 0];
                        gearingBorders.SecondPoint[0, 1] = IntersectioCircleLine.CalculateCircleLine(typeExtInt, analysisTypePinion, rootExit, gearingBorders.GearingAngle, 0, pinionWorkingDiameter, externalInternalDiameters.Da1)[0, 1];
                    }
                    else
                    {
                        gearingBorders.LengthSecond = rootExitGearLength;
                        gearingBorders.SecondPoint[0, 0] = IntersectioCircleLine.CalculateCircleLine(typeExtInt, analysisTypeGear, rootExit, gearingBorders.GearingAngle, gearingBorders.CentralDistance, pinionWorkingDiameter, 2 * domainDefinition.RadiusIntersectionETGear)[0, 0];
                        gearingBorders.SecondPoint[0, 1] = IntersectioCircleLine.CalculateCircleLine(typeExtInt, analysisTypeGear, rootExit, gearingBorders.GearingAngle, gearingBorders.CentralDistance, pinionWorkingDiameter, 2 * domainDefinition.RadiusIntersectionETGear)[0, 1];
                    }
                }
                else if (rootExitCoordinateXLess < 0)
                {
                    if (rootExitPinionCoordinateX < rootExitGearCoordinateX)
                    {
                        gearingBorders.LengthSecond = rootExitPinionLength;
                        gearingBorders.SecondPoint[0, 0] = IntersectioCircleLine.CalculateCircleLine(typeExtInt, analysisTypePinion, rootExit, gearingBorders.GearingAngle, 0, pinionWorkingDiameter, externalInternalDiameters.Da1)[0, 0];
                        gearingBorders.SecondPoint[0, 1] = IntersectioCircleLine.CalculateCircleLine(typeExtInt, analysisTypePinion, rootExit, gearingBorders.GearingAngle, 0, pinionWorkingDiameter, externalInternalDiameters.Da1)[0, 1];
                    }
                    else
                    {
                        gearingBorders.LengthSecond = rootExitGearLength;
                        gearingBorders.SecondPoint[0, 0] = IntersectioCircleLine.CalculateCircleLine(typeExtInt, analysisTypeGear, rootExit, gearingBorders.GearingAngle, gearingBorders.CentralDistance, pinionWorkingDiameter, 2 * domainDefinition.RadiusIntersectionETGear)[0, 0];
                        gearingBorders.SecondPoint[0, 1] = IntersectioCircleLine.CalculateCircleLine(typeExtInt, analysisTypeGear, rootExit, gearingBorders.GearingAngle, gearingBorders.CentralDistance, pinionWorkingDiameter, 2 * domainDefinition.RadiusIntersectionETGear)[0, 1];
                    }
                }
                // Distances of the entry and exit points from the pinion centre. They feed the
                // tooth-thickness calls that turn these points into pinion rotation angles.
                gearingBorders.FirstRadius = Math.Sqrt(Math.Pow((gearingBorders.FirstPoint[0, 0]), 2) + Math.Pow(gearingBorders.FirstPoint[0, 1], 2));
                gearingBorders.SecondRadius = Math.Sqrt(Math.Pow((gearingBorders.SecondPoint[0, 0]), 2) + Math.Pow(gearingBorders.SecondPoint[0, 1], 2));
                // The polar angle is measured from the y axis as asin(|x| / r). For the entry
                // point it is negated when the chosen y is negative, so the start can lie on the
                // other side of the axis. The exit angle is always taken as positive.
                if (tipEnterCoordinateYMore < 0)
                {
                    gearingBorders.PinionTriangleFirst = -Math.Asin(Math.Abs(gearingBorders.FirstPoint[0, 0]) / gearingBorders.FirstRadius);
                }
                else
                {
                    gearingBorders.PinionTriangleFirst = Math.Asin(Math.Abs(gearingBorders.FirstPoint[0, 0]) / gearingBorders.FirstRadius);
                }
                gearingBorders.PinionTriangleSecond = Math.Asin(Math.Abs(gearingBorders.SecondPoint[0, 0]) / gearingBorders.SecondRadius);
            }
            else
            {
                // Without tip overlap there is no line of action. The points are zeroed, and the
                // radii and angles are set to 1, so they hold finite placeholders rather than
                // zero.
                gearingBorders.LengthFirst = 0;
                gearingBorders.LengthSecond = 0;
                gearingBorders.FirstPoint[0, 0] = 0;
                gearingBorders.FirstPoint[0, 1] = 0;
                gearingBorders.SecondPoint[0, 0] = 0;
                gearingBorders.SecondPoint[0, 1] = 0;
                gearingBorders.FirstRadius = 1;
                gearingBorders.SecondRadius = 1;
                gearingBorders.PinionTriangleFirst = 1;
                gearingBorders.PinionTriangleSecond = 1;
            }
            // The straight distance from entry to exit point. It is zero when the tips do not
            // overlap.
            var lengthBorder = Math.Sqrt(Math.Pow((gearingBorders.FirstPoint[0, 0] - gearingBorders.SecondPoint[0, 0]), 2) +
                Math.Pow((gearingBorders.FirstPoint[0, 1] - gearingBorders.SecondPoint[0, 1]), 2));
            gearingBorders.TotalGearingLength = lengthBorder;
            if ((Data.Type == Type.External && externalInternalDiameters.Da2 / 2 + externalInternalDiameters.Da1 / 2 > gearingBorders.CentralDistance)
                || (Data.Type == Type.Internal && externalInternalDiameters.Da1 / 2 - externalInternalDiameters.Da2 / 2 > gearingBorders.CentralDistance))
            {
                // The pinion rotation at entry is the polar angle of the entry point minus half
                // the angular tooth thickness at that radius, which turns the tooth centre line
                // into the flank position. The exit angle is built the same way, and the contour
                // and interference steps sweep between the two.
                var thicknessFirst = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber,
                                    typeModelData.OffsetFirstObj, 2 * gearingBorders.FirstRadius, Type.External, AnalysisType.Pinion, Data.GeometricCalculationStandard) / gearingBorders.FirstRadius;
                gearingBorders.StartAnglePinion = gearingBorders.PinionTriangleFirst - thicknessFirst / 2;
                var thicknessSecond = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber,
                                        typeModelData.OffsetFirstObj, 2 * gearingBorders.SecondRadius, Type.External, AnalysisType.Pinion, Data.GeometricCalculationStandard) / gearingBorders.SecondRadius;
                gearingBorders.EndAnglePinion = gearingBorders.PinionTriangleSecond - thicknessSecond / 2;
            }
            else
            {
                gearingBorders.StartAnglePinion = 0;
                gearingBorders.EndAnglePinion = 0;
            }
            return gearingBorders;
        }
        /// <summary>
        /// Builds the chamfer of each wheel's tip edge: depth and first offset are stored negative.
        /// An angular chamfer derives the second offset as tan(angle)·first offset. For example,
        /// 45° and a first offset of −1 give −1. Otherwise the user's second offset is taken
        /// negated.
        /// </summary>
        private GearsChamfers CalculateGearsChamfers(ExternalInternalDiameters externalInternalDiameters, TypeModelData typeModelData, Type gearingType)
        {
            var result = new GearsChamfers();
            var chamferTypePinion = Data.ChamferParameters.Pinion.ChamferType;
            var chamferTypeGear = Data.ChamferParameters.Gear.ChamferType;
            result.Pinion = new GearToothChamfer
            {
                DaDiameter = externalInternalDiameters.Da1,
                Depth = -typeModelData.WorkPinionDepth,
                ChamferOffsetFirst = -(double)Data.ChamferParameters.Pinion.FirstOffset
            };
            result.Gear = new GearToothChamfer
            {
                DaDiameter = externalInternalDiameters.Da2,
                Depth = -typeModelData.WorkGearDepth,
                ChamferOffsetFirst = -(double)Data.ChamferParameters.Gear.FirstOffset
            };
            if (chamferTypePinion == TypeGearsChamers.Angular)
            {
                var angle = (double)Data.ChamferParameters.Pinion.Angle * KoefPi;
                result.Pinion.ChamferOffsetSecond = Math.Tan(angle) * result.Pinion.ChamferOffsetFirst;
            }
            else
            {
                result.Pinion.ChamferOffsetSecond = -(double)Data.ChamferParameters.Pinion.SecondOffset;
            }
            if (chamferTypeGear == TypeGearsChamers.Angular)
            {
                var angle = (double)Data.ChamferParameters.Gear.Angle * KoefPi;
                result.Gear.ChamferOffsetSecond = Math.Tan(angle) * result.Gear.ChamferOffsetFirst;
            }
            else
            {
                result.Gear.ChamferOffsetSecond = -(double)Data.ChamferParameters.Gear.SecondOffset;
            }
            // A ring gear's tip edge faces the other way, so its second offset changes sign.
            if (gearingType == Type.Internal)
            {
                result.Gear.ChamferOffsetSecond *= -1;
            }
            return result;
        }
        /// <summary>
        /// Samples every tooth curve as point arrays. For each wheel it samples two left-flank
        /// involutes (at the start angle and one pitch on), one right-flank involute, and the three
        /// matching trochoids from the root to the junction. It then adds tip and root arcs, the
        /// contact ratios and the tip thickness coefficients. The pinion is rotated by its start
        /// angle and the gear by the matching angle.
        /// </summary>
        private OutParameters CalculateOutParameters(ExternalInternalDiameters externalInternalDiameters, DomainDefinition domainDefinition, Type gearingType, PinionEvolInputData ped, GearEvolInputData ged, PinionThrohoidInputData ptd, GearThrohoidInputData gtd,
            GearManufacturingType type, GearingParameters gearingParameter, GearingBorders gearingBorders, Diameters diameters, TypeModelData typeModelData, EstimatedParameters estimatedParameters, ProfileRotationAngle profileRotationAngle)// Выходные параметры
        {
            // The point counts come from the precision settings. Each must be at least 2: the
            // radial step divides by count − 1, and the last point is written at index count − 1.
            var spinPinionEvol = Data.PrecisionParameters.Pinion.Evolvent.PointsCount;
            var spinGearEvol = Data.PrecisionParameters.Gear.Evolvent.PointsCount;
            var spinPinionThrohoid = Data.PrecisionParameters.Pinion.Throhoid.PointsCount;
            var spinGearThrohoid = Data.PrecisionParameters.Gear.Throhoid.PointsCount;
            // A small nudge to the root radius, used only if the first pass produces a NaN
            // trochoid point.
            double e = 0;
            var result = new OutParameters();
            result.PinionEvolventa0 = new double[spinPinionEvol, 2];
            result.PinionEvolventa1 = new double[spinPinionEvol, 2];
            result.PinionEvolventa2 = new double[spinPinionEvol, 2];
            result.PinionLeftEvolventaAngle = new double[spinPinionEvol];
            result.PinionRightEvolventaAngle = new double[spinPinionEvol];
            result.PinionLeftEvolventaCurvature = new double[spinPinionEvol];
            result.PinionRightEvolventaCurvature = new double[spinPinionEvol];
            result.GearEvolventa0 = new double[spinGearEvol, 2];
            result.GearEvolventa1 = new double[spinGearEvol, 2];
            result.GearEvolventa2 = new double[spinGearEvol, 2];
            result.GearLeftEvolventaAngle = new double[spinGearEvol];
            result.GearRightEvolventaAngle = new double[spinGearEvol];
            result.GearLeftEvolventaCurvature = new double[spinGearEvol];
            result.GearRightEvolventaCurvature = new double[spinGearEvol];
            result.PinionThrohoid0 = new double[spinPinionThrohoid, 2];
            result.PinionThrohoid1 = new double[spinPinionThrohoid, 2];
            result.PinionThrohoid2 = new double[spinPinionThrohoid, 2];
            result.GearThrohoid0 = new double[spinGearThrohoid, 2];
            result.GearThrohoid1 = new double[spinGearThrohoid, 2];
            result.GearThrohoid2 = new double[spinGearThrohoid, 2];
            result.PinionTopArc = new double[3, 2];
            result.PinionBottomArc = new double[3, 2];
            result.GearTopArc = new double[3, 2];
            result.GearBottomArc = new double[3, 2];

            var pinTopParam1 = new double[1, 2];
            var pinTopParam2 = new double[1, 2];
            var pinBotParam1 = new double[1, 2];
            var pinBotParam2 = new double[1, 2];
            var gearTopParam1 = new double[1, 2];
            var gearTopParam2 = new double[1, 2];
            var gearBotParam1 = new double[1, 2];
            var gearBotParam2 = new double[1, 2];
            double coefThrohoidRadiusPinion; // Параметры отвечающие за закругление зубчатого колеса
            double coefThrohoidRadiusGear;
            // Only a rounded rack shifts the trochoid sampling start outward by the fillet radius.
            // Other methods start exactly at the root circle.
            if (type == GearManufacturingType.RoundedRack)
            {
                coefThrohoidRadiusPinion = ptd.RoundedRadius;
                coefThrohoidRadiusGear = gtd.RoundedRadius;
            }
            else
            {
                coefThrohoidRadiusPinion = 0;
                coefThrohoidRadiusGear = 0;
            }
            result.StartAnglePinion = gearingBorders.StartAnglePinion;
            result.EndAnglePinion = gearingBorders.EndAnglePinion;
            double sweepGearingStart;//Присвоение начального/конечного угла поворота шестерни/колеса
            double sweepGearingEnd;
            // With tip overlap, the pinion is turned to the start of contact and the gear by that
            // angle over the ratio. For external gearing the gear angle is negated because the
            // wheels turn opposite ways. For example, a start of −0.2 and a ratio of 2 give +0.1.
            // Without overlap both wheels stay at zero.
            if ((Data.Type == Type.External && externalInternalDiameters.Da2 / 2 + externalInternalDiameters.Da1 / 2 > gearingBorders.CentralDistance)
                || (Data.Type == Type.Internal && externalInternalDiameters.Da1 / 2 - externalInternalDiameters.Da2 / 2 > gearingBorders.CentralDistance))
            {
                sweepGearingStart = result.StartAnglePinion;
                if (gearingType == Type.External)
                {
                    sweepGearingEnd = -sweepGearingStart / gearingParameter.Ratio;
                }
                else
                {
                    sweepGearingEnd = sweepGearingStart / gearingParameter.Ratio;
                }
            }
            else
            {
                sweepGearingStart = 0;
                sweepGearingEnd = 0;
            }
            // At most 1000 passes. Each pass recomputes all curves, and the loop ends at the first
            // pass whose four trochoid start points are all numbers. After a failed pass the root
            // radius is nudged by e before the next one.
            for (var j = 0; j < 1000; j++)//расчет параметров выходящих в Output
            {
                // k picks the coordinate: 0 for x and 1 for y. Evolventa and Throhoid return a 1×2
                // array, so each coordinate comes from its own call.
                for (var k = 0; k <= 1; k++)
                {
                    for (var i = 0; i <= spinPinionEvol - 2; i++)
                    {
                        if (gearingType == Type.External)
                        {
                            // The involute is sampled evenly from the junction radius to the tip
                            // radius, with the last point written separately at exactly Da/2. For
                            // example, a junction of 20, a tip radius of 25 and 11 points give a
                            // step of 0.5 and radii 20, 20.5, … 24.5.
                            var radiusPinion = (externalInternalDiameters.Da1 / 2 - domainDefinition.RadiusIntersectionETPinion) / (spinPinionEvol - 1);//Расчет Эвольвентных поверхностей зубчатого колеса
                            result.PinionEvolventa0[i, k] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Left, sweepGearingStart,
                                domainDefinition.RadiusIntersectionETPinion + i * radiusPinion)[0, k];
                            result.PinionEvolventa1[i, k] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + sweepGearingStart,
                                domainDefinition.RadiusIntersectionETPinion + i * radiusPinion)[0, k];
                            result.PinionEvolventa2[i, k] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Right, sweepGearingStart,
                                domainDefinition.RadiusIntersectionETPinion + i * radiusPinion)[0, k];
                            // Tangent angle and curvature are recorded for the left flank sampled
                            // one pitch on (the same flank as Evolventa1) and for the right flank
                            // (Evolventa2), point by point.
                            var parPinionLeft = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion +
                                    sweepGearingStart, domainDefinition.RadiusIntersectionETPinion + i * radiusPinion);
                            result.PinionLeftEvolventaAngle[i] = parPinionLeft.TangentAngle;
                            result.PinionLeftEvolventaCurvature[i] = parPinionLeft.Curvature;
                            var parPinionRight = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Right,
                                    sweepGearingStart, domainDefinition.RadiusIntersectionETPinion + i * radiusPinion);
                            result.PinionRightEvolventaAngle[i] = parPinionRight.TangentAngle;
                            result.PinionRightEvolventaCurvature[i] = parPinionRight.Curvature;
                        }
                        else // Значение для  внутренней передачи
                        {
                            var radiusPinion = (externalInternalDiameters.Da1 / 2 - domainDefinition.RadiusIntersectionETPinion) / (spinPinionEvol - 1);
                            result.PinionEvolventa0[i, k] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Left, sweepGearingStart,
                                    domainDefinition.RadiusIntersectionETPinion + i * radiusPinion)[0, k];
                            result.PinionEvolventa1[i, k] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + sweepGearingStart,
                                    domainDefinition.RadiusIntersectionETPinion + i * radiusPinion)[0, k];
                            result.PinionEvolventa2[i, k] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Right, sweepGearingStart,
                                    domainDefinition.RadiusIntersectionETPinion + i * radiusPinion)[0, k];
                            var parPinionLeft = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Left,
                                    gearingParameter.StepAnglePinion + sweepGearingStart, domainDefinition.RadiusIntersectionETPinion + i * radiusPinion);
                            result.PinionLeftEvolventaAngle[i] = parPinionLeft.TangentAngle;
                            result.PinionLeftEvolventaCurvature[i] = parPinionLeft.Curvature;
                            var parPinionRight = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Right,
                                    sweepGearingStart, domainDefinition.RadiusIntersectionETPinion + i * radiusPinion);
                            result.PinionRightEvolventaAngle[i] = parPinionRight.TangentAngle;
                            result.PinionRightEvolventaCurvature[i] = parPinionRight.Curvature;
                        }
                    }
                    // The gear is placed at the placement angle plus the gear's share of the
                    // pinion start rotation, so its space faces the pinion tooth.
                    for (var i = 0; i <= spinGearEvol - 2; i++)//Для эвольвентной поверхности колеса
                    {
                        if (gearingType == Type.External)//Внешнее зацепление
                        {
                            var radiusGear = (externalInternalDiameters.Da2 / 2 - domainDefinition.RadiusIntersectionETGear) / (spinGearEvol - 1);
                            result.GearEvolventa0[i, k] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Left, (gearingBorders.AngleToGearing + sweepGearingEnd),
                                domainDefinition.RadiusIntersectionETGear + i * radiusGear)[0, k];
                            result.GearEvolventa1[i, k] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Left, (gearingParameter.StepAngleGear + gearingBorders.AngleToGearing + sweepGearingEnd),
                                domainDefinition.RadiusIntersectionETGear + i * radiusGear)[0, k];
                            result.GearEvolventa2[i, k] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Right, (gearingBorders.AngleToGearing + sweepGearingEnd),
                                domainDefinition.RadiusIntersectionETGear + i * radiusGear)[0, k];
                            var parGearLeft = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Left, (gearingParameter.StepAngleGear + gearingBorders.AngleToGearing +
                                                sweepGearingEnd), domainDefinition.RadiusIntersectionETGear + i * radiusGear);
                            result.GearLeftEvolventaAngle[i] = parGearLeft.TangentAngle;
                            result.GearLeftEvolventaCurvature[i] = parGearLeft.Curvature;
                            var parGearRight = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Right,
                                    gearingBorders.AngleToGearing + sweepGearingEnd, domainDefinition.RadiusIntersectionETGear + i * radiusGear);
                            result.GearRightEvolventaAngle[i] = parGearRight.TangentAngle;
                            result.GearRightEvolventaCurvature[i] = parGearRight.Curvature;
                        }
                        else// для внутреннего зацепления
                        {
                            // Rewritten as (Da2/2 − junction)/(count − 1), this is the same step
                            // as the external branch. A ring gear's tip circle lies inside its
                            // junction radius, so the step is negative and the radii run inward.
                            var radiusGear = -(domainDefinition.RadiusIntersectionETGear - externalInternalDiameters.Da2 / 2) / (spinGearEvol - 1);
                            result.GearEvolventa0[i, k] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Left, (gearingBorders.AngleToGearing + sweepGearingEnd),
                                domainDefinition.RadiusIntersectionETGear + i * radiusGear)[0, k];
                            result.GearEvolventa1[i, k] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Left, (gearingParameter.StepAngleGear + gearingBorders.AngleToGearing + sweepGearingEnd),
                                domainDefinition.RadiusIntersectionETGear + i * radiusGear)[0, k];
                            result.GearEvolventa2[i, k] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Right, (gearingBorders.AngleToGearing + sweepGearingEnd),
                                domainDefinition.RadiusIntersectionETGear + i * radiusGear)[0, k];
                            var parGearLeft = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Left, (gearingParameter.StepAngleGear + gearingBorders.AngleToGearing +
                                                sweepGearingEnd), domainDefinition.RadiusIntersectionETGear + i * radiusGear);
                            result.GearLeftEvolventaAngle[i] = parGearLeft.TangentAngle;
                            result.GearLeftEvolventaCurvature[i] = parGearLeft.Curvature;
                            var parGearRight = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Right,
                                    gearingBorders.AngleToGearing + sweepGearingEnd, domainDefinition.RadiusIntersectionETGear + i * radiusGear);
                            result.GearRightEvolventaAngle[i] = parGearRight.TangentAngle;
                            result.GearRightEvolventaCurvature[i] = parGearRight.Curvature;
                        }
                    }
                    // The trochoid is sampled from the root (plus half of e and any rounding
                    // radius) up to the junction radius. For example, Df1 = 35, a junction of 19
                    // and 11 points give a step of (19 − 17.5)/10 = 0.15. The last point is
                    // overwritten by the first involute point, so the two curves join.
                    for (var i = 0; i <= spinPinionThrohoid - 2; i++)
                    {
                        if (gearingType == Type.External)
                        {
                            var radiusPinionThrohoid = (domainDefinition.RadiusIntersectionETPinion - ((externalInternalDiameters.Df1 + e) / 2 + coefThrohoidRadiusPinion)) / (spinPinionThrohoid - 1);
                            result.PinionThrohoid0[i, k] = Throhoid.Coordinates(type, ptd, gtd, gearingType, AnalysisType.Pinion, TypeRotation.Left, sweepGearingStart, (externalInternalDiameters.Df1 + e) / 2 +
                                                            coefThrohoidRadiusPinion + i * radiusPinionThrohoid)[0, k];
                            result.PinionThrohoid1[i, k] = Throhoid.Coordinates(type, ptd, gtd, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + sweepGearingStart, (externalInternalDiameters.Df1 + e) / 2 +
                                                            coefThrohoidRadiusPinion + i * radiusPinionThrohoid)[0, k];
                            result.PinionThrohoid2[i, k] = Throhoid.Coordinates(type, ptd, gtd, gearingType, AnalysisType.Pinion, TypeRotation.Right, sweepGearingStart, (externalInternalDiameters.Df1 + e) / 2 +
                                                            coefThrohoidRadiusPinion + i * radiusPinionThrohoid)[0, k];
                        }
                        else
                        {
                            var radiusPinionThrohoid = (domainDefinition.RadiusIntersectionETPinion - ((externalInternalDiameters.Df1 + e) / 2 + coefThrohoidRadiusPinion)) / (spinPinionThrohoid - 1);
                            result.PinionThrohoid0[i, k] = Throhoid.Coordinates(type, ptd, gtd, gearingType, AnalysisType.Pinion, TypeRotation.Left, sweepGearingStart, (externalInternalDiameters.Df1 + e) / 2 +
                                            coefThrohoidRadiusPinion + i * radiusPinionThrohoid)[0, k];
                            result.PinionThrohoid1[i, k] = Throhoid.Coordinates(type, ptd, gtd, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + sweepGearingStart, (externalInternalDiameters.Df1 + e) / 2 +
                                            coefThrohoidRadiusPinion + i * radiusPinionThrohoid)[0, k];
                            result.PinionThrohoid2[i, k] = Throhoid.Coordinates(type, ptd, gtd, gearingType, AnalysisType.Pinion, TypeRotation.Right, sweepGearingStart, (externalInternalDiameters.Df1 + e) / 2 +
                                            coefThrohoidRadiusPinion + i * radiusPinionThrohoid)[0, k];
                        }
                    }
                    for (var i = 0; i <= spinGearThrohoid - 2; i++)
                    {
                        if (gearingType == Type.External)
                        {
                            var radiusGearThrohoid = (domainDefinition.RadiusIntersectionETGear - ((externalInternalDiameters.Df2 + e) / 2 + coefThrohoidRadiusGear)) / (spinGearThrohoid - 1);
                            result.GearThrohoid0[i, k] = Throhoid.Coordinates(type, ptd, gtd, gearingType, AnalysisType.Gear, TypeRotation.Left, (gearingBorders.AngleToGearing + sweepGearingEnd),
                                                        (externalInternalDiameters.Df2 + e) / 2 + coefThrohoidRadiusGear + i * radiusGearThrohoid)[0, k];
                            result.GearThrohoid1[i, k] = Throhoid.Coordinates(type, ptd, gtd, gearingType, AnalysisType.Gear, TypeRotation.Left, (gearingParameter.StepAngleGear + gearingBorders.AngleToGearing +
                                                        sweepGearingEnd), (externalInternalDiameters.Df2 + e) / 2 + coefThrohoidRadiusGear + i * radiusGearThrohoid)[0, k];
                            result.GearThrohoid2[i, k] = Throhoid.Coordinates(type, ptd, gtd, gearingType, AnalysisType.Gear, TypeRotation.Right, (gearingBorders.AngleToGearing + sweepGearingEnd),
                                                        (externalInternalDiameters.Df2 + e) / 2 + coefThrohoidRadiusGear + i * radiusGearThrohoid)[0, k];
                        }
                        else
                        {
                            // A ring gear's root lies outside its junction, so sampling starts at
                            // (Df2 − e)/2, without a rounding radius, and steps inward to the
                            // junction.
                            var radiusGearThrohoid = -((externalInternalDiameters.Df2 - e) / 2 - domainDefinition.RadiusIntersectionETGear) / (spinGearThrohoid - 1);
                            result.GearThrohoid0[i, k] = Throhoid.Coordinates(type, ptd, gtd, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + sweepGearingEnd,
                                                        (externalInternalDiameters.Df2 - e) / 2 + i * radiusGearThrohoid)[0, k];
                            result.GearThrohoid1[i, k] = Throhoid.Coordinates(type, ptd, gtd, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear + gearingBorders.AngleToGearing +
                                                        sweepGearingEnd, (externalInternalDiameters.Df2 - e) / 2 + i * radiusGearThrohoid)[0, k];
                            result.GearThrohoid2[i, k] = Throhoid.Coordinates(type, ptd, gtd, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + sweepGearingEnd,
                                                        (externalInternalDiameters.Df2 - e) / 2 + i * radiusGearThrohoid)[0, k];
                        }
                    }
                    // The tip points are computed at exactly Da/2. Each trochoid's last point is
                    // then set equal to its involute's first point, so each flank contour is
                    // continuous where the curves meet.
                    if (gearingType == Type.External)
                    {
                        result.PinionEvolventa0[spinPinionEvol - 1, k] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Left, sweepGearingStart,
                                                                        externalInternalDiameters.Da1 / 2)[0, k];
                        result.PinionEvolventa1[spinPinionEvol - 1, k] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + sweepGearingStart,
                                                                        externalInternalDiameters.Da1 / 2)[0, k];
                        result.PinionEvolventa2[spinPinionEvol - 1, k] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Right, sweepGearingStart,
                                                                        externalInternalDiameters.Da1 / 2)[0, k];
                        var parPinionLeft = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + sweepGearingStart,
                                            externalInternalDiameters.Da1 / 2);
                        result.PinionLeftEvolventaAngle[spinPinionEvol - 1] = parPinionLeft.TangentAngle;
                        result.PinionLeftEvolventaCurvature[spinPinionEvol - 1] = parPinionLeft.Curvature;
                        var parPinionRight = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Right, sweepGearingStart,
                                            externalInternalDiameters.Da1 / 2);
                        result.PinionRightEvolventaAngle[spinPinionEvol - 1] = parPinionRight.TangentAngle;
                        result.PinionRightEvolventaCurvature[spinPinionEvol - 1] = parPinionRight.Curvature;
                        result.PinionThrohoid0[spinPinionThrohoid - 1, k] = result.PinionEvolventa0[0, k];
                        result.PinionThrohoid1[spinPinionThrohoid - 1, k] = result.PinionEvolventa1[0, k];
                        result.PinionThrohoid2[spinPinionThrohoid - 1, k] = result.PinionEvolventa2[0, k];
                        result.GearEvolventa0[spinGearEvol - 1, k] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + sweepGearingEnd,
                                                                    externalInternalDiameters.Da2 / 2)[0, k];
                        result.GearEvolventa1[spinGearEvol - 1, k] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear +
                                                                    gearingBorders.AngleToGearing + sweepGearingEnd, externalInternalDiameters.Da2 / 2)[0, k];
                        result.GearEvolventa2[spinGearEvol - 1, k] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + sweepGearingEnd,
                                                                    externalInternalDiameters.Da2 / 2)[0, k];
                        var parGearLeft = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear +
                                                gearingBorders.AngleToGearing + sweepGearingEnd, externalInternalDiameters.Da2 / 2);
                        result.GearLeftEvolventaAngle[spinGearEvol - 1] = parGearLeft.TangentAngle;
                        result.GearLeftEvolventaCurvature[spinGearEvol - 1] = parGearLeft.Curvature;
                        var parGearRight = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Right,
                                            gearingBorders.AngleToGearing + sweepGearingEnd, externalInternalDiameters.Da2 / 2);
                        result.GearRightEvolventaAngle[spinGearEvol - 1] = parGearRight.TangentAngle;
                        result.GearRightEvolventaCurvature[spinGearEvol - 1] = parGearRight.Curvature;
                        result.GearThrohoid0[spinGearThrohoid - 1, k] = result.GearEvolventa0[0, k];
                        result.GearThrohoid1[spinGearThrohoid - 1, k] = result.GearEvolventa1[0, k];
                        result.GearThrohoid2[spinGearThrohoid - 1, k] = result.GearEvolventa2[0, k];
                    }
                    else
                    {
                        result.PinionEvolventa0[spinPinionEvol - 1, k] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Left, sweepGearingStart,
                                                                        externalInternalDiameters.Da1 / 2)[0, k];
                        result.PinionEvolventa1[spinPinionEvol - 1, k] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion +
                                                                        sweepGearingStart, externalInternalDiameters.Da1 / 2)[0, k];
                        result.PinionEvolventa2[spinPinionEvol - 1, k] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Right, sweepGearingStart,
                                                                        externalInternalDiameters.Da1 / 2)[0, k];
                        var parPinionLeft = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Left,
                                            gearingParameter.StepAnglePinion + sweepGearingStart, externalInternalDiameters.Da1 / 2);
                        result.PinionLeftEvolventaAngle[spinPinionEvol - 1] = parPinionLeft.TangentAngle;
                        result.PinionLeftEvolventaCurvature[spinPinionEvol - 1] = parPinionLeft.Curvature;
                        var parPinionRight = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Right, sweepGearingStart,
                                            externalInternalDiameters.Da1 / 2);
                        result.PinionRightEvolventaAngle[spinPinionEvol - 1] = parPinionRight.TangentAngle;
                        result.PinionRightEvolventaCurvature[spinPinionEvol - 1] = parPinionRight.Curvature;
                        result.PinionThrohoid0[spinPinionThrohoid - 1, k] = result.PinionEvolventa0[0, k];
                        result.PinionThrohoid1[spinPinionThrohoid - 1, k] = result.PinionEvolventa1[0, k];
                        result.PinionThrohoid2[spinPinionThrohoid - 1, k] = result.PinionEvolventa2[0, k];
                        result.GearEvolventa0[spinGearEvol - 1, k] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + sweepGearingEnd,
                                                                    externalInternalDiameters.Da2 / 2)[0, k];
                        result.GearEvolventa1[spinGearEvol - 1, k] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear +
                                                                    gearingBorders.AngleToGearing + sweepGearingEnd, externalInternalDiameters.Da2 / 2)[0, k];
                        result.GearEvolventa2[spinGearEvol - 1, k] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Right,
                                                                    gearingBorders.AngleToGearing + sweepGearingEnd, externalInternalDiameters.Da2 / 2)[0, k];
                        var parGearLeft = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear +
                                            gearingBorders.AngleToGearing + sweepGearingEnd, externalInternalDiameters.Da2 / 2);
                        result.GearLeftEvolventaAngle[spinGearEvol - 1] = parGearLeft.TangentAngle;
                        result.GearLeftEvolventaCurvature[spinGearEvol - 1] = parGearLeft.Curvature;
                        var parGearRight = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Right,
                                            gearingBorders.AngleToGearing + sweepGearingEnd, externalInternalDiameters.Da2 / 2);
                        result.GearRightEvolventaAngle[spinGearEvol - 1] = parGearRight.TangentAngle;
                        result.GearRightEvolventaCurvature[spinGearEvol - 1] = parGearRight.Curvature;
                        result.GearThrohoid0[spinGearThrohoid - 1, k] = result.GearEvolventa0[0, k];
                        result.GearThrohoid1[spinGearThrohoid - 1, k] = result.GearEvolventa1[0, k];
                        result.GearThrohoid2[spinGearThrohoid - 1, k] = result.GearEvolventa2[0, k];
                    }
                }
                // Each comparison pair is false only for NaN, so this breaks out as soon as all
                // four trochoid start points used for the root arcs are real numbers.
                if ((result.GearThrohoid1[0, 0] > 0 || result.GearThrohoid1[0, 0] <= 0)
                        && (result.PinionThrohoid1[0, 0] > 0 || result.PinionThrohoid1[0, 0] <= 0)
                        && (result.GearThrohoid2[0, 0] > 0 || result.GearThrohoid2[0, 0] <= 0)
                        && (result.PinionThrohoid2[0, 0] > 0 || result.PinionThrohoid2[0, 0] <= 0))
                {
                    break;
                }
                else
                {
                    e = 1E-10;
                }
            }
            // Arc end points come from the curve ends. The tip arc goes from the left-flank
            // involute tip to the right-flank tip, and the root arc from the right-flank trochoid
            // start to the start of the left-flank trochoid one pitch on.
            for (var k = 0; k <= 1; k++)//Определения формы закругления
            {
                result.PinionTopArc[0, k] = result.PinionEvolventa0[spinPinionEvol - 1, k];
                pinTopParam1[0, k] = result.PinionEvolventa0[spinPinionEvol - 1, k];
                result.PinionTopArc[2, k] = result.PinionEvolventa2[spinPinionEvol - 1, k];
                pinTopParam2[0, k] = result.PinionEvolventa2[spinPinionEvol - 1, k];
                result.PinionBottomArc[0, k] = result.PinionThrohoid2[0, k];
                pinBotParam1[0, k] = result.PinionThrohoid2[0, k];
                result.PinionBottomArc[2, k] = result.PinionThrohoid1[0, k];
                pinBotParam2[0, k] = result.PinionThrohoid1[0, k];
                result.GearTopArc[0, k] = result.GearEvolventa0[spinGearEvol - 1, k];
                gearTopParam1[0, k] = result.GearEvolventa0[spinGearEvol - 1, k];
                result.GearTopArc[2, k] = result.GearEvolventa2[spinGearEvol - 1, k];
                gearTopParam2[0, k] = result.GearEvolventa2[spinGearEvol - 1, k];
                result.GearBottomArc[0, k] = result.GearThrohoid2[0, k];
                gearBotParam1[0, k] = result.GearThrohoid2[0, k];
                result.GearBottomArc[2, k] = result.GearThrohoid1[0, k];
                gearBotParam2[0, k] = result.GearThrohoid1[0, k];
            }
            // Each arc middle point is the point that BisectorLinePoint finds between the two end
            // points, using the tip or root diameter of that arc.
            for (var k = 0; k <= 1; k++)
            {
                result.PinionTopArc[1, k] = BisectorLinePoint.CalculateCoordinates(pinTopParam1, pinTopParam2, externalInternalDiameters.Da1)[0, k];
                result.PinionBottomArc[1, k] = BisectorLinePoint.CalculateCoordinates(pinBotParam1, pinBotParam2, externalInternalDiameters.Df1)[0, k];
                result.GearTopArc[1, k] = BisectorLinePoint.CalculateCoordinates(gearTopParam1, gearTopParam2, externalInternalDiameters.Da2)[0, k];
                result.GearBottomArc[1, k] = BisectorLinePoint.CalculateCoordinates(gearBotParam1, gearBotParam2, externalInternalDiameters.Df2)[0, k];
            }

            // Contact ratios are angular spans over one pitch. For example, a span of 0.5 rad with
            // 20 teeth (pitch 0.314) gives 1.59. The general ratio also adds the absolute active
            // twist, so 0.5 + 0.1 gives 1.91.
            result.SectionOverlap = (result.EndAnglePinion - result.StartAnglePinion) / (gearingParameter.StepAnglePinion);
            result.GeneralOverlap = ((Math.Abs(profileRotationAngle.PinionAngleActive)) + (result.EndAnglePinion - result.StartAnglePinion)) / (gearingParameter.StepAnglePinion);
            // Tooth thickness at the tip circle expressed in modules. The pinion is evaluated as
            // external, and the gear uses the actual gearing type.
            result.PinionTopThicknessCoefficient = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter,
                                                typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, externalInternalDiameters.Da1, Type.External, AnalysisType.Pinion, Data.GeometricCalculationStandard)
                                                / estimatedParameters.Module;
            result.GearTopThicknessCoefficient = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter,
                                                typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, externalInternalDiameters.Da2, gearingType, AnalysisType.Gear, Data.GeometricCalculationStandard)
                                                / estimatedParameters.Module;
            return result;
        }
        /// <summary>
        /// Checks the geometry and sets the diagnostic flags that MapParameters turns into a
        /// message: pointed tips, crossing roots, a corrected Da2, a tool that leaves no involute,
        /// a tip circle inside the junction, and oversized chamfers. Profile points are taken at
        /// rotation 0, with the pitch angle added for the next tooth.
        /// </summary>
        private ParametersDiagnostic CalculateParametersDiagnostic( Type gearingType, Diameters diameters, ExternalInternalDiameters externalInternalDiameters, GearingParameters gearingParameter, PinionEvolInputData ped,
            GearEvolInputData ged, PinionThrohoidInputData ptd, GearThrohoidInputData gtd, GearManufacturingType type, DomainDefinition domainDefinition, GearsChamfers gearsChamfers, TypeModelData typeModelData) // Диагностика
        {
            var parDiagnostic = new ParametersDiagnostic();
            double coefThrohoidRadiusPinion;
            double coefThrohoidRadiusGear;
            double e = 0;
            if (type == GearManufacturingType.RoundedRack)
            {
                coefThrohoidRadiusPinion = ptd.RoundedRadius;
                coefThrohoidRadiusGear = gtd.RoundedRadius;
            }
            else
            {
                coefThrohoidRadiusPinion = 0;
                coefThrohoidRadiusGear = 0;
            }
            // The x coordinates of the left and right involutes at the tip radius. If the left
            // flank lies right of the right flank, the flanks have crossed before the tip and the
            // tooth is pointed.
            var pinTopX1 = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Left, 0, externalInternalDiameters.Da1 / 2)[0, 0];//точка эвольвенты шестерни Left
            var pinTopX2 = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Right, 0, externalInternalDiameters.Da1 / 2)[0, 0]; //точка эвольвенты шестерни Right
            var gearTopX1 = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Left, 0, externalInternalDiameters.Da2 / 2)[0, 0]; //точка эвольвенты колеса Left
            var gearTopX2 = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Right, 0, externalInternalDiameters.Da2 / 2)[0, 0]; //точка эвольвенты колеса Right
            // Root points take the left trochoid of the next tooth (one pitch on) and the right
            // trochoid of the current tooth at the root radius. If the first lies left of the
            // second, the tooth space has closed at the root.
            var pinBotX1 = Throhoid.Coordinates(type, ptd, gtd, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion, (externalInternalDiameters.Df1 + e) / 2 + coefThrohoidRadiusPinion)[0, 0]; // точка трохоиды шестерни Left
            var pinBotX2 = Throhoid.Coordinates(type, ptd, gtd, gearingType, AnalysisType.Pinion, TypeRotation.Right, 0, (externalInternalDiameters.Df1 + e) / 2 + coefThrohoidRadiusPinion)[0, 0]; //точка трохоиды шестерни Right
            var gearBotX1 = Throhoid.Coordinates(type, ptd, gtd, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear, (externalInternalDiameters.Df2 + e) / 2 + coefThrohoidRadiusGear)[0, 0]; //точка трохоиды колеса Left
            var gearBotX2 = Throhoid.Coordinates(type, ptd, gtd, gearingType, AnalysisType.Gear, TypeRotation.Right, 0, (externalInternalDiameters.Df2 + e) / 2 + coefThrohoidRadiusGear)[0, 0]; //точка трохоиды колеса Right
            if (pinTopX1 > pinTopX2 || gearTopX1 > gearTopX2)// Ограничение по головкам зубьев
            {
                parDiagnostic.LimitTopThickness = true;
            }
            else
            {
                parDiagnostic.LimitTopThickness = false;
            }
            if (gearingType == Type.External)
            {
                if (pinBotX1 < pinBotX2 || gearBotX1 < gearBotX2) // ограничение по впадинам зуба
                {
                    parDiagnostic.LimitBotoomThickness = true;
                }
                else
                {
                    parDiagnostic.LimitBotoomThickness = false;
                }
            }
            else if (gearingType == Type.Internal)// для внутреннего зацепления
            {
                if (pinBotX1 < pinBotX2 || gearBotX1 < gearBotX2)
                {
                    parDiagnostic.LimitBotoomThickness = true;
                }
                else
                {
                    parDiagnostic.LimitBotoomThickness = false;
                }
            }
            if (externalInternalDiameters.CorrectDa2)
            {
                parDiagnostic.LimitInternalDiameterDa = true;
            }
            else
            {
                parDiagnostic.LimitInternalDiameterDa = false;
            }
            // Starts as invalid and is cleared only if the pinion junction lies outside its root
            // circle. The gear can set it again: an external gear needs its junction outside
            // Df2/2, and a ring gear needs it inside.
            parDiagnostic.InvalidTool = true;//инструмент не обрабает эвольвенты
            if (domainDefinition.RadiusIntersectionETPinion > (externalInternalDiameters.Df1 / 2))
            {
                parDiagnostic.InvalidTool = false;
            }
            if (gearingType == Type.External)
            {
                if (!(domainDefinition.RadiusIntersectionETGear > (externalInternalDiameters.Df2 / 2)))
                {
                    parDiagnostic.InvalidTool = true;
                }
            }
            else if (gearingType == Type.Internal)
            {
                if (!(domainDefinition.RadiusIntersectionETGear < (externalInternalDiameters.Df2 / 2)))
                {
                    parDiagnostic.InvalidTool = true;
                }
            }
            // The tip circle must lie beyond the junction, or there is no involute part between
            // them. For a ring gear the tip must lie inside the junction instead, hence the
            // reversed test. These flags are only ever set to true here.
            if (2 * domainDefinition.RadiusIntersectionETPinion >= externalInternalDiameters.Da1) // ДА шестерни захватывает контур
            {
                parDiagnostic.InvalidDaPinion = true;
            }
            if (gearingType == Type.External)
            {
                if (2 * domainDefinition.RadiusIntersectionETGear >= externalInternalDiameters.Da2)
                {
                    parDiagnostic.InvalidDaGear = true;
                }
            }
            if (gearingType == Type.Internal)
            {
                if (2 * domainDefinition.RadiusIntersectionETGear <= externalInternalDiameters.Da2)
                {
                    parDiagnostic.InvalidDaGear = true;
                }
            }
            // Chamfers are checked only when enabled. For example, a 20 mm pinion face with a
            // first offset of 5 is flagged, because 4·5 ≥ 20. A second offset is flagged when
            // twice its size reaches the tip radius.
            if (Data.ChamferParameters.Enabled == true)
            {
                if (4 * Math.Abs(gearsChamfers.Pinion.ChamferOffsetFirst) >= typeModelData.WorkPinionDepth)
                {
                    parDiagnostic.InvalidChamfer = true;
                }
                if (4 * Math.Abs(gearsChamfers.Gear.ChamferOffsetFirst) >= typeModelData.WorkGearDepth)
                {
                    parDiagnostic.InvalidChamfer = true;
                }
                if (2 * Math.Abs(gearsChamfers.Pinion.ChamferOffsetSecond) >= externalInternalDiameters.Da1 / 2)
                {
                    parDiagnostic.InvalidChamfer = true;
                }
                if (2 * Math.Abs(gearsChamfers.Gear.ChamferOffsetSecond) >= externalInternalDiameters.Da2 / 2)
                {
                    parDiagnostic.InvalidChamfer = true;
                }
            }
            return parDiagnostic;
        }
        /// <summary>
        /// Looks for profile interference by turning the pinion in 1000 equal steps from the start
        /// to the end angle and following four tips: each flank of the pinion tip and each flank of
        /// the gear tip. Each tip point is compared with the mating flank at the same radius. The
        /// first penetration found stores its step angle and point in one row of the result, and
        /// rows with no finding are zero.
        /// </summary>
        private CheckIntersections CalculateCheckIntersection(ExternalInternalDiameters externalInternalDiameters, DomainDefinition domainDefinition, Type gearingType, PinionEvolInputData ped, GearEvolInputData ged, PinionThrohoidInputData ptd,
            GearThrohoidInputData gtd, GearManufacturingType type, GearingParameters gearingParameter, GearingBorders gearingBorders, Diameters diameters, TypeModelData typeModelData,
            EstimatedParameters estimatedParameters, OutParameters outParameters, ToothParameters toothParameters) // расчет проверки интерференции
        {
            var parCheckIntersection = new CheckIntersections();
            // Tolerance: a mating flank must overshoot the tip point by more than this before it
            // counts as interference, so touching points within rounding are ignored.
            double eps = 0.0000000001;
            parCheckIntersection.CoordinateCheckPoint = new double[4, 2];
            parCheckIntersection.IntersectionAnglePinion = new double[4];
            double flagPinionTop = 0;
            double flagGearTop = 0;
            double flagPinionBot = 0;
            double flagGearBot = 0;
            var sweepCount = 1000;
            // The angle step between sweep positions, and the loops run from 0 to 1000 inclusive.
            // A flag is set to 1 only right before a break, so when it is 1, i is the step where
            // interference was found.
            var stepAngle = (outParameters.EndAnglePinion - outParameters.StartAnglePinion) / sweepCount;
            double anglePinionTop = 0;
            double angleGearTop = 0;
            double anglePinionBot = 0;
            double angleGearBot = 0;
            double coefThrohoidRadiusPinion;
            double coefThrohoidRadiusGear;
            int i;
            if (type == GearManufacturingType.RoundedRack)
            {
                coefThrohoidRadiusPinion = ptd.RoundedRadius;
                coefThrohoidRadiusGear = gtd.RoundedRadius;
            }
            else
            {
                coefThrohoidRadiusPinion = 0;
                coefThrohoidRadiusGear = 0;
            }
            if (gearingType == Type.External)// коордитаты точек на внешнем профиле шестерни
            {
                var coordinatePinion1 = new double[1, 2];
                for (i = 0; i <= sweepCount; i++)
                {
                    anglePinionTop = outParameters.StartAnglePinion + stepAngle * i;
                    // External gears turn opposite ways, so the gear angle is minus the pinion
                    // angle over the ratio. The internal branch drops the minus sign.
                    var sweepGearingAngle = -anglePinionTop / gearingParameter.Ratio;
                    coordinatePinion1[0, 0] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Left, anglePinionTop, externalInternalDiameters.Da1 / 2)[0, 0];
                    coordinatePinion1[0, 1] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Left, anglePinionTop, externalInternalDiameters.Da1 / 2)[0, 1];
                    // Distance of the pinion tip point from the gear centre at (0,
                    // CentralDistance). It decides which part of the gear profile the tip can
                    // touch.
                    var coeffPinionLength1 = Math.Sqrt(Math.Pow((coordinatePinion1[0, 0]), 2) + Math.Pow((coordinatePinion1[0, 1]) - (gearingBorders.CentralDistance), 2));
                    // Between the gear root and junction the tip meets the gear trochoid, and
                    // between the junction and the gear tip it meets the gear involute. Beyond the
                    // gear tip circle there is no contact. Inside the gear root circle it is
                    // counted as interference straight away.
                    if ((coeffPinionLength1 < domainDefinition.RadiusIntersectionETGear) && (coeffPinionLength1 > (externalInternalDiameters.Df2 / 2))) // расчет для передачи внешним зацеплением
                    {
                        var gearingPinionX1 = Throhoid.Coordinates(type, ptd, gtd, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear + gearingBorders.AngleToGearing + sweepGearingAngle, coeffPinionLength1 + coefThrohoidRadiusGear)[0, 0];
                        if (gearingPinionX1 > (coordinatePinion1[0, 0] + eps)) // находим координаты точки и ее высоту Y
                        {
                            flagPinionTop = 1;
                            break;
                        }
                        flagPinionTop = 0;
                    }
                    else if ((coeffPinionLength1 >= domainDefinition.RadiusIntersectionETGear) && (coeffPinionLength1 <= (externalInternalDiameters.Da2 / 2)))
                    {
                        var gearingPinionX1 = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear + gearingBorders.AngleToGearing + sweepGearingAngle, coeffPinionLength1)[0, 0];
                        if (gearingPinionX1 > (coordinatePinion1[0, 0] + eps))
                        {
                            flagPinionTop = 1;
                            break;
                        }
                        flagPinionTop = 0;
                    }
                    else if (coeffPinionLength1 > (externalInternalDiameters.Da2 / 2))
                    {
                        flagPinionTop = 0;
                    }
                    else if (coeffPinionLength1 <= ((externalInternalDiameters.Df2 / 2)))
                    {
                        flagPinionTop = 1;
                        break;
                    }
                }
                // The stored angle is the absolute rotation from the start angle, and the point is
                // the pinion tip at that moment. With no finding, the row stays (0,0), which
                // MapParameters drops.
                if (flagPinionTop == 1)
                {
                    parCheckIntersection.IntersectionAnglePinion[0] = Math.Abs(stepAngle * i);
                    parCheckIntersection.CoordinateCheckPoint[0, 0] = coordinatePinion1[0, 0];
                    parCheckIntersection.CoordinateCheckPoint[0, 1] = coordinatePinion1[0, 1];
                }
                else
                {
                    parCheckIntersection.IntersectionAnglePinion[0] = 0;
                    parCheckIntersection.CoordinateCheckPoint[0, 0] = 0;
                    parCheckIntersection.CoordinateCheckPoint[0, 1] = 0;
                }
                var coordinateGearTop1 = new double[1, 2];
                for (i = 0; i <= sweepCount; i++)//Координаты точек на внешнем профиле колеса
                {
                    angleGearTop = outParameters.StartAnglePinion + stepAngle * i;
                    var sweepGearingAngle1 = -angleGearTop / gearingParameter.Ratio;
                    // Gear tip points are computed in the gear frame and shifted by
                    // CentralDistance into the pinion frame. Their distance from the origin is
                    // then the radius on the pinion.
                    coordinateGearTop1[0, 0] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + sweepGearingAngle1, externalInternalDiameters.Da2 / 2)[0, 0];
                    coordinateGearTop1[0, 1] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + sweepGearingAngle1, externalInternalDiameters.Da2 / 2)[0, 1] + gearingBorders.CentralDistance;
                    var coeffGearLength1 = Math.Sqrt(Math.Pow((coordinateGearTop1[0, 0]), 2) + Math.Pow((coordinateGearTop1[0, 1]), 2));
                    if ((coeffGearLength1 < domainDefinition.RadiusIntersectionETPinion) && (coeffGearLength1 > (externalInternalDiameters.Df1 / 2)))
                    {
                        var gearingGearX1 = Throhoid.Coordinates(type, ptd, gtd, gearingType, AnalysisType.Pinion, TypeRotation.Right, angleGearTop, coeffGearLength1 + coefThrohoidRadiusPinion)[0, 0];
                        if (gearingGearX1 > coordinateGearTop1[0, 0] + eps)
                        {
                            flagGearTop = 1;
                            break;
                        }
                        flagGearTop = 0;
                    }
                    else if ((coeffGearLength1 >= domainDefinition.RadiusIntersectionETPinion) && (coeffGearLength1 <= (externalInternalDiameters.Da1 / 2)))
                    {
                        var gearingGearX1 = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Right, angleGearTop, coeffGearLength1)[0, 0];
                        if (gearingGearX1 > coordinateGearTop1[0, 0] + eps)
                        {
                            flagGearTop = 1;
                            break;
                        }
                        flagGearTop = 0;
                    }
                    else if (coeffGearLength1 > (externalInternalDiameters.Da1 / 2))
                    {
                        flagGearTop = 0;
                    }
                    else if (coeffGearLength1 < (externalInternalDiameters.Df1 / 2))
                    {
                        flagGearTop = 1;
                        break;
                    }
                }
                if (flagGearTop == 1)
                {
                    parCheckIntersection.IntersectionAnglePinion[1] = Math.Abs(stepAngle * i);
                    parCheckIntersection.CoordinateCheckPoint[1, 0] = coordinateGearTop1[0, 0];
                    parCheckIntersection.CoordinateCheckPoint[1, 1] = coordinateGearTop1[0, 1];
                }
                else
                {
                    parCheckIntersection.IntersectionAnglePinion[1] = 0;
                    parCheckIntersection.CoordinateCheckPoint[1, 0] = 0;
                    parCheckIntersection.CoordinateCheckPoint[1, 1] = 0;
                }
                var coordinatePinionBot1 = new double[1, 2];
                for (i = 0; i <= sweepCount; i++)//Координаты точек на внутреннем профиле шестерни
                {
                    anglePinionBot = outParameters.StartAnglePinion + stepAngle * i;
                    var sweepGearingAngle = -anglePinionBot / gearingParameter.Ratio;
                    coordinatePinionBot1[0, 0] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Right, anglePinionBot, externalInternalDiameters.Da1 / 2)[0, 0];
                    coordinatePinionBot1[0, 1] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Right, anglePinionBot, externalInternalDiameters.Da1 / 2)[0, 1];
                    var coeffPinionLength2 = Math.Sqrt(Math.Pow((coordinatePinionBot1[0, 0]), 2) + Math.Pow((coordinatePinionBot1[0, 1] - gearingBorders.CentralDistance), 2));
                    if ((coeffPinionLength2 < domainDefinition.RadiusIntersectionETGear) && (coeffPinionLength2 > (externalInternalDiameters.Df2 / 2)))
                    {
                        var gearingPinionX2 = Throhoid.Coordinates(type, ptd, gtd, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + sweepGearingAngle, coeffPinionLength2 + coefThrohoidRadiusGear)[0, 0];
                        // On the opposite flank the penetration direction flips, so interference
                        // means the mating x lies below the tip x by more than eps.
                        if (gearingPinionX2 < (coordinatePinionBot1[0, 0] - eps))
                        {
                            flagPinionBot = 1;
                            break;
                        }
                        flagPinionBot = 0;
                    }
                    else if ((coeffPinionLength2 >= domainDefinition.RadiusIntersectionETGear) && (coeffPinionLength2 <= (externalInternalDiameters.Da2 / 2)))
                    {
                        var gearingPinionX2 = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + sweepGearingAngle, coeffPinionLength2)[0, 0];
                        if (gearingPinionX2 < (coordinatePinionBot1[0, 0] - eps))
                        {
                            flagPinionBot = 1;
                            break;
                        }
                        flagPinionBot = 0;
                    }
                    else if (coeffPinionLength2 > (externalInternalDiameters.Da2 / 2))
                    {
                        flagPinionBot = 0;
                    }
                    else if (coeffPinionLength2 <= (externalInternalDiameters.Df2 / 2))
                    {
                        flagPinionBot = 1;
                        break;
                    }
                }
                if (flagPinionBot == 1)
                {
                    parCheckIntersection.IntersectionAnglePinion[2] = Math.Abs(stepAngle * i);
                    parCheckIntersection.CoordinateCheckPoint[2, 0] = coordinatePinionBot1[0, 0];
                    parCheckIntersection.CoordinateCheckPoint[2, 1] = coordinatePinionBot1[0, 1];
                }
                else
                {
                    parCheckIntersection.IntersectionAnglePinion[2] = 0;
                    parCheckIntersection.CoordinateCheckPoint[2, 0] = 0;
                    parCheckIntersection.CoordinateCheckPoint[2, 1] = 0;
                }
                var coordinateGearBot1 = new double[1, 2];
                for (i = 0; i <= sweepCount; i++)// координаты точек колеса внутреннего профиля
                {
                    angleGearBot = outParameters.StartAnglePinion + stepAngle * i;
                    var sweepGearingAngle1 = -angleGearBot / gearingParameter.Ratio;
                    coordinateGearBot1[0, 0] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + sweepGearingAngle1, externalInternalDiameters.Da2 / 2)[0, 0];
                    coordinateGearBot1[0, 1] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + sweepGearingAngle1, externalInternalDiameters.Da2 / 2)[0, 1] + gearingBorders.CentralDistance;
                    var coeffGearLength2 = Math.Sqrt(Math.Pow((coordinateGearBot1[0, 0]), 2) + Math.Pow((coordinateGearBot1[0, 1]), 2));
                    if ((coeffGearLength2 < domainDefinition.RadiusIntersectionETPinion) && (coeffGearLength2 > (externalInternalDiameters.Df1 / 2)))
                    {
                        var gearingGearX2 = Throhoid.Coordinates(type, ptd, gtd, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + angleGearBot, coeffGearLength2 + coefThrohoidRadiusPinion)[0, 0];
                        if (gearingGearX2 < coordinateGearBot1[0, 0] - eps)
                        {
                            flagGearBot = 1;
                            break;
                        }
                        flagGearBot = 0;
                    }
                    else if ((coeffGearLength2 >= domainDefinition.RadiusIntersectionETPinion) && (coeffGearLength2 <= (externalInternalDiameters.Da1 / 2)))
                    {
                        var gearingGearX2 = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + angleGearBot, coeffGearLength2)[0, 0];
                        if (gearingGearX2 < coordinateGearBot1[0, 0] - eps)
                        {
                            flagGearBot = 1;
                            break;
                        }
                        flagGearBot = 0;
                    }
                    else if (coeffGearLength2 > (externalInternalDiameters.Da1 / 2))
                    {
                        flagGearBot = 0;
                    }
                    else if (coeffGearLength2 < (externalInternalDiameters.Df1 / 2))
                    {
                        flagGearBot = 1;
                        break;
                    }
                }
                if (flagGearBot == 1)
                {
                    parCheckIntersection.IntersectionAnglePinion[3] = Math.Abs(stepAngle * i);
                    parCheckIntersection.CoordinateCheckPoint[3, 0] = coordinateGearBot1[0, 0];
                    parCheckIntersection.CoordinateCheckPoint[3, 1] = coordinateGearBot1[0, 1];
                }
                else
                {
                    parCheckIntersection.IntersectionAnglePinion[3] = 0;
                    parCheckIntersection.CoordinateCheckPoint[3, 0] = 0;
                    parCheckIntersection.CoordinateCheckPoint[3, 1] = 0;
                }
            }
            else // Для внутреннего профиля
            {
                // For a ring gear the order of radii is reversed: its tip circle lies inside the
                // junction and the junction inside the root. So the trochoid range is junction to
                // root, the involute range is tip to junction, and a pinion tip at or beyond the
                // ring root counts as interference.
                var coordinatePinion1 = new double[1, 2];
                for (i = 0; i <= sweepCount; i++)
                {
                    anglePinionTop = outParameters.StartAnglePinion + stepAngle * i;
                    var sweepGearingAngle = anglePinionTop / gearingParameter.Ratio;
                    coordinatePinion1[0, 0] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Right, anglePinionTop, externalInternalDiameters.Da1 / 2)[0, 0];
                    coordinatePinion1[0, 1] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Right, anglePinionTop, externalInternalDiameters.Da1 / 2)[0, 1];
                    var coeffPinionLength1 = Math.Sqrt(Math.Pow((coordinatePinion1[0, 0]), 2) + Math.Pow((coordinatePinion1[0, 1] - gearingBorders.CentralDistance), 2));
                    if ((coeffPinionLength1 > domainDefinition.RadiusIntersectionETGear) && (coeffPinionLength1 < (externalInternalDiameters.Df2 / 2)))
                    {
                        var gearingPinionX1 = Throhoid.Coordinates(type, ptd, gtd, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + sweepGearingAngle, coeffPinionLength1)[0, 0];
                        if (gearingPinionX1 < (coordinatePinion1[0, 0] - eps))
                        {
                            flagPinionTop = 1;
                            break;
                        }
                        flagPinionTop = 0;
                    }
                    else if ((coeffPinionLength1 <= domainDefinition.RadiusIntersectionETGear) && (coeffPinionLength1 >= (externalInternalDiameters.Da2 / 2)))
                    {
                        var gearingPinionX1 = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + sweepGearingAngle, coeffPinionLength1)[0, 0];
                        if (gearingPinionX1 < (coordinatePinion1[0, 0] - eps))
                        {
                            flagPinionTop = 1;
                            break;
                        }
                        flagPinionTop = 0;
                    }
                    else if (coeffPinionLength1 < (externalInternalDiameters.Da2 / 2))
                    {
                        flagPinionTop = 0;
                    }
                    else if (coeffPinionLength1 >= ((externalInternalDiameters.Df2 / 2)))
                    {
                        flagPinionTop = 1;
                        break;
                    }
                }
                if (flagPinionTop == 1)
                {
                    parCheckIntersection.IntersectionAnglePinion[0] = Math.Abs(stepAngle * i);
                    parCheckIntersection.CoordinateCheckPoint[0, 0] = coordinatePinion1[0, 0];
                    parCheckIntersection.CoordinateCheckPoint[0, 1] = coordinatePinion1[0, 1];
                }
                else
                {
                    parCheckIntersection.IntersectionAnglePinion[0] = 0;
                    parCheckIntersection.CoordinateCheckPoint[0, 0] = 0;
                    parCheckIntersection.CoordinateCheckPoint[0, 1] = 0;
                }
                var coordinateGearTop1 = new double[1, 2];
                for (i = 0; i <= sweepCount; i++) // координаты шестерни внешнего профиля
                {
                    angleGearTop = outParameters.StartAnglePinion + stepAngle * i;
                    var sweepGearingAngle1 = angleGearTop / gearingParameter.Ratio;
                    coordinateGearTop1[0, 0] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + sweepGearingAngle1, externalInternalDiameters.Da2 / 2)[0, 0];
                    coordinateGearTop1[0, 1] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + sweepGearingAngle1, externalInternalDiameters.Da2 / 2)[0, 1] + gearingBorders.CentralDistance;
                    var coeffGearLength1 = Math.Sqrt(Math.Pow((coordinateGearTop1[0, 0]), 2) + Math.Pow((coordinateGearTop1[0, 1]), 2));
                    if ((coeffGearLength1 < domainDefinition.RadiusIntersectionETPinion) && (coeffGearLength1 > (externalInternalDiameters.Df1 / 2)))
                    {
                        var gearingGearX1 = Throhoid.Coordinates(type, ptd, gtd, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + angleGearTop, coeffGearLength1)[0, 0];
                        if (gearingGearX1 < coordinateGearTop1[0, 0] - eps)
                        {
                            flagGearTop = 1;
                            break;
                        }
                        flagGearTop = 0;
                    }
                    else if ((coeffGearLength1 >= domainDefinition.RadiusIntersectionETPinion) && (coeffGearLength1 <= (externalInternalDiameters.Da1 / 2)))
                    {
                        var gearingGearX1 = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + angleGearTop, coeffGearLength1)[0, 0];
                        if (gearingGearX1 < coordinateGearTop1[0, 0] - eps)
                        {
                            flagGearTop = 1;
                            break;
                        }
                        flagGearTop = 0;
                    }
                    else if (coeffGearLength1 > (externalInternalDiameters.Da1 / 2))
                    {
                        flagGearTop = 0;
                    }
                    else if (coeffGearLength1 < (externalInternalDiameters.Df1 / 2))
                    {
                        flagGearTop = 1;
                        break;
                    }
                }
                if (flagGearTop == 1)
                {
                    parCheckIntersection.IntersectionAnglePinion[1] = Math.Abs(stepAngle * i);
                    parCheckIntersection.CoordinateCheckPoint[1, 0] = coordinateGearTop1[0, 0];
                    parCheckIntersection.CoordinateCheckPoint[1, 1] = coordinateGearTop1[0, 1];
                }
                else
                {
                    parCheckIntersection.IntersectionAnglePinion[1] = 0;
                    parCheckIntersection.CoordinateCheckPoint[1, 0] = 0;
                    parCheckIntersection.CoordinateCheckPoint[1, 1] = 0;
                }
                var coordinatePinionBot1 = new double[1, 2];
                for (i = 0; i <= sweepCount; i++)//координаты шестерни внутреннего профиля
                {
                    anglePinionBot = outParameters.StartAnglePinion + stepAngle * i;
                    var sweepGearingAngle = anglePinionBot / gearingParameter.Ratio;
                    coordinatePinionBot1[0, 0] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + anglePinionBot, externalInternalDiameters.Da1 / 2)[0, 0];
                    coordinatePinionBot1[0, 1] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + anglePinionBot, externalInternalDiameters.Da1 / 2)[0, 1];
                    var coeffPinionLength2 = Math.Sqrt(Math.Pow((coordinatePinionBot1[0, 0]), 2) + Math.Pow((coordinatePinionBot1[0, 1] - gearingBorders.CentralDistance), 2));
                    if ((coeffPinionLength2 > domainDefinition.RadiusIntersectionETGear) && (coeffPinionLength2 < (externalInternalDiameters.Df2 / 2)))
                    {
                        var gearingPinionX2 = Throhoid.Coordinates(type, ptd, gtd, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + sweepGearingAngle, coeffPinionLength2)[0, 0];
                        if (gearingPinionX2 > (coordinatePinionBot1[0, 0] + eps))
                        {
                            flagPinionBot = 1;
                            break;
                        }
                        flagPinionBot = 0;
                    }
                    else if ((coeffPinionLength2 <= domainDefinition.RadiusIntersectionETGear) && (coeffPinionLength2 >= (externalInternalDiameters.Da2 / 2)))
                    {
                        var gearingPinionX2 = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + sweepGearingAngle, coeffPinionLength2)[0, 0];
                        if (gearingPinionX2 > (coordinatePinionBot1[0, 0] + eps))
                        {
                            flagPinionBot = 1;
                            break;
                        }
                        flagPinionBot = 0;
                    }
                    else if (coeffPinionLength2 < (externalInternalDiameters.Da2 / 2))
                    {
                        flagPinionBot = 0;
                    }
                    else if (coeffPinionLength2 >= (externalInternalDiameters.Df2 / 2))
                    {
                        flagPinionBot = 1;
                        break;
                    }
                }
                if (flagPinionBot == 1)
                {
                    parCheckIntersection.IntersectionAnglePinion[2] = Math.Abs(stepAngle * i);
                    parCheckIntersection.CoordinateCheckPoint[2, 0] = coordinatePinionBot1[0, 0];
                    parCheckIntersection.CoordinateCheckPoint[2, 1] = coordinatePinionBot1[0, 1];
                }
                else
                {
                    parCheckIntersection.IntersectionAnglePinion[2] = 0;
                    parCheckIntersection.CoordinateCheckPoint[2, 0] = 0;
                    parCheckIntersection.CoordinateCheckPoint[2, 1] = 0;
                }
                var coordinateGearBot1 = new double[1, 2];
                for (i = 0; i <= sweepCount; i++)
                {
                    angleGearBot = outParameters.StartAnglePinion + stepAngle * i;
                    var sweepGearingAngle1 = angleGearBot / gearingParameter.Ratio;
                    coordinateGearBot1[0, 0] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + sweepGearingAngle1, externalInternalDiameters.Da2 / 2)[0, 0];
                    coordinateGearBot1[0, 1] = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + sweepGearingAngle1, externalInternalDiameters.Da2 / 2)[0, 1] + gearingBorders.CentralDistance;
                    var coeffGearLength2 = Math.Sqrt(Math.Pow((coordinateGearBot1[0, 0]), 2) + Math.Pow((coordinateGearBot1[0, 1]), 2));
                    if ((coeffGearLength2 < domainDefinition.RadiusIntersectionETPinion) && (coeffGearLength2 > (externalInternalDiameters.Df1 / 2)))
                    {
                        var gearingGearX2 = Throhoid.Coordinates(type, ptd, gtd, gearingType, AnalysisType.Pinion, TypeRotation.Right, angleGearBot, coeffGearLength2)[0, 0];
                        if (gearingGearX2 > coordinateGearBot1[0, 0] + eps)
                        {
                            flagGearBot = 1;
                            break;
                        }
                        flagGearBot = 0;
                    }
                    else if ((coeffGearLength2 >= domainDefinition.RadiusIntersectionETPinion) && (coeffGearLength2 <= (externalInternalDiameters.Da1 / 2)))
                    {
                        var gearingGearX2 = Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Right, angleGearBot, coeffGearLength2)[0, 0];
                        if (gearingGearX2 > coordinateGearBot1[0, 0] + eps)
                        {
                            flagGearBot = 1;
                            break;
                        }
                        flagGearBot = 0;
                    }
                    else if (coeffGearLength2 > (externalInternalDiameters.Da1 / 2))
                    {
                        flagGearBot = 0;
                    }
                    else if (coeffGearLength2 < (externalInternalDiameters.Df1 / 2))
                    {
                        flagGearBot = 1;
                        break;
                    }
                }
                if (flagGearBot == 1)
                {
                    parCheckIntersection.IntersectionAnglePinion[3] = Math.Abs(stepAngle * i);
                    parCheckIntersection.CoordinateCheckPoint[3, 0] = coordinateGearBot1[0, 0];
                    parCheckIntersection.CoordinateCheckPoint[3, 1] = coordinateGearBot1[0, 1];
                }
                else
                {
                    parCheckIntersection.IntersectionAnglePinion[3] = 0;
                    parCheckIntersection.CoordinateCheckPoint[3, 0] = 0;
                    parCheckIntersection.CoordinateCheckPoint[3, 1] = 0;
                }
            }
            return parCheckIntersection;
        }
        /// <summary>
        /// Copies the base diameters and the elastic modulus and Poisson ratio of both materials
        /// into the input object used by the contact stress formula.
        /// </summary>
        private InputParameresStrength CalculateIPS(Diameters diameters) //Расчет входных параметров прочности
        {
            var result = new InputParameresStrength
            {
                BasicDiameterPinion = diameters.PinionBasicDiameter,
                BasicDiameterGear = diameters.GearBasicDiameter,
                YoungModulePinion = Data.OperatingCharacteristics.PinionMaterial.ElasticModulus,
                YoungModuleGear = Data.OperatingCharacteristics.GearMaterial.ElasticModulus,
                PoissonRatioPinion = Data.OperatingCharacteristics.PinionMaterial.PoissonRatio,
                PoissonRatioGear = Data.OperatingCharacteristics.GearMaterial.PoissonRatio,
            };
            return result;
        }
        /// <summary>
        /// Completes the power, torque and speed triple from whichever two were entered, using
        /// torque = 9.549·power / speed. For example, power 10 and speed 1000 give torque 0.0955.
        /// It also derives speed per second and a step limit.
        /// </summary>
        private PowerCharacteristics CalculetaePC(TypeModelData typeModelData) //Расчет мощности, момента и частоты вращения
        {
            var powerCharacteristics = new PowerCharacteristics();
            if (Data.OperatingCharacteristics.SelectedAnalysisParameters == SelectedAnalysisParameters.PowerAndRevolutions)
            {
                powerCharacteristics.Power = (double)Data.OperatingCharacteristics.Power;
                powerCharacteristics.Revolution = (double)Data.OperatingCharacteristics.Revolutions;
                powerCharacteristics.Torque = 9.549 * powerCharacteristics.Power / powerCharacteristics.Revolution;
            }
            else if (Data.OperatingCharacteristics.SelectedAnalysisParameters == SelectedAnalysisParameters.PowerAndTorque)
            {
                powerCharacteristics.Power = (double)Data.OperatingCharacteristics.Power;
                powerCharacteristics.Torque = (double)Data.OperatingCharacteristics.Torque;
                powerCharacteristics.Revolution = 9.549 * powerCharacteristics.Power / powerCharacteristics.Torque;
            }
            else
            {
                powerCharacteristics.Revolution = (double)Data.OperatingCharacteristics.Revolutions;
                powerCharacteristics.Torque = (double)Data.OperatingCharacteristics.Torque;
                powerCharacteristics.Power = (powerCharacteristics.Revolution * powerCharacteristics.Torque) / 9.549;
            }
            // Speed is divided by 60 to get the per-second value, which the strength sweep uses to
            // turn rotation angles into times.
            powerCharacteristics.RevolutionSec = powerCharacteristics.Revolution / 60;
            // Computed as 360/z/6 divided by 360 times the per-second speed, and capped at 0.05.
            // For example, 20 teeth and 10 per second give 18/6/3600 ≈ 0.00083, which is below the
            // cap and kept.
            var deltaCoefficientContactBend = 360 / typeModelData.PinionTeethNumber / 6 / (360 * powerCharacteristics.RevolutionSec);
            if (deltaCoefficientContactBend < 0.05)
            {
                powerCharacteristics.LimitNumberDelta = deltaCoefficientContactBend;
            }
            else
            {
                powerCharacteristics.LimitNumberDelta = 0.05;
            }
            return powerCharacteristics;
        }
        /// <summary>
        /// Fills the strength tables only when plots or offset optimisation are requested.
        /// Otherwise it returns an empty Strength. It steps the contact point along the line of
        /// action, finds the contact radii on each face section for the main tooth pair and its
        /// neighbours, and sums the contact-line length. It then computes load, contact and bending
        /// stress, sliding velocity and sliding coefficients, and their per-section and overall
        /// extrema.
        /// </summary>
        private Strength CalculateStrength(GearingBorders gearingBorders, InputParameresStrength inpParam, ProfileRotationAngle profileRotationAngle, Diameters diameters, TypeModelData typeModelData,
            EstimatedParameters estimatedParameters, PinionEvolInputData ped, GearEvolInputData ged, Type gearingType, ExternalInternalDiameters externalInternalDiameters, OutParameters outParameters,
            GearingParameters gearingParameter, DomainDefinition domainDefinition, PowerCharacteristics powerCharacteristics, PinionThrohoidInputData ptd, GearThrohoidInputData gtd, GearManufacturingType type)
        {
            var strenth = new Strength();
            if (CalcOptions.ComputePlots || OffsetOptimisation.ComputeOffset)
            {
                double sipCount;
                // The number of tooth pairs followed is 1, or the total contact ratio rounded up.
                // For example, 1.6 gives 2.
                if (Data.TypeCalculationSpurGearContact == TypeCalculationSpurGearContact.OnlyOneTooth)
                {
                    sipCount = 1;
                }
                else
                {
                    sipCount = Math.Ceiling(Math.Abs(outParameters.GeneralOverlap));
                }
                // Gearing positions are indexed 0 to spinGearingPosition, so the tables have
                // GearingPositionCount rows. The face is cut into EndSectionsCount slices, and the
                // radius and point tables keep one more entry for the section boundaries.
                var spinGearingPosition = Data.OperatingCharacteristics.GearingPositionCount - 1;
                var spinEndSections = Data.OperatingCharacteristics.EndSectionsCount;

                strenth.ConactStressPinion = new double[spinGearingPosition + 1, 2, spinEndSections];
                strenth.ConactStressGear = new double[spinGearingPosition + 1, 2, spinEndSections];
                strenth.ХDataArray = new double[spinGearingPosition + 1, 4, spinEndSections + 1];
                strenth.ExtremumConactStressPinion = new double[1, 4, spinEndSections];
                strenth.ExtremumConactStressGear = new double[1, 4, spinEndSections];
                strenth.MaxExtremumConactStressPinion = new double[4];
                strenth.MaxExtremumConactStressGear = new double[4];

                // Pair slots: index 0 is the main pair, 1 to sipCount − 1 are pairs one or more
                // pitches ahead, and sipCount to 2·sipCount − 2 are pairs behind. For example,
                // sipCount = 2 gives 3 slots: main, +1 and −1.
                var spinGearSips = 1 + 2 * (((int)sipCount) - 1);
                strenth.PinionGeringRadius = new double[spinGearingPosition + 1, spinGearSips, spinEndSections + 1];
                strenth.GearGeringRadius = new double[spinGearingPosition + 1, spinGearSips, spinEndSections + 1];
                strenth.LengthContactLine = new double[spinGearingPosition + 1, 2];
                strenth.XCoordinateGearingPoint = new double[spinGearingPosition + 1, spinGearSips, spinEndSections + 1];
                strenth.YCoordinateGearingPoint = new double[spinGearingPosition + 1, spinGearSips, spinEndSections + 1];
                var angleΣ = new double[spinGearingPosition + 1];
                var deltaLDouble = new double[spinGearingPosition + 1, spinGearSips, spinEndSections];
                var deltaLCheck = new double[spinGearingPosition + 1, spinGearSips, spinEndSections];
                var specificLoad = new double[spinGearingPosition + 1, spinGearSips, spinEndSections];
                var radiusKriv = new double[spinGearingPosition + 1, spinGearSips, spinEndSections];
                var radiusGearingKriv = new double[spinGearingPosition + 1, spinGearSips, spinEndSections];
                var gearingPointX = new double[spinGearingPosition + 1, spinGearSips, spinEndSections + 1];
                var gearingPointY = new double[spinGearingPosition + 1, spinGearSips, spinEndSections + 1];
                var difference = new double[spinGearingPosition + 1, spinGearSips, spinEndSections];
                // Per-slice helix twist and slice widths of each wheel. Each face boundary i adds
                // i·sectionAngleStep to the pinion rotation.
                var sectionAngleStep = profileRotationAngle.PinionAngle / spinEndSections;
                var pinionSectionDepth = typeModelData.WorkPinionDepth / spinEndSections;
                var gearSectionDepth = typeModelData.WorkGearDepth / spinEndSections;
                // The contact point steps evenly in x from entry to exit. The last position is
                // taken as the exit point itself, so rounding cannot leave it short.
                var turnStepLength = (gearingBorders.SecondPoint[0, 0] - gearingBorders.FirstPoint[0, 0]) / spinGearingPosition;
                // Tolerance of one millionth of the x span of the line of action. Intersection
                // points within it of the entry or exit are still accepted as in contact.
                var abs = (gearingBorders.SecondPoint[0, 0] - gearingBorders.FirstPoint[0, 0]) / 1000000; // точность
                strenth.ExtremumContactLine = new double[1, 2];
                // Starts at 1e10, so the first total length found replaces it and the running
                // minimum works.
                strenth.ExtremumContactLine[0, 1] = 10e9;
                strenth.BendingStressPinion = new double[spinGearingPosition + 1, 2, spinEndSections];
                strenth.BendingStressGear = new double[spinGearingPosition + 1, 2, spinEndSections];
                strenth.ExtremumBendingStressPinion = new double[1, 4, spinEndSections];
                strenth.ExtremumBendingStressGear = new double[1, 4, spinEndSections];
                strenth.MaxExtremumBendingStressPinion = new double[4];
                strenth.MaxExtremumBendingStressGear = new double[4];
                strenth.SlippingVelocity = new double[spinGearingPosition + 1, 2, spinEndSections];
                strenth.ExtremumSlippingVelocity = new double[1, 4, spinEndSections];
                strenth.SlippingCoefficientPinion = new double[spinGearingPosition + 1, 2, spinEndSections];
                strenth.SlippingCoefficientGear = new double[spinGearingPosition + 1, 2, spinEndSections];
                var beginArrayCS = new double[1, 2];
                // Starts at 1e10, so the search below finds the position with the smallest sliding
                // velocity at the first face boundary.
                beginArrayCS[0, 0] = 1e10;
                strenth.ExtremumSlippingCoefficientPinion = new double[1, 4, spinEndSections];
                strenth.ExtremumSlippingCoefficientGear = new double[1, 4, spinEndSections];
                // Radii and depths in millimetres are multiplied by 0.001 before the load and
                // bending formulas, and bending results are divided by 1e6.
                double metersPerMm = 0.001;
                double distanceToMm = 1000000;
                // Slope y/x of the entry point, the reference for the rotation angle of each later
                // contact position.
                double angleObject = gearingBorders.FirstPoint[0, 1] / gearingBorders.FirstPoint[0, 0];
                // Boundary 0 is computed first for every position. Later boundaries then reuse its
                // rotation (ХDataArray[j,0,0]) to compute a time shared by all sections.
                for (var i = 0; i <= spinEndSections; i++)
                {
                    for (var j = 0; j <= spinGearingPosition; j++)
                    {
                        double coordinateP, coordinateG;
                        if (j == spinGearingPosition)
                        {
                            coordinateP = gearingBorders.SecondPoint[0, 0];//Параметры границы зацепления
                            coordinateG = gearingBorders.SecondPoint[0, 1];
                        }
                        else
                        {
                            coordinateP = gearingBorders.FirstPoint[0, 0] + turnStepLength * j;
                            // Intermediate points are placed on the action line y = tan(gearing
                            // angle)·x + working radius, so they lie on the same straight line as
                            // the entry and exit points.
                            coordinateG = Math.Tan(gearingBorders.GearingAngle) * coordinateP + (gearingBorders.PinionWorkingDiameter / 2);
                        }
                        var gearingRadiusPinion = Math.Sqrt(Math.Pow(coordinateP, 2) + Math.Pow(coordinateG, 2));
                        // Half the change in angular tooth thickness between the entry radius and
                        // the current radius. Added to the rotation angle, it gives the pinion
                        // rotation that brings the flank to this contact point.
                        var gearAngle = ((AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber,
                            typeModelData.OffsetFirstObj, 2 * gearingBorders.FirstRadius, Type.External, AnalysisType.Pinion, Data.GeometricCalculationStandard) / gearingBorders.FirstRadius)
                            - (AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber,
                            typeModelData.OffsetFirstObj, 2 * gearingRadiusPinion, Type.External, AnalysisType.Pinion, Data.GeometricCalculationStandard) / gearingRadiusPinion)) / 2;
                        var gearAngleObject = coordinateG / coordinateP;
                        double rotationAngle;
                        if (j == 0)
                        {
                            rotationAngle = 0;
                        }
                        else
                        {
                            // Angle between the line through the origin and the entry point and
                            // the line through the current point, from the slope formula atan(|(m2
                            // − m1)/(1 + m1·m2)|). For example, slopes 1 and 2 give atan(1/3) ≈
                            // 0.32 rad. At position 0 it is zero.
                            rotationAngle = Math.Atan(Math.Abs((gearAngleObject - angleObject) / (1 + gearAngleObject * angleObject)));
                        }
                        var gearingAngle = rotationAngle + gearAngle;
                        angleΣ[j] = gearingAngle;
                        var distanceGearingPoint = Math.Sqrt(Math.Pow(gearingBorders.FirstPoint[0, 0] - coordinateP, 2) + Math.Pow(gearingBorders.FirstPoint[0, 1] - coordinateG, 2));
                        strenth.ХDataArray[j, 0, i] = gearingAngle;
                        strenth.ХDataArray[j, 3, i] = distanceGearingPoint;
                        var typeCalculationPlot = Data.TypeCalculationPlot;
                        TypeSectionCalculation typeSecCalc;
                        // Only boundary 0 uses the General section calculation. Every other
                        // boundary and every neighbouring pair uses Secondary.
                        if (i == 0)
                        {
                            typeSecCalc = TypeSectionCalculation.General;
                        }
                        else
                        {
                            typeSecCalc = TypeSectionCalculation.Secondary;
                        }
                        var cordGearPin = IntersectionEvolGLine.CalcInt(ped, ged,
                                        gearingType, domainDefinition, typeSecCalc, typeCalculationPlot,
                            outParameters.StartAnglePinion + sectionAngleStep * i + angleΣ[j], gearingBorders.GearingAngle, gearingBorders.PinionWorkingDiameter,
                            ((externalInternalDiameters.Da1 / 2) + domainDefinition.RadiusIntersectionETPinion) / 2);
                        var coordinatePP = cordGearPin[0, 0];
                        var coordinatePG = cordGearPin[0, 1];
                        double radiusGearing, radiusGearingGear;
                        var currentAngle = angleΣ[j] + sectionAngleStep * i;
                        // A contact found outside the entry–exit span (with tolerance) is not real
                        // contact. Its radii and point are set to 0, and every later table treats
                        // a zero radius as no contact.
                        if ((coordinatePP - abs <= gearingBorders.SecondPoint[0, 0]) && (coordinatePP + abs >= gearingBorders.FirstPoint[0, 0]))
                        {
                            radiusGearing = Math.Sqrt(Math.Pow(coordinatePP, 2) + Math.Pow(coordinatePG, 2));
                            radiusGearingGear = Math.Sqrt(Math.Pow(coordinatePP, 2) + Math.Pow((coordinatePG - gearingBorders.CentralDistance), 2));
                            gearingPointX[j, 0, i] = coordinatePP;
                            gearingPointY[j, 0, i] = coordinatePG;
                        }
                        else
                        {
                            radiusGearing = 0;
                            radiusGearingGear = 0;
                            gearingPointX[j, 0, i] = 0;
                            gearingPointY[j, 0, i] = 0;
                        }
                        // Column 0 is overwritten with the section rotation (contact rotation plus
                        // the section twist). Column 1 is the time, rotation over 2π over the
                        // speed per second taken from boundary 0, so all sections share one time
                        // per position. Column 2 is the contact x and column 3 the distance from
                        // entry.
                        strenth.ХDataArray[j, 0, i] = currentAngle;
                        strenth.PinionGeringRadius[j, 0, i] = radiusGearing;
                        strenth.GearGeringRadius[j, 0, i] = radiusGearingGear;
                        strenth.ХDataArray[j, 1, i] = strenth.ХDataArray[j, 0, 0] / (2 * Math.PI) / powerCharacteristics.RevolutionSec;
                        strenth.ХDataArray[j, 2, i] = coordinatePP;
                        // Neighbouring pairs are found by adding whole pitch angles to the pinion
                        // rotation. Their radii go into slots 1 to sipCount − 1.
                        for (var q = 1; q <= sipCount - 1d; q++)
                        {
                            var cordGearPinPlus = IntersectionEvolGLine.CalcInt(ped, ged, gearingType, domainDefinition, TypeSectionCalculation.Secondary, typeCalculationPlot, outParameters.StartAnglePinion + gearingParameter.StepAnglePinion * q +
                                    sectionAngleStep * i + angleΣ[j], gearingBorders.GearingAngle, gearingBorders.PinionWorkingDiameter, ((externalInternalDiameters.Da1 / 2) + domainDefinition.RadiusIntersectionETPinion) / 2);
                            var coordinatesInterseccionEvolPin = cordGearPinPlus[0, 0];
                            var coordinatesInterseccionEvolGear = cordGearPinPlus[0, 1];
                            double radiusGearing2, radiusGearingGear2;
                            if ((coordinatesInterseccionEvolPin - abs <= gearingBorders.SecondPoint[0, 0]) && (coordinatesInterseccionEvolPin + abs >= gearingBorders.FirstPoint[0, 0]))
                            {
                                radiusGearing2 = Math.Sqrt(Math.Pow(coordinatesInterseccionEvolPin, 2) + Math.Pow(coordinatesInterseccionEvolGear, 2));
                                radiusGearingGear2 = Math.Sqrt(Math.Pow((coordinatesInterseccionEvolPin), 2) + Math.Pow(((coordinatesInterseccionEvolGear) - gearingBorders.CentralDistance), 2));
                                gearingPointX[j, q, i] = coordinatesInterseccionEvolPin;
                                gearingPointY[j, q, i] = coordinatesInterseccionEvolGear;
                            }
                            else
                            {
                                radiusGearing2 = 0;
                                radiusGearingGear2 = 0;
                                gearingPointX[j, q, i] = 0;
                                gearingPointY[j, q, i] = 0;
                            }
                            strenth.PinionGeringRadius[j, q, i] = radiusGearing2;
                            strenth.GearGeringRadius[j, q, i] = radiusGearingGear2;
                        }
                        // Pairs behind the main one subtract whole pitches. Their slots are
                        // shifted by sipCount − 1, so they follow the pairs ahead.
                        for (var q = 1; q <= sipCount - 1d; q++)
                        {
                            var cordGearPinMinus = IntersectionEvolGLine.CalcInt(ped, ged, gearingType, domainDefinition, TypeSectionCalculation.Secondary, typeCalculationPlot, outParameters.StartAnglePinion - gearingParameter.StepAnglePinion * q +
                                    sectionAngleStep * i + angleΣ[j], gearingBorders.GearingAngle, gearingBorders.PinionWorkingDiameter, ((externalInternalDiameters.Da1 / 2) + domainDefinition.RadiusIntersectionETPinion) / 2);
                            var coordinatesInterseccionEvolPinMinus = cordGearPinMinus[0, 0];
                            var coordinatesInterseccionEvolGearMinus = cordGearPinMinus[0, 1];
                            double radiusGearingMinus, radiusGearing2Minus;
                            if ((coordinatesInterseccionEvolPinMinus - abs <= gearingBorders.SecondPoint[0, 0]) && (coordinatesInterseccionEvolPinMinus + abs >= gearingBorders.FirstPoint[0, 0]))
                            {
                                radiusGearingMinus = Math.Sqrt(Math.Pow(coordinatesInterseccionEvolPinMinus, 2) + Math.Pow(coordinatesInterseccionEvolGearMinus, 2));
                                radiusGearing2Minus = Math.Sqrt(Math.Pow(coordinatesInterseccionEvolPinMinus, 2) + Math.Pow((coordinatesInterseccionEvolGearMinus - gearingBorders.CentralDistance), 2));
                                gearingPointX[j, q + (int)sipCount - 1, i] = coordinatesInterseccionEvolPinMinus;
                                gearingPointY[j, q + (int)sipCount - 1, i] = coordinatesInterseccionEvolGearMinus;
                            }
                            else
                            {
                                radiusGearingMinus = 0;
                                radiusGearing2Minus = 0;
                                gearingPointX[j, q + (int)sipCount - 1, i] = 0;
                                gearingPointY[j, q + (int)sipCount - 1, i] = 0;
                            }
                            strenth.PinionGeringRadius[j, q + (int)sipCount - 1, i] = radiusGearingMinus;
                            strenth.GearGeringRadius[j, q + (int)sipCount - 1, i] = radiusGearing2Minus;
                        }
                    }
                }

                // Each face slice between two boundaries gets a contact-line piece from
                // CalculateDL. It uses the radius at whichever boundary is in contact, or the mean
                // when both are, and is then scaled by the contact quality percentage. For
                // example, 80 gives ×0.8.
                for (var positionIndex = 0; positionIndex < strenth.PinionGeringRadius.GetLength(0); positionIndex++)
                {
                    for (var sipIndex = 0; sipIndex < strenth.PinionGeringRadius.GetLength(1); sipIndex++)
                    {
                        for (var sectionIndex = 0; sectionIndex < (strenth.PinionGeringRadius.GetLength(2) - 1); sectionIndex++)
                        {
                            if ((strenth.PinionGeringRadius[positionIndex, sipIndex, sectionIndex] == 0) && (strenth.PinionGeringRadius[positionIndex, sipIndex, sectionIndex + 1] != 0))
                            {
                                deltaLDouble[positionIndex, sipIndex, sectionIndex] = ContactLine.CalculateDL(estimatedParameters, diameters, strenth.PinionGeringRadius[positionIndex, sipIndex, sectionIndex + 1], pinionSectionDepth)
                                    * (Data.OperatingCharacteristics.ContactQuality / 100.0);
                            }
                            else if ((strenth.PinionGeringRadius[positionIndex, sipIndex, sectionIndex] != 0) && (strenth.PinionGeringRadius[positionIndex, sipIndex, sectionIndex + 1] == 0))
                            {
                                deltaLDouble[positionIndex, sipIndex, sectionIndex] = ContactLine.CalculateDL(estimatedParameters, diameters, strenth.PinionGeringRadius[positionIndex, sipIndex, sectionIndex], pinionSectionDepth)
                                    * (Data.OperatingCharacteristics.ContactQuality / 100.0);
                            }
                            else
                            {
                                deltaLDouble[positionIndex, sipIndex, sectionIndex] = ContactLine.CalculateDL(estimatedParameters, diameters, (strenth.PinionGeringRadius[positionIndex, sipIndex, sectionIndex] + strenth.PinionGeringRadius[positionIndex, sipIndex, sectionIndex + 1]) / 2, pinionSectionDepth)
                                    * (Data.OperatingCharacteristics.ContactQuality / 100.0);
                            }
                        }
                    }
                }
                // The slice pieces are summed over all sections of each pair, then over all pairs,
                // giving the total contact-line length per position. The smallest total and its
                // time are kept as the extremum.
                for (var positionIndex = 0; positionIndex <= spinGearingPosition; positionIndex++)
                {
                    var deltaLPer = new double[spinGearSips];
                    var sumElements = new double[spinGearSips];
                    for (var g = 0; g < spinGearSips; g++)
                    {
                        var deltaLDev = new double[spinEndSections];
                        deltaLDev[0] = deltaLDouble[positionIndex, g, 0];
                        for (var sectionIndex = 1; sectionIndex <= (spinEndSections - 1); sectionIndex++)
                        {
                            deltaLDev[sectionIndex] = deltaLDouble[positionIndex, g, sectionIndex] + deltaLDev[sectionIndex - 1];
                        }
                        sumElements[g] = deltaLDev[spinEndSections - 1];
                    }

                    deltaLPer[0] = sumElements[0];
                    for (var g = 1; g < spinGearSips; g++)
                    {
                        deltaLPer[g] = deltaLPer[g - 1] + sumElements[g];
                    }
                    strenth.LengthContactLine[positionIndex, 1] = deltaLPer[(spinGearSips - 1)];
                    strenth.LengthContactLine[positionIndex, 0] = strenth.ХDataArray[positionIndex, 1, 0];
                    if (strenth.ExtremumContactLine[0, 1] > strenth.LengthContactLine[positionIndex, 1])
                    {
                        strenth.ExtremumContactLine[0, 1] = strenth.LengthContactLine[positionIndex, 1];
                        strenth.ExtremumContactLine[0, 0] = strenth.ХDataArray[positionIndex, 1, 0];
                    }
                }
                // Each slice's share of the total line. The quality factor is divided out of the
                // slice but not out of the total. For example, a slice of 2 at quality 80 (1.6)
                // over a total of 8 gives 2/8 = 0.25.
                for (var positionIndex = 0; positionIndex < deltaLDouble.GetLength(0); positionIndex++)
                {
                    for (var sipIndex = 0; sipIndex < deltaLDouble.GetLength(1); sipIndex++)
                    {
                        for (var sectionIndex = 0; sectionIndex < deltaLDouble.GetLength(2); sectionIndex++)
                        {
                            deltaLCheck[positionIndex, sipIndex, sectionIndex] = deltaLDouble[positionIndex, sipIndex, sectionIndex] / (Data.OperatingCharacteristics.ContactQuality / 100.0) / strenth.LengthContactLine[positionIndex, 1];
                        }
                    }
                }
                // Slice radius and contact x on the pinion follow the same rule as the line
                // pieces: the value at the boundary in contact, the mean when both are in contact,
                // and zero when neither is.
                for (var positionIndex = 0; positionIndex < strenth.PinionGeringRadius.GetLength(0); positionIndex++)
                {
                    for (var sipIndex = 0; sipIndex < strenth.PinionGeringRadius.GetLength(1); sipIndex++)
                    {
                        for (var sectionIndex = 0; sectionIndex < (strenth.PinionGeringRadius.GetLength(2) - 1); sectionIndex++)
                        {
                            if ((strenth.PinionGeringRadius[positionIndex, sipIndex, sectionIndex] == 0) && (strenth.PinionGeringRadius[positionIndex, sipIndex, sectionIndex + 1] != 0))
                            {
                                radiusKriv[positionIndex, sipIndex, sectionIndex] = strenth.PinionGeringRadius[positionIndex, sipIndex, sectionIndex + 1];
                                difference[positionIndex, sipIndex, sectionIndex] = gearingPointX[positionIndex, sipIndex, sectionIndex + 1];
                            }
                            else if ((strenth.PinionGeringRadius[positionIndex, sipIndex, sectionIndex] != 0) && (strenth.PinionGeringRadius[positionIndex, sipIndex, sectionIndex + 1] == 0))
                            {
                                radiusKriv[positionIndex, sipIndex, sectionIndex] = strenth.PinionGeringRadius[positionIndex, sipIndex, sectionIndex];
                                difference[positionIndex, sipIndex, sectionIndex] = gearingPointX[positionIndex, sipIndex, sectionIndex];
                            }
                            else
                            {
                                radiusKriv[positionIndex, sipIndex, sectionIndex] = (strenth.PinionGeringRadius[positionIndex, sipIndex, sectionIndex]
                                + strenth.PinionGeringRadius[positionIndex, sipIndex, sectionIndex + 1]) / 2;
                                difference[positionIndex, sipIndex, sectionIndex] = (gearingPointX[positionIndex, sipIndex, sectionIndex]
                                + gearingPointX[positionIndex, sipIndex, sectionIndex + 1]) / 2;
                            }
                        }
                    }
                }
                for (var positionIndex = 0; positionIndex < strenth.GearGeringRadius.GetLength(0); positionIndex++)
                {
                    for (var sipIndex = 0; sipIndex < strenth.GearGeringRadius.GetLength(1); sipIndex++)
                    {
                        for (var sectionIndex = 0; sectionIndex < (strenth.GearGeringRadius.GetLength(2) - 1); sectionIndex++)
                        {
                            if ((strenth.GearGeringRadius[positionIndex, sipIndex, sectionIndex] == 0) && (strenth.GearGeringRadius[positionIndex, sipIndex, sectionIndex + 1] != 0))
                            {
                                radiusGearingKriv[positionIndex, sipIndex, sectionIndex] = strenth.GearGeringRadius[positionIndex, sipIndex, sectionIndex + 1];
                            }
                            else if ((strenth.GearGeringRadius[positionIndex, sipIndex, sectionIndex] != 0) && (strenth.GearGeringRadius[positionIndex, sipIndex, sectionIndex + 1] == 0))
                            {
                                radiusGearingKriv[positionIndex, sipIndex, sectionIndex] = strenth.GearGeringRadius[positionIndex, sipIndex, sectionIndex];
                            }
                            else
                            {
                                radiusGearingKriv[positionIndex, sipIndex, sectionIndex] = (strenth.GearGeringRadius[positionIndex, sipIndex, sectionIndex]
                                + strenth.GearGeringRadius[positionIndex, sipIndex, sectionIndex + 1]) / 2;
                            }
                        }
                    }
                }
                // Load on a slice is torque over the slice radius in metres, times the slice's
                // share of the contact line, times the force projection coefficient for that
                // radius and x. Slices with no contact get zero load.
                for (var positionIndex = 0; positionIndex < radiusKriv.GetLength(0); positionIndex++)
                {
                    for (var sipIndex = 0; sipIndex < radiusKriv.GetLength(1); sipIndex++)
                    {
                        for (var sectionIndex = 0; sectionIndex < radiusKriv.GetLength(2); sectionIndex++)
                        {
                            if (radiusKriv[positionIndex, sipIndex, sectionIndex] != 0)
                            {
                                specificLoad[positionIndex, sipIndex, sectionIndex] = powerCharacteristics.Torque / (radiusKriv[positionIndex, sipIndex, sectionIndex] * metersPerMm) * deltaLCheck[positionIndex, sipIndex, sectionIndex]
                                    * CoefficientPorjectionFroce.CalculateCoeff(estimatedParameters, gearingBorders, AnalysisType.Pinion,
                                    radiusKriv[positionIndex, sipIndex, sectionIndex], difference[positionIndex, sipIndex, sectionIndex]);
                            }
                            else
                            {
                                specificLoad[positionIndex, sipIndex, sectionIndex] = 0;
                            }
                        }
                    }
                }

                // Contact stress uses only the main tooth pair (slot 0) and is computed only when
                // both wheels have a contact radius at that boundary. Otherwise it is zero. The
                // extrema start at zero, so a section with no positive stress keeps time 0,
                // position 0 and section 0.
                for (var positionIndex = 0; positionIndex < radiusKriv.GetLength(0); positionIndex++)
                {
                    for (var sectionIndex = 0; sectionIndex < radiusKriv.GetLength(2); sectionIndex++)
                    {
                        strenth.ConactStressPinion[positionIndex, 0, sectionIndex] = strenth.ХDataArray[positionIndex, 1, sectionIndex];
                        strenth.ConactStressGear[positionIndex, 0, sectionIndex] = strenth.ХDataArray[positionIndex, 1, sectionIndex];
                        if ((strenth.PinionGeringRadius[positionIndex, 0, sectionIndex] != 0) && (strenth.GearGeringRadius[positionIndex, 0, sectionIndex] != 0))
                        {
                            strenth.ConactStressPinion[positionIndex, 1, sectionIndex] = ContactStress.CalculateContactStress(gearingType, inpParam, radiusKriv[positionIndex, 0, sectionIndex], radiusGearingKriv[positionIndex, 0, sectionIndex], specificLoad[positionIndex, 0, sectionIndex]);
                            strenth.ConactStressGear[positionIndex, 1, sectionIndex] = ContactStress.CalculateContactStress(gearingType, inpParam, radiusKriv[positionIndex, 0, sectionIndex], radiusGearingKriv[positionIndex, 0, sectionIndex], specificLoad[positionIndex, 0, sectionIndex]);
                        }
                        else
                        {
                            strenth.ConactStressPinion[positionIndex, 1, sectionIndex] = 0;
                            strenth.ConactStressGear[positionIndex, 1, sectionIndex] = 0;
                        }
                        if (strenth.ConactStressPinion[positionIndex, 1, sectionIndex] > strenth.ExtremumConactStressPinion[0, 1, sectionIndex])
                        {
                            strenth.ExtremumConactStressPinion[0, 1, sectionIndex] = strenth.ConactStressPinion[positionIndex, 1, sectionIndex];
                            strenth.ExtremumConactStressPinion[0, 0, sectionIndex] = strenth.ХDataArray[positionIndex, 1, sectionIndex];
                            strenth.ExtremumConactStressPinion[0, 2, sectionIndex] = positionIndex;
                            strenth.ExtremumConactStressPinion[0, 3, sectionIndex] = sectionIndex;
                        }
                        if (strenth.ConactStressGear[positionIndex, 1, sectionIndex] > strenth.ExtremumConactStressGear[0, 1, sectionIndex])
                        {
                            strenth.ExtremumConactStressGear[0, 1, sectionIndex] = strenth.ConactStressGear[positionIndex, 1, sectionIndex];
                            strenth.ExtremumConactStressGear[0, 0, sectionIndex] = strenth.ХDataArray[positionIndex, 1, sectionIndex];
                            strenth.ExtremumConactStressGear[0, 2, sectionIndex] = positionIndex;
                            strenth.ExtremumConactStressGear[0, 3, sectionIndex] = sectionIndex;
                        }
                    }
                }

                // Picks the section with the highest stress maximum. Its time, value, position and
                // section index form the overall maximum that MapParameters reports.
                for (int sectionIndex = 0; sectionIndex < strenth.ExtremumConactStressPinion.GetLength(2); sectionIndex++)
                {
                    if (strenth.MaxExtremumConactStressPinion[1] < strenth.ExtremumConactStressPinion[0, 1, sectionIndex])
                    {
                        strenth.MaxExtremumConactStressPinion[1] = strenth.ExtremumConactStressPinion[0, 1, sectionIndex];
                        strenth.MaxExtremumConactStressPinion[0] = strenth.ExtremumConactStressPinion[0, 0, sectionIndex];
                        strenth.MaxExtremumConactStressPinion[2] = strenth.ExtremumConactStressPinion[0, 2, sectionIndex];
                        strenth.MaxExtremumConactStressPinion[3] = sectionIndex;
                    }
                    if (strenth.MaxExtremumConactStressGear[1] < strenth.ExtremumConactStressGear[0, 1, sectionIndex])
                    {
                        strenth.MaxExtremumConactStressGear[1] = strenth.ExtremumConactStressGear[0, 1, sectionIndex];
                        strenth.MaxExtremumConactStressGear[0] = strenth.ExtremumConactStressGear[0, 0, sectionIndex];
                        strenth.MaxExtremumConactStressGear[2] = strenth.ExtremumConactStressGear[0, 2, sectionIndex];
                        strenth.MaxExtremumConactStressGear[3] = sectionIndex;
                    }
                }

                double[,] coordUnSelectedEndSection1;
                double[,] coordUnSelectedEndSection2;
                // The trochoid minimum between the junction and just inside the root (offset by
                // 1e-9) gives the radius and horizontal offset of each wheel's critical root
                // point. For a ring gear the bounds are swapped because its root lies outside the
                // junction.
                coordUnSelectedEndSection1 = MinimumThrohoid.CalculateMin(type, ptd, gtd, gearingType, AnalysisType.Pinion, domainDefinition.RadiusIntersectionETPinion, externalInternalDiameters.Df1 / 2 + 1e-9);
                if (gearingType == Type.External)
                {
                    coordUnSelectedEndSection2 = MinimumThrohoid.CalculateMin(type, ptd, gtd, gearingType, AnalysisType.Gear, domainDefinition.RadiusIntersectionETGear, externalInternalDiameters.Df2 / 2 + 1e-9);
                }
                else
                {
                    coordUnSelectedEndSection2 = MinimumThrohoid.CalculateMin(type, ptd, gtd, gearingType, AnalysisType.Gear, externalInternalDiameters.Df2 / 2 - 1e-9, domainDefinition.RadiusIntersectionETGear);
                }
                var coordUnSelectedEndSectionLength1 = Math.Sqrt(Math.Pow(coordUnSelectedEndSection1[0, 0], 2) + Math.Pow(coordUnSelectedEndSection1[0, 1], 2));
                var coordUnSelectedEndSectionLength2 = Math.Sqrt(Math.Pow(coordUnSelectedEndSection2[0, 0], 2) + Math.Pow(coordUnSelectedEndSection2[0, 1], 2));
                // Twice the absolute x of the critical point, projected by the cosine of the angle
                // that AngleOnDiameter gives for that radius. It is used as the root width in the
                // bending formula.
                var biasUnSelectedEndSectionX1 = 2 * Math.Abs(coordUnSelectedEndSection1[0, 0]) * Math.Cos(AngleOnDiameter.CalculateAngle(estimatedParameters, diameters, coordUnSelectedEndSectionLength1));
                var biasUnSelectedEndSectionX2 = 2 * Math.Abs(coordUnSelectedEndSection2[0, 0]) * Math.Cos(AngleOnDiameter.CalculateAngle(estimatedParameters, diameters, coordUnSelectedEndSectionLength2));

                // Bending stress per position and section for the main pair, from the slice load,
                // the critical root geometry and the slice width in metres. The result is divided
                // by 1e6, and maxima are tracked the same way as for contact stress.
                for (var positionIndex = 0; positionIndex < radiusKriv.GetLength(0); positionIndex++)
                {
                    for (var sectionIndex = 0; sectionIndex < radiusKriv.GetLength(2); sectionIndex++)
                    {
                        strenth.BendingStressPinion[positionIndex, 1, sectionIndex] = BendingStress.CalculateStress(gearingType, AnalysisType.Pinion,
                                specificLoad[positionIndex, 0, sectionIndex], coordUnSelectedEndSectionLength1 * metersPerMm, biasUnSelectedEndSectionX1 * metersPerMm, pinionSectionDepth * metersPerMm, gearingBorders.GearingAngle,
                                radiusKriv[positionIndex, 0, sectionIndex] * metersPerMm) / distanceToMm;
                        strenth.BendingStressGear[positionIndex, 1, sectionIndex] = BendingStress.CalculateStress(gearingType, AnalysisType.Gear,
                                specificLoad[positionIndex, 0, sectionIndex], coordUnSelectedEndSectionLength2 * metersPerMm, biasUnSelectedEndSectionX2 * metersPerMm, gearSectionDepth * metersPerMm, gearingBorders.GearingAngle,
                                radiusGearingKriv[positionIndex, 0, sectionIndex] * metersPerMm) / distanceToMm;
                        strenth.BendingStressPinion[positionIndex, 0, sectionIndex] = strenth.ХDataArray[positionIndex, 1, sectionIndex];
                        strenth.BendingStressGear[positionIndex, 0, sectionIndex] = strenth.ХDataArray[positionIndex, 1, sectionIndex];
                        if (strenth.BendingStressPinion[positionIndex, 1, sectionIndex] > strenth.ExtremumBendingStressPinion[0, 1, sectionIndex])
                        {
                            strenth.ExtremumBendingStressPinion[0, 1, sectionIndex] = strenth.BendingStressPinion[positionIndex, 1, sectionIndex];
                            strenth.ExtremumBendingStressPinion[0, 0, sectionIndex] = strenth.ХDataArray[positionIndex, 1, sectionIndex];
                            strenth.ExtremumBendingStressPinion[0, 2, sectionIndex] = positionIndex;
                            strenth.ExtremumBendingStressPinion[0, 3, sectionIndex] = sectionIndex;
                        }
                        if (strenth.BendingStressGear[positionIndex, 1, sectionIndex] > strenth.ExtremumBendingStressGear[0, 1, sectionIndex])
                        {
                            strenth.ExtremumBendingStressGear[0, 1, sectionIndex] = strenth.BendingStressGear[positionIndex, 1, sectionIndex];
                            strenth.ExtremumBendingStressGear[0, 0, sectionIndex] = strenth.ХDataArray[positionIndex, 1, sectionIndex];
                            strenth.ExtremumBendingStressGear[0, 2, sectionIndex] = positionIndex;
                            strenth.ExtremumBendingStressGear[0, 3, sectionIndex] = sectionIndex;
                        }
                    }
                }

                for (var sectionIndex = 0; sectionIndex < strenth.ExtremumBendingStressPinion.GetLength(2); sectionIndex++)
                {
                    if (strenth.MaxExtremumBendingStressPinion[1] < strenth.ExtremumBendingStressPinion[0, 1, sectionIndex])
                    {
                        strenth.MaxExtremumBendingStressPinion[1] = strenth.ExtremumBendingStressPinion[0, 1, sectionIndex];
                        strenth.MaxExtremumBendingStressPinion[0] = strenth.ExtremumBendingStressPinion[0, 0, sectionIndex];
                        strenth.MaxExtremumBendingStressPinion[2] = strenth.ExtremumBendingStressPinion[0, 2, sectionIndex];
                        strenth.MaxExtremumBendingStressPinion[3] = sectionIndex;
                    }
                    if (strenth.MaxExtremumBendingStressGear[1] < strenth.ExtremumBendingStressGear[0, 1, sectionIndex])
                    {
                        strenth.MaxExtremumBendingStressGear[1] = strenth.ExtremumBendingStressGear[0, 1, sectionIndex];
                        strenth.MaxExtremumBendingStressGear[0] = strenth.ExtremumBendingStressGear[0, 0, sectionIndex];
                        strenth.MaxExtremumBendingStressGear[2] = strenth.ExtremumBendingStressGear[0, 2, sectionIndex];
                        strenth.MaxExtremumBendingStressGear[3] = sectionIndex;
                    }
                }

                // Sliding velocity is the absolute difference of the two wheels' velocities from
                // NormalVelocity at the contact x and radii. The position with the smallest
                // velocity at boundary 0 is remembered as the split point for the sliding
                // coefficients.
                for (var positionIndex = 0; positionIndex < radiusKriv.GetLength(0); positionIndex++)
                {
                    for (var sectionIndex = 0; sectionIndex < radiusKriv.GetLength(2); sectionIndex++)
                    {
                        strenth.SlippingVelocity[positionIndex, 1, sectionIndex] = Math.Abs(NormalVelocity.CalculateNV(estimatedParameters, gearingBorders, AnalysisType.Pinion,
                            powerCharacteristics.Revolution, difference[positionIndex, 0, sectionIndex], radiusKriv[positionIndex, 0, sectionIndex]) - NormalVelocity.CalculateNV(estimatedParameters, gearingBorders, AnalysisType.Gear, powerCharacteristics.Revolution,
                            difference[positionIndex, 0, sectionIndex], radiusGearingKriv[positionIndex, 0, sectionIndex]));
                        strenth.SlippingVelocity[positionIndex, 0, sectionIndex] = strenth.ХDataArray[positionIndex, 1, sectionIndex];
                        if (strenth.SlippingVelocity[positionIndex, 1, sectionIndex] > strenth.ExtremumSlippingVelocity[0, 1, sectionIndex])
                        {
                            strenth.ExtremumSlippingVelocity[0, 1, sectionIndex] = strenth.SlippingVelocity[positionIndex, 1, sectionIndex];
                            strenth.ExtremumSlippingVelocity[0, 0, sectionIndex] = strenth.ХDataArray[positionIndex, 1, sectionIndex];
                            strenth.ExtremumSlippingVelocity[0, 2, sectionIndex] = positionIndex;
                            strenth.ExtremumSlippingVelocity[0, 3, sectionIndex] = sectionIndex;
                        }
                    }
                    if (strenth.SlippingVelocity[positionIndex, 1, 0] < beginArrayCS[0, 0])
                    {
                        beginArrayCS[0, 0] = strenth.SlippingVelocity[positionIndex, 1, 0];
                        beginArrayCS[0, 1] = positionIndex;
                    }
                }
                // Up to the split point, each sliding coefficient uses a forward difference. It
                // divides the sliding velocity by the involute arc speed: the chord between the
                // points at this and the next radius over the time between them. The bound length
                // − 1 keeps positionIndex + 1 inside the tables. A position without contact at
                // either radius gets zero.
                for (var positionIndex = 0; positionIndex <= (int)beginArrayCS[0, 1] && positionIndex < radiusKriv.GetLength(0) - 1; positionIndex++)
                {
                    for (var sectionIndex = 0; sectionIndex < radiusKriv.GetLength(2); sectionIndex++)
                    {
                        if ((radiusKriv[positionIndex, 0, sectionIndex] > 0) && (radiusKriv[positionIndex + 1, 0, sectionIndex] > 0))
                        {
                            strenth.SlippingCoefficientPinion[positionIndex, 1, sectionIndex] = strenth.SlippingVelocity[positionIndex, 1, sectionIndex] / (Math.Sqrt(Math.Pow(Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Left, 0, radiusKriv[positionIndex, 0, sectionIndex])[0, 0]
                            - Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Left, 0, radiusKriv[positionIndex + 1, 0, sectionIndex])[0, 0], 2) + Math.Pow(Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Left, 0, radiusKriv[positionIndex, 0,
                            sectionIndex])[0, 1] - Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Left, 0, radiusKriv[positionIndex + 1, 0, sectionIndex])[0, 1], 2)) / (strenth.ХDataArray[positionIndex + 1,
                            1, sectionIndex] - strenth.ХDataArray[positionIndex, 1, sectionIndex]));
                        }
                        else
                        {
                            strenth.SlippingCoefficientPinion[positionIndex, 1, sectionIndex] = 0;
                        }
                        if ((radiusGearingKriv[positionIndex, 0, sectionIndex] > 0) && (radiusGearingKriv[positionIndex + 1, 0, sectionIndex] > 0))
                        {
                            strenth.SlippingCoefficientGear[positionIndex, 1, sectionIndex] = strenth.SlippingVelocity[positionIndex, 1, sectionIndex] / (Math.Sqrt(Math.Pow(Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Left, 0, radiusGearingKriv[positionIndex, 0,
                                sectionIndex])[0, 0] - Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Left, 0, radiusGearingKriv[positionIndex + 1, 0, sectionIndex])[0, 0], 2) + Math.Pow(
                                Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Left, 0, radiusGearingKriv[positionIndex, 0, sectionIndex])[0, 1] - Evolventa.Coordinates(ped, ged, gearingType,
                                AnalysisType.Gear, TypeRotation.Left, 0, radiusGearingKriv[positionIndex + 1, 0, sectionIndex])[0, 1], 2)) / (strenth.ХDataArray[positionIndex + 1, 1, sectionIndex]
                                - strenth.ХDataArray[positionIndex, 1, sectionIndex]));
                        }
                        else
                        {
                            strenth.SlippingCoefficientGear[positionIndex, 1, sectionIndex] = 0;
                        }
                        strenth.SlippingCoefficientPinion[positionIndex, 0, sectionIndex] = strenth.ХDataArray[positionIndex, 1, sectionIndex];
                        strenth.SlippingCoefficientGear[positionIndex, 0, sectionIndex] = strenth.ХDataArray[positionIndex, 1, sectionIndex];
                    }
                }
                // After the split point, a backward difference to the previous position is used,
                // so the last position also gets a coefficient.
                for (var positionIndex = (int)beginArrayCS[0, 1] + 1; positionIndex < radiusKriv.GetLength(0); positionIndex++)
                {
                    for (var sectionIndex = 0; sectionIndex < radiusKriv.GetLength(2); sectionIndex++)
                    {
                        if ((radiusKriv[positionIndex - 1, 0, sectionIndex] > 0) && (radiusKriv[positionIndex, 0, sectionIndex] > 0))
                        {
                            strenth.SlippingCoefficientPinion[positionIndex, 1, sectionIndex] = strenth.SlippingVelocity[positionIndex, 1, sectionIndex] / (Math.Sqrt(Math.Pow(Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Left, 0, radiusKriv[positionIndex - 1, 0,
                                sectionIndex])[0, 0] - Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Left, 0, radiusKriv[positionIndex, 0, sectionIndex])[0, 0], 2) + Math.Pow(Evolventa.Coordinates(ped, ged, gearingType, 
                                AnalysisType.Pinion, TypeRotation.Left, 0, radiusKriv[positionIndex - 1, 0, sectionIndex])[0, 1] - Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Pinion, TypeRotation.Left, 0, radiusKriv[positionIndex, 0,
                                sectionIndex])[0, 1], 2)) / (strenth.ХDataArray[positionIndex, 1, sectionIndex] - strenth.ХDataArray[positionIndex - 1, 1, sectionIndex]));
                        }
                        else
                        {
                            strenth.SlippingCoefficientPinion[positionIndex, 1, sectionIndex] = 0;
                        }
                        if ((radiusGearingKriv[positionIndex - 1, 0, sectionIndex] > 0) && (radiusGearingKriv[positionIndex, 0, sectionIndex] > 0))
                        {
                            strenth.SlippingCoefficientGear[positionIndex, 1, sectionIndex] = strenth.SlippingVelocity[positionIndex, 1, sectionIndex] / (Math.Sqrt(Math.Pow(Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Left, 0, radiusGearingKriv[positionIndex - 1, 0,
                                sectionIndex])[0, 0] - Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Left, 0, radiusGearingKriv[positionIndex, 0, sectionIndex])[0, 0], 2) + Math.Pow(Evolventa.Coordinates(ped, ged, 
                                gearingType, AnalysisType.Gear, TypeRotation.Left, 0, radiusGearingKriv[positionIndex - 1, 0, sectionIndex])[0, 1] - Evolventa.Coordinates(ped, ged, gearingType, AnalysisType.Gear, TypeRotation.Left, 0, radiusGearingKriv[positionIndex, 
                                0, sectionIndex])[0, 1], 2)) / (strenth.ХDataArray[positionIndex, 1, sectionIndex] - strenth.ХDataArray[positionIndex - 1, 1, sectionIndex]));
                        }
                        else
                        {
                            strenth.SlippingCoefficientGear[positionIndex, 1, sectionIndex] = 0;
                        }
                        strenth.SlippingCoefficientPinion[positionIndex, 0, sectionIndex] = strenth.ХDataArray[positionIndex, 1, sectionIndex];
                        strenth.SlippingCoefficientGear[positionIndex, 0, sectionIndex] = strenth.ХDataArray[positionIndex, 1, sectionIndex];
                    }
                }

                // The sliding coefficient maxima start at zero, so only positive coefficients are
                // recorded.
                for (var positionIndex = 0; positionIndex < strenth.SlippingCoefficientPinion.GetLength(0); positionIndex++)
                {
                    for (var sectionIndex = 0; sectionIndex < strenth.SlippingCoefficientPinion.GetLength(2); sectionIndex++)
                    {
                        if (strenth.ExtremumSlippingCoefficientPinion[0, 1, sectionIndex] < strenth.SlippingCoefficientPinion[positionIndex, 1, sectionIndex])
                        {
                            strenth.ExtremumSlippingCoefficientPinion[0, 1, sectionIndex] = strenth.SlippingCoefficientPinion[positionIndex, 1, sectionIndex];
                            strenth.ExtremumSlippingCoefficientPinion[0, 0, sectionIndex] = strenth.ХDataArray[positionIndex, 1, sectionIndex];
                            strenth.ExtremumSlippingCoefficientPinion[0, 2, sectionIndex] = positionIndex;
                            strenth.ExtremumSlippingCoefficientPinion[0, 3, sectionIndex] = sectionIndex;
                        }
                        if (strenth.ExtremumSlippingCoefficientGear[0, 1, sectionIndex] < strenth.SlippingCoefficientGear[positionIndex, 1, sectionIndex])
                        {
                            strenth.ExtremumSlippingCoefficientGear[0, 1, sectionIndex] = strenth.SlippingCoefficientGear[positionIndex, 1, sectionIndex];
                            strenth.ExtremumSlippingCoefficientGear[0, 0, sectionIndex] = strenth.ХDataArray[positionIndex, 1, sectionIndex];
                            strenth.ExtremumSlippingCoefficientGear[0, 2, sectionIndex] = positionIndex;
                            strenth.ExtremumSlippingCoefficientGear[0, 3, sectionIndex] = sectionIndex;
                        }
                    }
                }
                // Contact points of every position, pair and boundary are copied into the result.
                // MapParameters reads slot 0 of the selected section for the gearing info list.
                for (var z = 0; z < gearingPointX.GetLength(0); z++)
                {
                    for (var k = 0; k < gearingPointX.GetLength(1); k++)
                    {
                        for (var zKItem = 0; zKItem < gearingPointX.GetLength(2); zKItem++)
                        {
                            strenth.XCoordinateGearingPoint[z, k, zKItem] = gearingPointX[z, k, zKItem];
                            strenth.YCoordinateGearingPoint[z, k, zKItem] = gearingPointY[z, k, zKItem];
                        }
                    }
                }
            }
            return strenth;
        }
        /// <summary>
        /// Fixed geometric inputs for the ISO strength check. The shaft diameter is half the pinion
        /// tip diameter, the shaft length is three times the pinion face width with an offset of a
        /// quarter of that, and both rim thicknesses are 3.5 modules. For example, a width of 20
        /// gives a length of 60 and an offset of 15.
        /// </summary>
        private IsoGeometricParametersForStrengthCal CalculateIsoGeometricParametersForStrength(EstimatedParameters estimatedParameters, ExternalInternalDiameters externalInternalDiameters, TypeModelData typeModelData)
        {
            var isoGeometricParametersForStrengthCal = new IsoGeometricParametersForStrengthCal();
            isoGeometricParametersForStrengthCal.IsoShaftParameters.DiameterDsh = externalInternalDiameters.Da1 / 2;
            isoGeometricParametersForStrengthCal.IsoShaftParameters.LengthL = typeModelData.WorkPinionDepth * 3;
            isoGeometricParametersForStrengthCal.IsoShaftParameters.OffsetS = isoGeometricParametersForStrengthCal.IsoShaftParameters.LengthL / 4;
            isoGeometricParametersForStrengthCal.ThicknessSRPinion = 3.5 * estimatedParameters.Module;
            isoGeometricParametersForStrengthCal.ThicknessSRGear = 3.5 * estimatedParameters.Module;
            return isoGeometricParametersForStrengthCal;
        }
    }
}
