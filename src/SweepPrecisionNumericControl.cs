/*
 * Numeric field that copies its value directly to and from gearPair.Parameters.SweepPrecision. Its
 * range starts at 1e-9, which keeps the precision above zero.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Sweep extrude precision
    /// </summary>
    class SweepPrecisionNumericControl : NumericInputControl
    {
        public SweepPrecisionNumericControl()
        {
            Label = Resources.IDS_ExtrudePrecision;
            Range = new Range(1e-9, Range.AnyRealValue.Max);
        }

        internal void LoadData(GearPair gearPair)
        {
            Value = gearPair.Parameters.SweepPrecision;
        }

        internal void SaveFromControls(GearPair gearPair)
        {
            gearPair.Parameters.SweepPrecision = Value;
        }
    }
}
