/*
 * Holds the contact stress limits SigmaHlim and SigmaHPmax in megapascals and the minimum safety
 * factor SHmin, all as pairs. AssignDefaults reads them from defaults.ContactStressParameter, and
 * WriteToReport adds three rows to the contact parameter table.
 */
using System;
using SelroLia.Gears;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin
{
    [Serializable]
    class ContactStresses : IStrengthAnalysisReportable
    {
        public void WriteToReport(StrengthAnalysisReport report)
        {
            report.ContactParameterTable.AddRow(Properties.Resources.IDS_SigmaHlim, Properties.Resources.IDS_SigmaHlimLabel, this.SigmaHlimPair);
            report.ContactParameterTable.AddRow(Properties.Resources.IDS_SigmaHPmax, Properties.Resources.IDS_SigmaHPmaxLabel, this.SigmaHPmaxPair);
            report.ContactParameterTable.AddRow(Properties.Resources.IDS_SHmin, Properties.Resources.IDS_SHminLabel, this.SHminPair);
        }

        /// <summary>
        /// Only SHmin comes across from the other instance, and it is shared rather than copied.
        /// The two stress limits stay as loaded from defaults.
        /// </summary>
        internal void Assign(ContactStresses other)
        {
            SHminPair = other.SHminPair;
        }

        internal void AssignDefaults(GostOperationalAnalysisData defaults)
        {
            this.SigmaHlimPair.Load(defaults.ContactStressParameter.SigmaHlim);
            this.SigmaHPmaxPair.Load(defaults.ContactStressParameter.SigmaHPmax);
            this.SHminPair.Load(defaults.ContactStressParameter.SHmin);
        }

        public DoubleDefaultUnitPair SigmaHlimPair { get; set; } = new DoubleDefaultUnitPair(SelroLia.Model.Units.StandardUnits.Pressure.Megapascal);

        public DoubleDefaultUnitPair SigmaHPmaxPair { get; set; } = new DoubleDefaultUnitPair(SelroLia.Model.Units.StandardUnits.Pressure.Megapascal);

        public DoubleDefaultPair SHminPair { get; set; } = new DoubleDefaultPair();
    }
}
