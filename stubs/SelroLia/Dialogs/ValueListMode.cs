// Stand-in for the SelroLia CAD host API (not the real host): how the value list of a numeric input shows its items.

namespace SelroLia.Dialogs
{
    public enum ValueListMode
    {
        HintWithoutStatus,
    }
}
