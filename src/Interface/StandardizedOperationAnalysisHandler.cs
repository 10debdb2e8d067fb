/*
 * Connects the buttons of the Gost and IsoDin operating-analysis groups to coefficient windows and
 * results windows. Each click first copies the controls into the temporary pair, then computes
 * data through the background handler and shows a modal window with the result. GetGostData and
 * GetIsoData are the shared producers, and the report handler created for each results window
 * calls GetGostData again. GetGostData keeps an intermediate result between calls, so coefficient
 * edits can be recalculated without rebuilding it.
 */
using System;
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin.Interface
{
    internal class StandardizedOperationAnalysisHandler
    {
        private readonly AnimationGearing _tempPair;
        private readonly Controls _controls;
        private readonly ControlsHandler _controlsHandler;
        private readonly StandardValuesLoader _standardValuesLoader;
        /// <summary>
        /// Holds the intermediate Gost result, which is reused when GetGostData is called with the
        /// cached flag. It stays null until the first full computation.
        /// </summary>
        private GostStanardizedAnalysisData _calculatedGostAnalysisData;
        private BackgroundOperationHandler _backgroundOperationHandler;

        public StandardizedOperationAnalysisHandler(Controls controls, AnimationGearing tempPair,
            ControlsHandler controlsHandler, StandardValuesLoader standardValuesLoader,
            BackgroundOperationHandler backgroundOperationHandler)
        {
            _tempPair = tempPair;
            _controls = controls;
            _controlsHandler = controlsHandler;
            _standardValuesLoader = standardValuesLoader;
            _backgroundOperationHandler = backgroundOperationHandler;

            controls.StandardizedOperatingGroup.GostAnalysis.ShowCoefficientsButton.Clicked += OnShowOperationalCoeffWindow;
            controls.StandardizedOperatingGroup.GostAnalysis.ShowResultsButton.Clicked 
                                                    += OnStandardizedOperationalAnalysis;
            controls.StandardizedOperatingGroup.IsoDinAnalysis.ShowCoefficientsButton.Clicked += OnShowIsoCoeffWindow;
            controls.StandardizedOperatingGroup.IsoDinAnalysis.ShowResultsButton.Clicked 
                                                    += OnShowIsoAnalysisWindow;
        }

        private void OnShowIsoAnalysisWindow(object sender, BaseEventArgs e)
        {
            IsoOperatingAnalysisResultsWindow window = new IsoOperatingAnalysisResultsWindow();
            // The returned handler is not stored. It stays reachable through the report button
            // events it subscribes to on this window.
            GetWindowHandler(window);

            ShowOperationalAnalysis(window, (data) => GetIsoData(data));
        }

        private void ShowCoeffWindow<T>(OperationalCoefficientsWindow<T> window,
            Func<DialogData, bool, T> resultsProducer)
        {
            _controlsHandler.UpdateGearPairFromControls(_tempPair.GearPair);
            DialogData dialogData = _tempPair.GearPair.Parameters;

            // The initial defaults are computed with the flag set to false, so the cached data is
            // rebuilt before the window opens.
            _backgroundOperationHandler.Start(
                () => resultsProducer(dialogData, false),
                (T defaults) =>
                {
                    window.LoadFromData(dialogData, defaults);
                    // Each input change writes the window into the pair's parameters and
                    // recomputes with the flag set to true, which reuses the cached data. The new
                    // results are then loaded into the window together with the original
                    // dialogData.
                    window.OnInputChanged += (sender, args) =>
                    {
                        DialogData data = _tempPair.GearPair.Parameters;
                        window.SaveToDialogData(data);
                        T updatedData = resultsProducer(data, true);
                        window.LoadFromData(dialogData, updatedData);
                    };
                    
                    // Only a confirmed dialog copies the final window values into dialogData.
                    if (window.ShowDialog())
                    {
                        window.SaveToDialogData(dialogData);
                    }
                }, true);
        }

        private void OnShowIsoCoeffWindow(object sender, BaseEventArgs e)
        {
            ShowCoeffWindow(new IsoOperationalCoefficientsWindow(), (data, force) => GetIsoData(data, force));

        }

        private void OnShowOperationalCoeffWindow(object sender, BaseEventArgs e)
        {
            ShowCoeffWindow(new GostOperationalCoefficientsWindow(), (data ,force) => GetGostData(data, force));
        }

        private void OnStandardizedOperationalAnalysis(object sender, BaseEventArgs e)
        {
            GostOperatingAnalysisResultsWindow window = new GostOperatingAnalysisResultsWindow();
            GetWindowHandler(window);

            ShowOperationalAnalysis(window, (data) => GetGostData(data));
        }

        private void ShowOperationalAnalysis<T>(OperatingAnalysisResultsWindow<T> window,
            Func<DialogData, T> resultsProducer)
        {
            _controlsHandler.UpdateGearPairFromControls(_tempPair.GearPair);
            DialogData dialogData = _tempPair.GearPair.Parameters;

            // The producer runs through the background handler, and its result is loaded into the
            // window, which is then shown modally.
            _backgroundOperationHandler.Start(
                () => resultsProducer(dialogData),
                (T data) =>
                {
                    window.LoadFromData(data);
                    window.ShowDialog();
                }, true);
        }

        private StrengthAnalysisReportHandler<T> GetWindowHandler<T>(OperatingAnalysisResultsWindow<T> window)
        {
            return new StrengthAnalysisReportHandler<T>(_controls, _tempPair, _tempPair.CalculatedGearData, 
                _controlsHandler, _backgroundOperationHandler, window, _standardValuesLoader, this);
        }

        public GostOperationalAnalysisData GetGostData(DialogData dialogData, bool useCachedGostData = false)
        {
            // A new intermediate result is computed unless the flag is true and one is already
            // cached. Computing it invalidates the calculated gear data first, so it reflects the
            // current parameters.
            if (!useCachedGostData || _calculatedGostAnalysisData == null)
            {
                _tempPair.CalculatedGearData.Invalidate();
                GearData gearData = _tempPair.CalculatedGearData.GearData;
                _calculatedGostAnalysisData = StandardParametersGost.CalculateParam(dialogData,
                    gearData);
            }

            // The returned data is recomputed on every call from the current parameters and the
            // intermediate result, whichever branch was taken above.
            return StandardOperationalСharacteristics.CalculateParamGost(dialogData,
                _tempPair.CalculatedGearData.GearData, _calculatedGostAnalysisData, _standardValuesLoader);
        }

        public IsoOperationalAnalysisData GetIsoData(DialogData dialogData, bool useCachedGostData = false)
        {
            // Here the flag only skips the invalidation step, because there is no separate cached
            // Iso result.
            if (!useCachedGostData)
                _tempPair.CalculatedGearData.Invalidate();

            return StandardOperationalСharacteristicsIso.CalculateParamIso(dialogData,
                _tempPair.CalculatedGearData.GearData, _standardValuesLoader);
        }
    }
}
