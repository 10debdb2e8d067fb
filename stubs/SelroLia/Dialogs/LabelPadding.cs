// Stand-in for the SelroLia CAD host API (not the real host): padding of a control's label.

namespace SelroLia.Dialogs
{
    public enum LabelPadding
    {
        Default,
        NoPadding,
        Middle,
        Outer,
        TwoPoints,
    }
}
