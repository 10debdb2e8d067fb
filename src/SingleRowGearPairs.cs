/*
 * Holds the sun, crown and extra satellite pairs that FillGearPairs configures.
 */
using System.Collections.Generic;


namespace SelroLia.Gears.Plugin
{
	internal class SingleRowGearPairs
	{
		public GearPair Sun { get; set; } = new GearPair();
		public GearPair Crown { get; set; } = new GearPair();
		public List<GearPair> Satellites { get; set; } = new List<GearPair>();
	}
}
