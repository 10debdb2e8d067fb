/*
 * Turns one gear pair's dialog parameters into a finished GearData result: 2D tooth contours, 3D
 * placement, strength plots, accuracy data and a diagnostic message for the pinion and the gear.
 * The private constructor runs every calculation stage once, in a fixed order, and stores each
 * stage's output in a readonly field. Later stages take earlier outputs as arguments, so a stage
 * can only be moved after everything it consumes. The public static Calculate builds an instance
 * and then calls MapParameters, which only reads those fields and copies or converts them into the
 * output objects. Angles are kept in radians during the calculation and converted to degrees with
 * KoefPi when mapped.
 */
using System;
using System.Collections.Generic;
using SelroLia.Drawing;

namespace SelroLia.Gears.Plugin
{
    internal partial class GearModelDataCalculation
    {
        /// <summary>
        /// Taken from the calculation input; the tolerance ranges feed the type model stage, and
        /// the nominal offsets feed the accuracy analysis built in MapParameters.
        /// </summary>
        private readonly MiddleToleranceRanges _middleToleranceRanges;
        private readonly NominalOffsets _nominalOffsets;
        
        /// <summary>
        /// Degrees-to-radians factor; dividing a radian value by it gives degrees, for example
        /// (π/2) / KoefPi = 90.
        /// </summary>
        private const double KoefPi = Math.PI / 180;

        /// <summary>
        /// Copied from Data once so later stages branch on the same gearing and manufacturing type.
        /// </summary>
        private readonly Type gearingType;
        private readonly GearManufacturingType gearManufacturingType;
        /// <summary>
        /// Stage results, each assigned exactly once in the constructor, in the order the
        /// constructor computes them.
        /// </summary>
        private readonly EstimatedParameters estimatedParameters;
        private readonly TypeModelData typeModelData;
        private readonly Diameters diameters;

        private readonly ProfileRotationAngle profileRotationAngle;
        private readonly CutterParameters сutterParameters;
        private readonly GearingParameters gearingParameter;
        private readonly ExternalInternalDiameters externalInternalDiameters;
        private readonly ToothParameters toothParameters;
        private readonly ThrohoidInputData throhoidInputData;
        private readonly EvolInputData evolInputData;
        private readonly DomainDefinition domainDefinition;
        private readonly GearingBorders gearingBorders;
        private readonly GearsChamfers gearsChamfers;
        private readonly OutParameters outParameters;
        private readonly MinimumThrohoid minimumThrohoid;
        private readonly ParametersDiagnostic parametersDiagnostic;
        private readonly CheckIntersections checkIntersections;

        /// <summary>
        /// Strength inputs and results; the Strength arrays supply the plot series and extremums
        /// read in MapParameters.
        /// </summary>
        private readonly InputParameresStrength inputParameresStrength;
        private readonly PowerCharacteristics powerCharacteristics;
        private readonly Strength strength;

        private readonly IsoGeometricParametersForStrengthCal isoGeometricParametersForStrengthCal;
        private readonly IsoDeviationsParametersUserInput isoDeviationsParametersUserInput;
        private readonly IsoSizeDeviationsControl isoSizeDeviationsControl;

        private readonly DinGeometricParametersForAccuracyCal dinGeometricParametersForAccuracyCal;

        private readonly NominalGeneralParameters nominalGeneralParameters;
        private readonly CylindricalInformationParameters informationParameters;
        private readonly ChevronParameters chevronParameters;

        private readonly GostSymbolDrawing gostSymbolDrawing;

        private readonly GeometricOutParametrs3D geometricOutParametrs3D;

        /// <summary>
        /// Set only in the constructor; Data is the parameter block of GearPair, and CalcOptions
        /// and OffsetOptimisation decide later whether plot data is produced.
        /// </summary>
        private GearPair GearPair { get; set; }
        private DialogData Data { get; set; }
        private CalculationOptions CalcOptions { get; set; }
        private OffsetOptimisation OffsetOptimisation { get; set; }
        /// <summary>
        /// Passed to the type model stage through its IsSecondCalculation property.
        /// </summary>
        private bool _isSecondCalculation;

