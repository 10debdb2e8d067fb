// Stand-in for the SelroLia CAD host API (not the real host): buttons in the header of the properties window.

namespace SelroLia.Command
{
    public enum PropertiesWindowHeaderButton
    {
        Ok,
        OK = Ok,
        Cancel,
        ExecuteMain,
        ExecuteCurrent,
        Preview,
        Redraw,
        Previous,
        Next,
        Default,
        F2,
        F3,
        F4,
        F12,
    }
}
