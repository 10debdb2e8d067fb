namespace SelroLia.Gears.Plugin.Bevel
{
	/// <summary>Способ задания исходного контура.</summary>
	public enum ModuleDiameterType
	{
		/// <summary>Нормальный тореоый модуль.</summary>
		Module = 0,
		/// <summary>Средний будущий диаметр (для lm)</summary>
		Diameter = 1,
		/// <summary>Длину образующей конуса (для Re).</summary>
		ConeDistance = 2,
	}
}
