
/*
 * Selector over IsoPitsPermissible values, showing each item by its GetDescription text.
 */
namespace SelroLia.Gears.Plugin
{
    internal class IsoPitsPermissibleSelectControl : EnumSelectControl<IsoPitsPermissible>
    {
        public IsoPitsPermissibleSelectControl() : base(item => item.GetDescription()) { }
    }
}
