
/*
 * Holds the chosen worm strength standard and an ISO/DIN input block. Assign copies both, and
 * LoadIntermediate forwards computed data to the ISO/DIN block only.
 */
namespace SelroLia.Gears.Plugin.Worm
{
    public class StrengthInput
    {
        public WormStrengthStandard Standard { get; set; }

        public StrengthInputIsoAndDin IsoAndDin { get; set; } = new StrengthInputIsoAndDin();

        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            IsoAndDin.LoadIntermediate(computedWormData);
        }

        internal void Assign(StrengthInput other)
        {
            Standard = other.Standard;
            IsoAndDin.Assign(other.IsoAndDin);
        }
    }
}
