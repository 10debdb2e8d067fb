namespace SelroLia.Gears.Plugin
{
	/// <summary>
	/// Элемент таблицы анализа (строка или сетка), записывающий свои значения в таблицу отчета.
	/// </summary>
	interface IAnalysisReportable : IReportable<ReportStandardizedAnalysisTable>
	{
	}
}
