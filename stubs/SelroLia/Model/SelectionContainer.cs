// Stand-in for the SelroLia CAD host API (not the real host): the selection of a document.

using System.Collections.Generic;

namespace SelroLia.Model
{
    /// <summary>
    /// Выделенные объекты документа.
    /// </summary>
    public class SelectionContainer
    {
        private readonly List<ModelObject> _objects = new List<ModelObject>();

        public void Select(ModelObject obj)
        {
            if (obj != null && !_objects.Contains(obj))
                _objects.Add(obj);
        }

        public void Deselect(ModelObject obj) => _objects.Remove(obj);

        public void DeselectAll() => _objects.Clear();
    }
}
