// Stand-in for the SelroLia CAD host API (not the real host): the state of an object select control changed.

using System.Collections.Generic;

namespace SelroLia.Dialogs
{
    public class ObjectSelectControlStateUpdateEventArgs : BaseEventArgs
    {
        public ObjectSelectControlStateUpdateEventArgs(bool hasNewEditBegun, IList<ObjectSelectControlItem> removedObjects)
        {
            HasNewEditBegun = hasNewEditBegun;
            RemovedObjects = removedObjects ?? new List<ObjectSelectControlItem>();
        }

        /// <summary>Пользователь начал выбор объектов для элемента.</summary>
        public bool HasNewEditBegun { get; }

        public bool HasRemovedObjects => RemovedObjects.Count > 0;

        public IList<ObjectSelectControlItem> RemovedObjects { get; }
    }
}
