/*
 * Stores named two-column report tables of row name and value text, turning booleans, plain
 * numbers and unit values into strings as each row is added.
 */
using System.Collections.Generic;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    internal class TwoColumnTable
    {
        public string Name { get; private set; }
        public List<TwoColumnTableRow> Rows { get; private set; }

        public TwoColumnTable(string name)
        {
            Name = name;
            Rows = new List<TwoColumnTableRow>();
        }

        internal void AddRow(string rowName, string value)
        {
            Rows.Add(new TwoColumnTableRow(rowName, value));
        }

        internal void AddRow(string rowName, bool value)
        {
            // Booleans become the localized true and false resource strings.
            Rows.Add(new TwoColumnTableRow(rowName, value ? Resources.IDS_ParameterTrue : Resources.IDS_ParameterFalse));
        }

        internal void AddRow(string rowName, DoubleUnitParameter parameter)
        {
            // The unit goes into the row name, not the value: a row "X" with unit short name "mm"
            // becomes "X, mm". The number uses the one-argument Utils.ToString, unlike the
            // two-decimal double overload.
            Rows.Add(new TwoColumnTableRow(rowName + ", " + parameter.Unit.ShortName,
                Utils.ToString((double)parameter)));
        }

        internal void AddRow(string rowName, double value)
        {
            Rows.Add(new TwoColumnTableRow(rowName, Utils.ToString(value, 2)));
        }
    }

    internal class TwoColumnTableRow
    {
        public string Name { get; private set; }

        public string Value { get; private set; }

        public TwoColumnTableRow(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }
}
