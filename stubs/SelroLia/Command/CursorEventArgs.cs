// Stand-in for the SelroLia CAD host API (not the real host): a key sent to a command while its cursor picks objects.

using SelroLia.Model;

namespace SelroLia.Command
{
    public class CursorEventArgs : KeyEventArgs
    {
        public CursorEventArgs(KeyCode code, ModelObject selectedObject) : base(code, selectedObject)
        {
        }
    }
}
