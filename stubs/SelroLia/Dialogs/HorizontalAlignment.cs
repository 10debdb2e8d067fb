// Stand-in for the SelroLia CAD host API (not the real host): horizontal alignment of a control.

namespace SelroLia.Dialogs
{
    public enum HorizontalAlignment
    {
        Left,
        Center,
        Right,
        Stretch,
    }
}
