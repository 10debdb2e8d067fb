/*
 * Builds the meshing tab of the ISO operational analysis dialog and moves its values to and from
 * the model. The constructor adds the controls in display order and subscribes them to two
 * handlers: selection changes ask the shared controls data to update availability, and numeric
 * edits only signal that input changed. UpdateAvailability uses the arrangement figure to decide
 * whether the torque position selector is shown. LoadData pushes IsoOperatingParameters.Gearing
 * into the controls and LoadDataFromControls writes the same fields back, so the two must stay in
 * step when a field is added.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin
{
    class GearingOperationalIsoAnalysisGroup : BaseOperationalAnalysisTabGroup
    {
        private readonly StandardValuesLoader _standardValuesLoader;
        /// <summary>
        /// Shared coordinator for the whole dialog; both event handlers forward to it, and the same
        /// instance is given to the pinion and gear groups too.
        /// </summary>
        private readonly IControlsData _controlsData;

        public ArrangementFigureSelectControl ArrangementFigureSelectControl { get; private set; }
        public ContactPatternPositionVariantsSelectControl ContactPatternPositionVariants { get; private set; }
        public TorquePositionVariantsSelectControl TorquePositionVariantsSelectControl { get; private set; }
        public NumericInputControl LoadStepNumberControl { get; private set; }
        public ISOLubricantViscosityClassSelectControl ISOLubricantViscosityClassSelectControl { get; private set; }
        public NumericInputControl ContactStressSafetyFactor { get; private set; }
        public NumericInputControl BendingStressSafetyFactor { get; private set; }


        /// <summary>
        /// Each control is created, added to the group and kept in a property in one step, so the
        /// order of these calls is the order on screen.
        /// </summary>
        public GearingOperationalIsoAnalysisGroup(StandardValuesLoader loader, IControlsData controlsData)
        {
            _standardValuesLoader = loader;
            _controlsData = controlsData;

            Label = Resources.IDS_Meshing;

            ArrangementFigureSelectControl = this.Add(new ArrangementFigureSelectControl());
            ArrangementFigureSelectControl.Label = Resources.IDS_GearingWorkflow;
            ContactPatternPositionVariants = this.Add(new ContactPatternPositionVariantsSelectControl());
            TorquePositionVariantsSelectControl = this.Add(new TorquePositionVariantsSelectControl());
            // The separator and the title split the layout choices from the work parameters that
            // follow.
            AddSeparator();

            AddTitle(Resources.IDS_WorkParameters);
            LoadStepNumberControl = this.Add(new NumericInputControl
            {
                IsIntegral = true,
                Unit = StandardUnits.Time.Hour,
                Label = Resources.IDS_LoadStepNumber
            });

            ISOLubricantViscosityClassSelectControl = this.Add(new ISOLubricantViscosityClassSelectControl());
            ContactStressSafetyFactor = this.Add(new NumericInputControl
            {
                Label = Resources.IDS_ContactStressSafetyFactor
            });
            BendingStressSafetyFactor = this.Add(new NumericInputControl
            {
                Label = Resources.IDS_BendingStressSafetyFactor
            });

            // Selection changes go through availability because the arrangement figure decides
            // whether the torque position selector is visible.
            ArrangementFigureSelectControl.SelectedItemChanged += OnSelectedItemChanged;
            ContactPatternPositionVariants.SelectedItemChanged += OnSelectedItemChanged;
            TorquePositionVariantsSelectControl.SelectedItemChanged += OnSelectedItemChanged;

            // Numeric edits can't change which controls are shown, so they only raise the
            // input-changed signal.
            LoadStepNumberControl.ValueChanged += OnValueChanged;

            ISOLubricantViscosityClassSelectControl.SelectedItemChanged += OnSelectedItemChanged;

            ContactStressSafetyFactor.ValueChanged += OnValueChanged;
            BendingStressSafetyFactor.ValueChanged += OnValueChanged;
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
        /// The torque position selector is shown only for arrangement figures TypeD and TypeE. For
        /// any other figure it is hidden, but its selection is kept and LoadDataFromControls still
        /// writes it back.
        /// </summary>
        internal override void UpdateAvailability()
        {
            TorquePositionVariantsSelectControl.IsVisible = ArrangementFigureSelectControl.SelectedEnum == ArrangementFigure.TypeD ||
                ArrangementFigureSelectControl.SelectedEnum == ArrangementFigure.TypeE;
        }

        internal void LoadData(IsoOperatingParameters isoParameters)
        {
            IsoGearingOperatingParameters isoGearingOperatingParameters = isoParameters.Gearing;

            // While these scopes are open, assigning values doesn't raise the handlers, so loading
            // doesn't call back into the controls data for each field.
            using (ArrangementFigureSelectControl.SuppressEvents())
            using (ContactPatternPositionVariants.SuppressEvents())
            using (TorquePositionVariantsSelectControl.SuppressEvents())
            using (LoadStepNumberControl.SuppressEvents())
            {
                ArrangementFigureSelectControl.SelectedEnum = isoGearingOperatingParameters.ArrangementFigure;
                ContactPatternPositionVariants.SelectedEnum = isoGearingOperatingParameters.ContactPatternPositionVariants;
                TorquePositionVariantsSelectControl.SelectedEnum = isoGearingOperatingParameters.TorquePositionVariants;
                // The load step number is passed whole to Set, and LoadDataFromControls reads it
                // back through LoadStepNumber.SetValue.
                LoadStepNumberControl.Set(isoGearingOperatingParameters.LoadStepNumber);


                ISOLubricantViscosityClassSelectControl.SelectedEnum = isoGearingOperatingParameters.ISOLubricantViscosityClass;
                ContactStressSafetyFactor.Set(isoGearingOperatingParameters.ContactStressSafetyFactor);
                BendingStressSafetyFactor.Set(isoGearingOperatingParameters.BendingStressSafetyFactor);

            }
        }

        /// <summary>
        /// Mirror of LoadData: every control is written into the same Gearing object with no checks
        /// on the values. isoParameters.Gearing must therefore already exist.
        /// </summary>
        internal void LoadDataFromControls(IsoOperatingParameters isoParameters)
        {
            IsoGearingOperatingParameters isoGearingOperatingParameters = isoParameters.Gearing;

            isoGearingOperatingParameters.ArrangementFigure = ArrangementFigureSelectControl.SelectedEnum;
            isoGearingOperatingParameters.ContactPatternPositionVariants = ContactPatternPositionVariants.SelectedEnum;
            isoGearingOperatingParameters.TorquePositionVariants = TorquePositionVariantsSelectControl.SelectedEnum;
            // Unlike the two safety factors, which take Value directly, the load step is set from
            // the control itself.
            isoGearingOperatingParameters.LoadStepNumber.SetValue(LoadStepNumberControl);

            isoGearingOperatingParameters.ISOLubricantViscosityClass = ISOLubricantViscosityClassSelectControl.SelectedEnum;
            isoGearingOperatingParameters.ContactStressSafetyFactor = ContactStressSafetyFactor.Value;
            isoGearingOperatingParameters.BendingStressSafetyFactor = BendingStressSafetyFactor.Value;
        }
    }
}
