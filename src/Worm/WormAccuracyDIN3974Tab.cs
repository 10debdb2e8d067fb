/*
 * Groups DIN 3974 tolerance values into one tab that holds nested worm and wheel tabs. The
 * constructor labels each child with its own GetName and adds it to a TabControl inside this tab's
 * Parent. UpdateData only forwards the handler to both children, worm first.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Gears.Plugin.Worm;

namespace SelroLia.Gears.Plugin.Worm
{
    internal class WormAccuracyDIN3974Tab : WormAccuracyTabBase
    {
        private WormAccuracyDIN3974TabWormTab WormTab { get; }
        private WormAccuracyDIN3974TabWheelTab WheelTab { get; }

        internal WormAccuracyDIN3974Tab(DialogEvents dialogEvents) : base(dialogEvents)
        {
            var tabControl = new TabControl();
            Parent.Add(tabControl);

            WormTab = new WormAccuracyDIN3974TabWormTab(dialogEvents);
            WormTab.Parent.Label = WormTab.GetName();
            tabControl.Tabs.Add(new Tab
            {
                Control = WormTab.Parent,
            });

            WheelTab = new WormAccuracyDIN3974TabWheelTab(dialogEvents);
            WheelTab.Parent.Label = WheelTab.GetName();
            tabControl.Tabs.Add(new Tab
            {
                Control = WheelTab.Parent
            });
        }

        /// <summary>
        /// There is no null check here; each child returns early by itself when the computed DIN
        /// data is null.
        /// </summary>
        public override void UpdateData(WormDialogHandler handler)
        {
            WormTab.UpdateData(handler);
            WheelTab.UpdateData(handler);
        }

        public override string GetName() => Resources.IDS_WormGearing_Accuracy_DinResults_3974Tab;

    }
}
