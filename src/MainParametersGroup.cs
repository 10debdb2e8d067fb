/*
 * Builds the panel of main gear-pair inputs (ratio, leaning, center distance, backlash, tooth
 * numbers, depths, tool shifts and tip-radius factors) and keeps it in step with the stored
 * parameters. The constructor creates the controls, nests pinion/gear pairs in horizontal
 * sub-groups and wires events. Value edits go to controlsData.TriggerInputChanged, and lock
 * toggles adjust the partner control before calling controlsData.UpdateAvailability. LoadData and
 * SaveFromControls move values between GearPair.Parameters and the controls, with lock states
 * recording which side is user-driven. UpdateAvailability reads three selector controls to set
 * enabling, visibility and lock modes. LoadFromIntermediate and ShowCalculateedShifts copy
 * computed GearData into the controls.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Группа основных параметров.
    /// </summary>
    internal class MainParametersGroup : GroupControl
    {
        private readonly StandardValuesLoader standardValuesLoader;
        /// <summary>
        /// Its SelectedEnum (Model.StandardValue or Model.NumberGearTeeth) picks the branch taken
        /// in UpdateAvailability, SaveFromControls and LoadFromIntermediate.
        /// </summary>
        private readonly ModelSelectControl modelSelectControl;
        /// <summary>
        /// Both read and written here: its SelectControl's ShiftModel drives shift-control enabling
        /// and lock modes, and this class toggles the EquallyDistributed item and the
        /// CalcOffsetsButton visibility.
        /// </summary>
        private readonly CalcOffsetsGroup calcOffsetsGroup;
        /// <summary>
        /// Only its Gost choice is tested; it hides the backlash input and the tip-radius-factor
        /// group, and any other standard shows them.
        /// </summary>
        private readonly GeometricCalcStandardSelectControl _geometricCalcStandardSelectControl;
        /// <summary>
        /// Shared sink for this panel's notifications: value edits call TriggerInputChanged, lock
        /// toggles call UpdateAvailability. It is also handed to LeaningGroupControl.
        /// </summary>
        private readonly IControlsData controlsData;

        /// <summary>
        /// Панель ввода передаточного отношения.
        /// </summary>
        public NumericInputControl TransmissionRatioControl { get; private set; }

        /// <summary>
        /// Панель параметров наклона.
        ///</summary>
        public LeaningGroupControl LeaningGroupControl { get; private set; }

        /// <summary>
        /// Панель ввода межосевого расстояния.
        /// </summary>
        public NumericInputControl CenterDistanceControl { get; private set; }

        /// <summary>
        /// Панель ввода гарантированного бокового зазора.
        /// </summary>
        public NumericInputControl BacklashControl { get; private set; }

        /// <summary>
        /// Панель ввода количества зубьев.
        /// </summary>
        public GroupControl TeethNumberGroupControl { get; private set; }

        /// <summary>
        /// Панель количества зубьев шестерни.
        /// </summary>
        public NumericInputControl PinionTeethNumberControl { get; private set; }

        /// <summary>
        /// Панель количества зубьев колеса.
        /// </summary>
        public NumericInputControl GearTeethNumberControl { get; private set; }

        /// <summary>
        /// Панель ввода рабочей глубины зацепления.
        /// </summary>
        public GroupControl DepthGroupControl { get; private set; }

        /// <summary>
        /// Панель рабочей глубины зацепления шестерни.
        /// </summary>
        public NumericInputControl PinionDepthControl { get; private set; }

        /// <summary>
        /// Панель рабочей глубины зацепления колеса.
        /// </summary>
        public NumericInputControl GearDepthControl { get; private set; }

        /// <summary>
        /// Панель вершины шестерни.
        /// </summary>
        public NumericInputControl PinionTipRadiusFactor { get; private set; }

        /// <summary>
        /// Панель вершины колеса.
        /// </summary>
        public NumericInputControl GearTipRadiusFactor { get; private set; }

        /// <summary>
        /// Панель смещения инструментов.
        /// </summary>
        public GroupControl GearShiftGroupControl { get; private set; }

        /// <summary>
        /// Панель коеффициента радиуса вершины.
        /// </summary>
        public GroupControl TipRadiusFactorGroup { get; private set; }

        /// <summary>
        /// Панель смещения инструмента шестерни.
        /// </summary>
        public NumericInputControl PinionShiftControl { get; private set; }

        /// <summary>
        /// Панель смещения инструмента колеса.
        /// </summary>
        public NumericInputControl GearShiftControl { get; private set; }

        /// <summary>
        /// UpdateAvailability queries it. HasSingleOrNoBinding enables the center distance, and a
        /// null binder counts as enabled there. IsPinionShaftBound and IsGearShaftBound disable the
        /// depth inputs. Those last two calls have no null-conditional, so it has to be set before
        /// UpdateAvailability runs.
        /// </summary>
        public IObjectBinder CenterDistanceAvailable { get; set; }

        /// <summary>
        /// The order of the Add calls below fixes the order in which the child controls sit in this
        /// group. Each pinion/gear pair goes into the Children of its own horizontal sub-group, not
        /// into this group directly.
        /// </summary>
        public MainParametersGroup
            (StandardValuesLoader standardValuesLoader, 
            IControlsData controlsData, 
            ModelSelectControl modelSelectControl, 
            CalcOffsetsGroup calcOffsetsGroup, 
            GeometricCalcStandardSelectControl geometricCalcStandardSelectControl)
        {
            this.controlsData = controlsData;

            this.standardValuesLoader = standardValuesLoader;
            this.modelSelectControl = modelSelectControl;
            this.calcOffsetsGroup = calcOffsetsGroup;
            _geometricCalcStandardSelectControl = geometricCalcStandardSelectControl;

            // основыне параметры
            this.TransmissionRatioControl = new NumericInputControl()
            {
                Label = Resources.IDS_GearRatioItem,
                MinWidth = 100,
                AllowVariable = true
            };
            this.Add(this.TransmissionRatioControl);

            // The leaning sub-panel loads and saves its own part of the parameters through
            // LoadDialogData and LoadDialogDataFromControls.
            this.LeaningGroupControl = new LeaningGroupControl(this.controlsData);
            this.Add(this.LeaningGroupControl);

            this.CenterDistanceControl = new NumericInputControl()
            {
                Unit = SelroLia.Model.Units.StandardUnits.Length.Millimeter,
                Label = Resources.IDS_CenterDistanceInputItem,
                AllowVariable = true
            };
            this.Add(this.CenterDistanceControl);

            // Backlash starts hidden and Checked. Throughout this class Checked stands for zero
            // backlash (TypeBackLash.Zero), and Unchecked for a user value saved as NonZero.
            this.BacklashControl = new NumericInputControl()
            {
                Label = Resources.IDS_Backlash,
                LockBehavior = ControlLockBehavior.Disable,
                IsVisible = false,
                LockMode = ToolVisibility.ReadOnly,
                LockState = CheckState.Checked
            };
            this.Add(this.BacklashControl);

            // Tooth numbers, depths and shifts each use a labelled horizontal sub-group, so the
            // pinion and gear inputs sit side by side under one label.
            this.TeethNumberGroupControl = new GroupControl()
            {
                Label = Resources.IDS_TeethNumberLabel,
                LabelPosition = LabelPosition.Left,
                Orientation = GroupControlOrientation.Horizontal
            };
            this.Add(this.TeethNumberGroupControl);

            // Integral input; its lock toggle is only visible in read-only mode. An Unchecked
            // tooth lock keeps the user's count and disables the ratio (see UpdateAvailability). A
            // Checked one lets LoadFromIntermediate overwrite the count.
            this.PinionTeethNumberControl = new NumericInputControl()
            {
                Label = Resources.IDS_PinionLabel,
                IsIntegral = true,
                AllowVariable = true,
                LockMode = ToolVisibility.ReadOnly,
                LockBehavior = ControlLockBehavior.Disable
            };
            this.TeethNumberGroupControl.Children.Add(this.PinionTeethNumberControl);

            this.GearTeethNumberControl = new NumericInputControl()
            {
                Label = Resources.IDS_GearLabel,
                IsIntegral = true,
                AllowVariable = true,
                LockMode = ToolVisibility.ReadOnly,
                LockBehavior = ControlLockBehavior.Disable
            };
            this.TeethNumberGroupControl.Children.Add(this.GearTeethNumberControl);

            this.DepthGroupControl = new GroupControl()
            {
                Label = Resources.IDS_DepthLabel,
                LabelPosition = LabelPosition.Left,
                Orientation = GroupControlOrientation.Horizontal
            };
            this.Add(this.DepthGroupControl);

            this.PinionDepthControl = new NumericInputControl()
            {
                Unit = SelroLia.Model.Units.StandardUnits.Length.Millimeter,
                Label = Resources.IDS_PinionLabel,
                AllowVariable = true
            };
            this.DepthGroupControl.Children.Add(this.PinionDepthControl);

            this.GearDepthControl = new NumericInputControl()
            {
                Unit = SelroLia.Model.Units.StandardUnits.Length.Millimeter,
                Label = Resources.IDS_GearLabel,
                AllowVariable = true
            };
            this.DepthGroupControl.Children.Add(this.GearDepthControl);

            this.GearShiftGroupControl = new GroupControl()
            {
                Label = Resources.IDS_Shift,
                LabelPosition = LabelPosition.Left,
                Orientation = GroupControlOrientation.Horizontal
            };
            this.Add(this.GearShiftGroupControl);

            this.PinionShiftControl = new NumericInputControl()
            {
                Label = Resources.IDS_PinionLabel,
                AllowVariable = true
            };
            this.GearShiftGroupControl.Children.Add(this.PinionShiftControl);

            this.GearShiftControl = new NumericInputControl()
            {
                Label = Resources.IDS_GearLabel,
                AllowVariable = true
            };
            this.GearShiftGroupControl.Children.Add(this.GearShiftControl);

            // The lock sits on the group, not on the two factor inputs. Checked means both factors
            // are treated as zero and saved as 0. The group starts hidden until the geometric
            // standard is not Gost.
            this.TipRadiusFactorGroup = new GroupControl()
            {
                LockBehavior = ControlLockBehavior.Disable,
                LockMode = ToolVisibility.ReadOnly,
                IsVisible = false,
                Label = Resources.IDS_TipRadiusFactor,
                LabelPosition = LabelPosition.Left,
                Orientation = GroupControlOrientation.Horizontal
            };
            this.Add(this.TipRadiusFactorGroup);

            this.PinionTipRadiusFactor = new NumericInputControl()
            {
                Label = Resources.IDS_PinionLabel
            };
            this.TipRadiusFactorGroup.Children.Add(this.PinionTipRadiusFactor);

            this.GearTipRadiusFactor = new NumericInputControl()
            {
                Label = Resources.IDS_GearLabel
            };
            this.TipRadiusFactorGroup.Children.Add(this.GearTipRadiusFactor);

            // события основыых параметров

            this.TransmissionRatioControl.ValueChanged += this.OnNumericInputControlValueChanged;
            // Every numeric input, including the transmission ratio above, reports edits through
            // the same handler. No per-control logic runs on a value change, and the depth
            // controls send only value changes.
            this.CenterDistanceControl.ValueChanged += this.OnNumericInputControlValueChanged;
            this.BacklashControl.ValueChanged += this.OnNumericInputControlValueChanged;
            this.PinionTeethNumberControl.ValueChanged += this.OnNumericInputControlValueChanged;
            this.GearTeethNumberControl.ValueChanged += this.OnNumericInputControlValueChanged;
            // Lock toggles on the tooth and shift controls adjust the partner control's lock, so
            // the pinion/gear pairs keep the combinations described on each handler.
            this.PinionTeethNumberControl.LockedChanged += this.OnPinionTeethNumberControlLockedChanged;
            this.GearTeethNumberControl.LockedChanged += this.OnGearTeethNumberControlLockedChanged;
            this.PinionDepthControl.ValueChanged += this.OnNumericInputControlValueChanged;
            this.GearDepthControl.ValueChanged += this.OnNumericInputControlValueChanged;
            this.PinionShiftControl.ValueChanged += this.OnNumericInputControlValueChanged;
            this.PinionShiftControl.LockedChanged += this.OnPinionShiftControlLockedChanged;
            this.GearShiftControl.ValueChanged += this.OnNumericInputControlValueChanged;
            this.GearShiftControl.LockedChanged += this.OnGearShiftControlLockedChanged;
            this.PinionTipRadiusFactor.ValueChanged += this.OnNumericInputControlValueChanged;
            this.GearTipRadiusFactor.ValueChanged += this.OnNumericInputControlValueChanged;
            // Unlocking the backlash or the tip-radius group resets the inner values to zero, so
            // the user starts from 0 rather than a stale value.
            this.BacklashControl.Unlocked += this.OnBacklashControlUnlocked;
            this.TipRadiusFactorGroup.Unlocked += this.OnTipDepthControlUnlocked;
        }

        /// <summary>
        /// Runs on TipRadiusFactorGroup's Unlocked event. Both factors are set to 0 inside
        /// SuppressEvents scopes. Otherwise the ValueChanged wiring would send each write to
        /// controlsData.TriggerInputChanged.
        /// </summary>
        private void OnTipDepthControlUnlocked(object sender, BaseEventArgs e)
        {
            using (this.PinionTipRadiusFactor.SuppressEvents())
            using (this.GearTipRadiusFactor.SuppressEvents())
            {
                this.PinionTipRadiusFactor.Value = 0;
                this.GearTipRadiusFactor.Value = 0;
            }
        }

        /// <summary>
        /// Runs on BacklashControl's Unlocked event. It sets the value to 0 inside a SuppressEvents
        /// scope. UpdateAvailability later re-derives the lock from the value, so an unlocked
        /// backlash left at 0 is switched back to Checked on its next run.
        /// </summary>
        private void OnBacklashControlUnlocked(object sender, BaseEventArgs e)
        {
            using (this.BacklashControl.SuppressEvents())
            {
                this.BacklashControl.Value = 0;
            }
        }

        /// <summary>
        /// Shared ValueChanged handler. It ignores sender and arguments and only tells controlsData
        /// that some input changed.
        /// </summary>
        private void OnNumericInputControlValueChanged(object sender, ValueChangedEventArgs e)
        {
            this.controlsData.TriggerInputChanged();
        }

        /// <summary>
        /// Keeps the two shift locks opposite. If the gear lock becomes Unchecked the pinion lock
        /// is set Checked, and any other new state sets the pinion Unchecked. After a toggle
        /// exactly one shift is Unchecked, which SaveFromControls maps to
        /// CenterDistanceOffsetModel. The partner write is scoped with SuppressEvents, and
        /// availability is recomputed afterwards.
        /// </summary>
        private void OnGearShiftControlLockedChanged(object sender, LockedChangedEventArgs e)
        {
            using (this.PinionShiftControl.SuppressEvents())
            {
                if (e.Arg == CheckState.Unchecked)
                    this.PinionShiftControl.LockState = CheckState.Checked;
                else
                    this.PinionShiftControl.LockState = CheckState.Unchecked;
            }

            this.controlsData.UpdateAvailability();
        }

        /// <summary>
        /// Mirror of OnGearShiftControlLockedChanged with the roles swapped. For example, the
        /// pinion lock going to Unchecked makes the gear lock Checked.
        /// </summary>
        private void OnPinionShiftControlLockedChanged(object sender, LockedChangedEventArgs e)
        {
            using (this.GearShiftControl.SuppressEvents())
            {
                if (e.Arg == CheckState.Unchecked)
                    this.GearShiftControl.LockState = CheckState.Checked;
                else
                    this.GearShiftControl.LockState = CheckState.Unchecked;
            }

            this.controlsData.UpdateAvailability();
        }

        /// <summary>
        /// Unlike the shift handlers, this only forces the pinion lock to Checked when the gear
        /// lock becomes Unchecked; checking the gear lock leaves the pinion alone. So at most one
        /// tooth count is Unchecked, and both may be Checked (saved as
        /// CenterDistanceToothSelectedModel.None).
        /// </summary>
        private void OnGearTeethNumberControlLockedChanged(object sender, LockedChangedEventArgs e)
        {
            using (this.PinionTeethNumberControl.SuppressEvents())
            {
                if (e.Arg == CheckState.Unchecked)
                    this.PinionTeethNumberControl.LockState = CheckState.Checked;
            }

            this.controlsData.UpdateAvailability();
        }

        /// <summary>
        /// Mirror of OnGearTeethNumberControlLockedChanged: unchecking the pinion lock checks the
        /// gear lock, and checking it changes nothing else.
        /// </summary>
        private void OnPinionTeethNumberControlLockedChanged(object sender, LockedChangedEventArgs e)
        {
            using (this.GearTeethNumberControl.SuppressEvents())
            {
                if (e.Arg == CheckState.Unchecked)
                    this.GearTeethNumberControl.LockState = CheckState.Checked;
            }

            this.controlsData.UpdateAvailability();
        }

        /// <summary>
        /// Copies gearPair.Parameters into the controls. Each group of writes is wrapped in
        /// SuppressEvents for the controls it touches. Lock states of tooth and shift controls are
        /// restored only in Model.StandardValue. Otherwise they keep whatever state they had.
        /// </summary>
        internal void LoadData(GearPair gearPair)
        {
            var dialogData = gearPair.Parameters;

            using (this.TransmissionRatioControl.SuppressEvents())
            using (this.CenterDistanceControl.SuppressEvents())
            {
                TransmissionRatioControl.Set(dialogData.GearRatio);
                CenterDistanceControl.Set(dialogData.CenterDistance);
            }

            this.LeaningGroupControl.LoadDialogData(dialogData);

            using (this.BacklashControl.SuppressEvents())
            {
                // Any TypeBackLash other than NonZero shows 0 with the lock Checked, matching the
                // encoding SaveFromControls writes back.
                if (dialogData.TypeBackLash == TypeBackLash.NonZero)
                {
                    this.BacklashControl.Value = dialogData.Backlash;
                    this.BacklashControl.LockState = CheckState.Unchecked;
                }
                else
                {
                    BacklashControl.Value = 0;
                    this.BacklashControl.LockState = CheckState.Checked;
                }
            }

            using (this.PinionTeethNumberControl.SuppressEvents())
            using (this.GearTeethNumberControl.SuppressEvents())
            using (this.PinionDepthControl.SuppressEvents())
            using (this.GearDepthControl.SuppressEvents())
            using (this.PinionShiftControl.SuppressEvents())
            using (this.GearShiftControl.SuppressEvents())
            {
                PinionTeethNumberControl.Set(dialogData.PinionTeethNumber);

                // Lock states are restored from the saved models before the gear-side values are
                // set. Enum values not listed in the switches leave the existing locks unchanged.
                if (dialogData.Model == Model.StandardValue)
                {
                    switch (dialogData.CenterDistanceToothNumberModel)
                    {
                        // None means neither tooth count was user-driven, so both locks are
                        // Checked and both counts can receive computed values.
                        case CenterDistanceToothSelectedModel.None:
                            this.PinionTeethNumberControl.LockState = CheckState.Checked;
                            this.GearTeethNumberControl.LockState = CheckState.Checked;
                            break;
                        case CenterDistanceToothSelectedModel.Pinion:
                            this.PinionTeethNumberControl.LockState = CheckState.Unchecked;
                            this.GearTeethNumberControl.LockState = CheckState.Checked;
                            break;
                        case CenterDistanceToothSelectedModel.Gear:
                            this.PinionTeethNumberControl.LockState = CheckState.Checked;
                            this.GearTeethNumberControl.LockState = CheckState.Unchecked;
                            break;
                        default: break;
                    }

                    // The shift locks are restored only for ShiftModel.Defined, the only shift
                    // model in which UpdateAvailability shows those locks as read-only toggles.
                    if (dialogData.ShiftModel == ShiftModel.Defined)
                    {
                        switch (dialogData.CenterDistanceOffsetModel)
                        {
                            case CenterDistanceOffsetModel.Pinion:
                                this.PinionShiftControl.LockState = CheckState.Unchecked;
                                this.GearShiftControl.LockState = CheckState.Checked;
                                break;
                            case CenterDistanceOffsetModel.Gear:
                                this.PinionShiftControl.LockState = CheckState.Checked;
                                this.GearShiftControl.LockState = CheckState.Unchecked;
                                break;
                            default: break;
                        }
                    }
                }

                this.GearTeethNumberControl.Set(dialogData.GearTeethNumber);
                this.PinionDepthControl.Set(dialogData.PinionDepth);
                this.GearDepthControl.Set(dialogData.GearDepth);
                this.PinionShiftControl.Set(dialogData.OffsetFirstObj);
                this.GearShiftControl.Set(dialogData.OffsetSecondObj);
            }

            using (this.PinionTipRadiusFactor.SuppressEvents())
            using (this.GearTipRadiusFactor.SuppressEvents())
            {
                this.PinionTipRadiusFactor.Value = dialogData.TipRadiusFactorPinion;
                this.GearTipRadiusFactor.Value = dialogData.TipRadiusFactorGear;

                // Locks the group only when both factors are zero. Otherwise the current lock
                // state is left for UpdateAvailability to derive from the values.
                if (Utils.DoublesAreEqual(dialogData.TipRadiusFactorPinion, 0) && Utils.DoublesAreEqual(dialogData.TipRadiusFactorGear, 0))
                    TipRadiusFactorGroup.LockState = CheckState.Checked;
            }
        }

        /// <summary>
        /// Recomputes enabling, visibility and lock modes from the model selector, the shift-model
        /// selector and the geometric-standard selector. Later blocks override earlier ones where
        /// they overlap. For example, NumberGearTeeth first re-enables disabled shift controls, and
        /// ShiftModel.None then disables them again.
        /// </summary>
        public void UpdateAvailability()
        {
            using (this.TransmissionRatioControl.SuppressEvents())
            using (this.CenterDistanceControl.SuppressEvents())
            using (this.PinionTeethNumberControl.SuppressEvents())
            using (this.GearTeethNumberControl.SuppressEvents())
            using (this.PinionShiftControl.SuppressEvents())
            using (this.GearShiftControl.SuppressEvents())
            {
                if (modelSelectControl.SelectedEnum == Model.StandardValue)
                {
                    // Center distance is editable only when the binder reports a single binding or
                    // none. A null binder leaves it enabled.
                    this.CenterDistanceControl.IsEnabled = CenterDistanceAvailable?.HasSingleOrNoBinding() ?? true;

                    this.PinionTeethNumberControl.LockMode = ToolVisibility.ReadOnly;
                    this.PinionTeethNumberControl.LockBehavior = ControlLockBehavior.Disable;
                    this.GearTeethNumberControl.LockMode = ToolVisibility.ReadOnly;
                    this.GearTeethNumberControl.LockBehavior = ControlLockBehavior.Disable;

                    this.calcOffsetsGroup.SelectControl.SetEnumItemEnabled(ShiftModel.EquallyDistributed, true);

                    // Ratio is editable only when both tooth counts are Checked. If either is
                    // Unchecked, the ratio is disabled and LoadFromIntermediate fills it from
                    // data.Ratio.
                    if (this.PinionTeethNumberControl.LockState == CheckState.Unchecked ||
                        this.GearTeethNumberControl.LockState == CheckState.Unchecked)
                    {
                        this.TransmissionRatioControl.IsEnabled = false;
                    }
                    else
                    {
                        this.TransmissionRatioControl.IsEnabled = true;
                    }
                }
                else if (this.modelSelectControl.SelectedEnum == Model.NumberGearTeeth)
                {
                    // In NumberGearTeeth mode ratio and center distance are disabled, and
                    // LoadFromIntermediate always fills them. Tooth lock toggles are hidden with
                    // no lock behavior, and EquallyDistributed cannot be chosen.
                    this.TransmissionRatioControl.IsEnabled = false;
                    this.CenterDistanceControl.IsEnabled = false;

                    this.PinionTeethNumberControl.LockMode = ToolVisibility.Invisible;
                    this.PinionTeethNumberControl.LockBehavior = ControlLockBehavior.None;
                    this.GearTeethNumberControl.LockMode = ToolVisibility.Invisible;
                    this.GearTeethNumberControl.LockBehavior = ControlLockBehavior.None;

                    this.calcOffsetsGroup.SelectControl.SetEnumItemEnabled(ShiftModel.EquallyDistributed, false);
                    this.calcOffsetsGroup.CalcOffsetsButton.IsVisible = false;

                    // A shift control that had been disabled is re-enabled and reset to 0. With
                    // ShiftModel.None the block below disables it again but the 0 remains; e.g. a
                    // previous 0.4 becomes 0.
                    if (!this.PinionShiftControl.IsEnabled)
                    {
                        this.PinionShiftControl.IsEnabled = true;
                        this.PinionShiftControl.Value = 0;
                    }

                    if (!this.GearShiftControl.IsEnabled)
                    {
                        this.GearShiftControl.IsEnabled = true;
                        this.GearShiftControl.Value = 0;
                    }
                }

                // Shift lock toggles are shown only for StandardValue together with
                // ShiftModel.Defined. Every other combination hides them and removes lock
                // behavior.
                if (this.modelSelectControl.SelectedEnum == Model.StandardValue &&
                    this.calcOffsetsGroup.SelectControl.SelectedEnum == ShiftModel.Defined)
                {
                    this.PinionShiftControl.LockMode = ToolVisibility.ReadOnly;
                    this.PinionShiftControl.LockBehavior = ControlLockBehavior.Disable;
                    this.GearShiftControl.LockMode = ToolVisibility.ReadOnly;
                    this.GearShiftControl.LockBehavior = ControlLockBehavior.Disable;

                    // Makes sure one shift is Unchecked. If neither is, e.g. both Checked after a
                    // mode switch, the pinion is Unchecked. That keeps the one-unchecked rule the
                    // shift handlers maintain.
                    if (this.PinionShiftControl.LockState != CheckState.Unchecked &&
                        this.GearShiftControl.LockState != CheckState.Unchecked)
                    {
                        PinionShiftControl.LockState = CheckState.Unchecked;
                    }
                }
                else
                {
                    this.PinionShiftControl.LockMode = ToolVisibility.Invisible;
                    this.PinionShiftControl.LockBehavior = ControlLockBehavior.None;
                    this.GearShiftControl.LockMode = ToolVisibility.Invisible;
                    this.GearShiftControl.LockBehavior = ControlLockBehavior.None;
                }

                // ShiftModel.None disables both shifts and hides the calculate button. Defined
                // enables them for direct entry with the button hidden. Any other model, such as
                // EquallyDistributed, disables the inputs and shows the button, whose results
                // arrive through ShowCalculateedShifts.
                if (this.calcOffsetsGroup.SelectControl.SelectedEnum == ShiftModel.None)
                {
                    this.PinionShiftControl.IsEnabled = false;
                    this.GearShiftControl.IsEnabled = false;
                    this.calcOffsetsGroup.CalcOffsetsButton.IsVisible = false;
                }
                else
                {
                    if (calcOffsetsGroup.SelectControl.SelectedEnum == ShiftModel.Defined)
                    {
                        this.PinionShiftControl.IsEnabled = true;
                        this.GearShiftControl.IsEnabled = true;
                        this.calcOffsetsGroup.CalcOffsetsButton.IsVisible = false;
                    }
                    else
                    {
                        this.PinionShiftControl.IsEnabled = false;
                        this.GearShiftControl.IsEnabled = false;
                        this.calcOffsetsGroup.CalcOffsetsButton.IsVisible = true;
                    }
                }
            }

            using (this.BacklashControl.SuppressEvents())
            using (this.TipRadiusFactorGroup.SuppressEvents())
            {
                // Backlash and tip-radius factors are shown for every standard except Gost. Their
                // lock states are still re-derived below when hidden.
                if (this._geometricCalcStandardSelectControl.SelectedEnum == GeometricCalculationStandard.Gost)
                {
                    this.BacklashControl.IsVisible = false;
                    this.TipRadiusFactorGroup.IsVisible = false;
                }
                else
                {
                    this.BacklashControl.IsVisible = true;
                    this.TipRadiusFactorGroup.IsVisible = true;
                }


                // Lock states follow the values: a backlash of exactly 0 (by DoublesAreEqual)
                // becomes Checked and e.g. 0.05 becomes Unchecked. The tip group is Checked only
                // when both factors are zero.
                if (Utils.DoublesAreEqual(this.BacklashControl.Value, 0))
                    this.BacklashControl.LockState = CheckState.Checked;
                else
                    this.BacklashControl.LockState = CheckState.Unchecked;

                if (Utils.DoublesAreEqual(this.PinionTipRadiusFactor.Value, 0) && Utils.DoublesAreEqual(this.GearTipRadiusFactor.Value, 0))
                    this.TipRadiusFactorGroup.LockState = CheckState.Checked;
                else
                    this.TipRadiusFactorGroup.LockState = CheckState.Unchecked;
            }

            using (this.PinionDepthControl.SuppressEvents())
            using (this.GearDepthControl.SuppressEvents())
            {
                // A depth input is disabled when the binder reports that side's shaft as bound.
                this.PinionDepthControl.IsEnabled = !CenterDistanceAvailable.IsPinionShaftBound();
                this.GearDepthControl.IsEnabled = !CenterDistanceAvailable.IsGearShaftBound();
            }
        }

        /// <summary>
        /// Inverse of LoadData. It writes control values into gearPair.Parameters, turning lock
        /// states back into TypeBackLash, CenterDistanceToothNumberModel and
        /// CenterDistanceOffsetModel. The two model enums are written only in Model.StandardValue.
        /// Otherwise their stored values stay as they were.
        /// </summary>
        internal void SaveFromControls(GearPair gearPair)
        {
            var dialogData = gearPair.Parameters;

            dialogData.GearRatio.SetValue(TransmissionRatioControl);
            LeaningGroupControl.LoadDialogDataFromControls(dialogData);

            dialogData.CenterDistance.SetValue(CenterDistanceControl);

            // An Unchecked lock saves the shown value as NonZero. Checked saves Zero and 0
            // whatever value the control holds.
            if (BacklashControl.LockState == CheckState.Unchecked)
            {
                dialogData.TypeBackLash = TypeBackLash.NonZero;
                dialogData.Backlash = BacklashControl.Value;
            }
            else
            {
                dialogData.TypeBackLash = TypeBackLash.Zero;
                dialogData.Backlash = 0;
            }

            dialogData.PinionTeethNumber.SetValue(PinionTeethNumberControl);
            dialogData.GearTeethNumber.SetValue(GearTeethNumberControl);
            dialogData.PinionDepth.SetValue(PinionDepthControl);
            dialogData.GearDepth.SetValue(GearDepthControl);
            dialogData.OffsetFirstObj.SetValue(PinionShiftControl);
            dialogData.OffsetSecondObj.SetValue(GearShiftControl);

            if (modelSelectControl.SelectedEnum == Model.StandardValue)
            {
                bool pinionIsNeedToCalcModel = this.PinionTeethNumberControl.LockState == CheckState.Unchecked;
                bool wheelIsNeedToCalcModel = this.GearTeethNumberControl.LockState == CheckState.Unchecked;

                // Pinion takes priority: if both locks were Unchecked the result would be Pinion.
                // The handlers keep at most one Unchecked, and both Checked gives None.
                if (pinionIsNeedToCalcModel)
                    dialogData.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.Pinion;
                else if (wheelIsNeedToCalcModel)
                    dialogData.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.Gear;
                else
                    dialogData.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.None;

                // Only an Unchecked pinion lock yields Pinion. Every other state, including both
                // Checked, is saved as Gear.
                if (calcOffsetsGroup.SelectControl.SelectedEnum == ShiftModel.Defined)
                {
                    if (PinionShiftControl.LockState == CheckState.Unchecked)
                        dialogData.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Pinion;
                    else
                        dialogData.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Gear;
                }
            }


            // With the group locked both factors are saved as 0 regardless of the inputs. That
            // matches the LoadData rule that two zeros restore the lock as Checked.
            if (this.TipRadiusFactorGroup.LockState == CheckState.Unchecked)
                dialogData.TipRadiusFactorPinion = this.PinionTipRadiusFactor.Value;
            else
                dialogData.TipRadiusFactorPinion = 0;

            if (this.TipRadiusFactorGroup.LockState == CheckState.Unchecked)
                dialogData.TipRadiusFactorGear = this.GearTipRadiusFactor.Value;
            else
                dialogData.TipRadiusFactorGear = 0;
        }

        /// <summary>
        /// Copies computed results from gearData.TypeModelData into controls the user does not
        /// currently drive; a null TypeModelData leaves everything unchanged. Each written control
        /// also has its Variable cleared, so it holds a plain number afterwards.
        /// </summary>
        public void LoadFromIntermediate(GearData gearData)
        {
            var data = gearData.TypeModelData;

            if (data != null)
            {
                if (this.modelSelectControl.SelectedEnum == Model.StandardValue)
                {
                    using (this.PinionTeethNumberControl.SuppressEvents())
                    using (this.GearTeethNumberControl.SuppressEvents())
                    using (this.PinionShiftControl.SuppressEvents())
                    using (this.GearShiftControl.SuppressEvents())
                    using (this.TransmissionRatioControl.SuppressEvents())
                    {
                        // A tooth count is overwritten only when its lock is read-only and
                        // Checked; an Unchecked lock keeps the user's entry.
                        if (this.PinionTeethNumberControl.LockMode == ToolVisibility.ReadOnly && 
                            this.PinionTeethNumberControl.LockState == CheckState.Checked)
                        {
                            PinionTeethNumberControl.Value = data.PinionTeethNumber;
                            PinionTeethNumberControl.Variable = null;
                        }

                        if (this.GearTeethNumberControl.LockMode == ToolVisibility.ReadOnly &&
                            this.GearTeethNumberControl.LockState == CheckState.Checked)
                        {
                            GearTeethNumberControl.Value = data.GearTeethNumber;
                            GearTeethNumberControl.Variable = null;
                        }

                        // Shifts are overwritten whenever the shift model is not Defined. With
                        // Defined, only a Checked shift is overwritten, leaving the Unchecked one
                        // as the user entered it.
                        if (calcOffsetsGroup.SelectControl.SelectedEnum != ShiftModel.Defined ||
                            this.PinionShiftControl.LockState == CheckState.Checked)
                        {
                            PinionShiftControl.Value = data.OffsetFirstObj;
                            PinionShiftControl.Variable = null;
                        }

                        if (calcOffsetsGroup.SelectControl.SelectedEnum != ShiftModel.Defined ||
                            this.GearShiftControl.LockState == CheckState.Checked)
                        {
                            GearShiftControl.Value = data.OffsetSecondObj;
                            GearShiftControl.Variable = null;
                        }

                        // The ratio is disabled exactly when a tooth lock is Unchecked (see
                        // UpdateAvailability), and only then does the computed ratio replace it.
                        if (this.TransmissionRatioControl.IsEnabled == false)
                        {
                            TransmissionRatioControl.Value = data.Ratio;
                            TransmissionRatioControl.Variable = null;
                        }
                    }
                }
                else if (this.modelSelectControl.SelectedEnum == Model.NumberGearTeeth)
                {
                    // In NumberGearTeeth mode ratio and center distance are disabled inputs, so
                    // both are always replaced by the computed values.
                    using (this.CenterDistanceControl.SuppressEvents())
                    using (this.TransmissionRatioControl.SuppressEvents())
                    {
                        TransmissionRatioControl.Value = data.Ratio;
                        TransmissionRatioControl.Variable = null;

                        CenterDistanceControl.Value = data.CenterDistance;
                        CenterDistanceControl.Variable = null;
                    }
                }
            }
        }

        /// <summary>
        /// Writes both computed shifts unconditionally, ignoring lock states. Unlike
        /// LoadFromIntermediate it leaves the controls' Variable as it is, and a null TypeModelData
        /// writes nothing.
        /// </summary>
        internal void ShowCalculateedShifts(GearData gearData)
        {
            var data = gearData.TypeModelData;

            if (data != null)
            {
                using (this.PinionShiftControl.SuppressEvents())
                using (this.GearShiftControl.SuppressEvents())
                {
                    this.PinionShiftControl.Value = data.OffsetFirstObj;
                    this.GearShiftControl.Value = data.OffsetSecondObj;
                }
            }
        }
    }
}
