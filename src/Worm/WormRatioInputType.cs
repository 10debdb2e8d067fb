namespace SelroLia.Gears.Plugin.Worm
{
	/// <summary>Режим ввода передаточного отношения.</summary>
	public enum WormRatioInputType
	{
		/// <summary>Через число зубьев колеса.</summary>
		TeethNumber,
		/// <summary>Через передаточное отношение.</summary>
		Ratio,
		/// <summary>Через число зубьев колеса (другое написание).</summary>
		TeethNumbers = TeethNumber,
	}
}
