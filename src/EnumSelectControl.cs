/*
 * Base for combos whose entries map one-to-one onto values of an enum. A dictionary links each
 * enum value to its item, so SelectedEnum reads and writes the selection by value, and entries can
 * be disabled while moving the selection off them.
 */
using System.Collections.Generic;
using System.Linq;
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin
{
	internal class EnumSelectControl<T>: SelectControl
		where T : System.Enum
	{
		protected readonly Dictionary<T, SelectControlItem> enumPairs;

		public T SelectedEnum
		{
			get
			{
				// Finds the key whose item is the current selection. With no match it returns
				// default(T), the enum's zero value.
				return
					enumPairs
					.Where(pair => pair.Value == SelectedItem)
					.Select(pair => pair.Key)
					.FirstOrDefault();
			}
			set
			{
				SelectedItem = enumPairs[value];
			}
		}

		public EnumSelectControl()
		{
			enumPairs = new Dictionary<T, SelectControlItem>();
		}

		public EnumSelectControl(System.Func<T, string> nameOfEnum)
		{
			enumPairs = new Dictionary<T, SelectControlItem>();
			// Distinct drops aliased enum members that share a value, which would otherwise make
			// Dictionary.Add throw.
			foreach (T v in System.Enum.GetValues(typeof(T)).Cast<T>().Distinct())
			{
				AddItem(v, nameOfEnum(v));
			}
		}

		/// <summary>
		/// Загрузить сохранённое значение без событий изменения.
		/// </summary>
		internal virtual void Load(T selectedValue)
		{
			// Events are suppressed so restoring a saved choice does not count as user input.
			using (SuppressEvents())
			{
				SelectedEnum = selectedValue;
			}
		}

		/// <summary>
		/// Each enum value can be added once, since Dictionary.Add throws on a repeat. The first
		/// item added becomes the selection.
		/// </summary>
		public void AddItem(T enumItem, string label)
		{
			var item = new SelectControlItem { Text = label, };
			Items.Add(item);
			enumPairs.Add(enumItem, item);
			if (SelectedIndex == -1)
			{
				SelectedItem = item;
			}
		}

		public void SetEnumItemEnabled(T enumItem, bool enabled)
		{
			using (SuppressEvents())
			{
				enumPairs[enumItem].IsEnabled = enabled;
				// When the disabled entry is the selected one, the selection moves to the first
				// other enabled entry the dictionary yields. First throws if there is none.
				if (!enabled && SelectedEnum.Equals(enumItem))
				{
					// switch to the first enabled element.
					// there shouldn't ever be the case that there is no enabled item left!
					var firstEnabled =
						enumPairs
						.First(item => !item.Key.Equals(enumItem) && item.Value.IsEnabled)
						.Key;
					SelectedEnum = firstEnabled;
				}
			}
		}


		public void AddIconItem(T enumItem, string iconName, string hint)
		{
			var item = new SelectControlItem { Icon = Utils.LoadIcon(iconName), Text = hint, };
			Items.Add(item);
			enumPairs.Add(enumItem, item);
			if (SelectedIndex == -1)
			{
				SelectedItem = item;
			}
		}

		public void SetupIconOnlyMode()
		{
			Mode = SelroLia.Dialogs.SelectControlMode.ToolBar;
			AllowComboBoxMode = false;
			AllowListBoxMode = false;
			AllowRadioButtonMode = false;
		}
	}
}
