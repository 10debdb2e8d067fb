// Stand-in for the SelroLia CAD host API (not the real host): the settings of one report generation.

namespace SelroLia.CadReportGenerator
{
    /// <summary>
    /// Настройки формирования отчёта.
    /// </summary>
    public class ReportGenerationContext
    {
        /// <summary>
        /// Формировать без вопросов пользователю.
        /// </summary>
        public bool IsQuietMode { get; set; }

        /// <summary>
        /// Идентификатор отчёта.
        /// </summary>
        public string IdString { get; set; }

        /// <summary>
        /// Путь результата.
        /// </summary>
        public string ReportResultPath { get; set; }

        /// <summary>
        /// Перезаписать существующий документ.
        /// </summary>
        public bool RewriteExistingDoc { get; set; }
    }
}
