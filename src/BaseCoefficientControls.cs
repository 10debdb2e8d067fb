/*
 * Builds a four-column grid of labelled numeric inputs for gear coefficients and moves their
 * values to and from dialog data. Column 0 holds labels, columns 1 and 3 hold pinion and gear
 * values, and column 2 holds single values. Subclasses call the Add helpers in their constructor;
 * each helper fills the row at currentRow and advances it, so call order is row order. Every input
 * starts locked (Checked), and unlocking marks a manual value. UpdateParameter writes lock state
 * and value into parameters, Set reads them back with rounded defaults, and input edits, unlocks
 * and hardness changes are all forwarded through OnInputChanged.
 */
namespace SelroLia.Gears.Plugin
{
    using System;
    using SelroLia.Dialogs;
    using SelroLia.Gears.Plugin.Properties;
    using SelroLia.Model.Units;

    internal abstract class BaseCoefficientControls<TDefaults>
    {
        /// <summary>
        /// Index of the next empty grid row; every Add helper writes into this row and then
        /// increments it, and the helpers here only ever increment it.
        /// </summary>
        protected int currentRow;

        public GridControl CoeffGrid { get; private set; }

        /// <summary>
        /// Raised when an input value, lock state or hardness group changes. The sender is this
        /// instance, except for value changes of inputs made by AddSingleReadonlyParameter,
        /// AddSingleParameter and AddNumericWithStaticText, which pass null.
        /// </summary>
        public event EventHandler OnInputChanged;

        /// <summary>
        /// Creates a grid of 4 columns and 30 rows that subclass layouts are placed into, and sets
        /// auto width on column 0, the label column.
        /// </summary>
        public BaseCoefficientControls()
        {
            this.CoeffGrid = new GridControl()
            {
                ColumnCount = 4,
                RowCount = 30
            };

            this.CoeffGrid.SetAutoWidth(0);
        }

        /// <summary>
        /// Copies the current input values and lock states into dialogData; the counterpart of
        /// LoadFromData.
        /// </summary>
        internal abstract void SaveToDialogData(DialogData dialogData);

        /// <summary>
        /// Fills the inputs from dialogData, using defaults for the displayed default values; the
        /// type argument TDefaults fixes what each subclass receives here.
        /// </summary>
        internal abstract void LoadFromData(DialogData dialogData, TDefaults defaults);

        /// <summary>
        /// Adds a title row with the title in column 0 and the pinion and gear captions above
        /// columns 1 and 3; column 2, used by single parameters, is left empty.
        /// </summary>
        protected void AddColumnHeader(string title)
        {
            this.CoeffGrid.SetControl(this.currentRow, 0, new StaticTextControl() { Text = title });
            this.CoeffGrid.SetControl(this.currentRow, 1, new StaticTextControl() { Text = Resources.IDS_PinionLabel });
            this.CoeffGrid.SetControl(this.currentRow, 3, new StaticTextControl() { Text = Resources.IDS_GearLabel });
            this.currentRow++;
        }

        /// <summary>
        /// Adds a title spanning all four columns, which starts a new section.
        /// </summary>
        protected void AddHeader(string title)
        {
            this.CoeffGrid.SetControl(this.currentRow, 0, new StaticTextControl() { Text = title });
            this.CoeffGrid.SetColumnSpan(this.currentRow, 0, 4);
            this.currentRow++;
        }

        /// <summary>
        /// Adds a separator spanning all four columns; it takes a full row like any other helper.
        /// </summary>
        protected void AddSeparator()
        {
            this.CoeffGrid.SetControl(this.currentRow, 0, new SeparatorControl());
            this.CoeffGrid.SetColumnSpan(this.currentRow, 0, 4);
            this.currentRow++;
        }

        /// <summary>
        /// Same as the unit-less AddPair, then sets a default of 0 with the given unit on both
        /// inputs, e.g. 0 MPa for stress rows.
        /// </summary>
        protected NumericControlPair AddPair(string hint, string label, Unit units)
        {
            var pair = this.AddPair(hint, label);

            pair.Pinion.SetDefaultValue(0, units);
            pair.Gear.SetDefaultValue(0, units);

            return pair;
        }

        /// <summary>
        /// Editable pair: builds a read-only pair and then switches both LockMode values from Read
        /// to Visible, so the two helpers differ only in that setting.
        /// </summary>
        protected NumericControlPair AddPair(string hint, string label)
        {
            var pair = this.AddReadOnlyPair(hint, label);

            pair.Pinion.LockMode = ToolVisibility.Visible;
            pair.Gear.LockMode = ToolVisibility.Visible;

            return pair;
        }

