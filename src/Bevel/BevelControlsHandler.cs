/*
 * Connects the bevel gearing dialog to a BevelGearPair model. Control edits are saved into the
 * model, recalculated through CalculatedBevelGearData, and the results and diagnostics are loaded
 * back into the dialog. The constructor runs one full load-and-calculate cycle before it attaches
 * any handlers. Each analysis button saves the dialog, recalculates with the flags of the selected
 * standard through BackgroundOperationHandler, then opens a result window; the accuracy and
 * strength coefficient windows recalculate again on every edit made in them. With a command the
 * binding selectors drive its input state, and without one the bindings are locked.
 */
using System;
using System.Windows.Forms;
using SelroLia.Dialogs;
using TFGearsPlugin.Commands.CalculatedModelData;
using Debug = System.Diagnostics.Debug;
using ArgumentOutOfRangeException = System.ArgumentOutOfRangeException;
using SelroLia.Model;
using SelroLia.Gears.Plugin.Interface.Bevel;
using System.Windows;
using SelroLia.Gears.Bevel;
using StandardGeomAnalysisWindow = SelroLia.Gears.Plugin.Interface.Bevel.StandardGeomAnalysisWindow;
using System.Linq;
using SelroLia.Model.Units;
using GostCutterHeadDiameterTableWindowVM = SelroLia.Gears.Plugin.Interface.Bevel.GostCutterHeadDiameterTableWindowVM;
using GostCutterHeadDiameterTableWindow = SelroLia.Gears.Plugin.Interface.Bevel.GostCutterHeadDiameterTableWindow;

namespace SelroLia.Gears.Plugin.Bevel
{
    class BevelControlsHandler
    {
        /// <summary>
        /// Optional listener; CalcIntermediate calls its OnParametersRecalculated only after a
        /// calculation and reload that finished without throwing.
        /// </summary>
        public IIntermediateRecalculation IntermediateRecalculation { get; set; }

        private readonly GearingDialog _controls;
        private readonly BevelGearPair _bevelGear;
        private readonly Model.Document _document;
        private readonly BaseBevelGearingCommand _command;
        private readonly DiagnosticsHandler _diagnosticsHandler;
        private readonly CalculatedBevelGearData _calculatedBevelGearData;
        /// <summary>
        /// One handler serves every analysis button. Each Start call gets a work delegate that
        /// recalculates and returns null, and a second delegate that takes that result, ignores it
        /// and opens the window.
        /// </summary>
        private readonly BackgroundOperationHandler _backgroundOperationHandler = new BackgroundOperationHandler();
        private readonly MaterialLoader _materialLoader;
        /// <summary>
        /// Set when the last CalcIntermediate threw and cleared at the start of the next one; CanOk
        /// refuses while it is true.
        /// </summary>
        private bool _calculationFailed;

