// Stand-in for the SelroLia CAD host API (not the real host): a list of model objects the user picks.

using System;
using System.Collections.Generic;
using System.Linq;
using SelroLia.Model;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// Objects picked by the user. The Perform* methods are the user's acts: each raises <see cref="StateUpdated"/>.
    /// </summary>
    public class ObjectSelectControl : BaseControl
    {
        public IList<ObjectSelectControlItem> Objects { get; } = new List<ObjectSelectControlItem>();

        /// <summary>Rows of <see cref="Objects"/> the user highlighted.</summary>
        public IList<int> SelectedRows { get; } = new List<int>();

        public event EventHandler<ObjectSelectControlStateUpdateEventArgs> StateUpdated;

        /// <summary>The host's act: a user starts picking objects for the control.</summary>
        public void PerformBeginEdit()
        {
            if (IsEnabled)
                Raise(StateUpdated, new ObjectSelectControlStateUpdateEventArgs(true, null));
        }

        /// <summary>The host's act: a user picks an object into the control.</summary>
        public void PerformAddObject(ModelObject modelObject)
        {
            Objects.Add(modelObject);
            Raise(StateUpdated, new ObjectSelectControlStateUpdateEventArgs(false, null));
        }

        /// <summary>The host's act: a user removes the objects of the control.</summary>
        public void PerformRemoveObjects()
        {
            var removed = Objects.ToList();
            Objects.Clear();
            SelectedRows.Clear();
            Raise(StateUpdated, new ObjectSelectControlStateUpdateEventArgs(false, removed));
        }
    }
}
