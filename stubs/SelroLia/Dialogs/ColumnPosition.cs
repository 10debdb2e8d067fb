// Stand-in for the SelroLia CAD host API (not the real host): column of a two-column layout.

namespace SelroLia.Dialogs
{
    public enum ColumnPosition
    {
        First,
        Second,
        BothColumns,
    }
}
