namespace SelroLia.Gears.Plugin.Worm
{
	/// <summary>Стандарт расчета точности.</summary>
	public enum AccuracyStandard
	{
		/// <summary>
		/// Gost367571 is 0 and so the default standard.
		/// </summary>
		Gost367571,
		Din3974And3967
	}
}
