/*
 * Groups the input sections of a worm gear pair into one object that the framework can enumerate,
 * copy and refresh. Property initializers create the nested section objects. GetInputParameters
 * walks their parameters in a fixed order, and InitializeHolders uses that order to give each
 * parameter a holder with a sequential reference id starting at 1000. After a computation,
 * LoadIntermediate pushes computed data into the sections and copies the error codes, while
 * LoadBindingInfo refreshes only the main parameters from binding geometry. Assign takes settings
 * from another instance of the same type by delegating to the sections.
 */
using System.Collections.Generic;
using SelroLia.DOCFlow.Reports.Tables;
using SelroLia.Model;
using SelroLia.Model.Features;
using SelroLia.Model.Model2D;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin.Worm
{
    /// <summary>Входные параметры червячной передачи.</summary>
    public class WormGearInput : IVariableHolder, IInputParameters
    {
        #region Fields

        /// <summary>
        /// First reference id handed out by InitializeHolders. The parameter yielded first gets
        /// this value, and each following one gets the next integer.
        /// </summary>
        private const int ParametersReferenceIdOffset = 1000;

        #endregion //Fields

        #region Properties

        /// <summary>
        /// Sections are settable objects, and GetInputParameters reads them through these
        /// properties each time the sequence is enumerated, not once when it is created.
        /// </summary>
        public GeometryInput GeometryInput { get; set; } = new GeometryInput();
        public MainParamsInput MainParamsInput { get; set; } = new MainParamsInput();
        public StandardizedInput StandardizedInput { get; set; } = new StandardizedInput();
        public ToolInput ToolInput { get; set; } = new ToolInput();
        public CorrectionInput CorrectionInput { get; set; } = new CorrectionInput();
        public PositioningInput PositioningInput { get; set; } = new PositioningInput();
        public PrecisionInput PrecisionInput { get; set; } = new PrecisionInput();
        public StandardControllInput StandardControllInput { get; set; } = new StandardControllInput();
        public AccuracyInput AccuracyInput { get; set; } = new AccuracyInput();
        public StrengthInput StrengthInput { get; set; } = new StrengthInput();
        /// <summary>
        /// Starts as Ok and is replaced from the computed check results in LoadIntermediate or from
        /// another instance in Assign.
        /// </summary>
        public WormErrorCode ErrorCodes { get; set; } = WormErrorCode.Ok;

        #endregion //Properties

        #region Constructors

        /// <summary>Инициализирует новый экземпляр класса <see cref="WormGearInput"/>.</summary>
        public WormGearInput() { }

        /// <summary>
        /// Builds the input and registers holders for its parameters with the given owner. With the
        /// parameterless constructor, no holders exist until InitializeHolders is called.
        /// </summary>
        public WormGearInput(ProxyOperation proxyOperation)
        {
            // Runs after the property initializers, so each section is already a non-null instance
            // when GetInputParameters dereferences it.
            InitializeHolders(proxyOperation);
        }

        #endregion //Constructors

        /// <summary>
        /// Flag carried between instances by Assign.
        /// </summary>
        public bool IsGeometryFrozen { get; set; }
        #region Methods

        /// <summary>
        /// Pushes computed results back into the sections after a calculation. Nothing is touched
        /// when computedWormData or its WormGearData is null. MainParamsInput also receives the
        /// gear pair, CorrectionInput and ToolInput also receive this input, and the remaining
        /// sections read only the computed data. PositioningInput, PrecisionInput and GeometryInput
        /// are not updated here.
        /// </summary>
        internal void LoadIntermediate(WormGearPair gearPair, ComputedWormData computedWormData)
        {
            // The null-conditional access sends a null computedWormData to the same early return
            // as missing gear data, so the section loaders below can dereference it freely.
            WormGearData data = computedWormData?.WormGearData;
            if (data == null)
                return;

            // MainParamsInput runs first. Its mode checks read gearPair.Input.GeometryInput to
            // choose between GOST 19650 and non-GOST rules.
            MainParamsInput.LoadIntermediate(computedWormData, gearPair);
            CorrectionInput.LoadIntermediate(computedWormData, this);
            StandardizedInput.LoadIntermediate(computedWormData);
            ToolInput.LoadIntermediate(computedWormData, this);
            AccuracyInput.LoadIntermediate(computedWormData);
            StandardControllInput.LoadIntermediate(computedWormData);
            StrengthInput.LoadIntermediate(computedWormData);
            // Error codes come from the check stage of the computed data and overwrite whatever
            // was stored before, including codes copied by Assign.
            ErrorCodes = data.CheckParameters.ErrorCodes;
        }

        /// <summary>
        /// Only the main parameters take binding geometry. There, the center distance is set from
        /// the binding when the binding type is ByBoth and the field is disabled.
        /// </summary>
        internal void LoadBindingInfo(WormBindingGeometry.Info bindingInfo, WormGearPair wormGear)
        {
            MainParamsInput.LoadBindingInfo(bindingInfo, wormGear);
        }

        /// <summary>
        /// Lazy iterator: members are read when the sequence is enumerated, not when the method is
        /// called. The position of each yield is the contract with InitializeHolders, which numbers
        /// parameters by position. Inserting, removing or reordering a line changes the id of every
        /// parameter after it. Some sections have their parameters split across several groups
        /// below, and each parameter is numbered where it appears.
        /// </summary>
        public IEnumerable<InputParameter> GetInputParameters()
        {
            // Geometry Input
            yield return GeometryInput.Module;

            // Main Params
            yield return MainParamsInput.Ratio;
            // With ids counted from 1000, Module gets 1000, Ratio gets 1001 and this worm teeth
            // number gets 1002.
            yield return MainParamsInput.WormTeethNumber;
            yield return MainParamsInput.WheelTeethNumber;
            yield return MainParamsInput.CenterDistance;
            yield return MainParamsInput.WheelProfileShiftCoefficient;
            yield return MainParamsInput.ReferenceDiameter;
            yield return MainParamsInput.ReferenceLeadAngle;
            yield return MainParamsInput.WormDepth;
            yield return MainParamsInput.WheelDepth;
            yield return MainParamsInput.AxialBacklash;

            // Standardized
            yield return StandardizedInput.WormHaCoefficient;
            yield return StandardizedInput.WheelHaCoefficient;
            yield return StandardizedInput.WormHfCoefficient;
            yield return StandardizedInput.WheelHfCoefficient;

            // Tool Input
            yield return ToolInput.ToolNormalPressureAngle;
            yield return ToolInput.ToolTransversePressureAngle;
            yield return ToolInput.GrindingWheelOutsideDiameter;
            yield return ToolInput.GrindingWheelCurvatureRadius;

            // Correction Input
            yield return CorrectionInput.WheelOutsideDiameter;
            yield return CorrectionInput.ThroatFormRadius;

            // Precision Input
            yield return PrecisionInput.LoftPrecision;

            // ChamferParameters
            yield return CorrectionInput.ChamferParameters.Pinion.FirstOffset;
            // Chamfer parameters come in FirstOffset, SecondOffset, Angle triples. Pinion and Gear
            // are reached directly, and the right-side variants through their Parameters member.
            yield return CorrectionInput.ChamferParameters.Pinion.SecondOffset;
            yield return CorrectionInput.ChamferParameters.Pinion.Angle;

            yield return CorrectionInput.ChamferParameters.Gear.FirstOffset;
            yield return CorrectionInput.ChamferParameters.Gear.SecondOffset;
            yield return CorrectionInput.ChamferParameters.Gear.Angle;

            yield return CorrectionInput.ChamferParameters.PinionRight.Parameters.FirstOffset;
            yield return CorrectionInput.ChamferParameters.PinionRight.Parameters.SecondOffset;
            yield return CorrectionInput.ChamferParameters.PinionRight.Parameters.Angle;

            yield return CorrectionInput.ChamferParameters.GearRight.Parameters.FirstOffset;
            yield return CorrectionInput.ChamferParameters.GearRight.Parameters.SecondOffset;
            yield return CorrectionInput.ChamferParameters.GearRight.Parameters.Angle;

            // Gost
            yield return MainParamsInput.DiameterQuotient;
            // The GOST group mixes members of MainParamsInput, StandardizedInput and ToolInput.
            // They are numbered here, after the chamfers, not next to their sections' other
            // parameters.
            yield return MainParamsInput.GostProfileShiftCoefficient;
            yield return StandardizedInput.PressureAngle;
            yield return StandardizedInput.ThreadDepthCoefficient;
            yield return StandardizedInput.TipThreadDepthCoefficientNumeric;
            yield return StandardizedInput.ThreadCalcDepthCoefficient;
            yield return StandardizedInput.CurvatureCoeff;
            yield return ToolInput.DepthCoeff;
            yield return ToolInput.AddendumCoeff;
            yield return ToolInput.ThicknessCoeff;
            yield return ToolInput.CurvatureCoeff;
            yield return ToolInput.DiameterQuotient;
            yield return ToolInput.TeethNumber;

            // GOST Accurancy
            yield return AccuracyInput.Gost.Results.ParameterFr;
            // GOST accuracy results are enumerated as well, so they also receive holders. Four
            // more Gost.Results members are appended near the end of the sequence.
            yield return AccuracyInput.Gost.Results.ParameterFc;
            yield return AccuracyInput.Gost.Results.ParameterFdoubleDashi;
            yield return AccuracyInput.Gost.Results.ParameterFdashi;
            yield return AccuracyInput.Gost.Results.ParameterFdashio;
            yield return AccuracyInput.Gost.Results.KParameterWheel;
            yield return AccuracyInput.Gost.Results.ParameterFpk;
            yield return AccuracyInput.Gost.Results.ParameterFp;
            yield return AccuracyInput.Gost.Results.Parameter_fhs;
            yield return AccuracyInput.Gost.Results.Parameter_fh;
            yield return AccuracyInput.Gost.Results.Parameter_fhk;
            yield return AccuracyInput.Gost.Results.Parameter_fPx;
            yield return AccuracyInput.Gost.Results.Parameter_fPxk;
            yield return AccuracyInput.Gost.Results.Parameter_ff1;
            yield return AccuracyInput.Gost.Results.Parameter_fr;
            yield return AccuracyInput.Gost.Results.Parameter_fPt;
            yield return AccuracyInput.Gost.Results.Parameter_ff2;
            yield return AccuracyInput.Gost.Results.Parameter_fdoubledashi;
            yield return AccuracyInput.Gost.Results.Parameter_fzzo;
            yield return AccuracyInput.Gost.Results.Parameter_fzk;
            yield return AccuracyInput.Gost.Results.Parameter_fa;
            yield return AccuracyInput.Gost.Results.Parameter_fx;
            yield return AccuracyInput.Gost.Results.Parameter_fsumm;
            yield return AccuracyInput.Gost.Results.Parameter_jnmin;
            yield return AccuracyInput.Gost.Results.ParameterEss;
            yield return AccuracyInput.Gost.Results.ParameterTs;
            // Precision
            yield return PrecisionInput.WormProfileSplineDegree;
            // Spline degrees and sweep precision sit here, apart from LoftPrecision earlier, so
            // their ids follow the GOST accuracy block.
            yield return PrecisionInput.WheelProfileSplineDegree;
            yield return PrecisionInput.SweepPrecision;

            // IsoAndDin Accurancy
            // Pitch & Profile
            yield return AccuracyInput.Din.Din3967Results.Asne.Pinion;
            // DIN 3967 tolerances are yielded as Pinion then Gear for each paired value, followed
            // by the individually named parameters.
            yield return AccuracyInput.Din.Din3967Results.Asne.Gear;

            yield return AccuracyInput.Din.Din3967Results.Asni.Pinion;
            yield return AccuracyInput.Din.Din3967Results.Asni.Gear;

            yield return AccuracyInput.Din.Din3967Results.Tsn.Pinion;
            yield return AccuracyInput.Din.Din3967Results.Tsn.Gear;

            yield return AccuracyInput.Din.Din3967Results.Parameter_Falfa1;
            yield return AccuracyInput.Din.Din3967Results.Parameter_Falfa2;
            yield return AccuracyInput.Din.Din3967Results.Parameter_fdashi1;
            yield return AccuracyInput.Din.Din3967Results.Parameter_Fdashi1;
            yield return AccuracyInput.Din.Din3967Results.Parameter_Fdashi2;
            yield return AccuracyInput.Din.Din3967Results.Parameter_fdashi2;
            yield return AccuracyInput.Din.Din3967Results.Parameter_ffalfa1;
            yield return AccuracyInput.Din.Din3967Results.Parameter_ffalfa2;
            yield return AccuracyInput.Din.Din3967Results.Parameter_fHalfa1;
            yield return AccuracyInput.Din.Din3967Results.Parameter_fHalfa2;
            yield return AccuracyInput.Din.Din3967Results.Parameter_Fp2;
            yield return AccuracyInput.Din.Din3967Results.Parameter_fp2;
            yield return AccuracyInput.Din.Din3967Results.Parameter_fpx;
            yield return AccuracyInput.Din.Din3967Results.Parameter_Fpz;
            yield return AccuracyInput.Din.Din3967Results.Parameter_Fr1;
            yield return AccuracyInput.Din.Din3967Results.Parameter_Fr2;
            yield return AccuracyInput.Din.Din3967Results.Parameter_fu2;
            yield return AccuracyInput.Din.Din3967Results.Parameter_fux;


            // StrengthInput
            // Loading
            yield return StrengthInput.IsoAndDin.Loading.DynamicFactor_KA;
            // Strength inputs of the IsoAndDin section follow, grouped as loading, lubrication,
            // material and other settings.
            yield return StrengthInput.IsoAndDin.Loading.LifeTime_Lh;
            yield return StrengthInput.IsoAndDin.Loading.NominalOutputTorque_TN;
            yield return StrengthInput.IsoAndDin.Loading.RotationalSpeed_n;
            yield return StrengthInput.IsoAndDin.Loading.StartPerHourNumber_NS;
            // Lubrication
            yield return StrengthInput.IsoAndDin.Lubrication.KinematicViscosity_nu100;
            yield return StrengthInput.IsoAndDin.Lubrication.KinematicViscosity_nu40;
            yield return StrengthInput.IsoAndDin.Lubrication.LubricantDensity_rooil;
            yield return StrengthInput.IsoAndDin.Lubrication.OilEntranceTemperature_Thetain;
            yield return StrengthInput.IsoAndDin.Lubrication.OilEntranceTemperature_Thetaout;
            yield return StrengthInput.IsoAndDin.Lubrication.SprayQuantity_Qoil;
            // Material
            yield return StrengthInput.IsoAndDin.Material.WormFlanksRoughness_Rz1;
            // Other
            yield return StrengthInput.IsoAndDin.Other.BearingSpacing_l1;
            yield return StrengthInput.IsoAndDin.Other.BearingSpacing_l11;
            yield return StrengthInput.IsoAndDin.Other.BearingSpacing_l12;
            yield return StrengthInput.IsoAndDin.Other.RimThickness_sk;
            yield return StrengthInput.IsoAndDin.Other.AmbientTemperature_Theta0;

            // Output Tabs
            // EfficiencyTab
            yield return StrengthInput.IsoAndDin.Coeff.EfficiencyTab.MeanLubricantFilmThickness_hstar;
            // Coefficients of the strength output tabs are yielded too, so they get holders and
            // ids like ordinary inputs.
            yield return StrengthInput.IsoAndDin.Coeff.EfficiencyTab.BaseFrictionCoefficient_mu0T;
            yield return StrengthInput.IsoAndDin.Coeff.EfficiencyTab.SizeFactor_YS;
            yield return StrengthInput.IsoAndDin.Coeff.EfficiencyTab.GeometryFactor_YG;
            yield return StrengthInput.IsoAndDin.Coeff.EfficiencyTab.MaterialFactor_YW;
            yield return StrengthInput.IsoAndDin.Coeff.EfficiencyTab.GeometryFactor_YR;
            yield return StrengthInput.IsoAndDin.Coeff.EfficiencyTab.IdleRunningPowerLoss_PV0;
            yield return StrengthInput.IsoAndDin.Coeff.EfficiencyTab.BearingPowerLoss_PVLR;
            yield return StrengthInput.IsoAndDin.Coeff.EfficiencyTab.SealingPowerLoss_PVD;
            yield return StrengthInput.IsoAndDin.Coeff.EfficiencyTab.MeshingPowerLoss_PVz;

            // WearLoadCapacityTab
            yield return StrengthInput.IsoAndDin.Coeff.WearLoadCapacityTab.ReferenceWearIntensity_JOT;
            yield return StrengthInput.IsoAndDin.Coeff.WearLoadCapacityTab.LubricantStructureFactor_WS;
            yield return StrengthInput.IsoAndDin.Coeff.WearLoadCapacityTab.StartFactor_WNS;
            yield return StrengthInput.IsoAndDin.Coeff.WearLoadCapacityTab.PressureFactor_WH;
            yield return StrengthInput.IsoAndDin.Coeff.WearLoadCapacityTab.MeanSlidingPath_sstar;
            yield return StrengthInput.IsoAndDin.Coeff.WearLoadCapacityTab.MeanLubricantFilmThicknessMin_hminm;
            yield return StrengthInput.IsoAndDin.Coeff.WearLoadCapacityTab.MaterialLossLimit_deltamlim;
            yield return StrengthInput.IsoAndDin.Coeff.WearLoadCapacityTab.ToothRootThicknessLoss_deltas;
            yield return StrengthInput.IsoAndDin.Coeff.WearLoadCapacityTab.WheelNormalFlankLoss_deltaWlimn;

            // PittingResistanceTab
            yield return StrengthInput.IsoAndDin.Coeff.PittingResistanceTab.WheelElasticityModulus_E2;
            yield return StrengthInput.IsoAndDin.Coeff.PittingResistanceTab.WheelPoissonRatio_nu2;
            yield return StrengthInput.IsoAndDin.Coeff.PittingResistanceTab.ElasticityEquivalentModulus_Ered;
            yield return StrengthInput.IsoAndDin.Coeff.PittingResistanceTab.MeanHertzianStress_pstarm;
            yield return StrengthInput.IsoAndDin.Coeff.PittingResistanceTab.PittingStrength_SigmaHlimT;
            yield return StrengthInput.IsoAndDin.Coeff.PittingResistanceTab.LifeFactor_Zh;
            yield return StrengthInput.IsoAndDin.Coeff.PittingResistanceTab.VelocityFactor_Zv;
            yield return StrengthInput.IsoAndDin.Coeff.PittingResistanceTab.SizeFactor_Zs;
            yield return StrengthInput.IsoAndDin.Coeff.PittingResistanceTab.GearRatioFactor_Zu;
            yield return StrengthInput.IsoAndDin.Coeff.PittingResistanceTab.LubricantFactor_Zoil;
            yield return StrengthInput.IsoAndDin.Coeff.PittingResistanceTab.MeanContactStressLimit_SigmaHG;

            // DeflectionTab
            yield return StrengthInput.IsoAndDin.Coeff.DeflectionTab.DeflectionLimitingValue_deltalim;

            // ToothRootStrengthTab
            yield return StrengthInput.IsoAndDin.Coeff.ToothRootStrengthTab.ContactFactor_Yepsilon;
            yield return StrengthInput.IsoAndDin.Coeff.ToothRootStrengthTab.FormFactor_YF;
            yield return StrengthInput.IsoAndDin.Coeff.ToothRootStrengthTab.MeanToothRootThickness_sft2;
            yield return StrengthInput.IsoAndDin.Coeff.ToothRootStrengthTab.LeadFactor_Ygamma;
            yield return StrengthInput.IsoAndDin.Coeff.ToothRootStrengthTab.RimThicknessFactor_YK;
            yield return StrengthInput.IsoAndDin.Coeff.ToothRootStrengthTab.ShearEnduranceLimit_tauFlimT;
            yield return StrengthInput.IsoAndDin.Coeff.ToothRootStrengthTab.LifeFactor_YNL;
            yield return StrengthInput.IsoAndDin.Coeff.ToothRootStrengthTab.ShearStressLimitAtToothRoot_tauFG;

            // TemperatureTab
            yield return StrengthInput.IsoAndDin.Coeff.TemperatureTab.OilSumpTemperatureLimilt_ThetaSlim;
            yield return StrengthInput.IsoAndDin.Coeff.TemperatureTab.CoolingCapacity_PK;

            //ЕСК
            yield return AccuracyInput.Gost.Results.ParameterEsi;
            // These are appended after the strength block although they belong to the GOST
            // accuracy results. Moving them up would renumber everything in between.
            yield return AccuracyInput.Gost.Results.ParameterEss2;
            yield return AccuracyInput.Gost.Results.ParameterTs2;
            yield return AccuracyInput.Gost.Results.ParameterEsi2;
            //Controll
            yield return StandardControllInput.Gost.RollDiameter_D;
            // Control parameters close the sequence. A parameter added after the last one takes
            // the next id without changing any existing one.
            yield return StandardControllInput.Din.RollDiameter_D;
            yield return StandardControllInput.Din.RollDiameterWheel_D;
            yield return StandardControllInput.Din.WheelMeasureTeethNumber_k;
            yield return StandardControllInput.Din.HeightChord_h;
            yield return StandardControllInput.Din.HeightChordWheel_h;
        }

        /// <summary>
        /// Copies settings from another WormGearInput by calling each section's Assign in turn. A
        /// null argument, or an IInputParameters of another type, turns the call into a silent
        /// no-op through the as cast. IsGeometryFrozen and ErrorCodes are copied after the
        /// sections.
        /// </summary>
        public void Assign(IInputParameters otherParameters)
        {
            WormGearInput other = otherParameters as WormGearInput;
            if (other == null)
                return;

            GeometryInput.Assign(other.GeometryInput);
            MainParamsInput.Assign(other.MainParamsInput);
            PrecisionInput.Assign(other.PrecisionInput);
            CorrectionInput.Assign(other.CorrectionInput);
            PositioningInput.Assign(other.PositioningInput);
            AccuracyInput.Assign(other.AccuracyInput);
            StandardControllInput.Assign(other.StandardControllInput);
            StrengthInput.Assign(other.StrengthInput);
            IsGeometryFrozen = other.IsGeometryFrozen;
            ErrorCodes = other.ErrorCodes;
        }

        #region Implementation of IPropertyData

        /// <summary>
        /// Walks GetInputParameters once and asks each non-null parameter to create its holder
        /// under the owner, using a running id. Calling it again enumerates the same order and
        /// hands out the same ids.
        /// </summary>
        public void InitializeHolders(ProxyOperation owner)
        {
            int referenceId = ParametersReferenceIdOffset;
            foreach (InputParameter parameter in GetInputParameters())
            {
                parameter?.CreateHolder(referenceId, owner);
                // The counter advances even for a null entry, so ids stay tied to position. If the
                // third parameter were null, the fourth would still get 1003.
                referenceId++;
            }
        }

        /// <summary>
        /// The body is empty, so upgrading from any older version leaves this input unchanged.
        /// </summary>
        public void UpgradeFromOldToLatestVersion(GearProxyVersion oldVersion, ProxyUpgradeArgs deserializerEvents) { }

        #endregion //Implementation of IPropertyData

        #region Implementation of IVariableHolderAccessor

        /// <summary>Вызывается перед вызовом вычисления</summary>
        public void OnBeforeRecalculate()
        {
            // Only the accuracy section is notified before a recalculation.
            AccuracyInput.OnBeforeRecalculate();
        }

        #endregion
        #endregion //Methods
    }
}
