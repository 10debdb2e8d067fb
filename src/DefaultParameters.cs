/*
 * Defines int and double values that a later default can overwrite unless UseValue is set. Load
 * applies that rule, and IntDefaultParameter.Assign copies both fields.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    [Serializable]
    class IntDefaultParameter
    {
        public int Value { get; set; }
        public bool UseValue { get; set; }

        public IntDefaultParameter(int value)
        {
            Value = value;
        }

        /// <summary>
        /// With Value 5 and UseValue false, Load(8) gives 8. With UseValue true, Value stays 5.
        /// </summary>
        internal void Load(int defaultValue)
        {
            if (!UseValue)
                Value = defaultValue;
        }

        internal void Assign(IntDefaultParameter other)
        {
            Value = other.Value;
            UseValue = other.UseValue;
        }
    }

    [Serializable]
    class DoubleDefaultParameter
    {
        public double Value { get; set; }
        public bool UseValue { get; set; }

        public DoubleDefaultParameter(double value)
        {
            Value = value;
        }

        internal void Load(double defaultValue)
        {
            if (!UseValue)
                Value = defaultValue;
        }
    }
}
