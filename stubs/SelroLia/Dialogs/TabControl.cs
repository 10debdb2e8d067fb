// Stand-in for the SelroLia CAD host API (not the real host): tabs, one shown at a time.

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// Вкладки. Установка <see cref="SelectedTab"/> вызывает <see cref="SelectedTabChanged"/>, как щелчок пользователя по вкладке.
    /// </summary>
    public class TabControl : BaseControl
    {
        private Tab selectedTab;

        public TabControl()
        {
            Tabs = new TabCollection(this);
        }

        public IList<Tab> Tabs { get; }

        /// <summary>Элементы, которые показывают вкладки.</summary>
        public IList<BaseControl> Children => Tabs.Where(t => t.Control != null).Select(t => t.Control).ToList();

        /// <summary>Показанная вкладка (первая, пока не выбрана другая).</summary>
        public Tab SelectedTab
        {
            get => selectedTab != null && Tabs.Contains(selectedTab) ? selectedTab : Tabs.FirstOrDefault();
            set
            {
                if (value != null && !Tabs.Contains(value))
                    return;
                if (ReferenceEquals(SelectedTab, value))
                    return;
                selectedTab = value;
                Raise(SelectedTabChanged, new TabControlSelectedTabChangedEventArgs(value));
            }
        }

        public event EventHandler<TabControlSelectedTabChangedEventArgs> SelectedTabChanged;

        private class TabCollection : Collection<Tab>
        {
            private readonly TabControl owner;

            public TabCollection(TabControl owner)
            {
                this.owner = owner;
            }

            protected override void InsertItem(int index, Tab item)
            {
                if (item?.Control != null)
                    item.Control.Parent = owner;
                base.InsertItem(index, item);
            }
        }
    }
}
