/*
 * A modal dialog that holds seven result tabs, starting with load and ending with temperature. It
 * refreshes them together. Each tab is appended to the dialog under the name it reports and is
 * also kept in a list. UpdateData walks that list so every tab fills itself from the same handler.
 */
using System.Collections.Generic;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Worm
{
    internal class WormStrengthResultModalDialog : ModalDialog
    {
        internal WormStrengthResultModalDialog() : base(Resources.IDS_WormGearing_StrengthIso_Result_Name)
        {
            // The tab order on screen follows the order of these calls, because AddTab appends
            // each tab.
            AddTab(new ResultLoadTab());
            AddTab(new ResultEfficiencyTab());
            AddTab(new ResultWearLoadCapacityTab());
            AddTab(new ResultPittingResistanceTab());
            AddTab(new ResultDeflectionTab());
            AddTab(new ResultToothRootStrengthTab());
            AddTab(new ResultTemperatureTab());
        }

        internal void UpdateData(WormDialogHandler handler)
        {
            // The list keeps insertion order, so tabs are updated in the same order they were
            // added.
            foreach (var tab in _tabs)
            {
                tab.UpdateData(handler);
            }
        }

        protected void AddTab(WormStrengthResultTabBase tab)
        {
            // The tab is appended to the dialog first and then recorded. A tab added only through
            // AppendTab would never be refreshed by UpdateData.
            this.AppendTab(tab, tab.GetName());
            _tabs.Add(tab);
        }

        /// <summary>
        /// This field initializer runs before the constructor body, so the list already exists when
        /// the constructor calls AddTab.
        /// </summary>
        readonly List<WormStrengthResultTabBase> _tabs = new List<WormStrengthResultTabBase>();
    }
}
