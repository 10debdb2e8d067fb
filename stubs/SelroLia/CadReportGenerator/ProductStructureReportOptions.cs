// Stand-in for the SelroLia CAD host API (not the real host): options of a product structure report.

namespace SelroLia.CadReportGenerator
{
    /// <summary>
    /// Параметры отчёта по структуре изделия.
    /// </summary>
    public class ProductStructureReportOptions
    {
    }
}
