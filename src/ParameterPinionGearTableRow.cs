namespace SelroLia.Gears.Plugin
{
	// Строка таблицы с 4я колонками
	internal class ParameterPinionGearTableRow
	{
		/// <summary>
		/// These stay null in the header row.
		/// </summary>
		public string Name { get; set; } // Имя параметра

		public string Symbol { get; set; } // Обозначение

		public string Pinion { get; set; } // Значение для шестерни

		public string Gear { get; set; } // Значение для колеса
	}
}
