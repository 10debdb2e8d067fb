namespace SelroLia.Gears.Plugin.Worm
{
	/// <summary>Выбранная модель по передаточному числу.</summary>
	public enum WormRatioToothSelectedModel
	{
		/// <summary>
		/// Worm is 0 and so the default selection.
		/// </summary>
		Worm,

		Wheel
	}
}
