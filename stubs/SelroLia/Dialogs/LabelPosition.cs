// Stand-in for the SelroLia CAD host API (not the real host): place of a control's label.

namespace SelroLia.Dialogs
{
    public enum LabelPosition
    {
        Left,
        LeftTop,
        Top,
        TopInline,
        Right,
    }
}
