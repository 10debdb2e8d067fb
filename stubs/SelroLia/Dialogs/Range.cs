// Stand-in for the SelroLia CAD host API (not the real host): the range of values a control accepts.

namespace SelroLia.Dialogs
{
    public class Range
    {
        public Range(double min, double max)
        {
            Min = min;
            Max = max;
        }

        /// <summary>Любое действительное значение.</summary>
        public static Range AnyRealValue => new Range(double.MinValue, double.MaxValue);

        public double Min { get; }

        public double Max { get; }

        public bool Contains(double value)
        {
            return value >= Min && value <= Max;
        }

        public double Clamp(double value)
        {
            return value < Min ? Min : value > Max ? Max : value;
        }
    }
}
