// Stand-in for the SelroLia CAD host API (not the real host): an input box for a number with a unit, a range and a lock.

using System;
using System.Collections.Generic;
using System.Globalization;
using SelroLia.Model;
using SelroLia.Model.Units;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// Поле ввода числа. <see cref="Value"/> — в единицах <see cref="Unit"/>. Установка значения вызывает <see cref="ValueChanged"/>
    /// и затем <see cref="ChangesApplied"/>, как правка пользователя, подтверждённая Enter (если события не подавлены).
    /// </summary>
    public class NumericInputControl : BaseControl
    {
        private double value;
        private Variable variable;
        private Unit defaultUnit;

        public NumericInputControl()
        {
        }

        public double Value
        {
            get => value;
            set => Apply(value, variable);
        }

        public Unit Unit { get; set; }

        /// <summary>Переменная документа, заданная пользователем вместо числа.</summary>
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

        /// <summary>Шаг показываемого значения (0 — показывается как есть).</summary>
        public double Precision { get; set; }

        public Range Range { get; set; }

        public double Min
        {
            get => Range?.Min ?? double.MinValue;
            set => Range = new Range(value, Range?.Max ?? double.MaxValue);
        }

        /// <summary>Значение, которое элемент принимает при сбросе (в единицах <see cref="DefaultUnit"/>).</summary>
        public double DefaultValue { get; set; }

        /// <summary>Единица, в которой задано значение по умолчанию.</summary>
        public Unit DefaultUnit => defaultUnit ?? Unit;

        /// <summary>Элемент показывает, что у редактируемых объектов разные значения.</summary>
        public bool IsManyValues { get; set; }

        public string ManyValuesText { get; set; }

        /// <summary>Отмечает значение как верное или неверное (показывается красным).</summary>
        public bool IsValid { get; set; } = true;

        public bool IsValueInRange => Range == null || Range.Contains(Value);

        /// <summary>True, пока пользователь вводит значение в элемент.</summary>
        public bool IsFocused { get; private set; }

        /// <summary>Текст, который показывает элемент.</summary>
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

        public void SetDefaultValue(double newDefaultValue, Unit unit = null)
        {
            DefaultValue = newDefaultValue;
            defaultUnit = unit;
            if (Unit == null)
                Unit = unit;
        }

        /// <summary>Сбрасывает значение пользователя: элемент принимает значение по умолчанию.</summary>
        public void ClearValue()
        {
            IsManyValues = false;
            Apply(Convert(DefaultValue, DefaultUnit, Unit), null);
        }

        public void SetRange(double min, double max)
        {
            Range = new Range(min, max);
        }

        /// <param name="limitValue">Привести текущее значение в диапазон.</param>
        public void SetRange(Range range, bool limitValue)
        {
            Range = range;
            if (limitValue && range != null && !range.Contains(Value))
                Value = range.Clamp(Value);
        }

        /// <summary>
        /// Действие системы: пользователь вводит значение и подтверждает его; в обработчиках событий элемент в фокусе.
        /// Элемент только для чтения или недоступный его не принимает.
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
            Raise(ValueChanged, new ValueChangedEventArgs());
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
