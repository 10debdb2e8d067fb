// Stand-in for the SelroLia CAD host API (not the real host): a choice of one item from a list.

using System;
using System.Collections.Generic;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// Список с одним выбранным элементом. Выбор элемента (через <see cref="SelectedItem"/> или <see cref="SelectedIndex"/>)
    /// вызывает <see cref="SelectedItemChanged"/>, как выбор пользователя.
    /// </summary>
    public class SelectControl : BaseControl
    {
        private SelectControlItem selectedItem;

        public SelectControl()
        {
            Items = new List<SelectControlItem>();
        }

        public IList<SelectControlItem> Items { get; }

        public SelectControlMode Mode { get; set; }

        public bool AllowComboBoxMode { get; set; }

        public bool AllowListBoxMode { get; set; }

        public bool AllowRadioButtonMode { get; set; }

        public bool AllowToolBarMode { get; set; }

        /// <summary>Выбранный элемент; null, если выбора нет. Элемент не из <see cref="Items"/> выбрать нельзя: выбор снимается.</summary>
        public SelectControlItem SelectedItem
        {
            get => selectedItem != null && Items.Contains(selectedItem) ? selectedItem : null;
            set
            {
                if (value != null && !Items.Contains(value))
                    value = null;
                if (ReferenceEquals(SelectedItem, value))
                    return;
                selectedItem = value;
                Raise(SelectedItemChanged, new SelectControlItemChangedEventArgs(value));
            }
        }

        /// <summary>Индекс выбранного элемента в <see cref="Items"/>; -1, если выбора нет.</summary>
        public int SelectedIndex
        {
            get => SelectedItem == null ? -1 : Items.IndexOf(SelectedItem);
            set => SelectedItem = value >= 0 && value < Items.Count ? Items[value] : null;
        }

        public event EventHandler<SelectControlItemChangedEventArgs> SelectedItemChanged;
    }
}
