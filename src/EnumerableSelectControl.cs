/*
 * A select control that holds integers as item text, exposes the selection as a nullable int and
 * selects the first item when the list is not empty.
 */
namespace SelroLia.Gears.Plugin
{
	using System.Collections.Generic;
	using System.Linq;

	using SelroLia;
	using SelroLia.Dialogs;

	class EnumerableSelectControl : SelectControl
	{
		public int? Current
		{
			get
			{
				return SelectedItem == null ? null : int.Parse(SelectedItem.Text);
			}

			set
			{
				var current = value.ToString();
				// Matches by text, so a null value or a number that is not in the list leaves no
				// item selected.
				SelectedItem = Items.Where(i => i.Text == current).FirstOrDefault();
			}
		}

		private EnumerableSelectControl(IEnumerable<string> items)
		{
			foreach (var i in items)
				Items.Add(new SelectControlItem { Text = i });

			if (items.Any())
				SelectedItem = Items.First();
		}

		public EnumerableSelectControl(IEnumerable<int> items) : this(items.Select(i => i.ToString()))
		{
		}
	}
}
