/*
 * Provides a modal dialog that holds accuracy tabs. It shows each tab's group under the tab's name
 * and refreshes all tabs from one handler, in the order they were added.
 */
using System.Collections.Generic;
using SelroLia.Dialogs;
using Dialogs = SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin.Worm
{
	internal class WormModalDialogBase : ModalDialog
	{
		/// <summary>
		/// Passed to every tab so that all their control changes report to one place.
		/// </summary>
		internal DialogEvents DialogEvents { get; } = new DialogEvents();

		private readonly List<WormAccuracyTabBase> _tabs = new List<WormAccuracyTabBase>();

		protected WormModalDialogBase(string title)
			: base(title)
		{
		}

		internal void UpdateData(WormDialogHandler handler)
		{
			foreach (var tab in _tabs)
			{
				tab.UpdateData(handler);
			}
		}

		protected void AddTab(WormAccuracyTabBase tab)
		{
			this.AppendTab(tab.Parent, tab.GetName());
			_tabs.Add(tab);
		}
	}
}
