/*
 * Builds strength analysis reports for an operating-analysis results window. The constructor
 * subscribes to the HTML and PDF buttons of both the contact stress and bending stress sections,
 * so the instance stays reachable through those events. Each click runs MakeReport in the
 * background handler with the matching exporter.
 */
using System.Windows;
using SelroLia.Dialogs;


namespace SelroLia.Gears.Plugin.Interface
{
    internal class StrengthAnalysisReportHandler<T>
    {

        private readonly Controls _controls;
        private readonly AnimationGearing _tempPair;
        private readonly ControlsHandler _controlsHandler;
        private readonly CalculatedGearData _calculatedGearData;
        private readonly BackgroundOperationHandler _operationHandler;
        private readonly OperatingAnalysisResultsWindow<T>
            _window;

        private StandardValuesLoader _standardValuesLoader;
        private StandardizedOperationAnalysisHandler _analysisHandler;
        
        public StrengthAnalysisReportHandler(Controls controls, AnimationGearing tempPair, 
            CalculatedGearData calculatedGearData, ControlsHandler controlsHandler,
            BackgroundOperationHandler operationHandler, 
            OperatingAnalysisResultsWindow<T> window, StandardValuesLoader standardValuesLoader,
            StandardizedOperationAnalysisHandler analysisHandler)
        {
            _controls = controls;
            _tempPair = tempPair;
            _controlsHandler = controlsHandler;
            _calculatedGearData = calculatedGearData;
            _operationHandler = operationHandler;
            _window = window;
            _standardValuesLoader = standardValuesLoader;
            _analysisHandler = analysisHandler;

            _window.ContactStressReportControls.SaveReportToHtmlButton.Clicked += OnMakeHtmlReportClicked;
            _window.ContactStressReportControls.SaveReportToPdfButton.Clicked += OnMakePdfReportClicked;
            
            _window.BendingStressReportControls.SaveReportToHtmlButton.Clicked += OnMakeHtmlReportClicked;
            _window.BendingStressReportControls.SaveReportToPdfButton.Clicked += OnMakePdfReportClicked;
        }

        private void OnMakePdfReportClicked(object sender, BaseEventArgs e)
        {
            MakeReport(new PdfExporter());
        }

        private void OnMakeHtmlReportClicked(object sender, BaseEventArgs e)
        {
            MakeReport(new HtmlExporter());
        }

        private void MakeReport(IReportExporter reportExporter)
        {
            // All the work runs in the background delegate, and the completion callback does
            // nothing.
            _operationHandler.Start<object>(() =>
            {
                // The controls are read into the pair and the calculated data is invalidated, so
                // the report reflects the current inputs.
                _controlsHandler.UpdateGearPairFromControls(_tempPair.GearPair);
                _calculatedGearData.Invalidate();
                StrengthAnalysisReport report = new StrengthAnalysisReport(_standardValuesLoader);
                DialogData data = _tempPair.GearPair.Parameters;
                // Gost data is computed only for a Gost results window. For other windows null is
                // passed on, and no Gost defaults are assigned to the parameters.
                GostOperationalAnalysisData gostData = _window is GostOperatingAnalysisResultsWindow ?
                    _analysisHandler.GetGostData(data, false) : null;
                if (gostData != null) data.OperatingCharacteristics.StandardizedOperatingParameters.AssignGostDefaults(gostData);
                report.WriteData(_tempPair.GearPair, _calculatedGearData.GearData, gostData);
                // The report tables are also written into the window's grids, so the window shows
                // the same values as the exported report.
                _window.ContactStressGrid.WriteToTable(report.ContactCalcResultsTable);
                _window.BendingStressGrid.WriteToTable(report.BendingCalcResultsTable);

                // The plot bitmaps are disposed once the report has been generated from them.
                using (PlotBitmaps bitmaps = _controls.GetPlotBitmaps())
                {
                    report.WriteImages(bitmaps);
                    ReportGenerator generator = new ReportGenerator(reportExporter);
                    generator.Generate(report);
                }

                return null;
            }, _ => { }, false);
        }
    }
}
