/*
 * Provides tolerance inputs for pinion and gear, plus two single center-distance limits, backed by
 * DialogData.DinIsoToleranceParameters. LoadFromData fills defaults and range validity from the
 * gear's intermediate results, LoadData loads the values kept in the dialog data, and
 * SaveToDialogData writes the editable ones back. The private Load and SetDefault helpers write
 * inside a SuppressEvents scope. OnInputChanged is forwarded to IControlsData.TriggerInputChanged.
 * UpdateAvailability decides which rows are shown from UseDinIso21771, UseDinIso21773 and the edit
 * mode.
 */
using System;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model;
using SelroLia.Model.Units;
using static SelroLia.Gears.Plugin.Constants;

namespace SelroLia.Gears.Plugin
{
    internal class DinIsoToleranceControls : BaseResultsTable
    {
        public NumericControlPair ToothThicknessSbnMax { get; private set; }
        public NumericControlPair ToothThicknessSbnMin { get; private set; }

        public NumericWithStaticText CentralDistanceMax { get; private set; }
        public NumericWithStaticText CentralDistanceMin { get; private set; }
        public NumericControlPair MeasuredDiameterDy { get; private set; }
        public NumericControlPair MeasuredChordSyMax { get; private set; }
        public NumericControlPair MeasuredChordSyMin { get; private set; }

        public NumericControlPair DiameterDaMax { get; private set; }
        public NumericControlPair DiameterDaMin { get; private set; }

        /// <summary>
        /// Both flags are read only by UpdateAvailability, so they must be set before it is called
        /// for a change to show.
        /// </summary>
        public bool UseDinIso21771 { get; set; }
        public bool UseDinIso21773 { get; set; }

        public DinIsoToleranceControls(IControlsData controlsData)
        {
            ToothThicknessSbnMax = AddPair(GeometricalAnalysis.SbnMax, false, false);
            ToothThicknessSbnMin = AddPair(GeometricalAnalysis.SbnMin, false, false);

            CentralDistanceMax = AddNumericWithStaticText(GeometricalAnalysis.CentralDistanceMax, false, false, ColumnPosition.BothColumns);
            CentralDistanceMin = AddNumericWithStaticText(GeometricalAnalysis.CentralDistanceMin, false, false, ColumnPosition.BothColumns);

            AddSeparator();

            MeasuredDiameterDy = AddPair(GeometricalAnalysis.DiameterDy, false, false);
            // The two measured chord rows differ from the other pairs in their first flag (true).
            // They are filled only from calculated values in LoadFromData; neither LoadData nor
            // SaveToDialogData touches them.
            MeasuredChordSyMax = AddPair(GeometricalAnalysis.MeasuredChordSyMax, true, false);
            MeasuredChordSyMin = AddPair(GeometricalAnalysis.MeasuredChordSyMin, true, false);

            DiameterDaMax = AddPair(GeometricalAnalysis.DiameterDaMax, false, false);
            DiameterDaMin = AddPair(GeometricalAnalysis.DiameterDaMin, false, false);

            // Passes null rather than the sender or args, so the listener receives no detail about
            // the change.
            OnInputChanged += (sender, args) => controlsData.TriggerInputChanged(null);
        }

        internal void LoadData(DialogData dialogData)
        {
            // Calls the base implementation explicitly, not this class's LoadFromData override,
            // and passes null for the gear data. The override dereferences gearData and would fail
            // on null.
            base.LoadFromData(dialogData, null);

            Load( ToothThicknessSbnMax, dialogData.DinIsoToleranceParameters.ToothThicknessSbnMax);
            Load( ToothThicknessSbnMin, dialogData.DinIsoToleranceParameters.ToothThicknessSbnMin);

            Load(CentralDistanceMax.NumericControl, dialogData.DinIsoToleranceParameters.CentralDistanceMax);
            Load(CentralDistanceMin.NumericControl, dialogData.DinIsoToleranceParameters.CentralDistanceMin);

            Load(MeasuredDiameterDy, dialogData.DinIsoToleranceParameters.MeasuredDiameterDy);

            Load(DiameterDaMax, dialogData.DinIsoToleranceParameters.DiameterDaMax);
            Load(DiameterDaMin, dialogData.DinIsoToleranceParameters.DiameterDaMin);
        }

        /// <summary>
        /// Splits a pinion/gear pair into two single-control loads.
        /// </summary>
        private void Load( NumericControlPair pair, DoubleDefaultUnitPair values)
        {
            Load(pair.Pinion, values.Pinion);
            Load(pair.Gear, values.Gear);
        }

        private void Load( NumericInputControl control, DoubleDefaultUnitParameter parameter)
        {
            // The value is set while the control's events are suppressed, and the scope ends with
            // the using block. The false argument is passed on to Set unchanged.
            using (control.SuppressEvents())
            {
                control.Set(parameter, false);
            }
        }