        public BevelControlsHandler(GearingDialog controls, BevelGearPair bevelGear, Model.Document document, BaseBevelGearingCommand command = null)
        {
            _controls = controls;
            _bevelGear = bevelGear;
            _document = document;
            _command = command;
            _diagnosticsHandler = new DiagnosticsHandler(document);
            _calculatedBevelGearData = new CalculatedBevelGearData(_bevelGear, document);
            _materialLoader = new MaterialLoader(document);

            // The stored values are shown first. The selected accuracy standard's flag is then
            // added, so the first results include its accuracy analysis.
            LoadInput();
            BevelCalcOptions beforeCalcOptions = BevelCalcOptions.None;
            _calculatedBevelGearData.FillSelectedAccuracyAnalysisOption( ref beforeCalcOptions);
            CalcIntermediate(beforeCalcOptions);

            // Handlers are attached only after the initial load and calculation, so anything those
            // steps raise does not reach them.
            controls.InputChanged += OnControlsInputChanged;
            _controls.StartStandardGeomAnalysis.Clicked += OnStartStandardGeomAnalysisClicked;

            _controls.StrengthIsoCoeffsButton.Clicked += OnStartStrengthIsoCoeffsClicked;
            _controls.StrengthIsoResultsButton.Clicked += OnStrengthIsoResultsClicked;

            _controls.AccuracyGostParamsButton.Clicked += OnAccuracyGostParamsButtonClicked;
            _controls.AccuracyGostBacklashButton.Clicked += OnAccuracyGostBacklashButtonClicked;

            _controls.AccuracyIsoAnalysisButton.Clicked += OnAccuracyIsoAnalysisClicked;
            _controls.AccuracyDinAnalysisButton.Clicked += OnAccuracyDinAnalysisClicked;
            _controls.GostCutterDiameterButton.Clicked += OnGostCutterHeadDiameterTableWindow;
            

            // The binding handlers below use _command without a null check, which holds because
            // they are subscribed only in this branch.
            if (command != null)
            {
                controls.PinionBinding.ObjectSelectControl.StateUpdated += OnPinionObjectStateUpdated;
                controls.PinionBinding.LcsSelectControl.StateUpdated += OnPinionLcsStateUpdated;
                controls.WheelBinding.ObjectSelectControl.StateUpdated += OnWheelObjectStateUpdated;
                controls.WheelBinding.LcsSelectControl.StateUpdated += OnWheelLcsStateUpdated;
            }
            else
            {
                controls.PinionBinding.Lock();
                controls.WheelBinding.Lock();
            }
        }

        private void OnAccuracyIsoAnalysisClicked(object sender, BaseEventArgs e)
        {
            ShowAccuracyWindow(new StandardAccuracyIsoResultsWindow());
        }

        private void OnAccuracyDinAnalysisClicked(object sender, BaseEventArgs e)
        {
            ShowAccuracyWindow(new StandardAccuracyDinResultsWindow());
        }

        /// <summary>
        /// Shared by the GOST, ISO and DIN accuracy buttons: the window type decides what is shown,
        /// while the flags always come from the accuracy standard currently stored in the model.
        /// </summary>
        private void ShowAccuracyWindow(IStandardAccuracyAnalysisWindow window)
        {
            SaveInput();

            // Options are fixed here and captured by the lambda below, so edits inside the window
            // recalculate with the standard chosen at click time.
            var options = BevelCalcOptions.None;
            _calculatedBevelGearData.FillSelectedAccuracyAnalysisOption(ref options);

            _backgroundOperationHandler.Start<object>(() =>
            {
                try
                {
                    // If Recalculate throws, the exception is dropped and the window still opens.
                    // When the failure came after its Invalidate step, reading ComputedBevelData
                    // below recalculates again with no flags.
                    _calculatedBevelGearData.Recalculate(options);
                }
                catch (Exception e)
                {

                }
                return null;

            }, _ =>
            {
                window.LoadInput(_bevelGear, _calculatedBevelGearData.ComputedBevelData);

                // Each edit in the window is written to the model, recalculated and loaded back,
                // so the window shows results for its own current values.
                window.OnInputChanged += (changedSender, changedArgs)=>
                {
                    window.SaveInput(_bevelGear);
                    try
                    {
                        _calculatedBevelGearData.Recalculate(options);
                    }
                    catch (Exception e)
                    {

                    }
                    window.LoadInput(_bevelGear, _calculatedBevelGearData.ComputedBevelData);
                };
                
                // On confirmation the window's values go into the model and the main dialog is
                // reloaded through LoadInput, which does not recalculate.
                if (window.ShowDialog())
                {
                    window.SaveInput(_bevelGear);
                    LoadInput();
                }
            });
        }

        private void OnAccuracyGostParamsButtonClicked(object sender, BaseEventArgs e)
        {
            ShowAccuracyWindow(new StandardAccuracyAnalysisWindow());
        }

