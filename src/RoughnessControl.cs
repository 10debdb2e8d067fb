/*
 * Provides two roughness pickers over the loader's standard roughness values. One is a
 * list-or-custom group with a units label; the other is a plain select control that loads and
 * reads a single value.
 */
using System;
using System.Globalization;
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin
{
	class RoughnessListGroup : CustomListParameterGroup
	{
		public RoughnessListGroup(IControlsData controlsData, string name) : base(controlsData, name, StandardValuesLoader.Instance.Roughness)
		{
			// Drops the base layout and re-adds the same controls with a units text before the
			// toggle; their event handlers stay attached.
			this.Children.Clear();
			this.Add(SelectControl);
			this.Add(EditBox);
			this.Add(new StaticTextControl { Text = Properties.Resources.IDS_OperationalIsoAnalysis_RoughnessUnits });
			this.Add(CheckBox);

			// List changes here also refresh availability, in addition to the base input-changed
			// notification.
			SelectControl.SelectedItemChanged += delegate (object sender, SelectControlItemChangedEventArgs args)
			{
				controlsData.UpdateAvailability();
			};
		}
	}

	class RoughnessSelectControl : SelectControl
	{
		public RoughnessSelectControl(StandardValuesLoader loader)
		{
			foreach (double roughness in loader.Roughness)
			{
				SelectControlItem item = new SelectControlItem { Text = Utils.ToString(roughness) };
				Items.Add(item);
				if (Utils.DoublesAreEqual(roughness, loader.DefaultRoughness))
				{
					SelectedItem = item;
				}
			}
			if (SelectedIndex < 0 && Items.Count > 0)
			{
				SelectedIndex = 0;
			}
		}

		internal void LoadData(double roughness)
		{
			// Uses the same Utils.ToString as the constructor so the texts match; a value with no
			// match selects the first item, all without events.
			var roughStr = Utils.ToString(roughness);
			using (this.SuppressEvents())
			{
				foreach (SelectControlItem item in Items)
				{
					if (item.Text.Equals(roughStr))
					{
						this.SelectedItem = item;
						return;
					}
				}

				if (this.Items.Count > 0)
				{
					this.SelectedIndex = 0;
				}
			}
		}

		internal double GetRoughness()
		{
			if (double.TryParse(this.SelectedItem?.Text ?? "", NumberStyles.Any, CultureInfo.InvariantCulture, out double value))
			{
				return value;
			}
			return 0.0;
		}
	}
}
