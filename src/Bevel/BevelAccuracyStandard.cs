namespace SelroLia.Gears.Plugin.Bevel
{
	/// <summary>Стандарт расчёта точности конической передачи.</summary>
	public enum BevelAccuracyStandard
	{
		/// <summary>ГОСТ 1758-81</summary>
		Gost1758,

		/// <summary>ISO 17485</summary>
		Iso17485,

		/// <summary>DIN 3965</summary>
		Din3965
	}
}
