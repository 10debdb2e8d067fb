/*
 * Wraps the controls of one analysis grid row in a small row object that fills its controls from
 * model parameters and writes itself into a ReportStandardizedAnalysisTable. Displayed values are
 * rounded to two decimals. DefaultParameterPair is the exception: its editable integral controls
 * round to whole numbers and carry a lock state. A row is reported only while its controls are
 * visible, so Hide and Show also decide what reaches the report. ParameterLimitControls pairs a
 * value with a limit whose sign comes from the parameter's LimitCondition;
 * ListParameterLimitControls adds a select list, and ListGridRow joins a labelled pinion side and
 * an unlabelled gear side into one reported row.
 */
namespace SelroLia.Gears.Plugin
{
    using System;
    using SelroLia.Dialogs;

    /// <summary>
    /// One read-only value with its label, reported with a pinion value only.
    /// </summary>
    class SingleParameter : IAnalysisReportable
    {
        public StaticTextControl Label { get; private set; }
        public NumericInputControl Parameter { get; private set; }

        public SingleParameter(string label, string hint)
        {
            Label = new StaticTextControl() { Text = label, HintText = hint };
            Parameter = new NumericInputControl()
            {
                MinWidth = 50,
                MaxWidth = 80,
                IsReadOnly = true,
            };
        }

        public void Hide()
        {
            Label.IsVisible = false;
            Parameter.IsVisible = false;
        }

        public void Show()
        {
            Label.IsVisible = true;
            Parameter.IsVisible = true;
        }

        public void Fill(double value)
        {
            // Rounds to two decimals, e.g. 3.14159 shows as 3.14.
            Parameter.Value = Math.Round(value, 2);
        }

        public void WriteToTable(ReportStandardizedAnalysisTable table)
        {
            // Only the value control's visibility decides whether the row is reported; the label's
            // visibility is not checked.
            if (Parameter.IsVisible)
            {
                table.AddRow(new StandardizedAnalysisRow
                {
                    Name = Label.HintText,
                    Label = Label.Text,
                    PinionValue = Parameter.Text
                });
            }
        }
    }

    /// <summary>
    /// Editable, integral variant of ParameterPair whose controls hold a default value plus a lock
    /// state that Fill derives from each side's UseValue.
    /// </summary>
    class DefaultParameterPair : ParameterPair
    {
        public DefaultParameterPair(string label, string hint)
            : base(label, hint)
        {
            SetupControl(Pinion);
            SetupControl(Gear);
            Pinion.Unlocked += OnUnlocked;
            Gear.Unlocked += OnUnlocked;
        }

        /// <summary>
        /// Subscribed only to Pinion and Gear, so sender is always one of those two controls; its
        /// current value is cleared on unlock.
        /// </summary>
        private void OnUnlocked(object sender, BaseEventArgs e)
        {
            (sender as NumericInputControl).ClearValue();
        }

        private void SetupControl(NumericInputControl control)
        {
            control.LockBehavior = ControlLockBehavior.Value;
            control.LockMode = ToolVisibility.Hide;
            control.IsIntegral = true;
            control.IsReadOnly = false;
        }

        /// <summary>
        /// Does nothing when parameter is null; otherwise pinion and gear must not be null. Each
        /// default is rounded to a whole number with midpoint-to-even rounding, so 2.5 becomes 2
        /// and 3.5 becomes 4. A stored value is copied only when UseValue is true; the lock is
        /// Unchecked in that case and Checked otherwise.
        /// </summary>
        internal void Fill(GearingParameter parameter, IntDefaultParameter pinion, IntDefaultParameter gear)
        {
            if (parameter != null)
            {
                // The updates run inside SuppressEvents scopes, so the Unlocked handler above does
                // not clear the value being loaded when LockState changes.
                using (Pinion.SuppressEvents())
                {
                    Pinion.DefaultValue = Math.Round(parameter.Pinion);
                    if (pinion.UseValue)
                        Pinion.Value = pinion.Value;
                    Pinion.LockState = pinion.UseValue ? CheckState.Unchecked : CheckState.Checked;
                }
                using (Gear.SuppressEvents())
                {
                    Gear.DefaultValue = Math.Round(parameter.Gear);                    
                    if (gear.UseValue)
                        Gear.Value = gear.Value;
                    Gear.LockState = gear.UseValue ? CheckState.Unchecked : CheckState.Checked;
                }
            }
        }
    }

    /// <summary>
    /// Read-only pinion and gear values sharing one label.
    /// </summary>
    class ParameterPair : IAnalysisReportable
    {
        public StaticTextControl Label { get; private set; }
        public NumericInputControl Pinion { get; private set; }
        public NumericInputControl Gear { get; private set; }

