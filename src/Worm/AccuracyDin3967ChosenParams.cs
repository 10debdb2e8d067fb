/*
 * Three pairings of the Asne, Asni and Tsn parameters, each value choosing exactly two of them.
 */
namespace SelroLia.Gears.Plugin.Worm
{
	public enum AccuracyDin3967ChosenParams
	{
		AsneAndAsni,
		AsneAndTsn,
		AsniAndTsn
	}
}