        private void OnAccuracyGostBacklashButtonClicked(object sender, BaseEventArgs e)
        {
            ShowAccuracyWindow(new StandardAccuracyBacklashWindow());
        }

        private void OnStrengthIsoResultsClicked(object sender, BaseEventArgs e)
        {
            SaveInput();

            var window = new StandardStrengthAnalysisWindow(_bevelGear);

            _backgroundOperationHandler.Start<object>(() =>
            {
                // The flag lookup is outside the try, so a strength standard other than ISO23509
                // makes FillSelectedStrengthAnalysisOption throw ArgumentOutOfRangeException out
                // of this delegate.
                BevelCalcOptions options = BevelCalcOptions.None;
                _calculatedBevelGearData.FillSelectedStrengthAnalysisOption(ref options);
                try
                {
                    _calculatedBevelGearData.Recalculate(options);
                }
                catch (Exception)
                {

                }
                
                return null;
            }, _ =>
            {
                window.LoadIntermediate(_calculatedBevelGearData.ComputedBevelData);
                window.ShowDialog();
            });
        }

        private void OnStartStrengthIsoCoeffsClicked(object sender, BaseEventArgs e)
        {
            SaveInput();

            var window = new StandardStrengthCoeffWindow(_bevelGear);

            var options = BevelCalcOptions.None;
            _calculatedBevelGearData.FillSelectedStrengthAnalysisOption(ref options);

            _backgroundOperationHandler.Start<object>(() =>
            {
                try
                {
                    _calculatedBevelGearData.Recalculate(options);
                }
                catch (Exception err)
                {

                }
                return null;

            }, _ =>
            {
                window.LoadInput(_bevelGear, _calculatedBevelGearData.ComputedBevelData);

                // Subscribed on the window's Controls rather than the window itself. Each edit
                // saves, recalculates with the captured strength flag and reloads the window.
                window.Controls.OnInputChanged  += (changedSender, changedArgs)=>
                {
                    window.SaveInput(_bevelGear);
                    try
                    {
                        _calculatedBevelGearData.Recalculate(options);
                    }
                    catch (Exception err)
                    {

                    }
                    
                    window.LoadInput(_bevelGear, _calculatedBevelGearData.ComputedBevelData);
                };
                // Confirmed coefficients are written to the model only; the main dialog's controls
                // pick them up on the next LoadInput or CalcIntermediate.
                if (window.ShowDialog())
                    window.SaveInput(_bevelGear);
            });
        }

        private void OnPinionObjectStateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
        {
            if (e.HasNewEditBegun)
            {
                _command.State = BaseBevelGearingCommand.InputState.PinionObjectSelection;
                
            }
            else if (e.HasActuallyRemovedObjects())
            {
                // Only the first removed entry is inspected, and the command is told only when its
                // PlainObject is not empty. The wheel handler below forwards any removal without
                // this check.
                var removedBeginAndEnd = e.RemovedObjects.FirstOrDefault().PlainObject;
                if (!removedBeginAndEnd.IsEmpty)
                    _command.OnPinionBindingObjectRemoved();
            }
        }

        private void OnPinionLcsStateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
        {
            if (e.HasNewEditBegun)
                _command.State = BaseBevelGearingCommand.InputState.PinionLcsSelection;
            else if(e.HasActuallyRemovedObjects())
                _command.OnPinionBindingLCSRemoved();
        }

        private void OnWheelObjectStateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
        {
            if (e.HasNewEditBegun)
                _command.State = BaseBevelGearingCommand.InputState.WheelObjectSelection;
            else if(e.HasActuallyRemovedObjects())
            {
                _command.OnWheelBindingObjectRemoved();
            }
        }

        private void OnWheelLcsStateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
        {
            if (e.HasNewEditBegun)
                _command.State = BaseBevelGearingCommand.InputState.WheelLcsSelection;
            else if(e.HasActuallyRemovedObjects())
                _command.OnWheelBindingLCSRemoved();
        }

