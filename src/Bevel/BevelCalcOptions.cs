using System;

namespace SelroLia.Gears.Plugin.Bevel
{
	/// <summary>
	/// Flags combine with |. For example, ForceGostGeometricalAnalysis | ForceGostAccuracyAnalysis
	/// is 0x0022. None is zero, so HasFlag(None) is true for every value; test for None with ==
	/// instead.
	/// </summary>
	[Flags]
	enum BevelCalcOptions
	{
		/// <summary>
		/// Расчет только промежуточных величин.
		/// </summary>
		None =		0x0000,
		/// <summary>
		/// Обеспечить не зависящий от состояния прецедента
		/// промежуточный расчет геометрии по ГОСТу.
		/// </summary>
		ForceGostGeometricalAnalysis =	0x0002,
		/// <summary>
		/// Обеспечить не зависящий от состояния прецедента
		/// промежуточный расчет геометрии по ISO.
		/// </summary>
		ForceIsoGeometricalAnalysis =	0x0004,
		/// <summary>
		/// Обеспечить не зависящий от состояния прецедента
		/// промежуточный расчет геометрии по DIN.
		/// </summary>
		ForceDinGeometricalAnalysis =	0x0008,
		/// <summary>
		/// Обеспечить не зависящий от состояния прецедента
		/// промежуточный расчет прочности по ISO.
		/// </summary>
		ForceIsoStrengthAnalysis =		0x0010,
		/// <summary>
		/// Обеспечить не зависящий от состояния прецедента
		/// промежуточный расчет точности по ГОСТу.
		/// </summary>
		ForceGostAccuracyAnalysis =		0x0020,
		/// <summary>
		/// Обеспечить не зависящий от состояния прецедента
		/// промежуточный расчет точности по DIN.
		/// </summary>
		ForceDinAccuracyAnalysis =		0x0040,
		/// <summary>
		/// Обеспечить не зависящий от состояния прецедента
		/// промежуточный расчет точности по ISO.
		/// </summary>
		ForceIsoAccuracyAnalysis =		0x0080
	}
}