        public ParameterPair(string label, string hint)
        {
            Label = new StaticTextControl() { Text = label, HintText = hint };
            Pinion = new NumericInputControl()
            {
                MinWidth = 50,
                MaxWidth = 80,
                IsReadOnly = true,
            };
            Gear = new NumericInputControl()
            {
                MinWidth = 50,
                MaxWidth = 80,
                IsReadOnly = true,
            };
        }

        public void UpdateLabel(string label)
        {
            Label.Text = label;
        }

        /// <summary>
        /// A null parameter leaves both controls unchanged; otherwise each side is rounded to two
        /// decimals, e.g. 12.3456 shows as 12.35.
        /// </summary>
        internal void Fill(GearingParameter parameter)
        {
            if (parameter != null)
            {
                Pinion.Value = Math.Round(parameter.Pinion, 2);
                Gear.Value = Math.Round(parameter.Gear, 2);
            }
        }

        internal void Show()
        {
            Pinion.IsVisible = true;
            Gear.IsVisible = true;
            Label.IsVisible = true;
        }

        internal void Hide()
        {
            Pinion.IsVisible = false;
            Gear.IsVisible = false;
            Label.IsVisible = false;
        }

        public void WriteToTable(ReportStandardizedAnalysisTable table)
        {
            // Reported when either side is visible; a hidden side is written as an empty string,
            // so a pinion-only row leaves GearValue blank.
            if (Pinion.IsVisible || Gear.IsVisible)
            {
                table.AddRow(new StandardizedAnalysisRow
                {
                    Name = Label.HintText,
                    Label = Label.Text,
                    PinionValue = Pinion.IsVisible ? Pinion.Text : "",
                    GearValue = Gear.IsVisible ? Gear.Text : ""
                });
            }
        }
    }

    /// <summary>
    /// A value control and a limit control for one side of a parameter; the limit control's Label
    /// carries the comparison sign.
    /// </summary>
    class ParameterLimitControls : IAnalysisReportable
    {
        public StaticTextControl Label { get; private set; }
        public NumericInputControl Value { get; private set; }
        public NumericInputControl Limit { get; private set; }

        public ParameterLimitControls(string label, string hint)
        {
            Label = new StaticTextControl() { Text = label, MaxWidth = 20, HintText = hint };   
            Value = NewControl();
            Limit = NewControl();
            Limit.MinWidth = 62;
        }

        /// <summary>
        /// Builds the unlabelled form used for the gear side of a ListGridRow; Label stays null,
        /// which Hide and Show check for.
        /// </summary>
        public ParameterLimitControls() 
        {
            Value = NewControl();
            Limit = NewControl();
            Limit.MinWidth = 62;
        }

        private NumericInputControl NewControl()
        {
            return new NumericInputControl()
            {
                LabelPadding = LabelPadding.TwoPoints,
                AutoAddLabelColon = false,
                MinWidth = 50,
                MaxWidth = 80,
                IsReadOnly = true,
            };
        }

