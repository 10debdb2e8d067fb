/*
 * Wires a gear-pair editing panel to a working copy of the pair held in an AnimationGearing. The
 * constructor builds the helper handlers for materials, intersections, animation, plots,
 * diagnostics, defaults and analyses, subscribes to control events, fills the controls from the
 * model and shows the first intermediate data. Edits flow from the controls into the working
 * GearPair. They are recalculated through CalculationVariants or the working copy's
 * CalculatedGearData, then return to the controls through ShowIntermediateGearData, which also
 * raises OnRecalculate. Rebuild requests from buttons, gear selection, the plot handler and the
 * optimisation dialog all end in RebuildPreviewModelAndPlots.
 */
using System;
using System.ComponentModel;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Interface;
using SelroLia.Model;

namespace SelroLia.Gears.Plugin
{
    class ControlsHandler
    {
        /// <summary>
        /// Raised at the end of every ShowIntermediateGearData call with the result message of the
        /// data just shown.
        /// </summary>
        public event ResultMessageDelegate OnRecalculate;
        public delegate void ResultMessageDelegate(ResultMessage message);

        /// <summary>
        /// Exposes the working copy's pair, not the gearPair passed to the constructor; that one is
        /// only used to fill the controls at startup.
        /// </summary>
        public GearPair GearPair { get => _tempPair.GearPair; }

        private readonly Controls _controls;
        private readonly AnimationGearing _tempPair;
        private readonly SelroLia.Plugin _owner;
        private readonly MaterialHandler _materialHandler;
        private readonly AnimationHandler _animationHandler;
        private readonly PlotHandler _plotHandler;
        private readonly DiagnosticsHandler diagnosticsHandler;
        private readonly DefaultParametersHandler _parametersHandler;
        private readonly IntersectionHandler _intersectionHandler;
        /// <summary>
        /// Set by pairing radio-button changes and cleared by the next rebuild; while true, a
        /// rebuild recreates the preview document instead of editing it in place.
        /// </summary>
        private bool _pairingChanged = false;
        /// <summary>
        /// Shared by every optimisation dialog opened from this handler; it reports progress and
        /// supports cancellation.
        /// </summary>
        private readonly BackgroundWorker _backgroundWorker;
        private readonly StandardValuesLoader _standardValuesLoader;
        private readonly BackgroundOperationHandler _backgroundOperationHandler;

        public ControlsHandler(Controls controls, AnimationGearing tempPair, SelroLia.Plugin owner, Document document, MaterialLoader materialLoader, GearPair gearPair, StandardValuesLoader standardValuesLoader, GearPairDocumentDefault gearPairDefaults)
        {
            _controls = controls;
            _tempPair = tempPair;
            _owner = owner;
            _backgroundWorker = new BackgroundWorker
            {
                WorkerReportsProgress = true,
                WorkerSupportsCancellation = true
            };

            _backgroundOperationHandler = new BackgroundOperationHandler();

            _standardValuesLoader = standardValuesLoader;

            _materialHandler = new MaterialHandler(_controls, _tempPair, document, materialLoader);

            _intersectionHandler = new IntersectionHandler(_tempPair, _controls);

            _animationHandler = new AnimationHandler(_controls, _tempPair, _intersectionHandler);
            // Showing the next intersection stops any running animation, so the shown position is
            // not moved by it.
            _intersectionHandler.OnNextIntersectionShown += (object e, EventArgs arg) => { _animationHandler.Stop(); };

            // These analysis handlers are not kept in fields; each receives this handler and the
            // shared background operation handler.
            new StandardizedAnalysisHandler(controls, _tempPair, this, _backgroundOperationHandler);
            new AccuracyAnalysisHandler(controls, _tempPair, this, _backgroundOperationHandler);

            _plotHandler = new PlotHandler(_controls, _tempPair);
            diagnosticsHandler = new DiagnosticsHandler(document);
            _parametersHandler = new DefaultParametersHandler(gearPairDefaults, controls, _tempPair, _materialHandler, this);

            // The plot handler asks for a recalculation of the working copy and for a full rebuild
            // through these two events, so its extremum jumps end in RebuildPreviewModelAndPlots.
            _plotHandler.OnTempPairRecalculate += OnTempPairRecalculate;
            _plotHandler.OnRebuildPreview += (s, e) =>
            {
                RebuildPreviewModelAndPlots();
            };

            new StandardizedOperationAnalysisHandler(controls, _tempPair, this, _standardValuesLoader, _backgroundOperationHandler);

            _controls.Build2DModelControl.Clicked += OnBuild2dModelClicked;

            _controls.AnalysisGearSelection.SelectedItemChanged += AnalysisGearSelection_SelectedItemChanged;

            // The analyse button shares the 2D-model handler, so both perform the same full
            // rebuild.
            _controls.AnalyseButton.Clicked += OnBuild2dModelClicked;

            _controls.GeometricParametersGroup.PairingTypeRadioBtns.SelectedItemChanged += OnPairingChanged;

            _controls.GeometricParametersGroup.CalcOffsetsGroup.CalcOffsetsButton.Clicked += OnShowOptimisationWindowButtonClicked;
            
            // Initial load: controls from the model, then intersection controls, plots, and the
            // intermediate data already calculated on the working copy.
            UpdateControlsFromModel(gearPair);
            _intersectionHandler.UpdateIntersectionControls();
            _plotHandler.RecalculatePlots();
            
            ShowIntermediateGearData(_tempPair.CalculatedGearData.GearData);

            // Attached after the initial load, so filling the controls from the model runs before
            // any input-change handler is listening.
            _controls.InputChanged += OnControlsChanged;
            _controls.StandardizedOperatingGroup.GostAnalysis.OnControlsSync += OnGearOperationalControlsSync; 
            _controls.StandardizedOperatingGroup.IsoDinAnalysis.OnControlsSync += OnGearOperationalControlsSync;  
        }

