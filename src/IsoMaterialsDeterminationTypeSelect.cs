/*
 * Select control offering IsoMaterialsDeterminationType values by their descriptions, with a label
 * and hint taken from the ISO cylindrical strength material determination resources.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Mechanism;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    class IsoMaterialsDeterminationTypeSelectControl : EnumSelectControl<IsoMaterialsDeterminationType>
    {
        public IsoMaterialsDeterminationTypeSelectControl()
            : base(val => val.GetDescription())
        {
            Label = Resources.IDS_IsoStrengthCyl_MaterialDetermination_Name;
            HintText = Resources.IDS_IsoStrengthCyl_MaterialDetermination_Hint;
        }
    }
}