        /// <summary>
        /// Places the label in column 0, the pinion input in column 1 and the gear input in column
        /// 3 of the current row. Both inputs start locked with LockBehavior LockValue and LockMode
        /// Read. Value changes and unlocks on either input raise OnInputChanged with this instance
        /// as sender.
        /// </summary>
        protected NumericControlPair AddReadOnlyPair(string hint, string label)
        {
            var dialogLabel = new StaticTextControl() { Text = label, HintText = hint };

            this.CoeffGrid.SetControl(this.currentRow, 0, dialogLabel);

            var pinionInputControl = new NumericInputControl()
            {
                LockMode = ToolVisibility.Read,
                LockBehavior = ControlLockBehavior.LockValue,
                LockState = CheckState.Checked
            };
            pinionInputControl.ValueChanged += (sender, args) => this.OnInputChanged?.Invoke(this, EventArgs.Empty);
            pinionInputControl.Unlocked += this.OnControlUnlocked;
            this.CoeffGrid.SetControl(this.currentRow, 1, pinionInputControl);

            var gearInputControl = new NumericInputControl()
            {
                LockMode = ToolVisibility.Read,
                LockBehavior = ControlLockBehavior.LockValue,
                LockState = CheckState.Checked
            };
            gearInputControl.ValueChanged += (sender, args) => this.OnInputChanged?.Invoke(this, EventArgs.Empty);
            gearInputControl.Unlocked += this.OnControlUnlocked;
            this.CoeffGrid.SetControl(this.currentRow, 3, gearInputControl);

            this.currentRow++;

            return new NumericControlPair { Pinion = pinionInputControl, Gear = gearInputControl };
        }

        /// <summary>
        /// Editable single value: the read-only variant with LockMode switched to Visible.
        /// </summary>
        protected NumericInputControl AddSingleParameter(string hint, string label)
        {
            var input = this.AddSingleReadonlyParameter(hint, label);

            input.LockMode = ToolVisibility.Visible;

            return input;
        }

        /// <summary>
        /// Single value in column 2, between the pinion and gear columns, started locked in Read
        /// lock mode. Its value changes raise OnInputChanged with a null sender, while unlocking
        /// goes through OnControlUnlocked, which passes this as sender.
        /// </summary>
        protected NumericInputControl AddSingleReadonlyParameter(string hint, string label)
        {
            var dialogLabel = new StaticTextControl() { Text = label, HintText = hint };

            this.CoeffGrid.SetControl(this.currentRow, 0, dialogLabel);

            var input = new NumericInputControl()
            {
                LockMode = ToolVisibility.Read,
                LockBehavior = ControlLockBehavior.LockValue,
                LockState = CheckState.Checked
            };
            input.ValueChanged += (sender, args) => this.OnInputChanged?.Invoke(null, EventArgs.Empty);

            this.CoeffGrid.SetControl(this.currentRow, 2, input);

            this.currentRow++;

            input.Unlocked += this.OnControlUnlocked;

            return input;
        }

