/*
 * Two enums, each listing three pairings; every value names two parameters joined by And.
 */
namespace SelroLia.Gears.Plugin.Bevel
{
	public enum AccuracyDin3967ChosenParams
	{
		AsneAndAsni,
		AsneAndTsn,
		AsniAndTsn
	}

	public enum BevelAccuracyGostBacklashChosenParams
	{
		EscsAndTsc,
		EsceAndTsce,
		EssxAndTsx
	}
}
