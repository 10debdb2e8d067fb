/*
 * Stores named three-column report tables as string rows, turning pinion and gear values into text
 * as they are added. A row can also hold a name, a symbol and a value in the same three slots.
 */
using System.Collections.Generic;

namespace SelroLia.Gears.Plugin
{
    internal class ThreeColumnTable
    {
        public string Name { get; private set; }

        public List<ThreeColumnTableRow> Rows { get; private set; }
 
        public ThreeColumnTable(string name)
        {
            Name = name;
            Rows = new List<ThreeColumnTableRow>();
        }

        internal void AddRow(string column1, string column2, string column3)
        {
            Rows.Add(new ThreeColumnTableRow(column1, column2, column3));
        }

        internal void AddRow(string rowName, double pinionValue, double gearValue)
        {
            // Numbers are formatted with two decimals through Utils.ToString.
            Rows.Add(new ThreeColumnTableRow(rowName, Utils.ToString(pinionValue, 2), Utils.ToString(gearValue, 2)));
        }

        internal void AddRow(string rowName, DoubleUnitParameter pinion, DoubleUnitParameter gear)
        {
            // Each cell gets its own unit: the value with two decimals, a space, and that
            // parameter's short unit name, so pinion and gear may show different units.
            Rows.Add(new ThreeColumnTableRow(rowName, Utils.ToString((double)pinion, 2) + " " + pinion.Unit.ShortName, Utils.ToString((double)gear, 2) + " " + gear.Unit.ShortName));
        }

        /// <summary>
        /// Here the second column holds the symbol and the third the value, read back through the
        /// Symbol and Value aliases. The value uses the one-argument Utils.ToString.
        /// </summary>
        internal void AddRow(string rowName, string symbol, DoubleDefaultParameter parameter)
        {
            Rows.Add(new ThreeColumnTableRow(rowName, symbol, Utils.ToString(parameter.Value)));
        }
    }

    internal class ThreeColumnTableRow
    {
        public string Name { get; private set; }

        public string PinionValue { get; private set; }

        public string GearValue { get; private set; }

        /// <summary>
        /// Второй столбец (обозначение), когда строка хранит название, обозначение и значение.
        /// </summary>
        public string Symbol => PinionValue;

        /// <summary>
        /// Третий столбец (значение), когда строка хранит название, обозначение и значение.
        /// </summary>
        public string Value => GearValue;

        public ThreeColumnTableRow(string name, string pinionValue, string gearValue)
        {
            Name = name;
            PinionValue = pinionValue;
            GearValue = gearValue;
        }
    }
}
