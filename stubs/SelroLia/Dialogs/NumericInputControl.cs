// Stand-in for the SelroLia CAD host API (not the real host): an input box for a number with a unit, a range and a lock.

using System;
using System.Collections.Generic;
using System.Globalization;
using SelroLia.Model;
using SelroLia.Model.Units;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// A numeric input. <see cref="Value"/> is in <see cref="Unit"/>. Setting a value raises <see cref="ValueChanged"/>
    /// and then <see cref="ChangesApplied"/>, as a user's edit confirmed with Enter does (unless events are suppressed).
    /// </summary>
    public class NumericInputControl : BaseControl
    {
        private double value;
        private Variable variable;
        private Unit defaultUnit;

        public NumericInputControl()
        {
            ValueList = new List<ValueListItem>();
        }

        public double Value
        {
            get => value;
            set => Apply(value, variable);
        }

        public Unit Unit { get; set; }

        /// <summary>Variable of the document the user gave instead of a number.</summary>
        public Variable Variable
        {
            get => variable;
            set => Apply(this.value, value);
        }

        public bool AllowVariable { get; set; }

        public bool IsIntegral { get; set; }

        public bool IsReadOnly { get; set; }

        public bool HasUpDown { get; set; }

        public bool AutoAddLabelColon { get; set; }

        /// <summary>Step of the shown value (0: shown as it is).</summary>
        public double Precision { get; set; }

        public Range Range { get; set; }

        public double Min
        {
            get => Range?.Min ?? double.MinValue;
            set => Range = new Range(value, Range?.Max ?? double.MaxValue);
        }

        /// <summary>Value the control takes when cleared (in <see cref="DefaultUnit"/> as given).</summary>
        public double DefaultValue { get; set; }

        /// <summary>Unit the default value was given in.</summary>
        public Unit DefaultUnit => defaultUnit ?? Unit;

        /// <summary>The control shows that the edited objects have different values.</summary>
        public bool IsManyValues { get; set; }

        public string ManyValuesText { get; set; }

        /// <summary>Marks the value valid or invalid (shown in red).</summary>
        public bool IsValid { get; set; } = true;

        public bool IsValueInRange => Range == null || Range.Contains(Value);

        /// <summary>True while a user types into the control.</summary>
        public bool IsFocused { get; private set; }

        public ValueListMode ValueListMode { get; set; }

        /// <summary>Values the control offers in its drop-down list.</summary>
        public IList<ValueListItem> ValueList { get; }

        /// <summary>The text the control shows.</summary>
        public string Text
        {
            get
            {
                if (IsManyValues)
                    return ManyValuesText ?? string.Empty;
                var shown = Value;
                if (IsIntegral)
                    shown = Math.Round(shown);
                else if (Precision > 0)
                    shown = Math.Round(shown / Precision) * Precision;
                return shown.ToString(CultureInfo.CurrentCulture);
            }
        }

        public event EventHandler<ValueChangedEventArgs> ValueChanged;

        public event EventHandler<BaseEventArgs> ChangesApplied;

        public void SetValue(double newValue)
        {
            Value = newValue;
        }

        /// <summary>Sets the value given in <paramref name="unit"/> (converted to the control's unit) and the variable.</summary>
        public void SetValue(double newValue, Variable newVariable, Unit unit = null)
        {
            Apply(Convert(newValue, unit, Unit), newVariable);
        }

        public void SetDefaultValue(double newDefaultValue, Unit unit = null)
        {
            DefaultValue = newDefaultValue;
            defaultUnit = unit;
        }

        /// <summary>Clears the user's value: the control takes its default value.</summary>
        public void ClearValue()
        {
            IsManyValues = false;
            Apply(Convert(DefaultValue, DefaultUnit, Unit), null);
        }

        public void SetRange(double min, double max)
        {
            Range = new Range(min, max);
        }

        /// <param name="limitValue">Bring the current value into the range.</param>
        public void SetRange(Range range, bool limitValue)
        {
            Range = range;
            if (limitValue && range != null && !range.Contains(Value))
                Value = range.Clamp(Value);
        }

        /// <summary>
        /// The host's act: a user types a value and confirms it; events see the control focused meanwhile.
        /// A read-only or disabled control does not take it.
        /// </summary>
        public void PerformInput(double newValue)
        {
            if (IsReadOnly || !IsEnabled)
                return;
            IsFocused = true;
            try
            {
                Value = newValue;
            }
            finally
            {
                IsFocused = false;
            }
        }

        private void Apply(double newValue, Variable newVariable)
        {
            if (IsIntegral)
                newValue = Math.Round(newValue);
            var oldValue = value;
            if (oldValue.Equals(newValue) && ReferenceEquals(variable, newVariable) && !IsManyValues)
                return;
            value = newValue;
            variable = newVariable;
            IsManyValues = false;
            Raise(ValueChanged, new ValueChangedEventArgs(oldValue, newValue));
            Raise(ChangesApplied, new BaseEventArgs());
        }

        private static double Convert(double number, Unit from, Unit to)
        {
            if (from == null || to == null || ReferenceEquals(from, to))
                return number;
            return Unit.Convert(from, to, number);
        }
    }
}
