/*
 * Computes the full geometry of a bevel gear pair from its input parameters and packs the results
 * into a BevelGearData object. The private constructor runs the whole calculation at once. It
 * builds the model type data, then runs one of three stage chains chosen by the calculation
 * standard: GostISO, GOST 19624/19326 or DIN 3971. A common tail follows that derives standard
 * geometric parameters, additional parameters, the Tregolds approximation, output parameters and
 * accuracy grades. The static entry point creates an instance and calls MapParameters, which fills
 * the result object, adds degree copies of the angles and writes later-stage values back into the
 * standard parameters.
 */
using System;
using SelroLia;
using SelroLia.Model;
using SelroLia.Model.Features.Parameters;
using SelroLia.Model.Model2D;
using SelroLia.Gears.Plugin.Bevel;

namespace SelroLia.Gears.Plugin
{
    internal partial class BevelModelDataCalculation
    {

        /// <summary>
        /// Degrees-to-radians factor. Multiplying degrees by it gives radians and dividing radians
        /// by it gives degrees: 20 * π/180 ≈ 0.349 rad, and 0.349 / (π/180) ≈ 20°. MapParameters
        /// uses it both ways.
        /// </summary>
        private const double KoefPi = Math.PI / 180;
        /// <summary>
        /// Input set for every stage; the constructor replaces this initial instance with the gear
        /// pair's Parameters before any stage runs.
        /// </summary>
        private GearingInput Data { get; set; } = new GearingInput();
        private const double DeltaCheckDistanceBetweenPoints = 0.01;
        #region Входные параметры
        /// <summary>
        /// Results of the calculation stages, each assigned at most once in the constructor; later
        /// stages receive earlier results as arguments rather than reading the fields themselves.
        /// </summary>
        private readonly BevelGearPair _bevelGear;
        private readonly Document _document;
        /// <summary>
        /// Model type data is computed first and feeds every later stage, including the common tail
        /// and the standard switch in MapParameters.
        /// </summary>
        private readonly BevelTypeModelData bevelTypeModelData;
        private readonly BevelPitchConeParameters bevelPitchConeParameters;
        private readonly BevelToothProfileParameters bevelToothProfileParameters;
        private readonly BevelBasicData bevelBasicData;
        private readonly BevelToothDepthAtCalculationPoint bevelToothDepthAtCalculationPoint;
        private readonly BevelCutterParameters bevelCutterParameters;
        private readonly BevelRootAndFaceAngles bevelRootAndFaceAngles;
        private readonly BevelFaceWidth bevelFaceWidth;
        private readonly BevelInnerAndOuterSpiralAngles bevelInnerAndOuterSpiralAngles;
        private readonly BevelToothDepth bevelToothDepth;
        private readonly BevelToothThickness bevelToothThickness;
        private readonly BevelRemainingDimensions bevelRemainingDimensions;
        /// <summary>
        /// The GOST and DIN containers are always created, but only the chain matching the chosen
        /// standard fills their sub-parts.
        /// </summary>
        private readonly BevelGostCalculation bevelGostCalculation;
        private readonly BevelDinCalculation bevelDinCalculation;
        private readonly BevelStandardGeometricalParameters bevelStandardGeometricalParameters;
        private readonly BevelAdditionalGeometricalParameters additionalGeometricalParameters;
        private readonly BevelTregoldsApproximation bevelTregoldsApproximation;
        private readonly BevelOutParameters bevelOutParameters;
        private readonly BevelStandardAccuracyNumbersGost accuracyGradesGost;
        /// <summary>
        /// Never null after construction: a missing argument is replaced by a default instance.
        /// </summary>
        private readonly BevelMeanNormalCircularToothThicknessDeviations _thicknessNormalDeviations;
        #endregion

