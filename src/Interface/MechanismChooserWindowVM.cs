/*
 * View model for picking one single-row planetary gear from a list; changing the selection raises
 * a change notification for SelectedItem.
 */
using System.Collections.Generic;
using System.Linq;

namespace SelroLia.Gears.Plugin.Interface
{
    internal class MechanismChooserWindowVM : BaseVM
    {
        public IEnumerable<SingleRowPlanetaryGear> Items { get; private set; }

        private SingleRowPlanetaryGear _selectedItem;
        public SingleRowPlanetaryGear SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                _selectedItem = value;
                RaiseChanged(nameof(SelectedItem));
            }
        }

        public MechanismChooserWindowVM(IEnumerable<SingleRowPlanetaryGear> items)
        {
            // Reverse is deferred, so the source is read again, in reverse order, each time Items
            // is enumerated.
            Items = items.Reverse();
        }
    }
}
