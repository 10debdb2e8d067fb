// Stand-in for the SelroLia CAD host API (not the real host): state of a check box (a control's lock: Unchecked = the user's value, Checked = the value set automatically).

namespace SelroLia.Dialogs
{
    public enum CheckState
    {
        Unchecked,
        UnChecked = Unchecked,
        Off = Unchecked,
        Checked,
        On = Checked,
    }
}
