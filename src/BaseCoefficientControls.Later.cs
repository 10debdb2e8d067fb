/*
 * Builds a three-column coefficient table in a GridControl, with a label column and one input
 * column each for the pinion and the gear, and keeps its numeric inputs in step with default-value
 * parameter objects. The Add methods place their controls at currentRow and then move the cursor
 * down one row, so the order of the calls is the row order. The Set overloads push defaults and
 * stored values into controls with their events suppressed. The UpdateParameter overloads read the
 * controls back into the parameters, treating an unchecked lock as UseValue. Edits, unlocks and
 * selection changes in the added controls are all reported through the single OnInputChanged
 * event.
 */
using System.Collections.Generic;
using System.Linq;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Its protected members build rows and move data between controls and parameters, while
    /// outside code sees only the grid, the header visibility switch, Link and OnInputChanged.
    /// </summary>
    internal class BaseCoefficientControls
    {
        /// <summary>
        /// Receives every control this class creates and is exposed read-only so the owner can host
        /// the whole table as one control.
        /// </summary>
        public GridControl CoeffGrid { get; }

        /// <summary>
        /// Row cursor shared by all Add methods. The constructor leaves it at 1 after writing the
        /// title row, and each Add call writes into this row and then increments it, so the Add
        /// methods never go back to an earlier row.
        /// </summary>
        protected int currentRow;

        /// <summary>
        /// Grid column indices. Total is the column count rather than a column, so a span of Total
        /// - 1 = 2 covers the pinion and gear columns, and a span of Total = 3 starting at Label
        /// covers a whole row.
        /// </summary>
        protected enum Columns
        {
            Label = 0,
            Pinion = 1,
            Gear = 2,
            Total = 3
        }

        /// <summary>
        /// Raised after an edit, an unlock, a hardness change or a selection change in controls
        /// added here. The sender is this instance in most handlers, but null in those attached by
        /// AddNumericPairCustomUnits, AddNumericCustomUnits and AddNumericWithStaticText, so a
        /// handler cannot count on it.
        /// </summary>
        public event System.EventHandler OnInputChanged;

        private readonly StaticTextControl _leftColumnHeader;
        private readonly StaticTextControl _rightColumnHeader;

        /// <summary>
        /// Write-only switch that shows or hides both column titles placed in row 0 by the
        /// constructor at once.
        /// </summary>
        public bool HeaderLabelsVisible
        {
            set
            {
                _leftColumnHeader.IsVisible = value;
                _rightColumnHeader.IsVisible = value;
            }
        }

        /// <summary>
        /// The default titles come from the pinion and gear label resources.
        /// </summary>
        public BaseCoefficientControls() : this(Properties.Resources.IDS_PinionLabel, Properties.Resources.IDS_GearLabel)
        {

        }

        /// <summary>
        /// Rows created by AddPair and AddNumericPairCustomUnits, in the order they were added;
        /// single-value rows are not recorded here.
        /// </summary>
        protected List<ITableRowElement> _pairs { get; private set; } = new List<ITableRowElement>();

        /// <summary>
        /// Text handed to inputs whose IsManyValues flag is set by the accuracy Set overloads; a
        /// derived class can replace it before those calls run.
        /// </summary>
        protected string FieldManyValuesText { get; set; } = Resources.IDS_BevelAccuracyGostParameters_NonStandardValue;

        /// <summary>
        /// Creates the 3-column, 30-row grid, lets the label column size itself, and writes the two
        /// titles into row 0 above the pinion and gear columns. currentRow is then 1, so the first
        /// Add call lands directly below the titles.
        /// </summary>
        public BaseCoefficientControls(string leftColumnTitle, string rightColumnTitle)
        {
            CoeffGrid = new GridControl
            {
                ColumnCount = (int)Columns.Total,
                RowCount = 30
            };

            CoeffGrid.SetAutoWidth((int)Columns.Label);

            _leftColumnHeader = new StaticTextControl()
            {
                Text = leftColumnTitle
            };
            CoeffGrid.SetControl(currentRow, (int)Columns.Pinion, _leftColumnHeader);

            _rightColumnHeader = new StaticTextControl()
            {
                Text = rightColumnTitle
            };
            CoeffGrid.SetControl(currentRow, (int)Columns.Gear, _rightColumnHeader);
            currentRow++;
        }

        /// <summary>
        /// Writes a section title across all three columns. For example, on row 5 it covers columns
        /// 0 to 2, and the next Add call uses row 6.
        /// </summary>
        protected void AddHeader(string title)
        {
            CoeffGrid.SetControl(currentRow, (int)Columns.Label, new StaticTextControl()
            {
                Text = title
            });
            CoeffGrid.SetColumnSpan(currentRow, (int)Columns.Label, (int)Columns.Total);
            currentRow++;
        }

        /// <summary>
        /// The separator takes a full row like a header, and it is returned so the caller keeps a
        /// handle to it.
        /// </summary>
        protected SeparatorControl AddSeparator()
        {
            var sep = new SeparatorControl();
            CoeffGrid.SetControl(currentRow, (int)Columns.Label, sep);
            CoeffGrid.SetColumnSpan(currentRow, (int)Columns.Label, (int)Columns.Total);
            currentRow++;
            return sep;
        }

        /// <summary>
        /// Editable pair whose default unit is given explicitly.
        /// </summary>
        protected NumericControlPair AddPair(string hint, string label, Unit units)
        {
            return AddPair(new Constants.ParameterNameInfo(hint, label, units));
        }

        /// <summary>
        /// Adds a labelled row whose pinion and gear inputs sit in one group that spans columns 1
        /// and 2. Read-only inputs get no event wiring. Editable inputs show the lock tool
        /// automatically, clear themselves on unlock through OnControlUnlocked, and raise
        /// OnInputChanged when changes are applied.
        /// </summary>
        protected NumericControlPair AddPair(Constants.ParameterNameInfo info, bool isReadonly = false, bool allowVariable = false)
        {
            // Configures one side of the pair, using isReadonly and allowVariable captured from
            // the enclosing call.
            void SetupControl(NumericInputControl control)
            {
                if (isReadonly)
                {
                    control.IsReadOnly = true;
                }
                else
                {
                    control.AllowVariable = allowVariable;
                    control.LockMode = ToolVisibility.Auto;
                    control.Unlocked += OnControlUnlocked;
                    control.ChangesApplied += (sender, args) =>
                    {
                        OnInputChanged?.Invoke(this, System.EventArgs.Empty);
                    };
                }
            }

            // The pair is recorded in _pairs before it is placed. Its label goes to column 0, and
            // the NumericGroup holding both inputs spans columns 1 and 2.
            var controlPair = new NumericControlPair(info.Symbol, info.Name);
            _pairs.Add(controlPair);

            CoeffGrid.SetControl(currentRow, (int)Columns.Label, controlPair.Label);

            CoeffGrid.SetControl(currentRow, (int)Columns.Pinion, controlPair.NumericGroup);
            CoeffGrid.SetColumnSpan(currentRow, (int)Columns.Pinion, (int)Columns.Total - 1);
            var pinionControl = controlPair.Pinion;
            var gearControl = controlPair.Gear;
            currentRow++;

            SetupControl(pinionControl);
            SetupControl(gearControl);

            // When the info carries a unit, both inputs get a default of 0 in that unit. This is
            // done with events suppressed, so the setup does not go out through the handlers just
            // attached as a user edit.
            if (info.Unit is object)
            {
                using (pinionControl.SuppressEvents())
                using (gearControl.SuppressEvents())
                {
                    controlPair.Pinion.SetDefaultValue(0, info.Unit);
                    controlPair.Gear.SetDefaultValue(0, info.Unit);
                }
            }
            return controlPair;
        }

        /// <summary>
        /// Pair without a unit. Passing isReadonly as true gives the plain read-only pair that
        /// AddReadonlyControlPair builds on.
        /// </summary>
        protected NumericControlPair AddPair(string hint, string label, bool isReadonly = false)
        {
            return AddPair(new Constants.ParameterNameInfo(hint, label), isReadonly);
        }

        /// <summary>
        /// Marks both sides of an existing pair as plus-minus tolerances by relabelling them; it
        /// adds no row.
        /// </summary>
        protected NumericControlPair AddPlusMinus(NumericControlPair pair)
        {
            AddPlusMinus(pair.Pinion);
            AddPlusMinus(pair.Gear);
            return pair;
        }

        /// <summary>
        /// Replaces the input's label with the ± sign and turns off the automatic colon, so the
        /// label reads ± rather than ±:.
        /// </summary>
        protected NumericInputControl AddPlusMinus(NumericInputControl control)
        {
            control.Label = "±";
            control.AutoAddLabelColon = false;
            return control;
        }

        /// <summary>
        /// Places any control either across the whole row (columns 0 to 2) or across the two value
        /// columns, which leaves the label cell empty. Either way it uses up one row.
        /// </summary>
        protected void AddBaseControl(BaseControl control, bool fullRow = false)
        {
            if (fullRow)
            {
                CoeffGrid.SetControl(currentRow, (int)Columns.Label, control);
                CoeffGrid.SetColumnSpan(currentRow, (int)Columns.Label, (int)Columns.Total);
            }
            else
            {
                CoeffGrid.SetControl(currentRow, (int)Columns.Pinion, control);
                CoeffGrid.SetColumnSpan(currentRow, (int)Columns.Pinion, (int)Columns.Total - 1);

            }
            currentRow++;
        }

        /// <summary>
        /// Adds one input shared by pinion and gear, or placed under only one of them. Its label
        /// reads either the symbol or "symbol, units": for example, symbol b with customUnits mm
        /// gives "b, mm". The full name becomes the hint.
        /// </summary>
        protected NumericInputControl AddSingleParameter(Constants.ParameterNameInfo info,
            bool isReadonly = false, bool allowVariable = false, string customUnits = "",
            ColumnPosition columnPosition = ColumnPosition.BothColumns)
        {
            var labelControl = new StaticTextControl
            {
                Text = string.IsNullOrEmpty(customUnits) ? info.Symbol : info.Symbol + ", " + customUnits,
                HintText = info.Name
            };

            CoeffGrid.SetControl(currentRow, (int)Columns.Label, labelControl);

            var control = new NumericInputControl();
            // BothColumns spans columns 1 and 2, First uses only the pinion column and Second only
            // the gear column. Any other value leaves the input unplaced, although the row is
            // still used up.
            switch (columnPosition)
            {
                case ColumnPosition.BothColumns:
                    CoeffGrid.SetControl(currentRow, (int)Columns.Pinion, control);
                    CoeffGrid.SetColumnSpan(currentRow, (int)Columns.Pinion, (int)Columns.Total - 1);
                    break;
                case ColumnPosition.First:
                    CoeffGrid.SetControl(currentRow, (int)Columns.Pinion, control);
                    break;
                case ColumnPosition.Second:
                    CoeffGrid.SetControl(currentRow, (int)Columns.Gear, control);
                    break;
                default:
                    break;
            }
            
            currentRow++;

            // Read-only inputs hide the lock tool. Editable ones start locked (Checked), which
            // UpdateParameter reads as UseValue false, so the parameter keeps its default until
            // the user unlocks the field.
            if (isReadonly)
            {
                control.IsReadOnly = true;
                control.LockMode = ToolVisibility.Hidden;
            }
            else
            {
                control.AllowVariable = allowVariable;
                control.LockMode = ToolVisibility.Auto;
                control.LockBehavior = ControlLockBehavior.LockCheckState;
                control.LockState = CheckState.Checked;
                control.Unlocked += OnControlUnlocked;
                control.ChangesApplied += (sender, args) =>
                {
                    OnInputChanged?.Invoke(this, System.EventArgs.Empty);
                };
                control.LockMode = ToolVisibility.Auto;
            }

            // A unit in the info gives the input a default of 0 in that unit.
            if (info.Unit is object)
            {
                control.SetDefault(0, info.Unit);
            }

            return control;
        }

        /// <summary>
        /// Editable single input without a unit, spanning both value columns.
        /// </summary>
        protected NumericInputControl AddSingleParameter(string hint, string label)
        {
            return AddSingleParameter(new Constants.ParameterNameInfo(hint, label));
        }

        /// <summary>
        /// Limits the input to values from 0 up to the largest value AnyRealValue allows. It
        /// returns the same control so the call can wrap an Add call.
        /// </summary>
        protected NumericInputControl AddPositiveRange(NumericInputControl control)
        {
            control.Range = new Range(0, Range.AnyRealValue.Max);
            return control;
        }

        /// <summary>
        /// Unlike AddPair, the pinion and gear groups occupy separate cells in columns 1 and 2, and
        /// the read-only flag is set on the whole pair object.
        /// </summary>
        protected NumericPairCustomUnitsGroup AddNumericPairCustomUnits(Constants.ParameterNameInfo info, bool isReadonly)
        {
            var pairControl = new NumericPairCustomUnitsGroup(info.Symbol, info.Name);
            _pairs.Add(pairControl);
            pairControl.IsReadonly = isReadonly;
            CoeffGrid.SetControl(currentRow, (int)Columns.Label, pairControl.Label);

            CoeffGrid.SetControl(currentRow, (int)Columns.Pinion, pairControl.Pinion.Group);
            CoeffGrid.SetControl(currentRow, (int)Columns.Gear, pairControl.Gear.Group);

            currentRow++;
            // Only editable pairs are wired; their handlers raise OnInputChanged with a null
            // sender.
            if (!isReadonly)
            {
                pairControl.Pinion.Numeric.ChangesApplied += (sender, args) => { OnInputChanged?.Invoke(null, System.EventArgs.Empty); };
                pairControl.Pinion.Numeric.Unlocked += OnControlUnlocked;
                pairControl.Gear.Numeric.ChangesApplied += (sender, args) => { OnInputChanged?.Invoke(null, System.EventArgs.Empty); };
                pairControl.Gear.Numeric.Unlocked += OnControlUnlocked;
            }

            return pairControl;
        }

        /// <summary>
        /// Passes Name as the hint and Symbol as the label, matching the parameter order of the
        /// overload below.
        /// </summary>
        protected NumericCustomUnitsGroup AddNumericCustomUnits(Constants.ParameterNameInfo info, bool isReadonly)
        {
            return AddNumericCustomUnits(info.Name, info.Symbol, isReadonly);
        }


        /// <summary>
        /// Single custom-units input that spans both value columns. The NumericCustomUnitsGroup
        /// constructor takes the label first and the hint second.
        /// </summary>
        protected NumericCustomUnitsGroup AddNumericCustomUnits(string hint, string label, bool isReadonly)
        {
            var control = new NumericCustomUnitsGroup(label, hint);
            control.IsReadonly = isReadonly;
            CoeffGrid.SetControl(currentRow, (int)Columns.Label, control.Label);
            CoeffGrid.SetControl(currentRow, (int)Columns.Pinion, control.Control.Group);
            CoeffGrid.SetColumnSpan(currentRow, (int)Columns.Pinion, (int)Columns.Total - 1);
            currentRow++;
            if (!isReadonly)
            {
                control.Control.Numeric.ChangesApplied += (sender, args) => { OnInputChanged?.Invoke(null, System.EventArgs.Empty); };
                control.Control.Numeric.Unlocked += OnControlUnlocked;
            }

            return control;
        }

        /// <summary>
        /// The toggle is placed across the full row and gets no handler here, so its changes raise
        /// OnInputChanged only if the caller wires them.
        /// </summary>
        protected ToggleControl AddToggle(string label)
        {
            var control = new ToggleControl() { Text = label };
            CoeffGrid.SetControl(currentRow, (int)Columns.Label, control);
            CoeffGrid.SetColumnSpan(currentRow, (int)Columns.Label, (int)Columns.Total);
            currentRow++;
            return control;
        }

        /// <summary>
        /// Unlock handler attached to the editable numeric inputs in this class. Unlocking clears
        /// the control's entered value and then reports the change.
        /// </summary>
        protected void OnControlUnlocked(object sender, BaseEventArgs e)
        {
            (sender as NumericInputControl).ClearValue();
            OnInputChanged?.Invoke(this, System.EventArgs.Empty);
        }


        /// <summary>
        /// Reads both sides of a pair into two separate parameters; the single-control overload
        /// below does the mapping.
        /// </summary>
        protected void UpdateParameter(NumericControlPair pair, DoubleDefaultParameter pinion, DoubleDefaultParameter gear)
        {
            UpdateParameter(pair.Pinion, pinion);
            UpdateParameter(pair.Gear, gear);
        }

        /// <summary>
        /// Copies a control into its parameter. An unchecked lock means the user value is in force,
        /// so UseValue becomes true. A checked lock sets UseValue to false, yet Value is still
        /// overwritten with whatever the control holds.
        /// </summary>
        protected void UpdateParameter(NumericInputControl control, DoubleDefaultParameter parameter)
        {
            bool state = control.LockState == CheckState.Unchecked;
            parameter.UseValue = state;
            parameter.Value = control.Value;
        }

        /// <summary>
        /// Applies the same mapping to the pinion and gear members of a DoubleDefaultPair.
        /// </summary>
        protected void UpdateParameter(NumericControlPair controlPair, DoubleDefaultPair parameters)
        {
            UpdateParameter(controlPair.Pinion, parameters.Pinion);
            UpdateParameter(controlPair.Gear, parameters.Gear);
        }

        protected void UpdateParameter(NumericControlPair controlPair, IntDefaultPair parameters)
        {
            UpdateParameter(controlPair.Pinion, parameters.Pinion);
            UpdateParameter(controlPair.Gear, parameters.Gear);
        }

        /// <summary>
        /// Rounds the control value with Math.Round, whose default midpoint rule rounds to the
        /// nearest even number. For example, 2.5 becomes 2, 3.5 becomes 4 and 2.6 becomes 3.
        /// </summary>
        protected void UpdateParameter(NumericInputControl control, IntDefaultParameter parameter)
        {
            bool state = control.LockState == CheckState.Unchecked;
            parameter.UseValue = state;
            parameter.Value = (int)System.Math.Round(control.Value);
        }

        /// <summary>
        /// Unit-aware parameters read the control through their own SetValue, so the copying rules
        /// are those of DoubleDefaultUnitParameter rather than the lock mapping above.
        /// </summary>
        protected void UpdateParameter(NumericControlPair pair, DoubleDefaultUnitPair unitPair)
        {
            unitPair.Pinion.SetValue(pair.Pinion);
            unitPair.Gear.SetValue(pair.Gear);
        }

        protected void UpdateParameter(NumericInputControl control, DoubleDefaultUnitParameter parameter)
        {
            parameter.SetValue(control);
        }

        #region Set target controls with parameter values

        /// <summary>
        /// Writes displayed values, not defaults, into both sides in one unit; the single-control
        /// overload handles rounding and validation.
        /// </summary>
        protected void Set(NumericControlPair control, DoublePair defaultValues, Unit unit)
        {
            Set(control.Pinion, defaultValues.Pinion, unit);
            Set(control.Gear, defaultValues.Gear, unit);
        }

        /// <summary>
        /// Shows the value rounded to three decimals, so 12.34567 shows as 12.346. It then marks
        /// the control invalid when that value falls outside its Range. Both steps run with events
        /// suppressed.
        /// </summary>
        protected void Set(NumericInputControl control, double defaultValue, Unit unit)
        {
            using (control.SuppressEvents())
            {
                control.SetValue(System.Math.Round(defaultValue, 3), null, unit);
                control.IsValid = control.IsValueInRange;
            }
        }

        /// <summary>
        /// Each of these pair overloads takes the pinion and gear members of a typed defaults
        /// object and forwards them to a single-control Set. Objects with a Wheel member feed the
        /// gear column.
        /// </summary>
        protected void Set(NumericControlPair pair, DoubleDefaultParameter pinion, DoubleDefaultParameter gear, ContactStressDataObj defaultValue)
        {
            Set(pair.Pinion, pinion, defaultValue.Pinion);
            Set(pair.Gear, gear, defaultValue.Gear);
        }
        protected void Set(NumericControlPair pair, DoubleDefaultParameter pinion, DoubleDefaultParameter gear, AccuracyDataPair defaults)
        {
            Set(pair.Pinion, pinion, defaults.Pinion.Value);
            Set(pair.Gear, gear, defaults.Gear.Value);
        }

        protected void Set(NumericControlPair pair, DoubleDefaultParameter pinion, DoubleDefaultParameter gear, double defaultPinion, double defaultGear)
        {
            Set(pair.Pinion, pinion, defaultPinion);
            Set(pair.Gear, gear, defaultGear);
        }

        protected void Set(NumericControlPair pair, DoubleDefaultPair parameter, BendingStressDataObj defaults)
        {
            Set(pair.Pinion, parameter.Pinion, defaults.Pinion);
            Set(pair.Gear, parameter.Gear, defaults.Gear);
        }
        protected void Set(NumericControlPair pair, DoubleDefaultPair parameter, BevelDoublePair defaults)
        {
            Set(pair.Pinion, parameter.Pinion, defaults.Pinion);
            Set(pair.Gear, parameter.Gear, defaults.Wheel);
        }

        /// <summary>
        /// Both sides get the same accuracy default, so pinion and gear share one value and one
        /// IsByStandard flag.
        /// </summary>
        protected void Set(NumericControlPair pair, DoubleDefaultPair parameter, BevelAccuracyParameter defaults)
        {
            Set(pair.Pinion, parameter.Pinion, defaults);
            Set(pair.Gear, parameter.Gear, defaults);
        }

        protected void Set(NumericControlPair pair, IntDefaultPair parameter, int defaultValuePinion, int defaultValueGear)
        {
            Set(pair.Pinion, parameter.Pinion, defaultValuePinion);
            Set(pair.Gear, parameter.Gear, defaultValueGear);
        }

        /// <summary>
        /// Installs the default in the control's own default unit. If the parameter holds a user
        /// value, it shows that value and unlocks the control. The value is not written while the
        /// control has focus, so a refresh leaves a field being typed in untouched, but the lock
        /// state is still set. Unlike the double overload, an existing entered value is kept when
        /// UseValue is false.
        /// </summary>
        protected void Set(NumericInputControl control, IntDefaultParameter parameter, int defaultValue)
        {
            using (control.SuppressEvents())
            {
                control.SetDefaultValue(defaultValue, control.DefaultUnit);
                if (parameter.UseValue)
                {
                    if (!control.IsFocused)
                    {
                        control.SetValue(parameter.Value);
                    }
                    control.LockState = CheckState.Unchecked;
                }
            }
        }
        protected void Set(NumericControlPair pair, DoubleDefaultPair parameter, BevelAccuracyDoublePair defaults)
        {
            Set(pair.Pinion, parameter.Pinion, defaults.Pinion);
            Set(pair.Gear, parameter.Gear, defaults.Wheel);
        }


        /// <summary>
        /// After setting the default and the value, shows FieldManyValuesText in place of a number
        /// when the default is not by the standard and the user has supplied no value. For example,
        /// IsByStandard false with UseValue false gives IsManyValues true, while any user value
        /// turns it off.
        /// </summary>
        protected void Set(NumericInputControl control, DoubleDefaultParameter parameter, BevelAccuracyParameter defaultParameter)
        {
            Set(control, parameter, defaultParameter.Value);
            using (control.SuppressEvents())
            {
                control.ManyValuesText = FieldManyValuesText;
                control.IsManyValues = !defaultParameter.IsByStandard && !parameter.UseValue;
            }
        }

        protected void Set(NumericControlPair pair, DoubleDefaultUnitPair parameter, BevelAccuracyDoublePair defaults)
        {
            Set(pair.Pinion, parameter.Pinion, defaults.Pinion);
            Set(pair.Gear, parameter.Gear, defaults.Wheel);
        }
        /// <summary>
        /// The Worm member feeds the pinion column. Both sides are cast to BevelAccuracyParameter
        /// so that the accuracy overload below handles them.
        /// </summary>
        protected void Set(NumericControlPair pair, DoubleDefaultUnitPair parameter, WormAccuracyDoublePair defaults)
        {
            Set(pair.Pinion, parameter.Pinion, (BevelAccuracyParameter)defaults.Worm);
            Set(pair.Gear, parameter.Gear, (BevelAccuracyParameter)defaults.Wheel);
        }

        /// <summary>
        /// Unit-aware accuracy variant: the default is expressed in the parameter's BaseUnit, and
        /// then the same many-values rule as the plain accuracy overload applies.
        /// </summary>
        protected void Set(NumericInputControl control, DoubleDefaultUnitParameter parameter, BevelAccuracyParameter defaultParameter)
        {
            Set(control, parameter, defaultParameter.Value, parameter.BaseUnit);
            using (control.SuppressEvents())
            {
                control.ManyValuesText = FieldManyValuesText;
                control.IsManyValues = !defaultParameter.IsByStandard && !parameter.UseValue;
            }
        }

        protected void Set(NumericControlPair pair, DoubleDefaultPair parameter, ContactStressDataObj defaults)
        {
            Set(pair.Pinion, parameter.Pinion, defaults.Pinion);
            Set(pair.Gear, parameter.Gear, defaults.Gear);
        }
        protected void Set(NumericControlPair pair, DoubleDefaultPair parameter, AccuracyDataPair defaults)
        {
            Set(pair.Pinion, parameter.Pinion, defaults.Pinion.Value);
            Set(pair.Gear, parameter.Gear, defaults.Gear.Value);
        }

        /// <summary>
        /// Core double Set. When the parameter carries no user value, the control is cleared first,
        /// so a value left from an earlier parameter does not stay on screen. The default is then
        /// rounded to three decimals in the control's default unit. With a user value, the value is
        /// written unless the control is focused, and the control is unlocked either way.
        /// </summary>
        protected void Set(NumericInputControl control, DoubleDefaultParameter parameter, double defaultValue)
        {
            using (control.SuppressEvents())
            {
                if (!parameter.UseValue)
                {
                    control.ClearValue();
                }
                control.SetDefaultValue(System.Math.Round(defaultValue, 3), control.DefaultUnit);
                if (parameter.UseValue)
                {
                    if (!control.IsFocused)
                    {
                        control.SetValue(parameter.Value);
                    }
                    control.LockState = CheckState.Unchecked;
                }
            }
        }

        /// <summary>
        /// Stress defaults are taken as megapascals on both sides.
        /// </summary>
        protected void Set(NumericControlPair pair, DoubleDefaultUnitPair unitPair, ContactStressDataObj defaults)
        {
            Set(pair.Pinion, unitPair.Pinion, defaults.Pinion, StandardUnits.Pressure.Megapascal);
            Set(pair.Gear, unitPair.Gear, defaults.Gear, StandardUnits.Pressure.Megapascal);
        }
        /// <summary>
        /// Each default is read in its own parameter's BaseUnit, so the two sides may use different
        /// units.
        /// </summary>
        protected void Set(NumericControlPair pair, DoubleDefaultUnitPair unitPair, BevelDoublePair defaults)
        {
            Set(pair.Pinion, unitPair.Pinion, defaults.Pinion, unitPair.Pinion.BaseUnit);
            Set(pair.Gear, unitPair.Gear, defaults.Wheel, unitPair.Gear.BaseUnit);
        }


        protected void Set(NumericControlPair pair, DoubleDefaultUnitPair unitPair, BendingStressDataObj defaults)
        {
            Set(pair.Pinion, unitPair.Pinion, defaults.Pinion, StandardUnits.Pressure.Megapascal);
            Set(pair.Gear, unitPair.Gear, defaults.Gear, StandardUnits.Pressure.Megapascal);
        }

        protected void Set(NumericControlPair pair, DoubleDefaultUnitPair unitPair, DoublePair defaults, Unit defaultUnits)
        {
            Set(pair.Pinion, unitPair.Pinion, defaults.Pinion, defaultUnits);
            Set(pair.Gear, unitPair.Gear, defaults.Gear, defaultUnits);
        }
        /// <summary>
        /// Uses only the Value of each accuracy default. IsByStandard is not consulted here, unlike
        /// in the overloads that take a BevelAccuracyParameter.
        /// </summary>
        protected void Set(NumericControlPair pair, DoubleDefaultUnitPair unitPair, BevelAccuracyDoublePair defaults, Unit defaultUnits)
        {
            Set(pair.Pinion, unitPair.Pinion, defaults.Pinion.Value, defaultUnits);
            Set(pair.Gear, unitPair.Gear, defaults.Wheel.Value, defaultUnits);
        }

        /// <summary>
        /// Unit-aware core Set, which sets the rounded default in defUnits. A stored user value is
        /// shown as a variable when the VariableHolder holds one, and otherwise as a number with
        /// any earlier variable removed. In both cases the control is unlocked and switched to the
        /// parameter's Unit. With no user value, only the default changes, and the current value
        /// and lock state stay as they are.
        /// </summary>
        protected void Set(NumericInputControl control, DoubleDefaultUnitParameter parameter, double defaultValue, Unit defUnits)
        {
            using (control.SuppressEvents())
            {
                control.SetDefaultValue(System.Math.Round(defaultValue, 3), defUnits);
                if (parameter.UseValue)
                {
                    if (parameter.VariableHolder?.Value != null)
                    {
                        control.Variable = parameter.VariableHolder.Value;
                    }
                    else
                    {
                        control.Value = parameter.Value;
                        control.Variable = null;
                    }
                    control.LockState = CheckState.Unchecked;
                    control.Unit = parameter.Unit;
                }
            }
        }

        protected void Set(NumericControlPair pair, DoubleDefaultUnitPair parameterUnitPair, GearingStandardizedParameter defaults, Unit defaultUnit)
        {
            Set(pair.Pinion, parameterUnitPair.Pinion, defaults.Pinion, defaultUnit);
            Set(pair.Gear, parameterUnitPair.Gear, defaults.Gear, defaultUnit);
        }
        /// <summary>
        /// Runs the usual unit-aware Set and then takes validity from the standardized default's
        /// IsInRange rather than from the displayed value.
        /// </summary>
        protected void Set(NumericInputControl control, DoubleDefaultUnitParameter parameter, StandardizedParameter defaultParameter, Unit defaultUnit)
        {
            Set(control, parameter, defaultParameter.Value, defaultUnit);
            using (control.SuppressEvents())
            {
                control.IsValid = defaultParameter.IsInRange();
            }
        }

        #endregion

        /// <summary>
        /// Relays a selection change as OnInputChanged without looking at which item was chosen.
        /// </summary>
        protected void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            OnInputChanged?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Adds a labelled row with a CheckedHardnessGroup under the pinion and another under the
        /// gear, in separate cells. A change in either group raises OnInputChanged with this
        /// instance as sender.
        /// </summary>
        protected HardnessGroupPair AddHardnessPair(string hint, string label)
        {
            void SetupHandler(CheckedHardnessGroup group)
            {
                group.OnInputChanged += (sender, args) =>
                {
                    OnInputChanged?.Invoke(this, System.EventArgs.Empty);
                };
            }
            var info = new StaticTextControl
            {
                Text = label,
                HintText = hint
            };
            CoeffGrid.SetControl(currentRow, (int)Columns.Label, info);
            var leftControl = new CheckedHardnessGroup();
            SetupHandler(leftControl);
            CoeffGrid.SetControl(currentRow, (int)Columns.Pinion, leftControl);
            var rightControl = new CheckedHardnessGroup();
            SetupHandler(rightControl);
            CoeffGrid.SetControl(currentRow, (int)Columns.Gear, rightControl);
            currentRow++;

            return new HardnessGroupPair() { Pinion = leftControl, Gear = rightControl };
        }


        /// <summary>
        /// Places a selector in each value column and leaves the label cell of its row empty. A
        /// selection change in either one raises OnInputChanged.
        /// </summary>
        protected IsoPitsPermissableGroupPair AddIsoPitSelectControls()
        {
            var leftControl = new IsoPitsPermissibleSelectControl();
            CoeffGrid.SetControl(currentRow, (int)Columns.Pinion, leftControl);
            leftControl.SelectedItemChanged += (sender, args) => { OnInputChanged?.Invoke(this, System.EventArgs.Empty); };

            var rightControl = new IsoPitsPermissibleSelectControl();
            CoeffGrid.SetControl(currentRow, (int)Columns.Gear, rightControl);
            rightControl.SelectedItemChanged += (sender, args) => { OnInputChanged?.Invoke(this, System.EventArgs.Empty); };
            currentRow++;

            return new IsoPitsPermissableGroupPair() { Pinion = leftControl, Gear = rightControl };
        }

        /// <summary>
        /// The hardness Set overloads give each side its hardness parameter, its current hardness
        /// unit type, its default and its default unit type; CheckedHardnessGroup.Set applies them.
        /// </summary>
        protected void Set(HardnessGroupPair pair, DoubleDefaultPair toothFlanksHardness, TypeHardnessUnit typeHardnessUnitPinion, TypeHardnessUnit typeHardnessUnitGear, ContactStressDataObj defaultPair, TypeHardnessUnit defUnitPinion, TypeHardnessUnit defUnitGear)
        {
            pair.Pinion.Set(toothFlanksHardness.Pinion, typeHardnessUnitPinion, defaultPair.Pinion, defUnitPinion);
            pair.Gear.Set(toothFlanksHardness.Gear, typeHardnessUnitGear, defaultPair.Gear, defUnitGear);
        }

        protected void Set(HardnessGroupPair pair, DoubleDefaultPair toothFlanksHardness, TypeHardnessUnit typeHardnessUnitPinion, TypeHardnessUnit typeHardnessUnitGear, BevelDoublePair defaultPair, TypeHardnessUnit defUnitPinion, TypeHardnessUnit defUnitGear)
        {
            pair.Pinion.Set(toothFlanksHardness.Pinion, typeHardnessUnitPinion, defaultPair.Pinion, defUnitPinion);
            pair.Gear.Set(toothFlanksHardness.Gear, typeHardnessUnitGear, defaultPair.Wheel, defUnitGear);
        }

        protected void Set(HardnessGroupPair pair, DoubleDefaultPair toothFlanksHardness, TypeHardnessUnit typeHardnessUnitPinion, TypeHardnessUnit typeHardnessUnitGear, BendingStressDataObj defaultPair, TypeHardnessUnit defUnitPinion, TypeHardnessUnit defUnitGear)
        {
            pair.Pinion.Set(toothFlanksHardness.Pinion, typeHardnessUnitPinion, defaultPair.Pinion, defUnitPinion);
            pair.Gear.Set(toothFlanksHardness.Gear, typeHardnessUnitGear, defaultPair.Gear, defUnitGear);
        }



        /// <summary>
        /// Works like AddSingleParameter without custom units, but also returns the label with the
        /// input and can limit the input to values of 0 or more. The unlock handler is attached
        /// whether or not the input is read-only, and ChangesApplied reports with a null sender.
        /// </summary>
        protected NumericWithStaticText AddNumericWithStaticText(Constants.ParameterNameInfo info, bool isReadonly = false, bool positiveRange = false, ColumnPosition columnPosition = ColumnPosition.BothColumns)
        {
            var labelControl = new StaticTextControl
            {
                Text = info.Symbol,
                HintText = info.Name
            };
            CoeffGrid.SetControl(currentRow, (int)Columns.Label, labelControl);


            var control = new NumericInputControl();
            if (isReadonly)
            {
                control.IsReadOnly = true;
            }
            else
            {
                control.LockMode = ToolVisibility.Auto;
                control.LockBehavior = ControlLockBehavior.LockCheckState;
                control.LockState = CheckState.Checked;
            }

            if (positiveRange)
            {
                control.Range = new Range(0, Range.AnyRealValue.Max);
            }

            if (info.Unit is object)
            {
                control.SetDefault(0, info.Unit);
            }

            control.ChangesApplied += (sender, args) => { OnInputChanged?.Invoke(null, System.EventArgs.Empty); };

            switch (columnPosition)
            {
                case ColumnPosition.BothColumns:
                    CoeffGrid.SetControl(currentRow, (int)Columns.Pinion, control);
                    CoeffGrid.SetColumnSpan(currentRow, (int)Columns.Pinion, (int)Columns.Total - 1);
                    break;
                case ColumnPosition.First:
                    CoeffGrid.SetControl(currentRow, (int)Columns.Pinion, control);
                    break;
                case ColumnPosition.Second:
                    CoeffGrid.SetControl(currentRow, (int)Columns.Gear, control);
                    break;
                default:
                    break;
            }
            currentRow++;

            control.Unlocked += OnControlUnlocked;

            return new NumericWithStaticText() { NumericControl = control, Text = labelControl };
        }

        /// <summary>
        /// Makes two inputs mirror each other both ways: a value applied in one is copied to the
        /// other, and locking one locks and clears the other.
        /// </summary>
        public void Link(NumericInputControl first, NumericInputControl second)
        {
            SetupControlListener(first, second);
            SetupControlListener(second, first);
        }

        /// <summary>
        /// Attaches one direction of Link. Writes to the listener are made with its events
        /// suppressed, so the reverse handler does not copy the value straight back. The value is
        /// copied only when the target is unlocked and the listener is not focused.
        /// </summary>
        private void SetupControlListener(NumericInputControl target, NumericInputControl listener)
        {
            target.ChangesApplied += (sender, args) =>
            {
                using (listener.SuppressEvents())
                {
                    if (target.LockState == CheckState.Unchecked && !listener.IsFocused)
                    {
                        listener.Value = target.Value;
                    }
                }
            };

            // The listener takes the target's lock state. When the target becomes locked, the
            // listener's value is cleared as well, so locking the first field empties the second.
            target.LockedChanged += (sender, args) =>
            {
                using (listener.SuppressEvents())
                {
                    listener.LockState = target.LockState;
                    if (target.LockState == CheckState.Checked)
                    {
                        listener.LockState = CheckState.Checked;
                        listener.ClearValue();
                    }
                }
            };
        }

        /// <summary>
        /// Read-only pair with the lock tool hidden. Because the string overload below builds its
        /// info without a unit, a unit in this info is applied afterwards as a default of 0 on both
        /// sides.
        /// </summary>
        protected NumericControlPair AddReadonlyControlPair(Constants.ParameterNameInfo info, bool positiveRange = false)
        {
            var control = AddReadonlyControlPair(info.Name, info.Symbol, positiveRange);
            if (info.Unit is object)
            {
                control.Gear.SetDefault(0, info.Unit);
                control.Pinion.SetDefault(0, info.Unit);
            }
            return control;
        }

        /// <summary>
        /// Builds on AddPair with isReadonly set to true, so no change or unlock handlers are
        /// attached. positiveRange limits both sides to values of 0 or more.
        /// </summary>
        protected NumericControlPair AddReadonlyControlPair(string hint, string label, bool positiveRange)
        {
            var result = AddPair(hint, label, true);
            result.Pinion.LockMode = ToolVisibility.Hidden;
            result.Gear.LockMode = ToolVisibility.Hidden;
            if (positiveRange)
            {
                AddPositiveRange(result.Pinion);
                AddPositiveRange(result.Gear);
            }

            return result;
        }

        /// <summary>
        /// Uses the gear control's current unit for both sides.
        /// </summary>
        protected void Set(NumericControlPair control, DoublePair defaultValues)
        {
            Set(control, defaultValues, control.Gear.Unit);
        }

        /// <summary>
        /// Wheel feeds the gear column, and each side keeps its own current unit.
        /// </summary>
        protected void Set(NumericControlPair control, BevelDoublePair defaultValues)
        {
            Set(control.Pinion, defaultValues.Pinion);
            Set(control.Gear, defaultValues.Wheel);
        }

        protected void Set(NumericControlPair control, WormDoublePair defaultValues)
        {
            Set(control.Pinion, defaultValues.Worm);
            Set(control.Gear, defaultValues.Wheel);
        }

        /// <summary>
        /// Keeps the control's current unit, so the value is taken as already being in that unit.
        /// </summary>
        protected void Set(NumericInputControl control, double defaultValue)
        {
            Set(control, defaultValue, control.Unit);
        }
    }
}
