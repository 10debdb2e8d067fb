namespace SelroLia.Gears.Plugin
{
	/// <summary>
	/// Версия формата сохранённого прокси-объекта передачи (по ней старые данные приводятся к последней версии).
	/// </summary>
	internal enum GearProxyVersion
	{
		/// <summary>
		/// The numbers identify saved formats, so existing members must never be renumbered.
		/// </summary>
		V5 = 5,
		V6 = 6
	}
}
