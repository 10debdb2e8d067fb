// Stand-in for the SelroLia CAD host API (not the real host): proxy object.

namespace SelroLia.Model.Model3D
{
    public class ProxyObject : Object3D
    {
        public class PropertyChange
        {
        }

        public enum UndoActionType
        {
            Undo,
            Redo
        }
    }
}
