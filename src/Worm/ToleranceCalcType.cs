namespace SelroLia.Gears.Plugin.Worm
{
	/// <summary>
	/// Same names and values as Bevel.ToleranceCalcType, yet a separate type; convert by cast.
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