        /// <summary>
        /// Runs the whole pipeline eagerly, so building an instance performs every calculation even
        /// if only part of the result is needed. Each call gets only stage outputs already computed
        /// above it, so the order of these assignments is a dependency order: estimated parameters,
        /// then type model data, then diameters, and so on. Moving a line above a stage it reads
        /// would pass an unassigned null field.
        /// </summary>
        private GearModelDataCalculation(CalculationInput calculationInput)
        {
            this.GearPair = calculationInput.GearPair;
            // Data must be set before any stage runs, because the helper methods read Data
            // directly instead of taking it as an argument.
            Data = this.GearPair.Parameters;

            CalcOptions = calculationInput.CalculationOptions;
            this.OffsetOptimisation = calculationInput.OffsetOptimisation;

            _middleToleranceRanges = calculationInput.MiddleToleranceRanges;
            _nominalOffsets = calculationInput.NominalOffsets;

            _isSecondCalculation = calculationInput.IsSecondCalculation;

            gearingType = Data.Type;
            gearManufacturingType = Data.GearManufacturingType;

            // Estimated parameters come first; almost every later stage takes them as input.
            estimatedParameters = CalculateEstimatedParameters();

            typeModelData = CalculateTypeModelData(estimatedParameters);
            diameters = CalculateDiameters(estimatedParameters, typeModelData);
            
            profileRotationAngle = CalculateRotationAngle(estimatedParameters, diameters, gearingType, typeModelData);
            
            сutterParameters = CalculateCutterParameters(estimatedParameters, typeModelData);
            gearingParameter = CalculateGearingParameters(estimatedParameters, typeModelData, diameters);

            externalInternalDiameters = CalculateExtIntDiameters(typeModelData, diameters, сutterParameters, gearingParameter, estimatedParameters);
            toothParameters = CalculateToothParameters(estimatedParameters, typeModelData, diameters, сutterParameters, externalInternalDiameters, gearingParameter);

            // The trochoid and involute input data both need tooth parameters, and the domain
            // definition needs both of them, so these three lines must stay in this order.
            throhoidInputData = CalculatePTIData(estimatedParameters, diameters, сutterParameters, externalInternalDiameters, toothParameters);
            evolInputData = CalculateEIData(estimatedParameters, diameters, toothParameters, externalInternalDiameters, typeModelData);
            domainDefinition = CalculateDomainDefinition(gearManufacturingType, throhoidInputData, evolInputData, gearingType);

            gearingBorders = CalculateGearingBorders(typeModelData, gearingParameter, externalInternalDiameters, domainDefinition, estimatedParameters, diameters, toothParameters);
            gearsChamfers = CalculateGearsChamfers(externalInternalDiameters, typeModelData, gearingType);

            // Chevron parameters are computed from the estimated parameters, type model data and
            // tip and root diameters, and must exist before diagnostics and the 3D output stage
            // use them.
            chevronParameters = this.Calculate(estimatedParameters, typeModelData, externalInternalDiameters);

            // Output parameters hold the contour arrays, arcs and overlap values that
            // MapParameters turns into contours and coefficients; nominal general parameters and
            // diagnostics depend on them.
            outParameters = CalculateOutParameters(externalInternalDiameters, domainDefinition, gearingType, evolInputData, throhoidInputData, gearManufacturingType, gearingParameter, gearingBorders, diameters, typeModelData, estimatedParameters, profileRotationAngle);
            nominalGeneralParameters = this.Calculate(estimatedParameters, diameters, externalInternalDiameters, toothParameters, gearingBorders, outParameters);
            informationParameters = CylindricalInformationParametersCalc(estimatedParameters, typeModelData);

            // The minimum trochoid is needed by both the diagnostics and the strength stage below.
            minimumThrohoid = DefineMinimumThrohoid(gearManufacturingType, throhoidInputData, gearingType, domainDefinition);
            parametersDiagnostic = CalculateParametersDiagnostic(gearingType, diameters, externalInternalDiameters, gearingParameter, gearingBorders, evolInputData, throhoidInputData, gearManufacturingType, domainDefinition, gearsChamfers, typeModelData, chevronParameters, nominalGeneralParameters, minimumThrohoid, outParameters);

            checkIntersections = CalculateCheckIntersection(externalInternalDiameters, domainDefinition, gearingType, evolInputData, throhoidInputData, gearManufacturingType, gearingParameter, gearingBorders, diameters, typeModelData, estimatedParameters, outParameters, toothParameters);

            // Strength runs late because it reads outputs from nearly every geometric stage,
            // including the power characteristics computed just before it.
            inputParameresStrength = CalculateIPS(diameters);
            powerCharacteristics = CalculetaePC(typeModelData, diameters, gearingBorders);
            strength = CalculateStrength(gearingBorders, inputParameresStrength, profileRotationAngle, diameters, typeModelData, estimatedParameters, evolInputData, gearingType, externalInternalDiameters, outParameters, gearingParameter, domainDefinition, powerCharacteristics, minimumThrohoid);

            isoGeometricParametersForStrengthCal = CalculateIsoGeometricParametersForStrength(estimatedParameters, externalInternalDiameters, typeModelData);
            // Default ISO deviation values are computed before the size deviation control, which
            // takes them as input.
            isoDeviationsParametersUserInput = CalculateDefaultValue(estimatedParameters, typeModelData, diameters, externalInternalDiameters, domainDefinition, gearingBorders);

            isoSizeDeviationsControl = CalculateIsoSizeDeviationsControl(estimatedParameters, typeModelData, diameters, gearingBorders, isoDeviationsParametersUserInput);

            dinGeometricParametersForAccuracyCal = Calculation(typeModelData);

            gostSymbolDrawing = CalculateGostSymbolDrawing(typeModelData, externalInternalDiameters, gearsChamfers);

            // The 3D output is last; MapParameters reads its gear transformation when building the
            // Version1 rotation angle.
            geometricOutParametrs3D = CalculateGeometricOutParametrs3D(gearingType, gearManufacturingType, estimatedParameters, typeModelData,profileRotationAngle, externalInternalDiameters, gearingParameter, evolInputData, throhoidInputData, gearsChamfers, chevronParameters, outParameters);
        }

        /// <summary>
        /// Single entry point: each call builds a fresh instance, so nothing is shared between two
        /// calculations.
        /// </summary>
        public static GearData Calculate(CalculationInput input)
        {
            GearModelDataCalculation calc = new GearModelDataCalculation(input);

            return calc.MapParameters();
        }

        /// <summary>
        /// Convenience overload: tolerance ranges, nominal offsets and the second-calculation flag
        /// are not set by CreateCalculationInput, so they keep whatever defaults CalculationInput
        /// gives them.
        /// </summary>
        public static GearData Calculate(GearPair gearPair, CalculationOptions options, OffsetOptimisation offsetOptimisation)
        {
            return Calculate(CreateCalculationInput(gearPair, options, offsetOptimisation));
        }

