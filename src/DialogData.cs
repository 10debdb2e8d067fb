/*
 * Holds every user input of a gear-pair dialog and keeps it in step with the model.
 * GetInputParameters fixes one ordered list of input parameters, and that order drives holder
 * creation, value copying between instances (SetInputParameters, Assign), reference linking and
 * release, and change detection. Computed results flow back through UpdateCenterDistance and
 * AssignIntermediateParameters, and settings enter through SetFromSettings. WriteToReport writes a
 * summary into a geometrical analysis report. Holders are created by the constructor, or after
 * deserialization when the streaming context carries a GearPair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using SelroLia.Model;
using SelroLia.Model.Model3D;
using SelroLia.Model.Units;
using SelroLia.Model.Units.StandardUnits;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// The initializers give a usable pair before any input: 25 and 30 teeth, module 1, ratio 1.5,
    /// a 20 mm center distance, a 15 degree tooth leaning angle and 35 mm depths.
    /// </summary>
    [Serializable]
    internal class DialogData : IGearingReportable
    {
        public ContourInput ContourInput { get; set; } = new ContourInput();
        public GearCutterInput GearCutterInput { get; set; } = new GearCutterInput();
        public GearManufacturingType GearManufacturingType { get; set; }
        public GearEditMode GearEditMode { get; set; }
        public bool Has2DModel { get; set; }
        public BuildType3D BuildType3D { get; set; }
        public Type Type { get; set; }
        public Model Model { get; set; }
        public TypeCalculationEvol EvolventTypeCalculation { get; set; }
        public AngleType AngleType { get; set; } = AngleType.Right;
        public DoubleParameter GearRatio { get; set; } = new DoubleParameter(1.5);
        public DoubleUnitParameter CenterDistance { get; set; } = new DoubleUnitParameter(20.0, StandardUnits.Length.Millimeter);
        public double Backlash { get; set; }
        public TypeBackLash TypeBackLash { get; set; }

        public IntParameter PinionTeethNumber { get; set; } = new IntParameter(25);
        public IntParameter GearTeethNumber { get; set; } = new IntParameter(30);
        public DoubleParameter Module { get; set; } = new DoubleParameter(1.0);

        public DoubleUnitParameter ToothLeaningAngle { get; set; } = new DoubleUnitParameter(15.0, StandardUnits.Angle.Degree);

        public double TipRadiusFactorPinion { get; set; }
        public double TipRadiusFactorGear { get; set; }
        public TypeTipRadiusFactor TypeTipRadiusFactor { get; set; }

        public CenterDistanceToothSelectedModel CenterDistanceToothNumberModel { get; set; }
        public DoubleParameter OffsetFirstObj { get; set; } = new DoubleParameter(0);
        public DoubleParameter OffsetSecondObj { get; set; } = new DoubleParameter(0);
        public CenterDistanceOffsetModel CenterDistanceOffsetModel { get; set; }
        public bool CustomModuleSelected { get; set; }
        public ModuleStandard ModuleStandard { get; set; }
        public ContourStandard ContourStandard { get; set; }
        public GeometricCalculationStandard GeometricCalculationStandard { get; set; }
        public ShiftModel ShiftModel { get; set; }
        public bool СenterGearDepth { get; set; }
        public DoubleParameter PinionHorizontalOffset { get; set; } = new DoubleParameter(0);
        public DoubleParameter GearHorizontalOffset { get; set; } = new DoubleParameter(0);
        public DoubleParameter PinionRotation { get; set; } = new DoubleParameter(0);
        public DoubleParameter GearRotation { get; set; } = new DoubleParameter(0);
        public DoubleParameter PinionVerticalOffset { get; set; } = new DoubleParameter(0);
        public DoubleParameter GearVerticalOffset { get; set; } = new DoubleParameter(0);

        public DoubleUnitParameter PinionDepth { get; set; } = new DoubleUnitParameter(35.0, StandardUnits.Length.Millimeter);
        public DoubleUnitParameter GearDepth { get; set; } = new DoubleUnitParameter(35.0, StandardUnits.Length.Millimeter);
        public DoubleParameter PinionDepthOffset { get; set; } = new DoubleParameter(0);
        public DoubleParameter GearDepthOffset { get; set; } = new DoubleParameter(0);
        public InternalGearCalculationModel InternalGearCalculationModel { get; set; }
        public bool UseUserCenterDistance { get; set; }
        public DoubleParameter UserCenterDistance { get; set; } = new DoubleParameter(0);
        public TypeCalculationPlot TypeCalculationPlot { get; set; }
        public TypeCalculationSpurGearContact TypeCalculationSpurGearContact { get; set; }
        public RackInput RackInput { get; set; } = new RackInput();

        public PrecisionParameters PrecisionParameters { get; set; } = new PrecisionParameters();
        /// <summary>
        /// A stored 0 is not kept; OnDeserializedMethod resets it to this 1e-06 default.
        /// </summary>
        public double SweepPrecision { get; set; } = 1e-06;
        public DoubleParameter AnimationAngle { get; set; } = new DoubleParameter(5.0);
        public ContourVariant ContourVariant { get; set; } = ContourVariant.ToothFilletAndTop;

        public OperatingCharacteristics OperatingCharacteristics { get; set; } = new OperatingCharacteristics();
        /// <summary>
        /// Settable only within the assembly; Assign replaces it with the value held by the other
        /// instance.
        /// </summary>
        public OptimisationInput OptimisationInput { get; internal set; } = new OptimisationInput();

        public AnimationSpeed AnimationSpeed { get; set; } = AnimationSpeed.Regular;

        public DoubleUnitParameter UserDaPinion { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);
        public DoubleUnitParameter UserDaGear { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);

        public ChamferParameters ChamferParameters { get; set; } = new ChamferParameters();
        public bool UserInputDaPinion { get; set; }
        public bool UserInputDaGear { get; set; }
        public GearJointMode GearJointMode { get; set; }
        public AccuracyAnalysisParameters AccuracyAnalysisParameters { get; set; } = new AccuracyAnalysisParameters();
        /// <summary>
        /// Holders exist as soon as the object is built; deserialized instances get theirs from
        /// OnDeserializedMethod instead.
        /// </summary>
        public DialogData(ProxyOperation owner)
        {
            InitializeHolders(owner);
        }
        /// <summary>
        /// Gives each parameter an id equal to GearPair.ParametersOffset plus its position in
        /// GetInputParameters. The id also advances for null entries, so gaps stay reserved:
        /// GearRatio gets offset + 0, ContourInput.PressureAngle gets offset + 18, the null after
        /// it takes offset + 19, and RadialBacklashCoefficient gets offset + 20.
        /// </summary>
        private void InitializeHolders(ProxyOperation owner)
        {
            int id = GearPair.ParametersOffset;

            foreach (var parameter in GetInputParameters())
            {
                if (parameter != null)
                {
                    parameter.CreateHolder(id, owner);
                }

                ++id;
            }
        }

        /// <summary>
        /// Stores a computed center distance. While UseUserCenterDistance is false, the user field
        /// is overwritten as well, so it follows the computed value until the user takes over.
        /// </summary>
        internal void UpdateCenterDistance(double centerDistance)
        {
            CenterDistance.Set(centerDistance);
            if (!UseUserCenterDistance)
            {
                UserCenterDistance.Set(centerDistance);
            }
        }

        /// <summary>
        /// Copies the settings of other into this instance. Enum and scalar values are copied
        /// directly. PrecisionParameters, OperatingCharacteristics and ChamferParameters are
        /// updated in place through their own Assign. AccuracyAnalysisParameters ends up as the
        /// same instance as in other, so later edits through either one show in both. The listed
        /// input parameters are copied last, by SetInputParameters.
        /// </summary>
        public void Assign(DialogData other)
        {
            GearEditMode = other.GearEditMode;
            Has2DModel = other.Has2DModel;
            BuildType3D = other.BuildType3D;
            Type = other.Type;
            Model = other.Model;
            EvolventTypeCalculation = other.EvolventTypeCalculation;
            AngleType = other.AngleType;
            ModuleStandard = other.ModuleStandard;
            CustomModuleSelected = other.CustomModuleSelected;
            ContourStandard = other.ContourStandard;
            GeometricCalculationStandard = other.GeometricCalculationStandard;
            ShiftModel = other.ShiftModel;
            // Only the cutter tooth numbers are taken from GearCutterInput here; its shift values
            // arrive through SetInputParameters, like the ContourInput and RackInput values.
            GearCutterInput.PinionCutterTeethNumber = other.GearCutterInput.PinionCutterTeethNumber;
            GearCutterInput.GearCutterTeethNumber = other.GearCutterInput.GearCutterTeethNumber;
            GearManufacturingType = other.GearManufacturingType;
            InternalGearCalculationModel = other.InternalGearCalculationModel;
            PrecisionParameters.Assign(other.PrecisionParameters);
            SweepPrecision = other.SweepPrecision;
            ContourVariant = other.ContourVariant;
            UseUserCenterDistance = other.UseUserCenterDistance;
            OperatingCharacteristics.Assign(other.OperatingCharacteristics);
            OptimisationInput = other.OptimisationInput;
            TypeCalculationPlot = other.TypeCalculationPlot;
            TypeCalculationSpurGearContact = other.TypeCalculationSpurGearContact;
            AnimationSpeed = other.AnimationSpeed;
            Backlash = other.Backlash;
            TypeBackLash = other.TypeBackLash;
            TipRadiusFactorPinion = other.TipRadiusFactorPinion;
            CenterDistanceToothNumberModel = other.CenterDistanceToothNumberModel;
            CenterDistanceOffsetModel = other.CenterDistanceOffsetModel;
            TipRadiusFactorGear = other.TipRadiusFactorGear;
            TypeTipRadiusFactor = other.TypeTipRadiusFactor;
            ChamferParameters.Assign(other.ChamferParameters);
            СenterGearDepth = other.СenterGearDepth;
            UserInputDaPinion = other.UserInputDaPinion;
            UserInputDaGear = other.UserInputDaGear;
            GearJointMode = other.GearJointMode;
            AccuracyAnalysisParameters = other.AccuracyAnalysisParameters;
            SetInputParameters(other);
        }

        /// <summary>
        /// The sequence order is a contract: InitializeHolders derives ids from position alone, and
        /// SetInputParameters and ApplyReferences pair entries by position. Inserting, removing or
        /// reordering an entry shifts the id of every later parameter. Null entries are
        /// placeholders that keep later positions fixed.
        /// </summary>
        private IEnumerable<InputParameter> GetInputParameters()
        {
            yield return GearRatio;
            yield return ToothLeaningAngle;
            yield return CenterDistance;
            yield return Module;
            yield return OffsetFirstObj;
            yield return OffsetSecondObj;
            yield return PinionDepth;
            yield return GearDepth;
            yield return AnimationAngle;
            yield return UserCenterDistance;
            yield return RackInput.RackRadius;
            yield return GearCutterInput.PinionCutterShift;
            yield return GearCutterInput.GearCutterShift;
            yield return OperatingCharacteristics.Power;
            yield return OperatingCharacteristics.Revolutions;
            yield return OperatingCharacteristics.Torque;
            yield return OperatingCharacteristics.StandardizedControlParameters.PinionMeasuringRollerDiameter;
            yield return OperatingCharacteristics.StandardizedControlParameters.GearMeasuringRollerDiameter;
            yield return ContourInput.PressureAngle;
            // Placeholder that consumes an id without creating a holder; every loop over this
            // sequence skips it.
            yield return null;
            yield return ContourInput.RadialBacklashCoefficient;
            yield return ContourInput.BoundaryToothDepthCoefficient;
            yield return ContourInput.FilletRadius;
            yield return PinionTeethNumber;
            yield return GearTeethNumber;
            yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.Pinion.SurfaceHardness;
            yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.Gear.SurfaceHardness;
            // Four consecutive placeholders reserve four ids between the surface hardness and
            // yield strength entries.
            yield return null;
            yield return null;
            yield return null;
            yield return null;
            yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.Pinion.YieldStrength;
            yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.Gear.YieldStrength;
            yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.MaxTorqueUnits;
            // Two more placeholders, between the maximum torque and body hardness entries.
            yield return null;
            yield return null;
            yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.Pinion.BodyHardness;
            yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.Gear.BodyHardness;
            yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.Pinion.OtherGearingTorque;
            yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.Gear.OtherGearingTorque;
            yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.Pinion.CoefficientYn;
            yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.Gear.CoefficientYn;
            yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.LoadStepNumber;
            yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.ContactStresses.SigmaHlimPair.Pinion;
            yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.ContactStresses.SigmaHlimPair.Gear;
            yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.ContactStresses.SigmaHPmaxPair.Pinion;
            yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.ContactStresses.SigmaHPmaxPair.Gear;
            yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.BendingStresses.SigmaFlimb0.Pinion;
            yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.BendingStresses.SigmaFlimb0.Gear;
            yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.BendingStresses.SigmaFPmax.Pinion;
            yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.BendingStresses.SigmaFPmax.Gear;
            yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.BendingStresses.SigmaFSt.Pinion;
            yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.BendingStresses.SigmaFSt.Gear;
            yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.BendingStresses.SigmaFSt0.Pinion;
            yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.BendingStresses.SigmaFSt0.Gear;
            yield return PinionHorizontalOffset;
            yield return GearHorizontalOffset;
            yield return PinionRotation;
            yield return GearRotation;
            yield return PinionVerticalOffset;
            yield return GearVerticalOffset;
            yield return UserDaPinion;
            yield return UserDaGear;
            yield return ChamferParameters.Pinion.FirstOffset;
            yield return ChamferParameters.Pinion.SecondOffset;
            yield return ChamferParameters.Pinion.Angle;
            yield return ChamferParameters.Gear.FirstOffset;
            yield return ChamferParameters.Gear.SecondOffset;
            yield return ChamferParameters.Gear.Angle;
            yield return ContourInput.HfCoefficient;
            yield return PinionDepthOffset;
            yield return GearDepthOffset;
            yield return OperatingCharacteristics.StandardizedOperatingParameters.Iso.Pinion.YieldStrength;
            yield return OperatingCharacteristics.StandardizedOperatingParameters.Iso.Gear.YieldStrength;
            yield return OperatingCharacteristics.StandardizedOperatingParameters.Iso.Gearing.LoadStepNumber;
            yield return OperatingCharacteristics.StandardizedOperatingParameters.Iso.Pinion.FlankSurfaceRoughness;
            yield return OperatingCharacteristics.StandardizedOperatingParameters.Iso.Gear.FlankSurfaceRoughness;
            yield return OperatingCharacteristics.StandardizedOperatingParameters.Iso.Pinion.FilletSurfaceRoughness;
            yield return OperatingCharacteristics.StandardizedOperatingParameters.Iso.Gear.FilletSurfaceRoughness;
        }
        /// <summary>
        /// Runs after the fields are restored. Members found null are recreated with their
        /// initializer defaults before InitializeHolders runs. This order matters because
        /// GetInputParameters reads those members, and a null entry would get no holder. A
        /// SweepPrecision of 0 also gets its default back.
        /// </summary>
        [OnDeserialized]
        internal void OnDeserializedMethod(StreamingContext context)
        {
            if (PinionHorizontalOffset == null)
            {
                PinionHorizontalOffset = new DoubleParameter(0);
            }
            if (GearHorizontalOffset == null)
            {
                GearHorizontalOffset = new DoubleParameter(0);
            }
            if (PinionRotation == null)
            {
                PinionRotation = new DoubleParameter(0);
            }
            if (GearRotation == null)
            {
                GearRotation = new DoubleParameter(0);
            }
            if (Utils.DoublesAreEqual(SweepPrecision, 0))
            {
                SweepPrecision = 1e-06;
            }

            if (PrecisionParameters == null)
            {
                PrecisionParameters = new PrecisionParameters();
            }
            if (UserDaPinion == null)
            {
                UserDaPinion = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);
            }
            if (UserDaGear == null)
            {
                UserDaGear = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);
            }
            if (ChamferParameters == null)
            {
                ChamferParameters = new ChamferParameters();
            }
            if (PinionDepthOffset == null)
            {
                PinionDepthOffset = new DoubleParameter(0);
            }
            if (GearDepthOffset == null)
            {
                GearDepthOffset = new DoubleParameter(0);
            }

            // InitializeHolders is called only when the caller passes the owning GearPair as the
            // streaming context; with any other context it is not called.
            var model = context.Context as GearPair;
            if (model != null)
            {
                InitializeHolders(model);
            }
        }
        /// <summary>
        /// Adds the module row. The cell holds the formatted module alone, or, for Gost9563_60,
        /// ISO54_96 and DIN780, the formatted module followed by that standard's resource name in
        /// parentheses. For example, with DIN780 the cell reads "{module} ({DIN name})"; any other
        /// ModuleStandard keeps the bare value.
        /// </summary>
        private void WriteStandardParameters(GeometricalAnalysisReport report)
        {
            string str = Utils.ToString(Module.Value);
            switch (ModuleStandard)
            {
                case ModuleStandard.Gost9563_60:
                    str = string.Format("{0} ({1})", Utils.ToString(Module.Value), Properties.Resources.IDS_ContourModuleStandardName);
                    break;
                case ModuleStandard.ISO54_96:
                    str = string.Format("{0} ({1})", Utils.ToString(Module.Value), Properties.Resources.IDS_IsoModuleStandardName);
                    break;
                case ModuleStandard.DIN780:
                    str = string.Format("{0} ({1})", Utils.ToString(Module.Value), Properties.Resources.IDS_DinModuleStandardName);
                    break;
            }

            report.StandardParametersTable.AddRow(Properties.Resources.IDS_ModulComboBoxLbl, str);
        }

        /// <summary>
        /// Copies values position by position from other. Zip pairs up the entries of the two
        /// identically ordered sequences, and a pair is skipped when either side is null.
        /// </summary>
        internal void SetInputParameters(DialogData other)
        {
            foreach (var parameters in GetInputParameters().Zip(other.GetInputParameters(), (p1, p2) => Tuple.Create(p1, p2)))
            {
                if (parameters.Item1 != null && parameters.Item2 != null)
                {
                    parameters.Item1.Set(parameters.Item2);
                }
            }
        }
        /// <summary>
        /// Passes the Value of each matching holder in other to SetReference on this instance's
        /// holder, pairing by position as SetInputParameters does; ReleaseReferences undoes the
        /// links.
        /// </summary>
        internal void ApplyReferences(DialogData other)
        {
            foreach (var parameters in GetInputParameters().Zip(other.GetInputParameters(), (p1, p2) => Tuple.Create(p1, p2)))
            {
                if (parameters.Item1 != null && parameters.Item2 != null)
                {
                    parameters.Item1.VariableHolder.SetReference(parameters.Item2.VariableHolder.Value);
                }
            }
        }
        /// <summary>
        /// Calls ReleaseReference on the holder of every non-null parameter, without needing the
        /// instance that was passed to ApplyReferences.
        /// </summary>
        internal void ReleaseReferences()
        {
            foreach (var parameters in GetInputParameters())
            {
                if (parameters != null)
                {
                    parameters.VariableHolder.ReleaseReference();
                }
            }
        }
        /// <summary>
        /// Writes the main table in a fixed order: contour standard, gearing type, pair type, gear
        /// ratio and center distance. A contour standard other than Gost13755, ISO or DIN leaves an
        /// empty cell.
        /// </summary>
        private void WriteMainParameters(GeometricalAnalysisReport report)
        {
            string contourStandard = String.Empty;
            switch (ContourStandard)
            {
                case ContourStandard.Gost13755:
                    contourStandard = Properties.Resources.IDS_GostContourStandardName;
                    break;
                case ContourStandard.ISO:
                    contourStandard = Properties.Resources.IDS_IsoContourStandardName;
                    break;
                case ContourStandard.DIN:
                    contourStandard = Properties.Resources.IDS_DinContourStandardName;
                    break;
            }
            report.MainParametersTable.AddRow(Properties.Resources.IDS_SourceContourComboBoxLbl, contourStandard);

            string gearingType;
            // Only an exact zero angle counts as straight; any other value, however small, is
            // reported as skew. The skew cell shows the angle, the unit's short name and the hand.
            // For example, 15 degrees with a right hand gives the skew label followed by the
            // formatted 15, the degree short name and the right-hand label, all in parentheses.
            if ((double)ToothLeaningAngle == 0.0)
            {
                gearingType = Properties.Resources.IDS_StraightGearingType;
            }
            else
            {
                string angleTypeLabel;
                // Every AngleType other than Left gets the right-hand label.
                if (AngleType == AngleType.Left)
                {
                    angleTypeLabel = Properties.Resources.IDS_LeftLeaningAngleLabel;
                }
                else
                {
                    angleTypeLabel = Properties.Resources.IDS_RightLeaningAngleLabel;
                }
                gearingType = $"{Properties.Resources.IDS_SkewGearingType} ({Utils.ToString((double)ToothLeaningAngle)} {ToothLeaningAngle.Unit.ShortName}, {angleTypeLabel})";
            }
            report.MainParametersTable.AddRow(Properties.Resources.IDS_GearingType, gearingType);

            string pairType;
            // Every Type other than Internal is reported as external.
            if (Type == Type.Internal)
            {
                pairType = Properties.Resources.IDS_InternalItem;
            }
            else
            {
                pairType = Properties.Resources.IDS_ExternalItem;
            }
            report.MainParametersTable.AddRow(Properties.Resources.IDS_PairingTypeRadioBtnsLbl, pairType);

            report.MainParametersTable.AddRow(Properties.Resources.IDS_GearRatioItem, Utils.ToString((double)GearRatio));
            report.MainParametersTable.AddRow(Properties.Resources.IDS_CenterDistanceInputItem, CenterDistance);
        }
        /// <summary>
        /// Writes the main and standard rows, then lets ContourInput and OperatingCharacteristics
        /// add their own rows. It finishes with three gear-table rows that give pinion then gear
        /// values: teeth numbers, depths, and shift coefficients taken from OffsetFirstObj and
        /// OffsetSecondObj in that column order.
        /// </summary>
        public void WriteToReport(GeometricalAnalysisReport report)
        {
            WriteMainParameters(report);
            WriteStandardParameters(report);
            ContourInput.WriteToReport(report);
            OperatingCharacteristics.WriteToReport(report);
            report.GearParametersTable.AddRow(Properties.Resources.IDS_TeethNumberLabel, PinionTeethNumber.Value.ToString(), GearTeethNumber.Value.ToString());
            report.GearParametersTable.AddRow(Properties.Resources.IDS_ToothDepth, PinionDepth, GearDepth);
            report.GearParametersTable.AddRow(Properties.Resources.IDS_ShiftCoefficientLabel, (double)OffsetFirstObj, (double)OffsetSecondObj);
        }

        /// <summary>
        /// Uses |= rather than ||, so Regenerate runs on every non-null parameter even after one
        /// has reported a change. The result is true when at least one parameter did, and false
        /// when none did.
        /// </summary>
        internal bool CheckVariablesChanged(bool shouldRewrite)
        {
            bool result = false;
            foreach (var parameter in GetInputParameters())
            {
                if (parameter != null)
                {
                    result |= parameter.Regenerate(shouldRewrite);
                }
            }
            return result;
        }
        /// <summary>
        /// Copies the contour and module standards from settings and derives the control standard.
        /// A setting of Nothing or Gost19274 is replaced by the standard matching the pair type: an
        /// external pair gets Gost16532 and any other pair gets Gost19274. As a result, an external
        /// pair never keeps Gost19274 from settings here, while other settings pass through
        /// unchanged. Type must be set before this call, because it decides the choice.
        /// </summary>
        internal void SetFromSettings(Settings settings)
        {
            ContourStandard = settings.ContourStandard;
            ModuleStandard = settings.ModuleStandard;
            var controlStandardType = settings.GearingAnalysis;
            if (controlStandardType == ControlStandard.Nothing || controlStandardType == ControlStandard.Gost19274)
            {
                if (this.Type == Type.External)
                {
                    controlStandardType = ControlStandard.Gost16532;
                }
                else
                {
                    controlStandardType = ControlStandard.Gost19274;
                }
            }
            OperatingCharacteristics.StandardizedControlParameters.ControlStandard = controlStandardType;
        }

        /// <summary>
        /// Both counts for either side, so a Both build answers true here and in
        /// HasGear3DBuildType.
        /// </summary>
        public bool HasPinion3DBuildType() => BuildType3D == BuildType3D.Both || BuildType3D == BuildType3D.Pinion;

        public bool HasGear3DBuildType() => BuildType3D == BuildType3D.Both || BuildType3D == BuildType3D.Gear;

        /// <summary>
        /// Writes values computed in gearData back into the inputs. The operating value that the
        /// selected analysis pair does not name is filled from the computed power characteristics;
        /// for example, PowerAndRevolutions receives Torque. Maximum torque follows the computed
        /// torque unless its UseValue flag is set.
        /// </summary>
        internal void AssignIntermediateParameters(GearData gearData)
        {
            switch (OperatingCharacteristics.SelectedAnalysisParameters)
            {
                case SelectedAnalysisParameters.PowerAndRevolutions:
                    OperatingCharacteristics.Torque.Set(gearData.PowerCharacteristics.Torque);
                    break;
                case SelectedAnalysisParameters.RevolutionsAndTorque:
                    OperatingCharacteristics.Power.Set(gearData.PowerCharacteristics.Power);
                    break;
                case SelectedAnalysisParameters.PowerAndTorque:
                    OperatingCharacteristics.Revolutions.Set(gearData.PowerCharacteristics.Revolution);
                    break;
            }

            DoubleDefaultUnitParameter maximumTorque = OperatingCharacteristics.StandardizedOperatingParameters.Gost.MaxTorqueUnits;
            if (!maximumTorque.UseValue)
            {
                maximumTorque.Set(gearData.PowerCharacteristics.Torque);
            }

            // Without model data, the teeth numbers, ratio, shifts and center distances are left
            // untouched.
            TypeModelData modelData = gearData.TypeModelData;
            if (modelData != null)
            {
                if (Model == Model.ClassicModel)
                {
                    // Under the classic model, the side chosen by CenterDistanceToothNumberModel
                    // gets its teeth number rounded to an int, together with the ratio; None
                    // changes neither. Math.Round rounds half to even, so 24.6 becomes 25 and 24.5
                    // becomes 24.
                    switch (CenterDistanceToothNumberModel)
                    {
                        case CenterDistanceToothSelectedModel.Pinion:
                            PinionTeethNumber.Set((int)Math.Round(modelData.PinionTeethNumber));
                            GearRatio.Set(modelData.Ratio);
                            break;
                        case CenterDistanceToothSelectedModel.Gear:
                            GearTeethNumber.Set((int)Math.Round(modelData.GearTeethNumber));
                            GearRatio.Set(modelData.Ratio);
                            break;
                        case CenterDistanceToothSelectedModel.None:
                            break;
                    }
                    // Shifts are written only when ShiftModel is not Defined, and crosswise: a
                    // Pinion offset model updates OffsetSecondObj, and a Gear model updates
                    // OffsetFirstObj.
                    if (ShiftModel != ShiftModel.Defined)
                    {
                        if (CenterDistanceOffsetModel == CenterDistanceOffsetModel.Pinion)
                        {
                            OffsetSecondObj.Set(modelData.OffsetSecondObj);
                        }
                        else if (CenterDistanceOffsetModel == CenterDistanceOffsetModel.Gear)
                        {
                            OffsetFirstObj.Set(modelData.OffsetFirstObj);
                        }
                    }
                }
                else
                {
                    // Other models take both the ratio and the center distance from the model
                    // data.
                    GearRatio.Set(modelData.Ratio);
                    CenterDistance.Set(modelData.CenterDistance);
                }
                // Mirrors the resulting center distance into the user field, as
                // UpdateCenterDistance does, unless the user value is in use.
                if (!UseUserCenterDistance)
                {
                    UserCenterDistance.Set(CenterDistance.Value);
                }
            }
            // Runs whether or not model data was present, so an internal pair always leaves this
            // method with GearCutter manufacturing.
            if (Type == Type.Internal && GearManufacturingType != GearManufacturingType.GearCutter)
            {
                GearManufacturingType = GearManufacturingType.GearCutter;
            }
        }
    }
}
