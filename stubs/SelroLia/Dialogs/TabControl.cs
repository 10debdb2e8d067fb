// Stand-in for the SelroLia CAD host API (not the real host): tabs, one shown at a time.

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// Вкладки.
    /// </summary>
    public class TabControl : BaseControl
    {
        public TabControl()
        {
            Tabs = new TabCollection(this);
        }

        public IList<Tab> Tabs { get; }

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
