/*
 * Modal dialog that shows the standardized geometric control results of a gear calculation. The
 * constructor picks a grid and table pair from the control standard in the dialog data. It places
 * the grid and a row of report buttons on one page, and it keeps the dialog data and calculated
 * gear data. Recalculate refreshes the current table from those stored objects. SaveData copies
 * the grid's values into the given dialog data's standardized control parameters.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Interface
{
    internal class GeometricalStandardizedResultsWindow : ModalDialog
    {
        public StandardAnalysisGridControl ResultsControl { get; private set; }
		public GeometricalReportButtons SaveControls { get; private set; }

        private Controls _controls;
        private DialogData _dialogData;
        /// <summary>
        /// These two objects are captured at construction and reused by every Recalculate call.
        /// </summary>
        private readonly CalculatedGearData _calculatedGearData;

        public GeometricalStandardizedResultsWindow(Controls controls, DialogData dialogData, CalculatedGearData calculatedGearData)
        {
            _controls = controls;
            _dialogData = dialogData;
            _calculatedGearData = calculatedGearData;

            // This call must come before the grid is added to the window, because it sets
            // ResultsControl. With ControlStandard.Nothing no case matches and ResultsControl is
            // left null.
            BuildAnalysisGrid(dialogData);

            var window = new ControlsWindowForm()
            {
                Caption = Resources.IDS_GeomerticalAnalysisLabel
            };

            window.Controls.Add(ResultsControl);

            SaveControls = new GeometricalReportButtons();
            window.Controls.Add(SaveControls);

            Pages.Add(new ModalDialogPage(window));
        }

        private void BuildAnalysisGrid(DialogData dialogData)
        {
            switch (dialogData.OperatingCharacteristics.StandardizedControlParameters.ControlStandard)
            {
                case ControlStandard.Gost16532:
                    CreateGost16532();
                    break;

                case ControlStandard.Gost19274:
                    CreateGost19274();
                    break;

                case ControlStandard.DinIso21771:
                    CreateDinIso();
                    break;

                case ControlStandard.NumericalComputation:
                    CreateNumerical();
                    break;
            }
        }

        /// <summary>
        /// This method writes into the dialog data passed in, which may be a different object from
        /// the one stored at construction.
        /// </summary>
        internal void SaveData(DialogData dialogData)
        {
            ResultsControl.LoadDataFromControls(dialogData.OperatingCharacteristics.StandardizedControlParameters);
        }

        internal void Recalculate()
        {
            // The null-conditional skips the refresh when the grid has no current table. The
            // refresh uses the dialog data captured at construction, not the object passed to
            // SaveData.
            ResultsControl.GetTable()?.RefreshTable(_dialogData, _calculatedGearData);
        }

        #region methods

        /// <summary>
        /// Each Create method assigns its grid to ResultsControl, builds a table bound to that
        /// grid, then sets the table as the grid's Current. Only the numerical table also receives
        /// the controls.
        /// </summary>
        private void CreateNumerical()
        {
            var grid = new NumericalStandardAnalysisGrid();

            ResultsControl = grid;

            var numericalComputationTable = new NumericalComputationTable(grid, _controls);

            grid.Current = numericalComputationTable;
        }

        private void CreateDinIso()
        {
            var grid = new DinIsoStandardAnalysisGrid();

            ResultsControl = grid;

            var isoDin21771 = new IsoDin21771(grid);

            grid.Current = isoDin21771;
        }

        /// <summary>
        /// Gost19274 and Gost16532 use the same grid type and differ only in the table object
        /// attached as Current.
        /// </summary>
        private void CreateGost19274()
        {
            var grid = new GostStandardAnalysisGrid();

            ResultsControl = grid;

            var gost19274 = new Gost19274(grid);

            grid.Current = gost19274;
        }

        private void CreateGost16532()
        {
            var grid = new GostStandardAnalysisGrid();

            ResultsControl = grid;

            var gost16532 = new Gost16532(grid);

            grid.Current = gost16532;
        }

        #endregion methods
    }
}
