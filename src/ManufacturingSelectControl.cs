/*
 * Provides a selector for how the blank is made, offering forging, rolling and casting. Casting is
 * preselected.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    internal class ManufacturingSelectControl : EnumSelectControl<TypeBlankManufacturing>
    {
        public ManufacturingSelectControl()
        {
            Label = Resources.IDS_BlankManufacturingType;
            
            this.AddItem(TypeBlankManufacturing.forging, Resources.IDS_ForgingManufacturingType);
            this.AddItem(TypeBlankManufacturing.rolling, Resources.IDS_RollingManufacturingType);
            this.AddItem(TypeBlankManufacturing.casting, Resources.IDS_CastingManufacturingType);

            // The default applies until LoadData sets the stored value.
            SelectedEnum = TypeBlankManufacturing.casting;
        }
    }
}
