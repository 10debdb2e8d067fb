namespace SelroLia.Gears.Plugin
{
	/// <summary>
	/// Класс кэширования результатов расчета положения касательных плоскостей при анализе контакта.
	/// </summary>
	internal class GeometricAnalysisResultsCache
	{
		public double AngleAlfaDPinion;
		public double AngleAlfaDGear;

		private GeometricAnalysisResultsCache()
		{
		}

		/// <summary>
		/// Single shared instance. The fields are public and mutable, so every user sees the same
		/// values.
		/// </summary>
		public static GeometricAnalysisResultsCache Instance { get; } = new GeometricAnalysisResultsCache();
	}
}