        /// <summary>
        /// bevelGear must not be null, since its Parameters are read before any stage runs.
        /// Statement order matters: each stage takes the results of the ones before it, and a
        /// readonly field read before its assignment is still null.
        /// </summary>
        private BevelModelDataCalculation(BevelGearPair bevelGear ,Document document, BevelMeanNormalCircularToothThicknessDeviations thicknessDeviations)
        {
            _bevelGear = bevelGear;
            _document = document;
            // Substituting a default object means every stage that takes the deviations, from the
            // common tail on, receives an object even when the caller passes null.
            _thicknessNormalDeviations = thicknessDeviations ?? new BevelMeanNormalCircularToothThicknessDeviations();
            // From here on, every stage reads its input through Data.
            Data = bevelGear.Parameters;
            bevelTypeModelData = CalculationBevelTypeModelData();
            // Both containers are created whatever the standard, so the common tail at the end
            // always gets non-null GOST and DIN objects.
            bevelGostCalculation = ZerolValueGost();
            bevelDinCalculation = ZerolValueDin();
            // GostISO chain. When another standard is chosen, the fields from pitch cone
            // parameters through remaining dimensions stay null and are passed to the common tail
            // as such.
            if (Data.GeometryCalcInput.CalcStandard == CalcStandard.GostISO)
            {
                // Pitch cone parameters come first; nearly every later step in this chain takes
                // them.
                bevelPitchConeParameters = CalculationBevelPitchConeParameters(bevelTypeModelData);
                bevelToothProfileParameters = CalculationBevelToothProfileParameters(bevelTypeModelData, bevelPitchConeParameters);
                bevelBasicData = CalculationBevelBasicDataISO(bevelPitchConeParameters, bevelToothProfileParameters);
                // Tooth depth at the calculation point needs the pitch cone and tooth profile
                // results, and feeds the angle, face width and thickness steps below.
                bevelToothDepthAtCalculationPoint = CalculationBevelToothDepthAtCalculationPoint(bevelPitchConeParameters, bevelToothProfileParameters);
                bevelCutterParameters = CalculationBevelCutterParameters(bevelTypeModelData, bevelPitchConeParameters);
                // Root and face angles combine five earlier results, so they must follow the basic
                // data, depth and cutter steps.
                bevelRootAndFaceAngles = CalculationBevelRootAndFaceAngles(bevelTypeModelData, bevelPitchConeParameters, bevelBasicData, bevelToothDepthAtCalculationPoint, bevelCutterParameters);
                // Face width needs the root and face angles, and the spiral angles and tooth depth
                // below both need the face width.
                bevelFaceWidth = CalculationBevelFaceWidth(bevelTypeModelData, bevelPitchConeParameters, bevelToothDepthAtCalculationPoint, bevelRootAndFaceAngles);
                bevelInnerAndOuterSpiralAngles = CalculationBevelInnerAndOuterSpiralAngles(bevelTypeModelData, bevelPitchConeParameters, bevelFaceWidth, bevelCutterParameters);
                bevelToothDepth = CalculationBevelToothDepth(bevelToothDepthAtCalculationPoint, bevelFaceWidth, bevelRootAndFaceAngles);
                bevelToothThickness = CalculationBevelToothThickness(bevelPitchConeParameters, bevelBasicData, bevelToothDepthAtCalculationPoint, bevelToothProfileParameters, bevelInnerAndOuterSpiralAngles);
                // Remaining dimensions are computed last, since they need the face width and tooth
                // depth.
                bevelRemainingDimensions = CalculationBevelRemainingDimensions(bevelPitchConeParameters, bevelBasicData, bevelRootAndFaceAngles, bevelFaceWidth, bevelToothDepth);
            }
            else if (Data.GeometryCalcInput.CalcStandard == CalcStandard.Gost19624_74_19326_73)
            {
                // GOST chain: the basic rack comes first, general parameters take the rack, and
                // pinion and wheel parameters take both.
                bevelGostCalculation.BasicRack = CalculationBevelGostBasicRack(bevelTypeModelData);
                bevelGostCalculation.GeneralParam = CalculationBevelGostGneteralParam(bevelTypeModelData, bevelGostCalculation.BasicRack);
                bevelGostCalculation.PinionWheelParameters = CalculationBevelGostPinionWheelParameters(bevelTypeModelData, bevelGostCalculation.BasicRack, bevelGostCalculation.GeneralParam);
            }
            else if (Data.GeometryCalcInput.CalcStandard == CalcStandard.Din3971)
            {
                // DIN chain order: pitch angle, then basic parameters, then the basic rack. Planar
                // parameters need all three, and pinion and wheel parameters need everything
                // before them.
                bevelDinCalculation.PithAngle = CalculationPithConeAngleDin(bevelTypeModelData);
                bevelDinCalculation.BasicParameters = CalculationBasicParametersDin(bevelTypeModelData, bevelDinCalculation.PithAngle);
                bevelDinCalculation.BasicRack = CalculationBasicRackDin();
                bevelDinCalculation.PlanardParameters = CalculationPlanardParametersDin(bevelTypeModelData, bevelDinCalculation.BasicParameters, bevelDinCalculation.PithAngle, bevelDinCalculation.BasicRack);
                bevelDinCalculation.PinionWheelParameters = CalculationPinionWheelParametersDin(bevelTypeModelData, bevelDinCalculation.PithAngle, bevelDinCalculation.BasicParameters, bevelDinCalculation.BasicRack, bevelDinCalculation.PlanardParameters);
                // Tool parameters take no earlier result. If the standard matches none of the
                // three branches, no chain runs and the common tail gets unfilled containers.
                bevelDinCalculation.ToolParameters = CalculationToolParametersDin();

            }

            // Common tail, run for every standard. It receives all stage fields, of which only
            // those from the branch that ran are filled.
            bevelStandardGeometricalParameters = CalculationBevelStandardGeometricalParameters(bevelTypeModelData, bevelPitchConeParameters, bevelBasicData, bevelToothThickness, bevelFaceWidth, bevelRootAndFaceAngles, bevelInnerAndOuterSpiralAngles, bevelRemainingDimensions, bevelToothDepth, bevelToothDepthAtCalculationPoint, bevelToothProfileParameters, bevelCutterParameters, bevelGostCalculation, bevelDinCalculation, _thicknessNormalDeviations);
            additionalGeometricalParameters = CalculationBevelAdditionalGeometricalParameters(bevelTypeModelData, bevelStandardGeometricalParameters);
            bevelTregoldsApproximation = CalculationBevelTregoldsApproximation(bevelTypeModelData, bevelStandardGeometricalParameters, additionalGeometricalParameters, _thicknessNormalDeviations);
            // Output parameters come after the Tregolds stage. MapParameters later copies overlap
            // and fillet values from them back into the standard parameters.
            bevelOutParameters = CalculationBevelOutParameters(bevelStandardGeometricalParameters, bevelTregoldsApproximation, bevelTypeModelData, bevelPitchConeParameters, bevelCutterParameters, additionalGeometricalParameters, _thicknessNormalDeviations);
            // Accuracy grades take no arguments and are computed last, after all other stage
            // fields are set.
            accuracyGradesGost = CalculationBevelAccuracyGradesGost();
        }

