/*
 * Builds a report table with a label column and three value columns: pinion, gearing and gear. The
 * constructor puts a header row at index 0. The AddRow overloads turn parameters, pairs and
 * numbers into string rows, placing a single value in the middle gearing column and pinion/gear
 * pairs in the outer columns. The Has properties report which value columns hold data below the
 * header.
 */
using System.Collections.Generic;
using System.Linq;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin


{
    internal class FourColumnTable
    {
        public List<FourColumnTableRow> Rows { get; private set; }

        /// <summary>
        /// Skip(1) leaves out the header row, so a table with only its header reports false for all
        /// three columns. A cell that is "" or null does not count.
        /// </summary>
        public bool HasGearingValues => Rows.Skip(1).Any(row => !string.IsNullOrEmpty(row.GearingValue));
        public bool HasPinionValues => Rows.Skip(1).Any(row => !string.IsNullOrEmpty(row.PinionValue));
        public bool HasGearValues => Rows.Skip(1).Any(row => !string.IsNullOrEmpty(row.GearValue));

        public FourColumnTable()
        {
        Rows = new List<FourColumnTableRow> { new FourColumnTableRow("",
                Resources.IDS_PinionLabel,
                Resources.IDS_GearingBrief,
                Resources.IDS_GearLabel) };
        }

        internal void AddRow(string label, DoubleDefaultParameter parameter)
        {
            AddRow(label, parameter.Value);
        }

        internal void AddRow(string label, DoubleParameter parameter)
        {
            AddRow(label, parameter.Value);
        }

        /// <summary>
        /// Unit overloads append ", " and the unit's short name to the label, giving "label, unit".
        /// </summary>
        internal void AddRow(string label, DoubleUnitParameter parameter)
        {
            AddRow(label + ", " + parameter.Unit.ShortName, parameter.Value);
        }

        /// <summary>
        /// The value is inserted with default string formatting, not through Utils.ToString,
        /// followed by ", " and the extra text, and the result goes into the gearing column.
        /// </summary>
        internal void AddRow(string label, DoubleUnitParameter parameter, string extra)
        {
            AddRow(label + ", " + parameter.Unit.ShortName, $"{parameter.Value}, {extra}");
        }

        /// <summary>
        /// A lone number goes to the gearing column, and the pinion and gear cells stay empty.
        /// </summary>
        internal void AddRow(string label, double value)
        {
            Rows.Add(new FourColumnTableRow(label, "", Utils.ToString(value, 3), ""));
        }

        internal void AddRow(string label, double pinion, double gear)
        {
            Rows.Add(new FourColumnTableRow(label,Utils.ToString(pinion,3), "", Utils.ToString(gear, 3)));
        }

        internal void AddRow(string label, string gearing)
        {
            Rows.Add(new FourColumnTableRow(label, "", gearing, ""));
        }

        internal void AddRow(string label, string pinion, string gear)
        {
            Rows.Add(new FourColumnTableRow(label, pinion, "", gear));
        }

        internal void AddRow(string label, DoubleDefaultParameter pinion, DoubleDefaultParameter gear)
        {
            Rows.Add(new FourColumnTableRow(label, Utils.ToString(pinion.Value, 3), "", Utils.ToString(gear.Value, 3)));
        }

        /// <summary>
        /// The pinion unit is always written. The gear unit is added only when the two units
        /// differ, giving "label, pinion unit, gear unit".
        /// </summary>
        internal void AddRow(string label, DoubleUnitParameter pinion, DoubleUnitParameter gear)
        {
            string measurement = label + ", " + pinion.Unit.ShortName;
            if (pinion.Unit != gear.Unit)
            {
                measurement += ", " + gear.Unit.ShortName;
            }

            AddRow(measurement, Utils.ToString(pinion.Value, 3), Utils.ToString(gear.Value, 3));
        }

        /// <summary>
        /// Integer values are widened to double and then formatted like any other number.
        /// </summary>
        internal void AddRow(string label, IntParameter pinion, IntParameter gear)
        {
            AddRow(label, (double)pinion.Value, (double)gear.Value);
        }

        internal void AddRow(string label, DoubleDefaultPair pair)
        {
            Rows.Add(new FourColumnTableRow(label, Utils.ToString(pair.Pinion.Value, 3), "", Utils.ToString(pair.Gear.Value, 3)));
        }

        internal void AddRow(string label, DoubleDefaultUnitPair pair)
        {
            string measurement = label + ", " + pair.Pinion.Unit.ShortName;
            if (pair.Pinion.Unit != pair.Gear.Unit)
            {
                measurement += ", " + pair.Gear.Unit.ShortName;
            }

            Rows.Add(new FourColumnTableRow(measurement, Utils.ToString(pair.Pinion.Value, 3), "", Utils.ToString(pair.Gear.Value, 3)));
        }
    }

    internal class FourColumnTableRow
    {
        public string Name { get; private set; }
        public string PinionValue { get; private set; }
        public string GearingValue { get; private set; }
        public string GearValue { get; private set; }

        /// <summary>
        /// Arguments are stored by position: the second goes to PinionValue and the fourth to
        /// GearValue, whatever the parameter names say. The header row and every AddRow overload
        /// follow this order.
        /// </summary>
        public FourColumnTableRow(string name, string gear, string gearing, string pinion)
        {
            Name = name;
            PinionValue = gear;
            GearingValue = gearing;
            GearValue = pinion;
        }
    }
}
