/*
 * Shows the ISO tooth-root bending results as a grid. The constructor adds six rows: three
 * stresses in megapascals, then two safety factors and a service life that have no unit.
 * LoadFromData copies the matching values from the analysis data's bending-stress parameter into
 * those rows, one row at a time.
 */
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin
{
    // ISO

    class IsoBendingStressGridControl : BaseOperationResultsGrid<IsoOperationalAnalysisData>
    {
        public AnalysisGridRow SigmaFControl { get; private set; }
        public AnalysisGridRow SigmaFforStControl { get; private set; }
        public AnalysisGridRow SigmaFforLimitedLifeControl { get; private set; }
        public AnalysisGridRow SFControl { get; private set; }
        public AnalysisGridRow SFStaticControl { get; private set; }
        public AnalysisGridRow BendingServiceLifeControl { get; private set; }

        public IsoBendingStressGridControl() : base()
        {
            SigmaFControl = AddRow("σF", "Tooth root stress", StandardUnits.Pressure.Megapascal);
            SigmaFforStControl = AddRow("σFₛₜ", "Tooth root stress (static)", StandardUnits.Pressure.Megapascal);
            SigmaFforLimitedLifeControl = AddRow("σF", "Tooth root stress (permissible stress limited life)", StandardUnits.Pressure.Megapascal);
            // These three rows are added without a unit argument, unlike the stress rows above.
            SFControl = AddRow("SF", "Safety factor for bending strength");
            SFStaticControl = AddRow("SFₛₜ", "Safety factor for bending strength (Static)");
            BendingServiceLifeControl = AddRow("LF", "Service life for bending strength");
        }

        public override void LoadFromData(IsoOperationalAnalysisData results)
        {
            // All six values come from this one parameter object, and each row is filled from the
            // field with the same meaning.
            IsoBendingStressParameterData parameter = results.BendingStressParameter;

            SigmaFControl.Fill(parameter.SigmaF);
            SigmaFforStControl.Fill(parameter.SigmaFforSt);
            SigmaFforLimitedLifeControl.Fill(parameter.SigmaFforLimitedLife);
            SFControl.Fill(parameter.SF);
            SFStaticControl.Fill(parameter.SFStatic);
            BendingServiceLifeControl.Fill(parameter.BendingServiceLife);
        }
    }
}
