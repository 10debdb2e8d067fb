/*
 * Holds the worm and wheel fragment file paths; either may be null.
 */
namespace SelroLia.Gears.Plugin.Worm
{
    class WormPrototypePath
    {
        public PrototypePath Worm { get; set; }

        public PrototypePath Gear { get; set; }
    }
}
