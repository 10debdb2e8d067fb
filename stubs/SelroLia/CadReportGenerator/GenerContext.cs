// Stand-in for the SelroLia CAD host API (not the real host): the context of a report generator.

using SelroLia.Model;

namespace SelroLia.CadReportGenerator
{
    /// <summary>
    /// Контекст генератора отчёта.
    /// </summary>
    public class GenerContext
    {
        /// <summary>
        /// Документ, в который выводится отчёт вместо документа структуры.
        /// </summary>
        public Document ReportDocumentOverride { get; set; }
    }
}
