/*
 * Builds the ISO operating-analysis tab groups for the pinion and the gear, and moves their values
 * between the controls, the stored tooth parameters and the computed gear data. The base group
 * adds three sections: material and quality, manufacturing accuracy, and strength geometry. Its
 * handlers forward value edits to IControlsData.TriggerInputChanged, and selection or lock changes
 * to UpdateAvailability. LoadData fills the controls from an IsoToothOperatingParameters record
 * and LoadDataFromControls writes them back field by field. LoadFromIntermediate takes defaults
 * from computed accuracy results, using ISO before DIN. The gear subclass adds a same-as-pinion
 * toggle that disables its other rows, and the pinion subclass adds shaft inputs.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
	internal class BaseOperationalIsoAnalysisGroup : BaseOperationalAnalysisTabGroup
	{
        /// <summary>
        /// Kept so the event handlers, which run after construction, can reach the shared controls
        /// data.
        /// </summary>
        private readonly IControlsData _controlsData;
        /// <summary>
        /// Decides whether LoadFromIntermediate reads the pinion or the gear half of each accuracy
        /// pair.
        /// </summary>
        private readonly ToothType _toothType;

        public IsoMaterialTypeSelectControl MaterialTypeSelectControl { get; private set; }

        public IsoStrengthTypeQualitySelectControl StrengthTypeQuality { get; private set; }

        public NumericInputControl YieldStrengthControl { get; private set; }

        public RoughnessListGroup FilletRoughnessSelectControl { get; private set; }

        public RoughnessListGroup FlankSurfaceRoughnessSelectControl { get; private set; }

        public NumericWithLabelGroup PitchError { get; private set; }

        public NumericWithLabelGroup ToothAngleError { get; private set; }

        public NumericWithLabelGroup ToothGradeAngleError { get; private set; }

        public NumericInputControl BaseThickness { get; private set; }

        /// <summary>
        /// Every control is created and added before any handler is attached, so building the group
        /// raises no change notifications. BaseThickness is the last row the base adds, so rows
        /// added by subclass constructors come after it.
        /// </summary>
        public BaseOperationalIsoAnalysisGroup(StandardValuesLoader loader, IControlsData controlsData, ToothType toothType)
        {
            _toothType = toothType;
            _controlsData = controlsData;

            #region группа данных Материала и Качества 

            MaterialTypeSelectControl = Add(new IsoMaterialTypeSelectControl());
            StrengthTypeQuality = Add(new IsoStrengthTypeQualitySelectControl());
            YieldStrengthControl = Add(new NumericInputControl
            {
                Label = Resources.IDS_YieldStressStrength,
                Unit = SelroLia.Model.Units.StandardUnits.Pressure.Megapascal,
            });

            #endregion

            #region Точность изготовления

            AddTitle(Resources.IDS_ManufacturingAccuracy);

            FlankSurfaceRoughnessSelectControl = Add(new RoughnessListGroup(controlsData, Resources.IDS_OperationalIsoAnalysis_RoughnessFlank));
            FilletRoughnessSelectControl = Add(new RoughnessListGroup(controlsData, Resources.IDS_OperationalIsoAnalysis_RoughnessFilletSurface));
            PitchError = Add(new NumericWithLabelGroup(Resources.IDS_PitchError));
            ToothAngleError = Add(new NumericWithLabelGroup(Resources.IDS_ToothAngleError));
            ToothGradeAngleError = Add(new NumericWithLabelGroup(Resources.IDS_ToothSixGradeAngleError));

            #endregion

            #region группа данных Параметры геометрии для расчета на прочность 

            AddTitle(Resources.IDS_GeomParamsDlg);
            BaseThickness = AddLockNumericControl(Resources.IDS_BaseThickness);

            #endregion

            MaterialTypeSelectControl.SelectedItemChanged += OnSelectedItemChanged;
            StrengthTypeQuality.SelectedItemChanged += OnSelectedItemChanged;
            YieldStrengthControl.ValueChanged += OnValueChanged;
            PitchError.NumericInput.ValueChanged += OnValueChanged;
            ToothAngleError.NumericInput.ValueChanged += OnValueChanged;
            ToothGradeAngleError.NumericInput.ValueChanged += OnValueChanged;
            // Locking or unlocking the thickness only changes availability; it does not count as
            // an input change.
            BaseThickness.LockedChanged += (o, e) => controlsData.UpdateAvailability();
        }

        private void OnValueChanged(object sender, ValueChangedEventArgs e)
        {
            _controlsData.TriggerInputChanged();
        }

        private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            _controlsData.UpdateAvailability();
        }

        /// <summary>
        /// The SuppressEvents scopes cover only the material, quality and yield-strength
        /// assignments. The roughness and error groups load after those scopes have closed. Each
        /// roughness group also gets its custom-selected flag, so it can show whether the value was
        /// typed in or picked from the list.
        /// </summary>
        protected void LoadData(IsoToothOperatingParameters tooth)
        {
            using (MaterialTypeSelectControl.SuppressEvents())
            using (StrengthTypeQuality.SuppressEvents())
            using (YieldStrengthControl.SuppressEvents())
            {
                MaterialTypeSelectControl.SelectedEnum = tooth.IsoMaterialsAbbreviation;
                StrengthTypeQuality.SelectedEnum = tooth.IsoStrengthTypeQuality;
                YieldStrengthControl.Set(tooth.YieldStrength);
            }

            FlankSurfaceRoughnessSelectControl.LoadData(tooth.FlankSurfaceRoughness, tooth.CustomFlankSurfaceRoughnessSelected);
            FilletRoughnessSelectControl.LoadData(tooth.FilletSurfaceRoughness, tooth.CustomFilletSurfaceRoughnessSelected);
            PitchError.LoadData(tooth.ParameterFpb);
            ToothAngleError.LoadData(tooth.ParameterFhBeta);
            ToothGradeAngleError.LoadData(tooth.ParameterFhBetaGrade);
        }

        /// <summary>
        /// Mirrors LoadData field for field. Each roughness group writes its value and its
        /// custom-selected flag back as a pair.
        /// </summary>
        internal void LoadDataFromControls(IsoToothOperatingParameters tooth)
        {
            tooth.IsoMaterialsAbbreviation = MaterialTypeSelectControl.SelectedEnum;
            tooth.IsoStrengthTypeQuality = StrengthTypeQuality.SelectedEnum;
            tooth.YieldStrength.SetValue(YieldStrengthControl);

            FilletRoughnessSelectControl.LoadDataFromControls(tooth.FilletSurfaceRoughness);
            tooth.CustomFilletSurfaceRoughnessSelected = FilletRoughnessSelectControl.CustomValueSelected;

            FlankSurfaceRoughnessSelectControl.LoadDataFromControls(tooth.FlankSurfaceRoughness);
            tooth.CustomFlankSurfaceRoughnessSelected = FlankSurfaceRoughnessSelectControl.CustomValueSelected;

            PitchError.LoadDataFromControls(tooth.ParameterFpb);
            ToothAngleError.LoadDataFromControls(tooth.ParameterFhBeta);
            ToothGradeAngleError.LoadDataFromControls(tooth.ParameterFhBetaGrade);
        }

        internal override void LoadFromIntermediate(GearData gearData)
        {
            // Any tooth type other than Pinion reads the Gear half. For example, a group built
            // with ToothType.Gear takes pair.Gear.Value.
            double GetValue(AccuracyDataPair pair) => _toothType != ToothType.Pinion ? pair.Gear.Value : pair.Pinion.Value;

            var accuracyResults = gearData.AccuracyAnalysisResults;

            var iso = accuracyResults.Iso;

            // ISO results take precedence, and the return keeps DIN from also being applied. The
            // grade row is relabelled to match the source: six-grade for ISO, five-grade for DIN.
            // If both are null, nothing changes and the label keeps its last value.
            if (iso != null)
            {
                PitchError.LoadFromIntermediate(GetValue(iso.ParameterFPB));

                ToothAngleError.LoadFromIntermediate(GetValue(iso.ParameterFHBeta));

                ToothGradeAngleError.LoadFromIntermediate(GetValue(iso.ParameterFHBeta6));
                ToothGradeAngleError.Label = Resources.IDS_ToothSixGradeAngleError;

                return;
            }

            var din = accuracyResults.Din;

            if (din != null)
            {
                PitchError.LoadFromIntermediate(GetValue(din.ParameterFpe));
                ToothAngleError.LoadFromIntermediate(GetValue(din.ParameterFHBeta));

                ToothGradeAngleError.LoadFromIntermediate(GetValue(din.ParameterFHBeta5));
                ToothGradeAngleError.Label = Resources.IDS_ToothFiveGradeAngleError;
            }
        }
    }

    internal class GearOperationalIsoAnalysisGroup : BaseOperationalIsoAnalysisGroup
    {
        public ToggleControl SameAsPinionControl { get; private set; }

        public GearOperationalIsoAnalysisGroup(StandardValuesLoader loader, IControlsData controlsData)
            : base(loader, controlsData, ToothType.Gear)
        {
            Label = Resources.IDS_GearLabel;

            // The toggle starts checked, but the constructor does not call UpdateLock. The other
            // rows keep their enabled state until LoadData runs or the check changes.
            SameAsPinionControl = new ToggleControl
            {
                Label = Resources.IDS_SameAsPinion,
                CheckState = CheckState.Checked,
            };
            SameAsPinionControl.CheckedChanged += OnCheckedChanged;
            // Added through Children directly instead of Add, so the toggle sits after all the
            // base rows.
            Children.Add(SameAsPinionControl);
        }

        private void OnCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            UpdateLock();
        }

        /// <summary>
        /// Only the Unchecked state enables the other rows. Checked and any other state disable
        /// every child except the toggle.
        /// </summary>
        private void UpdateLock()
        {
            var value = SameAsPinionControl.CheckState == CheckState.Unchecked;

            foreach (var child in Children)
            {
                if (child != SameAsPinionControl)
                    child.IsEnabled = value;
            }
        }

        /// <summary>
        /// With the flag set, the gear controls show the pinion's tooth data and the pinion's
        /// thickness instead of the gear's.
        /// </summary>
        internal void LoadData(IsoOperatingParameters parameters)
        {
            if (parameters.SameAsPinionGearParameters)
            {
                LoadData(parameters.Pinion);
                BaseThickness.Set(parameters.IsoLoadParameters.ThicknessSR.Pinion);
            }
            else
            {
                LoadData(parameters.Gear);
                BaseThickness.Set(parameters.IsoLoadParameters.ThicknessSR.Gear);
            }

            // UpdateLock is called explicitly after setting IsChecked, so the enabled state is
            // right even if setting the same value raises no event.
            SameAsPinionControl.IsChecked = parameters.SameAsPinionGearParameters;

            UpdateLock();
        }

        /// <summary>
        /// Always writes into the Gear record. With the toggle checked, the gear record therefore
        /// receives the pinion values that LoadData placed in the controls.
        /// </summary>
        internal void LoadDataFromControls(IsoOperatingParameters parameters)
        {
            LoadDataFromControls(parameters.Gear);
            parameters.IsoLoadParameters.ThicknessSR.Gear.SetValue(BaseThickness);
            // Only Checked counts as same-as-pinion; any other state stores false.
            var sameAsPinion = SameAsPinionControl.CheckState == CheckState.Checked;
            parameters.SameAsPinionGearParameters = sameAsPinion;
        }

        internal override void LoadFromIntermediate(GearData gearData)
        {
            base.LoadFromIntermediate(gearData);

            var parameters = gearData.IsoGeometricParametersForStrengthCal;

            // The default thickness follows the toggle, matching the source that LoadData used.
            if (SameAsPinionControl.CheckState == CheckState.Checked)
            {
                BaseThickness.SetDefault(parameters.ThicknessSRPinion);
            }
            else
            {
                BaseThickness.SetDefault(parameters.ThicknessSRGear);
            }
        }
    }

    internal class PinionOperationalIsoAnalysisGroup : BaseOperationalIsoAnalysisGroup
    {
        /// <summary>
        /// A separate copy of the controls data, because the base class keeps its own field
        /// private.
        /// </summary>
        private readonly IControlsData _controlsData;

        public GroupControl PinionShaftInput { get; private set; }
        public NumericInputControl ShaftDiameter { get; private set; }
        public NumericInputControl ShaftParameterL { get; private set; }
        public NumericInputControl ShaftParameterS { get; private set; }

        public PinionOperationalIsoAnalysisGroup(StandardValuesLoader loader, IControlsData controlsData)
            : base(loader, controlsData, ToothType.Pinion)
        {
            _controlsData = controlsData;

            Label = Resources.IDS_PinionLabel;

            // The shaft section is appended after the base's geometry section.
            AddTitle(Resources.IDS_PinionShaftParameters);

            ShaftDiameter = AddLockNumericControl(Resources.IDS_ShaftDiameter);
            ShaftParameterL = AddLockNumericControl(Resources.IDS_ShaftParameterL);
            ShaftParameterS = AddLockNumericControl(Resources.IDS_ShaftParameterS);

            ShaftDiameter.LockedChanged += OnLockedChanged;
            ShaftParameterL.LockedChanged += (o, e) => controlsData.UpdateAvailability();
            ShaftParameterS.LockedChanged += (o, e) => controlsData.UpdateAvailability();
        }

        private void OnLockedChanged(object sender, LockedChangedEventArgs e)
        {
            _controlsData.UpdateAvailability();
        }

        /// <summary>
        /// Unlike the gear group, this always reads the Pinion side of every parameter set.
        /// </summary>
        internal void LoadData(IsoOperatingParameters parameters)
        {
            LoadData(parameters.Pinion);

            BaseThickness.Set(parameters.IsoLoadParameters.ThicknessSR.Pinion);
            ShaftDiameter.Set(parameters.IsoLoadParameters.ShaftDiameter.Pinion);
            ShaftParameterL.Set(parameters.IsoLoadParameters.ShaftLength.Pinion);
            ShaftParameterS.Set(parameters.IsoLoadParameters.ShaftOffset.Pinion);
        }

        /// <summary>
        /// The base fills the accuracy rows first, then the thickness and shaft defaults come from
        /// the strength geometry parameters.
        /// </summary>
        internal override void LoadFromIntermediate(GearData gearData)
        {
            base.LoadFromIntermediate(gearData);

            var parameters = gearData.IsoGeometricParametersForStrengthCal;

            BaseThickness.SetDefault(parameters.ThicknessSRPinion);

            var shaft = parameters.IsoShaftParameters;

            ShaftDiameter.SetDefault(shaft.DiameterDsh);
            ShaftParameterL.SetDefault(shaft.LengthL);
            ShaftParameterS.SetDefault(shaft.OffsetS);
        }

        internal override void UpdateAvailability()
        {
            base.UpdateAvailability();
        }

        /// <summary>
        /// Writes the tooth data, then the thickness and the three shaft values into the Pinion
        /// side of the load parameters.
        /// </summary>
        internal void LoadDataFromControls(IsoOperatingParameters parameters)
        {
            LoadDataFromControls(parameters.Pinion);

            var loadParameters = parameters.IsoLoadParameters;

            loadParameters.ThicknessSR.Pinion.SetValue(BaseThickness);
            loadParameters.ShaftDiameter.Pinion.SetValue(ShaftDiameter);
            loadParameters.ShaftLength.Pinion.SetValue(ShaftParameterL);
            loadParameters.ShaftOffset.Pinion.SetValue(ShaftParameterS);
        }
    }
}
