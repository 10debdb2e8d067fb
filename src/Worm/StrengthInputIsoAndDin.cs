/*
 * Collects the inputs of the worm strength calculation: the method choice plus the material,
 * lubrication, loading, other and coefficient sections. LoadIntermediate refreshes only the Other
 * and Coeff sections from computed data. Assign copies Method and forwards to each section's own
 * Assign, and those copy only the selections each section lists.
 */
using SelroLia.Model;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin.Worm
{
    public class StrengthInputIsoAndDin
    {
        public WormIso14521Method Method { get; set; }
        public StrengthInputMaterial Material { get; set; } = new StrengthInputMaterial();
        public StrengthInputLubrication Lubrication { get; set; } = new StrengthInputLubrication();
        public StrengthInputLoading Loading { get; set; } = new StrengthInputLoading();
        public StrengthInputOther Other { get; set; } = new StrengthInputOther();
        public StrengthInputCoeff Coeff { get; set; } = new StrengthInputCoeff();

        /// <summary>
        /// Material, Lubrication and Loading define no LoadIntermediate, so only these two sections
        /// pull computed values.
        /// </summary>
        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            Other.LoadIntermediate(computedWormData);
            Coeff.LoadIntermediate(computedWormData);
        }

        internal void Assign(StrengthInputIsoAndDin other)
        {
            Method = other.Method;
            Material.Assign(other.Material);
            Lubrication.Assign(other.Lubrication);
            Loading.Assign(other.Loading);
            Other.Assign(other.Other);
            Coeff.Assign(other.Coeff);
        }
    }
}
