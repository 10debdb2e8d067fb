/*
 * Connects the pinion-creation controls to a gear pair. The constructor builds the calculated data
 * and diagnostics, attaches the accuracy and standardized analysis handlers, and wires the HTML
 * and PDF report buttons. On every input change it clears messages, pulls the controls into the
 * pair, recalculates, and stores the intermediate parameters. It then shows the result message,
 * pushes the model back and reloads the controls. Ok is allowed only while no blocking warnings
 * are present.
 */
using System;

using SelroLia.Dialogs;
using SelroLia.Model;
using SelroLia.Gears.Plugin.Interface;

namespace SelroLia.Gears.Plugin
{
    internal class CreatePinionHandler : IMechanismControlsHandler
    {
        private readonly IGearPairSynchronizer _pairSync;
        private readonly GearPair _input;
        private readonly CreatePinionCommandInterface _controls;
        private readonly CalculatedGearData _calculatedGearData;
        private readonly DiagnosticsHandler _diagnosticsHandler;
        /// <summary>
        /// When true, the synchronizer is bypassed in both directions during recalculation.
        /// </summary>
        private readonly bool _isModalDialog;

        public CreatePinionHandler(
            IGearPairSynchronizer sync,
            BackgroundOperationHandler backgroundOperationHandler,
            Document document,
            GearPair input,
            MaterialLoader materialLoader,
            CreatePinionCommandInterface controls,
            bool isModalDialog = false)
        {
            _pairSync = sync;
            _input = input;
            _controls = controls;
            _calculatedGearData = new CalculatedGearData(input, materialLoader);
            _diagnosticsHandler = new DiagnosticsHandler(document);
            _isModalDialog = isModalDialog;

            var reportFileGenerator = new ReportFileGenerator(document);

            // No reference is kept; the handler is constructed only for what its constructor sets
            // up.
            _ = new AccuracyAnalysisHandler(
                controls.AccuracyAnalysisControl,
                input,
                sync,
                _calculatedGearData,
                reportFileGenerator, 
                isModalDialog);

            _ = new StandardizedAnalysisHandler(
                controls.StandardGeomAnalysisControls,
                _input,
                _calculatedGearData,
                sync,
                backgroundOperationHandler,
                reportFileGenerator,
                _diagnosticsHandler,
                isModalDialog);

            controls.InputChanged += OnControlsInputChanged;
            // Both buttons report on _input with only the Gost chapter set, through the generator
            // captured from the constructor.
            controls.NominalGeneralParametersControls.SaveReportControls.SaveReportToHtmlButton.Clicked += (s, a) => { reportFileGenerator.GenerateReport(_input, ReportFileType.Html, new ReportChapters() { Gost = true }); };
            controls.NominalGeneralParametersControls.SaveReportControls.SaveReportToPdfButton.Clicked += (s, a) => { reportFileGenerator.GenerateReport(_input, ReportFileType.Pdf, new ReportChapters() { Gost = true }); };
        }

        public bool CanExecuteOk()
        {
            return !_diagnosticsHandler.HasBlockingWarnings;
        }

        public void Cleanup()
        {
            _diagnosticsHandler.ClearMessages();
        }

        private void OnControlsInputChanged(object sender, EventArgs e)
        {
            _diagnosticsHandler.ClearMessages();

            if (!_isModalDialog)
                _pairSync.UpdateGearPairFromControls();

            // Invalidating first ensures Recalculate does not reuse stale results.
            _calculatedGearData.Invalidate();
            _calculatedGearData.Recalculate(new CalculationOptions());
            // Must come before UpdateControlsFromModel so the controls receive the new
            // intermediate values.
            _input.Parameters.AssignIntermediateParameters(_calculatedGearData.GearData);
            _diagnosticsHandler.ShowMessage(_calculatedGearData.GearData.ResultMessage);
            if (!_isModalDialog)
                _pairSync.UpdateControlsFromModel();

            _controls.LoadIntermediate(_input, _calculatedGearData);
            _controls.UpdateAvailability();
        }
    }
}