        public static CalculationInput CreateCalculationInput(GearPair gearPair, CalculationOptions options, OffsetOptimisation offsetOptimisation) =>
            new CalculationInput
            {
                GearPair = gearPair,
                CalculationOptions = options,
                OffsetOptimisation = offsetOptimisation
            };

        /// <summary>
        /// Builds the GearData result from the stored fields. It fills the pinion model and then
        /// the gear model, in that order, so GearModelDatas[0] is the pinion and [1] the gear. It
        /// adds intersection points, plot data when requested, overlap coefficients and the line of
        /// action, and ends with a single ResultMessage chosen from the diagnostic flags.
        /// </summary>
        private GearData MapParameters()
        {
            GearData gearData = new GearData();
            gearData.EstimatedParameters = this.estimatedParameters;
            gearData.TypeModelData = this.typeModelData;

            gearData.ProfileRotationAngle = this.profileRotationAngle;

            gearData.Diameters = this.diameters;
            gearData.ExternalInternalDiameters = this.externalInternalDiameters;

            gearData.GearingParameters = this.gearingParameter;
            gearData.CutterParameters = this.сutterParameters;

            gearData.DomainDefinition = this.domainDefinition;

            gearData.GearingBorders = this.gearingBorders;

            gearData.EvolInputData = this.evolInputData;

            gearData.GearsChamfers = this.gearsChamfers;

            gearData.PowerCharacteristics = this.powerCharacteristics;

            gearData.IsoGeometricParametersForStrengthCal = this.isoGeometricParametersForStrengthCal;

            // Accuracy analysis is built here, at mapping time, rather than in the constructor; it
            // is the only consumer of the nominal offsets.
            gearData.AccuracyAnalysisResults = AccuracyAnalysisResults.NewInstance(CalcOptions,
                this.Data, _nominalOffsets, estimatedParameters, diameters, typeModelData, gearingBorders);

            gearData.IsoDeviationsParametersUserInput = this.isoDeviationsParametersUserInput;
            gearData.IsoSizeDeviationsControl = this.isoSizeDeviationsControl;
            gearData.DinGeometricParametersForAccuracyCal = this.dinGeometricParametersForAccuracyCal;

            gearData.NominalGeneralParameters = this.nominalGeneralParameters;
            gearData.InformationParameters = this.informationParameters;
            gearData.ChevronParameters = this.chevronParameters;
            gearData.GostSymbolDrawing = this.gostSymbolDrawing;
            gearData.GeometricOutParametrs3D = this.geometricOutParametrs3D;

            // Intermediate parameters repeat selected values, center distance, tip diameters,
            // offsets, tooth counts and ISO inputs, so callers can reach them without digging into
            // the stage objects.
            gearData.IntermediateParameters.CenterDistance = this.typeModelData.CenterDistance;
            gearData.IntermediateParameters.CenterDistanceCorrections = this.gearingBorders.CentralDistance;
            gearData.IntermediateParameters.GearDiameterDa = this.externalInternalDiameters.Da2;
            gearData.IntermediateParameters.PinionDiameterDa = this.externalInternalDiameters.Da1;
            gearData.IntermediateParameters.GearOffset = this.typeModelData.OffsetSecondObj;
            gearData.IntermediateParameters.PinionOffset = this.typeModelData.OffsetFirstObj;
            gearData.IntermediateParameters.GearTeethNumber = this.typeModelData.GearTeethNumber;
            gearData.IntermediateParameters.PinionTeethNumber = this.typeModelData.PinionTeethNumber;
            gearData.IntermediateParameters.IsoDeviationsParametersUserInput = this.isoDeviationsParametersUserInput;
            gearData.IntermediateParameters.IsoFirstCalculationBacklash = this.isoSizeDeviationsControl.IsoFirstCalculationBacklash;

            List<GearModelData> setGearModelData = new List<GearModelData>();
            gearData.GearModelDatas = setGearModelData;

            GearModelData gearModelDataPinion = new GearModelData();

            // The four contour arrays map in a fixed slot order: first involute, first trochoid,
            // second trochoid, second involute; each row of an array becomes one point.
            gearModelDataPinion.gearData2D.GeometryFirstMode.FirstCurveContour = new Contour
            {
                Points = MapArray(outParameters.PinionEvolventa1)
            };

            gearModelDataPinion.gearData2D.GeometryFirstMode.SecondCurveContour = new Contour
            {
                Points = MapArray(outParameters.PinionThrohoid1)
            };

            gearModelDataPinion.gearData2D.GeometryFirstMode.ThirdCurveContour = new Contour
            {
                Points = MapArray(outParameters.PinionThrohoid2)
            };

            gearModelDataPinion.gearData2D.GeometryFirstMode.FourthCurveContour = new Contour
            {
                Points = MapArray(outParameters.PinionEvolventa2)
            };

            gearModelDataPinion.gearData2D.GeometryFirstMode.TopArc =
                MapArc(outParameters.PinionTopArc);

            gearModelDataPinion.gearData2D.GeometryFirstMode.BottomArc =
                MapArc(outParameters.PinionBottomArc);

            // Radians converted to degrees; for example a pinion angle of 0.5 rad gives 0.5 /
            // KoefPi ≈ 28.65.
            gearModelDataPinion.gearData3D.EndAngle = (profileRotationAngle.PinionAngle / KoefPi);
            gearModelDataPinion.gearData3D.Height = typeModelData.WorkPinionDepth;

            // In a Version2 build with a chevron, the 3D height is half the working depth;
            // otherwise it is the full depth.
            if (Data.BuildVersion == CylindricalBuildVersion.Version2 && Data.ChevronInput.HasChevron)
            {
                gearModelDataPinion.gearData3D.Height = typeModelData.WorkPinionDepth / 2;
            }

            // The tooth count is cast to int, which truncates any fraction, and becomes the number
            // of times the tooth segment is repeated.
            gearModelDataPinion.gearData2D.GeometryFirstMode.SegmentArrayCount = ((int)typeModelData.PinionTeethNumber);

            gearModelDataPinion.gearData2D.GearDiameters.BasicDiameter = diameters.PinionBasicDiameter;
            gearModelDataPinion.gearData2D.GearDiameters.PitchDiameter = diameters.PinionPitchDiameter;
            gearModelDataPinion.gearData2D.GearDiameters.WorkingDiameter = gearingBorders.PinionWorkingDiameter;
            gearModelDataPinion.gearData2D.GearDiameters.TipDiameter = externalInternalDiameters.Da1;
            gearModelDataPinion.gearData2D.GearDiameters.BottomDiameter = externalInternalDiameters.Df1;

            // With a gear binding the pinion is the member placed at the center distance; with any
            // other binding the pinion stays at zero.
            if (profileRotationAngle.TypeBinding == TypeBinding.Gear)
            {
                gearModelDataPinion.gearData3D.CenterDistance = gearingBorders.CentralDistance;
            }
            else
            {
                gearModelDataPinion.gearData3D.CenterDistance = 0d;
            }

            // Adding the pinion only after all its fields are filled keeps it at index 0 of the
            // list.
            gearModelDataPinion.gearData3D.CorrectedOffsetY = profileRotationAngle.PinionCorrectedOffsetY;

            setGearModelData.Add(gearModelDataPinion);
            
            // The gear model mirrors the pinion mapping but uses the gear contours, arcs, angle,
            // depth, tooth count and diameters.
            GearModelData gearModelDataGear = new GearModelData();

            gearModelDataGear.gearData2D.GeometryFirstMode.FirstCurveContour = new Contour
            {
                Points = MapArray(outParameters.GearEvolventa1)
            };

            gearModelDataGear.gearData2D.GeometryFirstMode.SecondCurveContour = new Contour
            {
                Points = MapArray(outParameters.GearThrohoid1)
            };

            gearModelDataGear.gearData2D.GeometryFirstMode.ThirdCurveContour = new Contour
            {
                Points = MapArray(outParameters.GearThrohoid2)
            };

            gearModelDataGear.gearData2D.GeometryFirstMode.FourthCurveContour = new Contour
            {
                Points = MapArray(outParameters.GearEvolventa2)
            };

            gearModelDataGear.gearData2D.GeometryFirstMode.TopArc =
                MapArc(outParameters.GearTopArc);

            gearModelDataGear.gearData2D.GeometryFirstMode.BottomArc =
                MapArc(outParameters.GearBottomArc);

            gearModelDataGear.gearData3D.EndAngle = (profileRotationAngle.GearAngle / KoefPi);
            gearModelDataGear.gearData3D.Height = typeModelData.WorkGearDepth;

            if (Data.BuildVersion == CylindricalBuildVersion.Version2 && Data.ChevronInput.HasChevron)
            {
                gearModelDataGear.gearData3D.Height = typeModelData.WorkGearDepth / 2;
            }

            gearModelDataGear.gearData2D.GeometryFirstMode.SegmentArrayCount = ((int)typeModelData.GearTeethNumber);

            gearModelDataGear.gearData2D.GearDiameters.BasicDiameter = diameters.GearBasicDiameter;
            gearModelDataGear.gearData2D.GearDiameters.PitchDiameter = diameters.GearPitchDiameter;
            gearModelDataGear.gearData2D.GearDiameters.WorkingDiameter = gearingBorders.GearWorkingDiameter;
            gearModelDataGear.gearData2D.GearDiameters.TipDiameter = externalInternalDiameters.Da2;
            gearModelDataGear.gearData2D.GearDiameters.BottomDiameter = externalInternalDiameters.Df2;

            // The gear's 2D contour is centered at (0, central distance), above the origin along
            // Y.
            gearModelDataGear.gearData2D.ContourCenterPoint = new Point(0, gearingBorders.CentralDistance);

            // The gear object is already in the list; the assignments below still reach it because
            // the list holds the same reference.
            setGearModelData.Add(gearModelDataGear);
            
            // Together with the pinion branch: TwoShafts leaves both center distances at 0, Gear
            // binding puts the distance on the pinion, and any other binding puts it on the gear.
            if (profileRotationAngle.TypeBinding == TypeBinding.TwoShafts ||
                profileRotationAngle.TypeBinding == TypeBinding.Gear)
            {

                gearModelDataGear.gearData3D.CenterDistance = 0d;
            }
            else
            {
                gearModelDataGear.gearData3D.CenterDistance = gearingBorders.CentralDistance;
            }

            gearModelDataGear.gearData2D.GearRatio = gearingParameter.Ratio;
            // Set from the module alone: a module of 2 gives a radius of 6.
            gearModelDataGear.gearData2D.GeometryFirstMode.InnerGearRadius = 3 * estimatedParameters.Module;
            gearModelDataGear.gearData3D.CorrectedOffsetY = profileRotationAngle.GearCorrectedOffsetY;

            //поворот углов и выпуклости в сторону впадины
            double coordinatesCorrection = GearTeethPositionCorrectionByToothCavity.CalculateHalfAnglePhi2(Data.Type,
                gearingBorders.GearWorkingDiameter, isoSizeDeviationsControl.IsoGeometricalBacklashForAllStandard.BacklashJbn,
                isoSizeDeviationsControl.IsoGeometricalBacklashForAllStandard.BacklashJwt) / KoefPi;


            // The two build versions use the cavity correction in opposite ways. Version2
            // subtracts it only when CenterGearTeethByToothCavity is set. Version1 adds the 3D Y
            // rotation and adds the correction only when that flag is not set. Example:
            // GearCorrectedRotationAngle 0.1 rad ≈ 5.73° and a correction of 1.2° give 4.53° in
            // Version2 with centering. For a build version that is neither, this method does not
            // set the angle.
            if (Data.BuildVersion == CylindricalBuildVersion.Version2)
            {
                if (Data.CenterGearTeethByToothCavity)
                {
                    gearModelDataGear.gearData3D.CorrectedRotationAngle = (profileRotationAngle.GearCorrectedRotationAngle / KoefPi) - coordinatesCorrection;
                }
                else
                {
                    gearModelDataGear.gearData3D.CorrectedRotationAngle = (profileRotationAngle.GearCorrectedRotationAngle / KoefPi);
                }
            }
            //выпуклости и углы в сторону зуба
            if (Data.BuildVersion == CylindricalBuildVersion.Version1)
            {
                gearModelDataGear.gearData3D.CorrectedRotationAngle = (profileRotationAngle.GearCorrectedRotationAngle / KoefPi);
                gearModelDataGear.gearData3D.CorrectedRotationAngle += geometricOutParametrs3D.GearTransformation.RotationAroundY;
                if (!Data.CenterGearTeethByToothCavity)
                {
                    gearModelDataGear.gearData3D.CorrectedRotationAngle += coordinatesCorrection;
                }
            }

            // The intersection list is always attached, and stays empty when the checks below
            // produce no entries.
            List<GearingIntersection> setGearingIntersection = new List<GearingIntersection>();
            gearData.GearingIntersections = setGearingIntersection;

            // Rows are read only when there is at least one check point and the number of point
            // rows equals the number of pinion angles, so the same index i is valid in both
            // arrays.
            if ((checkIntersections.CoordinateCheckPoint.Length > 0) && (checkIntersections.CoordinateCheckPoint.GetLength(0) == checkIntersections.IntersectionAnglePinion.Length))
            {
                for (int i = 0; i < checkIntersections.CoordinateCheckPoint.GetLength(0); i++)
                {
                    double intersectionPointX = checkIntersections.CoordinateCheckPoint[i, 0];
                    double intersectionPointY = checkIntersections.CoordinateCheckPoint[i, 1];

                    // A row with either coordinate exactly zero is skipped, for example (0, 4.2)
                    // is not added, so such rows never appear as intersections.
                    if ((intersectionPointX != 0) && (intersectionPointY != 0))
                    {
                        setGearingIntersection.Add(new GearingIntersection
                        {
                            PinionAngle = -checkIntersections.IntersectionAnglePinion[i] / KoefPi,
                            IntersectionPoint = new Point(intersectionPointX, intersectionPointY),
                        });
                    }
                }
            }

            // Plot data is produced when plots are requested or when offset optimisation is on;
            // otherwise AnalysisPlotData is not set by this method.
            if (CalcOptions.ComputePlots || OffsetOptimisation.ComputeOffset)
            {
                CalculateNonContactVariant calculatePlots = CalculateNonContactVariant.Calculate;

                AnalysisPlotData analysisPlotData = new AnalysisPlotData();

                AnalysisGraph contactStress = new AnalysisGraph();
                AnalysisGraph contactLineLength = new AnalysisGraph();

                List<Point> contactStressPoints = new List<Point>();
                List<Point> contactLineLengthPoints = new List<Point>();

                GraphPosition contactStressExtremum = new GraphPosition();

                AnalysisGraph bendingStress = new AnalysisGraph();
                List<Point> bendingStressPoints = new List<Point>();

                GraphPosition bendingStressExtremum = new GraphPosition();

                AnalysisGraph slipSpeed = new AnalysisGraph();
                List<Point> slipSpeedPoints = new List<Point>();

                AnalysisGraph slipSpeedCoefficients = new AnalysisGraph();
                List<Point> slipSpeedCoefficientsPoints = new List<Point>();

                // The graphs and point lists are attached before they are filled; because the
                // objects are shared by reference, points added later are visible through
                // gearData.
                gearData.AnalysisPlotData = analysisPlotData;
                analysisPlotData.ContactStress = contactStress;
                analysisPlotData.ContactLineLength = contactLineLength;

                contactStress.Points = contactStressPoints;
                analysisPlotData.ContactStressExtremum = contactStressExtremum;

                contactLineLength.Points = contactLineLengthPoints;

                analysisPlotData.BendingStress = bendingStress;
                bendingStress.Points = bendingStressPoints;

                analysisPlotData.BendingStressExtremum = bendingStressExtremum;

                analysisPlotData.SlipSpeed = slipSpeed;
                slipSpeed.Points = slipSpeedPoints;

                analysisPlotData.SlipSpeedCoefficients = slipSpeedCoefficients;
                slipSpeedCoefficients.Points = slipSpeedCoefficientsPoints;

                int analysisLenghtArray;

                if (outParameters.GeneralOverlap < 1 && calculatePlots == CalculateNonContactVariant.NotCalculate)
                {
                    analysisPlotData.MaximumBendingStress = 0;
                    analysisPlotData.MaximumContactStress = 0;
                }
                else
                {
                    // The row count of the selected side's contact stress array sets how many
                    // meshing positions are plotted. The bending, slipping and contact line arrays
                    // are indexed with the same i, so they must have at least as many rows.
                    if (Data.OperatingCharacteristics.AnalysisType == AnalysisType.Pinion)
                    {
                        analysisLenghtArray = strength.ConactStressPinion.GetLength(0);
                    }
                    else
                    {
                        analysisLenghtArray = strength.ConactStressGear.GetLength(0);
                    }

                    for (int i = 0; i < analysisLenghtArray; i++)
                    {

                        double contactStress1;
                        double contactStress2;

                        double bendingStress1;
                        double bendingStress2;

                        double slippingCoefficient1;
                        double slippingCoefficient2;

                        // Every 3D strength array is read as [position, component, end section].
                        // Components 0 and 1 become a point's X and Y, and the selected end
                        // section, cast to int, picks the third index.
                        if (Data.OperatingCharacteristics.AnalysisType == AnalysisType.Pinion)
                        {

                            contactStress1 = strength.ConactStressPinion[i, 0, (int)Data.OperatingCharacteristics.SelectedEndSection];
                            contactStress2 = strength.ConactStressPinion[i, 1, (int)Data.OperatingCharacteristics.SelectedEndSection];

                            bendingStress1 = strength.BendingStressPinion[i, 0, (int)Data.OperatingCharacteristics.SelectedEndSection];
                            bendingStress2 = strength.BendingStressPinion[i, 1, (int)Data.OperatingCharacteristics.SelectedEndSection];

                            slippingCoefficient1 = strength.SlippingCoefficientPinion[i, 0, (int)Data.OperatingCharacteristics.SelectedEndSection];
                            slippingCoefficient2 = strength.SlippingCoefficientPinion[i, 1, (int)Data.OperatingCharacteristics.SelectedEndSection];
                        }
                        else
                        {
                            contactStress1 = strength.ConactStressGear[i, 0, (int)Data.OperatingCharacteristics.SelectedEndSection];
                            contactStress2 = strength.ConactStressGear[i, 1, (int)Data.OperatingCharacteristics.SelectedEndSection];

                            bendingStress1 = strength.BendingStressGear[i, 0, (int)Data.OperatingCharacteristics.SelectedEndSection];
                            bendingStress2 = strength.BendingStressGear[i, 1, (int)Data.OperatingCharacteristics.SelectedEndSection];

                            slippingCoefficient1 = strength.SlippingCoefficientGear[i, 0, (int)Data.OperatingCharacteristics.SelectedEndSection];
                            slippingCoefficient2 = strength.SlippingCoefficientGear[i, 1, (int)Data.OperatingCharacteristics.SelectedEndSection];
                        }

                        // The contact line length array has no end-section index and is read the
                        // same way for both analysis sides.
                        double contactLineLength1 = strength.LengthContactLine[i, 0];
                        double contactLineLength2 = strength.LengthContactLine[i, 1];

                        double slippingVelocity1 = strength.SlippingVelocity[i, 0, (int)Data.OperatingCharacteristics.SelectedEndSection];
                        double slippingVelocity2 = strength.SlippingVelocity[i, 1, (int)Data.OperatingCharacteristics.SelectedEndSection];

                        contactStressPoints.Add(new Point(contactStress1, contactStress2));
                        contactLineLengthPoints.Add(new Point(contactLineLength1, contactLineLength2));
                        bendingStressPoints.Add(new Point(bendingStress1, bendingStress2));
                        slipSpeedPoints.Add(new Point(slippingVelocity1, slippingVelocity2));
                        slipSpeedCoefficientsPoints.Add(new Point(slippingCoefficient1, slippingCoefficient2));

                    }

                    // In the Max arrays, index 1 holds the maximum value and indices 2 and 3 hold
                    // the meshing position and end section, which are cast to int and so
                    // truncated. The extremum point itself comes from row 0 of the matching
                    // Extremum array at the selected end section.
                    if (Data.OperatingCharacteristics.AnalysisType == AnalysisType.Pinion)
                    {
                        Point contactStressXy = new Point(strength.ExtremumConactStressPinion[0, 0, (int)Data.OperatingCharacteristics.SelectedEndSection], strength.ExtremumConactStressPinion[0, 1, (int)Data.OperatingCharacteristics.SelectedEndSection]);

                        contactStress.Extremum = contactStressXy;
                        contactStressExtremum.GearingPosition = ((int)strength.MaxExtremumConactStressPinion[2]);
                        contactStressExtremum.EndSection = ((int)strength.MaxExtremumConactStressPinion[3]);
                        analysisPlotData.MaximumContactStress = strength.MaxExtremumConactStressPinion[1];

                        Point bendingStressXy = new Point(strength.ExtremumBendingStressPinion[0, 0, (int)Data.OperatingCharacteristics.SelectedEndSection], strength.ExtremumBendingStressPinion[0, 1, (int)Data.OperatingCharacteristics.SelectedEndSection]);

                        bendingStress.Extremum = bendingStressXy;
                        bendingStressExtremum.GearingPosition = ((int)strength.MaxExtremumBendingStressPinion[2]);
                        bendingStressExtremum.EndSection = ((int)strength.MaxExtremumBendingStressPinion[3]);
                        analysisPlotData.MaximumBendingStress = strength.MaxExtremumBendingStressPinion[1];

                        Point slippingCoefficientXy = new Point(strength.ExtremumSlippingCoefficientPinion[0, 0, (int)Data.OperatingCharacteristics.SelectedEndSection], strength.ExtremumSlippingCoefficientPinion[0, 1, (int)Data.OperatingCharacteristics.SelectedEndSection]);

                        slipSpeedCoefficients.Extremum = slippingCoefficientXy;
                    }
                    else
                    {
                        Point contactStressXy = new Point(strength.ExtremumConactStressGear[0, 0, (int)Data.OperatingCharacteristics.SelectedEndSection], strength.ExtremumConactStressGear[0, 1, (int)Data.OperatingCharacteristics.SelectedEndSection]);

                        contactStress.Extremum = contactStressXy;
                        contactStressExtremum.GearingPosition = ((int)strength.MaxExtremumConactStressGear[2]);
                        contactStressExtremum.EndSection = ((int)strength.MaxExtremumConactStressGear[3]);
                        analysisPlotData.MaximumContactStress = strength.MaxExtremumConactStressGear[1];

                        Point bendingStressXy = new Point(strength.ExtremumBendingStressGear[0, 0, (int)Data.OperatingCharacteristics.SelectedEndSection], strength.ExtremumBendingStressGear[0, 1, (int)Data.OperatingCharacteristics.SelectedEndSection]);

                        bendingStress.Extremum = bendingStressXy;
                        bendingStressExtremum.GearingPosition = (int)strength.MaxExtremumBendingStressGear[2];
                        bendingStressExtremum.EndSection = (int)strength.MaxExtremumBendingStressGear[3];
                        analysisPlotData.MaximumBendingStress = strength.MaxExtremumBendingStressGear[1];

                        Point slippingcoefficientXy = new Point(strength.ExtremumSlippingCoefficientGear[0, 0, (int)Data.OperatingCharacteristics.SelectedEndSection], strength.ExtremumSlippingCoefficientGear[0, 1, (int)Data.OperatingCharacteristics.SelectedEndSection]);

                        slipSpeedCoefficients.Extremum = slippingcoefficientXy;
                    }

                    // The contact line and slipping velocity extremums do not depend on the
                    // analysis side, so they are read once after the branch.
                    Point contactLineLengthXy = new Point(strength.ExtremumContactLine[0, 0], strength.ExtremumContactLine[0, 1]);

                    contactLineLength.Extremum = contactLineLengthXy;

                    Point slippingVelocityXy = new Point(strength.ExtremumSlippingVelocity[0, 0, (int)Data.OperatingCharacteristics.SelectedEndSection], strength.ExtremumSlippingVelocity[0, 1, (int)Data.OperatingCharacteristics.SelectedEndSection]);

                    slipSpeed.Extremum = slippingVelocityXy;
                }

                // Meshing info is filled whenever plot data is produced. Its count comes from the
                // rows of ХDataArray, and both coordinate arrays are indexed with the same i and
                // component 0.
                List<GearingInfo> setGearingInfo = new List<GearingInfo>();
                analysisPlotData.GearingInfo = setGearingInfo;
                
                for (int i = 0; i < this.strength.ХDataArray.GetLength(0); i++)
                {

                    double xCoordinates = strength.XCoordinateGearingPoint[i, 0, (int)Data.OperatingCharacteristics.SelectedEndSection];

                    double yCoordinates = strength.YCoordinateGearingPoint[i, 0, (int)Data.OperatingCharacteristics.SelectedEndSection];

                    setGearingInfo.Add(new GearingInfo
                    {
                        PinionRotation = (- strength.ХDataArray[i, 0, (int)Data.OperatingCharacteristics.SelectedEndSection] ) / KoefPi,
                        ContactPoint = new Point(xCoordinates, yCoordinates)
                    });
                }
            }


            // Coefficients are copied straight from the output parameters: transverse and total
            // overlap, and the relative tooth top thickness of each member.
            GearingCoefficients gearingCoefficients = new GearingCoefficients
            {
                TransverseGearingCoefficient = outParameters.SectionOverlap,
                GeneralGearingCoefficient = outParameters.GeneralOverlap,
                PinionTopThicknessCoefficient = outParameters.PinionTopThicknessCoefficient,
                GearTopThicknessCoefficient = outParameters.GearTopThicknessCoefficient
            };
            gearData.GearingCoefficients = gearingCoefficients;

            GearingLine gearingLine = new GearingLine();

            gearData.GearingLine = gearingLine;

            // The line of action runs from row 0 of FirstPoint to row 0 of SecondPoint, with
            // column 0 as X and column 1 as Y.
            Point start = new Point(gearingBorders.FirstPoint[0, 0],
                gearingBorders.FirstPoint[0, 1]);
            Point end = new Point(gearingBorders.SecondPoint[0, 0],
                gearingBorders.SecondPoint[0, 1]);

            gearingLine.Start = start;
            gearingLine.End = end;

            // These checks run in sequence with no else, so when several flags are set the last
            // matching one wins. For example, InvalidChamfer together with InvalidInputParameters
            // yields InvalidMainInputParameters. Both tool flags map to the same InvalidTool
            // message.
            if (parametersDiagnostic.LimitInternalDiameterDa)
            {
                gearData.ResultMessage = ResultMessage.DiameterCorrected;
            }

            if (parametersDiagnostic.InvalidChamfer)
            {
                gearData.ResultMessage = ResultMessage.InvalidChamfer;
            }

            if (parametersDiagnostic.InvalidDaPinion)
            {
                gearData.ResultMessage = ResultMessage.InvalidDaPinion;
            }

            if (parametersDiagnostic.InvalidDaGear)
            {
                gearData.ResultMessage = ResultMessage.InvalidDaGear;
            }

            if (parametersDiagnostic.LimitTopThickness)
            {
                gearData.ResultMessage = ResultMessage.InvalidToothPointing;
            }

            if (parametersDiagnostic.LimitBotoomThickness)
            {
                gearData.ResultMessage = ResultMessage.InvalidToolShift;
            }

            if (parametersDiagnostic.InvalidToolPinion)
            {
                gearData.ResultMessage = ResultMessage.InvalidTool;
            }

            if (parametersDiagnostic.InvalidToolGear)
            {
                gearData.ResultMessage = ResultMessage.InvalidTool;
            }

            if (parametersDiagnostic.InvalidInputParameters)
            {
                gearData.ResultMessage = ResultMessage.InvalidMainInputParameters;
            }

            if (parametersDiagnostic.InternalGearingOuterIntersections)
            {
                gearData.ResultMessage = ResultMessage.InternalGearingOuterIntersections;
            }

            // OK is chosen only when none of the ten flags checked above is set; together with
            // those checks, every outcome assigns a ResultMessage.
            if (!parametersDiagnostic.LimitTopThickness &&
                !parametersDiagnostic.LimitInternalDiameterDa &&
                !parametersDiagnostic.InvalidToolPinion &&
                !parametersDiagnostic.InvalidToolGear &&
                !parametersDiagnostic.LimitBotoomThickness && !parametersDiagnostic.InvalidDaPinion &&
                !parametersDiagnostic.InvalidDaGear && !parametersDiagnostic.InvalidChamfer &&
                !parametersDiagnostic.InvalidInputParameters &&
                !parametersDiagnostic.InternalGearingOuterIntersections)
            {
                gearData.ResultMessage = ResultMessage.OK;
            }

            return gearData;
        }

