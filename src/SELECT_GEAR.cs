/*
 * Backs a picker of three-gear chains. The view model exposes the given chains in reverse order
 * and raises a change notification whenever the selection is set.
 */
using System.Collections.Generic;
using System.Linq;

namespace SelroLia.Gears.Plugin
{
	class ThreeGearChooserVM : BaseVM
	{
		public IEnumerable<ThreePinionChain> Items { get; private set; }
		private ThreePinionChain _selectedItem;
		public ThreePinionChain SelectedItem
		{
			get
			{
				return _selectedItem;
			}
			set
			{
				_selectedItem = value;
				// Notifies on every assignment, even when the same item is set again.
				RaiseChanged("SelectedItem");
			}
		}
		public ThreeGearChooserVM(IEnumerable<ThreePinionChain> items)
		{
			// LINQ Reverse is deferred, so the source is read only when Items is first enumerated,
			// and it throws at once if items is null.
			Items = items.Reverse();
		}
	}
}
