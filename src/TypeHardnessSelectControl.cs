/*
 * Provides a hardness-unit selector whose item texts come from each enum value's description. HB
 * is preselected.
 */
using SelroLia.Dialogs;


namespace SelroLia.Gears.Plugin
{
    internal class TypeHardnessSelectControl : EnumSelectControl<TypeHardnessUnit>
    {
        public TypeHardnessSelectControl() : base(val => val.GetDescription())
        {
            SelectedEnum = TypeHardnessUnit.HB;
        }
    }
}
