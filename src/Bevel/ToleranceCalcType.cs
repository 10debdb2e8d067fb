namespace SelroLia.Gears.Plugin.Bevel
{
	/// <summary>
	/// Табулированное значение типа диапазона.
	/// </summary>
	public enum ToleranceCalcType
	{
		/// <summary>
		/// Номинальные.
		/// </summary>
		Nominal = 0,

		/// <summary>
		/// Верхние.
		/// </summary>
		Upper = 1,

		/// <summary>
		/// Средние.
		/// </summary>
		Middle = 2,

		/// <summary>
		/// Нижние.
		/// </summary>
		Lower = 3
	}
}
