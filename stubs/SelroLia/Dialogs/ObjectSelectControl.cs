// Stand-in for the SelroLia CAD host API (not the real host): a list of model objects the user picks.

using System;
using System.Collections.Generic;
using System.Linq;
using SelroLia.Model;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// Объекты, выбранные пользователем. Методы Perform* — действия пользователя; каждый вызывает <see cref="StateUpdated"/>.
    /// </summary>
    public class ObjectSelectControl : BaseControl
    {
        public IList<ObjectSelectControlItem> Objects { get; } = new List<ObjectSelectControlItem>();

        /// <summary>Строки <see cref="Objects"/>, выделенные пользователем.</summary>
        public IList<int> SelectedRows { get; } = new List<int>();

        public event EventHandler<ObjectSelectControlStateUpdateEventArgs> StateUpdated;

        /// <summary>Действие системы: пользователь начинает выбор объектов для элемента.</summary>
        public void PerformBeginEdit()
        {
            if (IsEnabled)
                Raise(StateUpdated, new ObjectSelectControlStateUpdateEventArgs(true, null));
        }

        /// <summary>Действие системы: пользователь выбирает объект в элемент.</summary>
        public void PerformAddObject(ModelObject modelObject)
        {
            Objects.Add(modelObject);
            Raise(StateUpdated, new ObjectSelectControlStateUpdateEventArgs(false, null));
        }

        /// <summary>Действие системы: пользователь удаляет объекты из элемента.</summary>
        public void PerformRemoveObjects()
        {
            var removed = Objects.ToList();
            Objects.Clear();
            SelectedRows.Clear();
            Raise(StateUpdated, new ObjectSelectControlStateUpdateEventArgs(false, removed));
        }
    }
}