        internal override void LoadFromData(DialogData dialogData, GearData gearData)
        {
            // Defaults come from the user-input deviation parameters in the intermediate results,
            // while the measured chord rows take values from the first backlash calculation.
            // gearData and its IntermediateParameters must not be null.
            var userParameters      = gearData.IntermediateParameters.IsoDeviationsParametersUserInput;
            var isoCalcBacklash     = gearData.IntermediateParameters.IsoFirstCalculationBacklash;

            SetDefault( ToothThicknessSbnMax, userParameters.ToothThicknessSbnMax, StandardUnits.Length.Millimeter);
            SetDefault( ToothThicknessSbnMin, userParameters.ToothThicknessSbnMin, StandardUnits.Length.Millimeter);

            SetDefault( CentralDistanceMax.NumericControl, userParameters.CentralDistanceMax, StandardUnits.Length.Millimeter);
            SetDefault( CentralDistanceMin.NumericControl, userParameters.CentralDistanceMin, StandardUnits.Length.Millimeter);

            SetDefault( MeasuredDiameterDy, userParameters.MeasuredDiameterDy, StandardUnits.Length.Millimeter);
            // Uses Set instead of SetDefault, so these rows receive a value rather than a default
            // and get no range check.
            Set(        MeasuredChordSyMax, isoCalcBacklash.ToothThicknessSynMax, StandardUnits.Length.Millimeter);
            Set(        MeasuredChordSyMin, isoCalcBacklash.ToothThicknessSynMin, StandardUnits.Length.Millimeter);

            SetDefault( DiameterDaMax, userParameters.DiameterDaMax, StandardUnits.Length.Millimeter);
            SetDefault( DiameterDaMin, userParameters.DiameterDaMin, StandardUnits.Length.Millimeter);
        }

        /// <summary>
        /// A standardized pair is split into pinion and gear. Each standardized parameter then sets
        /// its value as the default and marks the control valid or not with IsInRange.
        /// </summary>
        private void SetDefault( NumericControlPair pair, GearingStandardizedParameter parameter, Unit unit)
        {
            SetDefault(pair.Pinion, parameter.Pinion, unit);
            SetDefault(pair.Gear, parameter.Gear, unit);
        }

        private void SetDefault( NumericInputControl control, StandardizedParameter parameter, Unit unit)
        {
            SetDefault(control, parameter.Value, unit);
            // Validity is written in its own suppressed scope after the default. An out-of-range
            // standardized value therefore still appears in the control, with IsValid set to
            // false.
            using (control.SuppressEvents())
             control.IsValid = parameter.IsInRange();
        }

        /// <summary>
        /// Defaults are rounded to three decimals before display, e.g. 1.23456 mm becomes 1.235 mm;
        /// the source parameter keeps its full value.
        /// </summary>
        private void SetDefault( NumericInputControl control, double defaultValue, Unit defUnits)
        {
            using (control.SuppressEvents())
                control.SetDefaultValue(Math.Round(defaultValue, 3), defUnits);
        }

        /// <summary>
        /// Same split as above for plain DoublePair values, without any range check.
        /// </summary>
        private void SetDefault( NumericControlPair controls, DoublePair pair, Unit defaultUnit )
        {
            SetDefault(controls.Pinion, pair.Pinion, defaultUnit);
            SetDefault(controls.Gear, pair.Gear, defaultUnit);
        }

        /// <summary>
        /// Writes back exactly the rows that LoadData reads. The measured chord rows are left out
        /// because their values are calculated.
        /// </summary>
        internal override void SaveToDialogData(DialogData dialogData)
        {
            UpdateParameter(ToothThicknessSbnMax, dialogData.DinIsoToleranceParameters.ToothThicknessSbnMax);
            UpdateParameter(ToothThicknessSbnMin, dialogData.DinIsoToleranceParameters.ToothThicknessSbnMin);

            UpdateParameter(CentralDistanceMax.NumericControl, dialogData.DinIsoToleranceParameters.CentralDistanceMax);
            UpdateParameter(CentralDistanceMin.NumericControl, dialogData.DinIsoToleranceParameters.CentralDistanceMin);

            UpdateParameter(MeasuredDiameterDy, dialogData.DinIsoToleranceParameters.MeasuredDiameterDy);

            UpdateParameter(DiameterDaMax, dialogData.DinIsoToleranceParameters.DiameterDaMax);
            UpdateParameter(DiameterDaMin, dialogData.DinIsoToleranceParameters.DiameterDaMin);
        }

        /// <summary>
        /// When UseDinIso21771 is false, the whole grid is hidden and nothing else changes.
        /// </summary>
        internal override void UpdateAvailability()
        {
            CoeffGrid.IsVisible = UseDinIso21771;
            if (!UseDinIso21771)
                return;

            // With UseDinIso21773 also set, every grid child is hidden and only the measured
            // diameter row is shown again, still refined by mode and build type. Header labels
            // appear only in Full mode.
            if (UseDinIso21773)
            {
                foreach (BaseControl control in CoeffGrid.Children)
                    control.IsVisible = false;

                HeaderLabelsVisible = _mode == GearEditMode.Full;
                MeasuredDiameterDy.IsVisible = true;
                MeasuredDiameterDy.UpdateVisibility(_mode, _buildType);
                return;
            }

            // Otherwise all children are shown first, then each pair applies its mode and
            // build-type rules, which can hide it again. The two center-distance limits are shown
            // only in Full mode.
            foreach (BaseControl control in CoeffGrid.Children)
                control.IsVisible = true;

            foreach (ITableRowElement pair in _pairs)
                pair.UpdateVisibility(_mode, _buildType);

            bool visible = _mode == GearEditMode.Full;
            CentralDistanceMax.IsVisible = visible;
            CentralDistanceMin.IsVisible = visible;
        }
    }
}