        private void OnGearOperationalControlsSync(object sender, EventArgs e)
        {
            SyncGearPairWithControls();
        }

        /// <summary>
        /// Copies control values into the given pair and then reloads its materials, so material
        /// data follows the names just copied.
        /// </summary>
        internal void UpdateGearPairFromControls(GearPair gearPair)
        {
            _controls.UpdateGearPairFromControls(gearPair);
            _materialHandler.ReloadGearPairMaterials(gearPair);
        }

        private void OnControlsChanged(object sender, EventArgs e)
        {
            RecalculateIntermediateParameters();
        }

        /// <summary>
        /// Lightweight recalculation on every input change: it updates the working pair and
        /// computes GearData without touching the working copy's CalculatedGearData or the preview.
        /// Any exception from the calculation is swallowed and leaves gd null, so the previously
        /// shown data stays on screen.
        /// </summary>
        public void RecalculateIntermediateParameters()
        {
            UpdateGearPairFromControls(_tempPair.GearPair);
            GearData gd = null;
            try
            {
                gd = CalculationVariants.GetItems(_tempPair.GearPair);
            }
            catch (Exception) { }
            if (gd != null)
                ShowIntermediateGearData(gd);
        }

        /// <summary>
        /// Opens the optimisation dialog. Only when ShowWindow returns true are the calculated
        /// shifts, if any, written to the controls and the preview rebuilt; a false result leaves
        /// both untouched.
        /// </summary>
        private void OnShowOptimisationWindowButtonClicked(object sender, BaseEventArgs e)
        {
            OptimisationDialogHandler dialogHandler = new OptimisationDialogHandler(_backgroundWorker, _tempPair, this);

            bool showWindowResult = dialogHandler.ShowWindow();
            if (showWindowResult)
            {
                var optimisationResult = dialogHandler.OptimisationResult;
                if (optimisationResult != null)
                    _controls.ShowCalculatedShifts(optimisationResult);
                RebuildPreviewModelAndPlots();
            }
        }

        /// <summary>
        /// Returns null when the working copy cannot be created, so callers must check the result
        /// before use.
        /// </summary>
        public static ControlsHandler NewInstance(GearPair gearPair, Controls controls, SelroLia.Plugin owner, Document document, MaterialLoader materialLoader, StandardValuesLoader standardValuesLoader, GearPairDocumentDefault gearPairDefaults)
        {
            var tempPair = AnimationGearing.NewInstance(owner, gearPair);
            if (tempPair == null)
                return null;
            return new ControlsHandler(controls, tempPair, owner, document, materialLoader, gearPair, standardValuesLoader, gearPairDefaults);
        }

