namespace SelroLia.Gears.Plugin.Bevel
{
	/// <summary>
	/// Тип коэффициента для радиусов закругления зубьев б порных контуров по переходной кривой.
	/// , а также для радиусов закругления по вершине и впадине зубьев
	/// </summary>
	public enum FilletRadiusCoefficientType
	{
		/// <summary>
		/// Автоматический расчет.
		/// </summary>
		Auto = 0,
		/// <summary>
		/// Задается вручную.
		/// </summary>
		Manual = 1,
		/// <summary>
		/// Заднается по ГОСТ
		/// </summary>
		Gost = 2
	}
}
