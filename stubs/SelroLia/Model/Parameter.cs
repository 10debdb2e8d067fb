// Stand-in for the SelroLia CAD host API (not the real host): a numeric parameter of a model object.

using System.Globalization;

namespace SelroLia.Model
{
    /// <summary>
    /// Числовой параметр модельного объекта.
    /// </summary>
    public class Parameter
    {
        public Parameter(double value)
        {
            Value = value;
        }

        /// <summary>
        /// Значение параметра.
        /// </summary>
        public double Value { get; }

        /// <summary>
        /// Значение равно числу с точностью 1e-9.
        /// </summary>
        public bool DoublesAreEqual(double value) => System.Math.Abs(Value - value) < 1e-9;

        public static implicit operator double(Parameter parameter) => parameter?.Value ?? 0;

        public static implicit operator Parameter(double value) => new Parameter(value);

        public override string ToString() => Value.ToString(CultureInfo.InvariantCulture);
    }
}
