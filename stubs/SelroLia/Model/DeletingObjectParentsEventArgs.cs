// Stand-in for the SelroLia CAD host API (not the real host): the question which objects are parents of a deleted object.

using System;
using System.Collections.Generic;

namespace SelroLia.Model
{
    /// <summary>
    /// Аргументы события удаления объекта: приложение добавляет родителей удаляемого объекта.
    /// </summary>
    public class DeletingObjectParentsEventArgs : EventArgs
    {
        private readonly List<ModelObject> _parents = new List<ModelObject>();

        public DeletingObjectParentsEventArgs(Document document, ModelObject obj)
        {
            Object = obj;
        }

        /// <summary>
        /// Удаляемый объект.
        /// </summary>
        public ModelObject Object { get; }

        /// <summary>
        /// Родители, добавленные приложениями.
        /// </summary>
        public IList<ModelObject> AddedParents => _parents.AsReadOnly();

        public void AddParent(ModelObject parent)
        {
            if (parent != null && !_parents.Contains(parent))
                _parents.Add(parent);
        }
    }
}