        /// <summary>
        /// Needs at least three rows with two columns; rows 0, 1 and 2 become the start, middle and
        /// end points, and any further rows are ignored.
        /// </summary>
        private CircleArcData MapArc(double[,] arc)
        {
            return new CircleArcData
            {
                StartPoint = new Point(arc[0, 0], arc[0, 1]),
                MiddlePoint = new Point(arc[1, 0], arc[1, 1]),
                EndPoint = new Point(arc[2, 0], arc[2, 1])
            };
        }

        /// <summary>
        /// Each row becomes one point, with column 0 as X and column 1 as Y, kept in row order.
        /// Columns past 1 are ignored, and an array with zero rows gives an empty list.
        /// </summary>
        private static List<Point> MapArray(double[,] paramArray)
        {
            List<Point> contourPoints = new List<Point>();

            for (int i = 0; i < paramArray.GetLength(0); i++)
            {
                contourPoints.Add(new Point(paramArray[i, 0], paramArray[i, 1]));
            }

            return contourPoints;
        }

        /// <summary>
        /// Receives the dialog data and the degree-to-radian factor, so angles entered in degrees
        /// can be converted inside the stage.
        /// </summary>
        private EstimatedParameters CalculateEstimatedParameters()
        {
            EstimatedParametersCalculation calculation = new EstimatedParametersCalculation();
            return calculation.Calculate(Data, KoefPi);
        }

