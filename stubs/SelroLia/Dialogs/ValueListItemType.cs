// Stand-in for the SelroLia CAD host API (not the real host): kind of an item of a numeric input's value list.

namespace SelroLia.Dialogs
{
    public enum ValueListItemType
    {
        Value,
        Separator,
    }
}
