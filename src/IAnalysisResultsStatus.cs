/*
 * Four read-only flags, one for each non-nominal ToleranceRangeType value, telling whether that
 * result set is present.
 */
namespace SelroLia.Gears.Plugin
{
	interface IAnalysisResultsStatus
	{
		bool HasDinIso21771WithAppendix { get; }

		bool HasDinIso21771 { get; }

		bool HasPrecisionGost164381 { get; }

		bool HasPrecisionDin { get; }
	}
}
