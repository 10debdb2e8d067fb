/*
 * Defines the grids and windows that show operating strength analysis results for each standard,
 * plus the report button groups placed under them. Each GOST or ISO window subclass passes its
 * contact and bending grids to the generic results window. Each grid builds its rows once in its
 * constructor. LoadFromData then fills each row from one field of the matching section of the
 * results, so rows and fields are paired by property rather than by position.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Ties an analysis grid to one results type, so the generic window can load both of its grids
    /// with the same object.
    /// </summary>
    abstract class BaseOperationResultsGrid<T> : AnalysisGridControl
    {
        public abstract void LoadFromData(T data);
    }

    class GostOperatingAnalysisResultsWindow : OperatingAnalysisResultsWindow<GostOperationalAnalysisData>
    {
        /// <summary>
        /// Fixes the GOST contact and bending grids for this window, so callers need no constructor
        /// arguments.
        /// </summary>
        public GostOperatingAnalysisResultsWindow() : base (new GostContactStressGridControl(), new GostBendingStressGridControl() )
        {}
    }

    /// <summary>
    /// ISO counterpart of the GOST window, typed to the ISO results data.
    /// </summary>
    class IsoOperatingAnalysisResultsWindow: OperatingAnalysisResultsWindow<IsoOperationalAnalysisData> 
    {
        public IsoOperatingAnalysisResultsWindow() : base (new IsoContactStressGridControl(), new IsoBendingStressGridControl() )
        {}
    }

    /// <summary>
    /// Report buttons with an extra Recalculate button, added after the base class has added the
    /// HTML and PDF buttons.
    /// </summary>
    class GeometricalReportButtons : SaveReportControls
    {
        public ButtonControl Recalculate { get; private set; }

        public GeometricalReportButtons() : base()
        {
            Recalculate = new ButtonControl()
            {
                Text = Resources.IDS_CalcGridLbl
            };
            Children.Add(Recalculate);
        }
    }

    /// <summary>
    /// Group of the two save-report buttons shown under each results grid.
    /// </summary>
    class SaveReportControls : GroupControl
    {
        public ButtonControl SaveReportToHtmlButton { get; private set; }
        public ButtonControl SaveReportToPdfButton { get; private set; }

        public SaveReportControls() : base()
        {
            // Each button is added to Children right after it is created, giving the order HTML
            // first, then PDF.
            SaveReportToHtmlButton = new ButtonControl()
            {
                Text = Resources.IDS_MakeReportLabel
            };
            Children.Add(SaveReportToHtmlButton);

            SaveReportToPdfButton = new ButtonControl()
            {
                Text = Resources.IDS_MakePdfReportLabel
            };
            Children.Add(SaveReportToPdfButton);

            Orientation = GroupControlOrientation.Horizontal;
            HorizontalAlignment = HorizontalAlignment.Right;
        }
    }

    // ГОСТ

    class GostContactStressGridControl : BaseOperationResultsGrid<GostOperationalAnalysisData>
    {
        public AnalysisGridRow SigmaHControl { get; private set; }
        public AnalysisGridRow SigmaHMaxControl { get; private set; }
        public AnalysisGridRow SHControl { get; private set; }
        public AnalysisGridRow СyclesNumberNLControl { get; private set; }
        public AnalysisGridRow WorkResourceControl { get; private set; }

        public GostContactStressGridControl() : base()
        {
            // Rows created with a unit apply it to both sides. The safety factor and cycle-count
            // rows have no unit, so their report names get no unit suffix.
            SigmaHControl = AddRow(Resources.IDS_ContactAnalysisSigmaHLabel, Resources.IDS_ContactAnalysisSigmaH, StandardUnits.Pressure.Megapascal);
            SigmaHMaxControl = AddRow(Resources.IDS_ContactAnalysisSigmaHmaxLabel, Resources.IDS_ContactAnalysisSigmaHmax, StandardUnits.Pressure.Megapascal);
            SHControl = AddRow(Resources.IDS_ContactAnalysisSHLabel, Resources.IDS_ContactAnalysisSH);
            СyclesNumberNLControl = AddRow(Resources.IDS_ContactAnalysisСyclesNumberNLLabel, Resources.IDS_ContactAnalysisСyclesNumberNL);
            WorkResourceControl = AddRow(Resources.IDS_WorkResourceLabel, Resources.IDS_WorkResource, StandardUnits.Time.Hour);
        }

        /// <summary>
        /// Reads only the contact section, so results and its ContactStressParameter must be
        /// non-null. A row whose pinion or gear value is missing is skipped by Fill and keeps its
        /// old values.
        /// </summary>
        public override void LoadFromData(GostOperationalAnalysisData results)
        {
            GostContactStressParameterData parameter = results.ContactStressParameter;

            SigmaHControl.Fill(parameter.SigmaH);
            SigmaHMaxControl.Fill(parameter.SigmaHmax);
            SHControl.Fill(parameter.SH);
            СyclesNumberNLControl.Fill(parameter.СyclesNumberNL);
            WorkResourceControl.Fill(parameter.WorkResourceLL);
        }
    }

    // ISO

    class IsoContactStressGridControl : BaseOperationResultsGrid<IsoOperationalAnalysisData>
    {
        public AnalysisGridRow SigmaHControl { get; private set; }
        public AnalysisGridRow SigmaHforStControl { get; private set; }
        public AnalysisGridRow SigmaHforLimitedLifeControl { get; private set; }
        public AnalysisGridRow SHControl { get; private set; }
        public AnalysisGridRow SHStaticControl { get; private set; }
        public AnalysisGridRow ContactServiceLifeControl { get; private set; }
        
        public IsoContactStressGridControl() : base()
        {
            // The ISO rows use literal label and hint strings instead of resources, and the hint
            // becomes the report row name.
            SigmaHControl = AddRow("σₕ", "Contact stress", StandardUnits.Pressure.Megapascal);
            SigmaHforStControl = AddRow("σₕ", "Contact stress", StandardUnits.Pressure.Megapascal);
            SigmaHforLimitedLifeControl = AddRow("σₕ", "Contact stress (permissible stress limited life)", StandardUnits.Pressure.Megapascal);
            SHControl = AddRow("Sₕ", "Safety factor for surface durability");
            SHStaticControl = AddRow("Sₕₛₜ", " Safety factor for surface durability (Static)");
            ContactServiceLifeControl = AddRow("Lₕ", " Safety factor for surface durability (Static)");
        }

        /// <summary>
        /// Follows the same pattern as the GOST grid: each row is filled from one field of the ISO
        /// contact section.
        /// </summary>
        public override void LoadFromData(IsoOperationalAnalysisData results)
        {
            IsoContactStressParameterData parameter = results.ContactStressParameter;

            SigmaHControl.Fill(parameter.SigmaH);
            SigmaHforStControl.Fill(parameter.SigmaHforSt);
            SigmaHforLimitedLifeControl.Fill(parameter.SigmaHforLimitedLife);
            SHControl.Fill(parameter.SH);
            SHStaticControl.Fill(parameter.SHStatic);
            ContactServiceLifeControl.Fill(parameter.ContactServiceLife);
        }
    }

    // ГОСТ

    class GostBendingStressGridControl : BaseOperationResultsGrid<GostOperationalAnalysisData>
    {
        public AnalysisGridRow SigmaFControl { get; private set; }
        public AnalysisGridRow SigmaFmaxControl { get; private set; }
        public AnalysisGridRow SFControl { get; private set; }
        public AnalysisGridRow СyclesNumberNLControl { get; private set; }
        public AnalysisGridRow WorkResourceControl { get; private set; }

        public GostBendingStressGridControl() : base()
        {
            // Stress rows are in megapascals and the work resource row is in hours. The remaining
            // two rows have no unit.
            SigmaFControl = AddRow(Resources.IDS_BendingAnalysisSigmaFLabel, Resources.IDS_BendingAnalysisSigmaF, StandardUnits.Pressure.Megapascal);
            SigmaFmaxControl = AddRow(Resources.IDS_BendingAnalysisSigmaFmaxLabel, Resources.IDS_BendingAnalysisSigmaFmax , StandardUnits.Pressure.Megapascal);
            SFControl = AddRow(Resources.IDS_BendingAnalysisSFLabel, Resources.IDS_BendingAnalysisSF);
            СyclesNumberNLControl = AddRow(Resources.IDS_BendingAnalysisСyclesNumberNLLabel, Resources.IDS_BendingAnalysisСyclesNumberNL);
            WorkResourceControl = AddRow(Resources.IDS_WorkResourceLabel, Resources.IDS_WorkResource, StandardUnits.Time.Hour);
        }

        /// <summary>
        /// Reads only the bending section, with the same non-null requirement and per-row skipping
        /// as the contact grid.
        /// </summary>
        public override void LoadFromData(GostOperationalAnalysisData results)
        {
            GostCBendingStressParameterData parameter = results.BendingStressParameter;

            SigmaFControl.Fill(parameter.SigmaF);
            SigmaFmaxControl.Fill(parameter.SigmaFmax);
            SFControl.Fill(parameter.SF);
            СyclesNumberNLControl.Fill(parameter.СyclesNumberNL);
            WorkResourceControl.Fill(parameter.WorkResourceLL);
        }
    }
}
