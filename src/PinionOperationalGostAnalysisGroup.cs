/*
 * Provides the per-tooth GOST operating inputs for one gear member: surface hardening, surface and
 * body hardness, roughness, blank manufacturing, load type, torque, coefficient Yn, pitch
 * tolerance and yield strength. LoadData(StandardizedOperatingToothParameters) fills the controls
 * with events suppressed and then refreshes visibility. LoadDataFromControls reads them back. The
 * hardening toggle and the load-type selector drive which optional controls are visible. The tooth
 * type passed in decides whether calculated results are read from the pinion or the gear side.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin
{
    internal class PinionOperationalGostAnalysisGroup : BaseOperationalAnalysisTabGroup
    {
        public ToggleControl HardeningEnabledControl { get; private set; }

        public SelectControl HardeningTypeSelectControl { get; private set; }

        public ManufacturingSelectControl ManufacturingControl { get; private set; }

        public SelectControl GostLoadSelectControl { get; private set; }

        public NumericInputControl SecondObjectTorqueControl { get; private set; }

        public NumericInputControl CoefficientYnControl { get; private set; }

        public HardnessGroup HardnessGroup { get; private set; }

        public HardnessGroup BodyHardnessGroup { get; private set; }

        public RoughnessSelectControl RoughnessSelectControl { get; private set; }

        public NumericWithLabelGroup ToothPitchLimitToleranceControl { get; private set; }

        public NumericInputControl YieldStrengthControl { get; private set; }

        /// <summary>
        /// These four items are the selector's only choices. The load and save code compares
        /// against these instances to map them to TypeOfSurfaceHardening values.
        /// </summary>
        private SelectControlItem SurfaceHardeningTypeItem;
        private SelectControlItem CementationHardeningTypeItem;
        private SelectControlItem NitroCementationHardeningTypeItem;
        private SelectControlItem NitrationHardeningTypeItem;

        /// <summary>
        /// These two items stand for one-sided and two-sided load, and are compared by reference in
        /// the same way.
        /// </summary>
        private SelectControlItem _onesidedItem;
        private SelectControlItem _twosidedItem;

        /// <summary>
        /// Tells LoadFromIntermediate which side of each result pair to read.
        /// </summary>
        private readonly ToothType _toothType;

        public PinionOperationalGostAnalysisGroup(StandardValuesLoader loader, ToothType type)
        {
            _toothType = type;

            Label = Resources.IDS_PinionLabel;

            HardeningEnabledControl = new ToggleControl { Label = Resources.IDS_SurfaceHardening };
            Children.Add(HardeningEnabledControl);

            // Starts hidden. Its visibility is later set by UpdateHardeningTypeVisibility.
            HardeningTypeSelectControl = new SelectControl { Label = Resources.IDS_SurfaceHardeningType, IsVisible = false };

            SurfaceHardeningTypeItem = new SelectControlItem { Text = Resources.IDS_SurfaceHardeningTypeSurface };
            HardeningTypeSelectControl.Items.Add(SurfaceHardeningTypeItem);
            CementationHardeningTypeItem = new SelectControlItem { Text = Resources.IDS_SurfaceHardeningTypeCementation };
            HardeningTypeSelectControl.Items.Add(CementationHardeningTypeItem);
            NitroCementationHardeningTypeItem = new SelectControlItem { Text = Resources.IDS_SurfaceHardeningTypeNitroCementation };
            HardeningTypeSelectControl.Items.Add(NitroCementationHardeningTypeItem);
            NitrationHardeningTypeItem = new SelectControlItem { Text = Resources.IDS_SurfaceHardeningTypeNitration };
            HardeningTypeSelectControl.Items.Add(NitrationHardeningTypeItem);

            // Preselects the first type so an item is selected before any data is loaded.
            HardeningTypeSelectControl.SelectedItem = SurfaceHardeningTypeItem;
            
            Children.Add(HardeningTypeSelectControl);

            AddTitle(Resources.IDS_Hardness);

            HardnessGroup = new HardnessGroup { Label = Resources.IDS_SurfaceHardness };
            Children.Add(HardnessGroup);

            BodyHardnessGroup = new HardnessGroup { Label = Resources.IDS_BodyHardness };
            Children.Add(BodyHardnessGroup);

            RoughnessSelectControl = new RoughnessSelectControl(loader);

            Children.Add(AddUnitsGroup(RoughnessSelectControl, Resources.IDS_Roughness, Resources.IDS_RoughnessLabel));

            AddSeparator();

            ManufacturingControl = new ManufacturingSelectControl();
            Children.Add(ManufacturingControl);

            GostLoadSelectControl = new SelectControl { Label = Resources.IDS_LoadType };

            _onesidedItem = new SelectControlItem { Text = Resources.IDS_LoadTypeOnesided };
            GostLoadSelectControl.Items.Add(_onesidedItem);

            _twosidedItem = new SelectControlItem { Text = Resources.IDS_LoadTypeTwosided };
            GostLoadSelectControl.Items.Add(_twosidedItem);

            // Defaults to one-sided load, which keeps the torque and Yn inputs hidden until
            // UpdateAvailability runs.
            GostLoadSelectControl.SelectedItem = _onesidedItem;

            Children.Add(GostLoadSelectControl);

            SecondObjectTorqueControl = new NumericInputControl { Label = Resources.IDS_OtherGearingTorque, Unit = StandardUnits.Torque.NewtonMeter };
            Children.Add(SecondObjectTorqueControl);

            CoefficientYnControl = new NumericInputControl { Label = Resources.IDS_CoefficientYn_Label, HintText = Resources.IDS_CoefficientYn_ };
            Children.Add(CoefficientYnControl);

            ToothPitchLimitToleranceControl = this.Add<NumericWithLabelGroup>(new NumericWithLabelGroup(Resources.IDS_ToothPitchLimitTolerance, Resources.IDS_MicrometerSymbol));

            // Unlike the other numeric inputs, this one has a lock configured, starting unchecked.
            YieldStrengthControl = new NumericInputControl
            {
                Unit = StandardUnits.Pressure.Megapascal,
                HintText = Resources.IDS_YieldStrength,
                Label = Resources.IDS_YieldStrengthLabel,
                LockBehavior = ControlLockBehavior.Teachable,
                LockState = CheckState.Unchecked,
                LockMode = ToolVisibility.All
            };
            Children.Add(YieldStrengthControl);

            // Handlers are attached last so that building and presetting the controls above raises
            // nothing.
            HardeningEnabledControl.CheckedChanged += OnToggleChecked;
            GostLoadSelectControl.SelectedItemChanged += OnGostLoadSelectedItemChanged;
        }

        /// <summary>
        /// Shows the other-gearing torque and coefficient Yn only for two-sided load. For example,
        /// selecting the two-sided item makes both visible, and any other selection hides them.
        /// </summary>
        internal override void UpdateAvailability()
        {
            using (SecondObjectTorqueControl.SuppressEvents())
            using (CoefficientYnControl.SuppressEvents())
            {
                if (GostLoadSelectControl.SelectedItem == _twosidedItem)
                {
                    SecondObjectTorqueControl.IsVisible = true;
                    CoefficientYnControl.IsVisible = true;
                }
                else
                {
                    SecondObjectTorqueControl.IsVisible = false;
                    CoefficientYnControl.IsVisible = false;
                }
            }
        }

        private void OnToggleChecked(object sender, CheckedChangedEventArgs e)
        {
            UpdateHardeningTypeVisibility(e.Arg);

            // Marks the toggle event as handled once visibility has been updated here.
            e.Handled = true;
        }

        protected void OnGostLoadSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e) => UpdateAvailability();

        /// <summary>
        /// The type selector is visible when the toggle is unchecked. This matches the mapping in
        /// LoadData, where unchecked stands for SurfaceMaterialСharacteristic.SurfaceHardening.
        /// </summary>
        private void UpdateHardeningTypeVisibility(CheckState state)
        {
            HardeningTypeSelectControl.IsVisible = state == CheckState.Unchecked;
        }

        internal void LoadData(StandardizedOperatingToothParameters tooth)
        {
            HardnessGroup.LoadData(tooth.SurfaceHardness, tooth.SurfaceHardnessType);
            BodyHardnessGroup.LoadData(tooth.BodyHardness, tooth.BodyHardnessType);

            RoughnessSelectControl.LoadData(tooth.Roughness);

            using (HardeningEnabledControl.SuppressEvents())
            {
                // The stored state maps inversely onto the toggle. SurfaceHardening becomes
                // Unchecked, and any other value becomes Checked.
                if (tooth.SurfaceHardeningEnabled == SurfaceMaterialСharacteristic.SurfaceHardening)
                {
                    HardeningEnabledControl.CheckState = CheckState.Unchecked;
                }
                else
                {
                    HardeningEnabledControl.CheckState = CheckState.Checked;
                }
            }

            using (HardeningTypeSelectControl.SuppressEvents())
            {
                // The toggle's handler was suppressed above, so visibility is set here directly.
                UpdateHardeningTypeVisibility(HardeningEnabledControl.CheckState);

                // No default branch exists, so a value outside the four cases leaves the current
                // selection unchanged.
                switch (tooth.SurfaceHardeningType)
                {
                    case TypeOfSurfaceHardening.Harding:
                        HardeningTypeSelectControl.SelectedItem = SurfaceHardeningTypeItem;
                        break;
                    case TypeOfSurfaceHardening.Cementation:
                        HardeningTypeSelectControl.SelectedItem = CementationHardeningTypeItem;
                        break;
                    case TypeOfSurfaceHardening.NitroCementation:
                        HardeningTypeSelectControl.SelectedItem = NitroCementationHardeningTypeItem;
                        break;
                    case TypeOfSurfaceHardening.Nitration:
                        HardeningTypeSelectControl.SelectedItem = NitrationHardeningTypeItem;
                        break;
                }
            }

            using (ManufacturingControl.SuppressEvents())
            {
                ManufacturingControl.SelectedEnum = tooth.TypeBlankManufacturing;
            }

            using (GostLoadSelectControl.SuppressEvents())
            {
                // An unmatched load type also leaves the current selection in place.
                switch (tooth.GostLoadType)
                {
                    case TypeGostLoadOnObject.Onesided:
                        GostLoadSelectControl.SelectedItem = _onesidedItem;
                        break;
                    case TypeGostLoadOnObject.Twosided:
                        GostLoadSelectControl.SelectedItem = _twosidedItem;
                        break;
                }
            }

            using (SecondObjectTorqueControl.SuppressEvents())
            using (CoefficientYnControl.SuppressEvents())
            using (YieldStrengthControl.SuppressEvents())
            {
                SecondObjectTorqueControl.Set(tooth.OtherGearingTorque);
                CoefficientYnControl.Set(tooth.CoefficientYn);
                YieldStrengthControl.Set(tooth.YieldStrength);
            }

            ToothPitchLimitToleranceControl.LoadData(tooth.ParameterFpb);

            // The load-type handler was suppressed while loading, so visibility of torque and Yn
            // is recomputed once here.
            UpdateAvailability();
        }

        internal void LoadDataFromControls(StandardizedOperatingToothParameters tooth)
        {
            tooth.SurfaceHardness.SetValue(HardnessGroup.NumericControl);
            tooth.SurfaceHardnessType = HardnessGroup.GetSelectedUnits();
            tooth.BodyHardness.SetValue(BodyHardnessGroup.NumericControl);
            tooth.BodyHardnessType = BodyHardnessGroup.GetSelectedUnits();

            tooth.Roughness = RoughnessSelectControl.GetRoughness();

            // This mirrors LoadData. Unchecked is saved as SurfaceHardening, and Checked as
            // WithoutHardening.
            if (HardeningEnabledControl.CheckState == CheckState.Unchecked)
            {
                tooth.SurfaceHardeningEnabled = SurfaceMaterialСharacteristic.SurfaceHardening;
            }
            else
            {
                tooth.SurfaceHardeningEnabled = SurfaceMaterialСharacteristic.WithoutHardening;
            }

            // The hardening type is saved even while its selector is hidden. If no item is
            // selected, the stored type is left unchanged.
            if (HardeningTypeSelectControl.SelectedItem == SurfaceHardeningTypeItem)
            {
                tooth.SurfaceHardeningType = TypeOfSurfaceHardening.Harding;
            }
            else if (HardeningTypeSelectControl.SelectedItem == CementationHardeningTypeItem)
            {
                tooth.SurfaceHardeningType = TypeOfSurfaceHardening.Cementation;
            }
            else if (HardeningTypeSelectControl.SelectedItem == NitroCementationHardeningTypeItem)
            {
                tooth.SurfaceHardeningType = TypeOfSurfaceHardening.NitroCementation;
            }
            else if (HardeningTypeSelectControl.SelectedItem == NitrationHardeningTypeItem)
            {
                tooth.SurfaceHardeningType = TypeOfSurfaceHardening.Nitration;
            }

            tooth.TypeBlankManufacturing = ManufacturingControl.SelectedEnum;

            // With neither item selected, GostLoadType keeps its previous value.
            if (GostLoadSelectControl.SelectedItem == _onesidedItem)
            {
                tooth.GostLoadType = TypeGostLoadOnObject.Onesided;
            }
            else if (GostLoadSelectControl.SelectedItem == _twosidedItem)
            {
                tooth.GostLoadType = TypeGostLoadOnObject.Twosided;
            }

            // Torque and Yn are saved even when hidden for one-sided load.
            tooth.OtherGearingTorque.SetValue(SecondObjectTorqueControl);
            ToothPitchLimitToleranceControl.LoadDataFromControls(tooth.ParameterFpb);

            tooth.CoefficientYn.SetValue(CoefficientYnControl);

            tooth.YieldStrength.SetValue(YieldStrengthControl);
        }

        internal override void LoadFromIntermediate(GearData gearData)
        {
            GostStandardizedAccuracyAnalysisData gostAccuracy = gearData.AccuracyAnalysisResults.Gost;

            // Without GOST results, the pitch tolerance control is left as it is.
            if (gostAccuracy != null)
            {
                ToothPitchLimitToleranceControl.LoadFromIntermediate(
                    GetValue(gostAccuracy.Gost1643SmoothOperationsNorm.Parameter_fpb));
            }

            // Picks the side that matches this panel. For example, a group built with
            // ToothType.Gear reads pair.Gear.Value.
            double GetValue(AccuracyDataPair pair) =>
                _toothType == ToothType.Pinion ? pair.Pinion.Value : pair.Gear.Value;
        }
    }
}
