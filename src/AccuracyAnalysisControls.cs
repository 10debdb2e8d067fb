/*
 * Builds the accuracy-analysis panel from a standard selector, a GOST subgroup and two integer
 * grade selectors, one for DIN and one for ISO. LoadData copies DialogData values into the
 * controls with their events suppressed, and LoadDataFromControls writes them back.
 * UpdateAvailability shows only the part that matches the selected standard. When the standard or
 * the ISO grade changes, the shared IControlsData is asked to refresh availability for the whole
 * dialog.
 */
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin
{
    internal class AccuracyAnalysisControls : GroupControl
    {
        public PrecisionStandardControl StandardControl { get; private set; }

        public GostPrecisionAnalysisControls GostControls { get; private set; }

        public AccuracyPrecisionSelectControl DinAccuracyGradeSelectControl { get; private set; }

        public AccuracyPrecisionSelectControl IsoAccuracyGradeSelectControl { get; private set; }

        /// <summary>
        /// Shared dialog-wide object that the selection handler calls back into.
        /// </summary>
        private readonly IControlsData _controlsData;

        public AccuracyAnalysisControls(IControlsData controlsData)
        {
            _controlsData = controlsData;

            // Add returns the control it adds, so each property and the group hold the same
            // instance.
            StandardControl = this.Add(new PrecisionStandardControl());

            GostControls = this.Add(new GostPrecisionAnalysisControls(controlsData));

            DinAccuracyGradeSelectControl = this.Add(new AccuracyPrecisionSelectControl(StandardValuesLoader.Instance.DinAccuracyGradePrecision));
            IsoAccuracyGradeSelectControl = this.Add(new AccuracyPrecisionSelectControl(StandardValuesLoader.Instance.IsoAccuracyGradePrecision));

            StandardControl.SelectedItemChanged += OnSelectedItemChanged;

            IsoAccuracyGradeSelectControl.SelectedItemChanged += OnSelectedItemChanged;
        }

        private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e) => _controlsData.UpdateAvailability();

        internal void LoadData(DialogData data)
        {
            GostControls.LoadData(data);

            // Events are suppressed so that setting three values does not trigger
            // IControlsData.UpdateAvailability once per value. The GOST subgroup loads first,
            // outside this block.
            using (StandardControl.SuppressEvents())
            using (DinAccuracyGradeSelectControl.SuppressEvents())
            using (IsoAccuracyGradeSelectControl.SuppressEvents())
            {
                StandardControl.SelectedEnum = data.AccuracyAnalysisParameters.Standard;
                DinAccuracyGradeSelectControl.Current = data.AccuracyAnalysisParameters.DinAccuracyGrade;
                IsoAccuracyGradeSelectControl.Current = data.AccuracyAnalysisParameters.IsoAccuracyGrade;
            }
        }

        internal void LoadDataFromControls(DialogData data)
        {
            data.AccuracyAnalysisParameters.Standard = StandardControl.SelectedEnum;

            GostControls.LoadDataFromControls(data);

            // An empty selector, where Current is null, saves grade 6. For example, a cleared DIN
            // selector stores DinAccuracyGrade = 6.
            data.AccuracyAnalysisParameters.DinAccuracyGrade = DinAccuracyGradeSelectControl.Current ?? 6;
            data.AccuracyAnalysisParameters.IsoAccuracyGrade = IsoAccuracyGradeSelectControl.Current ?? 6;
        }

        internal void UpdateAvailability()
        {
            PrecisionAnalysisStandard standard = StandardControl.SelectedEnum;

            // At most one part is visible at a time. With Din3962, only the DIN selector shows,
            // and the GOST group and ISO selector are hidden.
            GostControls.IsVisible = standard == PrecisionAnalysisStandard.Gost1643_81;
            GostControls.UpdateAvailability();

            DinAccuracyGradeSelectControl.IsVisible = standard == PrecisionAnalysisStandard.Din3962;

            IsoAccuracyGradeSelectControl.IsVisible = standard == PrecisionAnalysisStandard.Iso1328_1;
        }

        /// <summary>
        /// Calculated results are passed only to the GOST subgroup.
        /// </summary>
        internal void LoadFromIntermediate(GearData gearData, DialogData data)
        {
            GostControls.LoadFromIntermediate(gearData, data);
        }
    }
}
