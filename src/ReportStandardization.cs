/*
 * Collects calculated gear-pair values into named row tables and string parameters and hands them
 * to a FastReport report. A GearingReport subclass creates its tables and parameters in its
 * constructor, and WriteData then appends rows. Callers such as ReportGenerator.Generate call
 * FillData to register each table's Rows under the table's Name, and FillParameters to set each
 * parameter. CoefficientsTable rows carry three text cells: pinion, gearing and gear. Single-value
 * rows fill only the gearing cell, paired rows fill only the pinion and gear cells, and unused
 * cells hold empty strings.
 */
using OxyPlot;
using System.Collections.Generic;
using SelroLia.Model;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Name identifies the table, and Rows is the live list, so each AddRow result shows through it
    /// at once.
    /// </summary>
    internal class CoefficientsTable
    {
        public List<CoeffsColumnTableRow> Rows { get; private set; }
        public string Name { get; private set; }

        public CoefficientsTable(string name)
        {
            Name = name;
            Rows = new List<CoeffsColumnTableRow>();
        }

        /// <summary>
        /// Есть ли в таблице значения шестерни, передачи, колеса.
        /// </summary>
        public bool HasPinionValues => Rows.Exists(row => !string.IsNullOrEmpty(row.PinionValue));
        /// <summary>
        /// True only if some row has a non-empty GearingValue, which only the single-value AddRow
        /// overloads set.
        /// </summary>
        public bool HasGearingValues => Rows.Exists(row => !string.IsNullOrEmpty(row.GearingValue));
        public bool HasGearValues => Rows.Exists(row => !string.IsNullOrEmpty(row.GearValue));
        /// <summary>
        /// Unwraps the parameter and defers to the double overload, so single values are formatted
        /// in one place.
        /// </summary>
        internal void AddRow(string label, string symbol, DoubleDefaultParameter parameter)
        {
            AddRow(label, symbol, parameter.Value);
        }

        /// <summary>
        /// Writes the formatted value to the gearing cell and empty strings to the pinion and gear
        /// cells. Such a row makes HasGearingValues true but leaves the other two flags unchanged.
        /// </summary>
        internal void AddRow(string label, string symbol, double value)
        {
            Rows.Add(new CoeffsColumnTableRow(label, symbol, "", Utils.ToString(value, 2), ""));
        }
        /// <summary>
        /// The strings are stored as given, without formatting, and the gearing cell is left empty.
        /// </summary>
        internal void AddRow(string label, string symbol, string pinion, string gear)
        {
            Rows.Add(new CoeffsColumnTableRow(label, symbol, pinion, "", gear));
        }
        /// <summary>
        /// Both values are formatted with precision argument 2; the pinion goes to the first value
        /// slot and the gear to the third.
        /// </summary>
        internal void AddRow(string label, string symbol, DoubleDefaultParameter pinion, DoubleDefaultParameter gear)
        {
            Rows.Add(new CoeffsColumnTableRow(label, symbol, Utils.ToString(pinion.Value, 2), "", Utils.ToString(gear.Value, 2)));
        }
        internal void AddRow(string label, string symbol, DoubleDefaultPair pair)
        {
            Rows.Add(new CoeffsColumnTableRow(label, symbol, Utils.ToString(pair.Pinion.Value, 2), "", Utils.ToString(pair.Gear.Value, 2)));
        }
        /// <summary>
        /// Each side's unit short name is appended after a comma and space, so a formatted value V
        /// with unit short name U becomes "V, U".
        /// </summary>
        internal void AddRow(string label, string symbol, DoubleDefaultUnitPair pair)
        {
            Rows.Add(new CoeffsColumnTableRow(label, symbol, Utils.ToString(pair.Pinion.Value, 2)+", "+pair.Pinion.Unit.ShortName,
                                                             "", 
                                                             Utils.ToString(pair.Gear.Value, 2) + ", " + pair.Gear.Unit.ShortName));
        }
    }
    internal class CoeffsColumnTableRow
    {
        public string Name { get; private set; }
        /// <summary>
        /// Value arguments are mapped by position: the first becomes PinionValue, the second
        /// GearingValue and the third GearValue. Every AddRow overload passes the pinion first and
        /// the gear last to match.
        /// </summary>
        public CoeffsColumnTableRow(string name, string symbol, string gear, string gearing, string pinion)
        {
            Name = name;
            Symbol = symbol;
            PinionValue = gear;
            GearingValue = gearing;
            GearValue = pinion;
        }
        public string Symbol { get; private set; }
        public string PinionValue { get; private set; }
        public string GearingValue { get; private set; }
        public string GearValue { get; private set; }
    }
    /// <summary>
    /// Base for reports fed to FastReport: subclasses add entries to the three protected
    /// collections, and the virtual Fill methods push them into a Report. GetTemplateName supplies
    /// the resource name that ReportGenerator loads the layout from.
    /// </summary>
    internal abstract class GearingReport : IReport
    {
        /// <summary>
        /// Maps each parameter name to its value. Dictionary.Add throws on a repeated name, so each
        /// name can be added only once.
        /// </summary>
        protected Dictionary<string, string> _customParameters;
        protected List<TwoColumnTable> _twoColumnTables;
        protected List<ThreeColumnTable> _threeColumnTables;
        public abstract string GetTemplateName();

        protected GearingReport()
        {
            _twoColumnTables = new List<TwoColumnTable>();
            _threeColumnTables = new List<ThreeColumnTable>();
            _customParameters = new Dictionary<string, string>();
        }

        /// <summary>
        /// Registers each table's Rows under its Name, two-column tables first. A table held in
        /// neither list must be registered by an override, as GeometricalAnalysisReport does.
        /// </summary>
        public virtual void FillData(FastReport.Report report)
        {
            foreach (var table in _twoColumnTables)
            {
                report.RegisterData(table.Rows, table.Name);
            }
            foreach (var table in _threeColumnTables)
            {
                report.RegisterData(table.Rows, table.Name);
            }
        }

        /// <summary>
        /// Sets every collected parameter on the report; ReportGenerator calls this after loading
        /// the template.
        /// </summary>
        public virtual void FillParameters(FastReport.Report report)
        {
            foreach (var p in _customParameters)
            {
                report.SetParameterValue(p.Key, p.Value);
            }
        }
    }
    /// <summary>
    /// Report of a gear pair's geometry. The constructor fixes the parameter labels and the set of
    /// tables with their data-source names, and WriteData fills the rows from calculation results.
    /// </summary>
    internal class GeometricalAnalysisReport : GearingReport
    {
        public TwoColumnTable MainParametersTable { get; private set; }
        public TwoColumnTable StandardParametersTable { get; private set; }
        public TwoColumnTable CommonParametersTable { get; private set; }
        public ThreeColumnTable GearParametersTable { get; private set; }
        public TwoColumnTable ControlParameters { get; private set; }
        public ThreeColumnTable MaterialParametersTable { get; private set; }
        public TwoColumnTable LoadParametersTable { get; private set; }
        public ReportStandardizedAnalysisTable StandardMeasuringParametersTable { get; private set; }
        public TwoColumnTable StandardToleranceParametersTable { get; private set; }

        /// <summary>
        /// Each table is created and, except the measuring table, added to a base list. The string
        /// passed to each table's constructor is the name FillData registers its rows under. A
        /// table added here without being listed stays unregistered unless FillData is overridden
        /// for it.
        /// </summary>
        public GeometricalAnalysisReport()
        {
            _customParameters.Add("ReportTitle", Properties.Resources.IDS_ReportGearingCalculationTitle);
            _customParameters.Add("MainParametersLabel", Properties.Resources.IDS_MainParamsGridLbl);
            _customParameters.Add("StandardParametersLabel", Properties.Resources.IDS_StandartizedParameters);
            _customParameters.Add("ParameterColumnTitle", Properties.Resources.IDS_ParameterColumnTitle);
            _customParameters.Add("ValueColumnTitle", Properties.Resources.IDS_ValueColumnTitle);
            _customParameters.Add("CommonParametersLabel", Properties.Resources.IDS_CommonParameters);
            _customParameters.Add("GearParametersTitle", Properties.Resources.IDS_GearsParametersTableTitle);
            _customParameters.Add("PinionLabel", Properties.Resources.IDS_PinionLabel);
            _customParameters.Add("GearLabel", Properties.Resources.IDS_GearLabel);
            _customParameters.Add("StandardMeasuringParametersTitle", Properties.Resources.IDS_MeasuringStandardParameters);
            _customParameters.Add("LoadTitle", Properties.Resources.IDS_Load);
            _customParameters.Add("MaterialsTitle", Properties.Resources.IDS_Materials);
            _customParameters.Add("ControlParametersTitle", Properties.Resources.IDS_ControlParameters);
            _customParameters.Add("StandardToleranceParametersTitle", Properties.Resources.IDS_StandardTolerance);
            _customParameters.Add("LimitLabel", Properties.Resources.IDS_Limit);

            MainParametersTable = new TwoColumnTable("MainParameters");
            _twoColumnTables.Add(MainParametersTable);

            StandardParametersTable = new TwoColumnTable("StandardParameters");
            _twoColumnTables.Add(StandardParametersTable);

            CommonParametersTable = new TwoColumnTable("CommonParameters");
            _twoColumnTables.Add(CommonParametersTable);

            GearParametersTable = new ThreeColumnTable("GearParameters");
            _threeColumnTables.Add(GearParametersTable);

            ControlParameters = new TwoColumnTable("ControlParameters");
            _twoColumnTables.Add(ControlParameters);

            LoadParametersTable = new TwoColumnTable("Load");
            _twoColumnTables.Add(LoadParametersTable);

            MaterialParametersTable = new ThreeColumnTable("Materials");
            _threeColumnTables.Add(MaterialParametersTable);

            // This table is kept out of the base lists; FillData registers it separately and
            // FillParameters derives HideMeasuringTable from it.
            StandardMeasuringParametersTable = new ReportStandardizedAnalysisTable("MeasuringParameters");

            StandardToleranceParametersTable = new TwoColumnTable("StandardTolerance");
            _twoColumnTables.Add(StandardToleranceParametersTable);
        }

        /// <summary>
        /// gearPair.Parameters.WriteToReport receives this report and runs first, before the gear,
        /// common and tolerance rows. Rows are appended, not replaced, so a second call duplicates
        /// the rows the three private methods write.
        /// </summary>
        public void WriteData(GearPair gearPair, GearData gearData)
        {
            gearPair.Parameters.WriteToReport(this);
            WriteGearParametersData(gearPair, gearData);
            WriteCommonParameters(gearData);
            WriteStandardToleranceParameters(gearData.GearReportData.StandardToleranceParameters);
        }

        /// <summary>
        /// Writes six rows, one per tolerance, in a fixed order, passing each value to
        /// TwoColumnTable.AddRow unchanged.
        /// </summary>
        private void WriteStandardToleranceParameters(StandardToleranceParameters standardToleranceParameters)
        {
            StandardToleranceParametersTable.AddRow(Properties.Resources.IDS_ToothDirectionTolerance, standardToleranceParameters.ToothDirectionTolerance);
            StandardToleranceParametersTable.AddRow(Properties.Resources.IDS_RadialRunoutAllowance, standardToleranceParameters.RadialRunoutAllowance);
            StandardToleranceParametersTable.AddRow(Properties.Resources.IDS_MainStepTolerance, standardToleranceParameters.MainStepTolerance);
            StandardToleranceParametersTable.AddRow(Properties.Resources.IDS_AxialPitchTolerance, standardToleranceParameters.AxialPitchTolerance);
            StandardToleranceParametersTable.AddRow(Properties.Resources.IDS_AxisAlignmentTolerance, standardToleranceParameters.AxisAlignmentTolerance);
            StandardToleranceParametersTable.AddRow(Properties.Resources.IDS_CenterDistanceTolerance, standardToleranceParameters.CenterDistanceTolerance);
        }

        private void WriteCommonParameters(GearData gearData)
        {
            // Only the gearing angle goes through Utils.RadiansToDegree and Utils.ToString with
            // precision 2 here. The other rows pass their values straight to the matching AddRow
            // overloads.
            CommonParametersTable.AddRow(Properties.Resources.IDS_GearingAngle, Utils.ToString(Utils.RadiansToDegree(gearData.TypeModelData.GearingAngle), 2));
            CommonParametersTable.AddRow(Properties.Resources.IDS_TangentialGearingAngle, gearData.GearingCoefficients.TangentialGearingAngle);
            CommonParametersTable.AddRow(Properties.Resources.IDS_GeneralGearingCoefficient, Utils.ToString(gearData.GearingCoefficients.GeneralGearingCoefficient, 2));
            CommonParametersTable.AddRow(Properties.Resources.IDS_TransverseGearingCoefficient, Utils.ToString(gearData.GearingCoefficients.TransverseGearingCoefficient, 2));
            CommonParametersTable.AddRow(Properties.Resources.IDS_RadialOverlapCoefficient, gearData.GearingCoefficients.RadialOverlapCoefficient);
            CommonParametersTable.AddRow(Properties.Resources.IDS_CommonShiftCoefficient, gearData.GearingCoefficients.CommonShiftCoefficient);
        }

        private void WriteGearParametersData(GearPair gearPair, GearData gearData)
        {
            // Assumes GearModelDatas has at least two entries, with index 0 for the pinion and
            // index 1 for the gear. Each AddRow call pairs the same quantity for both gears.
            GearDiameters Pinion = gearData.GearModelDatas[0].gearData2D.GearDiameters;
            GearDiameters Gear = gearData.GearModelDatas[1].gearData2D.GearDiameters;

            GearParametersTable.AddRow(Properties.Resources.IDS_BasicDiameter, Pinion.BasicDiameter, Gear.BasicDiameter);
            GearParametersTable.AddRow(Properties.Resources.IDS_PitchDiameter, Pinion.PitchDiameter, Gear.PitchDiameter);
            GearParametersTable.AddRow(Properties.Resources.IDS_WorkingDiameter, Pinion.WorkingDiameter, Gear.WorkingDiameter);
            GearParametersTable.AddRow(Properties.Resources.IDS_BottomDiameter, Pinion.BottomDiameter, Gear.BottomDiameter);
            GearParametersTable.AddRow(Properties.Resources.IDS_TipDiameter, Pinion.TipDiameter, Gear.TipDiameter);

            // From here on, the local GearData hides the GearData type name within this method.
            // The values now come from the per-side report data instead of the 2D diameters.
            ReportData PinionData = gearData.GearReportData.Pinion;
            ReportData GearData = gearData.GearReportData.Gear;

            GearParametersTable.AddRow(Properties.Resources.IDS_Step, PinionData.Step, GearData.Step);
            GearParametersTable.AddRow(Properties.Resources.IDS_TangentialStep, PinionData.TangentialStep, GearData.TangentialStep);
            GearParametersTable.AddRow(Properties.Resources.IDS_NormalToothDepth, PinionData.NormalToothDepth, GearData.NormalToothDepth);
            GearParametersTable.AddRow(Properties.Resources.IDS_TangentialToothDepth, PinionData.TangentialToothDepth, GearData.TangentialToothDepth);
        }

        /// <summary>
        /// The template name is a fixed constant, so every instance loads the same layout.
        /// </summary>
        public override string GetTemplateName()
        {
            return Constants.ReportFileName;
        }

        /// <summary>
        /// Runs the base registration first, then registers the measuring table under its own Name.
        /// </summary>
        public override void FillData(FastReport.Report report)
        {
            base.FillData(report);
            report.RegisterData(StandardMeasuringParametersTable.Rows, StandardMeasuringParametersTable.Name);
        }

        /// <summary>
        /// HideMeasuringTable receives IsEmpty's result, so the template gets this flag alongside
        /// the label parameters.
        /// </summary>
        public override void FillParameters(FastReport.Report report)
        {
            base.FillParameters(report);
            report.SetParameterValue("HideMeasuringTable", StandardMeasuringParametersTable.IsEmpty());
        }
    }
}
