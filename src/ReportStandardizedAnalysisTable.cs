/*
 * Holds a named list of string rows for a standardized strength-analysis results table. Each row
 * carries a name, a label, and a value, sign and limit for both pinion and gear. The Name is the
 * key the row list is registered under as report data.
 */
using System.Collections.Generic;

namespace SelroLia.Gears.Plugin
{
    internal class ReportStandardizedAnalysisTable
    {
        public string Name { get; private set; }

        public List<StandardizedAnalysisRow> Rows { get; private set; }

        public ReportStandardizedAnalysisTable(string name)
        {
            Name = name;
            Rows = new List<StandardizedAnalysisRow>();
        }

        public void AddRow(StandardizedAnalysisRow row)
        {
            Rows.Add(row);
        }

        internal bool IsEmpty()
        {
            return Rows.Count == 0;
        }
    }

    internal class StandardizedAnalysisRow
    {
        public string Name { get; set; }

        public string Label { get; set; }

        public string PinionValue { get; set; }

        public string PinionSign { get; set; }

        public string PinionLimit { get; set; }

        public string GearValue { get; set; }

        public string GearSign { get; set; }

        public string GearLimit { get; set; }
    }
}
