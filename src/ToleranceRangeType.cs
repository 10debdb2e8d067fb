/*
 * Tolerance range choices, a nominal range plus four standard-based sets, with explicit values 0
 * to 4.
 */
namespace SelroLia.Gears.Plugin
{
	public enum ToleranceRangeType
	{
		Nominal = 0,
		DinIso21771WithAppendix = 1,
		DinIso21771 = 2,
		PrecisionGost164381 = 3,
		PrecisionDin = 4,
	}
}