        /// <summary>
        /// Any condition other than the four listed maps to an empty sign.
        /// </summary>
        private string GetSign(LimitCondition limitCondition)
        {
            switch (limitCondition)
            {
                case LimitCondition.Less:
                    return Properties.Resources.IDS_LessThanSign;
                case LimitCondition.Greater:
                    return Properties.Resources.IDS_GreaterThanSign;
                case LimitCondition.LessOrEqual:
                    return Properties.Resources.IDS_LessThanOrEqualSign;
                case LimitCondition.GreaterOrEqual:
                    return Properties.Resources.IDS_GreaterThanOrEqualSign;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Value.IsValid reflects whether the parameter is within its range; the limit control
        /// shows the bound chosen by GetLimit, with the sign for its condition.
        /// </summary>
        internal void Fill(StandardizedParameter parameter)
        {
            using (Value.SuppressEvents())
            {
                Value.Value = Math.Round(parameter.Value, 2);
                Value.IsValid = parameter.IsInRange();
            }

            using (Limit.SuppressEvents())
            {
                Limit.Label = GetSign(parameter.LimitCondition);
                Limit.Value = Math.Round(GetLimit(parameter), 2);
            }
        }

        /// <summary>
        /// Less and LessOrEqual show the upper bound and every other condition the lower bound: a
        /// value that must be under 5 shows 5 with the less-than sign, while one that must be at
        /// least 2 shows 2.
        /// </summary>
        private double GetLimit(StandardizedParameter pinion)
        {
            if (pinion.LimitCondition == LimitCondition.Less ||
                pinion.LimitCondition == LimitCondition.LessOrEqual)
            {
                return pinion.UpperLimit;
            }
            else
                return pinion.LowerLimit;
        }

        internal void ShowLimit()
        {
            Limit.IsVisible = true;
        }

        internal void HideLimit()
        {
            Limit.IsVisible = false;
        }

        internal virtual void Hide()
        {
            if (Label != null)
                Label.IsVisible = false;
            Value.IsVisible = false;
            HideLimit();
        }

        internal virtual void Show()
        {
            if (Label != null)
                Label.IsVisible = true;
            Value.IsVisible = true;
            ShowLimit();
        }

        /// <summary>
        /// Sign and limit are added only while the limit control is visible, so HideLimit keeps the
        /// value in the report but drops its bound.
        /// </summary>
        public void WriteToTable(ReportStandardizedAnalysisTable table)
        {
            if (Value.IsVisible)
            {
                var row = new StandardizedAnalysisRow
                {
                    Name = Label.HintText,
                    Label = Label.Text,
                    PinionValue = Value.Text
                };
                if (Limit.IsVisible)
                {
                    row.PinionSign = Limit.Label;
                    row.PinionLimit = Limit.Text;
                }

                table.AddRow(row);
            }
        }

        /// <summary>
        /// Value and limit share one unit.
        /// </summary>
        internal void SetUnits(SelroLia.Model.Units.Unit units)
        {
            Value.Unit = units;
            Limit.Unit = units;
        }
    }

    /// <summary>
    /// Adds a select list of candidate values; AnalysisGridControl places this list, not the Value
    /// control, in the value column.
    /// </summary>
    class ListParameterLimitControls : ParameterLimitControls
    {
        public SelectControl ParameterSelectControl { get; set; }
        public ListParameterLimitControls(string label, string hint) : base(label, hint)
        {
            ParameterSelectControl = new SelectControl()
            {
                MinWidth = 50,
                MaxWidth = 80
            };
        }

        public ListParameterLimitControls()
        {
            ParameterSelectControl = new SelectControl()
            {
                MinWidth = 50,
                MaxWidth = 80
            };
        }

        internal override void Hide()
        {
            base.Hide();
            ParameterSelectControl.IsVisible = false;
        }

        internal override void Show()
        {
            base.Show();
            ParameterSelectControl.IsVisible = true;
        }

        /// <summary>
        /// base.Fill sets value and limit first. The list is cleared before refilling, so repeated
        /// calls do not pile up items. An in-range SelectedIndex is kept; an out-of-range one, e.g.
        /// 5 or -1 with three values, falls back to 0; with no values the selection is left
        /// untouched.
        /// </summary>
        internal void Fill(ListStandardizedParameter parameter)
        {
            base.Fill(parameter);
            ParameterSelectControl.Items.Clear();
            foreach (var item in parameter.Values)
            {
                ParameterSelectControl.Items.Add(new SelectControlItem { Text = Utils.ToString(item) });
            }
            if (0 <= parameter.SelectedIndex && parameter.SelectedIndex < parameter.Values.Count)
                ParameterSelectControl.SelectedIndex = parameter.SelectedIndex;
            else if (parameter.Values.Count > 0)
                ParameterSelectControl.SelectedIndex = 0;
        }

        internal int GetSelectedItemIndex()
        {
            return ParameterSelectControl.SelectedIndex;
        }
    }

    /// <summary>
    /// One grid row whose pinion side owns the label and whose gear side has none.
    /// </summary>
    class ListGridRow : IAnalysisReportable
    {
        public StaticTextControl Label { get { return Pinion.Label; } }

        public ListParameterLimitControls Pinion { get; private set; }
        public ListParameterLimitControls Gear { get; private set; }

        public ListGridRow(string label, string hint)
        {
            Pinion = new ListParameterLimitControls(label, hint);
            Gear = new ListParameterLimitControls();
        }

        internal void Hide()
        {
            Pinion.Hide();
            Gear.Hide();
        }

        internal void Show()
        {
            Pinion.Show();
            Gear.Show();
        }

        internal void Fill(GearingStandardizedListParameter parameter)
        {
            Pinion.Fill(parameter.Pinion);
            Gear.Fill(parameter.Gear);
        }

        /// <summary>
        /// True only when both lists have at least one item.
        /// </summary>
        internal bool HasItems()
        {
            return Pinion.ParameterSelectControl.Items.Count > 0 && Gear.ParameterSelectControl.Items.Count > 0;
        }

        /// <summary>
        /// Reports the selected item texts rather than the Value controls, and writes signs and
        /// limits for both sides without checking limit visibility. Nothing is written while the
        /// label is hidden or either side has no selection.
        /// </summary>
        public void WriteToTable(ReportStandardizedAnalysisTable table)
        {
            var pinionItem = Pinion.ParameterSelectControl.SelectedItem;
            var gearItem = Gear.ParameterSelectControl.SelectedItem;
            if (Label.IsVisible && pinionItem != null && gearItem != null)
            {
                table.AddRow(new StandardizedAnalysisRow
                {
                    Name = Label.HintText,
                    Label = Label.Text,
                    PinionValue = pinionItem.Text,
                    PinionSign = Pinion.Limit.Label,
                    PinionLimit = Pinion.Limit.Text,
                    GearValue = gearItem.Text,
                    GearSign = Gear.Limit.Label,
                    GearLimit = Gear.Limit.Text
                });
            }
        }
    }
}
