namespace SelroLia.Gears.Plugin
{
	/// <summary>
	/// Базовая сетка результатов стандартизованного анализа (ГОСТ, DIN ISO, численный расчет).
	/// </summary>
	internal abstract class StandardAnalysisGridControl : AnalysisGridControl
	{
		/// <summary>
		/// Таблица, заполняющая сетку результатами расчета.
		/// </summary>
		public abstract StandardAnalysisTable GetTable();
	}
}
