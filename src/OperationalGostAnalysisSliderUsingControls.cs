/*
 * Builds the GOST operating-analysis dialog page with pinion, gear and meshing tabs, and a meshing
 * group with deviation rows, maximum torque and load-step count. The page hands each operation
 * (loading dialog data, writing it back, applying computed results, refreshing availability) to
 * the three tab groups in the same pinion, gear, meshing order. The meshing group tracks whether
 * the maximum torque is the user's own value through the lock state of its torque control.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin
{
    internal class OperationalGostAnalysisControls : BaseOperationalAnalysisControls
    {

        public PinionOperationalGostAnalysisGroup Pinion { get; private set; }
        public GearOperationalGostAnalysisGroup Gear { get; private set; }
        public GearingOperationalGostAnalysisGroup Gearing { get; private set; }


        public OperationalGostAnalysisControls(StandardValuesLoader loader, IControlsData controlsData)
            : base(loader, controlsData)
        {
            // Each group is placed into a tab created by the base class and kept in a property for
            // later delegation. Only the meshing group receives the controls data.
            pinionTab.Control = Pinion = new PinionOperationalGostAnalysisGroup(_standardValuesLoader, ToothType.Pinion);
            gearTab.Control = Gear = new GearOperationalGostAnalysisGroup(_standardValuesLoader);
            gearingTab.Control = Gearing = new GearingOperationalGostAnalysisGroup(_standardValuesLoader, controlsData);

            // Buttons are added after the tabs have been filled.
            AddButtons();

            Gear.SameAsPinionControl.Checked += OnGearOperatingGroupChecked;
        }

        /// <summary>
        /// The gear group receives the whole GOST set because it may need pinion values. The
        /// meshing group receives the whole DialogData because it can fall back to the general
        /// operating torque.
        /// </summary>
        public void LoadData(DialogData data)
        {
            var gostParameters = data.OperatingCharacteristics.StandardizedOperatingParameters.Gost;

            Pinion.LoadData(gostParameters.Pinion);
            Gear.LoadData(gostParameters);
            Gearing.LoadData(data);
        }

        public void LoadDialogDataFromControls(DialogData data)
        {
            var gostOperatingParameters = data.OperatingCharacteristics.StandardizedOperatingParameters.Gost;

            Pinion.LoadDataFromControls(gostOperatingParameters.Pinion);
            Gear.LoadDataFromControls(gostOperatingParameters);
            Gearing.LoadDataFromControls(gostOperatingParameters);
        }

        internal void LoadFromIntermediate(GearData gearData)
        {
            Pinion.LoadFromIntermediate(gearData);
            Gear.LoadFromIntermediate(gearData);
            Gearing.LoadFromIntermediate(gearData);
        }

        internal override void UpdateAvailability()
        {
            Pinion.UpdateAvailability();
            Gear.UpdateAvailability();
            Gearing.UpdateAvailability();
        }
    }

    internal class GearingOperationalGostAnalysisGroup : BaseOperationalAnalysisTabGroup
    {
        private readonly StandardValuesLoader _standardValuesLoader;

        public NumericWithLabelGroup ContactLineBearingSkewControl { get; private set; }
        public NumericWithLabelGroup ToothDirectionMarginControl { get; private set; }
        public NumericInputControl MaxTorqueControl { get; private set; }
        public NumericInputControl LoadStepNumberControl { get; private set; }

        public GearingOperationalGostAnalysisGroup(StandardValuesLoader loader, IControlsData controlsData)
        {
            _standardValuesLoader = loader;

            Label = Resources.IDS_Meshing;

            ContactLineBearingSkewControl = Add(new NumericWithLabelGroup(
                Resources.IDS_ContactLineBearingSkewLabel,
                Resources.IDS_ContactLineBearingSkew));

            ToothDirectionMarginControl = Add(new NumericWithLabelGroup(
                Resources.IDS_ToothDirectionMarginLabel,
                Resources.IDS_ToothDirectionMargin));

            // The independent lock starts unchecked. While unchecked, the torque follows computed
            // results; once checked, it holds a user value.
            MaxTorqueControl = Add(new NumericInputControl
            {
                Unit = StandardUnits.Torque.NewtonMeter,
                Label = Resources.IDS_MaxTorque,
                LockBehavior = ControlLockBehavior.IndependentLock,
                LockState = CheckState.Unchecked,
                LockMode = ToolVisibility.Visible,
            });

            // Whole numbers only, and no lock is shown, so the value is always taken as entered.
            LoadStepNumberControl = Add(new NumericInputControl
            {
                IsIntegral = true,
                Unit = StandardUnits.Time.Hour,
                Label = Resources.IDS_LoadStepNumber,
                LockMode = ToolVisibility.Hidden,
            });

            // Only unlocking reports an input change; locking does not.
            MaxTorqueControl.Unlocked += (o, args) => controlsData.TriggerInputChanged();
        }

        internal void LoadData(DialogData data)
        {
            var gostOperatingParameters = data.OperatingCharacteristics.StandardizedOperatingParameters.Gost;

            ContactLineBearingSkewControl.LoadData(gostOperatingParameters.LineContactBearingSkew);
            ToothDirectionMarginControl.LoadData(gostOperatingParameters.ToothDirectionOffset);

            using (MaxTorqueControl.SuppressEvents())
            using (LoadStepNumberControl.SuppressEvents())
            {
                // A stored maximum torque is shown locked. Otherwise the general operating torque
                // is displayed, and the lock state is left as it was.
                if (gostOperatingParameters.MaxTorqueUnits.UseValue)
                {
                    MaxTorqueControl.LockState = CheckState.Checked;
                    MaxTorqueControl.Set((DoubleUnitParameter)gostOperatingParameters.MaxTorqueUnits);
                }
                else
                {
                    MaxTorqueControl.Set(data.OperatingCharacteristics.Torque);
                }

                LoadStepNumberControl.Set(gostOperatingParameters.LoadStepNumber);
            }
        }

        /// <summary>
        /// The maximum torque is written back whatever the lock state is.
        /// </summary>
        internal void LoadDataFromControls(GostOperatingParameters standardOperatingParams)
        {
            standardOperatingParams.LoadStepNumber.SetValue(LoadStepNumberControl);
            ContactLineBearingSkewControl.LoadDataFromControls(standardOperatingParams.LineContactBearingSkew);
            ToothDirectionMarginControl.LoadDataFromControls(standardOperatingParams.ToothDirectionOffset);
            standardOperatingParams.MaxTorqueUnits.SetValue(MaxTorqueControl);
        }

        internal override void LoadFromIntermediate(GearData gearData)
        {
            var accuracyResults = gearData.AccuracyAnalysisResults;

            var gost = accuracyResults.Gost;

            // Without GOST accuracy results the two deviation rows keep their current values.
            if (gost != null)
            {
                ContactLineBearingSkewControl.LoadFromIntermediate(gost.Gost1643ContactsNorm.ParameterFk.Value);
                ToothDirectionMarginControl.LoadFromIntermediate(gost.Gost1643ContactsNorm.ParameterFbeta.Value);
            }

            // The torque is only refreshed when power characteristics exist and the control is
            // unlocked.
            if (gearData.PowerCharacteristics != null)
            {
                LoadIfUnchecked(MaxTorqueControl, gearData.PowerCharacteristics.Torque);
            }
        }

        /// <summary>
        /// A locked control keeps the user's value. An unlocked one takes the computed value, for
        /// example a computed 250 N·m replaces the shown torque, and its Variable is cleared.
        /// Events are suppressed while this happens.
        /// </summary>
        private void LoadIfUnchecked(NumericInputControl control, double value)
        {
            using (control.SuppressEvents())
            {
                if (control.LockState == CheckState.Unchecked)
                {
                    control.Value = value;
                    control.Variable = null;
                }
            }
        }
    }
}
