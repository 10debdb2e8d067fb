// Stand-in for the SelroLia CAD host API (not the real host): layout direction of a group's children.

namespace SelroLia.Dialogs
{
    public enum GroupControlOrientation
    {
        Vertical,
        Horizontal,
    }
}
