namespace SelroLia.Gears.Plugin.Bevel
{
	/// <summary>Стандарт для выполнения расчётов.</summary>
	public enum CalcStandard
	{
		/// <summary>
		/// No explicit values, so ISO23509 is 0 and the default.
		/// </summary>
		ISO23509,
		Gost19624_74_19326_73,
		Din3971
	}

	/// <summary>Стандарт для выполнения расчётов по прочности.</summary>
	public enum StrengthStandard
	{
		ISO10300
	}
}
