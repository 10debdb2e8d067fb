/*
 * Keeps the bending stress values in megapascals, the minimum safety factor SFmin and the method
 * chosen for SigmaFSt on the pinion and on the gear. AssignDefaults fills the four stress pairs
 * and SFmin from the defaults object. Assign copies only SFmin and the two method choices from
 * another instance. WriteToReport prints six rows into the bending parameter table.
 */
using System;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin
{
    [Serializable]
    class BendingStresses : IStrengthAnalysisReportable
    {
        public DoubleDefaultUnitPair SigmaFlimb0 { get; set; } = new DoubleDefaultUnitPair(StandardUnits.Pressure.Megapascal);

        public DoubleDefaultUnitPair SigmaFPmax { get; set; } = new DoubleDefaultUnitPair(StandardUnits.Pressure.Megapascal);

        public DoubleDefaultUnitPair SigmaFSt { get; set; } = new DoubleDefaultUnitPair(StandardUnits.Pressure.Megapascal);
        
        public DoubleDefaultUnitPair SigmaFSt0 { get; set; } = new DoubleDefaultUnitPair(StandardUnits.Pressure.Megapascal);

        public DoubleDefaultPair SFmin { get; set; } = new DoubleDefaultPair();
        public TypeCalculateSigmaFST PinionSigmaFSTCalculationType { get; set; }
        public TypeCalculateSigmaFST GearSigmaFSTCalculationType { get; set; }

        public void WriteToReport(StrengthAnalysisReport report)
        {
            report.BendingParameterTable.AddRow
                (
                    Properties.Resources.IDS_SigmaFlimb0,
                    Properties.Resources.IDS_SigmaFlimb0Label,
                   SigmaFlimb0
                );

            report.BendingParameterTable.AddRow
                (
                    Properties.Resources.IDS_SigmaFPmax,
                    Properties.Resources.IDS_SigmaFPmaxLabel,
                    SigmaFPmax
                );

            report.BendingParameterTable.AddRow
                (
                    Properties.Resources.IDS_SigmaFSt,
                    Properties.Resources.IDS_SigmaFStLabel,
                    SigmaFSt
                );

            // This unlabelled row sits right after SigmaFSt. It carries the description text of
            // the pinion's and the gear's calculation type, so the reader sees which method
            // produced the SigmaFSt values above it.
            report.BendingParameterTable.AddRow
                (
                    "",
                    "",
                    EnumNamesExtensions.GetDescription(this.PinionSigmaFSTCalculationType),
                    EnumNamesExtensions.GetDescription(this.GearSigmaFSTCalculationType)
                );

            report.BendingParameterTable.AddRow
                (
                    Properties.Resources.IDS_SigmaFSt0,
                    Properties.Resources.IDS_SigmaFSt0Label,
                    SigmaFSt0
                );

            report.BendingParameterTable.AddRow
                (
                    Properties.Resources.IDS_SFmin,
                    Properties.Resources.IDS_SFminLabel,
                    this.SFmin
                );
        }

        /// <summary>
        /// SFmin is taken over as the other instance's object, and both calculation types are
        /// copied by value. The four stress pairs stay as they are and are left to AssignDefaults.
        /// </summary>
        internal void Assign(BendingStresses other)
        {
            SFmin = other.SFmin;
            this.PinionSigmaFSTCalculationType = other.PinionSigmaFSTCalculationType;
            this.GearSigmaFSTCalculationType = other.GearSigmaFSTCalculationType;
        }

        /// <summary>
        /// Reads the stresses and SFmin from defaults.BendingStressParameter. The two calculation
        /// types are not touched here.
        /// </summary>
        internal void AssignDefaults(GostOperationalAnalysisData defaults)
        {
            this.SigmaFlimb0.Load(defaults.BendingStressParameter.SigmaFlimb0);
            this.SigmaFPmax.Load(defaults.BendingStressParameter.SigmaFPmax);
            this.SigmaFSt.Load(defaults.BendingStressParameter.SigmaFSt);
            this.SigmaFSt0.Load(defaults.BendingStressParameter.SigmaFSt0);
            SFmin.Load(defaults.BendingStressParameter.SFmin);
        }
    }
}
