namespace SelroLia.Gears.Plugin
{
	/// <summary>
	/// Версия построения цилиндрической передачи (по ней выбирается способ построения модели и обновление прототипов).
	/// </summary>
	internal enum CylindricalBuildVersion
	{
		/// <summary>
		/// The values are implicit, so V_2018 is 0 and reordering members changes them.
		/// </summary>
		V_2018,
		Version1,
		Version2
	}
}
