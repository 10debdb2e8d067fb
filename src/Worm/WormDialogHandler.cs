/*
 * Connects the worm gear dialog to the calculation: a control change is routed through one handler
 * that copies dialog values into the gear input, recalculates through CalculatedWormGearData, and
 * pushes results and diagnostics back. Buttons open modal windows for accuracy, strength and
 * standard-control analysis; each recalculates with only its own option and recalculates again on
 * changes inside the window. Binding selects switch the command's input state so that the next
 * object passed to OnObjectSelected becomes the worm or wheel binding. IsSaved is true around
 * UpdateData calls before a recalculation and false around those after it.
 */
using System;
using SelroLia.Dialogs;
using SelroLia.Model;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin.Worm
{
    /// <summary>Класс обработчик действий пользователя на диалоге редактирования червячной передачи.</summary>
    internal class WormDialogHandler
    {
        /// <summary>Определяет, было ли сохранение изменений пользователя со времени последнего пересчёта параметров.</summary>
        public bool IsSaved { get; private set; }

        private readonly WormDialog _controls;
        private readonly Document _document;
        /// <summary>
        /// Holds the single shared result instance used by every recalculation started from this
        /// dialog.
        /// </summary>
        private readonly CalculatedWormGearData _calculatedWormGearData;
        public WormGearPair Gear { get; }
        public WormGearInput Input => Gear.Input;
        /// <summary>
        /// Replaced after each recalculation; the reset helpers read it before the next one, so
        /// they see the previous result.
        /// </summary>
        public ComputedWormData ComputedWormData { get; private set; }

        public BaseWormGearingCommand Command { get; }

        public DiagnosticsHandler Diagnostics { get; }

        public WormDialogHandler(BaseWormGearingCommand command, WormDialog controls, WormGearPair gear, SelroLia.Model.Document document)
        {
            Command = command;
            _controls = controls;
            _document = document;
            Diagnostics = new DiagnosticsHandler(document);
            _calculatedWormGearData = new CalculatedWormGearData(gear, document);
            Gear = gear;

            // The calculation runs before the first LoadInput, so the controls are first filled
            // from calculated values.
            RecalcIntermediate();
            LoadInput();
            controls.DialogEvents.InputChanged += OnControlsInputChanged;
        }

        private void LoadInput()
        {
            IsSaved = false;
            _controls.UpdateData(this);
        }

        private void SaveInput()
        {
            IsSaved = true;
            _controls.UpdateData(this);
        }

        private void OnControlsInputChanged(object? sender, EventArgs e)
        {
            if (sender is ButtonControl buttonControl)
            {
                OnButtonClicked(buttonControl);
            }
            else if (sender == _controls.BindingParams.WheelBindingSelect || sender == _controls.BindingParams.WormBindingSelect)
            {
                OnSelectControlChanged(sender, e);
            }
            else
            {
                // Generic path for all other controls: dialog values are saved into the input, the
                // sender decides which dependent values are reset, and the refreshed input is
                // loaded back.
                SaveInput();
                RecalcIntermediate(sender);
                LoadInput();
            }
        }

        private void OnButtonClicked(ButtonControl buttonControl)
        {
            // Accuracy group: both GOST buttons recalculate with AccuracyGost and the DIN button
            // with AccuracyDin, then the matching window opens.
            if (buttonControl == _controls.AccuracyDialog.Gost.ParamsButton ||
                buttonControl == _controls.AccuracyDialog.Gost.BacklashNormsButton ||
                buttonControl == _controls.AccuracyDialog.Din.StartAnalysisButton)
            {
                // Diagnostics are cleared here but nothing in this branch shows them again; a
                // failed recalculation leaves the previous ComputedWormData in place.
                Diagnostics.ClearMessages();
                try
                {
                    if (buttonControl == _controls.AccuracyDialog.Gost.ParamsButton ||
                        buttonControl == _controls.AccuracyDialog.Gost.BacklashNormsButton)
                    {
                        ComputedWormData = _calculatedWormGearData.Recalculate(WormCalculationOptions.AccuracyGost);
                    }
                    if (buttonControl == _controls.AccuracyDialog.Din.StartAnalysisButton)
                    {
                        ComputedWormData = _calculatedWormGearData.Recalculate(WormCalculationOptions.AccuracyDin);
                    }
                }
                catch (Exception)
                {
                    //ignored
                }

                WormModalDialogBase? window1 = null;
                if (buttonControl == _controls.AccuracyDialog.Gost.ParamsButton)
                {
                    window1 = new WormAccuracyParametersWindow();
                }
                else if (buttonControl == _controls.AccuracyDialog.Gost.BacklashNormsButton)
                {
                    window1 = new WormAccuracyBacklashNormsWindow();
                }
                else if (buttonControl == _controls.AccuracyDialog.Din.StartAnalysisButton)
                {
                    window1 = new WormAccuracyParametersWindowDin();
                }
                if (window1 == null) return;

                IsSaved = false;
                window1.UpdateData(this);
                if (window1 is WormAccuracyParametersWindowDin windowDin3967)
                {
                    windowDin3967.UpdateDataDin3967(this);
                }

                // Each change inside the modal window is synced into the input, recalculated with
                // the same single option as the button, and the window is refreshed; the handler
                // captures the clicked button and this window.
                window1.DialogEvents.InputChanged += (object? changedSender, EventArgs changedArgs) =>
                {
                    IsSaved = true;
                    window1.UpdateData(this);
                    IsSaved = false;

                    try
                    {
                        if (buttonControl == _controls.AccuracyDialog.Gost.ParamsButton ||
                            buttonControl == _controls.AccuracyDialog.Gost.BacklashNormsButton)
                        {
                            ComputedWormData = _calculatedWormGearData.Recalculate(WormCalculationOptions.AccuracyGost);
                        }
                        if (buttonControl == _controls.AccuracyDialog.Din.StartAnalysisButton)
                        {
                            ComputedWormData = _calculatedWormGearData.Recalculate(WormCalculationOptions.AccuracyDin);
                        }
                    }
                    catch (Exception)
                    {
                        //ignored
                    }

                    window1.UpdateData(this);
                };

                // The DIN window raises a second change event for its DIN 3967 part, handled the
                // same way but through UpdateDataDin3967 and always with AccuracyDin.
                if (window1 is WormAccuracyParametersWindowDin windowDin39671)
                {
                    windowDin39671.OnInputChanged += (object? changedSender, EventArgs changedArgs) =>
                    {
                        IsSaved = true;
                        windowDin39671.UpdateDataDin3967(this);
                        IsSaved = false;

                        try
                        {
                            ComputedWormData = _calculatedWormGearData.Recalculate(WormCalculationOptions.AccuracyDin);
                        }
                        catch (Exception)
                        {
                            //ignored
                        }
                        windowDin39671.UpdateDataDin3967(this);
                    };
                }

                // On OK the window's values are synced once more; cancelling skips that, but
                // changes already synced by the handlers above stay in the input.
                if (window1.ShowDialog())
                {
                    IsSaved = true;
                    window1.UpdateData(this);
                    if (window1 is WormAccuracyParametersWindowDin shownWindowDin3967)
                    {
                        shownWindowDin3967.UpdateDataDin3967(this);
                    }

                    IsSaved = false;
                }

                // Menus and buttons are refreshed whether the window was accepted or cancelled.
                Command?.ReinitAutomenuAndButtons();
            }

            // Strength group: both ISO buttons recalculate with StrengthIsoDin; the coefficients
            // window recalculates on each change, while the results window has no change handler.
            if (buttonControl == _controls.StrengthParams.StrengthStandardParams.Iso.IsoCoeffsButton ||
                buttonControl == _controls.StrengthParams.StrengthStandardParams.Iso.IsoResultsButton)
            {
                Diagnostics.ClearMessages();
                try
                {
                    //Мы устанавливаем опции только из нажатой кнопки
                    ComputedWormData = _calculatedWormGearData.Recalculate(WormCalculationOptions.StrengthIsoDin);
                }
                catch (Exception)
                {
                    //ignored
                }

                if (buttonControl == _controls.StrengthParams.StrengthStandardParams.Iso.IsoCoeffsButton)
                {
                    WormStrengthModalDialog? strengthCoeffWindow = new WormStrengthModalDialog();
                    if (strengthCoeffWindow == null) return;

                    IsSaved = false;
                    strengthCoeffWindow.UpdateData(this);

                    strengthCoeffWindow.DialogEvents.InputChanged += (object? changedSender, EventArgs changedArgs) =>
                    {
                        IsSaved = true;
                        strengthCoeffWindow.UpdateData(this);
                        IsSaved = false;

                        try
                        {
                            //Мы устанавливаем опции только из нажатой кнопки
                            ComputedWormData = _calculatedWormGearData.Recalculate(WormCalculationOptions.StrengthIsoDin);
                        }
                        catch (Exception)
                        {
                            //ignored
                        }

                        strengthCoeffWindow.UpdateData(this);
                    };

                    if (strengthCoeffWindow.ShowDialog())
                    {
                        IsSaved = true;
                        strengthCoeffWindow.UpdateData(this);
                        IsSaved = false;
                    }
                }

                if (buttonControl == _controls.StrengthParams.StrengthStandardParams.Iso.IsoResultsButton)
                {
                    var windowResult = new WormStrengthResultModalDialog();
                    if (windowResult == null) return;

                    IsSaved = false;
                    windowResult.UpdateData(this);

                    if (windowResult.ShowDialog())
                    {
                        IsSaved = true;
                        windowResult.UpdateData(this);
                        IsSaved = false;
                    }
                }
                Command?.ReinitAutomenuAndButtons();
            }

            // The window type follows the standard chosen in the input; any other standard opens
            // no window and returns before the menus are refreshed.
            if (buttonControl == _controls.StandardControllDialog.ParamsButton)
            {
                WormStandardControllModalDialogBase? window = null;
                Diagnostics.ClearMessages();
                try
                {
                    ComputedWormData = _calculatedWormGearData.Recalculate(WormCalculationOptions.StandardControll);
                }
                catch (Exception)
                {
                    //ignored
                }

                if (Gear.Input.StandardControllInput.Standard == WormStandardParametersType.Gost)
                {
                    window = new WormStandardControllModalDialogGost();
                }
                else if (Gear.Input.StandardControllInput.Standard == WormStandardParametersType.Din)
                {
                    window = new WormStandardControllModalDialogDin();
                }

                if (window == null) return;

                IsSaved = false;
                window.UpdateData(this);

                if (window.ShowDialog())
                {
                    IsSaved = true;
                    window.UpdateData(this);
                    IsSaved = false;
                }

                Command?.ReinitAutomenuAndButtons();
            }
        }

        private void OnSelectControlChanged(object? sender, EventArgs args)
        {
            // Ignored when there is no command or the arguments are not select-control state
            // updates.
            if (Command == null || !(args is ObjectSelectControlStateUpdateEventArgs updateArgs)) return;
            var isWormSelect = sender == _controls.BindingParams.WormBindingSelect;
            var isWheelSelect = sender == _controls.BindingParams.WheelBindingSelect;

            // Starting an edit only switches the command state; the binding itself is set later in
            // OnObjectSelected when an object is picked.
            if (updateArgs.HasNewEditBegun)
            {
                if (isWormSelect)
                {
                    Command.State = BaseWormGearingCommand.InputState.WormBinding;
                }
                else if (isWheelSelect)
                {
                    Command.State = BaseWormGearingCommand.InputState.WheelBinding;
                }
            }
            else if (updateArgs.HasActuallyRemovedObjects())
            {
                SaveInput();

                if (isWormSelect)
                    Gear.WormBinding.SetReference(null);
                else if (isWheelSelect)
                    Gear.WheelBinding.SetReference(null);

                RecalcIntermediate();
                LoadInput();

                Command.State = BaseWormGearingCommand.InputState.Default;
            }
        }

        private void RecalcIntermediate(object? sender = null)
        {
            // Resets run before the recalculation, so values copied from ComputedWormData come
            // from the previous run; the diagnostics shown afterwards follow the input's error
            // codes after the new run.
            ResetValuesBySender(sender);
            ComputedWormData = _calculatedWormGearData.Recalculate(WormCalculationOptions.Intermediate);
            ShowDiagnosticMessages();
            Command?.ReinitAutomenuAndButtons();
        }

        /// <summary>Сбросить некоторые значения в случае, если некоторые его Dependes вс обновились / не обновились</summary>
        private void ResetValuesBySender(object? sender)
        {
            // Switching between module and pitch, or between axial and normal, rewrites the module
            // field with the matching computed value.
            if (sender == _controls.GeometryCalcParams.WormModuleGroup.PitchModuleSelect ||
                sender == _controls.GeometryCalcParams.WormModuleGroup.PitchModuleTypeSelect)
            {
                ResetModuleValue(sender);
                ResetCenterDistance(sender);
            }

            if (sender == _controls.MainGeometryGrid.ModelTypeSelectControl)
            {
                ResetRatio();
            }

            // Choosing GOST 19650 sets centre distance to 100 and module to 4 and marks both as
            // not user-entered.
            if (sender == _controls.GeometryCalcParams.CalcStandardSelect && _controls.GeometryCalcParams.CalcStandardSelect.SelectedEnum == WormCalcStandard.Gost19650)
            {
                Input.MainParamsInput.CenterDistance.Set(100);
                Input.MainParamsInput.IsUserCenterDistance = false;
                Input.GeometryInput.Module.Set(4);
                Input.GeometryInput.UserModule = false;
            }

            // Entering by shift and diameter coefficients marks the centre distance as user-set.
            if (sender == _controls.MainGeometryGrid.InputTypeGost && _controls.MainGeometryGrid.InputTypeGost.SelectedEnum == BasicRelativeParametersInputTypeGost.ByShiftAndDiametersKoeff)
            {
                Input.MainParamsInput.IsUserCenterDistance = true;
            }
        }

        private void ResetRatio()
        {
            // Applies only under GOST 19650 with Ratio selected; the ratio is marked user-set even
            // when no computed value is available to copy.
            if (Input.GeometryInput.WormCalcStandard != WormCalcStandard.Gost19650) return;

            if (_controls.MainGeometryGrid.ModelTypeSelectControl.SelectedEnum == WormRatioInputType.Ratio)
            {
                Input.MainParamsInput.IsUserRatio = true;
                var standardGeometricalParameters = ComputedWormData?.WormGearData?.WormStandardGeometricalParameters;
                if (standardGeometricalParameters == null) return;
                Input.MainParamsInput.Ratio.Set(standardGeometricalParameters.GearRatio_u);
            }
        }

        private void ResetCenterDistance(object? sender)
        {
            // Copies the computed centre distance into the input and marks it user-set, but only
            // when the sender is the GOST input-type control set to ByCenterDistance.
            if (sender == _controls.MainGeometryGrid.InputTypeGost &&
                _controls.MainGeometryGrid.InputTypeGost.SelectedEnum == BasicRelativeParametersInputTypeGost.ByCenterDistance)
            {
                var standardGeometricalParameters = ComputedWormData?.WormGearData?.WormStandardGeometricalParameters;
                if (standardGeometricalParameters == null) return;
                Input.MainParamsInput.CenterDistance.Set(standardGeometricalParameters.CentreDistance_a);
                Input.MainParamsInput.IsUserCenterDistance = true;
            }
        }

        /// <summary>Сбросить модуль в значение действительного</summary>
        private void ResetModuleValue(object? sender)
        {
            var standardGeometricalParameters = ComputedWormData?.WormGearData?.WormStandardGeometricalParameters;
            if (standardGeometricalParameters == null) return;

            GeometryInput geometryInput = Gear.Input.GeometryInput;

            // One of four computed values is written to Module: for example, Pitch with Normal
            // gives NormalPitch_pn1, and Module with Axial gives AxialModule_mx1.
            double module = 0;
            if (geometryInput.WormPitchModuleInputType == WormPitchModuleInputType.Module)
            {
                if (geometryInput.WormPitchModuleType == WormPitchModuleType.Axial)
                {
                    module = standardGeometricalParameters.Module.AxialModule_mx1;
                }
                else
                {
                    module = standardGeometricalParameters.Module.NormalModule_mn;
                }
            }
            else
            {
                if (geometryInput.WormPitchModuleType == WormPitchModuleType.Axial)
                {
                    module = standardGeometricalParameters.Pitch.AxialPitch_px1;
                }
                else
                {
                    module = standardGeometricalParameters.Pitch.NormalPitch_pn1;
                }
            }

            geometryInput.Module.Set(module);
            // Under GOST 19650, switching the pitch-module select to Module also marks the module
            // as user-set; other changes leave the flag as it was.
            if (geometryInput.WormCalcStandard == WormCalcStandard.Gost19650)
            {
                WormPitchModuleInputTypeSelect wormModuleGroupPitchModuleSelect = _controls.GeometryCalcParams.WormModuleGroup.PitchModuleSelect;
                if (sender == wormModuleGroupPitchModuleSelect &&
                    wormModuleGroupPitchModuleSelect.SelectedEnum == WormPitchModuleInputType.Module)
                {
                    geometryInput.UserModule = true;
                }
            }
        }

        public void OnObjectSelected(ModelObject? selectedObject)
        {
            if (Command == null) return;

            // A topological reference is replaced by a new reference from its Topol, falling back
            // to the original when Topol is null or gives no reference.
            if (selectedObject is TopolReference topolReference)
            {
                selectedObject = topolReference.Topol?.CreateReference() ?? selectedObject;
            }

            // A selection counts only while a binding select is being edited; in the Default state
            // it is ignored.
            if (Command.State != BaseWormGearingCommand.InputState.Default)
            {
                if (selectedObject is Object3D obj)
                {
                    if (Command.State == BaseWormGearingCommand.InputState.WormBinding)
                    {
                        Gear.WormBinding.SetReference(obj);

                    }
                    else if (Command.State == BaseWormGearingCommand.InputState.WheelBinding)
                    {
                        Gear.WheelBinding.SetReference(obj);
                    }

                    // Once a body is bound, chamfering is switched on if the gear allows an
                    // automatic chamfer and it is currently off.
                    if (!Gear.Input.CorrectionInput.ChamferParameters.Enabled &&
                        Gear.CanHaveAutoChamfer())
                    {
                        Gear.Input.CorrectionInput.ChamferParameters.Enabled = true;
                    }
                }
                // Runs even when the picked object is not an Object3D, and the state returns to
                // Default either way, so one pick ends the edit.
                RecalcIntermediate();
                LoadInput();

                Command.State = BaseWormGearingCommand.InputState.Default;
            }
        }

        public bool CanOk()
        {
            // OK is allowed only while Diagnostics reports no blocking warnings.
            return !Diagnostics.HasBlockingWarnings;
        }

        internal void ShowDiagnosticMessages()
        {
            Diagnostics.ClearMessages();
            // ErrorCodes is treated as a set of flags: one message is shown for each set code
            // other than Ok. Example: LoftError with CalculationChamfer gives two messages, the
            // first blocking and the second not; a code missing from IsLockCalculationCode's
            // switch throws.
            var result = Input.ErrorCodes;
            if (result != WormErrorCode.Ok)
            {
                foreach (WormErrorCode errorCode in (WormErrorCode[])Enum.GetValues(typeof(WormErrorCode)))
                {
                    if (errorCode != WormErrorCode.Ok && result.HasFlag(errorCode))
                    {
                        bool isBlocking = WormErrorHandling.IsLockCalculationCode(errorCode);
                        Diagnostics.ShowMessage(new ResultMessage(errorCode.GetDescription(), isBlocking, true));
                    }
                }
            }
        }
    }
}
