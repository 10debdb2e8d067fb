/*
 * Runs the standardized geometric analysis when its button is clicked. The temporary pair is
 * refreshed from the controls, its calculated data is invalidated, and a results window is
 * recalculated through the background handler and then shown. Confirming the dialog writes the
 * window's data back into the pair's parameters.
 */
using System.Windows;
using OxyPlot;
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin.Interface
{
    internal class StandardizedAnalysisHandler
    {
        private readonly Controls _controls;
        private readonly AnimationGearing _tempPair;
        private readonly ControlsHandler _controlsHandler;
        private readonly BackgroundOperationHandler _backgroundOperationHandler;

        public StandardizedAnalysisHandler(Controls controls, AnimationGearing tempPair, ControlsHandler controlsHandler,
            BackgroundOperationHandler backgroundOperationHandler)
        {
            _controls = controls;
            _tempPair = tempPair;
            _controlsHandler = controlsHandler;
            _backgroundOperationHandler = backgroundOperationHandler;
            
            controls.StartStandardAnalysisControl.Clicked += OnStartAnalysis;
        }

        private void OnStartAnalysis(object sender, BaseEventArgs e)
        {
            _controlsHandler.UpdateGearPairFromControls(_tempPair.GearPair);
            DialogData dialogData = _tempPair.GearPair.Parameters;

            // The calculated data is invalidated so the window recalculates from the parameters
            // just read from the controls.
            _tempPair.CalculatedGearData.Invalidate();

            GeometricalStandardizedResultsWindow window = new GeometricalStandardizedResultsWindow(
                _controls, dialogData, _tempPair.CalculatedGearData);

            // This handler is created only for its effect on the window, and the instance is not
            // kept here.
            new ReportHandler(_tempPair, _controlsHandler, _backgroundOperationHandler, window);

            _backgroundOperationHandler.Start(() =>
            {
                window.Recalculate();
                return (object) null;
            }, (object _) =>
            {
                if (window.ShowDialog())
                {
                    window.SaveData(dialogData);
                }
            }, true);
        }
    }
}
