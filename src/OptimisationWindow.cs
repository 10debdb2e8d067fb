/*
 * Builds the offset optimisation dialog on one page. It holds inputs for the search (method,
 * pinion or gear, plot accuracy, top thickness coefficients, shift limits, step, step limit, axial
 * overlap), Start and Stop buttons, read-only progress fields and a hidden warning. FillDialog
 * loads the inputs from dialog data, and GetInput and GetTypeCalculation read them back.
 * UpdateProgress and ShowStepExceededWarning report on a search, and UpdateControlsBusy or
 * UpdateControlsIdle switch which controls are enabled. The window runs no search itself;
 * StartButton and StopButton are exposed for the caller to handle.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Окно оптимизации смещений: исходные данные поиска, запуск и остановка, ход поиска.
    /// </summary>
    internal class OptimisationWindow : ModalDialog
    {
        /// <summary>
        /// These search inputs, together with StartButton, are enabled and disabled as one group in
        /// SetIdle.
        /// </summary>
        private readonly EnumSelectControl<OptimisationMethodType> _method;
        private readonly EnumSelectControl<AnalysisType> _type;
        private readonly EnumSelectControl<TypeCalculationPlot> _calculationType;
        private readonly NumericInputControl _pinionTopThickness;
        private readonly NumericInputControl _gearTopThickness;
        private readonly NumericInputControl _positiveLimit;
        private readonly NumericInputControl _negativeLimit;
        private readonly NumericInputControl _step;
        private readonly NumericInputControl _maximumStepNumber;
        private readonly NumericInputControl _axialOverlap;

        /// <summary>
        /// Progress outputs, created read-only by AddOutput and written only by UpdateProgress.
        /// </summary>
        private readonly NumericInputControl _iteration;
        private readonly NumericInputControl _pinionOffset;
        private readonly NumericInputControl _gearOffset;
        private readonly NumericInputControl _stressMaximum;
        private readonly NumericInputControl _pinionCurrentTopThickness;
        private readonly NumericInputControl _gearCurrentTopThickness;
        private readonly NumericInputControl _sectionOverlap;
        /// <summary>
        /// Starts hidden, is shown by ShowStepExceededWarning, and is hidden again by FillDialog or
        /// when a search starts.
        /// </summary>
        private readonly StaticTextControl _stepExceededWarning;

        public ButtonControl StartButton { get; private set; }

        public ButtonControl StopButton { get; private set; }

        /// <summary>
        /// Controls are added in display order: selectors, inputs, buttons, separator, outputs,
        /// warning.
        /// </summary>
        public OptimisationWindow() : base(Resources.IDS_OptimisationWindowTitle)
        {
            var form = new ControlsWindowForm { Caption = Resources.IDS_OffsetOptimisation };

            // Only step-by-step search is offered, so it is the one method that can be selected.
            _method = new EnumSelectControl<OptimisationMethodType> { Label = Resources.IDS_OptimisationMethodSelection };
            _method.AddItem(OptimisationMethodType.StepByStep, Resources.IDS_StepByStepSearch);
            _type = new EnumSelectControl<AnalysisType> { Label = Resources.IDS_OptimisationType };
            _type.AddItem(AnalysisType.Pinion, Resources.IDS_PinionLabel);
            _type.AddItem(AnalysisType.Gear, Resources.IDS_GearLabel);
            // This selector has no label, and its value lives in the dialog data outside
            // OptimisationInput (see FillDialog and GetTypeCalculation).
            _calculationType = new EnumSelectControl<TypeCalculationPlot>();
            _calculationType.AddItem(TypeCalculationPlot.Normal, Resources.IDS_CalculationTypeOne);
            _calculationType.AddItem(TypeCalculationPlot.Specified, Resources.IDS_CalculationTypeTwo);
            form.Controls.Add(_method);
            form.Controls.Add(_type);
            form.Controls.Add(_calculationType);

            _pinionTopThickness = AddInput(form, Resources.IDS_PinionSharpeningCoefficient);
            _gearTopThickness = AddInput(form, Resources.IDS_GearSharpeningCoefficient);
            _positiveLimit = AddInput(form, Resources.IDS_PositiveShiftLimit);
            _negativeLimit = AddInput(form, Resources.IDS_NegativeShiftLimit);
            _step = AddInput(form, Resources.IDS_OptimisationStep);
            _maximumStepNumber = AddInput(form, Resources.IDS_MaximumStepNumber);
            // The field is marked integral, yet GetInput still rounds its value to an int.
            _maximumStepNumber.IsIntegral = true;
            _axialOverlap = AddInput(form, Resources.IDS_AxialOverlapCoefficientLabel);

            var buttons = new GroupControl { Orientation = GroupControlOrientation.Horizontal };
            StartButton = new ButtonControl { Text = Resources.IDS_StartOptimisation };
            StopButton = new ButtonControl { Text = Resources.IDS_StopOptimisation };
            buttons.Children.Add(StartButton);
            buttons.Children.Add(StopButton);
            form.Controls.Add(buttons);

            form.Controls.Add(new SeparatorControl());
            _iteration = AddOutput(form, Resources.IDS_StepNumber);
            _pinionOffset = AddOutput(form, Resources.IDS_PinionShiftLabel);
            _gearOffset = AddOutput(form, Resources.IDS_GearShiftLabel);
            _stressMaximum = AddOutput(form, Resources.IDS_MaximumStress);
            // These two outputs reuse the sharpening-coefficient labels of the inputs above, so
            // the input and output fields share captions.
            _pinionCurrentTopThickness = AddOutput(form, Resources.IDS_PinionSharpeningCoefficient);
            _gearCurrentTopThickness = AddOutput(form, Resources.IDS_GearSharpeningCoefficient);
            _sectionOverlap = AddOutput(form, Resources.IDS_EndOverlapCoefficientLabel);

            _stepExceededWarning = new StaticTextControl { Text = Resources.IDS_OptimisationStepsExceededLimit, IsVisible = false };
            form.Controls.Add(_stepExceededWarning);

            // Everything sits on a single page, in the order the controls were added.
            Pages.Add(new ModalDialogPage(form));
        }

        /// <summary>
        /// Adds a labelled numeric field to the form and returns it so the caller can keep a
        /// reference.
        /// </summary>
        private static NumericInputControl AddInput(ControlsWindowForm form, string label)
        {
            var input = new NumericInputControl { Label = label };
            form.Controls.Add(input);
            return input;
        }

        /// <summary>
        /// Builds on AddInput, so outputs are also placed on the form in call order before being
        /// made read-only.
        /// </summary>
        private static NumericInputControl AddOutput(ControlsWindowForm form, string label)
        {
            var output = AddInput(form, label);
            output.IsReadOnly = true;
            return output;
        }

        /// <summary>
        /// Заполняет окно исходными данными оптимизации передачи.
        /// </summary>
        public void FillDialog(DialogData dialogData)
        {
            // When no input is stored, a fresh OptimisationInput supplies the values, so the
            // fields are filled either way.
            var input = dialogData.OptimisationInput ?? new OptimisationInput();

            _method.SelectedEnum = input.OptimisationMethodType;
            _type.SelectedEnum = input.Type;
            // Plot accuracy is read from the dialog data itself, not from the optimisation input.
            _calculationType.SelectedEnum = dialogData.TypeCalculationPlot;
            _pinionTopThickness.Value = input.PinionTopThicknessCoefficient;
            _gearTopThickness.Value = input.GearTopThicknessCoefficient;
            _positiveLimit.Value = input.ShiftPositiveLimit;
            _negativeLimit.Value = input.ShiftNegativeLimit;
            _step.Value = input.Step;
            _maximumStepNumber.Value = input.MaximumStepNumber;
            _axialOverlap.Value = input.AxialOverlapCoefficient;
            // Clears any warning left over from an earlier search.
            _stepExceededWarning.IsVisible = false;
        }

        /// <summary>
        /// Исходные данные оптимизации, заданные в окне.
        /// </summary>
        public OptimisationInput GetInput()
        {
            // Returns a new object on each call, and plot accuracy is not part of it. The step
            // limit is rounded to the nearest integer, so a value of 12.6 becomes 13.
            return new OptimisationInput
            {
                OptimisationMethodType = _method.SelectedEnum,
                Type = _type.SelectedEnum,
                PinionTopThicknessCoefficient = _pinionTopThickness.Value,
                GearTopThicknessCoefficient = _gearTopThickness.Value,
                ShiftPositiveLimit = _positiveLimit.Value,
                ShiftNegativeLimit = _negativeLimit.Value,
                Step = _step.Value,
                MaximumStepNumber = (int)System.Math.Round(_maximumStepNumber.Value),
                AxialOverlapCoefficient = _axialOverlap.Value
            };
        }

        /// <summary>
        /// Точность расчета графиков, выбранная в окне.
        /// </summary>
        public TypeCalculationPlot GetTypeCalculation()
        {
            return _calculationType.SelectedEnum;
        }

        /// <summary>
        /// Показывает ход поиска.
        /// </summary>
        public void UpdateProgress(OptimisationStepProgress progress)
        {
            // Overwrites all seven outputs from one progress snapshot and keeps nothing from
            // earlier calls.
            _iteration.Value = progress.Iteration;
            _pinionOffset.Value = progress.CurrentOffsetPinion;
            _gearOffset.Value = progress.CurrentOffsetGear;
            _stressMaximum.Value = progress.CurrentStressMaximum;
            _pinionCurrentTopThickness.Value = progress.PinionTopThicknessCoefficient;
            _gearCurrentTopThickness.Value = progress.GearTopThicknessCoefficient;
            _sectionOverlap.Value = progress.SectionOverlap;
        }

        /// <summary>
        /// Предупреждает, что поиск достиг наибольшего числа шагов.
        /// </summary>
        public void ShowStepExceededWarning()
        {
            _stepExceededWarning.IsVisible = true;
        }

        /// <summary>
        /// Поиск идет: исходные данные и запуск недоступны, доступна остановка.
        /// </summary>
        public void UpdateControlsBusy()
        {
            SetIdle(false);
        }

        /// <summary>
        /// Поиск не идет: исходные данные и запуск доступны.
        /// </summary>
        public void UpdateControlsIdle()
        {
            SetIdle(true);
        }

        private void SetIdle(bool idle)
        {
            // The inputs and Start share one enabled state, while Stop always takes the opposite
            // state, so exactly one of Start and Stop can be clicked.
            foreach (BaseControl control in new BaseControl[] { _method, _type, _calculationType, _pinionTopThickness, _gearTopThickness,
                _positiveLimit, _negativeLimit, _step, _maximumStepNumber, _axialOverlap, StartButton })
            {
                control.IsEnabled = idle;
            }

            StopButton.IsEnabled = !idle;
            // Starting a search hides the step-limit warning. Going idle leaves it as it is, so a
            // search that has just ended can still show it.
            if (!idle)
            {
                _stepExceededWarning.IsVisible = false;
            }
        }
    }
}