        private TypeModelData CalculateTypeModelData(EstimatedParameters estimatedParameters)
        {
            // The second-calculation flag is set through the initializer before Calculate runs, so
            // the stage sees it during the calculation.
            TypeModelDataCalculation modelData = new TypeModelDataCalculation{ IsSecondCalculation = _isSecondCalculation};
            
            return modelData.Calculate(Data, this.OffsetOptimisation, estimatedParameters, _middleToleranceRanges);
        }

        /// <summary>
        /// Builds pitch and base diameters for both members from the selected geometric standard.
        /// If the standard is neither Gost nor DinIso, the returned Diameters keeps its default
        /// values.
        /// </summary>
        private Diameters CalculateDiameters(EstimatedParameters estimatedParameters, TypeModelData typeModelData)
        {
            Diameters diam = new Diameters();

            if (Data.GeometricCalculationStandard == GeometricCalculationStandard.Gost)
            {
                // Pitch diameter is module × teeth / cos(helix angle in radians); for example
                // module 2, 20 teeth and a 0 angle give 40.
                diam.PinionPitchDiameter = estimatedParameters.Module * typeModelData.PinionTeethNumber / Math.Cos(estimatedParameters.RadToothLeaningAngle);
                // The base diameter scales the pitch diameter by the cosine of the estimated
                // TanPressureAngle value.
                diam.PinionBasicDiameter = diam.PinionPitchDiameter * Math.Cos(estimatedParameters.TanPressureAngle);

                diam.GearPitchDiameter = estimatedParameters.Module * typeModelData.GearTeethNumber / Math.Cos(estimatedParameters.RadToothLeaningAngle);
                diam.GearBasicDiameter = diam.GearPitchDiameter * Math.Cos(estimatedParameters.TanPressureAngle);
            }
            else if (Data.GeometricCalculationStandard == GeometricCalculationStandard.DinIso)
            {
                // DinIso computes reference and base diameters with the shared
                // EstimatedDiametersDinIso helpers, passing each member's tooth count.
                diam.PinionPitchDiameter = EstimatedDiametersDinIso.ReferenceDiameter(estimatedParameters, typeModelData.PinionTeethNumber);
                diam.PinionBasicDiameter = EstimatedDiametersDinIso.BasicDiameter(estimatedParameters, typeModelData.PinionTeethNumber);

                diam.GearPitchDiameter = EstimatedDiametersDinIso.ReferenceDiameter(estimatedParameters, typeModelData.GearTeethNumber);
                diam.GearBasicDiameter = EstimatedDiametersDinIso.BasicDiameter(estimatedParameters, typeModelData.GearTeethNumber);
            }

            return diam;
        }
    }
}
