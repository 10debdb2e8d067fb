// Stand-in for the SelroLia CAD host API (not the real host): how a control's lock box is shown.

namespace SelroLia.Dialogs
{
    public enum ToolVisibility
    {
        Visible,
        Hidden,
        VisibleAndEnabled,
        OnlyMenu,
        ReadOnly,
        Read,
        Enabled,
        Disabled,
        Show,
        NotVisible,
        Invisible,
        Hide,
        Auto,
        All,
        Always,
        Both,
        Common,
        Default,
        Gadget,
        Grayed,
        HideForGear,
        InMacro,
        None,
        Nothing,
        Optional,
    }
}
