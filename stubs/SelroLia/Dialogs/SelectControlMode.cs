// Stand-in for the SelroLia CAD host API (not the real host): look of a select control.

namespace SelroLia.Dialogs
{
    public enum SelectControlMode
    {
        Select,
        Combo,
        ComboBox,
        Dropdown,
        Editable,
        Text,
        Icons,
        IconOnly,
        RadioButtons,
        SwitchButtons,
        Toggle,
        ToolBar,
    }
}
