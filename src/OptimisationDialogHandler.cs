/*
 * Runs the offset optimisation window over a shared BackgroundWorker. ShowWindow pushes the
 * controls into the temporary gear pair, attaches the worker handlers and shows the modal window.
 * On close it stores the window input back, detaches the handlers and cancels any running work.
 * Start runs OnDoWork on the worker, and only an error-free, uncancelled run with a GearData
 * result sets OptimisationResult.
 */
using System.ComponentModel;
using SelroLia.Dialogs;


namespace SelroLia.Gears.Plugin
{
    internal class OptimisationDialogHandler
    {
        private readonly OptimisationWindow _window;
        private readonly BackgroundWorker _worker;
        
        private readonly ControlsHandler _controlsHandler;
        private readonly AnimationGearing _tempPair;

        /// <summary>
        /// Left unchanged unless a run completes with a GearData result while the window is still
        /// open.
        /// </summary>
        public GearData OptimisationResult { get; set; }

        public OptimisationDialogHandler(BackgroundWorker backgroundWorker, AnimationGearing tempPair, ControlsHandler controlsHandler)
        {
            _controlsHandler = controlsHandler;
            _tempPair = tempPair;
            _window = new OptimisationWindow();

            _worker = backgroundWorker;
            _window.StartButton.Clicked += OnStartButtonClicked;
            _window.StopButton.Clicked += OnStopButtonClicked;
        }

        public bool ShowWindow()
        {
            _controlsHandler.UpdateGearPairFromControls(_tempPair.GearPair);

            // Handlers are attached per call and removed after the dialog closes, so reusing the
            // worker for another ShowWindow does not stack them.
            _worker.DoWork += OnDoWork;
            _worker.ProgressChanged += OnProgressChanged;
            _worker.RunWorkerCompleted += OnOptimisationCompleted;

            _window.UpdateControlsIdle();
            _window.FillDialog(_tempPair.GearPair.Parameters);
            bool dialogResult = _window.ShowDialog();

            _tempPair.GearPair.Parameters.OptimisationInput = _window.GetInput();
            _tempPair.GearPair.Parameters.TypeCalculationPlot = _window.GetTypeCalculation();

            _worker.ProgressChanged -= OnProgressChanged;
            _worker.RunWorkerCompleted -= OnOptimisationCompleted;

            _worker.DoWork -= OnDoWork;
            _worker.ProgressChanged -= OnProgressChanged;

            // Runs after RunWorkerCompleted is detached, so a run still going when the window
            // closes cannot set OptimisationResult.
            CancelWork();

            return dialogResult;
        }

        private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState is OptimisationStepProgress progress)
            {
                _window.UpdateProgress(progress);

                // With MaximumStepNumber 50, iteration 50 and every later report show the warning.
                if (progress.Iteration >= _tempPair.GearPair.Parameters.OptimisationInput.MaximumStepNumber)
                {
                    _window.ShowStepExceededWarning();
                }
            }
        }

        private void OnOptimisationCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _window.UpdateControlsIdle();

            // Error is checked first because reading Result throws when Error is set or the run
            // was cancelled.
            if (e.Error != null)
            {
                AlertUtils.ShowError(e.Error.Message);
            }
            else if (!e.Cancelled)
            {
                if (e.Result is GearData optimisedData)
                {
                    OptimisationResult = optimisedData;
                }
            }
        }

        private void OnStartButtonClicked(object sender, BaseEventArgs e)
        {
            // Refreshes the gear pair and input on each start, before the worker reads them on its
            // own thread.
            _controlsHandler.UpdateGearPairFromControls(_tempPair.GearPair);
            _tempPair.GearPair.Parameters.OptimisationInput = _window.GetInput();
            _window.UpdateControlsBusy();

            // RunWorkerAsync throws on a busy worker, so a click during a run only refreshes the
            // input.
            if (!_worker.IsBusy) _worker.RunWorkerAsync();
        }

        private void OnStopButtonClicked(object sender, BaseEventArgs e)
        {
            CancelWork();
        }

        private void CancelWork()
        {
            if (_worker.IsBusy && !_worker.CancellationPending) _worker.CancelAsync();
        }

        private void OnDoWork(object sender, DoWorkEventArgs e)
        {
            CalculationOptions options = new CalculationOptions
            {
                ComputePlots = true
            };

            OptimisationContext context = new OptimisationContext(_worker);
            CalculationOffsetOptimisation optimisation = new CalculationOffsetOptimisation(_tempPair.GearPair, options, context);
            GearData optimisationResult  = optimisation.Optimize();
            // A null result leaves e.Result unset, so completion finds no GearData and
            // OptimisationResult stays as it was.
            if(optimisationResult != null)
                e.Result = optimisationResult;
        }
    }
}
