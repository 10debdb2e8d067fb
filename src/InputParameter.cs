/*
 * Parameter values for the gear model that can be linked to a model variable. Each parameter keeps
 * a cached Value and an optional ReferenceHolder to a Variable created by CreateHolder. Regenerate
 * compares the linked variable's RealValue with the cache and can overwrite it, while the Set
 * overloads either relink or unlink. Int and double variants add binary serialization of Value;
 * unit variants add the unit and base unit, and the default-unit variant adds a UseValue flag.
 * Set(InputParameter) copies between parameters of matching type, with each subclass calling its
 * base first.
 */
using System;
using System.Runtime.Serialization;
using SelroLia.Gears.Plugin.ProxyObjects;
using SelroLia.Model;
using SelroLia.Model.Units;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    ///  Параметр модели
    /// </summary>
    public abstract class InputParameter
    {
        /// <summary>
        /// Null until CreateHolder runs; serialization neither writes nor restores it.
        /// </summary>
        public ReferenceHolder<Variable> VariableHolder { get; private set; }

        /// <summary>
        /// Key used for Value both in SerializationInfo and as the XML attribute name.
        /// </summary>
        protected static string ValueKey = "Value";

        /// <summary>
        /// Регенерация значения из линка
        /// </summary>
        /// <param name="shouldRewrite">Флаг обновления значения</param>
        /// <returns>Флаг измененности параметра</returns>
        public abstract bool Regenerate(bool shouldRewrite);

        /// <summary>
        /// Создание линка на параметр из модели
        /// </summary>
        /// <param name="id">ID параметра</param>
        /// <param name="owner">Владелец</param>
        internal void CreateHolder(int id, ProxyOperation owner)
        {
            // Replaces any earlier holder, so a previous link is dropped.
            VariableHolder = new ReferenceHolder<Variable>(id, owner);
        }

        /// <summary>
        /// Копирование содержимого параметра
        /// </summary>
        /// <param name="parameter">Параметр-источник копирования</param>
        internal abstract void Set(InputParameter parameter);
    }

    /// <summary>
    /// int параметр
    /// </summary>
    [Serializable]
    public class IntParameter : InputParameter, ISerializable
    {
        /// <summary>
        /// Value
        /// </summary>
        /// <remarks>
        /// Value представляет собой значение параметра из модели, если такой прилинкован,
        /// иначе используется значение из кэша параметров
        /// </remarks>
        public int Value { get; private set; }

        public IntParameter(int value)
        {
            Value = value;
        }

        /// <summary>
        /// Deserialization constructor used through ISerializable; it restores only Value, so the
        /// parameter comes back without a link.
        /// </summary>
        public IntParameter(SerializationInfo info, StreamingContext context)
        {
            Value = (int)info.GetValue(ValueKey, typeof(int));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(ValueKey, Value);
        }

        /// <summary>
        /// Регенерация значения из линка
        /// </summary>
        /// <param name="shouldRewrite">Флаг обновления значения</param>
        /// <returns>Флаг измененности параметра</returns>
        public override bool Regenerate(bool shouldRewrite)
        {
            // With no holder or no linked variable there is nothing to compare, so the result is
            // false and Value stays.
            var variable = VariableHolder?.Value;
            if (variable != null && !Utils.DoublesAreEqual(variable.RealValue, Value))
            {
                if (shouldRewrite)
                {
                    // Rounds to the nearest integer, with halves going to even: a RealValue of
                    // 12.6 gives 13, and 12.5 gives 12.
                    Value = (int)Math.Round(variable.RealValue);
                }

                // Returns true whenever the linked value differs, even when shouldRewrite is false
                // and Value is left unchanged, so a caller can detect a change without applying
                // it.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Копирование параметра
        /// </summary>
        /// <param name="value">Новое значение.</param>
        /// <param name="variable">Линк на новое значение. Если == null, то линк отвязывается.</param>
        public void Set(int value, Variable variable)
        {
            Value = value;
            // Unlike the DoubleParameter overloads, these dereference VariableHolder directly, so
            // CreateHolder must have been called first.
            VariableHolder.Value = variable;
        }

        /// <summary>
        /// Копирование значения
        /// </summary>
        /// <param name="value">Новое значение. Линк будет отвязан.</param>
        public void Set(int value)
        {
            Value = value;
            VariableHolder.Value = null;
        }

        public void Set(IntParameter other)
        {
            Value = other.Value;
            // Copies the other parameter's link, not the variable's value; an unlinked source
            // leaves this parameter unlinked too.
            VariableHolder.Value = other.VariableHolder?.Value;
        }

        internal override void Set(InputParameter parameter)
        {
            // A source of another type is ignored without error.
            if (parameter is IntParameter other)
            {
                Value = other.Value;
                VariableHolder.Value = other.VariableHolder?.Value;
            }
        }

        /// <summary>
        /// Yields the cached Value, not the linked variable's current value; Regenerate(true) must
        /// run first to pick that up.
        /// </summary>
        public static implicit operator int(IntParameter parameter)
        {
            return parameter.Value;
        }
    }

    /// <summary>
    /// double параметр
    /// </summary>
    [Serializable]
    public class DoubleParameter : InputParameter, ISerializable
    {
        /// <summary>
        /// Value
        /// </summary>
        /// <remarks>
        /// Value представляет собой значение параметра из модели, если такой прилинкован,
        /// иначе используется значение из кэша параметров
        /// </remarks>
        public double Value { get; private set; }

        /// <summary>
        /// Leaves Value at 0.
        /// </summary>
        public DoubleParameter()
        {
        }

        public DoubleParameter(double value)
        {
            Value = value;
        }

        public DoubleParameter(SerializationInfo info, StreamingContext context)
        {
            Value = (double)info.GetValue(ValueKey, typeof(double));
        }

        /// <summary>
        /// Копирование параметра
        /// </summary>
        /// <param name="value">Новое значение.</param>
        /// <param name="variable">Линк на новое значение. Если == null, то линк отвязывается.</param>
        public void Set(double value, Variable variable)
        {
            Value = value;
            // Without a holder, only the cached value changes.
            if (VariableHolder != null)
            {
                VariableHolder.Value = variable;
            }
        }

        /// <summary>
        /// Копирование значения
        /// </summary>
        /// <param name="value">Новое значение. Линк будет отвязан.</param>
        public void Set(double value)
        {
            Value = value;
            if (VariableHolder != null)
            {
                VariableHolder.Value = null;
            }
        }

        /// <summary>
        /// Регенерация значения из линка
        /// </summary>
        /// <param name="shouldRewrite">Флаг обновления значения</param>
        /// <returns>Флаг измененности параметра</returns>
        public override bool Regenerate(bool shouldRewrite)
        {
            var variable = VariableHolder?.Value;
            if (variable != null && !Utils.DoublesAreEqual(variable.RealValue, Value))
            {
                if (shouldRewrite)
                {
                    // Copied exactly, without the rounding IntParameter applies; equality is
                    // decided by Utils.DoublesAreEqual, so a difference it treats as equal is not
                    // copied.
                    Value = variable.RealValue;
                }

                return true;
            }

            return false;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            WriteSerializationInfo(info, context);
        }

        /// <summary>
        /// Virtual so subclasses can append their own keys after the base Value.
        /// </summary>
        protected virtual void WriteSerializationInfo(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(ValueKey, Value);
        }

        protected virtual void Read(System.Xml.XmlReader reader)
        {
            // Invariant culture on both read and write keeps the decimal separator a dot
            // regardless of system locale; a missing attribute makes double.Parse throw.
            Value = double.Parse(reader.GetAttribute(ValueKey), System.Globalization.CultureInfo.InvariantCulture);
        }

        protected virtual void Write(System.Xml.XmlWriter writer)
        {
            // The "R" round-trip format writes enough digits for Read to parse back the same
            // double.
            writer.WriteAttributeString(ValueKey, Value.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
        }

        internal override void Set(InputParameter parameter)
        {
            if (parameter is DoubleParameter other)
            {
                Value = other.Value;
                // Dereferences VariableHolder without a check, so the target needs a holder.
                VariableHolder.Value = other.VariableHolder?.Value;
            }
        }

        public static implicit operator double(DoubleParameter parameter)
        {
            return parameter.Value;
        }

        /// <summary>
        /// Explicit because it creates a new, unlinked parameter without a holder.
        /// </summary>
        public static explicit operator DoubleParameter(double value)
        {
            return new DoubleParameter(value);
        }
    }

    /// <summary>
    /// Пара значений single параметров для пары зубчатых колес
    /// </summary>
    [Serializable]
    public class DoubleDefaultUnitPair
    {
        /// <summary>
        /// Both sides start at 0 in the same unit; Load overwrites them from stress results and
        /// unlinks them from any variable.
        /// </summary>
        public DoubleDefaultUnitParameter Pinion { get; private set; }
        public DoubleDefaultUnitParameter Gear { get; private set; }

        public DoubleDefaultUnitPair(Unit units)
        {
            Pinion = new DoubleDefaultUnitParameter(0, units);
            Gear = new DoubleDefaultUnitParameter(0, units);
        }

        internal void Load(ContactStressDataObj data)
        {
            Pinion.Set(data.Pinion, null);
            Gear.Set(data.Gear, null);
        }

        internal void Load(BendingStressDataObj data)
        {
            Pinion.Set(data.Pinion, null);
            Gear.Set(data.Gear, null);
        }
    }

    /// <summary>
    /// Double параметр с единицей измерения
    /// </summary>
    [Serializable]
    public class DoubleUnitParameter : DoubleParameter
    {
        /// <summary>
        /// Unit is the unit of Value and can change through Set; BaseUnit is fixed at construction
        /// or by deserialization, and it is the unit the implicit double conversion returns.
        /// </summary>
        public Unit Unit { get; private set; }
        public Unit BaseUnit { get; private set; }

        public DoubleUnitParameter(double value, Unit unit) : base(value)
        {
            Unit = unit;
            BaseUnit = unit;
        }

        public DoubleUnitParameter(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Units are stored as indices and resolved through Application.Units on load.
            var unitIndex = (int)info.GetValue(UnitIndexKey, typeof(int));
            Unit = Application.Units.FindUnit(unitIndex);
            var baseUnitIndex = (int)info.GetValue(BaseUnitIndexKey, typeof(int));
            BaseUnit = Application.Units.FindUnit(baseUnitIndex);
        }

        private static string UnitIndexKey = "UnitIndex";
        private static string BaseUnitIndexKey = "BaseUnitIndex";

        public void Set(double value, Variable variable, Unit unit)
        {
            Set(value, variable);
            // The value and link are set before the unit, so Value is interpreted in the unit
            // passed here.
            Unit = unit;
        }

        protected override void WriteSerializationInfo(SerializationInfo info, StreamingContext context)
        {
            base.WriteSerializationInfo(info, context);
            info.AddValue(UnitIndexKey, Unit.Index);
            info.AddValue(BaseUnitIndexKey, BaseUnit.Index);
        }

        internal override void Set(InputParameter parameter)
        {
            if (parameter is DoubleUnitParameter other)
            {
                // base.Set copies Value and the link, and Unit is copied next; BaseUnit stays this
                // parameter's own.
                base.Set(parameter);
                Unit = other.Unit;
            }
        }

        /// <summary>
        /// Converts Value from the current Unit into BaseUnit, so callers get numbers in the unit
        /// the parameter was created with.
        /// </summary>
        public static implicit operator double(DoubleUnitParameter parameter)
        {
            return parameter.Unit.ConvertTo(parameter.BaseUnit, parameter.Value);
        }
    }

    /// <summary>
    /// Запоминает значение, если оно не отключено замочком
    /// </summary>
    [Serializable]
    public class DoubleDefaultUnitParameter : DoubleUnitParameter
    {
        /// <summary>
        /// True when the control's lock is unchecked, as set by the SetValue extension.
        /// </summary>
        public bool UseValue { get; set; }

        public DoubleDefaultUnitParameter(double value, Unit unit) : base(value, unit) { }
        public DoubleDefaultUnitParameter(SerializationInfo info, StreamingContext context) : base(info, context) { }

        protected override void WriteSerializationInfo(SerializationInfo info, StreamingContext context)
        {
            // Writes the same keys as DoubleUnitParameter.
            base.WriteSerializationInfo(info, context);
        }

        internal override void Set(InputParameter parameter)
        {
            if (parameter is DoubleDefaultUnitParameter other)
            {
                // Unit, value and link come through the base chain before UseValue is copied.
                base.Set(parameter);
                UseValue = other.UseValue;
            }
        }
    }
}