        /// <summary>
        /// Shared unlock handler for every input built here: calls ClearValue on the unlocked input
        /// and then raises OnInputChanged. It is wired only to NumericInputControl events in this
        /// class, which the as cast relies on.
        /// </summary>
        protected void OnControlUnlocked(object sender, BaseEventArgs e)
        {
            (sender as NumericInputControl).ClearValue();
            this.OnInputChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Pair overload for separate pinion and gear parameters; each side goes through the
        /// single-control mapping below.
        /// </summary>
        protected void UpdateParameter(NumericControlPair pair, DoubleDefaultParameter pinion, DoubleDefaultParameter gear)
        {
            this.UpdateParameter(pair.Pinion, pinion);
            this.UpdateParameter(pair.Gear, gear);
        }

        /// <summary>
        /// Maps lock state to parameter: Unchecked (unlocked) means a manual value, so UseValue is
        /// true. The value is copied whether or not the input is unlocked, e.g. a locked input
        /// showing 1.2 gives UseValue false and Value 1.2. Set reverses this mapping on load.
        /// </summary>
        protected void UpdateParameter(NumericInputControl control, DoubleDefaultParameter parameter)
        {
            var isManual = control.LockState == CheckState.Unchecked;
            parameter.UseValue = isManual;
            parameter.Value = control.Value;
        }

        /// <summary>
        /// Same mapping for a DoubleDefaultPair, whose Pinion and Gear members are the targets.
        /// </summary>
        protected void UpdateParameter(NumericControlPair controlPair, DoubleDefaultPair parameters)
        {
            this.UpdateParameter(controlPair.Pinion, parameters.Pinion);
            this.UpdateParameter(controlPair.Gear, parameters.Gear);
        }

        /// <summary>
        /// Unit-carrying parameters take their control through their own SetValue instead of the
        /// lock-state mapping above.
        /// </summary>
        protected void UpdateParameter(NumericControlPair pair, DoubleDefaultUnitPair unitPair)
        {
            unitPair.Pinion.SetValue(pair.Pinion);
            unitPair.Gear.SetValue(pair.Gear);
        }

        /// <summary>
        /// The pair overloads below split the default object into pinion and gear values and apply
        /// the single-control Set to each side; they differ only in parameter and default types.
        /// </summary>
        protected void Set(NumericControlPair pair, DoubleDefaultParameter pinion, DoubleDefaultParameter gear, ContactStressDataObj defaultValue)
        {
            this.Set(pair.Pinion, pinion, defaultValue.Pinion);
            this.Set(pair.Gear, gear, defaultValue.Gear);
        }

        protected void Set(NumericControlPair pair, DoubleDefaultParameter pinion, DoubleDefaultParameter gear, double defaultPinion, double defaultGear)
        {
            this.Set(pair.Pinion, pinion, defaultPinion);
            this.Set(pair.Gear, gear, defaultGear);
        }

        protected void Set(NumericControlPair pair, DoubleDefaultPair parameter, BendingStressDataObj defaults)
        {
            this.Set(pair.Pinion, parameter.Pinion, defaults.Pinion);
            this.Set(pair.Gear, parameter.Gear, defaults.Gear);
        }

        protected void Set(NumericControlPair pair, DoubleDefaultPair parameter, ContactStressDataObj defaults)
        {
            this.Set(pair.Pinion, parameter.Pinion, defaults.Pinion);
            this.Set(pair.Gear, parameter.Gear, defaults.Gear);
        }

        /// <summary>
        /// AccuracyDataPair defaults are read through each side's Value member.
        /// </summary>
        protected void Set(NumericControlPair pair, DoubleDefaultPair parameter, AccuracyDataPair defaults)
        {
            this.Set(pair.Pinion, parameter.Pinion, defaults.Pinion.Value);
            this.Set(pair.Gear, parameter.Gear, defaults.Gear.Value);
        }

        /// <summary>
        /// Shows the default rounded to three decimals, e.g. 1.23456 becomes 1.235, and restores a
        /// stored value only when UseValue is set. When UseValue is false the lock state is not
        /// touched, so the input keeps the lock state it already has.
        /// </summary>
        protected void Set(NumericInputControl control, DoubleDefaultParameter parameter, double defaultValue)
        {
            using (control.SuppressEvents())
            {
                var defaultOutput = Math.Round(defaultValue, 3);
                control.SetDefaultValue(defaultOutput);
                if (parameter.UseValue)
                {
                    // A focused input keeps the value being typed, but is still unlocked below.
                    if (!control.IsFocused)
                    {
                        control.SetValue(parameter.Value);
                    }

                    control.LockState = CheckState.Unchecked;
                }
            }
        }

        /// <summary>
        /// Both stress overloads give their defaults in megapascals for pinion and gear alike.
        /// </summary>
        protected void Set(NumericControlPair pair, DoubleDefaultUnitPair unitPair, ContactStressDataObj defaults)
        {
            this.Set(pair.Pinion, unitPair.Pinion, defaults.Pinion, StandardUnits.Pressure.Megapascal);
            this.Set(pair.Gear, unitPair.Gear, defaults.Gear, StandardUnits.Pressure.Megapascal);
        }

        protected void Set(NumericControlPair pair, DoubleDefaultUnitPair unitPair, BendingStressDataObj defaults)
        {
            this.Set(pair.Pinion, unitPair.Pinion, defaults.Pinion, StandardUnits.Pressure.Megapascal);
            this.Set(pair.Gear, unitPair.Gear, defaults.Gear, StandardUnits.Pressure.Megapascal);
        }

        /// <summary>
        /// Like the unit-less Set, but the default carries defUnits. A stored value is restored
        /// without the focus check, then the input is unlocked and given the parameter's own unit
        /// after the value.
        /// </summary>
        private void Set(NumericInputControl control, DoubleDefaultUnitParameter parameter, double defaultValue, Unit defUnits)
        {
            using (control.SuppressEvents())
            {
                var defaultOutput = Math.Round(defaultValue, 3);
                control.SetDefaultValue(defaultOutput, defUnits);
                if (parameter.UseValue)
                {
                    control.SetValue(parameter.Value);
                    control.LockState = CheckState.Unchecked;
                    control.Unit = parameter.Unit;
                }
            }
        }

        /// <summary>
        /// Handler for selection controls that forwards any item change as OnInputChanged with this
        /// as sender.
        /// </summary>
        protected void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            this.OnInputChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Adds a label and two CheckedHardnessGroup controls in columns 1 and 3; the local
        /// SetupHandler forwards each group's OnInputChanged to this class's event.
        /// </summary>
        protected HardnessGroupPair AddHardnessPair(string hint, string label)
        {
            void SetupHandler(CheckedHardnessGroup group) => group.OnInputChanged += (sender, args) => this.OnInputChanged?.Invoke(this, EventArgs.Empty);

            var dialogLabel = new StaticTextControl() { Text = label, HintText = hint };
            this.CoeffGrid.SetControl(this.currentRow, 0, dialogLabel);

            var pinionGroup = new CheckedHardnessGroup();
            SetupHandler(pinionGroup);
            this.CoeffGrid.SetControl(this.currentRow, 1, pinionGroup);

            var gearGroup = new CheckedHardnessGroup();
            SetupHandler(gearGroup);
            this.CoeffGrid.SetControl(this.currentRow, 3, gearGroup);

            this.currentRow++;

            return new HardnessGroupPair { Pinion = pinionGroup, Gear = gearGroup };
        }

        /// <summary>
        /// Hands each hardness group its flank hardness parameter, its current hardness unit type,
        /// its default value and its default unit type; the BendingStressDataObj overload below
        /// does the same.
        /// </summary>
        protected void Set(HardnessGroupPair pair, DoubleDefaultPair toothFlanksHardness, TypeHardnessUnit typeHardnessUnitPinion, TypeHardnessUnit typeHardnessUnitGear, ContactStressDataObj defaultPair, TypeHardnessUnit defUnitPinion, TypeHardnessUnit defUnitGear)
        {
            pair.Pinion.Set(toothFlanksHardness.Pinion, typeHardnessUnitPinion, defaultPair.Pinion, defUnitPinion);
            pair.Gear.Set(toothFlanksHardness.Gear, typeHardnessUnitGear, defaultPair.Gear, defUnitGear);
        }

        protected void Set(HardnessGroupPair pair, DoubleDefaultPair toothFlanksHardness, TypeHardnessUnit typeHardnessUnitPinion, TypeHardnessUnit typeHardnessUnitGear, BendingStressDataObj defaultPair, TypeHardnessUnit defUnitPinion, TypeHardnessUnit defUnitGear)
        {
            pair.Pinion.Set(toothFlanksHardness.Pinion, typeHardnessUnitPinion, defaultPair.Pinion, defUnitPinion);
            pair.Gear.Set(toothFlanksHardness.Gear, typeHardnessUnitGear, defaultPair.Gear, defUnitGear);
        }

        /// <summary>
        /// Editable single input in column 2, set to LockMode Visible directly, which returns the
        /// label control along with the input.
        /// </summary>
        protected NumericWithStaticText AddNumericWithStaticText(string hint, string label)
        {
            var staticTextControl = new StaticTextControl() { Text = label, HintText = hint };
            this.CoeffGrid.SetControl(this.currentRow, 0, staticTextControl);

            var input = new NumericInputControl()
            {
                LockMode = ToolVisibility.Visible,
                LockBehavior = ControlLockBehavior.LockValue,
                LockState = CheckState.Checked
            };
            input.ValueChanged += (sender, args) => this.OnInputChanged?.Invoke(null, EventArgs.Empty);

            this.CoeffGrid.SetControl(this.currentRow, 2, input);

            this.currentRow++;

            input.Unlocked += this.OnControlUnlocked;

            return new NumericWithStaticText
            {
                NumericControl = input,
                Text = staticTextControl
            };
        }

        /// <summary>
        /// Makes two inputs mirror each other by registering a listener in each direction.
        /// </summary>
        public void Link(NumericInputControl first, NumericInputControl second)
        {
            this.SetupControlListener(first, second);
            this.SetupControlListener(second, first);
        }

        /// <summary>
        /// When target's value changes while it is unlocked, listener takes that value unless
        /// listener has focus. When target's lock state changes, listener gets the same lock state.
        /// Listener is updated inside its own SuppressEvents scope, which the using block disposes
        /// even if a setter throws.
        /// </summary>
        private void SetupControlListener(NumericInputControl target, NumericInputControl listener)
        {
            target.ValueChanged += (sender, args) =>
            {
                using (listener.SuppressEvents())
                {
                    if (target.LockState == CheckState.Unchecked && !listener.IsFocused)
                    {
                        listener.Value = target.Value;
                    }
                }
            };
            target.LockedChanged += (sender, args) =>
            {
                using (listener.SuppressEvents())
                {
                    listener.LockState = target.LockState;
                    // Relocking the target leaves both inputs locked, with the listener's value
                    // cleared.
                    if (target.LockState == CheckState.Checked)
                    {
                        listener.LockState = CheckState.Checked;
                        listener.ClearValue();
                    }
                }
            };
        }
    }
}
