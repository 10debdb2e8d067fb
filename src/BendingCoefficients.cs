/*
 * Holds the bending-strength coefficients for a GOST calculation, some as single values and the
 * rest as pairs. AssignDefaults pulls each coefficient from a GostOperationalAnalysisData object.
 * WriteToReport later emits one row per coefficient into the report's bending stress table. Both
 * methods walk the same twenty coefficients in the same order, so the report shows exactly the
 * values that the last defaults refresh or the user left behind. For single-value coefficients, a
 * Load replaces the stored value only while UseValue is off, so values the user entered survive a
 * refresh of defaults.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// GostOperatingParameters keeps an instance of this class in its BendingCoeffs property and
    /// calls AssignDefaults and WriteToReport on it, which is how the class meets
    /// IStrengthAnalysisReportable.
    /// </summary>
    [Serializable]
    class BendingCoefficients : IStrengthAnalysisReportable
    {
        /// <summary>
        /// Refreshes every coefficient from the defaults object. Call it before WriteToReport,
        /// because the report prints whatever is stored at that moment. For example, CoefficientKF
        /// holding 1 with UseValue false becomes 1.35 after Load(1.35), while with UseValue true it
        /// keeps 1 or whatever the user typed.
        /// </summary>
        internal void AssignDefaults(GostOperationalAnalysisData defaults)
        {
            this.CoefficientKF.Load(defaults.CoefficientKF);
            this.CoefficientKFupsilon.Load(defaults.CoefficientKFupsilon);
            this.CoefficientKFbeta.Load(defaults.CoefficientKFbeta);
            this.CoefficientKFalpha.Load(defaults.CoefficientKFalfa);
            this.CoefficientKStPair.Load(defaults.CoefficientKSt);
            this.CoefficientYFS.Load(defaults.CoefficientYFS);
            this.CoefficientYbeta.Load(defaults.CoefficientYbeta);
            this.CoefficientYepsilon.Load(defaults.CoefficientYepsilon);
            this.CoefficientYN.Load(defaults.CoefficientYN);
            this.CoefficientYR.Load(defaults.CoefficientYR);
            this.CoefficientYX.Load(defaults.CoefficientYX);
            this.CoefficientYdelta.Load(defaults.CoefficientYdelta);
            this.CoefficientYT.Load(defaults.CoefficientYT);
            this.CoefficientYZ.Load(defaults.CoefficientYZ);
            this.CoefficientYg.Load(defaults.CoefficientYg);
            this.CoefficientYd.Load(defaults.CoefficientYd);
            this.CoefficientYA.Load(defaults.CoefficientYA);
            this.CoefficientYgSt.Load(defaults.CoefficientYgSt);
            this.CoefficientYdSt.Load(defaults.CoefficientYdSt);
            this.CoefficientYNmax.Load(defaults.CoefficientYNmax);
        }

        /// <summary>
        /// Each row is built from a resource name, a resource label and the parameter object
        /// itself. The table is handed both single-value DoubleDefaultParameter objects and
        /// DoubleDefaultPair objects, so AddRow has to accept both. The order of these calls is the
        /// order in which the rows are added. GostOperatingParameters.WriteToReport calls this
        /// before the contact and bending stress sections.
        /// </summary>
        public void WriteToReport(StrengthAnalysisReport report)
        {
            report.BendingStressTable.AddRow(Properties.Resources.IDS_CoefficientKF, Properties.Resources.IDS_CoefficientKFLabel, this.CoefficientKF);
            report.BendingStressTable.AddRow(Properties.Resources.IDS_CoefficientKFupsilon, Properties.Resources.IDS_CoefficientKFupsilonLabel, this.CoefficientKFupsilon);
            report.BendingStressTable.AddRow(Properties.Resources.IDS_CoefficientKFbeta, Properties.Resources.IDS_CoefficientKFbetaLabel, this.CoefficientKFbeta);
            report.BendingStressTable.AddRow(Properties.Resources.IDS_CoefficientKFalpha, Properties.Resources.IDS_CoefficientKFalphaLabel, this.CoefficientKFalpha);
            report.BendingStressTable.AddRow(Properties.Resources.IDS_CoefficientKSt, Properties.Resources.IDS_CoefficientKStLabel, this.CoefficientKStPair);
            report.BendingStressTable.AddRow(Properties.Resources.IDS_CoefficientYFS, Properties.Resources.IDS_CoefficientYFSLabel, this.CoefficientYFS);
            report.BendingStressTable.AddRow(Properties.Resources.IDS_CoefficientYbeta, Properties.Resources.IDS_CoefficientYbetaLabel, this.CoefficientYbeta);
            report.BendingStressTable.AddRow(Properties.Resources.IDS_CoefficientYepsilon, Properties.Resources.IDS_CoefficientYepsilonLabel, this.CoefficientYepsilon);
            report.BendingStressTable.AddRow(Properties.Resources.IDS_CoefficientYn, Properties.Resources.IDS_CoefficientYnLabel, this.CoefficientYN);
            report.BendingStressTable.AddRow(Properties.Resources.IDS_CoefficientYR, Properties.Resources.IDS_CoefficientYRLabel, this.CoefficientYR);
            report.BendingStressTable.AddRow(Properties.Resources.IDS_CoefficientYX, Properties.Resources.IDS_CoefficientYXLabel, this.CoefficientYX);
            report.BendingStressTable.AddRow(Properties.Resources.IDS_CoefficientYdelta, Properties.Resources.IDS_CoefficientYdeltaLabel, this.CoefficientYdelta);
            report.BendingStressTable.AddRow(Properties.Resources.IDS_CoefficientYT, Properties.Resources.IDS_CoefficientYTLabel, this.CoefficientYT);
            report.BendingStressTable.AddRow(Properties.Resources.IDS_CoefficientYZ, Properties.Resources.IDS_CoefficientYZLabel, this.CoefficientYZ);
            report.BendingStressTable.AddRow(Properties.Resources.IDS_CoefficientYg, Properties.Resources.IDS_CoefficientYgLabel, this.CoefficientYg);
            report.BendingStressTable.AddRow(Properties.Resources.IDS_CoefficientYd, Properties.Resources.IDS_CoefficientYdLabel, this.CoefficientYd);
            report.BendingStressTable.AddRow(Properties.Resources.IDS_CoefficientYA, Properties.Resources.IDS_CoefficientYALabel, this.CoefficientYA);
            report.BendingStressTable.AddRow(Properties.Resources.IDS_CoefficientYgSt, Properties.Resources.IDS_CoefficientYgStLabel, this.CoefficientYgSt);
            report.BendingStressTable.AddRow(Properties.Resources.IDS_CoefficientYdSt, Properties.Resources.IDS_CoefficientYdStLabel, this.CoefficientYdSt);
            report.BendingStressTable.AddRow(Properties.Resources.IDS_CoefficientYNmax, Properties.Resources.IDS_CoefficientYNmaxLabel, this.CoefficientYNmax);
        }

        //Коэффициент расчётной нагрузки (формула 9.48)
        public DoubleDefaultParameter CoefficientKF { get; set; } = new DoubleDefaultParameter(1);

        /// <summary>
        /// Like KF, the KFupsilon, KFbeta and KFalpha coefficients start at 1, and AssignDefaults
        /// overwrites them unless UseValue is true.
        /// </summary>
        public DoubleDefaultParameter CoefficientKFupsilon { get; set; } = new DoubleDefaultParameter(1);

        public DoubleDefaultParameter CoefficientKFbeta { get; set; } = new DoubleDefaultParameter(1);

        public DoubleDefaultParameter CoefficientKFalpha { get; set; } = new DoubleDefaultParameter(1);

        //Коэффициент концентрации напряжений в зубьях колеса KσF (формула 9.33)
        public DoubleDefaultPair CoefficientKStPair { get; set; } = new DoubleDefaultPair();

        /// <summary>
        /// From here on most coefficients are pairs built with the parameterless DoubleDefaultPair
        /// constructor. Ybeta and Yepsilon are the exceptions: they are single values that start at
        /// 1, like the K coefficients.
        /// </summary>
        public DoubleDefaultPair CoefficientYFS { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultParameter CoefficientYbeta { get; set; } = new DoubleDefaultParameter(1);
        public DoubleDefaultParameter CoefficientYepsilon { get; set; } = new DoubleDefaultParameter(1);

        //Коэффициент долговечности
        //На данный момент отсутствует выбор в интерфейсе, считаем по 2-й методике
        public DoubleDefaultPair CoefficientYN { get; set; } = new DoubleDefaultPair();

        public DoubleDefaultPair CoefficientYR { get; set; } = new DoubleDefaultPair();

        public DoubleDefaultPair CoefficientYX { get; set; } = new DoubleDefaultPair();

        public DoubleDefaultPair CoefficientYdelta { get; set; } = new DoubleDefaultPair();

        public DoubleDefaultPair CoefficientYT { get; set; } = new DoubleDefaultPair();

        public DoubleDefaultPair CoefficientYZ { get; set; } = new DoubleDefaultPair();

        public DoubleDefaultPair CoefficientYg { get; set; } = new DoubleDefaultPair();

        public DoubleDefaultPair CoefficientYd { get; set; } = new DoubleDefaultPair();

        public DoubleDefaultPair CoefficientYA { get; set; } = new DoubleDefaultPair();

        public DoubleDefaultPair CoefficientYgSt { get; set; } = new DoubleDefaultPair();
        public DoubleDefaultPair CoefficientYdSt { get; set; } = new DoubleDefaultPair();
        /// <summary>
        /// Adding a coefficient means touching three places: this property list, AssignDefaults and
        /// WriteToReport. A property left out of AssignDefaults keeps its initial value, and one
        /// left out of WriteToReport never reaches the report.
        /// </summary>
        public DoubleDefaultPair CoefficientYNmax { get; set; } = new DoubleDefaultPair();
    }
}
