/*
 * Combinable error bit flags. Ok is its own bit, 0x0001, not zero, so a value of 0 carries no
 * flag.
 */
using System;

namespace SelroLia.Gears.Plugin.Worm
{
	[Flags]
	public enum WormErrorCode
	{
		Ok =						0x0001,
		General =					0x0002,
		LoftError =					0x0004,
		ChamferAndRg2AndDe2 =		0x0008,
		SectionNumber =				0x0010,
		CalculationChamfer =		0x0020,
		SectionLine =				0x0040,
	}
}