        private void OnPairingChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            // The flag is flipped, not set: two selection changes before a rebuild leave it false,
            // and the rebuild then takes the in-place edit path.
            _pairingChanged = !_pairingChanged;
        }

        private void UpdateControlsFromModel(GearPair gearPair)
        {
            _controls.UpdateFromModel(gearPair);
        }

        public void RecalculateTempPair()
        {
            // Recalculates only the working copy's data; callers refresh controls and plots
            // themselves, as RebuildPreviewModelAndPlots does.
            _tempPair.CalculatedGearData.Recalculate();
        }

        private void AnalysisGearSelection_SelectedItemChanged(object sender, SelroLia.Dialogs.SelectControlItemChangedEventArgs e)
        {
            RebuildPreviewModelAndPlots();
        }

        internal void UpdateControlsFromModel()
        {
            _controls.UpdateFromModel(_tempPair.GearPair);
        }

        private void OnBuild2dModelClicked(object sender, BaseEventArgs e)
        {
            RebuildPreviewModelAndPlots();
        }

        /// <summary>
        /// Two paths share the same tail. After a pairing change the animation is stopped, old
        /// fragments are deleted and the document is recreated for the new pairing before the
        /// preview is updated; otherwise the existing document is edited in place. In both paths
        /// the controls are copied into the pair and recalculated before the model is touched, so
        /// the geometry uses current data.
        /// </summary>
        public void RebuildPreviewModelAndPlots()
        {
            if (_pairingChanged)
            {
                // Cleared first, so the next rebuild takes the edit path unless the pairing
                // changes again.
                _pairingChanged = false;
                _animationHandler.Stop();
                _tempPair?.DeleteFragments();

                UpdateGearPairFromControls(_tempPair.GearPair);
                RecalculateTempPair();
                _tempPair.RecreateDocument(_tempPair.GearPair, _owner);
                _controls.UpdatePreview(_tempPair.GearPair);
            }
            else
            {
                UpdateGearPairFromControls(_tempPair.GearPair);
                RecalculateTempPair();
                _tempPair.EditAll();
            }

            // The shared tail shows the freshly calculated data, then refreshes intersections,
            // plots and the preview control in that order.
            ShowIntermediateGearData(_tempPair.CalculatedGearData.GearData);

            _intersectionHandler.UpdateIntersectionControls();
            _plotHandler.RecalculatePlots();

            _controls.GearingPreviewControl.Redraw();
        }


        /// <summary>
        /// GOST input parameters are derived from the estimated parameters and the standard values.
        /// The pair's parameters receive the intermediate values, and the controls, diagnostics and
        /// OnRecalculate subscribers all get the same data.
        /// </summary>
        private void ShowIntermediateGearData(GearData data)
        {
            var inputParamsGost = InputParametersGostDefine.CalculateInputParam(_standardValuesLoader, data.EstimatedParameters);
            _tempPair.GearPair.Parameters.AssignIntermediateParameters(data);

            _controls.LoadFromIntermediate(data, inputParamsGost, _tempPair.GearPair.Parameters);
            diagnosticsHandler.UpdateMessages(data);

            OnRecalculate?.Invoke(data.ResultMessage);
            // Update buttons are disabled whenever the result message locks calculation:
            // LockCalculation true gives ToggleUpdateButtons(false).
            _controls.ToggleUpdateButtons(!data.ResultMessage.LockCalculation);
        }

        private void OnTempPairRecalculate(object sender, EventArgs e)
        {
            RecalculateTempPair();
        }

        /// <summary>
        /// The animation is stopped before the working document is closed and its fragments
        /// deleted; the null checks let this run when the working copy has no document.
        /// </summary>
        internal void Cleanup()
        {
            _animationHandler.Stop();
            _tempPair?.Document?.Close();
            _tempPair?.DeleteFragments();
            diagnosticsHandler.ClearMessages();
        }

        /// <summary>
        /// Round trip from controls to model and back, without the material reload of
        /// UpdateGearPairFromControls and without any recalculation.
        /// </summary>
        internal void SyncGearPairWithControls()
        {
            _controls.UpdateGearPairFromControls(_tempPair.GearPair);
            _controls.UpdateFromModel(_tempPair.GearPair);
        }
    }
}
