/*
 * Holds one worm positioning flag, on by default, which Assign copies between instances.
 */
namespace SelroLia.Gears.Plugin.Worm
{
    public class PositioningInput
    {
        public bool CenterGearTeethByToothCavity { get; set; } = true;

        internal void Assign(PositioningInput other)
        {
            CenterGearTeethByToothCavity = other.CenterGearTeethByToothCavity;
        }
    }
}