        internal void LoadInput()
        {
			_controls.LoadInput(_bevelGear);
			_controls.UpdateAvailability();
        }

        internal void SaveInput()
        {
            // Controls are written into the model first, then material parameters are reloaded so
            // they follow the values just saved.
            _controls.SaveInput(_bevelGear);

            _materialLoader.ReloadMaterialParameters(_bevelGear);
        }

        private void OnControlsInputChanged(object sender, EventArgs e)
        {
			_controls.UpdateAvailability();
            SaveInput();

            var options = BevelCalcOptions.None;
            if (sender != null)
            {
                // Both pitch error inputs and the accuracy standard selector add the selected
                // accuracy flag. Recalculate adds the same flag itself for non-Nominal tolerance,
                // so these branches change the result only when the tolerance type is Nominal.
                if (sender == _controls.AccuracyPitchErrorPinion || sender == _controls.AccuracyPitchErrorWheel)
                    _calculatedBevelGearData.FillSelectedAccuracyAnalysisOption(ref options);
                else if(sender == _controls.AccuracyStandardSelect)
                    _calculatedBevelGearData.FillSelectedAccuracyAnalysisOption(ref options);
                else if (sender == _controls.MiddleSpiralAngleControl.TiltSelectControl)
                {
                    var input = _bevelGear.Parameters.MainGearingInput;
                    // Spiral hand and hypoid shift direction are kept paired in the model: Left
                    // gives Down and Right gives Up, and other hand values leave the direction as
                    // it is. CalcIntermediate then reloads the controls from the model, so the
                    // shift selector shows the new direction.
                    switch (input.AngleType)
                    {
                        case AngleType.Left:
                            input.HypoidShiftDirection = HypoidShiftDirection.Down;
                            break;
                        case AngleType.Right:
                            input.HypoidShiftDirection = HypoidShiftDirection.Up;
                            break;
                    }
                }
                else if (sender == _controls.HypoidShiftGrid.DirectionSelect)
                {
                    var input = _bevelGear.Parameters.MainGearingInput;

                    // The reverse pairing is Up to Right and Down to Left, so changing either
                    // selector keeps the other consistent.
                    switch (input.HypoidShiftDirection)
                    {
                        case HypoidShiftDirection.Up:
                            input.AngleType = AngleType.Right;
                            break;
                        case HypoidShiftDirection.Down:
                            input.AngleType = AngleType.Left;
                            break;
                    }
                }
            }
            CalcIntermediate(options);
        }

        public void CalcIntermediate(BevelCalcOptions options = BevelCalcOptions.None)
        {

            try
            {
                _calculationFailed = false;
                _diagnosticsHandler.ClearMessages();

                _calculatedBevelGearData.Recalculate(options);

                var bevelGearData = _calculatedBevelGearData.ComputedBevelData.BevelGearData;
                BevelOutParameters.BevelParametersDiagnostic diagnostics = bevelGearData.BevelOutParameters.ParametersDiagnostic;
                PrintErrorMessages(diagnostics);

                // The model is loaded back into the controls because Recalculate may have changed
                // it through FixIncorrectInput and AssignDefaults. The computed values are shown
                // afterwards.
                _controls.LoadInput(_bevelGear);
                _controls.LoadFromIntermediate(_bevelGear, bevelGearData, _document);
                _controls.UpdateAvailability();

                this.IntermediateRecalculation?.OnParametersRecalculated();
            }
            catch (Exception e)
            {
                // On failure the controls keep their previous computed values and the messages
                // stay cleared. Only this flag records the failure, and it makes CanOk return
                // false.
                _calculationFailed = true;
                Debug.WriteLine(e);
            }
        }

