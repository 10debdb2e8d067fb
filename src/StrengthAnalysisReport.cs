/*
 * Collects the data for a gear strength-analysis report and hands it to a FastReport template. The
 * constructor puts localized captions into the inherited custom parameters and creates the named
 * tables. WriteData and WriteImages then fill in materials, gearing parameters, stress extrema and
 * plot bitmaps. FillData and FillParameters register the row lists as data sources and put the
 * bitmaps into picture objects, using the names under which the template returned by
 * GetTemplateName finds them.
 */
using System.Collections.Generic;
using System.Drawing;
using FastReport;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    internal class StrengthAnalysisReport : GearingReport
    {
        /// <summary>
        /// Plot pictures, keyed by the name of the picture object in the template that shows them;
        /// filled by WriteImages and read by FillParameters.
        /// </summary>
        private Dictionary<string, Bitmap> _bitmaps;
        private StandardValuesLoader standardValuesLoader;

        /// <summary>
        /// The coefficient tables are kept in this class's own list so that FillData can register
        /// each one; the four tables are added in the constructor.
        /// </summary>
        protected List<CoefficientsTable> _coefficientsTable;

        public ThreeColumnTable MaterialParametersTable { get; private set; }
        public TwoColumnTable ExtremumParametersTable { get; private set; }
        public TwoColumnTable PinionParametersTable { get; private set; }
        public TwoColumnTable GearParametersTable { get; private set; }
        public TwoColumnTable GearingParametersTable { get; private set; }
        public CoefficientsTable ContactStressTable { get; private set; }
        public CoefficientsTable BendingStressTable { get; private set; }
        public CoefficientsTable ContactParameterTable { get; private set; }
        public CoefficientsTable BendingParameterTable { get; private set; }
        
        public ReportStandardizedAnalysisTable ContactCalcResultsTable { get; private set; }
        public ReportStandardizedAnalysisTable BendingCalcResultsTable { get; private set; }

        public StrengthAnalysisReport(StandardValuesLoader standardValuesLoader)
        {
            this.standardValuesLoader = standardValuesLoader;
            _bitmaps = new Dictionary<string, Bitmap>();

            _coefficientsTable = new List<CoefficientsTable>();

            // Captions the template reads as parameters, keyed by parameter name; the contact and
            // bending parameter titles share the same stress-parameters caption.
            _customParameters.Add("ReportTitle", Resources.IDS_ReportStrengthCalculationTitle);
            _customParameters.Add("MaterialsTitle", Resources.IDS_Materials);
            _customParameters.Add("PinionLabel", Resources.IDS_PinionLabel);
            _customParameters.Add("ValueColumnTitle", Resources.IDS_ValueColumnTitle);
            _customParameters.Add("GearLabel", Resources.IDS_GearLabel);
            _customParameters.Add("GearingLabel", Resources.IDS_GearingBrief);
            _customParameters.Add("LimitLabel", Resources.IDS_Limit);
            _customParameters.Add("ParameterColumnTitle", Resources.IDS_ParameterColumnTitle);
            
            _customParameters.Add("GraphTitle", Resources.IDS_StrengthAnalysis);
            _customParameters.Add("ContactLengthPlotLabel", Resources.IDS_ContactLengthPlotLabel);
            _customParameters.Add("ContactStressPlotLabel", Resources.IDS_ContactStressPlotLabel);
            _customParameters.Add("SlipSpeedPlotLabel", Resources.IDS_SlipSpeedPlotLabel);
            _customParameters.Add("BendingStressPlotLabel", Resources.IDS_BendingStressPlotLabel);

            _customParameters.Add("PinionParametersTitle", Resources.IDS_PinionParameters);
            _customParameters.Add("GearParametersTitle", Resources.IDS_GearParameters);
            _customParameters.Add("GearingParametersTitle", Resources.IDS_GearingParameters);

            _customParameters.Add("ContactStressTitle", Resources.IDS_ContactCoefficientsTitle);
            _customParameters.Add("ContactParametersTitle", Resources.IDS_StressParameters);

            _customParameters.Add("BendingStressTitle", Resources.IDS_BendingCoefficientsTitle);
            _customParameters.Add("BendingParametersTitle", Resources.IDS_StressParameters);

            _customParameters.Add("StrengthResultsTitle", Resources.IDS_StrengthAnalysisResultsTitle);

            _customParameters.Add("ContactTableResultsTitle", Resources.IDS_ContactTableResultsTitle);
            _customParameters.Add("BendingTableResultsTitle", Resources.IDS_BendingTableResultsTitle);

            // Each two- and three-column table is added to an inherited list as it is created, and
            // the coefficient tables go to this class's list. The two result tables go to neither
            // list and are registered individually in FillData.
            MaterialParametersTable = new ThreeColumnTable("Materials");
            _threeColumnTables.Add(MaterialParametersTable);

            PinionParametersTable = new TwoColumnTable("PinionParameters");
            _twoColumnTables.Add(PinionParametersTable);

            GearParametersTable = new TwoColumnTable("GearParameters");
            _twoColumnTables.Add(GearParametersTable);

            GearingParametersTable = new TwoColumnTable("GearingParameters");
            _twoColumnTables.Add(GearingParametersTable);

            ExtremumParametersTable = new TwoColumnTable("ExtremumParameters");
            _twoColumnTables.Add(ExtremumParametersTable);

            ContactStressTable = new CoefficientsTable("ContactStress");
            _coefficientsTable.Add(ContactStressTable);

            BendingStressTable = new CoefficientsTable("BendingStress");
            _coefficientsTable.Add(BendingStressTable);
            
            ContactParameterTable = new CoefficientsTable("ContactParameters");
            _coefficientsTable.Add(ContactParameterTable);

            BendingParameterTable = new CoefficientsTable("BendingParameters");
            _coefficientsTable.Add(BendingParameterTable);
            
            ContactCalcResultsTable = new ReportStandardizedAnalysisTable("ContactResults");
            BendingCalcResultsTable = new ReportStandardizedAnalysisTable("BendingResults");
        }

        public override void FillData(Report report)
        {
            // The base class handles its part first. Then the two result tables and each
            // coefficient table are registered under their Name, so a table with no rows is still
            // registered, just empty.
            base.FillData(report);

            report.RegisterData(ContactCalcResultsTable.Rows, ContactCalcResultsTable.Name);
            report.RegisterData(BendingCalcResultsTable.Rows, BendingCalcResultsTable.Name);
            
            foreach(var cT in _coefficientsTable)
                report.RegisterData(cT.Rows, cT.Name);
        }

        public void WriteData(GearPair gearPair, GearData gearData, GostOperationalAnalysisData gostAnalysisData)
        {
            // Every AddRow appends, so calling WriteData twice on one instance duplicates every
            // row.
            WriteExtremumParameters(gearData.AnalysisPlotData);

            var operatingCharacteristics = gearPair.Parameters.OperatingCharacteristics;
            // In the materials row the pinion material name goes in the second column and the gear
            // material name in the third. The following rows use whichever AddRow overload matches
            // the property types.
            MaterialParametersTable.AddRow(Resources.IDS_Materials,
                operatingCharacteristics.PinionMaterial.Name,
                operatingCharacteristics.GearMaterial.Name);
            MaterialParametersTable.AddRow(Resources.IDS_PoissonRatio,
                operatingCharacteristics.PinionMaterial.PoissonRatio, operatingCharacteristics.GearMaterial.PoissonRatio);
            MaterialParametersTable.AddRow(Resources.IDS_YoungModulus,
                operatingCharacteristics.PinionMaterial.ElasticModulus, operatingCharacteristics.GearMaterial.ElasticModulus);


            var gostOperatingParameters = gearPair.Parameters.OperatingCharacteristics.StandardizedOperatingParameters.Gost;
            // The GOST operating parameters write their own rows only when GOST analysis data was
            // passed. The gearing rows below are written from the same parameters in either case.
            if (gostAnalysisData != null) gostOperatingParameters.WriteToReport(this);

            // The accuracy grade is cast to double so it goes through the two-decimal numeric
            // overload. The max torque is cast to DoubleUnitParameter so its unit is appended to
            // the row name.
            GearingParametersTable.AddRow(Resources.IDS_AccuracyGrade, (double)gearPair.Parameters.AccuracyAnalysisParameters.GostAccuracyGrade);
            GearingParametersTable.AddRow(Resources.IDS_ContactLineBearingSkew, gostOperatingParameters.LineContactBearingSkew.Value);
            GearingParametersTable.AddRow(Resources.IDS_ToothDirectionMargin, gostOperatingParameters.ToothDirectionOffset.Value);
            GearingParametersTable.AddRow(Resources.IDS_MaxTorque, (DoubleUnitParameter)gostOperatingParameters.MaxTorqueUnits);
            GearingParametersTable.AddRow(Resources.IDS_LoadStepNumber, gostOperatingParameters.LoadStepNumber);
        }

        public void WriteImages(PlotBitmaps bitmaps)
        {
            // Dictionary.Add throws on an existing key, so this can be called only once per report
            // instance.
            _bitmaps.Add("ContactLengthPicture", bitmaps.ContactLineLength);
            _bitmaps.Add("ContactStressPicture", bitmaps.ContactStress);
            _bitmaps.Add("SlipSpeedPicture", bitmaps.SlipSpeed);
            _bitmaps.Add("BendingStressPicture", bitmaps.BendingStress);
        }

        private void WriteExtremumParameters(AnalysisPlotData analysisPlotData)
        {
            // Only the Y coordinate of each plot's extremum point is reported, as the maximum
            // bending stress and the maximum contact stress.
            ExtremumParametersTable.AddRow(Resources.IDS_MaxBendingStressLabel, analysisPlotData.BendingStress.Extremum.Y);
            ExtremumParametersTable.AddRow(Resources.IDS_MaxContactStressLabel, analysisPlotData.ContactStress.Extremum.Y);
        }

        public override void FillParameters(Report report)
        {
            base.FillParameters(report);

            // Each bitmap key is looked up as an object name. A key with no matching object, or
            // whose object is not a PictureObject, is skipped without error.
            foreach (var pair in _bitmaps)
            {
                var textObject = report.FindObject(pair.Key) as PictureObject;
                if (textObject != null)
                {
                    textObject.Image = pair.Value;
                }
            }
        }

        public override string GetTemplateName()
        {
            return Constants.StrengthReportFileName;
        }

    }
}
