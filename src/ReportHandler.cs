/*
 * Handles the save and recalculate buttons of the standardized geometric results window.
 * Recalculate saves the window's data into the working pair's parameters and runs the window's
 * recalculation through the background operation handler. The HTML and PDF buttons build a
 * geometric analysis report from the working pair and pass it to a generator with the chosen
 * exporter, also in the background.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Interface;

namespace SelroLia.Gears.Plugin
{
    class ReportHandler
    {
        readonly AnimationGearing _tempPair;
        private readonly ControlsHandler _controlsHandler;
        private readonly BackgroundOperationHandler _operationHandler;
        private readonly GeometricalStandardizedResultsWindow _window;

        public ReportHandler(AnimationGearing tempPair, ControlsHandler controlsHandler, BackgroundOperationHandler operationHandler, GeometricalStandardizedResultsWindow window)
        {
            _tempPair = tempPair;
            _controlsHandler = controlsHandler;
            _operationHandler = operationHandler;
            _window = window;

            _window.SaveControls.SaveReportToHtmlButton.Clicked += OnMakeReportControlClicked;

            _window.SaveControls.SaveReportToPdfButton.Clicked += OnMakePdfReportClicked;

            _window.SaveControls.Recalculate.Clicked += OnRecalculateClicked;
        }

        private void OnRecalculateClicked(object sender, BaseEventArgs e)
        {
            // The window writes its inputs into the pair's parameters before recalculating, so the
            // recalculation sees them.
            DialogData dialogData = _tempPair.GearPair.Parameters;
            _window.SaveData(dialogData); 
            // The completion callback is empty; results are shown by the window's own Recalculate.
            _operationHandler.Start<object>(() => { _window.Recalculate(); return null; }, _ => { }, true);
        }

        private void OnMakePdfReportClicked(object sender, BaseEventArgs e)
        {
            MakeReport(new PdfExporter());
        }

        private void OnMakeReportControlClicked(object sender, BaseEventArgs e)
        {
            MakeReport(new HtmlExporter());
        }

        private void MakeReport(IReportExporter reportExporter)
        {
            _operationHandler.Start<object>(() => 
            {
                // Controls are copied into the pair and the cached calculation is invalidated
                // before GearData is read, so the report uses current inputs; the
                // measuring-parameter table is written back to the window before the file is
                // generated.
                _controlsHandler.UpdateGearPairFromControls(_tempPair.GearPair);
                _tempPair.CalculatedGearData.Invalidate();

                var report = new GeometricalAnalysisReport();
                report.WriteData(_tempPair.GearPair, _tempPair.CalculatedGearData.GearData);
                _window.ResultsControl.WriteToTable(report.StandardMeasuringParametersTable);

                ReportGenerator generator = new ReportGenerator(reportExporter);
                generator.Generate(report);
                return null;
            }, _ => { }, false);
        }
    }

}