        private void PrintErrorMessages(BevelOutParameters.BevelParametersDiagnostic diagnostics)
        {
            // Each diagnostic flag is checked on its own, so several messages can be shown
            // together; with no flag set, the list ends up empty.
            _diagnosticsHandler.ClearMessages();

            if (diagnostics.InCorrectionAxisAngle)
            {
                _diagnosticsHandler.ShowMessage(ResultMessage.InCorrectionAxisAngle);
            }

            if (diagnostics.InCorrectionChamfer)
            {
                _diagnosticsHandler.ShowMessage(ResultMessage.InCorrectionChamfer);
            }

            if (diagnostics.InCorrectionToothTransitonSurface)
            {
                _diagnosticsHandler.ShowMessage(ResultMessage.InCorrectionToothTransitonSurface);
            }

            if (diagnostics.SimplifiedToothTransitonSurface)
            {
                _diagnosticsHandler.ShowMessage(ResultMessage.SimplifiedToothTransitonSurface);
            }

            if (diagnostics.InCorrectionToolParameters)
            {
                _diagnosticsHandler.ShowMessage(ResultMessage.InCorrectionToolParameters);
            }

            if (diagnostics.ZerolTipToothThickeness)
            {
                _diagnosticsHandler.ShowMessage(ResultMessage.IncorrectZerolTipToothThickness);
            }

            if (diagnostics.InCorrectionFaceWidth)
            {
                _diagnosticsHandler.ShowMessage(ResultMessage.InCorrectionFaceWidth);
            }
        }

        public void Cleanup()
        {
            _diagnosticsHandler.ClearMessages();
        }

        public bool CanOk()
        {
            // OK is allowed only when the last CalcIntermediate did not throw and the diagnostics
            // handler reports no blocking warning.
            return !_diagnosticsHandler.HasBlockingWarnings && !_calculationFailed;
        }

        private void OnStartStandardGeomAnalysisClicked(object sender, BaseEventArgs e)
        {
            SaveInput();

            var window = new  StandardGeomAnalysisWindow(_bevelGear);

            _backgroundOperationHandler.Start<object>(() =>
            {
                BevelCalcOptions options = BevelCalcOptions.None;
                _calculatedBevelGearData.FillSelectedGeomAnalysisOption(ref options);
                try
                {
                    _calculatedBevelGearData.Recalculate(options);
                }
                catch (Exception err)
                {

                }
                return null;
            }, _ =>
            {
                window.LoadIntermediate(_calculatedBevelGearData.ComputedBevelData);
                window.ShowDialog();
            });
        }

        private void OnGostCutterHeadDiameterTableWindow(object sender, BaseEventArgs e)
        {
            GostCutterHeadDiameterTableWindow window = new GostCutterHeadDiameterTableWindow();
            // The table is taken from the last computed data without saving the dialog first. If
            // nothing is cached, the ComputedBevelData getter recalculates with no flags.
            GostCutterHeadDiameterTableWindowVM VM =
                new GostCutterHeadDiameterTableWindowVM(_calculatedBevelGearData.ComputedBevelData.BevelGearData
                .BevelStandardGeometricalParameters.ToolGost.CutterHeadDiameterTable);
            window.VM = VM;
            window.Show();
            window.Closing += GostCutterHeadDiameterTableWindowClose;

        }

        private void GostCutterHeadDiameterTableWindowClose(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var data = (((GostCutterHeadDiameterTableWindow)sender).VM).SelectedItem;

             if (data != null)
             {
                // Only a selected row marked as standard is applied. Its diameter is stored in
                // millimetres, and CalcIntermediate recalculates and reloads the dialog, which
                // then shows it. Closing with no selection or with a non-standard row changes
                // nothing.
                if (data.IsByStandrad  )
                {
                    _bevelGear.Parameters.ToolInput.GostCutterHeadDiameter.Set(data.CutterDiameter.Value,
                      null, StandardUnits.Length.Millimeter);
                    var options = BevelCalcOptions.None;
                    CalcIntermediate(options);
                }
             }
        }
    }
}
