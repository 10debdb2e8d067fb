// Stand-in for the SelroLia CAD host API (not the real host): enumeration.

namespace SelroLia.Model
{
    public enum UndoActionType
    {
        Undo,
        Redo
    }
}
