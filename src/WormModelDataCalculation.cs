/*
 * Computes the full geometry of a worm and worm wheel pair from the input held in Data. When
 * asked, it also builds the point sections for both bodies and their placement in an assembly. All
 * work runs in the private constructor, which CalculationWormGearData calls before MapParameters
 * turns the readonly results into a WormGearData. On the GOST 19650 path, a GOST worm model, its
 * meshing parameters and a tool rack are built first, and the model is then rebuilt from the tool.
 * Each geometry set then flows from model data to basic dimensions, to axial profile coefficients,
 * to standard geometrical parameters, and optionally on to the section generator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelroLia.Gears.Plugin.Worm;
using SelroLia.Drawing;
using Point3D = SelroLia.Model.Model3D.Geometry.Point3D;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Holds the state of one calculation. Every result field is readonly and set once in the
    /// constructor, so each input needs a new instance. Outside code reaches the class only through
    /// the static CalculationWormGearData, which discards the instance after mapping its results.
    /// </summary>
    internal class WormModelDataCalculation
    {
        #region Насчтойка вычислителя

        /// <summary>
        /// Degree-to-radian factor. Degree inputs are multiplied by it before Math.Tan or Math.Cos.
        /// Radian results are divided by it to fill the AngleInDg fields and the assembly
        /// rotations, which is why plain 180 can be added to those rotations further down.
        /// </summary>
        private const double KoefPi = 0.017453292519943295;

        /// <summary>
        /// Used in two places. It is passed instead of a tip clearance when the wheel body contour
        /// for the sections is computed. Each wheel section's middle boundary seed also starts this
        /// far inside the worm tool cutting radius, so the middle seed always lies just below the
        /// top seed.
        /// </summary>
        private const double TrochoidMimumSize = 0.01;

        /// <summary>
        /// Single input for the whole calculation. The constructor replaces this empty object with
        /// the pair's Input, and every calculation method reads it directly instead of taking it as
        /// a parameter. Changing it after construction has no effect, because all results are
        /// already computed.
        /// </summary>
        private WormGearInput Data { get; set; } = new WormGearInput();

        /// <summary>
        /// Pair passed by the caller; its Input becomes Data.
        /// </summary>
        private readonly WormGearPair _wormGear;

        private readonly SelroLia.Model.Document _document;

        /// <summary>
        /// Runs every stage in a fixed order, because each later stage reads fields filled by an
        /// earlier one. buildFragments decides whether the zero-offset models and all section
        /// geometry are produced. additionalCalculation only affects the section generator, so it
        /// matters only when fragments are built.
        /// </summary>
        private WormModelDataCalculation(WormGearPair wormGear, WormBindingGeometry.Info bindingInfo, SelroLia.Model.Document document,
            WormNormalToothThicknessDeviations thicknessDeviations,
            ToleranceCalcType toleranceCalcType, WormAdditionalCalculation additionalCalculation, bool buildFragments)
        {
            // _assemblyInfo must be set before any geometry call, because
            // CalculationWormStandardGeometricalParameters reads it to decide on the calculated
            // worm chamfer.
            _wormGear = wormGear;
            _assemblyInfo = bindingInfo;
            _document = document;

            // From here on, every method reads the pair's input through Data.
            Data = wormGear.Input;

            // A null argument becomes an empty deviations object. This lets
            // CalculationWormTypeModelData read the Upper, Middle and Lower deviations without
            // null checks, whatever tolerance case is chosen.
            _thicknessNormalDeviations = thicknessDeviations ?? new WormNormalToothThicknessDeviations();

            // Each model field starts as an empty object. The non-GOST path skips the block below,
            // but it still passes these GOST arguments into the ISO-style calculation, where they
            // are read only on the GOST branch.
            wormTypeModelData = new WormTypeModelData();
            wormTypeModelDataGost = new WormTypeModelDataGost();
            calculationParametersGost = new CalculationParametersGost();
            wormTypeModelDataGostTool = new WormTypeModelDataGost();
            calculationParametersGostTool = new CalculationParametersGost();
            paramForWheelGeneration = new WormModelDataAndGeometryParameters();

            // The GOST chain has a fixed order. The worm model is built from the input, its
            // meshing parameters from that model, and the tool rack from both. A second model and
            // parameter set are then built from the tool rack values, giving a tool-based version
            // of the worm.
            if (Data.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650)
            {
                // byTool is false, so this pass takes the module, diameter quotient, rack
                // coefficients and teeth numbers from the input alone.
                wormTypeModelDataGost = CalculationWormTypeModelDataGost(false, toolparametersGost);
                // The general model passed here is still the empty object from above;
                // CalculationParamGost reads only its DeviationsParam.
                calculationParametersGost = CalculationParamGost(wormTypeModelData, wormTypeModelDataGost);
                // Tool rack defaults are derived from the input-based GOST model and its lead
                // angle. The user may override each value separately through Data.ToolInput.
                toolparametersGost = CalcToolBasicRackGostParam(wormTypeModelDataGost, calculationParametersGost);
                // Second pass with byTool true. The module, diameter quotient, depth coefficients,
                // curvature radius and worm thread count are replaced by the tool rack values,
                // while the wheel teeth and centre distance still come from the input.
                wormTypeModelDataGostTool = CalculationWormTypeModelDataGost(true, toolparametersGost);
                // Meshing parameters for the tool-based model. They feed only the wheel-generation
                // set and the GOST zero-offset wheel set.
                calculationParametersGostTool = CalculationParamGost(wormTypeModelData, wormTypeModelDataGostTool);
            }

            // Main model for the pair with the real profile shift and centre distance. On the GOST
            // path its ISO-style values are overwritten with the input-based GOST model and
            // parameters, not the tool-based ones.
            wormTypeModelData = CalculationWormTypeModelData(false, 0, wormTypeModelDataGost, calculationParametersGost,
                toolparametersGost, _thicknessNormalDeviations,
                toleranceCalcType);

            // Runs the whole chain again (model, dimensions, profiles, geometry) with the same
            // arguments and keeps only the geometry. These values are reported to the user,
            // checked in MapParameters and used for the worm section points.
            wormStandardGeometricalParameters = WormStandardGeometricalCalc(false, 0, wormTypeModelDataGost,
                calculationParametersGost, toolparametersGost, toleranceCalcType).GeometryParameters;

            // For DIN 3975 and the user standard, the wheel is generated from the same model and
            // geometry as the reported ones, so no extra calculation is needed.
            if (Data.GeometryInput.WormCalcStandard == WormCalcStandard.Din3975 ||
                Data.GeometryInput.WormCalcStandard == WormCalcStandard.User)
            {
                paramForWheelGeneration.ModelData = wormTypeModelData;
                paramForWheelGeneration.GeometryParameters = wormStandardGeometricalParameters;
            }

            // For GOST the wheel is generated from the tool-based model and parameters. Its teeth
            // are therefore shaped by the cutting tool's module, diameter quotient and thread
            // count rather than by the worm's.
            if (Data.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650)
            {
                paramForWheelGeneration = WormStandardGeometricalCalc(false, 0, wormTypeModelDataGostTool,
                    calculationParametersGostTool, toolparametersGost,
                    toleranceCalcType);
            }

            // Accuracy grades depend only on Data.AccuracyInput. They are computed whatever the
            // standard and whether or not fragments are built.
            accuracyGradesGost = WormAccuracyGradesGostCalc();

            // Both zero-offset sets stay as these empty objects when fragments are not built or
            // the wheel shift is zero. The section generator then receives them as they are.
            paramZerolOffsetWorm = new WormModelDataAndGeometryParameters();
            paramZerolOffsetWheel = new WormModelDataAndGeometryParameters();

            // Without fragments the constructor stops here and wormOutParameters keeps its default
            // value. MapParameters receives the same flag and skips the checks that read it.
            if (buildFragments)
            {
                // Zero-offset sets are needed only for a shifted wheel. byZerolOffset true forces
                // the shift to zero while keeping the centre distance from the main calculation,
                // so the shifted and unshifted geometry can be compared.
                if (wormTypeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2 != 0)
                {
                    // The worm's zero-offset set always uses the input-based GOST model and
                    // parameters, even on the GOST path.
                    paramZerolOffsetWorm = WormStandardGeometricalCalc(true, wormTypeModelData.BaiscRelative.CentreDistance_a,
                         wormTypeModelDataGost, calculationParametersGost,
                        toolparametersGost, toleranceCalcType);

                    // For DIN and user standards the wheel's zero-offset set is computed exactly
                    // like the worm's.
                    if (Data.GeometryInput.WormCalcStandard == WormCalcStandard.Din3975 ||
                        Data.GeometryInput.WormCalcStandard == WormCalcStandard.User)
                    {
                        paramZerolOffsetWheel = WormStandardGeometricalCalc(true, wormTypeModelData.BaiscRelative.CentreDistance_a,
                             wormTypeModelDataGost, calculationParametersGost, 
                            toolparametersGost, toleranceCalcType);
                    }

                    // On the GOST path the wheel's zero-offset set uses the tool-based model,
                    // matching paramForWheelGeneration, so both wheel sets describe the same tool.
                    if (Data.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650)
                    {
                        paramZerolOffsetWheel = WormStandardGeometricalCalc(true, wormTypeModelData.BaiscRelative.CentreDistance_a,
                             wormTypeModelDataGostTool, calculationParametersGostTool, 
                            toolparametersGost, toleranceCalcType);
                    }
                }


                // Builds the worm axial section, the wheel transverse sections, the body contours
                // and the assembly placement from all the sets above. Besides its arguments, the
                // method also reads _assemblyInfo and Data.
                wormOutParameters = CalculationWormOutParameters(wormTypeModelData, wormStandardGeometricalParameters,
                    paramZerolOffsetWorm, paramZerolOffsetWheel,
                    paramForWheelGeneration, additionalCalculation);
            }
        }

        #endregion

        #region Входные данные

        /// <summary>
        /// Main ISO-style model with the real profile shift. MapParameters copies it into the
        /// result, and it drives the worm section and the profile type checks in the section
        /// generator.
        /// </summary>
        private readonly WormTypeModelData wormTypeModelData;

        /// <summary>
        /// Geometry reported to the user. MapParameters adds degree copies of its angles and reads
        /// its Check flags.
        /// </summary>
        private readonly WormStandardGeometricalParameters wormStandardGeometricalParameters;

        /// <summary>
        /// Worm geometry at zero wheel shift and the main centre distance. It is the reference
        /// against which shifted thicknesses are recomputed.
        /// </summary>
        private readonly WormModelDataAndGeometryParameters paramZerolOffsetWorm;

        /// <summary>
        /// Wheel counterpart of the zero-offset set, built from the same model family as
        /// paramForWheelGeneration.
        /// </summary>
        private readonly WormModelDataAndGeometryParameters paramZerolOffsetWheel;

        /// <summary>
        /// Model and geometry used to generate the wheel sections: the main ones for DIN and user
        /// standards, the tool-based ones for GOST.
        /// </summary>
        private readonly WormModelDataAndGeometryParameters paramForWheelGeneration;

        /// <summary>
        /// Input-based GOST worm model. It stays empty on other standards.
        /// </summary>
        private readonly WormTypeModelDataGost wormTypeModelDataGost;

        private readonly CalculationParametersGost calculationParametersGost;

        /// <summary>
        /// GOST worm model rebuilt from the tool rack values; its parameters are in
        /// calculationParametersGostTool.
        /// </summary>
        private readonly WormTypeModelDataGost wormTypeModelDataGostTool;

        private readonly CalculationParametersGost calculationParametersGostTool;

        /// <summary>
        /// GOST tool rack, assigned only on the GOST path.
        /// </summary>
        private readonly WormStandardGeometricalParameters.ToolBasicRackGostParam toolparametersGost;

        /// <summary>
        /// Sections, contours and placement, set only when buildFragments is true.
        /// </summary>
        private readonly WormOutParameters wormOutParameters;

        /// <summary>
        /// Binding geometry from the caller. It may be null, in which case the wheel is simply
        /// moved along Z by the centre distance and no calculated chamfer is produced.
        /// </summary>
        private readonly WormBindingGeometry.Info _assemblyInfo;

        /// <summary>
        /// Thickness deviations shared by every model this instance builds; never null after the
        /// constructor.
        /// </summary>
        private readonly WormNormalToothThicknessDeviations _thicknessNormalDeviations;

        /// <summary>
        /// GOST accuracy grades and their optional ranges.
        /// </summary>
        private readonly WormStandardAccuracyNumbersGost accuracyGradesGost;

        #endregion
        #region Расчёт гитары червяка и колеса на основе червячной гитары

        /// <summary>
        /// Entry point. One instance is built per call. The same buildFragments value must reach
        /// both the constructor and MapParameters, so that the section checks run only when
        /// sections exist.
        /// </summary>
        public static WormGearData CalculationWormGearData(WormGearPair wormGear,
            WormBindingGeometry.Info bindingInfo, SelroLia.Model.Document document,
            WormNormalToothThicknessDeviations thicknessDeviations,
            ToleranceCalcType toleranceCalcType, WormAdditionalCalculation additionalCalculation, bool buildFragments)
        {
            var worm = new WormModelDataCalculation(wormGear, bindingInfo, document, thicknessDeviations, toleranceCalcType, additionalCalculation, buildFragments);

            return worm.MapParameters(buildFragments);
        }

        /// <summary>
        /// Расчёт геометрических параметров и профилей и вычисления для изготовления червячного колеса червяка
        /// </summary>
        /// <param name="byZerolOffset">true - расчет при режущем инструменте с нулевым смещением</param>
        /// <param name="centerDistanceByFirstCalculation">Межосевое расстояние при первом расчёте</param>
        /// <param name="typeModelDataGost">Червяк Гост</param>
        /// <param name="calcParamGost">Титул параметров червяка Гост</param>
        /// <param name="toolParamGost">Параметры инструмента Гост</param>
        /// <param name="toleranceCalcType">Тип расчета толщины</param>
        /// <returns></returns>
        private WormModelDataAndGeometryParameters WormStandardGeometricalCalc(bool byZerolOffset,
            double centerDistanceByFirstCalculation, WormTypeModelDataGost typeModelDataGost, CalculationParametersGost calcParamGost,
            WormStandardGeometricalParameters.ToolBasicRackGostParam toolParamGost,
            ToleranceCalcType toleranceCalcType)
        {
            // Runs the four stages in order: model, basic dimensions, axial profile coefficients
            // and standard geometry. Each stage reads the previous one's output, so the order
            // cannot change.
            var parameters = new WormModelDataAndGeometryParameters();

            // Uses the instance's thickness deviations rather than a parameter, so every set built
            // by one instance applies the same deviations.
            var typeModelData = CalculationWormTypeModelData(byZerolOffset, centerDistanceByFirstCalculation,typeModelDataGost, 
                calcParamGost, toolParamGost,
                _thicknessNormalDeviations, toleranceCalcType);

            // The GOST arguments matter only when the standard is GOST; on other paths they are
            // the empty objects from the constructor.
            var basicDimensions = CalculationWormWheelBasicDimensions(typeModelData, typeModelDataGost, calcParamGost);

            var profilesParam = CalculationWormProfilesParam(typeModelData, basicDimensions);

            // Also computes the calculated worm chamfer and the validity flags that MapParameters
            // turns into error codes.
            var geomParam = CalculationWormStandardGeometricalParameters(typeModelData, basicDimensions, profilesParam);

            parameters.ModelData = typeModelData;
            parameters.GeometryParameters = geomParam;

            return parameters;
        }

        /// <summary>
        /// Builds the result from the computed fields, adds degree copies of the angles and folds
        /// the check flags into ErrorCodes.
        /// </summary>
        private WormGearData MapParameters(bool buildFragments)
        {
            // The result carries the objects held in the fields; the degree values below are
            // written through data.WormStandardGeometricalParameters.
            var data = new WormGearData
            {
                WormOutParameters = wormOutParameters,
                WormStandardGeometricalParameters = wormStandardGeometricalParameters,
                WormTypeModelData = wormTypeModelData,
                AccuracyGradesGost = accuracyGradesGost,
            };

            #region Формирование углов в градусах

            // формирование углов в градусах    
            data.WormStandardGeometricalParameters.AngleInDg.BaseLeadAngleForIProfile_gammab1 =
                wormStandardGeometricalParameters.Angle.BaseLeadAngleForIProfile_gammab1 / KoefPi;
            // Each radian angle is divided by KoefPi. For example, 0.349 rad becomes about 20
            // degrees and 0.1974 rad about 11.31 degrees.
            data.WormStandardGeometricalParameters.AngleInDg.NormalPressureAngle_alfan =
                wormStandardGeometricalParameters.Angle.NormalPressureAngle_alfan / KoefPi;
            data.WormStandardGeometricalParameters.AngleInDg.TransversePressureAngle_alfat =
                wormStandardGeometricalParameters.Angle.TransversePressureAngle_alfat / KoefPi;
            data.WormStandardGeometricalParameters.AngleInDg.ReferenceHelixAngle_betam1 =
                wormStandardGeometricalParameters.Angle.ReferenceHelixAngle_betam1 / KoefPi;
            data.WormStandardGeometricalParameters.AngleInDg.ReferenceLeadAngle_gammam1 =
                wormStandardGeometricalParameters.Angle.ReferenceLeadAngle_gammam1 / KoefPi;
            // The tool angles come from the model's Tool values, so on the GOST path they show the
            // GOST normal and axial pressure angles.
            data.WormStandardGeometricalParameters.AngleInDg.ToolNormalPressureAngle_alfa0n =
                wormStandardGeometricalParameters.Tool.ToolNormalPressureAngle_alfa0n / KoefPi;
            data.WormStandardGeometricalParameters.AngleInDg.ToolTransversePressureAngle_alfa0t =
                wormStandardGeometricalParameters.Tool.ToolTransversePressureAngle_alfa0t / KoefPi;
            // ToolGost is filled only on the GOST path, so on other paths this reads whatever its
            // default holds.
            data.WormStandardGeometricalParameters.AngleInDg.ReferenceLeadAngle_gamma0 =
                wormStandardGeometricalParameters.ToolGost.ReferenceLeadAngle_gamma0 / KoefPi;

            #endregion

            #region Проверка геометрических параметров

            // проверка геометрических параметров
            var param = data.WormStandardGeometricalParameters.Check;

            // Flags are ORed into ErrorCodes, so several problems can be reported at once and none
            // hides another.
            if (!param.ChamferAndRg2AndDe2IsCorrect)
            {
                data.CheckParameters.ErrorCodes |= WormErrorCode.ChamferAndRg2AndDe2;
            }

            if (!param.GeneralParametersIsCorrect)
            {
                data.CheckParameters.ErrorCodes |= WormErrorCode.General;
            }

            if (!param.WormCalculationChamferIsCorrect)
            {
                data.CheckParameters.ErrorCodes |= WormErrorCode.CalculationChamfer;
            }

            // Section checks apply only when sections were built. Without fragments,
            // WormOutParameters in the result is the field's default.
            if (buildFragments)
            {
                if (!data.WormOutParameters.SectionNumberIsCorrect)
                {
                    data.CheckParameters.ErrorCodes |= WormErrorCode.SectionNumber;
                }

                if (!data.WormOutParameters.SectionLineIsCorrect)
                {
                    data.CheckParameters.ErrorCodes |= WormErrorCode.SectionLine;
                }
            }

            #endregion

            return data;
        }

        #endregion

        #region Расчёт параметров червячной пары ISO 1122-1, 1121-2

        /// <summary>
        /// Начальный расчёт червячной пары - данные, которые записываются в Гитару Червяка и Колеса
        /// </summary>
        /// <param name="byZerolOffset">true - расчет для колеса создается относительно образующей (не смещается внутрь) </param>
        /// <param name="centerDistanceByFirstCalculation">Межосевое расстояние при первом расчёте</param>
        /// <param name="typeModelDataGost">Червяк Гост</param>
        /// <param name="paramGost">Титул параметров червяка Гост</param>
        /// <param name="toolGost">Параметры инструмента Гост</param>
        /// <param name="thicknessDeviations">Нормали и эффективные обозначения координат зоны отклонения расчётной толщины зуба в нормальном сечении</param>
        /// <param name="toleranceCalcType">Тип расчета толщины</param>
        /// <returns></returns>
        private WormTypeModelData CalculationWormTypeModelData(bool byZerolOffset,
            double centerDistanceByFirstCalculation, 
            WormTypeModelDataGost typeModelDataGost, 
            CalculationParametersGost paramGost,
            WormStandardGeometricalParameters.ToolBasicRackGostParam toolGost,
            WormNormalToothThicknessDeviations thicknessDeviations,
            ToleranceCalcType toleranceCalcType)
        {
            #region Тип калькулятора

            // Builds the ISO-style model in four steps. First the input is copied in. Then the
            // module, pitch and the missing two of centre distance, reference diameter, lead angle
            // and shift are derived. On the GOST path most of this is replaced with GOST results.
            // Finally the deviations for the tolerance case are attached.
            var typeModelData = new WormTypeModelData
            {
                CalcStandard = Data.GeometryInput.WormCalcStandard,
            };

            #endregion

            #region Необходимые входные данные для вычислений начальных параметров

            // The same input value serves as a module or a pitch, depending on
            // WormPitchModuleInputType; both names point at it so the branches below read
            // naturally.
            double chainZeroValue = Data.GeometryInput.Module;
            double chainZeroValueSecond = Data.GeometryInput.Module;

            typeModelData.WormPitchModuleInputType = Data.GeometryInput.WormPitchModuleInputType;
            typeModelData.WormPitchModuleType = Data.GeometryInput.WormPitchModuleType;

            // The input type comes from the main input unless this is a zero-offset run.
            typeModelData.BasicRelativeParametersInputType = Data.MainParamsInput.InputType;
            // A zero-offset run always solves from centre distance and shift, because both are
            // fixed there: the main calculation's centre distance and a zero shift.
            if (byZerolOffset)
            {
                typeModelData.BasicRelativeParametersInputType = BasicRelativeParametersInputType.ByCentereDistanceAndShift;
            }

            typeModelData.WormLeadAngleType = Data.MainParamsInput.LeadAngleTilt;

            // The centre distance of a zero-offset run is the one the main calculation produced,
            // not the input one, so both sets share it.
            double centerDistance;
            if (byZerolOffset)
            {
                centerDistance = centerDistanceByFirstCalculation;
            }
            else
            {
                centerDistance = Data.MainParamsInput.CenterDistance;
            }

            double referenceDiameter = Data.MainParamsInput.ReferenceDiameter;
            // The input lead angle is in degrees and is stored in radians.
            var referenceLeadAngle = Data.MainParamsInput.ReferenceLeadAngle * KoefPi;

            // The wheel shift from input, used only by the input types that take a shift.
            double profileShiftCoefficientWheel_x2 = Data.MainParamsInput.WheelProfileShiftCoefficient;

            if (byZerolOffset)
            {
                profileShiftCoefficientWheel_x2 = 0; //чтобы создать образующую
            }

            // Teeth numbers are cast to int before being stored, so a fractional entry such as
            // 40.7 becomes 40.
            typeModelData.TeethNumber_z.Worm = (int)Data.MainParamsInput.WormTeethNumber;
            typeModelData.TeethNumber_z.Wheel = (int)Data.MainParamsInput.WheelTeethNumber;

            // The input ratio is used only to derive a teeth number; it is replaced by the true
            // teeth ratio further down.
            typeModelData.GearRatio_u = Data.MainParamsInput.Ratio;

            // RatioModel defaults to teeth numbers; only an explicit Ratio input switches it.
            typeModelData.RatioModel = WormRatioInputType.TeethNumber;
            if (Data.MainParamsInput.WormRatioInputType == Worm.WormRatioInputType.Ratio)
            {
                typeModelData.RatioModel = WormRatioInputType.Ratio;
            }

            bool wormTeethNumberByWheelRatio = false;
            bool wheelTeethNumberByWormRatio = false;

            // When the ratio is given, the selected member is kept and the other member's teeth
            // number is computed from it and the ratio.
            if (typeModelData.RatioModel == WormRatioInputType.Ratio)
            {
                if (Data.MainParamsInput.RatioToothSelectedModel == Worm.WormRatioToothSelectedModel.Worm)
                {
                    wormTeethNumberByWheelRatio = true;
                }

                if (Data.MainParamsInput.RatioToothSelectedModel == Worm.WormRatioToothSelectedModel.Wheel)
                {
                    wheelTeethNumberByWormRatio = true;
                }
            }

            typeModelData.WormProfilesType = Data.GeometryInput.WormProfilesType;
            // Fixed thread thickness coefficient of 0.5. Only the GOST path replaces it, with the
            // rack's thickness coefficient divided by pi.
            typeModelData.ThreadThicknessCoefficientWorm_starSmx1 = 0.5;
            // The axial backlash from input survives only on the user standard; DIN and GOST reset
            // it to zero below.
            typeModelData.AxialBacklash = Data.MainParamsInput.AxialBacklash;

            // The explicit casts read the numeric value of each unit parameter. The matching
            // UseValue flag records whether that value should replace the computed one in
            // CalculationWormWheelBasicDimensions.
            typeModelData.WormAdditional.WormFaceWidth_b1 = (double)(DoubleUnitParameter)Data.MainParamsInput.WormDepth;
            typeModelData.WormAdditional.UserWormFaceWidth_b1 = Data.MainParamsInput.WormDepth.UseValue;

            // One Enabled switch drives both the worm and wheel chamfers. Left and right sides are
            // read from separate inputs, and each side keeps default offsets when its type is
            // neither AngleOffset nor Offsets.
            typeModelData.WormAdditional.IsChamfer = Data.CorrectionInput.ChamferParameters.Enabled;
            if (typeModelData.WormAdditional.IsChamfer)
            {
                // For an angle-and-offset chamfer, the second offset follows from the first as
                // Offset1 / tan(angle). Offset1 = 1 at 45 degrees gives 1, and at 30 degrees about
                // 1.732. An angle of 0 makes tan zero and the second offset infinite.
                if (Data.CorrectionInput.ChamferParameters.Pinion.ChamferType == TypeGearsChamers.AngleOffset)
                {
                    typeModelData.WormAdditional.LeftChamfer.Offset1 = Data.CorrectionInput.ChamferParameters.Pinion.FirstOffset;
                    typeModelData.WormAdditional.LeftChamfer.Offset2 = typeModelData.WormAdditional.LeftChamfer.Offset1 /
                                                                       Math.Tan(
                                                                           Data.CorrectionInput.ChamferParameters.Pinion
                                                                               .Angle * KoefPi);
                }

                // With two offsets, both are taken exactly as entered.
                if (Data.CorrectionInput.ChamferParameters.Pinion.ChamferType == TypeGearsChamers.Offsets)
                {
                    typeModelData.WormAdditional.LeftChamfer.Offset1 = Data.CorrectionInput.ChamferParameters.Pinion.FirstOffset;
                    typeModelData.WormAdditional.LeftChamfer.Offset2 = Data.CorrectionInput.ChamferParameters.Pinion.SecondOffset;
                }

                // Right worm chamfer, computed the same way from the PinionRight parameters.
                if (Data.CorrectionInput.ChamferParameters.PinionRight.Parameters.ChamferType == TypeGearsChamers.AngleOffset)
                {
                    typeModelData.WormAdditional.RightChamfer.Offset1 = Data.CorrectionInput.ChamferParameters.PinionRight.Parameters.FirstOffset;
                    typeModelData.WormAdditional.RightChamfer.Offset2 = typeModelData.WormAdditional.RightChamfer.Offset1 /
                                                                        Math.Tan(
                                                                            Data.CorrectionInput.ChamferParameters.PinionRight
                                                                                .Parameters.Angle * KoefPi);
                }

                if (Data.CorrectionInput.ChamferParameters.PinionRight.Parameters.ChamferType == TypeGearsChamers.Offsets)
                {
                    typeModelData.WormAdditional.RightChamfer.Offset1 = Data.CorrectionInput.ChamferParameters.PinionRight.Parameters
                        .FirstOffset;
                    typeModelData.WormAdditional.RightChamfer.Offset2 = Data.CorrectionInput.ChamferParameters.PinionRight.Parameters
                        .SecondOffset;
                }
            }

            // When set, the worm chamfer is later computed from the binding's shaft diameter in
            // CalculationWormStandardGeometricalParameters instead of from these offsets.
            typeModelData.WormAdditional.CalculationChamferByShaftDiameter = Data.CorrectionInput.IsAutoChamfer;
            
            // The wheel outside diameter, rim width and throat radius are read with their UseValue
            // flags; each flag decides later whether the user value wins over the computed one.
            typeModelData.WheelAdditional.OutsideDiameter_de2 = (double)(DoubleUnitParameter)Data.CorrectionInput.WheelOutsideDiameter;
            typeModelData.WheelAdditional.UserOutsideDiameter_de2 = Data.CorrectionInput.WheelOutsideDiameter.UseValue;

            typeModelData.WheelAdditional.WheelRimWidth_b2R = (double)(DoubleUnitParameter)Data.MainParamsInput.WheelDepth;
            typeModelData.WheelAdditional.UserWheelRimWidth_b2R = Data.MainParamsInput.WheelDepth.UseValue;

            typeModelData.WheelAdditional.ThroatFormRadius_rg2 = (double)(DoubleUnitParameter)Data.CorrectionInput.ThroatFormRadius;
            typeModelData.WheelAdditional.UserThroatFormRadius_rg2 = Data.CorrectionInput.ThroatFormRadius.UseValue;

            typeModelData.WheelAdditional.IsChamfer = Data.CorrectionInput.ChamferParameters.Enabled;
            if (typeModelData.WheelAdditional.IsChamfer)
            {
                // Wheel chamfers follow the same rules as the worm's, using the Gear and GearRight
                // inputs.
                if (Data.CorrectionInput.ChamferParameters.Gear.ChamferType == TypeGearsChamers.AngleOffset)
                {
                    typeModelData.WheelAdditional.LeftChamfer.Offset1 = Data.CorrectionInput.ChamferParameters.Gear.FirstOffset;
                    typeModelData.WheelAdditional.LeftChamfer.Offset2 = typeModelData.WheelAdditional.LeftChamfer.Offset1 /
                                                                        Math.Tan(
                                                                            Data.CorrectionInput.ChamferParameters.Gear
                                                                                .Angle * KoefPi);
                }

                if (Data.CorrectionInput.ChamferParameters.Gear.ChamferType == TypeGearsChamers.Offsets)
                {
                    typeModelData.WheelAdditional.LeftChamfer.Offset1 = Data.CorrectionInput.ChamferParameters.Gear.FirstOffset;
                    typeModelData.WheelAdditional.LeftChamfer.Offset2 = Data.CorrectionInput.ChamferParameters.Gear.SecondOffset;
                }

                if (Data.CorrectionInput.ChamferParameters.GearRight.Parameters.ChamferType == TypeGearsChamers.AngleOffset)
                {
                    typeModelData.WheelAdditional.RightChamfer.Offset1 = Data.CorrectionInput.ChamferParameters.GearRight.Parameters
                        .FirstOffset;
                    typeModelData.WheelAdditional.RightChamfer.Offset2 = typeModelData.WheelAdditional.RightChamfer.Offset1 /
                                                                         Math.Tan(
                                                                             Data.CorrectionInput.ChamferParameters.GearRight
                                                                                 .Parameters.Angle * KoefPi);
                }

                if (Data.CorrectionInput.ChamferParameters.GearRight.Parameters.ChamferType == TypeGearsChamers.Offsets)
                {
                    typeModelData.WheelAdditional.RightChamfer.Offset1 = Data.CorrectionInput.ChamferParameters.GearRight.Parameters
                        .FirstOffset;
                    typeModelData.WheelAdditional.RightChamfer.Offset2 = Data.CorrectionInput.ChamferParameters.GearRight.Parameters
                        .SecondOffset;
                }
            }

            // The tool pressure angles are entered in degrees and stored in radians. Profile A
            // later uses the transverse one; the other profiles use the normal one.
            typeModelData.Tool.ToolNormalPressureAngle_alfa0n = Data.ToolInput.ToolNormalPressureAngle * KoefPi;
            typeModelData.Tool.ToolTransversePressureAngle_alfa0t = Data.ToolInput.ToolTransversePressureAngle * KoefPi;
            // Grinding wheel tip diameter and curvature radius feed the K and C profile values in
            // CalculationWormProfilesParam.
            typeModelData.Tool.ToolGrindingWheel.TipDiameter_DGa = Data.ToolInput.GrindingWheelOutsideDiameter;
            typeModelData.Tool.ToolGrindingWheel.CurvatureRadius_roGm = Data.ToolInput.GrindingWheelCurvatureRadius;

            // Rack addendum and dedendum coefficients, multiplied by the axial module to give
            // tooth heights.
            typeModelData.BasicRack.AddendumCoefficient_star_ham.Worm = Data.StandardizedInput.WormHaCoefficient;
            typeModelData.BasicRack.AddendumCoefficient_star_ham.Wheel = Data.StandardizedInput.WheelHaCoefficient;
            typeModelData.BasicRack.DedendumCoefficient_star_hfm.Worm = Data.StandardizedInput.WormHfCoefficient;
            typeModelData.BasicRack.DedendumCoefficient_star_hfm.Wheel = Data.StandardizedInput.WheelHfCoefficient;

            // Section count and point counts set how densely CalculationWormOutParameters samples
            // each profile. Each count is used as count minus one in a step division.
            typeModelData.UserGeomAccuracy.DSectionNumber = Data.PrecisionInput.GearSectionCount;
            typeModelData.UserGeomAccuracy.WheelLeftEvolPointNumber = Data.PrecisionInput.WheelLeftEvolventPointCount;
            typeModelData.UserGeomAccuracy.WheelRightEvolPointNumber = Data.PrecisionInput.WheelRightEvolventPointCount;
            typeModelData.UserGeomAccuracy.WormLeftEvolPointNumber = Data.PrecisionInput.WormLeftEvolventPointCount;
            typeModelData.UserGeomAccuracy.WormRightEvolPointNumber = Data.PrecisionInput.WormRightEvolventPointCount;
            // Trochoid generation is switched on for every model built here.
            typeModelData.UserGeomAccuracy.TrochCreate = true;
            typeModelData.UserGeomAccuracy.WheelLeftTrochPointNumber = Data.PrecisionInput.WheelLeftThrohoidPointCount;
            typeModelData.UserGeomAccuracy.WheelRightTrochPointNumber = Data.PrecisionInput.RightWheelThrohoidPointCount;

            // Fixed internal switches. The wheel's relative radius comes from the pitch diameter
            // dw, and the section generator subtracts it from each wheel point's Z.
            typeModelData.InternalSwitchCalc.XoffsetType = WormProfilesXoffsetType.WithoutXDashD;
            typeModelData.InternalSwitchCalc.OffsetCalculationType = WormOffsetCalculationType.ByCorrectionWormCutter;
            typeModelData.InternalSwitchCalc.RelativeDiameterType = WormRelativeDiameterType.ByPitchDiameter_dw;
            typeModelData.InternalSwitchCalc.DerivatesCKCalcType = WormWheelDerivatesCalcType.AnalyticalByStandard;

            // Worked example. With 2 worm threads, a ratio of 20.3 and the worm selected, the
            // wheel gets Math.Round(40.6) = 41 teeth. With 41 wheel teeth, a ratio of 20 and the
            // wheel selected, the worm gets Math.Round(2.05) = 2 threads.
            if (typeModelData.RatioModel == WormRatioInputType.Ratio)
            {
                if (wormTeethNumberByWheelRatio)
                {
                    typeModelData.TeethNumber_z.Wheel = Math.Round(typeModelData.TeethNumber_z.Worm * typeModelData.GearRatio_u);
                }

                if (wheelTeethNumberByWormRatio)
                {
                    typeModelData.TeethNumber_z.Worm = Math.Round(typeModelData.TeethNumber_z.Wheel / typeModelData.GearRatio_u);
                }
            }

            // The ratio is always recomputed from the final teeth numbers, so an input of 20.3
            // with 2 and 41 teeth is replaced by 20.5.
            typeModelData.GearRatio_u = typeModelData.TeethNumber_z.Wheel / typeModelData.TeethNumber_z.Worm;

            #endregion

            // Two module conventions. AxialTransverse starts from the axial module mx1, Normal
            // from the normal module mn. Each branch solves the missing basic values and then
            // converts to the other module through the lead angle.
            switch (typeModelData.WormPitchModuleType)
            {
                #region Расчёт окружного и нормального  модуля и двух их шагов + 7.1.3
                // Axial branch. mx1 is known first, so every basic-value helper below can take it
                // directly.
                case WormPitchModuleType.AxialTransverse:
                    switch (typeModelData.WormPitchModuleInputType)
                    {
                        // By module, px1 = pi * mx1, so mx1 = 5 gives px1 ≈ 15.708. By pitch the
                        // inverse applies, so 15.708 gives 5.
                        case WormPitchModuleInputType.ByModule:
                            typeModelData.PitchModule.AxialModule_mx1 = chainZeroValue;
                            typeModelData.PitchModule.AxialPitch_px1 = Math.PI * typeModelData.PitchModule.AxialModule_mx1;
                            break;
                        case WormPitchModuleInputType.ByPitch:
                            typeModelData.PitchModule.AxialPitch_px1 = chainZeroValueSecond;
                            typeModelData.PitchModule.AxialModule_mx1 = typeModelData.PitchModule.AxialPitch_px1 / Math.PI;
                            break;
                    }

                    // Each input type fixes two of centre distance, reference diameter, lead angle
                    // and shift. The helper functions derive the other two, always in an order
                    // where each result feeds the next.
                    switch (typeModelData.BasicRelativeParametersInputType)
                    {
                        // Centre distance and shift given. The worm reference diameter comes from
                        // mx1, z2, a and x2, then the lead angle from that diameter; a = 125, z2 =
                        // 40 and zero shift lead to dm1 = 50.
                        case BasicRelativeParametersInputType.ByCentereDistanceAndShift:

                            typeModelData.BaiscRelative.CentreDistance_a = centerDistance;
                            typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2 = profileShiftCoefficientWheel_x2;

                            typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1 =
                                WormTypeModelDataFunctions.BaiscRelativeParameres
                                    .ReferenceDiameterWorm_dm1ByShift(typeModelData.PitchModule.AxialModule_mx1,
                                        typeModelData.TeethNumber_z.Wheel,
                                        typeModelData.BaiscRelative.CentreDistance_a,
                                        typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2);

                            typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1 =
                                WormTypeModelDataFunctions.BaiscRelativeParameres
                                    .ReferenceLeadAngleCalc(typeModelData.PitchModule.AxialModule_mx1,
                                        typeModelData.TeethNumber_z.Worm,
                                        typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1);

                            break;
                        // Lead angle and shift given. The reference diameter comes from the angle
                        // and thread count, then the centre distance from the diameter and shift.
                        case BasicRelativeParametersInputType.ByReferenceLeadAngleAndShift:

                            typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1 = referenceLeadAngle;
                            typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2 = profileShiftCoefficientWheel_x2;

                            typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1 =
                                WormTypeModelDataFunctions.BaiscRelativeParameres
                                    .ReferenceDiameterWorm_dm1ByLeadAngle(typeModelData.PitchModule.AxialModule_mx1,
                                        typeModelData.TeethNumber_z.Worm,
                                        typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1);

                            typeModelData.BaiscRelative.CentreDistance_a =
                                WormTypeModelDataFunctions.BaiscRelativeParameres
                                    .CentreDistanceCalc(typeModelData.PitchModule.AxialModule_mx1,
                                        typeModelData.TeethNumber_z.Wheel,
                                        typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1,
                                        typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2);
                            break;
                        // Reference diameter and shift given. The centre distance is computed
                        // first, then the lead angle from the diameter.
                        case BasicRelativeParametersInputType.ByReferenceDiameterAndShift:

                            typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1 = referenceDiameter;
                            typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2 = profileShiftCoefficientWheel_x2;

                            typeModelData.BaiscRelative.CentreDistance_a =
                                WormTypeModelDataFunctions.BaiscRelativeParameres
                                    .CentreDistanceCalc(typeModelData.PitchModule.AxialModule_mx1,
                                        typeModelData.TeethNumber_z.Wheel,
                                        typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1,
                                        typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2);

                            typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1 =
                                WormTypeModelDataFunctions.BaiscRelativeParameres
                                    .ReferenceLeadAngleCalc(typeModelData.PitchModule.AxialModule_mx1,
                                        typeModelData.TeethNumber_z.Worm,
                                        typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1);

                            break;
                        // Centre distance and diameter given. The lead angle follows from the
                        // diameter, and the shift is solved from mx1, z2, a and dm1 instead of
                        // being read from input.
                        case BasicRelativeParametersInputType.ByCentereDistanceAndReferenceDiameter:

                            typeModelData.BaiscRelative.CentreDistance_a = centerDistance;
                            typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1 = referenceDiameter;

                            typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1 =
                                WormTypeModelDataFunctions.BaiscRelativeParameres
                                    .ReferenceLeadAngleCalc(typeModelData.PitchModule.AxialModule_mx1,
                                        typeModelData.TeethNumber_z.Worm,
                                        typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1);

                            typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2 =
                                WormTypeModelDataFunctions.BaiscRelativeParameres
                                    .ProfileShiftCoefficientWheelCalc(typeModelData.PitchModule.AxialModule_mx1,
                                        typeModelData.TeethNumber_z.Wheel,
                                        typeModelData.BaiscRelative.CentreDistance_a,
                                        typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1);

                            break;
                    }

                    // The normal module and pitch follow from the axial ones through cos(gammam1).
                    // For mx1 = 5 and gammam1 ≈ 11.31 degrees, mn ≈ 4.903 and pn1 ≈ 15.403.
                    typeModelData.PitchModule.NormalModule_mn = typeModelData.PitchModule.AxialModule_mx1 * Math.Cos(typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1);
                    typeModelData.PitchModule.NormalPitch_pn1 = typeModelData.PitchModule.AxialPitch_px1 * Math.Cos(typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1);

                    break;
                #endregion
                #region Расчёт осевого и окружного модуля и двух их шагов 7.1.4 при известном нормальном модуле
                // Normal branch. The axial module depends on the lead angle, so the cases below
                // work with mn and convert to mx1 only at the end.
                case WormPitchModuleType.Normal:

                    switch (typeModelData.WormPitchModuleInputType)
                    {
                        case WormPitchModuleInputType.ByModule:
                            typeModelData.PitchModule.NormalModule_mn = chainZeroValue;
                            typeModelData.PitchModule.NormalPitch_pn1 = Math.PI * typeModelData.PitchModule.NormalModule_mn;
                            break;
                        case WormPitchModuleInputType.ByPitch:
                            typeModelData.PitchModule.NormalPitch_pn1 = chainZeroValueSecond;
                            typeModelData.PitchModule.NormalModule_mn = typeModelData.PitchModule.NormalPitch_pn1 / Math.PI;
                            break;
                    }

                    // Same four input types as the axial branch, solved with the normal-module
                    // helpers.
                    switch (typeModelData.BasicRelativeParametersInputType)
                    {
                        case BasicRelativeParametersInputType.ByCentereDistanceAndShift:

                            typeModelData.BaiscRelative.CentreDistance_a = centerDistance;
                            typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2 = profileShiftCoefficientWheel_x2;

                            // With centre distance and shift fixed, the lead angle has no closed
                            // form here. A first estimate is computed, and the equation is then
                            // evaluated at that estimate to measure how far off it is.
                            var uglePrikaseniy =
                                WormTypeModelDataFunctions.BaiscRelativeParameres
                                    .PreDefineReferenceLeadAngle(
                                        typeModelData.PitchModule.NormalModule_mn,
                                        typeModelData.TeethNumber_z.Worm,
                                        typeModelData.TeethNumber_z.Wheel,
                                        typeModelData.BaiscRelative.CentreDistance_a,
                                        typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2);

                            var eqv =
                                WormTypeModelDataFunctions.BaiscRelativeParameres
                                    .ReferenceLeadAngleForEquation(
                                        typeModelData.PitchModule.NormalModule_mn,
                                        typeModelData.TeethNumber_z.Worm,
                                        typeModelData.TeethNumber_z.Wheel,
                                        typeModelData.BaiscRelative.CentreDistance_a,
                                        typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2,
                                        uglePrikaseniy);
                            // A residual above 0.0001 marks the basic values as inconsistent. The
                            // general check in CalculationWormStandardGeometricalParameters reads
                            // this flag and rejects the geometry.
                            if (eqv > 0.0001)
                            {
                                typeModelData.BaiscRelative.ParametersIsCorrections = false;
                            }

                            // Only consistent parameters get a solved lead angle. Otherwise the
                            // angle is set to zero, which also fails the general check's
                            // requirement of a positive lead angle.
                            if (typeModelData.BaiscRelative.ParametersIsCorrections)
                            {
                                typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1 =
                                    WormTypeModelDataFunctions.BaiscRelativeParameres
                                        .ReferenceLeadAngle_gammam1ByEquation(
                                            typeModelData.PitchModule.NormalModule_mn,
                                            typeModelData.TeethNumber_z.Worm,
                                            typeModelData.TeethNumber_z.Wheel,
                                            typeModelData.BaiscRelative.CentreDistance_a,
                                            typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2,
                                            uglePrikaseniy);
                            }
                            else
                            {
                                typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1 = 0;
                            }

                            // The reference diameter follows from mn, z1 and whichever lead angle
                            // was chosen above.
                            typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1 =
                                WormTypeModelDataFunctions.BaiscRelativeParameres
                                    .ReferenceDiameterWorm_dm1ByNormalModule(
                                        typeModelData.PitchModule.NormalModule_mn,
                                        typeModelData.TeethNumber_z.Worm,
                                        typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1);

                            break;
                        // Lead angle and shift given. Diameter first, then centre distance, both
                        // through the normal module and the angle.
                        case BasicRelativeParametersInputType.ByReferenceLeadAngleAndShift:

                            typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1 = referenceLeadAngle;
                            typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2 = profileShiftCoefficientWheel_x2;

                            typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1 =
                                WormTypeModelDataFunctions.BaiscRelativeParameres
                                    .ReferenceDiameterWorm_dm1ByNormalModule(
                                        typeModelData.PitchModule.NormalModule_mn,
                                        typeModelData.TeethNumber_z.Worm,
                                        typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1);

                            typeModelData.BaiscRelative.CentreDistance_a =
                                WormTypeModelDataFunctions.BaiscRelativeParameres
                                    .CentreDistance_aByNormalModule(
                                        typeModelData.PitchModule.NormalModule_mn,
                                        typeModelData.TeethNumber_z.Wheel,
                                        typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1,
                                        typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2,
                                        typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1);

                            break;
                        // Diameter and shift given. The lead angle comes from mn, z1 and dm1, then
                        // the centre distance.
                        case BasicRelativeParametersInputType.ByReferenceDiameterAndShift:

                            typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1 = referenceDiameter;
                            typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2 = profileShiftCoefficientWheel_x2;

                            typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1 =
                                WormTypeModelDataFunctions.BaiscRelativeParameres
                                    .ReferenceLeadAngle_gammam1ByNormalModule(
                                        typeModelData.PitchModule.NormalModule_mn,
                                        typeModelData.TeethNumber_z.Worm,
                                        typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1);

                            typeModelData.BaiscRelative.CentreDistance_a =
                                WormTypeModelDataFunctions.BaiscRelativeParameres
                                    .CentreDistance_aByNormalModule(
                                        typeModelData.PitchModule.NormalModule_mn,
                                        typeModelData.TeethNumber_z.Wheel,
                                        typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1,
                                        typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2,
                                        typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1);

                            break;
                        // Centre distance and diameter given. The lead angle comes from the
                        // diameter, then the shift is solved.
                        case BasicRelativeParametersInputType.ByCentereDistanceAndReferenceDiameter:

                            typeModelData.BaiscRelative.CentreDistance_a = centerDistance;
                            typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1 = referenceDiameter;

                            typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1 =
                                WormTypeModelDataFunctions.BaiscRelativeParameres
                                    .ReferenceLeadAngle_gammam1ByNormalModule(
                                        typeModelData.PitchModule.NormalModule_mn,
                                        typeModelData.TeethNumber_z.Worm,
                                        typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1);

                            // The shift helper expects an axial module, so the normal module is
                            // converted first with mn / cos(gammam1).
                            typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2 =
                                WormTypeModelDataFunctions.BaiscRelativeParameres
                                    .ProfileShiftCoefficientWheelCalc(
                                        typeModelData.PitchModule.NormalModule_mn /
                                        Math.Cos(typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1),
                                        typeModelData.TeethNumber_z.Wheel,
                                        typeModelData.BaiscRelative.CentreDistance_a,
                                        typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1);

                            break;
                    }

                    // The axial module and pitch are derived last in this branch because they need
                    // the lead angle found above; mn = 4.903 at 11.31 degrees gives back mx1 ≈ 5.
                    typeModelData.PitchModule.AxialModule_mx1 = typeModelData.PitchModule.NormalModule_mn /
                                                                Math.Cos(typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1);
                    typeModelData.PitchModule.AxialPitch_px1 = Math.PI * typeModelData.PitchModule.AxialModule_mx1;

                    break;

                #endregion
            }

            // Dupliruem parametri torsovogo i osevogo modulya dlya vsex rabot 7.1.5

            typeModelData.PitchModule.TransverseModule_mt2 = typeModelData.PitchModule.AxialModule_mx1;
            // Transverse module and pitch of the wheel are taken equal to the axial ones of the
            // worm.
            typeModelData.PitchModule.TransversePitch_pt2 = typeModelData.PitchModule.AxialPitch_px1;

            // Lead is thread count times axial pitch. Two threads at px1 ≈ 15.708 give pz1 ≈
            // 31.416, and the unit lead pz1 / 2pi is 5.
            typeModelData.PitchModule.Lead_pz1 = typeModelData.TeethNumber_z.Worm * typeModelData.PitchModule.AxialPitch_px1;
            typeModelData.PitchModule.UnitLead_pzu1 = typeModelData.PitchModule.Lead_pz1 / (2 * Math.PI);

            // Diameter quotient q1 = dm1 / mx1, for example 50 / 5 = 10.
            typeModelData.PitchModule.DiameterQuotient_q1 = typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1 /
                                                            typeModelData.PitchModule.AxialModule_mx1;

            // Axial backlash from input is kept only for the user standard; DIN and GOST set it to
            // zero before thicknesses are derived.
            if (typeModelData.CalcStandard == WormCalcStandard.Din3975)
            {
                typeModelData.AxialBacklash = 0;
            }

            // GOST override. The ISO-style values above are replaced by GOST model and parameter
            // values, so that all standards feed the same downstream geometry code.
            if (typeModelData.CalcStandard == WormCalcStandard.Gost19650)
            {
                typeModelData.AxialBacklash = 0;

                // A zero-offset run keeps the main centre distance and forces the shift to zero,
                // as on the other standards.
                if (byZerolOffset)
                {
                    typeModelData.BaiscRelative.CentreDistance_a = centerDistanceByFirstCalculation;
                    typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2 = 0;
                }
                else
                {
                    // Otherwise the GOST centre distance and shift are used, which
                    // CalculationWormTypeModelDataGost may have derived from each other.
                    typeModelData.BaiscRelative.CentreDistance_a = typeModelDataGost.CenterDistance_aw;
                    typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2 = typeModelDataGost.ShiftCoefficien_x;
                }

                // Diameter, lead angle and worm shift come from the GOST meshing parameters.
                typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1 = paramGost.Diameter.ReferenceDiameter_d.Worm;
                typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1 = paramGost.Angle.ReferenceLeadAngle_gamma;
                typeModelData.ProfileShiftCoefficientWormGost_x = paramGost.ShiftCoeff_x;

                // Worm and wheel both use the worm's GOST addendum and dedendum coefficients.
                typeModelData.BasicRack.AddendumCoefficient_star_ham.Worm = typeModelDataGost.BasicRack.AddendumCoefficient_star_ha1;
                typeModelData.BasicRack.AddendumCoefficient_star_ham.Wheel = typeModelDataGost.BasicRack.AddendumCoefficient_star_ha1;

                typeModelData.BasicRack.DedendumCoefficient_star_hfm.Worm = typeModelDataGost.BasicRack.DedendumCoefficient_star_hf1;
                typeModelData.BasicRack.DedendumCoefficient_star_hfm.Wheel = typeModelDataGost.BasicRack.DedendumCoefficient_star_hf1;

                // The full GOST rack is copied so it can be reported in the output geometry.
                typeModelData.BasicRackGost.AddendumCoeff_star_ha1 = typeModelDataGost.BasicRack.AddendumCoefficient_star_ha1;
                typeModelData.BasicRackGost.CurvatureCoeff_star_rof1 = typeModelDataGost.BasicRack.CurvatureCoeff_star_rof1;
                typeModelData.BasicRackGost.CurvatureCoeff_star_ro0 = typeModelDataGost.BasicRack.CurvatureRadius_star_ro0;
                typeModelData.BasicRackGost.DedendumCoeff_star_hf1 = typeModelDataGost.BasicRack.DedendumCoefficient_star_hf1;
                typeModelData.BasicRackGost.DepthCoeff_star_h1 = typeModelDataGost.BasicRack.WholeDepthCoefficient_star_h1;
                typeModelData.BasicRackGost.PressureAngle_Alfa = typeModelDataGost.BasicRack.PressureAngle_Alfa;
                typeModelData.BasicRackGost.RadialGapCoef_star_c.Wheel = typeModelDataGost.BasicRack.RadialGap_c.Wheel;
                typeModelData.BasicRackGost.RadialGapCoef_star_c.Worm = typeModelDataGost.BasicRack.RadialGap_c.Worm;
                typeModelData.BasicRackGost.ThicknessCoeff_star_s = typeModelDataGost.BasicRack.ThicknessCoeff_star_s;

                // Ratio, modules, pitches, lead, teeth numbers and tool angles all come from the
                // GOST objects. None of the values derived earlier in this method survive on this
                // path.
                typeModelData.GearRatio_u = typeModelDataGost.GearRatio_u;
                typeModelData.PitchModule.AxialModule_mx1 = typeModelDataGost.AxialModule_m;
                typeModelData.PitchModule.AxialPitch_px1 = paramGost.ContDimension.AxialPitch_p1;
                typeModelData.PitchModule.DiameterQuotient_q1 = typeModelDataGost.DiameterQuotient_q1;
                typeModelData.PitchModule.Lead_pz1 = paramGost.ContDimension.Lead_pz1;
                typeModelData.PitchModule.NormalModule_mn = paramGost.Iso.NormalModule_mn;
                typeModelData.PitchModule.NormalPitch_pn1 = paramGost.Iso.NormalPitch_pn1;
                typeModelData.PitchModule.TransverseModule_mt2 = paramGost.Iso.TransverseModule_mt2;
                typeModelData.PitchModule.TransversePitch_pt2 = paramGost.Iso.TransversePitch_pt2;
                typeModelData.PitchModule.UnitLead_pzu1 = paramGost.Iso.UnitLead_pzu1;
                typeModelData.TeethNumber_z.Worm = typeModelDataGost.TeethNumber_z.Worm;
                typeModelData.TeethNumber_z.Wheel = typeModelDataGost.TeethNumber_z.Wheel;
                // Dividing by pi turns the GOST rack thickness coefficient into the ISO thread
                // thickness coefficient; the default pi/2 becomes 0.5.
                typeModelData.ThreadThicknessCoefficientWorm_starSmx1 = typeModelDataGost.BasicRack.ThicknessCoeff_star_s / Math.PI;
                // Grinding wheel values come from the GOST model, which read the same tool input.
                typeModelData.Tool.ToolGrindingWheel.CurvatureRadius_roGm = typeModelDataGost.ToolWheel.CurvatureRadius_roGm;
                typeModelData.Tool.ToolGrindingWheel.TipDiameter_DGa = typeModelDataGost.ToolWheel.TipDiameter_DGa;
                typeModelData.Tool.ToolNormalPressureAngle_alfa0n = paramGost.Angle.PressureAngleNormal_alfan;
                typeModelData.Tool.ToolTransversePressureAngle_alfa0t = paramGost.Angle.PressureAngleAxial_alfax;

                // GOST profile letters map to ISO profile types, with ZT mapping to C. Any other
                // GOST type leaves the profile type taken from input.
                if (typeModelDataGost.WormProfilesType == WormProfilesTypeGost.ZA)
                {
                    typeModelData.WormProfilesType = WormProfilesType.A;
                }

                if (typeModelDataGost.WormProfilesType == WormProfilesTypeGost.ZI)
                {
                    typeModelData.WormProfilesType = WormProfilesType.I;
                }

                if (typeModelDataGost.WormProfilesType == WormProfilesTypeGost.ZK)
                {
                    typeModelData.WormProfilesType = WormProfilesType.K;
                }

                if (typeModelDataGost.WormProfilesType == WormProfilesTypeGost.ZN)
                {
                    typeModelData.WormProfilesType = WormProfilesType.N;
                }

                if (typeModelDataGost.WormProfilesType == WormProfilesTypeGost.ZT)
                {
                    typeModelData.WormProfilesType = WormProfilesType.C;
                }

                // ToolGost is attached only on this path; the geometry stage copies it to the
                // output only on this path too.
                typeModelData.ToolGost = toolGost;
            }

            // The User tolerance sets both deviations to zero and IsByDeviations false. Upper,
            // Middle and Lower copy the matching worm and wheel deviation pair and set
            // IsByDeviations true.
            if (toleranceCalcType == ToleranceCalcType.User)
            {
                typeModelData.DeviationsParam.ThicknessNormalDeviations.Worm = 0;
                typeModelData.DeviationsParam.ThicknessNormalDeviations.Wheel = 0;
            }

            if (toleranceCalcType == ToleranceCalcType.Upper)
            {
                typeModelData.DeviationsParam.ThicknessNormalDeviations.Worm = thicknessDeviations.UpperDeviation.Worm;
                typeModelData.DeviationsParam.ThicknessNormalDeviations.Wheel = thicknessDeviations.UpperDeviation.Wheel;
            }

            if (toleranceCalcType == ToleranceCalcType.Middle)
            {
                typeModelData.DeviationsParam.ThicknessNormalDeviations.Worm = thicknessDeviations.MiddleDeviation.Worm;
                typeModelData.DeviationsParam.ThicknessNormalDeviations.Wheel = thicknessDeviations.MiddleDeviation.Wheel;
            }

            if (toleranceCalcType == ToleranceCalcType.Lower)
            {
                typeModelData.DeviationsParam.ThicknessNormalDeviations.Worm = thicknessDeviations.LowerDeviation.Worm;
                typeModelData.DeviationsParam.ThicknessNormalDeviations.Wheel = thicknessDeviations.LowerDeviation.Wheel;
            }

            // Any case other than User counts as a deviation-based calculation, including one left
            // unmatched by the blocks above.
            if (toleranceCalcType != ToleranceCalcType.User)
            {
                typeModelData.DeviationsParam.IsByDeviations = true;
            }
            else
            {
                typeModelData.DeviationsParam.IsByDeviations = false;
            }

            return typeModelData;
        }

        /// <summary>
        /// Формирование параметров червяка и червячного колеса, расчитанных на основе метода базовой делительной образующей
        /// </summary>
        /// <param name="typeModelData">Модель параметров вычислителя</param>
        /// <param name="typeModelDataGost">Червяк Гост</param>
        /// <param name="paramGost">Титул параметров червяка Гост</param>
        /// <returns></returns>
        private WormWheelBasicDimensions CalculationWormWheelBasicDimensions(WormTypeModelData typeModelData,
            WormTypeModelDataGost typeModelDataGost, CalculationParametersGost paramGost)
        {
            #region Расчёт базовых основных геометрических размеров червяка и червячного колеса + угол наклона гитары в 7.1.6

            // Computes ISO-style basic dimensions, then applies user overrides and, on the GOST
            // path, replaces most of them with GOST parameters. The order matters because the
            // outside addendum, face widths and throat radius read diameters set earlier.
            var basicDimensions = new WormWheelBasicDimensions();

            // The helix angle is the complement of the lead angle; gammam1 = 0.1974 rad gives
            // betam1 ≈ 1.3734 rad.
            basicDimensions.ReferenceHelixAngle_betam1 = Math.PI / 2 - typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1;

            basicDimensions.Diameters.ReferenceDiameter_dm.Worm = typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1;
            // Worm addendum and dedendum scale the rack coefficients by the axial module.
            // Coefficients 1 and 1.2 with mx1 = 5 give 5 and 6, so dm1 = 50 yields a tip diameter
            // of 60 and a root diameter of 38.
            basicDimensions.ToothDepth.ReferenceAddendum_ham.Worm = typeModelData.BasicRack.AddendumCoefficient_star_ham.Worm *
                                                                    typeModelData.PitchModule.AxialModule_mx1;
            basicDimensions.ToothDepth.ReferenceDedendum_hfm.Worm = typeModelData.BasicRack.DedendumCoefficient_star_hfm.Worm *
                                                                    typeModelData.PitchModule.AxialModule_mx1;
            basicDimensions.ToothDepth.ReferenceToothDepth_h.Worm =
                basicDimensions.ToothDepth.ReferenceAddendum_ham.Worm + basicDimensions.ToothDepth.ReferenceDedendum_hfm.Worm;
            basicDimensions.Diameters.TipDiameter_da.Worm = basicDimensions.Diameters.ReferenceDiameter_dm.Worm +
                                                                    2 * basicDimensions.ToothDepth.ReferenceAddendum_ham.Worm;
            basicDimensions.Diameters.RootDiameter_df.Worm = basicDimensions.Diameters.ReferenceDiameter_dm.Worm -
                                                                   2 * basicDimensions.ToothDepth.ReferenceDedendum_hfm.Worm;

            // Thread and tooth thicknesses and space widths are derived from pitch, lead angle,
            // thickness coefficient and axial backlash. When IsByDeviations is set, the chosen
            // normal thickness deviations are included.
            basicDimensions.Thickness =
                WormWheelBasicDimensions.ThicknessParamCalc(
                    typeModelData.PitchModule.AxialPitch_px1,
                    typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1,
                    typeModelData.ThreadThicknessCoefficientWorm_starSmx1,
                    typeModelData.AxialBacklash,
                    typeModelData.DeviationsParam.IsByDeviations,
                    typeModelData.DeviationsParam.ThicknessNormalDeviations);




            // For profile A the tool pressure angle is given in the axial section, so the normal
            // angle is atan(tan alfa0t · cos gammam1). Other profiles use the tool normal angle as
            // it is.
            if (typeModelData.WormProfilesType == WormProfilesType.A)
            {
                basicDimensions.NormalPressureAngle_alfan = Math.Atan(
                    Math.Tan(typeModelData.Tool
                        .ToolTransversePressureAngle_alfa0t) *
                    Math.Cos(typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1));
            }
            else
            {
                basicDimensions.NormalPressureAngle_alfan =
                    typeModelData.Tool.ToolNormalPressureAngle_alfa0n;
            }

            basicDimensions.OnlyForTypeI.BaseLeadAngleForIProfile_gammab1 =
                Math.Acos(
                    Math.Cos(typeModelData.BaiscRelative
                        .ReferenceLeadAngle_gammam1) *
                    Math.Cos(typeModelData.Tool
                        .ToolNormalPressureAngle_alfa0n));
            basicDimensions.OnlyForTypeI.BaseDiameterForIProfile_db1 =
                typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1 * Math.Tan(typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1) /
                Math.Tan(basicDimensions.OnlyForTypeI.BaseLeadAngleForIProfile_gammab1);
            // Base normal pitch px1 · cos gammam1, about 15.403 for the running example.
            basicDimensions.OnlyForTypeI.BaseNormalPitch_pbn1 = typeModelData.PitchModule.AxialPitch_px1 *
                Math.Cos(typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1);

            // The wheel reference diameter closes the centre distance as dm2 = 2a − dm1, so a =
            // 125 and dm1 = 50 give 200.
            basicDimensions.Diameters.ReferenceDiameter_dm.Wheel =
                2 * typeModelData.BaiscRelative.CentreDistance_a - basicDimensions.Diameters.ReferenceDiameter_dm.Worm;
            // Wheel addendum and dedendum use the wheel coefficients. With 1 and 1.2, the tip
            // diameter is 210 and the root diameter 188.
            basicDimensions.ToothDepth.ReferenceAddendum_ham.Wheel = typeModelData.PitchModule.AxialModule_mx1 *
                                                                     typeModelData.BasicRack.AddendumCoefficient_star_ham.Wheel;
            basicDimensions.ToothDepth.ReferenceDedendum_hfm.Wheel = typeModelData.PitchModule.AxialModule_mx1 *
                                                                     typeModelData.BasicRack.DedendumCoefficient_star_hfm.Wheel;
            basicDimensions.ToothDepth.ReferenceToothDepth_h.Wheel = basicDimensions.ToothDepth.ReferenceAddendum_ham.Wheel +
                                                                     basicDimensions.ToothDepth.ReferenceDedendum_hfm.Wheel;
            basicDimensions.Diameters.TipDiameter_da.Wheel = basicDimensions.Diameters.ReferenceDiameter_dm.Wheel +
                                                             2 * basicDimensions.ToothDepth.ReferenceAddendum_ham.Wheel;
            basicDimensions.Diameters.RootDiameter_df.Wheel = basicDimensions.Diameters.ReferenceDiameter_dm.Wheel -
                                                                    2 * basicDimensions.ToothDepth.ReferenceDedendum_hfm.Wheel;
            // Outside diameter limits are de2max = da2 + 3·mx1 and de2min = da2 + 0.8·mx1. With
            // da2 = 210 and mx1 = 5 they are 225 and 214.
            basicDimensions.Diameters.OutsideDiameterMax_de2max =
                basicDimensions.Diameters.TipDiameter_da.Wheel + 3 * typeModelData.PitchModule.AxialModule_mx1;
            basicDimensions.Diameters.OutsideDiameterMin_de2min =
                basicDimensions.Diameters.TipDiameter_da.Wheel + 0.8 * typeModelData.PitchModule.AxialModule_mx1;

            // A user value wins. Otherwise de2 defaults to da2 + mx1 (215 in the example), or to
            // the GOST outside diameter on the GOST path.
            if (typeModelData.WheelAdditional.UserOutsideDiameter_de2)
            {
                basicDimensions.Diameters.OutsideDiameter_de2 = typeModelData.WheelAdditional.OutsideDiameter_de2;
            }
            else
            {
                basicDimensions.Diameters.OutsideDiameter_de2 = basicDimensions.Diameters.TipDiameter_da.Wheel +
                                                                      typeModelData.PitchModule.AxialModule_mx1;

                if (typeModelData.CalcStandard == WormCalcStandard.Gost19650)
                {
                    basicDimensions.Diameters.OutsideDiameter_de2 = paramGost.Diameter.WormWheelOutsideDiameter_dae2.Value;
                }
            }

            // DIN lowers the minimum outside diameter to the wheel tip diameter itself, 210 in the
            // example.
            if (typeModelData.CalcStandard == WormCalcStandard.Din3975)
            {
                basicDimensions.Diameters.OutsideDiameterMin_de2min = basicDimensions.Diameters.TipDiameter_da.Wheel;
            }

            // The outside addendum is half the gap between outside and tip diameters: (215 −
            // 210)/2 = 2.5.
            basicDimensions.ToothDepth.OutsideAddendumWheel_he2 = 0.5 *
                                                                  (basicDimensions.Diameters.OutsideDiameter_de2 -
                                                                  basicDimensions.Diameters.TipDiameter_da.Wheel);
            // Wheel rim width is the user value if given. Otherwise it is computed from standard,
            // centre distance, root and outside diameters and worm reference diameter, with the
            // GOST rim width replacing that on the GOST path.
            if (typeModelData.WheelAdditional.UserWheelRimWidth_b2R)
            {
                basicDimensions.FaceWidth.WheelRimWidth_b2R = typeModelData.WheelAdditional.WheelRimWidth_b2R;
            }
            else
            {
                basicDimensions.FaceWidth.WheelRimWidth_b2R =
                    WormWheelBasicDimensions.FaceWidthParam.WheelFaceWidth_b2RByOutsideDiameter_de2(
                        typeModelData.CalcStandard,
                        typeModelData.BaiscRelative.CentreDistance_a, basicDimensions.Diameters.RootDiameter_df.Wheel,
                        basicDimensions.Diameters.OutsideDiameter_de2,
                        basicDimensions.Diameters.ReferenceDiameter_dm.Worm);

                if (typeModelData.CalcStandard == WormCalcStandard.Gost19650)
                {
                    basicDimensions.FaceWidth.WheelRimWidth_b2R = paramGost.WheelRimWidth_b2;
                }
            }

            // The minimum worm face width is always computed and kept as the lower limit, even
            // when the user sets the width.
            basicDimensions.FaceWidth.WormFaceWidthMin_b1min =
                WormWheelBasicDimensions.FaceWidthParam.WormFaceWidth_b1Calc(typeModelData.CalcStandard,
                typeModelData.BaiscRelative.CentreDistance_a,
                basicDimensions.Diameters.TipDiameter_da.Worm, basicDimensions.Diameters.OutsideDiameter_de2);

            // The worm face width is the user value if given, else the minimum width, or the GOST
            // width on the GOST path.
            if (typeModelData.WormAdditional.UserWormFaceWidth_b1)
            {
                basicDimensions.FaceWidth.WormFaceWidth_b1 = typeModelData.WormAdditional.WormFaceWidth_b1;
            }
            else
            {
                basicDimensions.FaceWidth.WormFaceWidth_b1 = basicDimensions.FaceWidth.WormFaceWidthMin_b1min;

                if (typeModelData.CalcStandard == WormCalcStandard.Gost19650)
                {
                    basicDimensions.FaceWidth.WormFaceWidth_b1 = paramGost.WormFaceWidth_b1;
                }
            }

            // The minimum throat radius is the centre distance minus the wheel tip radius, 125 −
            // 105 = 20.
            basicDimensions.ThroatFormRadiusMin_rg2min = typeModelData.BaiscRelative.CentreDistance_a -
                                                               basicDimensions.Diameters.TipDiameter_da.Wheel / 2;

            // The minimum is the default throat radius; GOST and user values can replace it below.
            basicDimensions.ThroatFormRadius_rg2 = basicDimensions.ThroatFormRadiusMin_rg2min;

            basicDimensions.Meshing.CentreDistance_a = typeModelData.BaiscRelative.CentreDistance_a;
            // Pitch diameters are dw2 = z2·mx1 and dw1 = 2a − dw2. With 40 teeth, mx1 = 5 and a =
            // 125 this gives dw2 = 200 and dw1 = 50, so a wheel shift appears as dw1 differing
            // from dm1.
            basicDimensions.Meshing.PitchDiameter_dw.Wheel =
                typeModelData.TeethNumber_z.Wheel * typeModelData.PitchModule.AxialModule_mx1;
            basicDimensions.Meshing.PitchDiameter_dw.Worm =
                2 * basicDimensions.Meshing.CentreDistance_a - basicDimensions.Meshing.PitchDiameter_dw.Wheel;
            // Each tip clearance is what remains of the centre distance after one member's tip
            // radius and the other's root radius. The example gives 125 − (210 + 38)/2 = 1 and 125
            // − (60 + 188)/2 = 1.
            basicDimensions.Meshing.TipClearance_c.Worm =
                basicDimensions.Meshing.CentreDistance_a - 0.5 *
                (basicDimensions.Diameters.TipDiameter_da.Wheel +
                 basicDimensions.Diameters.RootDiameter_df.Worm);
            basicDimensions.Meshing.TipClearance_c.Wheel =
                basicDimensions.Meshing.CentreDistance_a - 0.5 *
                (basicDimensions.Diameters.TipDiameter_da.Worm +
                 basicDimensions.Diameters.RootDiameter_df.Wheel);
            // DIN recomputes the tooth depths from the diameters rather than from the
            // coefficients.
            if (typeModelData.CalcStandard == WormCalcStandard.Din3975)
            {
                basicDimensions.ToothDepth.ReferenceToothDepth_h.Worm =
                    0.5 * (basicDimensions.Diameters.TipDiameter_da.Worm - basicDimensions.Diameters.RootDiameter_df.Worm);
                basicDimensions.ToothDepth.ReferenceToothDepth_h.Wheel =
                    0.5 * (basicDimensions.Diameters.TipDiameter_da.Wheel - basicDimensions.Diameters.RootDiameter_df.Wheel);
            }

            // GOST override. Diameter limits, diameters, pitch diameters, clearances, pressure
            // angle, base values and throat radius come from the GOST model and parameters.
            if (typeModelData.CalcStandard == WormCalcStandard.Gost19650)
            {
                basicDimensions.Diameters.OutsideDiameterMax_de2max = paramGost.Diameter.WormWheelOutsideDiameter_dae2.UpperLimit;
                basicDimensions.Diameters.OutsideDiameterMin_de2min = paramGost.Diameter.WormWheelOutsideDiameter_dae2.LowerLimit;

                basicDimensions.Diameters.ReferenceDiameter_dm.Worm = paramGost.Diameter.ReferenceDiameter_d.Worm;
                basicDimensions.Diameters.ReferenceDiameter_dm.Wheel = paramGost.Diameter.ReferenceDiameter_d.Wheel;
                basicDimensions.Diameters.RootDiameter_df.Worm = paramGost.Diameter.ReferenceDiameter_d.Worm -
                                                                       2 * typeModelDataGost.BasicRack.DedendumCoefficient_star_hf1 *
                                                                       typeModelDataGost.AxialModule_m;
                // The wheel root diameter is the tool-cut value: twice the GOST centre distance
                // minus the tool's tip diameter q0·m0 + 2·ha·m0. With aw = 125, q0 = 10, m0 = 5
                // and ha = 1 it is 190.
                basicDimensions.Diameters.RootDiameter_df.Wheel = 2 *
                                                                        (typeModelDataGost.CenterDistance_aw - 0.5 *
                                                                         (typeModelData.ToolGost.DiameterQuotient_q0 *
                                                                          typeModelData.ToolGost.Module_m0 +
                                                                          2 * typeModelData.ToolGost.AddendumCoeff_star_ha1 *
                                                                          typeModelData.ToolGost.Module_m0));
                basicDimensions.Diameters.TipDiameter_da.Worm = paramGost.Diameter.TipDiameter_da.Worm;
                basicDimensions.Diameters.TipDiameter_da.Wheel = paramGost.Diameter.TipDiameter_da.Wheel;
                // Worm pitch diameter is the GOST working diameter. The wheel's still closes 2a,
                // but with the centre distance already stored in Meshing.
                basicDimensions.Meshing.PitchDiameter_dw.Worm = paramGost.Diameter.WorkWormDiameter_dw1;
                basicDimensions.Meshing.PitchDiameter_dw.Wheel = 2 * basicDimensions.Meshing.CentreDistance_a -
                                                                       basicDimensions.Meshing.PitchDiameter_dw.Worm;
                // GOST clearances are the rack radial gap coefficients times the module, e.g. 0.2
                // · 5 = 1.
                basicDimensions.Meshing.TipClearance_c.Worm = typeModelDataGost.BasicRack.RadialGap_c.Worm *
                                                                    typeModelDataGost.AxialModule_m;
                basicDimensions.Meshing.TipClearance_c.Wheel = typeModelDataGost.BasicRack.RadialGap_c.Wheel *
                                                                     typeModelDataGost.AxialModule_m;
                basicDimensions.NormalPressureAngle_alfan = paramGost.Angle.PressureAngleNormal_alfan;
                basicDimensions.OnlyForTypeI.BaseDiameterForIProfile_db1 = paramGost.Diameter.BasicWormDiameter_db1;
                basicDimensions.OnlyForTypeI.BaseLeadAngleForIProfile_gammab1 = paramGost.Angle.BasicLeadAngle_gammab;

                basicDimensions.ThroatFormRadius_rg2 = paramGost.ThroatFormRadius_rk;
            }

            // A user throat radius overrides every computed value, including the GOST one.
            if (typeModelData.WheelAdditional.UserThroatFormRadius_rg2)
            {
                basicDimensions.ThroatFormRadius_rg2 = typeModelData.WheelAdditional.ThroatFormRadius_rg2;
            }

            #endregion
            return basicDimensions;
        }

        /// <summary>
        /// Определение осевого сечения по ISO 14521 и основного теоретического исходного червяка по ISO 14521
        /// </summary>
        /// <param name="typeModelData">Модель параметров вычислителя</param>
        /// <param name="basicDimensions">Модель базовых основных геометрических размеров червяка и червячного колеса</param>
        /// <returns></returns>
        private WormAxialProfilesParam CalculationWormProfilesParam(WormTypeModelData typeModelData,
            WormWheelBasicDimensions basicDimensions)
        {
            #region Профили ISO 14521 7.1.8
            var profilesParam = new WormAxialProfilesParam();

            switch (typeModelData.WormProfilesType)
            {
                // Profile A needs only the slope a3 = tan alfa0n / cos gammam1.
                case WormProfilesType.A:
                    profilesParam.AINProfiles.Coefficient_a1 = 0;
                    profilesParam.AINProfiles.Coefficient_a2 = 0;
                    profilesParam.AINProfiles.Coefficient_a3 = Math.Tan(typeModelData.Tool.ToolNormalPressureAngle_alfa0n) /
                                                               Math.Cos(typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1);
                    profilesParam.AINProfiles.Parameter_A = 0;

                    break;
                case WormProfilesType.I:
                    profilesParam.AINProfiles.Coefficient_a1 = -typeModelData.PitchModule.UnitLead_pzu1;
                    profilesParam.AINProfiles.Coefficient_a2 = basicDimensions.OnlyForTypeI.BaseDiameterForIProfile_db1 / 2;
                    profilesParam.AINProfiles.Coefficient_a3 =
                        Math.Tan(basicDimensions.OnlyForTypeI.BaseLeadAngleForIProfile_gammab1);
                    profilesParam.AINProfiles.Parameter_A = 0;
                    break;
                // Profile N first derives A from the reference radius, less a term built from the
                // axial thread thickness, the lead angle and the tool angle. a2 and a3 then follow
                // from A.
                case WormProfilesType.N:
                    profilesParam.AINProfiles.Coefficient_a1 = typeModelData.PitchModule.UnitLead_pzu1;
                    profilesParam.AINProfiles.Parameter_A = typeModelData.BaiscRelative.ReferenceDiameterWorm_dm1 / 2 -
                                                            basicDimensions.Thickness.ReferenceAxialThreadThickness_smx1 *
                                                            Math.Cos(typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1) /
                                                            (2 * Math.Tan(typeModelData.Tool.ToolNormalPressureAngle_alfa0n));
                    profilesParam.AINProfiles.Coefficient_a2 = profilesParam.AINProfiles.Parameter_A *
                                                               Math.Sin(typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1) *
                                                               Math.Tan(typeModelData.Tool.ToolNormalPressureAngle_alfa0n) /
                                                               Math.Sqrt(1 + Math.Pow(
                                                                   Math.Sin(typeModelData
                                                                       .BaiscRelative.ReferenceLeadAngle_gammam1) *
                                                                   Math.Tan(typeModelData.Tool
                                                                       .ToolNormalPressureAngle_alfa0n), 2));
                    // a3 divides by A · tan gammam1, so a zero A or lead angle makes it infinite
                    // or NaN; the general check catches the resulting values downstream.
                    profilesParam.AINProfiles.Coefficient_a3 =
                        profilesParam.AINProfiles.Coefficient_a2 /
                        (profilesParam.AINProfiles.Parameter_A *
                         Math.Tan(typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1));

                    break;

                // Any other profile type gets zero A/I/N coefficients; K and C rely on the
                // grinding wheel values instead.
                default:
                    profilesParam.AINProfiles.Coefficient_a1 = 0;
                    profilesParam.AINProfiles.Coefficient_a2 = 0;
                    profilesParam.AINProfiles.Coefficient_a3 = 0;
                    profilesParam.AINProfiles.Parameter_A = 0;
                    break;
            }

            // a4 places the profile so that it passes through the pitch radius rw1 = dw1/2. It
            // evaluates the a1 and a3 terms at the radial distance sqrt(rw1² − a2²).
            if (typeModelData.WormProfilesType == WormProfilesType.A ||
                typeModelData.WormProfilesType == WormProfilesType.I ||
                typeModelData.WormProfilesType == WormProfilesType.N)
            {
                double coef_a4 = -profilesParam.AINProfiles.Coefficient_a1 *
                                      Math.Atan(
                                          Math.Sqrt(Math.Pow(basicDimensions.Meshing.PitchDiameter_dw.Worm / 2, 2) -
                                                    Math.Pow(profilesParam.AINProfiles.Coefficient_a2, 2)) /
                                          profilesParam.AINProfiles.Coefficient_a2);

                // For profile A the atan term is set to zero, leaving only the a3 part of a4.
                if (typeModelData.WormProfilesType == WormProfilesType.A)
                {
                    coef_a4 = 0;
                }

                // With a2 = 0 the root equals rw1. For profile A with rw1 = 25 and a3 ≈ 0.371, a4
                // ≈ −9.28.
                profilesParam.AINProfiles.Coefficient_a4 = coef_a4 - profilesParam.AINProfiles.Coefficient_a3 *
                                                           Math.Sqrt(Math.Pow(basicDimensions.Meshing.PitchDiameter_dw.Worm / 2, 2) -
                                                                     Math.Pow(profilesParam.AINProfiles.Coefficient_a2, 2));
            }
            else
            {
                // K and C profiles do not use a4.
                profilesParam.AINProfiles.Coefficient_a4 = 0;
            }

            #endregion

            #region Профили ISO 14521 7.1.9

            // The grinding wheel centre distance a0 is the sum of the wheel's tip radius and the
            // worm root radius, for example 200/2 + 38/2 = 119.
            profilesParam.KCProfiles.GrindingWheelCentreDistance_a0 = typeModelData.Tool.ToolGrindingWheel.TipDiameter_DGa /
                                                                      2 +
                                                                      basicDimensions.Diameters.RootDiameter_df.Worm / 2;
            //расстояние центра круга и оси червяка

            profilesParam.KCProfiles.GrindingWheelNominalRadius_RGm = //радиус начального круга
                profilesParam.KCProfiles.GrindingWheelCentreDistance_a0 - basicDimensions.Diameters.ReferenceDiameter_dm.Worm / 2;

            // The grinding wheel x coordinate comes from module, lead angle and axial thread
            // thickness.
            profilesParam.KCProfiles.GrindingWheelNominalXCoordinate_xGm =
                WormAxialProfilesParam.KCProfilesParam.CalcGrindingWheelNominalXCoordinate_xGm(
                    typeModelData.PitchModule.AxialModule_mx1,
                    typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1,
                    basicDimensions.Thickness.ReferenceAxialThreadThickness_smx1);

            // c1 combines a0 and the unit lead through the lead angle. It and xGm are the K/C
            // values passed on to the output geometry.
            profilesParam.KCProfiles.Coefficient_c1 =
                profilesParam.KCProfiles.GrindingWheelCentreDistance_a0 * Math.Cos(typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1) +
                typeModelData.PitchModule.UnitLead_pzu1 * Math.Sin(typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1);

            #endregion
            return profilesParam;
        }

        /// <summary>
        /// Формирует геометрические параметры для формирования червяка и колеса
        /// </summary>
        /// <param name="typeModelData"></param>
        /// <param name="basicDimensions"></param>
        /// <param name="profilesParam"></param>
        /// <returns></returns>
        private WormStandardGeometricalParameters CalculationWormStandardGeometricalParameters(WormTypeModelData typeModelData,
            WormWheelBasicDimensions basicDimensions, WormAxialProfilesParam profilesParam)
        {
            #region Стандартные геометрические параметры и 7.1.11.4 - Параметры Din

            // Copies dimensions into one output object with their limits and computes the
            // calculated worm chamfer and the DIN control values. It then sets the chamfer and
            // general validity flags; every later stage reads this object.
            var geomParam = new WormStandardGeometricalParameters();

            // Loader instance passed to the roll diameter lookups below.
            var standardValuesLoader = StandardValuesLoader.Instance;

            #region Углы
            // Angles stay in radians here; MapParameters adds degree copies.
            geomParam.Angle.BaseLeadAngleForIProfile_gammab1 = basicDimensions.OnlyForTypeI.BaseLeadAngleForIProfile_gammab1;
            geomParam.Angle.NormalPressureAngle_alfan = basicDimensions.NormalPressureAngle_alfan;
            geomParam.Angle.ReferenceHelixAngle_betam1 = basicDimensions.ReferenceHelixAngle_betam1;
            geomParam.Angle.ReferenceLeadAngle_gammam1 = typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1;

            // Transverse pressure angle alfat = atan(tan alfan / cos gammam1). For 20 degrees and
            // gammam1 ≈ 11.31 degrees it is about 20.36 degrees.
            geomParam.Angle.TransversePressureAngle_alfat =
                Math.Atan(Math.Tan(geomParam.Angle.NormalPressureAngle_alfan) / Math.Cos(typeModelData.BaiscRelative.ReferenceLeadAngle_gammam1));
            #endregion
            #region Базовый исходный контур
            // The rack coefficients are copied unchanged from the model.
            geomParam.BasicRack.AddendumCoefficient_star_ham.Worm = typeModelData.BasicRack.AddendumCoefficient_star_ham.Worm;
            geomParam.BasicRack.AddendumCoefficient_star_ham.Wheel = typeModelData.BasicRack.AddendumCoefficient_star_ham.Wheel;
            geomParam.BasicRack.DedendumCoefficient_star_hfm.Worm = typeModelData.BasicRack.DedendumCoefficient_star_hfm.Worm;
            geomParam.BasicRack.DedendumCoefficient_star_hfm.Wheel = typeModelData.BasicRack.DedendumCoefficient_star_hfm.Wheel;
            #endregion
            geomParam.CentreDistance_a = typeModelData.BaiscRelative.CentreDistance_a;
            #region Высота зуба
            // Depths and clearances come from the basic dimensions, including any DIN or GOST
            // overrides applied there.
            geomParam.Depth.OutsideAddendumWheel_he2 = basicDimensions.ToothDepth.OutsideAddendumWheel_he2;
            geomParam.Depth.ReferenceAddendum_ham.Worm = basicDimensions.ToothDepth.ReferenceAddendum_ham.Worm;
            geomParam.Depth.ReferenceAddendum_ham.Wheel = basicDimensions.ToothDepth.ReferenceAddendum_ham.Wheel;
            geomParam.Depth.ReferenceDedendum_hfm.Worm = basicDimensions.ToothDepth.ReferenceDedendum_hfm.Worm;
            geomParam.Depth.ReferenceDedendum_hfm.Wheel = basicDimensions.ToothDepth.ReferenceDedendum_hfm.Wheel;
            geomParam.Depth.ReferenceToothDepth_h.Worm = basicDimensions.ToothDepth.ReferenceToothDepth_h.Worm;
            geomParam.Depth.ReferenceToothDepth_h.Wheel = basicDimensions.ToothDepth.ReferenceToothDepth_h.Wheel;
            geomParam.Depth.TipClearance_c.Worm = basicDimensions.Meshing.TipClearance_c.Worm;
            geomParam.Depth.TipClearance_c.Wheel = basicDimensions.Meshing.TipClearance_c.Wheel;
            #endregion
            geomParam.DiameterAndRadius.BaseDiameterForIProfile_db1 = basicDimensions.OnlyForTypeI.BaseDiameterForIProfile_db1;
            #region Диаметры
            // The outside diameter must stay within its limits (LessOrEqual). DIN sets no upper
            // limit, since its maximum was never adjusted.
            geomParam.DiameterAndRadius.OutsideDiameter_de2.Value = basicDimensions.Diameters.OutsideDiameter_de2;
            geomParam.DiameterAndRadius.OutsideDiameter_de2.LowerLimit = basicDimensions.Diameters.OutsideDiameterMin_de2min;
            geomParam.DiameterAndRadius.OutsideDiameter_de2.LimitCondition = LimitCondition.LessOrEqual;
            if (typeModelData.CalcStandard != WormCalcStandard.Din3975)
            {
                geomParam.DiameterAndRadius.OutsideDiameter_de2.UpperLimit = basicDimensions.Diameters.OutsideDiameterMax_de2max;
            }

            geomParam.DiameterAndRadius.PitchDiameter_dw.Worm = basicDimensions.Meshing.PitchDiameter_dw.Worm;
            geomParam.DiameterAndRadius.PitchDiameter_dw.Wheel = basicDimensions.Meshing.PitchDiameter_dw.Wheel;
            geomParam.DiameterAndRadius.ReferenceDiameter_dm.Worm = basicDimensions.Diameters.ReferenceDiameter_dm.Worm;
            geomParam.DiameterAndRadius.ReferenceDiameter_dm.Wheel = basicDimensions.Diameters.ReferenceDiameter_dm.Wheel;
            geomParam.DiameterAndRadius.RootDiameter_df.Worm = basicDimensions.Diameters.RootDiameter_df.Worm;
            geomParam.DiameterAndRadius.RootDiameter_df.Wheel = basicDimensions.Diameters.RootDiameter_df.Wheel;

            // The throat radius must be at least rg2min.
            geomParam.DiameterAndRadius.ThroatFormRadius_rg2.Value = basicDimensions.ThroatFormRadius_rg2;
            geomParam.DiameterAndRadius.ThroatFormRadius_rg2.LowerLimit = basicDimensions.ThroatFormRadiusMin_rg2min;
            geomParam.DiameterAndRadius.ThroatFormRadius_rg2.LimitCondition = LimitCondition.GreaterOrEqual;

            geomParam.DiameterAndRadius.TipDiameter_da.Worm = basicDimensions.Diameters.TipDiameter_da.Worm;
            geomParam.DiameterAndRadius.TipDiameter_da.Wheel = basicDimensions.Diameters.TipDiameter_da.Wheel;

            // The wheel body contour is computed with the wheel tip clearance. The y of its top
            // section line's positive radius intersection sets the minimum rim width and enters
            // the wheel chamfer check below.
            var wheelBodyContourParam = WormWheelBodyContourParam.WormWheelBodyContourCalc(geomParam, geomParam.Depth.TipClearance_c.Wheel);

            // The rim width must be strictly greater than twice that intersection.
            geomParam.FaceWidth.WheelRimWidth_b2R.LowerLimit = 2 * wheelBodyContourParam.TopSectionLine.RadiusItersectionPositive.Y;
            geomParam.FaceWidth.WheelRimWidth_b2R.Value = basicDimensions.FaceWidth.WheelRimWidth_b2R;
            geomParam.FaceWidth.WheelRimWidth_b2R.LimitCondition = LimitCondition.Greater;
            #endregion
            #region Ширина червяка
            // The worm face width must be at least the minimum width from the basic dimensions.
            geomParam.FaceWidth.WormFaceWidth_b1.Value = basicDimensions.FaceWidth.WormFaceWidth_b1;
            geomParam.FaceWidth.WormFaceWidth_b1.LowerLimit = basicDimensions.FaceWidth.WormFaceWidthMin_b1min;
            geomParam.FaceWidth.WormFaceWidth_b1.LimitCondition = LimitCondition.GreaterOrEqual;
            #endregion
            #region Фаски
            // Chamfer offsets are copied so that the body contour in the section generator can cut
            // the corners.
            geomParam.FaceWidth.WormChamfer.IsChamfer = typeModelData.WormAdditional.IsChamfer;
            geomParam.FaceWidth.WormChamfer.LeftChamfer.Offset1 = typeModelData.WormAdditional.LeftChamfer.Offset1;
            geomParam.FaceWidth.WormChamfer.LeftChamfer.Offset2 = typeModelData.WormAdditional.LeftChamfer.Offset2;
            geomParam.FaceWidth.WormChamfer.RightChamfer.Offset1 = typeModelData.WormAdditional.RightChamfer.Offset1;
            geomParam.FaceWidth.WormChamfer.RightChamfer.Offset2 = typeModelData.WormAdditional.RightChamfer.Offset2;

            geomParam.FaceWidth.WheelChamfer.IsChamfer = typeModelData.WheelAdditional.IsChamfer;
            geomParam.FaceWidth.WheelChamfer.LeftChamfer.Offset1 = typeModelData.WheelAdditional.LeftChamfer.Offset1;
            geomParam.FaceWidth.WheelChamfer.LeftChamfer.Offset2 = typeModelData.WheelAdditional.LeftChamfer.Offset2;
            geomParam.FaceWidth.WheelChamfer.RightChamfer.Offset1 = typeModelData.WheelAdditional.RightChamfer.Offset1;
            geomParam.FaceWidth.WheelChamfer.RightChamfer.Offset2 = typeModelData.WheelAdditional.RightChamfer.Offset2;
            #endregion
            #region Размеры по ISO 14521
            // Rim thickness is 2.5·mx1, i.e. 12.5 for mx1 = 5.
            geomParam.ForIso14521.RimThickness_sk = 2.5 * typeModelData.PitchModule.AxialModule_mx1;

            // Bearing spacing l1 defaults to twice the worm face width, and l11 and l12 split it
            // in half. For b1 = 60 this gives l1 = 120 and 60/60.
            geomParam.ForIso14521.BearingSpacing_l1 = 2 * geomParam.FaceWidth.WormFaceWidth_b1.Value;
            if (Data.StrengthInput.IsoAndDin.Other.BearingSpacing_l1.UseValue)
            {
                geomParam.ForIso14521.BearingSpacing_l1 = Data.StrengthInput.IsoAndDin.Other.BearingSpacing_l1.Value;
            }

            geomParam.ForIso14521.BearingSpacing_l11 = 0.5 * geomParam.ForIso14521.BearingSpacing_l1;
            geomParam.ForIso14521.BearingSpacing_l12 = geomParam.ForIso14521.BearingSpacing_l11;
            // A user l11 sets l12 = l1 − l11, so l11 = 50 gives 50/70.
            if (Data.StrengthInput.IsoAndDin.Other.BearingSpacing_l11.UseValue)
            {
                geomParam.ForIso14521.BearingSpacing_l11 = Data.StrengthInput.IsoAndDin.Other.BearingSpacing_l11.Value;
                geomParam.ForIso14521.BearingSpacing_l12 = geomParam.ForIso14521.BearingSpacing_l1 -
                                                           geomParam.ForIso14521.BearingSpacing_l11;
            }

            // A user l12 is applied after l11 and wins the same way. With both set, l11 is
            // recomputed from l12.
            if (Data.StrengthInput.IsoAndDin.Other.BearingSpacing_l12.UseValue)
            {
                geomParam.ForIso14521.BearingSpacing_l12 = Data.StrengthInput.IsoAndDin.Other.BearingSpacing_l12.Value;
                geomParam.ForIso14521.BearingSpacing_l11 = geomParam.ForIso14521.BearingSpacing_l1 -
                                                           geomParam.ForIso14521.BearingSpacing_l12;
            }

            #endregion
            #region Модули и шаг
            // Modules, pitches and ratio come straight from the model, so on the GOST path they
            // are the GOST values.
            geomParam.GearRatio_u = typeModelData.GearRatio_u;
            geomParam.Module.AxialModule_mx1 = typeModelData.PitchModule.AxialModule_mx1;
            geomParam.Module.NormalModule_mn = typeModelData.PitchModule.NormalModule_mn;
            geomParam.Module.TransverseModule_mt2 = typeModelData.PitchModule.TransverseModule_mt2;
            geomParam.Pitch.AxialPitch_px1 = typeModelData.PitchModule.AxialPitch_px1;
            geomParam.Pitch.BaseNormalPitch_pbn1 = basicDimensions.OnlyForTypeI.BaseNormalPitch_pbn1;
            geomParam.Pitch.DiameterQuotient_q1 = typeModelData.PitchModule.DiameterQuotient_q1;
            geomParam.Pitch.Lead_pz1 = typeModelData.PitchModule.Lead_pz1;
            geomParam.Pitch.NormalPitch_pn1 = typeModelData.PitchModule.NormalPitch_pn1;
            geomParam.Pitch.TransversePitch_pt2 = typeModelData.PitchModule.TransversePitch_pt2;
            geomParam.Pitch.UnitLead_pzu1 = typeModelData.PitchModule.UnitLead_pzu1;
            #endregion
            #region профили
            // Profile coefficients are copied for use by the point calculations in the section
            // generator.
            geomParam.Profile.AINProfiles.Coefficient_a1 = profilesParam.AINProfiles.Coefficient_a1;
            geomParam.Profile.AINProfiles.Coefficient_a2 = profilesParam.AINProfiles.Coefficient_a2;
            geomParam.Profile.AINProfiles.Coefficient_a3 = profilesParam.AINProfiles.Coefficient_a3;
            geomParam.Profile.AINProfiles.Coefficient_a4 = profilesParam.AINProfiles.Coefficient_a4;
            geomParam.Profile.AINProfiles.Parameter_A = profilesParam.AINProfiles.Parameter_A;

            geomParam.Profile.KCProfiles.Coefficient_c1 = profilesParam.KCProfiles.Coefficient_c1;
            geomParam.Profile.KCProfiles.GrindingWheelNominalXCoordinate_xGm = profilesParam.KCProfiles.GrindingWheelNominalXCoordinate_xGm;
            #endregion
            geomParam.TeethNumber_z.Worm = typeModelData.TeethNumber_z.Worm;
            geomParam.TeethNumber_z.Wheel = typeModelData.TeethNumber_z.Wheel;

            // Thicknesses and space widths come from the basic dimensions; the shift coefficient
            // comes from the model.
            geomParam.Thickness.ThreadThicknessCoefficientWorm_starSmx1 = typeModelData.ThreadThicknessCoefficientWorm_starSmx1;
            geomParam.Thickness.AxialBacklash = basicDimensions.Thickness.AxialBacklash;
            geomParam.Thickness.NormalSpaceWidth_en1 = basicDimensions.Thickness.NormalSpaceWidth_en1;
            geomParam.Thickness.NormalThreadThickness_sn1 = basicDimensions.Thickness.NormalThreadThickness_sn1;
            geomParam.Thickness.ProfileShiftCoefficientWheel_x2 = typeModelData.BaiscRelative.ProfileShiftCoefficientWheel_x2;
            geomParam.Thickness.ReferenceAxialSpaceWidth_emx1 = basicDimensions.Thickness.ReferenceAxialSpaceWidth_emx1;
            geomParam.Thickness.ReferenceAxialThreadThickness_smx1 = basicDimensions.Thickness.ReferenceAxialThreadThickness_smx1;
            geomParam.Thickness.ReferenceTransverseSpaceWidth_em2 = basicDimensions.Thickness.ReferenceTransverseSpaceWidth_em2;
            geomParam.Thickness.ReferenceTransverseToothThickness_sm2 = basicDimensions.Thickness.ReferenceTransverseToothThickness_sm2;

            geomParam.Tool.CurvatureRadius_roGm = typeModelData.Tool.ToolGrindingWheel.CurvatureRadius_roGm;
            geomParam.Tool.GrindingWheelCentreDistance_a0 = profilesParam.KCProfiles.GrindingWheelCentreDistance_a0;
            geomParam.Tool.GrindingWheelNominalRadius_RGm = profilesParam.KCProfiles.GrindingWheelNominalRadius_RGm;
            geomParam.Tool.TipDiameter_DGa = typeModelData.Tool.ToolGrindingWheel.TipDiameter_DGa;
            geomParam.Tool.ToolNormalPressureAngle_alfa0n = typeModelData.Tool.ToolNormalPressureAngle_alfa0n;
            geomParam.Tool.ToolTransversePressureAngle_alfa0t = typeModelData.Tool.ToolTransversePressureAngle_alfa0t;
            // The worm tool cutting radius is the centre distance minus the wheel root radius, 125
            // − 94 = 31 in the example. The wheel section search starts its top boundary from it.
            geomParam.Tool.WormToolСuttingRadius_ra0 = geomParam.CentreDistance_a - 0.5 * geomParam.DiameterAndRadius.RootDiameter_df.Wheel;

            // The GOST rack, worm shift and tool rack are carried to the output only on the GOST
            // path.
            if (typeModelData.CalcStandard == WormCalcStandard.Gost19650)
            {
                geomParam.BasicRackGost = typeModelData.BasicRackGost;
                geomParam.Thickness.ProfileShiftCoefficientWorm_x = typeModelData.ProfileShiftCoefficientWormGost_x;
                geomParam.ToolGost = typeModelData.ToolGost;
            }
            #endregion

            #region Велечина выреза по расчитанному диаметру выреза
            // A calculated chamfer needs a binding with a known worm diameter: either binding by
            // both members, or binding by worm with a diameter above 0.0001.
            if (_assemblyInfo != null &&
                (_assemblyInfo.BindingType == WormBindingGeometry.BindingType.ByBoth ||
                 (_assemblyInfo.BindingType == WormBindingGeometry.BindingType.ByWorm && _assemblyInfo.Worm.Diameter > 0.0001)))
            {

                // Runs only when automatic chamfer is requested in the input.
                if (typeModelData.WormAdditional.CalculationChamferByShaftDiameter)
                {
                    var wormShaftDiameter = _assemblyInfo.Worm.Diameter;
                    // The chamfer's radial size is half the gap between the worm tip diameter and
                    // the shaft diameter; shaft 30 and tip 60 give 15.
                    var chamferRadialSize = 0.5 * (geomParam.DiameterAndRadius.TipDiameter_da.Worm - wormShaftDiameter);
                    var chamferAngle = geomParam.Angle.NormalPressureAngle_alfan;
                    // The chamfer is calculated only when the radial size exceeds the thread depth
                    // (shaft below the root diameter) and the shaft diameter is positive. In the
                    // example 15 > (60 − 38)/2 = 11.
                    if (chamferRadialSize > 0.5 * (geomParam.DiameterAndRadius.TipDiameter_da.Worm - geomParam.DiameterAndRadius.RootDiameter_df.Worm) && wormShaftDiameter>0)
                    {
                        // The angle is stored in degrees, converted from the normal pressure
                        // angle.
                        geomParam.WormCalculationChamfer.Angle = chamferAngle / KoefPi;
                        // The axial chamfer length is the radial size times tan alfan, about 15 ·
                        // 0.364 = 5.46 at 20 degrees.
                        geomParam.WormCalculationChamfer.Offset1 = chamferRadialSize * Math.Tan(chamferAngle);

                        // Both chamfers together must take less than half the face width: 2 · 5.46
                        // = 10.92 < 30 for b1 = 60.
                        if (2 * geomParam.WormCalculationChamfer.Offset1 < 0.5 * geomParam.FaceWidth.WormFaceWidth_b1.Value)
                        {
                            geomParam.WormCalculationChamfer.CalculationChamferIsCorrect = true;
                        }
                        else
                        {
                            geomParam.Check.WormCalculationChamferIsCorrect = false;
                        }
                    }
                    else
                    {
                        geomParam.Check.WormCalculationChamferIsCorrect = false;
                    }
                }
            }
            #endregion
            #region Стандартные параметры контроля - Din
            // Расчёт стандартных параметров контроля
            geomParam.StandardControl.GostRollDiameter_D =
                DefineRollDiameter.WormDefine(standardValuesLoader, geomParam.Module.AxialModule_mx1);
            // DIN chord heights for the worm and the wheel. The wheel's also uses tooth and thread
            // thicknesses, the lead angle and the throat radius.
            geomParam.StandardControl.DinHeightChord_h =
                WormStandardParameters.DinParameters
                    .WormHeightChordCalc(geomParam.DiameterAndRadius.ReferenceDiameter_dm.Worm,
                        geomParam.DiameterAndRadius.TipDiameter_da.Worm);
            // Wheel chord height is computed from the source values listed here.
            geomParam.StandardControl.DinHeightChordWheel_h = 
                WormStandardParameters.DinParameters
                    .WheelHeightChordSourceCalc(geomParam.DiameterAndRadius.ReferenceDiameter_dm.Wheel, 
                        geomParam.DiameterAndRadius.TipDiameter_da.Wheel,
                        geomParam.Thickness.ReferenceTransverseToothThickness_sm2, 
                        geomParam.Angle.ReferenceLeadAngle_gammam1, 
                        geomParam.DiameterAndRadius.ThroatFormRadius_rg2.Value, 
                        geomParam.Thickness.ReferenceAxialThreadThickness_smx1);
            // DIN measuring roll diameters for worm and wheel are looked up by axial module.
            geomParam.StandardControl.DinRollDiameter_D =
                DefineRollDiameter.WormDefineDin(WormToothType.Worm, standardValuesLoader, geomParam.Module.AxialModule_mx1);
            geomParam.StandardControl.DinRollDiameterWheel_D =
                DefineRollDiameter.WormDefineDin(WormToothType.Wheel, standardValuesLoader, geomParam.Module.AxialModule_mx1);
            // Number of wheel teeth spanned by the general normal measurement, computed from the
            // finished geometry.
            geomParam.StandardControl.WheelMeasureTeethNumber_k = 
                WormStandardParameters.DinParameters.GeneralNormalTeethNumberCalc(geomParam);
            #endregion
            #region Расчеты на валидность

            //проверка корректности фасок колеса:

            var maxChamferWidth1 = 0.5 * geomParam.FaceWidth.WheelRimWidth_b2R.Value -
                                         (geomParam.FaceWidth.WheelChamfer.LeftChamfer.Offset1 +
                                          wheelBodyContourParam.TopSectionLine.RadiusItersectionPositive.Y);

            // Room left for each wheel chamfer is half the rim width minus that side's first
            // offset and the contour intersection y. With rim 45, offset 1 and y 20 it is 1.5.
            var maxChamferWidth2 = 0.5 * geomParam.FaceWidth.WheelRimWidth_b2R.Value -
                                   (geomParam.FaceWidth.WheelChamfer.RightChamfer.Offset1 +
                                    wheelBodyContourParam.TopSectionLine.RadiusItersectionPositive.Y);



            // Either room being zero or negative clears the chamfer, throat radius and outside
            // diameter flag.
            if ((maxChamferWidth1 <= 0 || maxChamferWidth2 <= 0))
            {
                geomParam.Check.ChamferAndRg2AndDe2IsCorrect = false;
            }
            else
            {
                geomParam.Check.ChamferAndRg2AndDe2IsCorrect = true;
            }

            // General check. Every listed value must be finite, and diameters, angles, widths,
            // centre distance, thicknesses and tool values must be above zero. Tip clearances may
            // be zero but not negative, and there must be at least 1 worm thread and 4 wheel
            // teeth. The thread thickness coefficient must lie strictly between 0 and 1, and
            // ParametersIsCorrections must still be set.
            if (double.IsNaN(geomParam.Angle.NormalPressureAngle_alfan) ||
                    double.IsInfinity(geomParam.Angle.NormalPressureAngle_alfan) ||
                    double.IsNaN(geomParam.DiameterAndRadius.TipDiameter_da.Worm) ||
                    double.IsInfinity(geomParam.DiameterAndRadius.TipDiameter_da.Worm) ||
                    double.IsNaN(geomParam.DiameterAndRadius.TipDiameter_da.Wheel) ||
                    double.IsInfinity(geomParam.DiameterAndRadius.TipDiameter_da.Wheel) ||
                    double.IsNaN(geomParam.DiameterAndRadius.ReferenceDiameter_dm.Worm) ||
                    double.IsInfinity(geomParam.DiameterAndRadius.ReferenceDiameter_dm.Worm) ||
                    double.IsNaN(geomParam.DiameterAndRadius.ReferenceDiameter_dm.Wheel) ||
                    double.IsInfinity(geomParam.DiameterAndRadius.ReferenceDiameter_dm.Wheel) ||
                    double.IsNaN(geomParam.DiameterAndRadius.PitchDiameter_dw.Worm) ||
                    double.IsInfinity(geomParam.DiameterAndRadius.PitchDiameter_dw.Worm) ||
                    double.IsNaN(geomParam.DiameterAndRadius.PitchDiameter_dw.Wheel) ||
                    double.IsInfinity(geomParam.DiameterAndRadius.PitchDiameter_dw.Wheel) ||
                    double.IsNaN(geomParam.DiameterAndRadius.RootDiameter_df.Worm) ||
                    double.IsInfinity(geomParam.DiameterAndRadius.RootDiameter_df.Worm) ||
                    double.IsNaN(geomParam.DiameterAndRadius.RootDiameter_df.Wheel) ||
                    double.IsInfinity(geomParam.DiameterAndRadius.RootDiameter_df.Wheel) ||
                    double.IsNaN(geomParam.DiameterAndRadius.OutsideDiameter_de2.Value) ||
                    double.IsInfinity(geomParam.DiameterAndRadius.OutsideDiameter_de2.Value) ||
                    double.IsNaN(geomParam.Depth.TipClearance_c.Worm) ||
                    double.IsInfinity(geomParam.Depth.TipClearance_c.Worm) ||
                    double.IsNaN(geomParam.Angle.ReferenceLeadAngle_gammam1) ||
                    double.IsInfinity(geomParam.Angle.ReferenceLeadAngle_gammam1) ||
                    double.IsNaN(geomParam.CentreDistance_a) ||
                    double.IsInfinity(geomParam.CentreDistance_a) ||
                    double.IsNaN(geomParam.FaceWidth.WormFaceWidth_b1.Value) ||
                    double.IsInfinity(geomParam.FaceWidth.WormFaceWidth_b1.Value) ||
                    double.IsNaN(geomParam.FaceWidth.WheelRimWidth_b2R.Value) ||
                    double.IsInfinity(geomParam.FaceWidth.WheelRimWidth_b2R.Value) ||
                    double.IsNaN(geomParam.TeethNumber_z.Worm) ||
                    double.IsInfinity(geomParam.TeethNumber_z.Worm) ||
                    double.IsNaN(geomParam.TeethNumber_z.Wheel) ||
                    double.IsInfinity(geomParam.TeethNumber_z.Wheel) ||
                    double.IsNaN(geomParam.Thickness.ReferenceAxialThreadThickness_smx1) ||
                    double.IsInfinity(geomParam.Thickness.ReferenceAxialThreadThickness_smx1) ||
                    double.IsNaN(geomParam.Thickness.ReferenceAxialSpaceWidth_emx1) ||
                    double.IsInfinity(geomParam.Thickness.ReferenceAxialSpaceWidth_emx1) ||
                    double.IsNaN(geomParam.Thickness.ReferenceTransverseToothThickness_sm2) ||
                    double.IsInfinity(geomParam.Thickness.ReferenceTransverseToothThickness_sm2) ||
                    double.IsNaN(geomParam.Thickness.ReferenceTransverseSpaceWidth_em2) ||
                    double.IsInfinity(geomParam.Thickness.ReferenceTransverseSpaceWidth_em2) ||
                    double.IsNaN(geomParam.Thickness.ThreadThicknessCoefficientWorm_starSmx1) ||
                    double.IsInfinity(geomParam.Thickness.ThreadThicknessCoefficientWorm_starSmx1) ||
                    double.IsNaN(geomParam.Tool.CurvatureRadius_roGm) ||
                    double.IsInfinity(geomParam.Tool.CurvatureRadius_roGm) ||
                    double.IsNaN(geomParam.Tool.GrindingWheelCentreDistance_a0) ||
                    double.IsInfinity(geomParam.Tool.GrindingWheelCentreDistance_a0) ||
                    double.IsNaN(geomParam.Tool.GrindingWheelNominalRadius_RGm) ||
                    double.IsInfinity(geomParam.Tool.GrindingWheelNominalRadius_RGm) ||
                    double.IsNaN(geomParam.Tool.TipDiameter_DGa) ||
                    double.IsInfinity(geomParam.Tool.TipDiameter_DGa) ||
                    double.IsNaN(geomParam.Tool.ToolNormalPressureAngle_alfa0n) ||
                    double.IsInfinity(geomParam.Tool.ToolNormalPressureAngle_alfa0n) ||
                    double.IsNaN(geomParam.Tool.ToolTransversePressureAngle_alfa0t) ||
                    double.IsInfinity(geomParam.Tool.ToolTransversePressureAngle_alfa0t) ||
                    double.IsNaN(geomParam.WormCalculationChamfer.Angle) ||
                    double.IsInfinity(geomParam.WormCalculationChamfer.Angle) ||
                    double.IsNaN(geomParam.WormCalculationChamfer.Offset1) ||
                    double.IsInfinity(geomParam.WormCalculationChamfer.Offset1) ||
                    geomParam.Angle.NormalPressureAngle_alfan <= 0 ||
                    geomParam
                        .DiameterAndRadius.TipDiameter_da.Worm <= 0 ||
                    geomParam.DiameterAndRadius.TipDiameter_da.Wheel <= 0 ||
                    geomParam.DiameterAndRadius.ReferenceDiameter_dm.Worm <= 0 ||
                    geomParam.DiameterAndRadius.ReferenceDiameter_dm.Wheel <= 0 ||
                    geomParam.DiameterAndRadius.PitchDiameter_dw.Worm <= 0 ||
                    geomParam.DiameterAndRadius.PitchDiameter_dw.Wheel <= 0 ||
                    geomParam.DiameterAndRadius.RootDiameter_df.Worm <= 0 ||
                    geomParam.DiameterAndRadius.RootDiameter_df.Wheel <= 0 ||
                    geomParam.DiameterAndRadius.OutsideDiameter_de2.Value <= 0 ||
                    geomParam.Depth.TipClearance_c.Worm < 0 ||
                    geomParam.Depth.TipClearance_c.Wheel < 0 ||
                    geomParam.Angle.ReferenceLeadAngle_gammam1 <= 0 ||
                    geomParam.CentreDistance_a <= 0 ||
                    geomParam.FaceWidth.WormFaceWidth_b1.Value <= 0 ||
                    geomParam.FaceWidth.WheelRimWidth_b2R.Value <= 0 ||
                    geomParam.TeethNumber_z.Worm < 1 ||
                    geomParam.TeethNumber_z.Wheel < 4 ||
                    geomParam.Thickness.ReferenceAxialThreadThickness_smx1 <= 0 ||
                    geomParam.Thickness.ReferenceAxialSpaceWidth_emx1 <= 0 ||
                    geomParam.Thickness.ReferenceTransverseToothThickness_sm2 <= 0 ||
                    geomParam.Thickness.ReferenceTransverseSpaceWidth_em2 <= 0 ||
                    geomParam.Thickness.ThreadThicknessCoefficientWorm_starSmx1 <= 0 ||
                    geomParam.Thickness.ThreadThicknessCoefficientWorm_starSmx1 >= 1 ||
                    geomParam.Tool.CurvatureRadius_roGm <= 0 ||
                    geomParam.Tool.GrindingWheelCentreDistance_a0 <= 0 ||
                    geomParam.Tool.GrindingWheelNominalRadius_RGm <= 0 ||
                    geomParam.Tool.TipDiameter_DGa <= 0 ||
                    geomParam.Tool.ToolNormalPressureAngle_alfa0n <= 0 ||
                    geomParam.Tool.ToolTransversePressureAngle_alfa0t <= 0 ||
                    geomParam.WormCalculationChamfer.Offset1 <= 0 ||
                    geomParam.WormCalculationChamfer.Angle <= 0 ||
                    !typeModelData.BaiscRelative.ParametersIsCorrections)
            {
                geomParam.Check.GeneralParametersIsCorrect = false;
            }
            else
            {
                geomParam.Check.GeneralParametersIsCorrect = true;
            }
            #endregion

            return geomParam;
        }

        private WormOutParameters CalculationWormOutParameters(WormTypeModelData typeModelData, WormStandardGeometricalParameters geomParam,
            WormModelDataAndGeometryParameters paramZerolOffsetWorm, WormModelDataAndGeometryParameters paramZerolOffsetWheel, WormModelDataAndGeometryParameters parametersForWheelGen,
            WormAdditionalCalculation additionalCalculation)
        {
            // Works in this order: assembly placement, offset objects, worm axial section, worm
            // and wheel contours and axes, optional DIN control (which returns early), wheel
            // sections, removal of bad sections, match points, section checks and the wheel's
            // angular positioning.
            var outParam = new WormOutParameters();

            // When the wheel shift is zero, these come from the empty sets created in the
            // constructor.
            var typeModelDataZero = paramZerolOffsetWorm.ModelData;
            var geomParamZerlOffset = paramZerolOffsetWorm.GeometryParameters;

            var typeModelDataZerolOffsetWheel = paramZerolOffsetWheel.ModelData;
            var geomParamZerlOffsetWheel = paramZerolOffsetWheel.GeometryParameters;

            #region Параметры смещения для нарезания червяка

            // Binding by both members. Translations come from the projected centre lengths. The
            // rotations align the wheel's X axis and the worm's Y axis with their counterparts,
            // with signs read from direction products compared with zero.
            if ((_assemblyInfo != null) &&
                _assemblyInfo.BindingType == WormBindingGeometry.BindingType.ByBoth)
            {
                // Each member is moved by the projected length of the other's centre.
                outParam.WheelAssembly.TranslationByY = _assemblyInfo.WormCenterProjectedLength;
                outParam.WormAssembly.TranslationByX = _assemblyInfo.WheelCenterProjectedLength;

                // The worm's Z direction is the cross product of its X and Y axes.
                var wormDirectionZ = _assemblyInfo.Worm.AxisX.Direction.CrossProduct(_assemblyInfo.Worm.AxisY.Direction);

                // The wheel's normal (X cross Y) is multiplied with the worm X axis; its sign
                // picks the rotation direction around Y.
                var wheelProjectionDirection = (SelroLia.Model.Model3D.Geometry.BaseDirection) _assemblyInfo.Wheel.AxisX.Direction
                                                   .CrossProduct(_assemblyInfo.Wheel.AxisY.Direction) *
                                               _assemblyInfo.Worm.AxisX.Direction;
                var wormProjectionDirection =
                    (SelroLia.Model.Model3D.Geometry.BaseDirection) wormDirectionZ * _assemblyInfo.Wheel.AxisY.Direction;

                // The angle between the two X axes is in radians and becomes degrees through
                // KoefPi.
                var rotAng1 =
                    WormAdditionalCalcFunctions.AngleBetweenDirections(
                        _assemblyInfo.Worm.AxisX.Direction, _assemblyInfo.Wheel.AxisX.Direction);

                // A negative product keeps the angle positive, otherwise it is negated. A product
                // of exactly zero takes the negated branch.
                if (wheelProjectionDirection < 0)
                {
                    outParam.WheelAssembly.RotationAroundY = rotAng1 / KoefPi;
                }
                else
                {
                    outParam.WheelAssembly.RotationAroundY = -rotAng1 / KoefPi;
                }

                // The angle between the two Y axes, signed by the worm Z direction against the
                // wheel Y axis; zero counts as positive here.
                var rotAng2 =
                    WormAdditionalCalcFunctions.AngleBetweenDirections(_assemblyInfo.Worm.AxisY.Direction,
                        _assemblyInfo.Wheel.AxisY.Direction);

                if (wormProjectionDirection >= 0)
                {
                    outParam.WormAssembly.RotationAroundX = rotAng2 / KoefPi;
                }
                else
                {
                    outParam.WormAssembly.RotationAroundX = -rotAng2 / KoefPi;
                }

                // Cross product of the worm X axis and the wheel Y axis, compared with the vector
                // between the two origins.
                var wormDirectionX2 = _assemblyInfo.Worm.AxisX.Direction.CrossProduct(_assemblyInfo.Wheel.AxisY.Direction);

                // Vector from the worm origin to the wheel origin.
                var testProection = _assemblyInfo.Wheel.AxisX.Origin -_assemblyInfo.Worm.AxisX.Origin;

                // If the wheel origin lies on the negative side, both rotations get 180 degrees,
                // turning the members to the other side.
                if ((SelroLia.Model.Model3D.Geometry.BaseDirection) wormDirectionX2 * (SelroLia.Model.Model3D.Geometry.BaseDirection) testProection < 0)
                {
                    outParam.WormAssembly.RotationAroundX = outParam.WormAssembly.RotationAroundX + 180;
                    outParam.WheelAssembly.RotationAroundY = outParam.WheelAssembly.RotationAroundY + 180;
                }
            }
            else if ((_assemblyInfo != null) &&
                     _assemblyInfo.BindingType == WormBindingGeometry.BindingType.ByWheel)
            {
                // Binding by wheel moves the worm by −a along Z.
                outParam.WormAssembly.TranslationByZ = -geomParam.CentreDistance_a;
            }
            else
            {
                // Any other case moves the wheel by +a along Z, including a null binding and
                // binding by worm.
                outParam.WheelAssembly.TranslationByZ = geomParam.CentreDistance_a;
            }

            #endregion

            // The offset objects pair a geometry with its zero-offset reference. The two
            // ZeroOffset objects serve only as references for the thickness calculations below.
            // The two WithOffset objects are passed to every point calculation, the worm one with
            // the reported geometry and the wheel one with the wheel-generation geometry.
            var offsetParamWithZeroOffsetWorm =
                new WormWheelOffsetParam(geomParam, typeModelDataZero, geomParamZerlOffset);
            var offsetParamWithZeroOffsetWormOffsetWheel =
                new WormWheelOffsetParam(parametersForWheelGen.GeometryParameters, typeModelDataZerolOffsetWheel,
                    geomParamZerlOffsetWheel);

            var offsetParamWithOffsetWorm =
                new WormWheelOffsetParam(geomParam, typeModelDataZero, geomParamZerlOffset);
            var offsetParamWithOffsetWheel =
                new WormWheelOffsetParam(parametersForWheelGen.GeometryParameters, typeModelDataZerolOffsetWheel, geomParamZerlOffsetWheel);

            #region Смещение при ненулевом расчете
            
            // With a shifted wheel, all four objects switch to non-zero-offset mode, and the
            // WithOffset objects get space widths recomputed against their zero-offset reference.
            if (geomParam.Thickness.ProfileShiftCoefficientWheel_x2 != 0)
            {
                offsetParamWithZeroOffsetWorm.ForNonZeroOffsetCalculation = true;
                offsetParamWithZeroOffsetWormOffsetWheel.ForNonZeroOffsetCalculation = true;
                offsetParamWithOffsetWorm.ForNonZeroOffsetCalculation = true;
                offsetParamWithOffsetWheel.ForNonZeroOffsetCalculation = true;

                // Worm space width under the shift, from emx1 of the reported geometry.
                offsetParamWithOffsetWorm.Emx1WithOffsetValue =
                    WormAdditionalCalcFunctions.ThicknessByOffsetCalc(WormToothType.Worm, typeModelData, geomParam,
                        offsetParamWithZeroOffsetWorm, geomParam.Thickness.ReferenceAxialSpaceWidth_emx1);

                // For the wheel object, both the worm's axial space width and the wheel's
                // transverse space width are recomputed from the wheel-generation geometry.
                offsetParamWithOffsetWheel.Emx1WithOffsetValue =
                    WormAdditionalCalcFunctions.ThicknessByOffsetCalc(WormToothType.Worm,
                        parametersForWheelGen.ModelData,
                        parametersForWheelGen.GeometryParameters,
                        offsetParamWithZeroOffsetWormOffsetWheel,
                        parametersForWheelGen.GeometryParameters.Thickness.ReferenceAxialSpaceWidth_emx1);

                offsetParamWithOffsetWheel.Em2WithOffsetValue =
                    WormAdditionalCalcFunctions.ThicknessByOffsetCalc(WormToothType.Wheel,
                        parametersForWheelGen.ModelData,
                        parametersForWheelGen.GeometryParameters,
                        offsetParamWithZeroOffsetWormOffsetWheel,
                        parametersForWheelGen.GeometryParameters.Thickness.ReferenceTransverseSpaceWidth_em2);
            }

            #endregion

            #region Создание осевых профилей

            // Left flank points go to profilesX and right flank points to profilesY.
            var profilesX = new List<WormProfileCoordinateParam>();
            var profilesY = new List<WormProfileCoordinateParam>();

            // Worm flank radii run from the root radius to just past the tip. The span is half of
            // da1 − df1 times 1.005: da1 = 60 and df1 = 38 give 11.055.
            var radiusPositive3_4 = 0.5 * (geomParam.DiameterAndRadius.TipDiameter_da.Worm -
                                  geomParam.DiameterAndRadius.RootDiameter_df.Worm) * 1.005;

            // Step per flank is span / (points − 1), so 12 points give 1.005 and radii 19 …
            // 30.055.
            var radiusPositive3Step = radiusPositive3_4 / (typeModelData.UserGeomAccuracy.WormLeftEvolPointNumber - 1);
            var radiusPositive4Step = radiusPositive3_4 / (typeModelData.UserGeomAccuracy.WormRightEvolPointNumber - 1);

            // Both flanks start at the worm root radius.
            var radiusPositive3 = geomParam.DiameterAndRadius.RootDiameter_df.Worm / 2;
            var radiusPositive4 = geomParam.DiameterAndRadius.RootDiameter_df.Worm / 2;

            var radius3PositiveList = new List<double>();
            var radius4PositiveList = new List<double>();

            // The first point stays at the root radius; each later point adds one step, so the
            // last lands at the end of the span.
            for (var i = 0; i < typeModelData.UserGeomAccuracy.WormLeftEvolPointNumber; i++)
            {
                if (i != 0)
                {
                    radiusPositive3 += radiusPositive3Step;
                }

                radius3PositiveList.Add(radiusPositive3);
            }

            // The right flank is sampled with its own point count, so the two flanks may have
            // different lengths.
            for (var i = 0; i < typeModelData.UserGeomAccuracy.WormRightEvolPointNumber; i++)
            {
                if (i != 0)
                {
                    radiusPositive4 += radiusPositive4Step;
                }

                radius4PositiveList.Add(radiusPositive4);
            }

            #endregion

            #region RGPoint and RGPoint Equation

            if (typeModelData.WormProfilesType == WormProfilesType.C ||
                typeModelData.WormProfilesType == WormProfilesType.K)
            {
                for (var i = 0; i < radius3PositiveList.Count(); i++)
                {
                    radius3PositiveList[i] = WormWheelBodyContourParam.WormRadiusToRGEquation(
                        WormToothType.Worm, 
                        WormSideType.Left, 
                        typeModelData, 
                        geomParam,
                        offsetParamWithOffsetWorm, 
                        radius3PositiveList[i]);
                }

                for (var i = 0; i < radius4PositiveList.Count(); i++)
                {
                    radius4PositiveList[i] = WormWheelBodyContourParam.WormRadiusToRGEquation(
                        WormToothType.Worm,
                        WormSideType.Right,
                        typeModelData,
                        geomParam, 
                        offsetParamWithOffsetWorm,
                        radius4PositiveList[i]);
                }
            }

            #endregion



            // DIN control for the worm is evaluated at the middle sampled left radius, index
            // Count/2 truncated (5 of 11), with the user's roll diameter.
            if (additionalCalculation == WormAdditionalCalculation.DinStandardControll)
            {
                var curExCA = radius3PositiveList[(int) (0.5 * radius3PositiveList.Count())];
                var r0 = new WormWheelBodyContourParam();
                // The roll result gives the roll centre diameter, the measuring diameter and a
                // correctness flag.
                var rollCenetrDiameterSolutionObject =
                    WormStandardParameters.DinParameters.RollCenetrDiameterCalc(WormToothType.Worm, typeModelData, geomParam, offsetParamWithOffsetWorm,
                        r0, 0, Data.StandardControllInput.Din.RollDiameter_D.Value, curExCA);

                outParam.AdditionalOutParameters.StandardControllDin.RollCenterDiameter.Worm =
                    rollCenetrDiameterSolutionObject.RollCenetrDiameter;
                outParam.AdditionalOutParameters.StandardControllDin.MeasureDiameterByRoll.Worm =
                    rollCenetrDiameterSolutionObject.MeusureDiameter;
                outParam.AdditionalOutParameters.StandardControllDin.WormRusultRollIsCorrect =
                    rollCenetrDiameterSolutionObject.RusultIsCorrect;

                // Worm chord thickness at the user's chord height, with its own correctness flag.
                var chordSolutionObject =
                    WormStandardParameters.DinParameters.WormCohrdCalc(typeModelData, geomParam, offsetParamWithOffsetWorm,
                        Data.StandardControllInput.Din.HeightChord_h.Value);
                outParam.AdditionalOutParameters.StandardControllDin.Chord.Worm = chordSolutionObject.ToothThickness;
                outParam.AdditionalOutParameters.StandardControllDin.WormChordIsCorrect = chordSolutionObject.RusultIsCorrect;
            }

            #region Axial Sestion Foundation profile

            // Each radius becomes one point of the axial profile in the worm's XY coordinates.
            foreach (var radius in radius3PositiveList)
            {
                profilesX.Add(WormAxialProfilesParam.WormAxialProfilesCalcParam(WormToothType.Worm, WormSideType.Left,
                    typeModelData, geomParam,
                    offsetParamWithOffsetWorm, radius).XYAxialProfileCoordinateWorm);
            }

            foreach (var radius in radius4PositiveList)
            {
                profilesY.Add(WormAxialProfilesParam.WormAxialProfilesCalcParam(WormToothType.Worm, WormSideType.Right,
                    typeModelData, geomParam,
                    offsetParamWithOffsetWorm, radius).XYAxialProfileCoordinateWorm);
            }

            #endregion
            #region Формирование червяка с учётом текущего значения технологического смещения

            // The section is moved along the axis to the first whole multiple of the axial pitch
            // beyond half the face width. For b1 = 60 and px1 ≈ 15.708, Floor(1.91) = 1 gives
            // 15.708 + 15.708 = 31.416.
            var currentDispalcement = Math.Floor(0.5 * geomParam.FaceWidth.WormFaceWidth_b1.Value / geomParam.Pitch.AxialPitch_px1) *
                                      geomParam.Pitch.AxialPitch_px1 + geomParam.Pitch.AxialPitch_px1;

            // A right-hand lead reverses the direction of the section rotation.
            double lineOffsetDirection = 1;

            if (typeModelData.WormLeadAngleType == WormDirectionLine.Right)
            {
                lineOffsetDirection = -1;
            }

            // Rotation in degrees is 720 times the displacement over the lead. With 2 threads and
            // pz1 ≈ 31.416 this is 720, or −720 for right-hand.
            outParam.WormSectionRotationAngle = lineOffsetDirection * 360 * 2 * currentDispalcement / geomParam.Pitch.Lead_pz1;

            foreach (var p in profilesX)
            {
                // Profile points map to (x + displacement, 0, y): the axial coordinate goes to X
                // and the radius to Z.
                outParam.WormSection.WormLeftEvolSegment3.Add(new Point3D(p.X + currentDispalcement, 0, p.Y));
            }

            foreach (var p in profilesY)
            {
                outParam.WormSection.WormRightEvolSegment1.Add(new Point3D(p.X + currentDispalcement, 0, p.Y));
            }

            // Reversing the left flank makes the four segments form one loop: right flank root to
            // tip, tip segment, left flank tip to root, root segment back to the start.
            outParam.WormSection.WormLeftEvolSegment3.Reverse();

            // The tip segment joins the right flank's tip end to the left flank's tip end.
            outParam.WormSection.TipSegment2.Add(outParam.WormSection.WormRightEvolSegment1.Last());
            outParam.WormSection.TipSegment2.Add(outParam.WormSection.WormLeftEvolSegment3.First());

            // The root segment joins the left flank's root end back to the right flank's root end.
            outParam.WormSection.RootSegment4.Add(outParam.WormSection.WormLeftEvolSegment3.Last());
            outParam.WormSection.RootSegment4.Add(outParam.WormSection.WormRightEvolSegment1.First());

            #endregion
            #region Формирование червяка для тесселяции
            //Собираем контур для дальнейшей тесселяции
            outParam.WormBodyContour.Add(
                new PipePathPoint(-0.5 * geomParam.FaceWidth.WormFaceWidth_b1.Value, 0, 0));

            // The worm body contour is a closed outline in the XZ plane from (−b1/2, 0, 0) over
            // the tip radius to (b1/2, 0, 0). With chamfers, each tip corner is replaced by two
            // points set Offset1 along the axis and Offset2 radially.
            if (geomParam.FaceWidth.WormChamfer.IsChamfer)
            {
                outParam.WormBodyContour.Add(new PipePathPoint(
                    -0.5 * geomParam.FaceWidth.WormFaceWidth_b1.Value, 0,
                    0.5 * geomParam.DiameterAndRadius.TipDiameter_da.Worm - geomParam.FaceWidth.WormChamfer.LeftChamfer.Offset2));
                outParam.WormBodyContour.Add(new PipePathPoint(
                    -0.5 * geomParam.FaceWidth.WormFaceWidth_b1.Value + geomParam.FaceWidth.WormChamfer.LeftChamfer.Offset1,
                    0, 0.5 * geomParam.DiameterAndRadius.TipDiameter_da.Worm));
                outParam.WormBodyContour.Add(new PipePathPoint(
                    0.5 * geomParam.FaceWidth.WormFaceWidth_b1.Value - geomParam.FaceWidth.WormChamfer.RightChamfer.Offset1, 0,
                    0.5 * geomParam.DiameterAndRadius.TipDiameter_da.Worm));
                outParam.WormBodyContour.Add(new PipePathPoint(
                    0.5 * geomParam.FaceWidth.WormFaceWidth_b1.Value, 0,
                    0.5 * geomParam.DiameterAndRadius.TipDiameter_da.Worm - geomParam.FaceWidth.WormChamfer.RightChamfer.Offset2));
            }
            else
            {
                // Without chamfers, the outline rises straight to the tip radius at both ends.
                outParam.WormBodyContour.Add(new PipePathPoint(
                    -0.5 * geomParam.FaceWidth.WormFaceWidth_b1.Value, 0, 0.5 * geomParam.DiameterAndRadius.TipDiameter_da.Worm));
                outParam.WormBodyContour.Add(new PipePathPoint(
                    0.5 * geomParam.FaceWidth.WormFaceWidth_b1.Value, 0, 0.5 * geomParam.DiameterAndRadius.TipDiameter_da.Worm));
            }

            outParam.WormBodyContour.Add(new PipePathPoint(
                0.5 * geomParam.FaceWidth.WormFaceWidth_b1.Value, 0, 0));
            // Repeating the first point closes the outline.
            outParam.WormBodyContour.Add(outParam.WormBodyContour[0]);
            #endregion

            #region Формирование ободка червячного колеса для тесселяции
            // The wheel body contour uses TrochoidMimumSize where the geometry stage used the tip
            // clearance. This object supplies the section lines for every wheel section below.
            var wormWheelBodyContour = WormWheelBodyContourParam.WormWheelBodyContourCalc(geomParam, TrochoidMimumSize);

            outParam.WormWheelBodyContour = wormWheelBodyContour.WormWheelBodyContourPoints;
            #endregion

            #region Формирование осей червяка и червячной пары для тесселяции

            // The wheel axis spans the rim width along Y.
            outParam.WheelAxis.AxisNode1.X = 0;
            outParam.WheelAxis.AxisNode1.Y = -geomParam.FaceWidth.WheelRimWidth_b2R.Value / 2;
            outParam.WheelAxis.AxisNode1.Z = 0;

            outParam.WheelAxis.AxisNode2.X = 0;
            outParam.WheelAxis.AxisNode2.Y = geomParam.FaceWidth.WheelRimWidth_b2R.Value / 2;
            outParam.WheelAxis.AxisNode2.Z = 0;

            // The worm axis spans ± the displacement along X, so it covers the shifted worm
            // section.
            outParam.WormAxis.AxisNode1.X = currentDispalcement;
            outParam.WormAxis.AxisNode1.Y = 0;
            outParam.WormAxis.AxisNode1.Z = 0;

            outParam.WormAxis.AxisNode2.X = -currentDispalcement;
            outParam.WormAxis.AxisNode2.Y = 0;
            outParam.WormAxis.AxisNode2.Z = 0;
            #endregion

            #region Wheel Sestion Foundation profile
            var relativeRadiusWheel = 0.0;           
            // The relative radius is subtracted from each wheel point's Z, expressing the sections
            // relative to the pitch or reference radius. The fixed internal switch selects dw2/2,
            // 100 in the example.
            if (parametersForWheelGen.ModelData.InternalSwitchCalc.RelativeDiameterType == WormRelativeDiameterType.ByPitchDiameter_dw)
            {
                relativeRadiusWheel = 0.5 * parametersForWheelGen.GeometryParameters.DiameterAndRadius.PitchDiameter_dw.Wheel;
            }

            if (parametersForWheelGen.ModelData.InternalSwitchCalc.RelativeDiameterType == WormRelativeDiameterType.ByReferenceDiameter_dm)
            {
                relativeRadiusWheel = 0.5 * parametersForWheelGen.GeometryParameters.DiameterAndRadius.ReferenceDiameter_dm.Wheel;
            }

            // DIN control for the wheel, computed instead of the sections: this path returns
            // before any wheel section is built.
            if (additionalCalculation == WormAdditionalCalculation.DinStandardControll)
            {
                // The evaluation radius is the mean of the worm root and tip radii, (38 + 60)/4 =
                // 24.5, converted for K and C profiles.
                var currentExClinder = 0.25 * (parametersForWheelGen.GeometryParameters.DiameterAndRadius.RootDiameter_df.Worm +
                    parametersForWheelGen.GeometryParameters.DiameterAndRadius.TipDiameter_da.Worm);

                if (typeModelData.WormProfilesType == WormProfilesType.C ||
                    typeModelData.WormProfilesType == WormProfilesType.K)
                {
                    currentExClinder = WormWheelBodyContourParam.WormRadiusToRGEquation(
                        WormToothType.Worm,
                        WormSideType.Left,
                        typeModelData,
                        geomParam, 
                        offsetParamWithOffsetWheel, 
                        currentExClinder);
                }

                // Roll measurement of the wheel, using the wheel contour and the relative radius.
                var rollCenetrDiameterSolutionObject =
                    WormStandardParameters.DinParameters.RollCenetrDiameterCalc(
                        WormToothType.Wheel,
                        typeModelData, 
                        geomParam, 
                        offsetParamWithOffsetWheel,
                        wormWheelBodyContour, 
                        relativeRadiusWheel,
                        Data.StandardControllInput.Din.RollDiameterWheel_D.Value,
                        currentExClinder);

                outParam.AdditionalOutParameters.StandardControllDin.RollCenterDiameter.Wheel =
                    rollCenetrDiameterSolutionObject.RollCenetrDiameter;
                outParam.AdditionalOutParameters.StandardControllDin.MeasureDiameterByRoll.Wheel =
                    rollCenetrDiameterSolutionObject.MeusureDiameter;
                outParam.AdditionalOutParameters.StandardControllDin.WheelRusultRollIsCorrect =
                    rollCenetrDiameterSolutionObject.RusultIsCorrect;

                // General normal over the user's number of spanned teeth, cast to int.
                var generalNormalSolutionObject =
                    WormStandardParameters.DinParameters.GeneralNormalCalculation(
                        typeModelData,
                        geomParam, 
                        offsetParamWithOffsetWheel, 
                        wormWheelBodyContour,
                        relativeRadiusWheel, 
                        (int) Data.StandardControllInput.Din.WheelMeasureTeethNumber_k,
                        currentExClinder);

                outParam.AdditionalOutParameters.StandardControllDin.GeneralNormalWheel =
                    generalNormalSolutionObject.GeneralNormal;
                outParam.AdditionalOutParameters.StandardControllDin.MeasureDiameterGeneralNormalWheel =
                    generalNormalSolutionObject.GeneralNormalMeusureDiameter;
                outParam.AdditionalOutParameters.StandardControllDin.WheelGeneralNormalIsCorrect =
                    generalNormalSolutionObject.RusultIsCorrect;

                // Wheel chord thickness at the user's chord height.
                var chordSolutionObject = WormStandardParameters.DinParameters.WheelChordCalc(
                    typeModelData, 
                    geomParam,
                    offsetParamWithOffsetWheel, 
                    relativeRadiusWheel,
                    Data.StandardControllInput.Din.HeightChordWheel_h.Value); 

                outParam.AdditionalOutParameters.StandardControllDin.Chord.Wheel =
                    chordSolutionObject.ToothThickness;
                outParam.AdditionalOutParameters.StandardControllDin.WheelChordIsCorrect =
                    chordSolutionObject.RusultIsCorrect;

                // The early return leaves WheelSections and the section flags as WormOutParameters
                // starts them.
                return outParam;
            }

            #endregion

            #region Вычисляем поперечные сечения ободка
            // dValueList holds the axial (Y) position of every wheel section. It is captured and
            // filled by the local function below and later read by the section count check.
            List<double> dValueList = new List<double>();
            int sectionNumberByDValueList = 0;

            #endregion

            // Builds every wheel transverse section for one model and geometry pair. It places the
            // sections, then marches outward from the middle section, solving top, middle and
            // bottom boundary radii per flank side. Each section is seeded by the previous
            // section's result. Flank and root curves are then sampled between those radii.
            void WheelPorfileCalculation(WormModelDataAndGeometryParameters parametersForWheel)
            {
                WormStandardGeometricalParameters geometryParametersForWheelGeneratio =
                    parametersForWheel.GeometryParameters;
                WormTypeModelData modelDataForWheelGenerate = parametersForWheel.ModelData;

                // Sections are evenly spaced across the rim, with the middle entry forced to D =
                // 0. For 7 sections and b2R = 30 the step is 5.
                var step = geometryParametersForWheelGeneratio.FaceWidth.WheelRimWidth_b2R.Value / (modelDataForWheelGenerate.UserGeomAccuracy.DSectionNumber - 1);

                // The first section sits at −b2R/2.
                dValueList.Add(-0.5 * geometryParametersForWheelGeneratio.FaceWidth.WheelRimWidth_b2R.Value);

                // Interior sections follow at step multiples: −10, −5, 0, 5, 10 in the example.
                for (var dValue = 1; dValue < modelDataForWheelGenerate.UserGeomAccuracy.DSectionNumber - 1; dValue++)
                {
                    dValueList.Add(dValueList.First() + dValue * step);
                }

                // The last section sits at +b2R/2, giving −15 … 15.
                dValueList.Add(0.5 * geometryParametersForWheelGeneratio.FaceWidth.WheelRimWidth_b2R.Value);
                // The entry at index count/2 is replaced with exactly 0. With 6 sections, −15, −9,
                // −3, 3, 9, 15 becomes −15, −9, −3, 0, 9, 15.
                dValueList.RemoveAt(modelDataForWheelGenerate.UserGeomAccuracy.DSectionNumber / 2);
                dValueList.Insert(modelDataForWheelGenerate.UserGeomAccuracy.DSectionNumber / 2, 0);

                // Per-side boundary radius lists, one entry per processed section. The Positive
                // lists cover D ≥ 0 and the Negative lists D < 0, and each new section is solved
                // starting from the previous entry.
                var topLimitPositive_Left = new List<double>();
                var topLimitPositive_Right = new List<double>();
                var middleLimitPositive_Left = new List<double>();
                var middleLimitPositive_Right = new List<double>();

                var bottomLimitPositive_Left = new List<double>();
                var bottomLimitPositive_Right = new List<double>();

                var topLimitNegative_Left = new List<double>();
                var topLimitNegative_Right = new List<double>();
                var middleLimitNegative_Left = new List<double>();
                var middleLimitNegative_Right = new List<double>();

                var bottomLimitNegative_Left = new List<double>();
                var bottomLimitNegative_Right = new List<double>();

                #region Первоначальная инициализация входных значений 
                // Seeds for the middle section. The top boundary starts at the tool cutting radius
                // and the middle boundary TrochoidMimumSize below it; the bottom boundary starts
                // at the worm root radius.
                var rBot_ExC_positive =
                    geometryParametersForWheelGeneratio.Tool.WormToolСuttingRadius_ra0; //положение нижней гр. 1
                var rMin_ExC_positive =
                    geometryParametersForWheelGeneratio.Tool.WormToolСuttingRadius_ra0 - TrochoidMimumSize; //положение средней гр. 1
                var rDFrees_ExC_positive =
                    0.5 * geometryParametersForWheelGeneratio.DiameterAndRadius.RootDiameter_df.Worm;

                // For K and C profiles the seeds are converted with WormRadiusToRGEquation, as the
                // worm flank radii were.
                if (typeModelData.WormProfilesType == WormProfilesType.C ||
                    typeModelData.WormProfilesType == WormProfilesType.K)
                {
                    rBot_ExC_positive = WormWheelBodyContourParam.WormRadiusToRGEquation(WormToothType.Worm,
                        WormSideType.Left, typeModelData, geomParam, offsetParamWithOffsetWheel, rBot_ExC_positive);
                    rMin_ExC_positive = WormWheelBodyContourParam.WormRadiusToRGEquation(WormToothType.Worm,
                        WormSideType.Left, typeModelData, geomParam, offsetParamWithOffsetWheel, rMin_ExC_positive);
                    rDFrees_ExC_positive = WormWheelBodyContourParam.WormRadiusToRGEquation(WormToothType.Worm,
                        WormSideType.Left, typeModelData, geomParam, offsetParamWithOffsetWheel, rDFrees_ExC_positive);
                }

                // Each list starts with one seed, which the middle section then replaces.
                topLimitPositive_Left.Add(rBot_ExC_positive);
                topLimitPositive_Right.Add(rBot_ExC_positive);
                middleLimitPositive_Left.Add(rMin_ExC_positive);
                middleLimitPositive_Right.Add(rMin_ExC_positive);

                bottomLimitPositive_Left.Add(rDFrees_ExC_positive);
                bottomLimitPositive_Right.Add(rDFrees_ExC_positive);

                // Result lists in section order: flank end radii (curXcL, curXcR), root curve end
                // radii (xRF2, xRZ2), bottom radii, root curve start radii (curExCoordinateWorm_5,
                // curExSK), and flags for a trochoid intersection inside the wheel boundary.
                var curXcL = new List<double>();
                var curXcR = new List<double>();
                var xRZ2 = new List<double>();
                var xRF2 = new List<double>();
                var trochAxialWormRadiusByBottomLimit_Left = new List<double>();
                var trochAxialWormRadiusByBottomLimit_Right = new List<double>();
                var curExSK = new List<double>();
                var curExCoordinateWorm_5 = new List<double>();
                var ifT0 = new List<bool>();
                var ifT1 = new List<bool>();
                #endregion

                // index 0 is the middle section, and index k handles the sections k places to each
                // side. With 7 sections index runs 0..3, the positive index 3..6 and the negative
                // index 2, 1, 0, −1, the last being skipped.
                for (var index = 0; index < modelDataForWheelGenerate.UserGeomAccuracy.DSectionNumber / 2 + 1; index++)
                {
                    #region Решение

                    //установка смещений с учетом обозначения сечений ободка (поперечных сечений) по порядку
                    var dValueListPositiveIndex = modelDataForWheelGenerate.UserGeomAccuracy.DSectionNumber / 2 + index;
                    // The negative index walks down from just below the middle.
                    var dValueListNegativeIndex = modelDataForWheelGenerate.UserGeomAccuracy.DSectionNumber / 2 - 1 - index;

                    //Установка решений для каждого из видов граничных линий для каждого сечения червяка
                    var currentTopLimitPositive_Left =new WormWheelBodyContourParam.WormEvolBoudaryResult();
                    // Results for the current positive section, filled by the trochoid
                    // intersection or by the helpers below.
                    var currentMiddleLimitPositive_Left = new WormWheelBodyContourParam.WormEvolBoudaryResult();
                    // Seeded from entry index; used only for the middle section, whose seed list
                    // still holds the initial value.
                    void LimitPositive_Left0(double coeff)
                    {
                        currentMiddleLimitPositive_Left =
                            WormWheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(WormSideType.Left,
                                typeModelData, geomParam,
                                offsetParamWithOffsetWheel,
                                wormWheelBodyContour.MiddleSectionLine, coeff * middleLimitPositive_Left[index],
                                dValueList[dValueListPositiveIndex]);
                        currentTopLimitPositive_Left =
                            WormWheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(WormSideType.Left,
                                typeModelData, geomParam,
                                offsetParamWithOffsetWheel,
                                wormWheelBodyContour.BottomSectionLine, coeff * topLimitPositive_Left[index],
                                dValueList[dValueListPositiveIndex]);
                    }

                    // Seeded from index − 1, the previous section's result, for every section
                    // after the middle.
                    void LimitPositive_Left(double coeff)
                    {
                        currentMiddleLimitPositive_Left =
                            WormWheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(WormSideType.Left,
                                typeModelData, geomParam,
                                offsetParamWithOffsetWheel,
                                wormWheelBodyContour.MiddleSectionLine, coeff * middleLimitPositive_Left[index - 1],
                                dValueList[dValueListPositiveIndex]);
                        currentTopLimitPositive_Left =
                            WormWheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(WormSideType.Left,
                                typeModelData, geomParam,
                                offsetParamWithOffsetWheel,
                                wormWheelBodyContour.BottomSectionLine, coeff * topLimitPositive_Left[index - 1],
                                dValueList[dValueListPositiveIndex]);
                    }

                    // Right-side results and helpers, built like the left ones.
                    var currentTopLimitPositive_Right = new WormWheelBodyContourParam.WormEvolBoudaryResult();
                    var currentMiddleLimitPositive_Right = new WormWheelBodyContourParam.WormEvolBoudaryResult();
                    void LimitPositive_Right0(double coeff)
                    {
                        currentMiddleLimitPositive_Right =
                            WormWheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(WormSideType.Right,
                                typeModelData, geomParam,
                                offsetParamWithOffsetWheel,
                                wormWheelBodyContour.MiddleSectionLine, coeff * middleLimitPositive_Right[index],
                                dValueList[dValueListPositiveIndex]);
                        currentTopLimitPositive_Right =
                            WormWheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(WormSideType.Right,
                                typeModelData, geomParam,
                                offsetParamWithOffsetWheel,
                                wormWheelBodyContour.BottomSectionLine, coeff * topLimitPositive_Right[index],
                                dValueList[dValueListPositiveIndex]);
                    }

                    void LimitPositive_Right(double coeff)
                    {
                        currentMiddleLimitPositive_Right =
                            WormWheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(WormSideType.Right,
                                typeModelData, geomParam,
                                offsetParamWithOffsetWheel,
                                wormWheelBodyContour.MiddleSectionLine, coeff * middleLimitPositive_Right[index - 1],
                                dValueList[dValueListPositiveIndex]);
                        currentTopLimitPositive_Right =
                            WormWheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(WormSideType.Right,
                                typeModelData, geomParam,
                                offsetParamWithOffsetWheel,
                                wormWheelBodyContour.BottomSectionLine, coeff * topLimitPositive_Right[index - 1],
                                dValueList[dValueListPositiveIndex]);
                    }

                    #endregion

                    // Right trochoid result for the positive side; it stays default when trochoids
                    // are off.
                    var intersectionResultTroch2 = new WormWheelBodyContourParam.WormEvolAndTrochoidResult();

                    #region Решение для положительной по y части сечения (положительного смещения)

                    //WormLeftDireeection
                    
                    var intersectionResultTroch1 = new WormWheelBodyContourParam.WormEvolAndTrochoidResult();
                    // Top boundary. With trochoids on, the flank's intersection with the trochoid
                    // is tried first. If it lies inside the wheel boundary, its radii serve as
                    // both top and middle boundaries; otherwise both are solved against the
                    // contour lines.
                    if (index == 0)
                    {
                        if (typeModelData.UserGeomAccuracy.TrochCreate)
                        {
                            intersectionResultTroch1 =
                                WormWheelBodyContourParam.RadiusIntresectionEvolAndTrochoid(WormSideType.Left,
                                    typeModelData, geomParam,
                                    offsetParamWithOffsetWheel, wormWheelBodyContour.MiddleSectionLine,
                                    topLimitPositive_Left[index],
                                    dValueList[dValueListPositiveIndex]);
                        }

                        // A trochoid hit supplies the worm and wheel radii directly, and the
                        // middle boundary takes the same worm radius.
                        if (intersectionResultTroch1.IsInWheelBoudary &&
                            typeModelData.UserGeomAccuracy.TrochCreate)
                        {
                            currentTopLimitPositive_Left.FindWormRadius = intersectionResultTroch1.FindWormRadius;
                            currentTopLimitPositive_Left.FindWheelRadius = intersectionResultTroch1.FindWheelRadius;
                            currentMiddleLimitPositive_Left.FindWormRadius =
                                currentTopLimitPositive_Left.FindWormRadius;
                        }
                        else
                        {
                            // No usable hit: both boundaries are solved from the unscaled seeds.
                            LimitPositive_Left0(1);

                            // Without trochoids, the flank extremum is compared with the found top
                            // radius, and the search may be redone with a scaled seed.
                            if (!typeModelData.UserGeomAccuracy.TrochCreate)
                            {
                                var extremumResult = WormWheelBodyContourParam.ExtremumWheelProfile(WormSideType.Left,
                                    typeModelData, geomParam, offsetParamWithOffsetWheel,
                                    dValueList[dValueListPositiveIndex],
                                    currentTopLimitPositive_Left.FindWormRadius);

                                // For K and C profiles, an extremum above the found radius
                                // triggers a retry with the seed scaled by 1.05.
                                if (typeModelData.WormProfilesType == WormProfilesType.C ||
                                    typeModelData.WormProfilesType == WormProfilesType.K)
                                {
                                    if (extremumResult > currentTopLimitPositive_Left.FindWormRadius)
                                    {
                                        LimitPositive_Left0(1.05);
                                    }
                                }

                                if (typeModelData.WormProfilesType == WormProfilesType.A ||
                                    typeModelData.WormProfilesType == WormProfilesType.I ||
                                    typeModelData.WormProfilesType == WormProfilesType.N)
                                {
                                    if (extremumResult < currentTopLimitPositive_Left.FindWormRadius)
                                    {
                                        LimitPositive_Left0(0.95);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Later sections are seeded from the previous top radius but otherwise
                        // follow the same steps.
                        if (typeModelData.UserGeomAccuracy.TrochCreate)
                        {
                            intersectionResultTroch1 =
                                WormWheelBodyContourParam.RadiusIntresectionEvolAndTrochoid(WormSideType.Left,
                                    typeModelData, geomParam,
                                    offsetParamWithOffsetWheel, wormWheelBodyContour.MiddleSectionLine,
                                    topLimitPositive_Left[index - 1],
                                    dValueList[dValueListPositiveIndex]);
                        }

                        if (intersectionResultTroch1.IsInWheelBoudary &&
                            typeModelData.UserGeomAccuracy.TrochCreate)
                        {
                            currentTopLimitPositive_Left.FindWormRadius = intersectionResultTroch1.FindWormRadius;
                            currentTopLimitPositive_Left.FindWheelRadius = intersectionResultTroch1.FindWheelRadius;
                            currentMiddleLimitPositive_Left.FindWormRadius =
                                currentTopLimitPositive_Left.FindWormRadius;
                        }
                        else
                        {
                            LimitPositive_Left(1);

                            if (!typeModelData.UserGeomAccuracy.TrochCreate)
                            {
                                var extremumResult = WormWheelBodyContourParam.ExtremumWheelProfile(WormSideType.Left,
                                    typeModelData, geomParam, offsetParamWithOffsetWheel,
                                    dValueList[dValueListPositiveIndex],
                                    currentTopLimitPositive_Left.FindWormRadius);

                                if (typeModelData.WormProfilesType == WormProfilesType.C ||
                                    typeModelData.WormProfilesType == WormProfilesType.K)
                                {
                                    if (extremumResult > currentTopLimitPositive_Left.FindWormRadius)
                                    {
                                        LimitPositive_Left(1.05);
                                    }
                                }

                                if (typeModelData.WormProfilesType == WormProfilesType.A ||
                                    typeModelData.WormProfilesType == WormProfilesType.I ||
                                    typeModelData.WormProfilesType == WormProfilesType.N)
                                {
                                    if (extremumResult < currentTopLimitPositive_Left.FindWormRadius)
                                    {
                                        LimitPositive_Left(0.95);
                                    }
                                }
                            }
                        }
                    }

                    // The seed entry is dropped at the middle section, so each list index matches
                    // the section index.
                    if (index == 0)
                    {
                        middleLimitPositive_Left.RemoveAt(0);
                    }

                    // The middle and top radii are appended for this section and seed the next
                    // one.
                    middleLimitPositive_Left.Add(currentMiddleLimitPositive_Left.FindWormRadius);

                    if (index == 0)
                    {
                        topLimitPositive_Left.RemoveAt(0);
                    }

                    topLimitPositive_Left.Add(currentTopLimitPositive_Left.FindWormRadius);

                    //RightDircetion
   

                    if (index == 0)
                    {
                        // Right flank, positive side, following the same sequence as the left.
                        if (typeModelData.UserGeomAccuracy.TrochCreate)
                        {
                            intersectionResultTroch2 =
                                WormWheelBodyContourParam.RadiusIntresectionEvolAndTrochoid(WormSideType.Right,
                                    typeModelData,
                                    geomParam, offsetParamWithOffsetWheel, wormWheelBodyContour.MiddleSectionLine,
                                    topLimitPositive_Right[index],
                                    dValueList[dValueListPositiveIndex]);
                        }

                        if (intersectionResultTroch2.IsInWheelBoudary &&
                            typeModelData.UserGeomAccuracy.TrochCreate)
                        {
                            currentTopLimitPositive_Right.FindWormRadius = intersectionResultTroch2.FindWormRadius;
                            currentTopLimitPositive_Right.FindWheelRadius = intersectionResultTroch2.FindWheelRadius;
                            currentMiddleLimitPositive_Right.FindWormRadius =
                                currentTopLimitPositive_Right.FindWormRadius;
                        }
                        else
                        {
                            LimitPositive_Right0(1);

                            if (!typeModelData.UserGeomAccuracy.TrochCreate)
                            {
                                var extremumResult = WormWheelBodyContourParam.ExtremumWheelProfile(
                                    WormSideType.Right, typeModelData, geomParam,
                                    offsetParamWithOffsetWheel, dValueList[dValueListPositiveIndex],
                                    currentTopLimitPositive_Right.FindWormRadius);

                                if (typeModelData.WormProfilesType == WormProfilesType.C ||
                                    typeModelData.WormProfilesType == WormProfilesType.K)
                                {
                                    if (extremumResult > currentTopLimitPositive_Right.FindWormRadius)
                                    {
                                        LimitPositive_Right0(1.05);
                                    }
                                }

                                if (typeModelData.WormProfilesType == WormProfilesType.A ||
                                    typeModelData.WormProfilesType == WormProfilesType.I ||
                                    typeModelData.WormProfilesType == WormProfilesType.N)
                                {
                                    if (extremumResult < currentTopLimitPositive_Right.FindWormRadius)
                                    {
                                        LimitPositive_Right0(0.95);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (typeModelData.UserGeomAccuracy.TrochCreate)
                        {
                            intersectionResultTroch2 =
                                WormWheelBodyContourParam.RadiusIntresectionEvolAndTrochoid(WormSideType.Right,
                                    typeModelData, geomParam,
                                    offsetParamWithOffsetWheel, wormWheelBodyContour.MiddleSectionLine,
                                    topLimitPositive_Right[index - 1],
                                    dValueList[dValueListPositiveIndex]);
                        }

                        if (intersectionResultTroch2.IsInWheelBoudary &&
                            typeModelData.UserGeomAccuracy.TrochCreate)
                        {
                            currentTopLimitPositive_Right.FindWormRadius = intersectionResultTroch2.FindWormRadius;
                            currentTopLimitPositive_Right.FindWheelRadius = intersectionResultTroch2.FindWheelRadius;
                            currentMiddleLimitPositive_Right.FindWormRadius =
                                currentTopLimitPositive_Right.FindWormRadius;
                        }
                        else
                        {
                            LimitPositive_Right(1);

                            if (!typeModelData.UserGeomAccuracy.TrochCreate)
                            {
                                var extremumResult =
                                    WormWheelBodyContourParam.ExtremumWheelProfile(WormSideType.Right, typeModelData,
                                        geomParam,
                                        offsetParamWithOffsetWheel, dValueList[dValueListPositiveIndex],
                                        currentTopLimitPositive_Right.FindWormRadius);

                                if (typeModelData.WormProfilesType == WormProfilesType.C ||
                                    typeModelData.WormProfilesType == WormProfilesType.K)
                                {
                                    if (extremumResult > currentTopLimitPositive_Right.FindWormRadius)
                                    {
                                        LimitPositive_Right(1.05);
                                    }
                                }

                                if (typeModelData.WormProfilesType == WormProfilesType.A ||
                                    typeModelData.WormProfilesType == WormProfilesType.I ||
                                    typeModelData.WormProfilesType == WormProfilesType.N)
                                {
                                    if (extremumResult < currentTopLimitPositive_Right.FindWormRadius)
                                    {
                                        LimitPositive_Right(0.95);
                                    }
                                }
                            }
                        }
                    }


                    // The same seed removal and appending applies to the right lists.
                    if (index == 0)
                    {
                        middleLimitPositive_Right.RemoveAt(0);
                    }

                    middleLimitPositive_Right.Add(currentMiddleLimitPositive_Right.FindWormRadius);


                    if (index == 0)
                    {
                        topLimitPositive_Right.RemoveAt(0);
                    }

                    topLimitPositive_Right.Add(currentTopLimitPositive_Right.FindWormRadius);
                    #endregion
                    #region Решение для отрицательной по y части сечения (отрицательного смещения)


                    // The bottom boundary is solved against the top section line, seeded from the
                    // previous bottom radius.
                    if (index == 0)
                    {
                        var bottomLimitLeft = WormWheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(
                                WormSideType.Left, typeModelData, geomParam,
                                offsetParamWithOffsetWheel,
                                wormWheelBodyContour.TopSectionLine, bottomLimitPositive_Left[index],
                                dValueList[dValueListPositiveIndex])
                            .FindWormRadius;

                        // At the middle section the seed is replaced, so bottom entry 0 belongs to
                        // the middle section.
                        bottomLimitPositive_Left.RemoveAt(0);
                        bottomLimitPositive_Left.Add(bottomLimitLeft);
                    }
                    else
                    {
                        // Later sections append their bottom radius to the list.
                        bottomLimitPositive_Left.Add(WormWheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(
                                WormSideType.Left, typeModelData, geomParam,
                                offsetParamWithOffsetWheel,
                                wormWheelBodyContour.TopSectionLine, bottomLimitPositive_Left[index - 1],
                                dValueList[dValueListPositiveIndex])
                            .FindWormRadius);
                    }

                    if (index == 0)
                    {
                        var bottomLimitRight =
                            WormWheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(WormSideType.Right,
                                typeModelData, geomParam,
                                offsetParamWithOffsetWheel,
                                wormWheelBodyContour.TopSectionLine, bottomLimitPositive_Right[index],
                                dValueList[dValueListPositiveIndex]).FindWormRadius;

                        bottomLimitPositive_Right.RemoveAt(0);
                        bottomLimitPositive_Right.Add(bottomLimitRight);
                    }
                    else
                    {
                        bottomLimitPositive_Right.Add(
                            WormWheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(WormSideType.Right,
                                typeModelData, geomParam,
                                offsetParamWithOffsetWheel,
                                wormWheelBodyContour.TopSectionLine, bottomLimitPositive_Right[index - 1],
                                dValueList[dValueListPositiveIndex]).FindWormRadius);
                    }

                    // Neutral wheel radius at this D; it becomes the root curve start when a
                    // trochoid intersection was found.
                    var wheelRadiusBoudaryNutral =
                        WormWheelBodyContourParam.CurrentWheelBoudaryRadius(wormWheelBodyContour.BottomSectionLine,
                            dValueList[dValueListPositiveIndex]);

                    // With a trochoid, the flank ends at the intersection radius, and the root
                    // curve runs from the neutral wheel radius to the intersection's wheel radius.
                    // Otherwise the flank ends at the middle boundary, and the root curve runs
                    // from the top boundary to it.
                    if (intersectionResultTroch1.IsInWheelBoudary &&
                        typeModelData.UserGeomAccuracy.TrochCreate)
                    {
                        curXcL.Add(currentTopLimitPositive_Left.FindWormRadius);
                        xRF2.Add(currentTopLimitPositive_Left.FindWheelRadius);
                        curExCoordinateWorm_5.Add(wheelRadiusBoudaryNutral);
                    }
                    else
                    {
                        curXcL.Add(currentMiddleLimitPositive_Left.FindWormRadius);
                        xRF2.Add(currentMiddleLimitPositive_Left.FindWormRadius);
                        curExCoordinateWorm_5.Add(currentTopLimitPositive_Left.FindWormRadius);
                    }

                    // The right side fills curXcR, xRZ2 and curExSK by the same rule.
                    if (intersectionResultTroch2.IsInWheelBoudary &&
                        typeModelData.UserGeomAccuracy.TrochCreate)
                    {
                        curXcR.Add(currentTopLimitPositive_Right.FindWormRadius);
                        xRZ2.Add(currentTopLimitPositive_Right.FindWheelRadius);
                        curExSK.Add(wheelRadiusBoudaryNutral);
                    }
                    else
                    {
                        curXcR.Add(currentMiddleLimitPositive_Right.FindWormRadius);
                        xRZ2.Add(currentMiddleLimitPositive_Right.FindWormRadius);
                        curExSK.Add(currentTopLimitPositive_Right.FindWormRadius);
                    }

                    // Flags and bottom radii are appended for positive D. The negative side
                    // inserts at the front, so every list ends up in dValueList order.
                    ifT0.Add(intersectionResultTroch1.IsInWheelBoudary);
                    ifT1.Add(intersectionResultTroch2.IsInWheelBoudary);

                    // Bottom radii become the start of each flank curve.
                    trochAxialWormRadiusByBottomLimit_Left.Add(bottomLimitPositive_Left[index]);
                    trochAxialWormRadiusByBottomLimit_Right.Add(bottomLimitPositive_Right[index]);
                    #endregion
                    #region Признак решения для положительной и отричательной по y ччасти сечения червячного колеса (получаем только положительные координаты b1)

                    // A negative section exists only while the negative index is in range.
                    if (dValueListNegativeIndex >= 0)

                    {
                        #region Для отрицательной по y части сечения (отрицательного смещения) решения для каждого из видов граничных линий для каждого сечения червяка

                        // Negative-side helpers. The 0 versions seed from the middle section's
                        // positive results; the others seed from the previous negative section.
                        var currentTopLimitNegative_Left =new WormWheelBodyContourParam.WormEvolBoudaryResult();
                        var currentMiddleLimitNegative_Left = new WormWheelBodyContourParam.WormEvolBoudaryResult();
                        // Used only at index 0, where the Negative lists are still empty.
                        void LimitNegative_Left0(double coeff)
                        {
                            currentMiddleLimitNegative_Left =
                                WormWheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(WormSideType.Left,
                                    typeModelData, geomParam,
                                    offsetParamWithOffsetWheel,
                                    wormWheelBodyContour.MiddleSectionLine, coeff * middleLimitPositive_Left[index],
                                    dValueList[dValueListNegativeIndex]);
                            currentTopLimitNegative_Left =
                                WormWheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(WormSideType.Left,
                                    typeModelData, geomParam,
                                    offsetParamWithOffsetWheel,
                                    wormWheelBodyContour.BottomSectionLine, coeff * topLimitPositive_Left[index],
                                    dValueList[dValueListNegativeIndex]);
                        }

                        // Seeded from the previous negative entry.
                        void LimitNegative_Left(double coeff)
                        {
                            currentMiddleLimitNegative_Left =
                                WormWheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(WormSideType.Left,
                                    typeModelData, geomParam,
                                    offsetParamWithOffsetWheel,
                                    wormWheelBodyContour.MiddleSectionLine, coeff * middleLimitNegative_Left[index - 1],
                                    dValueList[dValueListNegativeIndex]);
                            currentTopLimitNegative_Left =
                                WormWheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(WormSideType.Left,
                                    typeModelData, geomParam,
                                    offsetParamWithOffsetWheel,
                                    wormWheelBodyContour.BottomSectionLine, coeff * topLimitNegative_Left[index - 1],
                                    dValueList[dValueListNegativeIndex]);
                        }
                        #endregion
                        #region То же самое для правой стороны

                        var currentTopLimitNegative_Right = new WormWheelBodyContourParam.WormEvolBoudaryResult();
                        var currentMiddleLimitNegative_Right = new WormWheelBodyContourParam.WormEvolBoudaryResult();
                        void LimitNegative_Right0(double coeff)
                        {
                            currentMiddleLimitNegative_Right =
                                WormWheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(WormSideType.Right,
                                    typeModelData, geomParam,
                                    offsetParamWithOffsetWheel,
                                    wormWheelBodyContour.MiddleSectionLine, coeff * middleLimitPositive_Right[index],
                                    dValueList[dValueListNegativeIndex]);
                            currentTopLimitNegative_Right =
                                WormWheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(WormSideType.Right,
                                    typeModelData, geomParam,
                                    offsetParamWithOffsetWheel,
                                    wormWheelBodyContour.BottomSectionLine, coeff * topLimitPositive_Right[index],
                                    dValueList[dValueListNegativeIndex]);
                        }

                        void LimitNegative_Right(double coeff)
                        {
                            currentMiddleLimitNegative_Right =
                                WormWheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(WormSideType.Right,
                                    typeModelData, geomParam,
                                    offsetParamWithOffsetWheel,
                                    wormWheelBodyContour.MiddleSectionLine, coeff * middleLimitNegative_Right[index - 1],
                                    dValueList[dValueListNegativeIndex]);
                            currentTopLimitNegative_Right =
                                WormWheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(WormSideType.Right,
                                    typeModelData, geomParam,
                                    offsetParamWithOffsetWheel,
                                    wormWheelBodyContour.BottomSectionLine, coeff * topLimitNegative_Right[index - 1],
                                    dValueList[dValueListNegativeIndex]);
                        }

                        #endregion

                        // Top and middle search for the negative D: the trochoid intersection
                        // first when trochoids are on, otherwise the contour lines through the
                        // LimitNegative helpers.
                        WormWheelBodyContourParam.WormEvolAndTrochoidResult intersectionResultTrochLeft = new WormWheelBodyContourParam.WormEvolAndTrochoidResult();


                        // At the middle step the trochoid search starts from the positive side's
                        // middle-section top radius.
                        if (index == 0)
                        {
                            if (typeModelData.UserGeomAccuracy.TrochCreate)
                            {
                                intersectionResultTrochLeft =
                                    WormWheelBodyContourParam.RadiusIntresectionEvolAndTrochoid(
                                        WormSideType.Left, typeModelData,
                                        geomParam, offsetParamWithOffsetWheel,
                                        wormWheelBodyContour.MiddleSectionLine, topLimitPositive_Left[index],
                                        dValueList[dValueListNegativeIndex]);
                            }

                            if (intersectionResultTrochLeft.IsInWheelBoudary &&
                                typeModelData.UserGeomAccuracy.TrochCreate)
                            {
                                currentTopLimitNegative_Left.FindWormRadius =
                                    intersectionResultTrochLeft.FindWormRadius;
                                currentTopLimitNegative_Left.FindWheelRadius =
                                    intersectionResultTrochLeft.FindWheelRadius;
                                currentMiddleLimitNegative_Left.FindWormRadius =
                                    currentTopLimitNegative_Left.FindWormRadius;
                            }
                            else
                            {
                                LimitNegative_Left0(1);

                                if (!typeModelData.UserGeomAccuracy.TrochCreate)
                                {
                                    var csotl = WormWheelBodyContourParam.ExtremumWheelProfile(
                                        WormSideType.Right, typeModelData, geomParam,
                                        offsetParamWithOffsetWheel, dValueList[dValueListPositiveIndex],
                                        currentTopLimitNegative_Left.FindWormRadius);

                                    if (typeModelData.WormProfilesType == WormProfilesType.C ||
                                        typeModelData.WormProfilesType == WormProfilesType.K)
                                    {
                                        if (csotl >
                                            currentTopLimitNegative_Left.FindWormRadius)
                                        {
                                            LimitNegative_Left0(1.05);
                                        }
                                    }

                                    if (typeModelData.WormProfilesType == WormProfilesType.A ||
                                        typeModelData.WormProfilesType == WormProfilesType.I ||
                                        typeModelData.WormProfilesType == WormProfilesType.N)
                                    {
                                        if (csotl <
                                            currentTopLimitNegative_Left.FindWormRadius)
                                        {
                                            LimitNegative_Left0(0.95);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Later steps start from the previous negative top radius.
                            if (typeModelData.UserGeomAccuracy.TrochCreate)
                            {
                                intersectionResultTrochLeft =
                                    WormWheelBodyContourParam.RadiusIntresectionEvolAndTrochoid(
                                        WormSideType.Left, typeModelData,
                                        geomParam, offsetParamWithOffsetWheel,
                                        wormWheelBodyContour.MiddleSectionLine, topLimitNegative_Left[index - 1],
                                        dValueList[dValueListNegativeIndex]);
                            }

                            if (intersectionResultTrochLeft.IsInWheelBoudary &&
                                typeModelData.UserGeomAccuracy.TrochCreate)
                            {
                                currentTopLimitNegative_Left.FindWormRadius =
                                    intersectionResultTrochLeft.FindWormRadius;
                                currentTopLimitNegative_Left.FindWheelRadius =
                                    intersectionResultTrochLeft.FindWheelRadius;
                                currentMiddleLimitNegative_Left.FindWormRadius =
                                    currentTopLimitNegative_Left.FindWormRadius;
                            }
                            else
                            {
                                LimitNegative_Left(1);

                                if (!typeModelData.UserGeomAccuracy.TrochCreate)
                                {
                                    var csotl = WormWheelBodyContourParam.ExtremumWheelProfile(
                                        WormSideType.Right, typeModelData, geomParam,
                                        offsetParamWithOffsetWheel, dValueList[dValueListPositiveIndex],
                                        currentTopLimitNegative_Left.FindWormRadius);

                                    if (typeModelData.WormProfilesType == WormProfilesType.C ||
                                        typeModelData.WormProfilesType == WormProfilesType.K)
                                    {
                                        if (csotl >
                                            currentTopLimitNegative_Left.FindWormRadius)
                                        {
                                            LimitNegative_Left(1.05);
                                        }
                                    }

                                    if (typeModelData.WormProfilesType == WormProfilesType.A ||
                                        typeModelData.WormProfilesType == WormProfilesType.I ||
                                        typeModelData.WormProfilesType == WormProfilesType.N)
                                    {
                                        if (csotl <
                                            currentTopLimitNegative_Left.FindWormRadius)
                                        {
                                            LimitNegative_Left(0.95);
                                        }
                                    }
                                }
                            }
                        }

                        // Appending keeps negative entry k for the k-th section below the middle.
                        middleLimitNegative_Left.Add(currentMiddleLimitNegative_Left.FindWormRadius);
                        topLimitNegative_Left.Add(currentTopLimitNegative_Left.FindWormRadius);

                        //right

                        var intersectionResultTrochRight= new WormWheelBodyContourParam.WormEvolAndTrochoidResult();


                        // Right flank of the negative side, seeded the same way from the Positive
                        // lists at index 0.
                        if (index == 0)
                        {
                            if (typeModelData.UserGeomAccuracy.TrochCreate)
                            {
                                intersectionResultTrochRight =
                                    WormWheelBodyContourParam.RadiusIntresectionEvolAndTrochoid(
                                        WormSideType.Right, typeModelData,
                                        geomParam, offsetParamWithOffsetWheel,
                                        wormWheelBodyContour.MiddleSectionLine, topLimitPositive_Right[index],
                                        dValueList[dValueListNegativeIndex]);
                            }

                            if (intersectionResultTrochRight.IsInWheelBoudary &&
                                typeModelData.UserGeomAccuracy.TrochCreate)
                            {
                                currentTopLimitNegative_Right.FindWormRadius =
                                    intersectionResultTrochRight.FindWormRadius;
                                currentTopLimitNegative_Right.FindWheelRadius =
                                    intersectionResultTrochRight.FindWheelRadius;
                                currentMiddleLimitNegative_Right.FindWormRadius =
                                    currentTopLimitNegative_Right.FindWormRadius;
                            }
                            else
                            {
                                LimitNegative_Right0(1);

                                if (!typeModelData.UserGeomAccuracy.TrochCreate)
                                {
                                    var csotr = WormWheelBodyContourParam.ExtremumWheelProfile(
                                        WormSideType.Right, typeModelData,
                                        geomParam,
                                        offsetParamWithOffsetWheel, dValueList[dValueListPositiveIndex],
                                        currentTopLimitNegative_Left.FindWormRadius);

                                    if (typeModelData.WormProfilesType == WormProfilesType.C ||
                                        typeModelData.WormProfilesType == WormProfilesType.K)
                                    {
                                        if (csotr >
                                            currentTopLimitNegative_Left.FindWormRadius)
                                        {
                                            LimitNegative_Right0(1.05);
                                        }
                                    }

                                    if (typeModelData.WormProfilesType == WormProfilesType.A ||
                                        typeModelData.WormProfilesType == WormProfilesType.I ||
                                        typeModelData.WormProfilesType == WormProfilesType.N)
                                    {
                                        if (csotr <
                                            currentTopLimitNegative_Left.FindWormRadius)
                                        {
                                            LimitNegative_Right0(0.95);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (typeModelData.UserGeomAccuracy.TrochCreate)
                            {
                                intersectionResultTrochRight =
                                    WormWheelBodyContourParam.RadiusIntresectionEvolAndTrochoid(
                                        WormSideType.Right, typeModelData,
                                        geomParam,
                                        offsetParamWithOffsetWheel, wormWheelBodyContour.MiddleSectionLine,
                                        topLimitNegative_Right[index - 1],
                                        dValueList[dValueListNegativeIndex]);
                            }

                            if (intersectionResultTrochRight.IsInWheelBoudary &&
                                typeModelData.UserGeomAccuracy.TrochCreate)
                            {
                                currentTopLimitNegative_Right.FindWormRadius =
                                    intersectionResultTrochRight.FindWormRadius;
                                currentTopLimitNegative_Right.FindWheelRadius =
                                    intersectionResultTrochRight.FindWheelRadius;
                                currentMiddleLimitNegative_Right.FindWormRadius =
                                    currentTopLimitNegative_Right.FindWormRadius;
                            }
                            else
                            {
                                LimitNegative_Right(1);

                                if (!typeModelData.UserGeomAccuracy.TrochCreate)
                                {
                                    var csotr = WormWheelBodyContourParam.ExtremumWheelProfile(
                                        WormSideType.Right, typeModelData,
                                        geomParam,
                                        offsetParamWithOffsetWheel, dValueList[dValueListPositiveIndex],
                                        currentTopLimitNegative_Left.FindWormRadius);

                                    if (typeModelData.WormProfilesType == WormProfilesType.C ||
                                        typeModelData.WormProfilesType == WormProfilesType.K)
                                    {
                                        if (csotr >
                                            currentTopLimitNegative_Left.FindWormRadius)
                                        {
                                            LimitNegative_Right(1.05);
                                        }
                                    }

                                    if (typeModelData.WormProfilesType == WormProfilesType.A ||
                                        typeModelData.WormProfilesType == WormProfilesType.I ||
                                        typeModelData.WormProfilesType == WormProfilesType.N)
                                    {
                                        if (csotr <
                                            currentTopLimitNegative_Left.FindWormRadius)
                                        {
                                            LimitNegative_Right(0.95);
                                        }
                                    }
                                }
                            }
                        }

                        // Right negative results are appended like the left ones.
                        middleLimitNegative_Right.Add(currentMiddleLimitNegative_Right.FindWormRadius);
                        topLimitNegative_Right.Add(currentTopLimitNegative_Right.FindWormRadius);

                        //Left

                        if (index == 0)
                        {
                            // Negative bottom boundary. At index 0 it is seeded from the middle
                            // section's positive bottom radius, later from the previous negative
                            // entry.
                            bottomLimitNegative_Left.Add(
                                WormWheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(WormSideType.Left,
                                        typeModelData, geomParam,
                                        offsetParamWithOffsetWheel,
                                        wormWheelBodyContour.TopSectionLine, bottomLimitPositive_Left[index],
                                        dValueList[dValueListNegativeIndex])
                                    .FindWormRadius);
                        }
                        else
                        {
                            bottomLimitNegative_Left.Add(
                                WormWheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(WormSideType.Left,
                                        typeModelData, geomParam,
                                        offsetParamWithOffsetWheel,
                                        wormWheelBodyContour.TopSectionLine, bottomLimitNegative_Left[index - 1],
                                        dValueList[dValueListNegativeIndex])
                                    .FindWormRadius);
                        }

                        //right

                        if (index == 0)
                        {
                            // Right negative bottom boundary, seeded by the same rule.
                            bottomLimitNegative_Right.Add(
                                WormWheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(
                                    WormSideType.Right, typeModelData,
                                    geomParam,
                                    offsetParamWithOffsetWheel, wormWheelBodyContour.TopSectionLine,
                                    bottomLimitPositive_Right[index], dValueList[dValueListNegativeIndex])
                                    .FindWormRadius);
                        }
                        else
                        {
                            bottomLimitNegative_Right.Add(
                                WormWheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(
                                        WormSideType.Right, typeModelData, geomParam,
                                        offsetParamWithOffsetWheel,
                                        wormWheelBodyContour.TopSectionLine, bottomLimitNegative_Right[index - 1],
                                        dValueList[dValueListNegativeIndex])
                                    .FindWormRadius);
                        }

                        // Neutral wheel radius at the negative D.
                        var wheelRadiusNegativeBoudaryNutral =
                            WormWheelBodyContourParam.CurrentWheelBoudaryRadius(wormWheelBodyContour.BottomSectionLine,
                                dValueList[dValueListNegativeIndex]);

                        // Inserting at index 0 keeps the lists in ascending D order. With 7
                        // sections, the list reads D = −15 … 15 after the last pass.
                        if (intersectionResultTrochLeft.IsInWheelBoudary &&
                            typeModelData.UserGeomAccuracy.TrochCreate)
                        {
                            curXcL.Insert(0, currentTopLimitNegative_Left.FindWormRadius);
                            xRF2.Insert(0, currentTopLimitNegative_Left.FindWheelRadius);
                            curExCoordinateWorm_5.Insert(0, wheelRadiusNegativeBoudaryNutral);
                        }
                        else
                        {
                            curXcL.Insert(0, currentMiddleLimitNegative_Left.FindWormRadius);
                            xRF2.Insert(0, currentMiddleLimitNegative_Left.FindWormRadius);
                            curExCoordinateWorm_5.Insert(0, currentTopLimitNegative_Left.FindWormRadius);
                        }

                        if (intersectionResultTrochRight.IsInWheelBoudary &&
                            typeModelData.UserGeomAccuracy.TrochCreate)
                        {
                            curXcR.Insert(0, currentTopLimitNegative_Right.FindWormRadius);
                            xRZ2.Insert(0, currentTopLimitNegative_Right.FindWheelRadius);
                            curExSK.Insert(0, wheelRadiusNegativeBoudaryNutral);
                        }
                        else
                        {
                            curXcR.Insert(0, currentMiddleLimitNegative_Right.FindWormRadius);
                            xRZ2.Insert(0, currentMiddleLimitNegative_Right.FindWormRadius);
                            curExSK.Insert(0, currentTopLimitNegative_Right.FindWormRadius);
                        }

                        // The trochoid flags are inserted at the front too, so they stay aligned
                        // with the radius lists.
                        ifT0.Insert(0, intersectionResultTrochLeft.IsInWheelBoudary);
                        ifT1.Insert(0, intersectionResultTrochRight.IsInWheelBoudary);

                        // Entry index of the negative bottom list belongs to this negative
                        // section.
                        trochAxialWormRadiusByBottomLimit_Left.Insert(0, bottomLimitNegative_Left[index]);
                        trochAxialWormRadiusByBottomLimit_Right.Insert(0, bottomLimitNegative_Right[index]);
                    }

                    #endregion
                }
                //конец определения положения всех сечений формируемого ободка червячного колеса

                #region Построение профилей сечений
                sectionNumberByDValueList = dValueList.Count();

                // Each section is built from its radii: flank curves between the bottom radius and
                // the flank end, and root curves between the root curve start and end.
                for (var currentDValueIndex = 0;
                    currentDValueIndex < sectionNumberByDValueList;
                    currentDValueIndex++) //построение сечений
                {
                    // One output section per D value.
                    var wheelTransverseSectionOutParameters = new WormWheelTransverseSectionOutParameters();

                    // D is kept so that the section checks can compare edge positions.
                    wheelTransverseSectionOutParameters.DValue = dValueList[currentDValueIndex];

                    #region Evol Profiles

                    //левая эвольвента
                    var stepByEvolProfileLoop1 = (curXcL[currentDValueIndex] - trochAxialWormRadiusByBottomLimit_Left[currentDValueIndex]) /
                                                 (modelDataForWheelGenerate.UserGeomAccuracy.WheelLeftEvolPointNumber - 1);

                    // Left flank: WheelLeftEvolPointNumber points spaced evenly from the bottom
                    // radius to curXcL. From 20 to 30 with 11 points, the step is 1.
                    var radiusToProfilePointLoop1 = trochAxialWormRadiusByBottomLimit_Left[currentDValueIndex];
                    for (var i = 0;
                        i < modelDataForWheelGenerate.UserGeomAccuracy.WheelLeftEvolPointNumber;
                        i++)
                    {
                        if (i > 0)
                        {
                            radiusToProfilePointLoop1 = radiusToProfilePointLoop1 + stepByEvolProfileLoop1;
                        }

                        // Each point is the flank curve point for this D and radius, in the
                        // section's XY plane.
                        var point5 = WormWheelTransverseProfilesParam.WormWheelProfilesCalcParam(WormSideType.Left,
                            WormCurveTypeCalculation.Evol, typeModelData, geomParam,
                            offsetParamWithOffsetWheel, dValueList[currentDValueIndex],
                            radiusToProfilePointLoop1, 0).DSections.XYRDAxialProfileWheelCoordinate_xyRD;
                        // Y of each point is the section's D, and Z is the profile y less the
                        // relative radius.
                        wheelTransverseSectionOutParameters.WheelLeftEvolSegment4.Add(new Point3D(point5.X,
                            dValueList[currentDValueIndex], point5.Y - relativeRadiusWheel));
                    }

                    //троховиды
                    int countTrochPointL;
                    WormCurveTypeCalculation curMethL;
                    // With a trochoid intersection, WheelLeftTrochPointNumber points are sampled
                    // on the trochoid. Otherwise three points continue the flank curve between the
                    // same radii.
                    if (ifT0[currentDValueIndex] && typeModelData.UserGeomAccuracy.TrochCreate)
                    {
                        countTrochPointL = modelDataForWheelGenerate.UserGeomAccuracy.WheelLeftTrochPointNumber;
                        curMethL = WormCurveTypeCalculation.Trochoid;
                    }
                    else
                    {
                        countTrochPointL = 3;
                        curMethL = WormCurveTypeCalculation.Evol;
                    }

                    // Step over the root curve. With 3 points it halves the gap, so 24 to 26 gives
                    // 25 in between.
                    var stepByTrochToProfilePointLoop1 = (xRF2[currentDValueIndex] -
                                                          curExCoordinateWorm_5[currentDValueIndex]) /
                                                         (countTrochPointL - 1);

                    var radiusByTrochToProfilePointLoop1 = curExCoordinateWorm_5[currentDValueIndex];
                    for (var i = 0; i < countTrochPointL; i++)
                    {
                        if (i > 0)
                        {
                            radiusByTrochToProfilePointLoop1 =
                                radiusByTrochToProfilePointLoop1 + stepByTrochToProfilePointLoop1;
                        }

                        // The same radius is passed in both radius arguments, so the flank and
                        // trochoid results for that radius are computed together.
                        var sections = WormWheelTransverseProfilesParam.WormWheelProfilesCalcParam(WormSideType.Left,
                            curMethL,
                            typeModelData, geomParam,
                            offsetParamWithOffsetWheel, dValueList[currentDValueIndex],
                            radiusByTrochToProfilePointLoop1, radiusByTrochToProfilePointLoop1).DSections;

                        Point currentPoint;
                        // The trochoid coordinate is used only when a trochoid was found,
                        // otherwise the flank coordinate.
                        if (ifT0[currentDValueIndex] && typeModelData.UserGeomAccuracy.TrochCreate)
                        {
                            currentPoint = sections.XYTrochoidCoordinates_TD;
                        }
                        else
                        {
                            currentPoint = sections.XYRDAxialProfileWheelCoordinate_xyRD;
                        }

                        wheelTransverseSectionOutParameters.WheelLeftTrochSegment5.Add(
                            new Point3D(currentPoint.X, dValueList[currentDValueIndex],
                                currentPoint.Y - relativeRadiusWheel));
                    }


                    //правая эвольвента
                    var stepByEvolProfileLoop2 = (curXcR[currentDValueIndex] - trochAxialWormRadiusByBottomLimit_Right[currentDValueIndex]) /
                                                 (modelDataForWheelGenerate.UserGeomAccuracy.WheelRightEvolPointNumber - 1);

                    // Right flank and root curve follow the same rules with the right-side counts
                    // and lists.
                    var radiusToProfilePointLoop2 = trochAxialWormRadiusByBottomLimit_Right[currentDValueIndex];
                    for (var i = 0; i < modelDataForWheelGenerate.UserGeomAccuracy.WheelRightEvolPointNumber; i++)
                    {
                        if (i > 0)
                        {
                            radiusToProfilePointLoop2 = radiusToProfilePointLoop2 + stepByEvolProfileLoop2;
                        }

                        var point4 = WormWheelTransverseProfilesParam.WormWheelProfilesCalcParam(WormSideType.Right,
                            WormCurveTypeCalculation.Evol, typeModelData, geomParam, offsetParamWithOffsetWheel,
                            dValueList[currentDValueIndex],
                            radiusToProfilePointLoop2, 0).DSections.XYRDAxialProfileWheelCoordinate_xyRD;

                        wheelTransverseSectionOutParameters.WheelRightEvolSegment2.Add(new Point3D(point4.X,
                            dValueList[currentDValueIndex], point4.Y - relativeRadiusWheel));
                    }

                    //троховиды
                    int countTrochPointR;
                    WormCurveTypeCalculation curMethR;
                    if (ifT1[currentDValueIndex] && typeModelData.UserGeomAccuracy.TrochCreate)
                    {
                        countTrochPointR = modelDataForWheelGenerate.UserGeomAccuracy.WheelRightTrochPointNumber;
                        curMethR = WormCurveTypeCalculation.Trochoid;
                    }
                    else
                    {
                        countTrochPointR = 3;
                        curMethR = WormCurveTypeCalculation.Evol;
                    }

                    var stepByTrochToProfilePointLoop2 = (xRZ2[currentDValueIndex] -
                                                          curExSK[currentDValueIndex]) / (countTrochPointR - 1);

                    var radiusByTrochToProfilePointLoop2 = curExSK[currentDValueIndex];
                    for (var i = 0; i < countTrochPointR; i++)
                    {
                        if (i > 0)
                        {
                            radiusByTrochToProfilePointLoop2 =
                                radiusByTrochToProfilePointLoop2 + stepByTrochToProfilePointLoop2;
                        }

                        var sections = WormWheelTransverseProfilesParam
                            .WormWheelProfilesCalcParam(WormSideType.Right, curMethR,
                                typeModelData,
                                geomParam, offsetParamWithOffsetWheel, dValueList[currentDValueIndex],
                                radiusByTrochToProfilePointLoop2, radiusByTrochToProfilePointLoop2)
                            .DSections;

                        Point currentPoint;
                        if (ifT1[currentDValueIndex] && typeModelData.UserGeomAccuracy.TrochCreate)
                        {
                            currentPoint = sections.XYTrochoidCoordinates_TD;
                        }
                        else
                        {
                            currentPoint = sections.XYRDAxialProfileWheelCoordinate_xyRD;
                        }

                        wheelTransverseSectionOutParameters.WheelRightTrochSegment1.Add(
                            new Point3D(currentPoint.X, dValueList[currentDValueIndex],
                                currentPoint.Y - relativeRadiusWheel));
                    }

                    // Reversing the right flank lets the tip segment run from the right flank's
                    // tip end to the left flank's tip end.
                    wheelTransverseSectionOutParameters.WheelRightEvolSegment2.Reverse();

                    // The tip segment has two endpoints with an outer arc centre inserted between
                    // them for this D.
                    wheelTransverseSectionOutParameters.TipSegment3.Add(
                        wheelTransverseSectionOutParameters.WheelRightEvolSegment2.Last());
                    wheelTransverseSectionOutParameters.TipSegment3.Add(
                        wheelTransverseSectionOutParameters.WheelLeftEvolSegment4.First());

                    //Дуга скругления
                    var pArcl4CenterPoint =
                        WormWheelBodyContourParam.ArcCeneterPointCalc.ProfileArcCeneterPoint(
                            WormWheelBodyContourParam.ArcCeneterPointCalc.ArcType.Outer,
                            wheelTransverseSectionOutParameters.TipSegment3[0],
                            wheelTransverseSectionOutParameters.TipSegment3[1], dValueList[currentDValueIndex]);
                    wheelTransverseSectionOutParameters.TipSegment3.Insert(1, pArcl4CenterPoint);

                    // The left root curve is reversed, and the root segment runs from its last
                    // point to the right root curve's first point, again with an arc centre
                    // between.
                    wheelTransverseSectionOutParameters.WheelLeftTrochSegment5.Reverse();

                    wheelTransverseSectionOutParameters.RootSegment6.Add(
                        wheelTransverseSectionOutParameters.WheelLeftTrochSegment5.Last());
                    wheelTransverseSectionOutParameters.RootSegment6.Add(
                        wheelTransverseSectionOutParameters.WheelRightTrochSegment1.First());

                    var pArcl2CenterPoint =
                        WormWheelBodyContourParam.ArcCeneterPointCalc.ProfileArcCeneterPoint(
                            WormWheelBodyContourParam.ArcCeneterPointCalc.ArcType.Outer,
                            wheelTransverseSectionOutParameters.RootSegment6[0],
                            wheelTransverseSectionOutParameters.RootSegment6[1], dValueList[currentDValueIndex]);
                    wheelTransverseSectionOutParameters.RootSegment6.Insert(1, pArcl2CenterPoint);


                    // Endpoints are replaced so the segments meet exactly. The right root curve
                    // now ends at the right flank's curXcR end, and the left root curve starts at
                    // the left flank's curXcL end.
                    wheelTransverseSectionOutParameters.WheelRightTrochSegment1
                        .RemoveAt(wheelTransverseSectionOutParameters.WheelRightTrochSegment1.Count() - 1);
                    wheelTransverseSectionOutParameters.WheelRightTrochSegment1.Add(
                        wheelTransverseSectionOutParameters.WheelRightEvolSegment2.First());

                    wheelTransverseSectionOutParameters.WheelLeftTrochSegment5.RemoveAt(0);
                    wheelTransverseSectionOutParameters.WheelLeftTrochSegment5.Insert(0,
                        wheelTransverseSectionOutParameters.WheelLeftEvolSegment4.Last());

                    #endregion

                    // Sections are appended in dValueList order.
                    outParam.WheelSections.Add(wheelTransverseSectionOutParameters);
                }
                #endregion

            }
            
            // Called once, with the wheel-generation set; dValueList is filled by this call.
            WheelPorfileCalculation(parametersForWheelGen);
            #region Проверка сечений колеса на корректность
            // A section is dropped if any point in any of its six segments is NaN or infinite. It
            // is also dropped if the two ends of its root or tip segment lie at distances from the
            // origin that differ by more than 0.001.
            int sectionIndex = -1;
            var invalidSectionIndexes = new List<int>();
            foreach (var t in outParam.WheelSections)
            {
                // Each segment is scanned only while the section is still valid.
                var validIsTrue = true;
                sectionIndex++;
                if (validIsTrue)
                {
                    foreach (var point in t.WheelRightTrochSegment1)
                    {
                        if (double.IsNaN(point.X)
                            || double.IsNaN(point.Y)
                            || double.IsNaN(point.Z)
                            || double.IsInfinity(point.X)
                            || double.IsInfinity(point.Y)
                            || double.IsInfinity(point.Z))
                        {
                            validIsTrue = false;
                            break;
                        }
                    }
                }
                if (validIsTrue)
                {
                    foreach (var point in t.WheelRightEvolSegment2)
                    {
                        if (double.IsNaN(point.X)
                            || double.IsNaN(point.Y)
                            || double.IsNaN(point.Z)
                            || double.IsInfinity(point.X)
                            || double.IsInfinity(point.Y)
                            || double.IsInfinity(point.Z))
                        {
                            validIsTrue = false;
                            break;
                        }
                    }
                }
                if (validIsTrue)
                {
                    foreach (var point in t.TipSegment3)
                    {
                        if (double.IsNaN(point.X)
                            || double.IsNaN(point.Y)
                            || double.IsNaN(point.Z)
                            || double.IsInfinity(point.X)
                            || double.IsInfinity(point.Y)
                            || double.IsInfinity(point.Z))
                        {
                            validIsTrue = false;
                            break;
                        }
                    }
                }
                if (validIsTrue)
                {
                    foreach (var point in t.WheelLeftEvolSegment4)
                    {
                        if (double.IsNaN(point.X)
                            || double.IsNaN(point.Y)
                            || double.IsNaN(point.Z)
                            || double.IsInfinity(point.X)
                            || double.IsInfinity(point.Y)
                            || double.IsInfinity(point.Z))
                        {
                            validIsTrue = false;
                            break;
                        }
                    }
                }
                if (validIsTrue)
                {
                    foreach (var point in t.WheelLeftTrochSegment5)
                    {
                        if (double.IsNaN(point.X)
                            || double.IsNaN(point.Y)
                            || double.IsNaN(point.Z)
                            || double.IsInfinity(point.X)
                            || double.IsInfinity(point.Y)
                            || double.IsInfinity(point.Z))
                        {
                            validIsTrue = false;
                            break;
                        }
                    }
                }
                if (validIsTrue)
                {
                    foreach (var point in t.RootSegment6)
                    {
                        if (double.IsNaN(point.X)
                            || double.IsNaN(point.Y)
                            || double.IsNaN(point.Z)
                            || double.IsInfinity(point.X)
                            || double.IsInfinity(point.Y)
                            || double.IsInfinity(point.Z))
                        {
                            validIsTrue = false;
                            break;
                        }
                    }
                }
                // Symmetry test on finite sections only.
                if (validIsTrue)
                {
                    Point3D axisPosition = new Point3D(0,0,0);

                    // Root segment ends compared by distance from the origin, including their Y =
                    // D component.
                    var distanceByTop1 = BevelOutParameters.DistanceBetween3DPoints(axisPosition, t.RootSegment6.First());
                    var distanceByTop2 = BevelOutParameters.DistanceBetween3DPoints(axisPosition, t.RootSegment6.Last());

                    if (Math.Abs(distanceByTop1-distanceByTop2)>0.001)
                    {
                        validIsTrue = false;
                    }

                    // Tip segment ends are compared the same way.
                    var distanceByBottom1 =
                        BevelOutParameters.DistanceBetween3DPoints(axisPosition, t.TipSegment3.First());
                    var distanceByBottom2 = BevelOutParameters.DistanceBetween3DPoints(axisPosition, t.TipSegment3.Last());

                    if (Math.Abs(distanceByBottom1 - distanceByBottom2) > 0.001)
                    {
                        validIsTrue = false;
                    }
                }

                if (!validIsTrue)
                {
                    invalidSectionIndexes.Add(sectionIndex);
                }
            }
            
            // Indices are removed from the highest down, so earlier removals do not shift the
            // later ones.
            invalidSectionIndexes.Reverse();

            foreach (var errorSectionsIndex in invalidSectionIndexes)
            {
                outParam.WheelSections.RemoveAt(errorSectionsIndex);
            }
            #endregion

            #region Формирование трёх точек сопряжения 

            // Five lists of matching points across the surviving sections, one point per section
            // in each list.
            var rightTrochFirstPoints = new List<Point3D>();

            var leftTrochLastPoints = new List<Point3D>();
            var rightTrochLastPoints = new List<Point3D>();

            var leftTrochFirstPoints = new List<Point3D>();
            var rightEvolLastPoints = new List<Point3D>();
            foreach (var t in outParam.WheelSections)
            {
                rightTrochFirstPoints.Add(t.WheelRightTrochSegment1.First());

                leftTrochLastPoints.Add(t.WheelLeftTrochSegment5.Last());

                rightTrochLastPoints.Add(t.WheelRightTrochSegment1.Last());

                leftTrochFirstPoints.Add(t.WheelLeftTrochSegment5.First());
                rightEvolLastPoints.Add(t.WheelRightEvolSegment2.Last());

            }
            // The lists are added in this order: right flank last point, right root curve first,
            // right root curve last, left root curve last, left root curve first.
            outParam.WheelSectionMatchPointsList.Add(rightEvolLastPoints);
            outParam.WheelSectionMatchPointsList.Add(rightTrochFirstPoints);
            outParam.WheelSectionMatchPointsList.Add(rightTrochLastPoints);
            outParam.WheelSectionMatchPointsList.Add(leftTrochLastPoints);
            outParam.WheelSectionMatchPointsList.Add(leftTrochFirstPoints);
            
            #endregion

            #region Проверка кол-ва сечений
            // Section count check. The worm tip segment must be longer than the worm root segment,
            // and at least 7 wheel sections must survive. The outermost planned sections must
            // still be present, and a section at exactly D = 0 must exist.
            var rightSideArcLenF = BevelOutParameters.DistanceBetween3DPoints(outParam.WormSection.TipSegment2.First(), outParam.WormSection.TipSegment2.Last());
            var leftSideArcLenF = BevelOutParameters.DistanceBetween3DPoints(outParam.WormSection.RootSegment4.First(), outParam.WormSection.RootSegment4.Last());
            // A tip segment no longer than the root segment clears the flag.
            if (rightSideArcLenF <= leftSideArcLenF)
            {
                outParam.SectionNumberIsCorrect = false;
            }

            // Fewer than 7 sections left also clears it.
            if (outParam.SectionNumberIsCorrect && outParam.WheelSections.Count() < 7)
            {
                outParam.SectionNumberIsCorrect = false;
            }

            if (outParam.SectionNumberIsCorrect)
            {
                // If an edge section was removed, the first or last remaining D is smaller in
                // magnitude than the planned ±b2R/2, which clears the flag.
                if (Math.Abs(outParam.WheelSections.First().DValue) < Math.Abs(dValueList.First()))
                {
                    outParam.SectionNumberIsCorrect = false;
                }

                if (Math.Abs(outParam.WheelSections.Last().DValue) < Math.Abs(dValueList[sectionNumberByDValueList - 1]))
                {
                    outParam.SectionNumberIsCorrect = false;
                }
            }

            if (outParam.SectionNumberIsCorrect)
            {
                // The loop ends with the flag true only if some section has D exactly 0; each
                // section before that one sets it false.
                foreach (var t in outParam.WheelSections)
                {
                    if (t.DValue == 0)
                    {
                        outParam.SectionNumberIsCorrect = true;
                        break;
                    }

                    outParam.SectionNumberIsCorrect = false;
                }
            }
            #endregion

            #region Проверка положенния линий сечений
            // Line check. Every flank point must lie at an XZ radius no smaller than the radius of
            // the adjoining root-curve end. The first violation clears SectionLineIsCorrect and
            // stops the search.
            if (outParam.SectionNumberIsCorrect)
            {
                foreach (var sect in outParam.WheelSections)
                {
                    // After the endpoint replacement, these are the points where the root curves
                    // meet the flanks.
                    Point3D npo110 = sect.WheelLeftTrochSegment5.First();
                    var npo5 = sect.WheelRightTrochSegment1.Last();

                    var radiusXZNbk = Math.Sqrt(Math.Pow(npo110.X, 2) + Math.Pow(npo110.Z, 2));
                    var radiusXZNc = Math.Sqrt(Math.Pow(npo5.X, 2) + Math.Pow(npo5.Z, 2));

                    foreach (var point in sect.WheelLeftEvolSegment4)
                    {
                        if (Math.Sqrt(Math.Pow(point.X, 2) + Math.Pow(point.Z, 2)) < radiusXZNbk)
                        {
                            outParam.SectionLineIsCorrect = false;
                            break;
                        }
                    }

                    foreach (var point in sect.WheelRightEvolSegment2)
                    {
                        if (Math.Sqrt(Math.Pow(point.X, 2) + Math.Pow(point.Z, 2)) < radiusXZNc)
                        {
                            outParam.SectionLineIsCorrect = false;
                            break;
                        }
                    }

                    // One bad section is enough; the remaining sections are not examined.
                    if (!outParam.SectionLineIsCorrect)
                    {
                        break;
                    }
                }
            }
            #endregion

            #region Проверка червячных сечений
            // Worm section points must pass Utils.IsValid, and the flag is overwritten with that
            // result.
            if (outParam.SectionNumberIsCorrect)
            {
                var wormSection = outParam.WormSection;

                outParam.SectionNumberIsCorrect =    wormSection.WormRightEvolSegment1.Concat(wormSection.TipSegment2).Concat(
                            wormSection.WormLeftEvolSegment3).Concat(wormSection.RootSegment4).All(point =>
                            Utils.IsValid(point.X) && Utils.IsValid(point.Y) &&
                            Utils.IsValid(point.Z));
            }
               
            #endregion

            #region 7.1.13 Установочные параметры относительно ноля

            // dymmyRadius is the centre distance minus the worm reference radius, e.g. 125 − 25 =
            // 100.
            var relativeRadius = 0.5 * geomParam.DiameterAndRadius.ReferenceDiameter_dm.Worm;
            var dymmyRadius = geomParam.CentreDistance_a - relativeRadius;

            // Half an angular pitch of the wheel in degrees: pi/z2 divided by KoefPi, which is 4.5
            // degrees for 40 teeth.
            var dinamicPositioningBetweenParametersXY = Math.PI / geomParam.TeethNumber_z.Wheel / KoefPi;

            // Centring on the tooth cavity adds only that half pitch to the rotation from the
            // placement above.
            if (Data.PositioningInput.CenterGearTeethByToothCavity)
            {
                outParam.WheelAssembly.RotationAroundY = outParam.WheelAssembly.RotationAroundY +
                                                         dinamicPositioningBetweenParametersXY;
            }
            else
            {
                // Otherwise half the axial backlash is also added, turned into an angle on
                // dymmyRadius. A backlash of 0.2 on 100 adds about 0.057 degrees.
                outParam.WheelAssembly.RotationAroundY = outParam.WheelAssembly.RotationAroundY +
                                                         dinamicPositioningBetweenParametersXY +
                                                         0.5 * geomParam.Thickness.AxialBacklash /
                                                         dymmyRadius / KoefPi;
            }

            #endregion


            return outParam;
        }

        #endregion

        #region Механика ГОСТ 19650-97

        /// <summary>
        /// Модель параметров метода
        /// </summary>
        /// <param name="byTool">true - расчет для инструмента</param>
        /// <param name="toolparametersGost"> Задаваемые параметры для инструмента</param>
        /// <returns></returns>
        private WormTypeModelDataGost CalculationWormTypeModelDataGost(bool byTool, WormStandardGeometricalParameters.ToolBasicRackGostParam toolparametersGost)
        {
            // Builds the GOST worm model from input. With byTool true, the module, diameter
            // quotient, depth coefficients, curvature radius and worm thread count come from the
            // tool rack instead. Either the centre distance or the shift is then derived from the
            // other.
            var typeModelDataGost = new WormTypeModelDataGost();

            typeModelDataGost.WormProfilesType = Data.GeometryInput.WormProfilesTypeGost;

            // The GOST input type decides which of centre distance and shift is derived at the
            // end.
            typeModelDataGost.BasicRelativeParametersInputType = Data.MainParamsInput.InputTypeGost;
            typeModelDataGost.DiameterQuotient_q1 = Data.MainParamsInput.DiameterQuotient;

            // Without a matching input type the module keeps its default.
            if (Data.GeometryInput.WormPitchModuleInputType == WormPitchModuleInputType.ByModule)
            {
                typeModelDataGost.AxialModule_m = Data.GeometryInput.Module;
            }

            // With pitch input, the module is pitch / pi, so 15.708 gives 5.
            if (Data.GeometryInput.WormPitchModuleInputType == WormPitchModuleInputType.ByPitch)
            {
                typeModelDataGost.AxialModule_m = Data.GeometryInput.Module / Math.PI;
            }

            // In tool mode the tool's module and diameter quotient replace the worm's before
            // anything uses them.
            if (byTool)
            {
                typeModelDataGost.AxialModule_m = toolparametersGost.Module_m0;
                typeModelDataGost.DiameterQuotient_q1 = toolparametersGost.DiameterQuotient_q0;
            }

            typeModelDataGost.ToolWheel.CurvatureRadius_roGm = Data.ToolInput.GrindingWheelCurvatureRadius;
            typeModelDataGost.ToolWheel.TipDiameter_DGa = Data.ToolInput.GrindingWheelOutsideDiameter;

            // The rack pressure angle is entered in degrees and stored in radians.
            typeModelDataGost.BasicRack.PressureAngle_Alfa = Data.StandardizedInput.PressureAngle * KoefPi;
            typeModelDataGost.BasicRack.WholeDepthCoefficient_star_h1 = Data.StandardizedInput.ThreadDepthCoefficient;
            typeModelDataGost.BasicRack.AddendumCoefficient_star_ha1 = Data.StandardizedInput.TipThreadDepthCoefficientNumeric;
            // The dedendum coefficient is whole depth minus addendum; 2.2 and 1 give 1.2.
            typeModelDataGost.BasicRack.DedendumCoefficient_star_hf1 = typeModelDataGost.BasicRack.WholeDepthCoefficient_star_h1 -
                                                       typeModelDataGost.BasicRack.AddendumCoefficient_star_ha1;
            // The radial gap is dedendum minus addendum, 0.2 in the example, and the wheel gap
            // equals the worm's.
            typeModelDataGost.BasicRack.RadialGap_c.Worm = typeModelDataGost.BasicRack.DedendumCoefficient_star_hf1 -
                                             typeModelDataGost.BasicRack.AddendumCoefficient_star_ha1;
            typeModelDataGost.BasicRack.RadialGap_c.Wheel = typeModelDataGost.BasicRack.RadialGap_c.Worm;

            // The thickness coefficient defaults to pi/2. ZI and ZT use fixed values, and a user
            // value with UseValue replaces any of them.
            typeModelDataGost.BasicRack.ThicknessCoeff_star_s = Math.PI / 2;
            if (typeModelDataGost.WormProfilesType == WormProfilesTypeGost.ZI)
            {
                typeModelDataGost.BasicRack.ThicknessCoeff_star_s = 1.413716694115407; //81 градус
            }

            if (typeModelDataGost.WormProfilesType == WormProfilesTypeGost.ZT)
            {
                typeModelDataGost.BasicRack.ThicknessCoeff_star_s = 1.0995574287564276; //63 градуса
            }

            if (Data.StandardizedInput.ThreadCalcDepthCoefficient.UseValue)
            {
                typeModelDataGost.BasicRack.ThicknessCoeff_star_s = Data.StandardizedInput.ThreadCalcDepthCoefficient.Value;
            }

            // Tool values replace depth, addendum and dedendum after the radial gap was computed,
            // so the gap still comes from the input coefficients.
            if (byTool)
            {
                typeModelDataGost.BasicRack.WholeDepthCoefficient_star_h1 = toolparametersGost.DepthCoeff_star_h1;
                typeModelDataGost.BasicRack.AddendumCoefficient_star_ha1 = toolparametersGost.AddendumCoeff_star_ha1;
                typeModelDataGost.BasicRack.DedendumCoefficient_star_hf1 = toolparametersGost.DedendumCoeff_star_hf1;
            }

            // Fillet curvature coefficient is 0.3, or 0.2 for ZI and ZT, and the user may override
            // it.
            typeModelDataGost.BasicRack.CurvatureCoeff_star_rof1 = 0.3;
            if (typeModelDataGost.WormProfilesType == WormProfilesTypeGost.ZI || typeModelDataGost.WormProfilesType == WormProfilesTypeGost.ZT)
            {
                typeModelDataGost.BasicRack.CurvatureCoeff_star_rof1 = 0.2;
            }

            if (Data.StandardizedInput.CurvatureCoeff.UseValue)
            {
                typeModelDataGost.BasicRack.CurvatureCoeff_star_rof1 = Data.StandardizedInput.CurvatureCoeff.Value;
            }

            // The tool curvature radius coefficient defaults to 5.4 and is replaced in tool mode.
            typeModelDataGost.BasicRack.CurvatureRadius_star_ro0 = 5.4;
            if (byTool)
            {
                typeModelDataGost.BasicRack.CurvatureRadius_star_ro0 = toolparametersGost.CurvatureCoeff_star_ro0;
            }

            // Teeth numbers are truncated to int, as in the ISO-style model.
            typeModelDataGost.TeethNumber_z.Worm = (int)Data.MainParamsInput.WormTeethNumber;
            typeModelDataGost.TeethNumber_z.Wheel = (int)Data.MainParamsInput.WheelTeethNumber;
            typeModelDataGost.GearRatio_u = Data.MainParamsInput.Ratio;

            // Centre distance and shift are read from input; one of them is recomputed below.
            typeModelDataGost.CenterDistance_aw = Data.MainParamsInput.CenterDistance;
            typeModelDataGost.ShiftCoefficien_x = Data.MainParamsInput.GostProfileShiftCoefficient;

            // RatioModel is set only for the two known input types; otherwise it keeps its
            // default.
            if (Data.MainParamsInput.WormRatioInputType == Worm.WormRatioInputType.Ratio)
            {
                typeModelDataGost.RatioModel = WormRatioInputType.Ratio;
            }

            if (Data.MainParamsInput.WormRatioInputType == Worm.WormRatioInputType.TeethNumbers)
            {
                typeModelDataGost.RatioModel = WormRatioInputType.TeethNumber;
            }

            // Ratio input recomputes the unselected teeth number; 2 threads and ratio 20 give 40
            // wheel teeth.
            if (typeModelDataGost.RatioModel == WormRatioInputType.Ratio)
            {
                if (Data.MainParamsInput.RatioToothSelectedModel == Worm.WormRatioToothSelectedModel.Worm)
                {
                    typeModelDataGost.TeethNumber_z.Wheel = Math.Round(typeModelDataGost.TeethNumber_z.Worm * typeModelDataGost.GearRatio_u);
                }

                if (Data.MainParamsInput.RatioToothSelectedModel == Worm.WormRatioToothSelectedModel.Wheel)
                {
                    typeModelDataGost.TeethNumber_z.Worm = Math.Round(typeModelDataGost.TeethNumber_z.Wheel / typeModelDataGost.GearRatio_u);
                }
            }

            // In tool mode, the worm thread count becomes the tool's after the ratio step, so
            // wheel teeth computed from the input worm threads are kept.
            if (byTool)
            {
                typeModelDataGost.TeethNumber_z.Worm = toolparametersGost.TeethNumber_z10;
            }

            // The ratio is recomputed from the final teeth numbers.
            typeModelDataGost.GearRatio_u = typeModelDataGost.TeethNumber_z.Wheel / typeModelDataGost.TeethNumber_z.Worm;

            // Centre distance and diameter quotient given: the shift is derived from module,
            // centre distance, wheel teeth and quotient.
            if (typeModelDataGost.BasicRelativeParametersInputType == BasicRelativeParametersInputTypeGost.ByCenterDistanceAndDiametersKoeff)
            {
                typeModelDataGost.ShiftCoefficien_x = WormTypeModelDataGost.ShiftByCenterDistance(typeModelDataGost.AxialModule_m,
                        typeModelDataGost.CenterDistance_aw, typeModelDataGost.TeethNumber_z.Wheel, typeModelDataGost.DiameterQuotient_q1);
            }

            // Shift and diameter quotient given: the centre distance is derived instead.
            if (typeModelDataGost.BasicRelativeParametersInputType == BasicRelativeParametersInputTypeGost.ByShiftAndDiametersKoeff)
            {
                typeModelDataGost.CenterDistance_aw = WormTypeModelDataGost.CenterDistanceByShift(typeModelDataGost.AxialModule_m,
                    typeModelDataGost.ShiftCoefficien_x, typeModelDataGost.TeethNumber_z.Wheel, typeModelDataGost.DiameterQuotient_q1);
            }

            return typeModelDataGost;
        }

        /// <summary>
        /// Параметры зацепления
        /// </summary>
        /// <param name="typeModelDataGeneral"></param>
        /// <param name="typeModelData"></param>
        /// <returns></returns>
        private CalculationParametersGost CalculationParamGost(WormTypeModelData typeModelDataGeneral, WormTypeModelDataGost typeModelData)
        {
            // Derives GOST meshing parameters from the model: angles, shift limits, diameters,
            // widths, measuring dimensions, ISO equivalents and thicknesses. Only DeviationsParam
            // is read from the general model.
            var paramGost = new CalculationParametersGost();

            // Lead angle gamma = atan(z1/q1); 2 threads and q1 = 10 give about 11.31 degrees.
            paramGost.Angle.ReferenceLeadAngle_gamma = Math.Atan(typeModelData.TeethNumber_z.Worm / typeModelData.DiameterQuotient_q1);

            // The base lead angle exists only for ZI and is zero otherwise.
            if (typeModelData.WormProfilesType == WormProfilesTypeGost.ZI)
            {
                paramGost.Angle.BasicLeadAngle_gammab =
                    Math.Acos(Math.Cos(typeModelData.BasicRack.PressureAngle_Alfa) * Math.Cos(paramGost.Angle.ReferenceLeadAngle_gamma));
            }
            else
            {
                paramGost.Angle.BasicLeadAngle_gammab = 0;
            }

            // The working lead angle replaces q1 with q1 + 2x, so x = 0.5 gives atan(2/11) ≈ 10.30
            // degrees.
            paramGost.Angle.WorkLeadAngle_gammaw = Math.Atan(typeModelData.TeethNumber_z.Worm / (typeModelData.DiameterQuotient_q1 + 2 * typeModelData.ShiftCoefficien_x));

            // ZA takes the rack angle as axial and derives the normal one; other profiles take it
            // as normal and derive the axial one. 20 degrees normal at gamma ≈ 11.31 degrees gives
            // about 20.36 degrees axial.
            if (typeModelData.WormProfilesType == WormProfilesTypeGost.ZA)
            {
                paramGost.Angle.PressureAngleAxial_alfax = typeModelData.BasicRack.PressureAngle_Alfa;
                paramGost.Angle.PressureAngleNormal_alfan = Math.Atan(Math.Tan(paramGost.Angle.PressureAngleAxial_alfax) * Math.Cos(paramGost.Angle.ReferenceLeadAngle_gamma));
            }
            else
            {
                paramGost.Angle.PressureAngleNormal_alfan = typeModelData.BasicRack.PressureAngle_Alfa;
                paramGost.Angle.PressureAngleAxial_alfax =
                    Math.Atan(Math.Tan(paramGost.Angle.PressureAngleNormal_alfan) / Math.Cos(paramGost.Angle.ReferenceLeadAngle_gamma));
            }

            // The shift value is stored with limits so the result can show whether it is in range.
            paramGost.ShiftCoeff_x.Value = typeModelData.ShiftCoefficien_x;

            // Shift limits are set for every profile except ZT. The lower limit is ha1 −
            // 0.5·z2·sin²alfax and the upper 0.05·z2 − 0.64 + ha1 − 0.024·alfax in degrees. For z2
            // = 40, ha1 = 1 and alfax = 20 degrees they are about −1.34 and 1.88.
            if (typeModelData.WormProfilesType != WormProfilesTypeGost.ZT)
            {
                paramGost.ShiftCoeff_x.LowerLimit = typeModelData.BasicRack.AddendumCoefficient_star_ha1 - 0.5 * typeModelData.TeethNumber_z.Wheel *
                    Math.Pow(Math.Sin(paramGost.Angle.PressureAngleAxial_alfax), 2);
                paramGost.ShiftCoeff_x.LimitCondition = LimitCondition.LessOrEqual;
                paramGost.ShiftCoeff_x.UpperLimit = 0.05 * typeModelData.TeethNumber_z.Wheel - 0.64 + typeModelData.BasicRack.AddendumCoefficient_star_ha1 -
                0.024 * paramGost.Angle.PressureAngleAxial_alfax / KoefPi;
            }

            // d1 = q1·m, d2 = z2·m and dw1 = (q1 + 2x)·m. With q1 = 10, z2 = 40, m = 5 and x = 0.5
            // these are 50, 200 and 55.
            paramGost.Diameter.ReferenceDiameter_d.Worm = typeModelData.DiameterQuotient_q1 * typeModelData.AxialModule_m;
            paramGost.Diameter.ReferenceDiameter_d.Wheel = typeModelData.TeethNumber_z.Wheel * typeModelData.AxialModule_m;
            paramGost.Diameter.WorkWormDiameter_dw1 = (typeModelData.DiameterQuotient_q1 + 2 * paramGost.ShiftCoeff_x.Value) * typeModelData.AxialModule_m;

            // The base diameter exists only for ZI: z1·m / tan gammab.
            if (typeModelData.WormProfilesType == WormProfilesTypeGost.ZI)
            {
                paramGost.Diameter.BasicWormDiameter_db1 =
                    typeModelData.TeethNumber_z.Worm * typeModelData.AxialModule_m / Math.Tan(paramGost.Angle.BasicLeadAngle_gammab);
            }
            else
            {
                paramGost.Diameter.BasicWormDiameter_db1 = 0;
            }

            // Whole depth and addendum of the worm in length units.
            paramGost.WormWholeDepth_h1 = typeModelData.BasicRack.WholeDepthCoefficient_star_h1 * typeModelData.AxialModule_m;
            paramGost.WormAddendum_ha1 = typeModelData.BasicRack.AddendumCoefficient_star_ha1 * typeModelData.AxialModule_m;
            // Tip diameters are da1 = d1 + 2·ha1·m = 60 and da2 = d2 + 2(ha1 + x)·m = 215 for the
            // example.
            paramGost.Diameter.TipDiameter_da.Worm = paramGost.Diameter.ReferenceDiameter_d.Worm + 2 * typeModelData.BasicRack.AddendumCoefficient_star_ha1 * typeModelData.AxialModule_m;
            paramGost.Diameter.TipDiameter_da.Wheel = paramGost.Diameter.ReferenceDiameter_d.Wheel +
                2 * (typeModelData.BasicRack.AddendumCoefficient_star_ha1 + paramGost.ShiftCoeff_x.Value) * typeModelData.AxialModule_m;

            // The outside diameter coefficient is 2, or 4 for ZT.
            var worm_da3_Coefficient = 2.0;
            if (typeModelData.WormProfilesType == WormProfilesTypeGost.ZT)
            {
                worm_da3_Coefficient = 4.0;
            }

            // Wheel outside diameter is da2 + 6m/(z1 + 2), i.e. 215 + 30/4 = 222.5 in the example.
            var worm_da3 = paramGost.Diameter.TipDiameter_da.Wheel + 6 * typeModelData.AxialModule_m / (typeModelData.TeethNumber_z.Worm + worm_da3_Coefficient);

            // That value is also the upper limit, with da2 as the lower limit.
            paramGost.Diameter.WormWheelOutsideDiameter_dae2.Value = worm_da3;
            paramGost.Diameter.WormWheelOutsideDiameter_dae2.UpperLimit = worm_da3;
            paramGost.Diameter.WormWheelOutsideDiameter_dae2.LowerLimit = paramGost.Diameter.TipDiameter_da.Wheel;
            paramGost.Diameter.WormWheelOutsideDiameter_dae2.LimitCondition = LimitCondition.LessOrEqual;

            // Fillet radius is the curvature coefficient times the module; 0.3 · 5 = 1.5.
            paramGost.CurvatureRadius_rof1 = typeModelData.BasicRack.CurvatureCoeff_star_rof1 * typeModelData.AxialModule_m;

            // Worm face width comes from the outside radius and the gap aw − da1/2, plus a fixed
            // multiple of m. With aw = 127.5 the root part is 2·sqrt(111.25² − 97.5²) ≈ 107.2. A
            // negative argument under the root gives NaN.
            paramGost.WormFaceWidth_b1 = 2 * Math.Sqrt(Math.Pow(0.5 * paramGost.Diameter.WormWheelOutsideDiameter_dae2.Value, 2) -
                Math.Pow(typeModelData.CenterDistance_aw - 0.5 * paramGost.Diameter.TipDiameter_da.Worm, 2)) + 1.5707963267948966 * typeModelData.AxialModule_m;

            // Rim width is (0.7 − 0.1x)·da1 for ZT. Other profiles use 0.75·da1 up to 3 threads
            // and 0.67·da1 above, which gives 45 for da1 = 60 and 2 threads.
            if (typeModelData.WormProfilesType == WormProfilesTypeGost.ZT)
            {
                paramGost.WheelRimWidth_b2 = (0.7 - 0.1 * paramGost.ShiftCoeff_x.Value) * paramGost.Diameter.TipDiameter_da.Worm;
            }
            else
            {
                if (typeModelData.TeethNumber_z.Worm <= 3)
                {
                    paramGost.WheelRimWidth_b2 = 0.75 * paramGost.Diameter.TipDiameter_da.Worm;
                }
                else
                {
                    paramGost.WheelRimWidth_b2 = 0.67 * paramGost.Diameter.TipDiameter_da.Worm;
                }
            }

            // Throat radius rk = d1/2 − ha1·m, which is 20 for the example.
            paramGost.ThroatFormRadius_rk = 0.5 * paramGost.Diameter.ReferenceDiameter_d.Worm - paramGost.WormAddendum_ha1;

            // Axial pitch pi·m and lead pitch times threads: 15.708 and 31.416.
            paramGost.ContDimension.AxialPitch_p1 = Math.PI * typeModelData.AxialModule_m;
            paramGost.ContDimension.Lead_pz1 = paramGost.ContDimension.AxialPitch_p1 * typeModelData.TeethNumber_z.Worm;

            // Chord thickness from module, lead angle and thickness coefficient.
            paramGost.ContDimension.ChordThickness_sa1 = WormStandardParameters.GostParameters.ChordCalc(typeModelData.AxialModule_m,
                paramGost.Angle.ReferenceLeadAngle_gamma, typeModelData.BasicRack.ThicknessCoeff_star_s);
            // Chord height from the same values plus addendum, chord thickness and reference
            // diameter.
            paramGost.ContDimension.HeightChord_ha1 = WormStandardParameters.GostParameters.HeightChordCalc(typeModelData.AxialModule_m,
                paramGost.Angle.ReferenceLeadAngle_gamma, typeModelData.BasicRack.AddendumCoefficient_star_ha1, paramGost.ContDimension.ChordThickness_sa1,
                paramGost.Diameter.ReferenceDiameter_d.Worm);
            // Roll diameter is 1.67·m, i.e. 8.35 for m = 5, and feeds the dimension over rolls.
            paramGost.ContDimension.RollDiameter_D = 1.67 * typeModelData.AxialModule_m;
            paramGost.ContDimension.RollDimension_M1 = WormStandardParameters.GostParameters.DimensionByRollCalc(typeModelData.AxialModule_m,
                paramGost.Angle.ReferenceLeadAngle_gamma, paramGost.Angle.PressureAngleNormal_alfan, paramGost.Diameter.ReferenceDiameter_d.Worm,
                paramGost.ContDimension.AxialPitch_p1, typeModelData.BasicRack.ThicknessCoeff_star_s,
                paramGost.ContDimension.RollDiameter_D);

            // ISO equivalents let the general model take these over: the unit lead is pz1/2pi, the
            // normal module and pitch go through cos gamma, and the transverse values equal the
            // axial ones.
            paramGost.Iso.UnitLead_pzu1 = paramGost.ContDimension.Lead_pz1 / (2 * Math.PI);
            paramGost.Iso.NormalModule_mn = typeModelData.AxialModule_m * Math.Cos(paramGost.Angle.ReferenceLeadAngle_gamma);
            paramGost.Iso.NormalPitch_pn1 = paramGost.ContDimension.AxialPitch_p1 * Math.Cos(paramGost.Angle.ReferenceLeadAngle_gamma);
            paramGost.Iso.TransverseModule_mt2 = typeModelData.AxialModule_m;
            paramGost.Iso.TransversePitch_pt2 = paramGost.ContDimension.AxialPitch_p1;

            // Thickness uses the rack thickness coefficient divided by pi, zero backlash and the
            // general model's deviations.
            paramGost.Iso.Thickness = WormWheelBasicDimensions.ThicknessParamCalc(paramGost.ContDimension.AxialPitch_p1,
                paramGost.Angle.ReferenceLeadAngle_gamma, typeModelData.BasicRack.ThicknessCoeff_star_s / Math.PI, 0,
                typeModelDataGeneral.DeviationsParam.IsByDeviations, typeModelDataGeneral.DeviationsParam.ThicknessNormalDeviations);
            return paramGost;
        }

        /// <summary>
        /// Шаблон рейки, описывающий параметры нарезки инструментом
        /// </summary>
        /// <param name="typeModelData"></param>
        /// <param name="parametersGost"></param>
        /// <returns></returns>
        private WormStandardGeometricalParameters.ToolBasicRackGostParam CalcToolBasicRackGostParam(WormTypeModelDataGost typeModelData, CalculationParametersGost parametersGost)
        {
            // Each tool rack value is the user's when UseValue is set, otherwise it is derived
            // from the worm model.
            var paramGost = new WormStandardGeometricalParameters.ToolBasicRackGostParam();

            if (Data.ToolInput.AddendumCoeff.UseValue)
            {
                paramGost.AddendumCoeff_star_ha1 = Data.ToolInput.AddendumCoeff.Value;
            }
            else
            {
                // Default addendum is 1 plus the wheel radial gap, so a gap of 0.2 gives 1.2.
                paramGost.AddendumCoeff_star_ha1 = 1 + typeModelData.BasicRack.RadialGap_c.Wheel;
            }

            if (Data.ToolInput.DepthCoeff.UseValue)
            {
                paramGost.DepthCoeff_star_h1 = Data.ToolInput.DepthCoeff.Value;
            }
            else
            {
                // Default depth is 2 plus both gaps, 2.4 in the example.
                paramGost.DepthCoeff_star_h1 = 2 + typeModelData.BasicRack.RadialGap_c.Worm + typeModelData.BasicRack.RadialGap_c.Wheel;
            }

            if (Data.ToolInput.CurvatureCoeff.UseValue)
            {
                paramGost.CurvatureCoeff_star_ro0 = Data.ToolInput.CurvatureCoeff.Value;
            }
            else
            {
                // Default curvature radius is the worm rack's minus 0.2.
                paramGost.CurvatureCoeff_star_ro0 = typeModelData.BasicRack.CurvatureRadius_star_ro0 - 0.2;
            }

            // The diameter quotient and thread count default to the worm's.
            if (Data.ToolInput.DiameterQuotient.UseValue)
            {
                paramGost.DiameterQuotient_q0 = Data.ToolInput.DiameterQuotient.Value;
            }
            else
            {
                paramGost.DiameterQuotient_q0 = typeModelData.DiameterQuotient_q1;
            }

            if (Data.ToolInput.TeethNumber.UseValue)
            {
                paramGost.TeethNumber_z10 = Data.ToolInput.TeethNumber.Value;
            }
            else
            {
                paramGost.TeethNumber_z10 = typeModelData.TeethNumber_z.Worm;
            }

            // Dedendum is always depth minus addendum, so user values for those two fix it.
            paramGost.DedendumCoeff_star_hf1 = paramGost.DepthCoeff_star_h1 - paramGost.AddendumCoeff_star_ha1;

            // The tool lead angle uses the tool's thread count and quotient.
            paramGost.ReferenceLeadAngle_gamma0 = Math.Atan(paramGost.TeethNumber_z10 / paramGost.DiameterQuotient_q0);
            // The tool module keeps the normal module: m0 = m·cos gamma / cos gamma0. When q0 and
            // z0 equal the worm's, gamma0 = gamma and m0 = m.
            paramGost.Module_m0 = typeModelData.AxialModule_m * Math.Cos(parametersGost.Angle.ReferenceLeadAngle_gamma) / Math.Cos(paramGost.ReferenceLeadAngle_gamma0);

            if (Data.ToolInput.ThicknessCoeff.UseValue)
            {
                paramGost.ThicknessCoeff_star_s = Data.ToolInput.ThicknessCoeff.Value;
            }
            else
            {
                // The default thickness scales the worm's by cos(gamma − gamma0), leaving it
                // unchanged when the angles match.
                paramGost.ThicknessCoeff_star_s = typeModelData.BasicRack.ThicknessCoeff_star_s * Math.Cos(parametersGost.Angle.ReferenceLeadAngle_gamma - paramGost.ReferenceLeadAngle_gamma0);
            }

            return paramGost;
        }
        
        /// <summary>
        /// Resolves the GOST accuracy grades and, when asked, the allowed grade ranges, from
        /// Data.AccuracyInput.Gost alone.
        /// </summary>
        private WormStandardAccuracyNumbersGost WormAccuracyGradesGostCalc()
        {
            var standardParametersGost = new WormStandardAccuracyNumbersGost();

            // All grade inputs are read from this one input block.
            var temp = Data.AccuracyInput.Gost;

            var generalAccuracyGradeType = temp.CommonAccuracyGrade;
            var kinematicNormAccuracyGrade = temp.KinematicNormGrade;
            var smoothOperationNormWormAccuracyGrade = temp.SmoothNormWormGrade;
            var smoothOperationNormWheelAccuracyGrade = temp.SmoothNormWheelGrade;
            // The gearing smoothness grade is the larger of the worm and wheel grades; 7 and 8
            // give 8.
            var smoothOperationNormGearingAccuracyGrade = smoothOperationNormWormAccuracyGrade;
            if (smoothOperationNormWheelAccuracyGrade > smoothOperationNormWormAccuracyGrade)
            {
                smoothOperationNormGearingAccuracyGrade = smoothOperationNormWheelAccuracyGrade;
            }

            var contactNormAccuracyType = temp.ContactNormGrade;
            var backlashMaxSizeInhomogeneityType = temp.BacklashAccuracy;
            var couplingAccuracyType = temp.CouplingAccuracy;

            // Unless the user chose it, the backlash tolerance type follows the coupling type: H
            // and E give h, D gives d, C c, B b and A a.
            if (!temp.UserBacklashAccuracyType)
            {
                if (couplingAccuracyType == WormCouplingAccuracyTypeGost3675.H ||
                    couplingAccuracyType == WormCouplingAccuracyTypeGost3675.E)
                {
                    backlashMaxSizeInhomogeneityType = WormBacklashAccuracyTypeGost3675.h;
                }

                if (couplingAccuracyType == WormCouplingAccuracyTypeGost3675.D)
                {
                    backlashMaxSizeInhomogeneityType = WormBacklashAccuracyTypeGost3675.d;
                }

                if (couplingAccuracyType == WormCouplingAccuracyTypeGost3675.C)
                {
                    backlashMaxSizeInhomogeneityType = WormBacklashAccuracyTypeGost3675.c;
                }

                if (couplingAccuracyType == WormCouplingAccuracyTypeGost3675.B)
                {
                    backlashMaxSizeInhomogeneityType = WormBacklashAccuracyTypeGost3675.b;
                }

                if (couplingAccuracyType == WormCouplingAccuracyTypeGost3675.A)
                {
                    backlashMaxSizeInhomogeneityType = WormBacklashAccuracyTypeGost3675.a;
                }
            }

            // Without distinct grades, every norm takes the common grade, including the gearing
            // smoothness computed above.
            if (!temp.DifferentAccuracyGrade)
            {
                smoothOperationNormWormAccuracyGrade = generalAccuracyGradeType;
                smoothOperationNormWheelAccuracyGrade = generalAccuracyGradeType;
                smoothOperationNormGearingAccuracyGrade = generalAccuracyGradeType;
                kinematicNormAccuracyGrade = generalAccuracyGradeType;
                contactNormAccuracyType = generalAccuracyGradeType;
            }

            // Only the resolved grades are stored; the range block below does not change them.
            standardParametersGost.AccuracyGradeContact = contactNormAccuracyType;
            standardParametersGost.AccuracyGradeCoupling = couplingAccuracyType;
            standardParametersGost.AccuracyGradeKinematics = kinematicNormAccuracyGrade;
            standardParametersGost.AccuracyGradeSmoothOperationWorm = smoothOperationNormWormAccuracyGrade;
            standardParametersGost.AccuracyGradeSmoothOperationWheel = smoothOperationNormWheelAccuracyGrade;
            standardParametersGost.AccuracyGradeSmoothOperationGearing = smoothOperationNormGearingAccuracyGrade;
            standardParametersGost.BacklashAccuracy = backlashMaxSizeInhomogeneityType;

            // Range filter. Smoothness ranges run from the kinematic grade − 2 to + 1, clamped to
            // 1..12.
            if (temp.NormFilterRange)
            {
                var smoothRangeLimits = standardParametersGost.SmoothRangeLimits;
                var contactRangeLimits = standardParametersGost.ContactRangeLimits;
                var couplingRangeLimits = standardParametersGost.CouplingRangeLimits;

                smoothRangeLimits.GeneralNormLimits.UpperLimit = 12;
                smoothRangeLimits.GeneralNormLimits.LowerLimit = 1;

                // Kinematic 8 gives 6..9, kinematic 12 gives 10..12 and kinematic 2 gives 1..3.
                smoothRangeLimits.CurrentLimitsPinion.UpperLimit = kinematicNormAccuracyGrade + 1;
                smoothRangeLimits.CurrentLimitsPinion.LowerLimit = kinematicNormAccuracyGrade - 2;

                if (smoothRangeLimits.CurrentLimitsPinion.UpperLimit > smoothRangeLimits.GeneralNormLimits.UpperLimit)
                {
                    smoothRangeLimits.CurrentLimitsPinion.UpperLimit = smoothRangeLimits.GeneralNormLimits.UpperLimit;
                }

                if (smoothRangeLimits.CurrentLimitsPinion.LowerLimit < smoothRangeLimits.GeneralNormLimits.LowerLimit)
                {
                    smoothRangeLimits.CurrentLimitsPinion.LowerLimit = smoothRangeLimits.GeneralNormLimits.LowerLimit;
                }

                // The wheel range is built the same way from the kinematic grade.
                smoothRangeLimits.CurrentLimitsWheel.UpperLimit = kinematicNormAccuracyGrade + 1;
                smoothRangeLimits.CurrentLimitsWheel.LowerLimit = kinematicNormAccuracyGrade - 2;

                if (smoothRangeLimits.CurrentLimitsWheel.UpperLimit > smoothRangeLimits.GeneralNormLimits.UpperLimit)
                {
                    smoothRangeLimits.CurrentLimitsWheel.UpperLimit = smoothRangeLimits.GeneralNormLimits.UpperLimit;
                }

                if (smoothRangeLimits.CurrentLimitsWheel.LowerLimit < smoothRangeLimits.GeneralNormLimits.LowerLimit)
                {
                    smoothRangeLimits.CurrentLimitsWheel.LowerLimit = smoothRangeLimits.GeneralNormLimits.LowerLimit;
                }

                // The worm smoothness grade is clamped into its range; worm 5 with kinematic 8
                // becomes 6.
                var tempDsn = smoothOperationNormWormAccuracyGrade;
                if (smoothRangeLimits.CurrentLimitsPinion.UpperLimit < smoothOperationNormWormAccuracyGrade)
                {
                    tempDsn = smoothRangeLimits.CurrentLimitsPinion.UpperLimit;
                }

                if (smoothRangeLimits.CurrentLimitsPinion.LowerLimit > smoothOperationNormWormAccuracyGrade)
                {
                    tempDsn = smoothRangeLimits.CurrentLimitsPinion.LowerLimit;
                }

                // The wheel grade is clamped the same way; wheel 7 stays 7.
                var tempDsn2 = smoothOperationNormWheelAccuracyGrade;
                if (smoothRangeLimits.CurrentLimitsWheel.UpperLimit < smoothOperationNormWheelAccuracyGrade)
                {
                    tempDsn2 = smoothRangeLimits.CurrentLimitsWheel.UpperLimit;
                }

                if (smoothRangeLimits.CurrentLimitsWheel.LowerLimit > smoothOperationNormWheelAccuracyGrade)
                {
                    tempDsn2 = smoothRangeLimits.CurrentLimitsWheel.LowerLimit;
                }

                // The larger clamped grade, 7 here, drives the contact and coupling ranges.
                var tempDsn3 = tempDsn;
                if (tempDsn2 > tempDsn)
                {
                    tempDsn3 = tempDsn2;
                }

                // The contact range runs from 1 up to that grade, clamped into 1..12.
                contactRangeLimits.GeneralNormLimits.UpperLimit = 12;
                contactRangeLimits.GeneralNormLimits.LowerLimit = 1;

                contactRangeLimits.CurrentLimitsGearing.UpperLimit = tempDsn3;
                contactRangeLimits.CurrentLimitsGearing.LowerLimit = 1;
                if (contactRangeLimits.CurrentLimitsGearing.UpperLimit > contactRangeLimits.GeneralNormLimits.UpperLimit)
                {
                    contactRangeLimits.CurrentLimitsGearing.UpperLimit = contactRangeLimits.GeneralNormLimits.UpperLimit;
                }

                if (contactRangeLimits.CurrentLimitsGearing.UpperLimit < contactRangeLimits.GeneralNormLimits.LowerLimit)
                {
                    contactRangeLimits.CurrentLimitsGearing.UpperLimit = contactRangeLimits.GeneralNormLimits.LowerLimit;
                }

                // Coupling range upper limit is 6, lowered to 4 below grade 5 and to 2 below grade
                // 3.
                couplingRangeLimits.GeneralNormLimits.UpperLimit = 6;
                couplingRangeLimits.GeneralNormLimits.LowerLimit = 1;
                couplingRangeLimits.CurrentLimitsGearing.UpperLimit = 6;

                if (tempDsn3 < 5)
                {
                    couplingRangeLimits.CurrentLimitsGearing.UpperLimit = 4;
                }

                if (tempDsn3 < 3)
                {
                    couplingRangeLimits.CurrentLimitsGearing.UpperLimit = 2;
                }

                // The lower limit depends on the grade band: 0 up to 1, 1 for 2..6, 3 for 7..8, 4
                // for 9 and 5 above 9. Grade 7 gives the range 3..6.
                if (tempDsn3 <= 1)
                {
                    couplingRangeLimits.CurrentLimitsGearing.LowerLimit = 0;
                }

                if (tempDsn3 <= 6 && tempDsn3 > 1)
                {
                    couplingRangeLimits.CurrentLimitsGearing.LowerLimit = 1;
                }

                if (tempDsn3 <= 8 && tempDsn3 > 6)
                {
                    couplingRangeLimits.CurrentLimitsGearing.LowerLimit = 3;
                }

                if (tempDsn3 <= 9 && tempDsn3 > 8)
                {
                    couplingRangeLimits.CurrentLimitsGearing.LowerLimit = 4;
                }

                if (tempDsn3 > 9)
                {
                    couplingRangeLimits.CurrentLimitsGearing.LowerLimit = 5;
                }
            }

            return standardParametersGost;
        }

        #endregion
    }
}
