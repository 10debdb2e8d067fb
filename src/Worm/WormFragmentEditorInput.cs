/*
 * Read-only bundle handed to each fragment editor: the fragment file path, the computed gear data
 * and the user input.
 */
namespace SelroLia.Gears.Plugin.Worm
{
    class WormFragmentEditorInput
    {
        public PrototypePath Path { get; }
        public WormGearData GearData { get; }
        public WormGearInput GearInput { get; }

        public WormFragmentEditorInput(PrototypePath path, WormGearData gearData, WormGearInput gearInput)
        {
            Path = path;
            GearData = gearData;
            GearInput = gearInput;
        }
    }
}
