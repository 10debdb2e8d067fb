using System;

namespace SelroLia.Gears.Plugin.Worm
{
	/// <summary>
	/// Intermediate is zero, so HasFlag(Intermediate) is always true; compare with == to detect it.
	/// AccuracyGost | AccuracyDin gives 0x000C, which requests both accuracy calculations.
	/// </summary>
	[Flags]
	internal enum WormCalculationOptions
	{
		/// <summary>
		/// Расчет только промежуточных величин.
		/// </summary>
		Intermediate = 0x0000,
		/// <summary>
		/// Обеспечить не зависящий от состояния прецедента
		/// промежуточный расчет возможных параметров и геометрии.
		/// </summary>
		Construction = 0x0002,
		/// <summary>
		/// Обеспечить не зависящий от состояния прецедента
		/// промежуточный расчет точности по ГОСТу.
		/// </summary>
		AccuracyGost = 0x0004,
		/// <summary>
		/// Обеспечить не зависящий от состояния прецедента
		/// промежуточный расчет точности по DIN.
		/// </summary>
		AccuracyDin = 0x0008,
		/// <summary>
		/// Обеспечить не зависящий от состояния прецедента
		/// промежуточный расчет прочности по ISO или DIN.
		/// </summary>
		StrengthIsoDin = 0x0010,
		/// <summary>
		/// Обеспечить не зависящий от состояния прецедента
		/// промежуточный расчет прилегания режущих зубьев.
		/// </summary>
		StandardControll = 0x0020
	}
}
