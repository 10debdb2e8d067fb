/*
 * A drop-down over the values of WormShearEnduranceLimitTypeByIso14521 that shows each value's
 * GetDescription text. The tooth-root coefficient tab uses it.
 */
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Worm
{
    internal class WormShearEnduranceLimitTypeSelect : EnumSelectControl<WormShearEnduranceLimitTypeByIso14521>
    {
        public WormShearEnduranceLimitTypeSelect() : base(x => x.GetDescription())
        {
            Label = Resources.IDS_WormGearing_StrengthIso_CoeffToothRootStrength_ShearEnduranceLimitType_Name;
        }
    }
}