        /// <summary>
        /// Each call builds a new instance, so no results are shared between calls. A null
        /// bevelGear fails inside the constructor, before any result is mapped.
        /// </summary>
        public static BevelGearData CalculationBevelGearData(BevelGearPair bevelGear,Document document, BevelMeanNormalCircularToothThicknessDeviations thicknessDeviations)
        {
            // The constructor completes every stage, so MapParameters only reads finished results.
            BevelModelDataCalculation  c = new BevelModelDataCalculation(bevelGear, document, thicknessDeviations);
            return c.MapParameters();
        }

        /// <summary>
        /// Must run after the constructor, since it reads every stage result. Besides filling the
        /// returned object, it writes overlap, fillet and virtual-gear values into
        /// bevelStandardGeometricalParameters.
        /// </summary>
        private BevelGearData MapParameters()
        {
            BevelGearData bevelGearData = new BevelGearData();
            bevelGearData.BevelStandardGeometricalParameters = bevelStandardGeometricalParameters;
            bevelGearData.BevelTypeModelData = bevelTypeModelData;
            bevelGearData.AccuracyGradesGost = accuracyGradesGost;

            //Из радиан в градусы
            #region углы в градусах
            bevelGearData.BevelStandardGeometricalParameters.Angles = (BevelStandardGeometricalParameters.StandardAngles)bevelStandardGeometricalParameters.Angles.Clone();
            // AnglesInDg starts from a Clone of the radian angles, and each entry is then
            // overwritten from the matching Angles value.
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg = (BevelStandardGeometricalParameters.StandardAngles)bevelStandardGeometricalParameters.Angles.Clone();
            // Each degree value is the radian value divided by KoefPi: a pinion addendum angle of
            // 0.0349 rad becomes about 2°. Pinion and wheel entries are handled one by one,
            // followed by the scalar and per-flank angles.
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.AddendumAngle.Pinion = bevelStandardGeometricalParameters.Angles.AddendumAngle.Pinion / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.DedendumAngle.Pinion = bevelStandardGeometricalParameters.Angles.DedendumAngle.Pinion / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.FaceAngle.Pinion = bevelStandardGeometricalParameters.Angles.FaceAngle.Pinion / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.InnerSpiralAngle.Pinion = bevelStandardGeometricalParameters.Angles.InnerSpiralAngle.Pinion / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.MeanSpiralAngle.Pinion = bevelStandardGeometricalParameters.Angles.MeanSpiralAngle.Pinion / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.OuterSpiralAngle.Pinion = bevelStandardGeometricalParameters.Angles.OuterSpiralAngle.Pinion / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.PitchAngle.Pinion = bevelStandardGeometricalParameters.Angles.PitchAngle.Pinion / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.RootAngle.Pinion = bevelStandardGeometricalParameters.Angles.RootAngle.Pinion / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.AddendumAngle.Wheel = bevelStandardGeometricalParameters.Angles.AddendumAngle.Wheel / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.DedendumAngle.Wheel = bevelStandardGeometricalParameters.Angles.DedendumAngle.Wheel / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.FaceAngle.Wheel = bevelStandardGeometricalParameters.Angles.FaceAngle.Wheel / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.InnerSpiralAngle.Wheel = bevelStandardGeometricalParameters.Angles.InnerSpiralAngle.Wheel / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.MeanSpiralAngle.Wheel = bevelStandardGeometricalParameters.Angles.MeanSpiralAngle.Wheel / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.OuterSpiralAngle.Wheel = bevelStandardGeometricalParameters.Angles.OuterSpiralAngle.Wheel / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.PitchAngle.Wheel = bevelStandardGeometricalParameters.Angles.PitchAngle.Wheel / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.RootAngle.Wheel = bevelStandardGeometricalParameters.Angles.RootAngle.Wheel / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.MeanNormalPressureAngle = bevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.ShaftAngle = bevelStandardGeometricalParameters.Angles.ShaftAngle / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.ShaftAngleDeparture = bevelStandardGeometricalParameters.Angles.ShaftAngleDeparture / KoefPi;
            // Pressure angles with coast-side and drive-side values are converted separately for
            // each flank.
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.NominalDesignPressureAngle.CoastSide = bevelStandardGeometricalParameters.Angles.NominalDesignPressureAngle.CoastSide / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.NominalDesignPressureAngle.DriveSide = bevelStandardGeometricalParameters.Angles.NominalDesignPressureAngle.DriveSide / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.EffectivePressureAngle.CoastSide = bevelStandardGeometricalParameters.Angles.EffectivePressureAngle.CoastSide / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.EffectivePressureAngle.DriveSide = bevelStandardGeometricalParameters.Angles.EffectivePressureAngle.DriveSide / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.GeneratedNormalPressureAngle.CoastSide = bevelStandardGeometricalParameters.Angles.GeneratedNormalPressureAngle.CoastSide / KoefPi;
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.GeneratedNormalPressureAngle.DriveSide = bevelStandardGeometricalParameters.Angles.GeneratedNormalPressureAngle.DriveSide / KoefPi;
            // The limit pressure angle is converted in the same way as the angles above.
            bevelGearData.BevelStandardGeometricalParameters.AnglesInDg.LimitPressureAngle_alfaLim = bevelStandardGeometricalParameters.Angles.LimitPressureAngle_alfaLim / KoefPi;
            #endregion
            // The output parameters go into the result as computed; the lines below only read from
            // them.
            bevelGearData.BevelOutParameters = bevelOutParameters;

            bevelStandardGeometricalParameters.TransverseOverlapCoefficient = bevelOutParameters.OverlapCoefficients.TransverseOverlapCoefficient;
            bevelStandardGeometricalParameters.RatioOverlapCoefficient = bevelOutParameters.OverlapCoefficients.RatioOverlapCoefficient;
            bevelStandardGeometricalParameters.TotalOverlapCoefficient = bevelOutParameters.OverlapCoefficients.TotalOverlapCoefficient;

            // Fillet radius coefficients per gear, taken from the output stage. The Hi
            // coefficients below read them, so these two lines must come before them.
            bevelStandardGeometricalParameters.GostBasicRack.FilletRadiusCoefficient.Pinion = bevelOutParameters.Pinion.FilletRadiusCoefficient;
            bevelStandardGeometricalParameters.GostBasicRack.FilletRadiusCoefficient.Wheel = bevelOutParameters.Wheel.FilletRadiusCoefficient;

            // The pressure angle input is in degrees and is cast to double and multiplied by
            // KoefPi to give radians. Along with it go the Ha input, the basic rack's Hf
            // coefficient and the pinion fillet coefficient set just above.
            bevelStandardGeometricalParameters.GostBasicRack.HiCoefficient.Pinion =
                BevelGostCalculation.BevelGostBasicRack.HICoefficientCalcGost(
                    (double)Data.StandardizedInput.PressureAngle * KoefPi,
                    (double)Data.StandardizedInput.Gost.HaCoefficient,
                    bevelStandardGeometricalParameters.GostBasicRack.HfCoefficient,
                    bevelStandardGeometricalParameters.GostBasicRack.FilletRadiusCoefficient.Pinion);


            // Same call as for the pinion; only the fillet coefficient argument differs, taken
            // from the wheel.
            bevelStandardGeometricalParameters.GostBasicRack.HiCoefficient.Wheel =
                BevelGostCalculation.BevelGostBasicRack.HICoefficientCalcGost((double)
                Data.StandardizedInput.PressureAngle * KoefPi,
                (double)Data.StandardizedInput.Gost.HaCoefficient,
                bevelStandardGeometricalParameters.GostBasicRack.HfCoefficient,
                bevelStandardGeometricalParameters.GostBasicRack.FilletRadiusCoefficient.Wheel);

            // ISO strength inputs take the per-flank fillet radius values of the output stage,
            // drive and coast separately for each gear.
            bevelStandardGeometricalParameters.ForStrengthIso.FilletRadiusCoefficientPinion.DriveSide = bevelOutParameters.Pinion.FilletRadius.DriveSide;
            bevelStandardGeometricalParameters.ForStrengthIso.FilletRadiusCoefficientPinion.CoastSide = bevelOutParameters.Pinion.FilletRadius.CoastSide;

            bevelStandardGeometricalParameters.ForStrengthIso.FilletRadiusCoefficientWheel.DriveSide = bevelOutParameters.Wheel.FilletRadius.DriveSide;
            bevelStandardGeometricalParameters.ForStrengthIso.FilletRadiusCoefficientWheel.CoastSide = bevelOutParameters.Wheel.FilletRadius.CoastSide;
            #region виртуального цилиндрическое колесо
            // Virtual cylindrical gear values come from the Tregolds approximation. Its mean
            // involute input data labels the second member Gear, which is mapped to Wheel here.
            bevelStandardGeometricalParameters.VirtualGear.ActiveRootDiameter.Pinion = bevelTregoldsApproximation.ActiveDiameter.Pinion;
            bevelStandardGeometricalParameters.VirtualGear.ActiveRootDiameter.Wheel = bevelTregoldsApproximation.ActiveDiameter.Wheel;

            bevelStandardGeometricalParameters.VirtualGear.BasicDiameter.Pinion = bevelTregoldsApproximation.MeanEvolInputData.BasicDiameter.Pinion;
            bevelStandardGeometricalParameters.VirtualGear.BasicDiameter.Wheel = bevelTregoldsApproximation.MeanEvolInputData.BasicDiameter.Gear;

            bevelStandardGeometricalParameters.VirtualGear.Offset.Pinion = bevelTregoldsApproximation.MeanEvolInputData.Offset.Pinion;
            bevelStandardGeometricalParameters.VirtualGear.Offset.Wheel = bevelTregoldsApproximation.MeanEvolInputData.Offset.Gear;

            bevelStandardGeometricalParameters.VirtualGear.PitchDiameter.Pinion = bevelTregoldsApproximation.MeanEvolInputData.PitchDiameter.Pinion;
            bevelStandardGeometricalParameters.VirtualGear.PitchDiameter.Wheel = bevelTregoldsApproximation.MeanEvolInputData.PitchDiameter.Gear;

            // Only the pinion entry is used for the single pressure angle.
            bevelStandardGeometricalParameters.VirtualGear.PressureAngle = bevelTregoldsApproximation.MeanEvolInputData.PresseAngle.Pinion;

            bevelStandardGeometricalParameters.VirtualGear.RootDiameter.Pinion = bevelTregoldsApproximation.EquivalentMeanDf.Pinion;
            bevelStandardGeometricalParameters.VirtualGear.RootDiameter.Wheel = bevelTregoldsApproximation.EquivalentMeanDf.Wheel;

            bevelStandardGeometricalParameters.VirtualGear.TeethNumber.Pinion = bevelTregoldsApproximation.MeanEvolInputData.TeethNumber.Pinion;
            bevelStandardGeometricalParameters.VirtualGear.TeethNumber.Wheel = bevelTregoldsApproximation.MeanEvolInputData.TeethNumber.Gear;

            bevelStandardGeometricalParameters.VirtualGear.TipDiameter.Pinion = bevelTregoldsApproximation.EquivalentMeanDa.Pinion;
            bevelStandardGeometricalParameters.VirtualGear.TipDiameter.Wheel = bevelTregoldsApproximation.EquivalentMeanDa.Wheel;

            bevelStandardGeometricalParameters.VirtualGear.TransversePressureAngle = bevelTregoldsApproximation.MeanEvolInputData.TanPresseAngle.Pinion;

            bevelStandardGeometricalParameters.VirtualGear.TransverseOverlapCoefficient = bevelStandardGeometricalParameters.TransverseOverlapCoefficient;
            bevelStandardGeometricalParameters.VirtualGear.RatioOverlapCoefficient = bevelOutParameters.OverlapCoefficients.EquivalentRatioOverlapCoefficient;

            bevelStandardGeometricalParameters.VirtualGear.TransversePitch.Pinion = bevelTregoldsApproximation.EquivalentTransversePitch.Pinion;
            bevelStandardGeometricalParameters.VirtualGear.TransversePitch.Wheel = bevelTregoldsApproximation.EquivalentTransversePitch.Wheel;

            // Linear tooth angle and ratio come from the Tregolds mean parameters; the angle uses
            // the wheel entry.
            bevelStandardGeometricalParameters.VirtualGear.LinearToothAngle = bevelTregoldsApproximation.MeanTregoldsparameters.LinearToothAngle.Wheel;

            bevelStandardGeometricalParameters.VirtualGear.RatioVirtual = bevelTregoldsApproximation.MeanTregoldsparameters.Ratio;

            // The total overlap is computed with the formula of the selected standard. GostISO and
            // the GOST branch also pass the contact surface type; the DIN branch passes only the
            // two coefficients. For any other standard the value is not set here.
            if (bevelTypeModelData.StadardType == CalcStandard.GostISO)
            {
                bevelStandardGeometricalParameters.VirtualGear.TotalOverlapCoefficient =
               BevelStandardGeometricalParameters.TotalOverlapCoefficientCalc(bevelTypeModelData.ContactSurfaceType,
                   bevelStandardGeometricalParameters.VirtualGear.TransverseOverlapCoefficient,
                   bevelStandardGeometricalParameters.VirtualGear.RatioOverlapCoefficient);
            }
            else if (bevelTypeModelData.StadardType == CalcStandard.Gost19624_74_19326_73)
            {

                bevelStandardGeometricalParameters.VirtualGear.TotalOverlapCoefficient =
                    BevelGostCalculation.BevelGostOverlapCoefficients.TotalOverlapCoefficientCalcGost(
                        bevelTypeModelData.ContactSurfaceType,
                        bevelStandardGeometricalParameters.VirtualGear.TransverseOverlapCoefficient,
                        bevelStandardGeometricalParameters.VirtualGear.RatioOverlapCoefficient);
            }
            else if (bevelTypeModelData.StadardType == CalcStandard.Din3971)
            {

                bevelStandardGeometricalParameters.VirtualGear.TotalOverlapCoefficient =
                    BevelDinCalculation.BevelDinOverlapCoefficients.TotalOverlapCoefficientCalcGost(
                        bevelStandardGeometricalParameters.VirtualGear.TransverseOverlapCoefficient,
                        bevelStandardGeometricalParameters.VirtualGear.RatioOverlapCoefficient);
            }

            #endregion виртуального цилиндрическое колесо

            #region Виртуально цилиндрическое колесо в градусах
            // The dialog copy starts from a Clone of VirtualGear. Only its three angles are then
            // changed, each divided by KoefPi to give degrees, e.g. 0.349 rad becomes about 20°.
            // All other values match VirtualGear.
            bevelStandardGeometricalParameters.VirtualGearToDialog = (BevelStandardGeometricalParameters.VirtualCylindricalGear)bevelStandardGeometricalParameters.VirtualGear.Clone();
            bevelStandardGeometricalParameters.VirtualGearToDialog.PressureAngle = bevelStandardGeometricalParameters.VirtualGearToDialog.PressureAngle / KoefPi;
            bevelStandardGeometricalParameters.VirtualGearToDialog.TransversePressureAngle = bevelStandardGeometricalParameters.VirtualGearToDialog.TransversePressureAngle / KoefPi;
            bevelStandardGeometricalParameters.VirtualGearToDialog.LinearToothAngle = bevelStandardGeometricalParameters.VirtualGearToDialog.LinearToothAngle / KoefPi;
            #endregion Виртуально цилиндрическое колесо в градусах




            // Returns the filled object, with the standard parameters, model type data, accuracy
            // grades and output parameters assigned above.
            return bevelGearData;
        }
    }
}
