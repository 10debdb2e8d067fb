/*
 * Shows GOST backlash results as one tab with a jnmin field above nested worm and wheel tabs. Each
 * class creates its numeric controls through AddNumeric in its constructor. Each UpdateData reads
 * three things from the handler: the stored GOST results, the IsSaved flag and the computed GOST
 * accuracy data. It then passes the control, stored value, computed value and flag to the base
 * UpdateData, one control at a time. The outer tab updates its own field and then delegates to
 * both child tabs. The tab header of each child comes from its GetName.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Gears.Plugin.Worm;

namespace SelroLia.Gears.Plugin.Worm
{
    /// <summary>
    /// Owns the jnmin control and a TabControl holding the worm-side and wheel-side backlash tabs.
    /// All three share the same DialogEvents.
    /// </summary>
    internal class WormAccuracyBacklashTab : WormAccuracyTabBase
    {
        private WormAccuracyBacklashWormTab WormTab { get; }
        private WormAccuracyBacklashWheelTab WheelTab { get; }
        internal NumericInputControl Parameter_jnmin { get; }

        internal WormAccuracyBacklashTab(DialogEvents dialogEvents) : base(dialogEvents)
        {
            Parameter_jnmin = AddNumeric(Constants.WormAccuracyParametersGost.Parameter_jnmin);

            var tabControl = new TabControl();
            Parent.Add(tabControl);

            WormTab = new WormAccuracyBacklashWormTab(dialogEvents);
            // Labelling the child's Parent with GetName makes the resource string the visible tab
            // header.
            WormTab.Parent.Label = WormTab.GetName();
            tabControl.Tabs.Add(new Tab
            {
                Control = WormTab.Parent,
            });

            WheelTab = new WormAccuracyBacklashWheelTab(dialogEvents);
            WheelTab.Parent.Label = WheelTab.GetName();
            tabControl.Tabs.Add(new Tab
            {
                Control = WheelTab.Parent
            });
        }

        public override void UpdateData(WormDialogHandler handler)
        {
            var results = handler.Input.AccuracyInput.Gost.Results;
            var isSaved = handler.IsSaved;
            var computedData = handler.ComputedWormData.AccuracyGost;

            // Returning here also skips both child updates. Each child would return early on the
            // same null anyway, since they read the same AccuracyGost object.
            if (computedData == null)
                return;

            UpdateData(Parameter_jnmin, results.Parameter_jnmin, computedData.Backlash.Parameter_jnmin, isSaved);

            // Child tabs are refreshed after the jnmin field. Each child reads the handler again
            // rather than receiving values from here.
            WormTab.UpdateData(handler);
            WheelTab.UpdateData(handler);
        }

        public override string GetName() => Resources.IDS_WormGearing_Accuracy_Gost_Backlash;
    }

    /// <summary>
    /// Worm-side backlash values: three numeric controls filled from the Backlash part of the
    /// computed GOST data.
    /// </summary>
    internal class WormAccuracyBacklashWormTab : WormAccuracyTabBase
    {
        internal NumericInputControl ParameterEss { get; }
        internal NumericInputControl ParameterTs { get; }
        internal NumericInputControl ParameterEsi { get; }

        public WormAccuracyBacklashWormTab(DialogEvents dialogEvents) : base(dialogEvents)
        {
            ParameterEss = AddNumeric(Constants.WormAccuracyParametersGost.ParameterEss);
            ParameterTs = AddNumeric(Constants.WormAccuracyParametersGost.ParameterTs);
            ParameterEsi = AddNumeric(Constants.WormAccuracyParametersGost.ParameterEsi);
        }

        public override void UpdateData(WormDialogHandler handler)
        {
            var results = handler.Input.AccuracyInput.Gost.Results;
            var isSaved = handler.IsSaved;
            var computedData = handler.ComputedWormData.AccuracyGost;

            if (computedData == null)
                return;

            UpdateData(ParameterEss, results.ParameterEss, computedData.Backlash.ParameterEss, isSaved);
            UpdateData(ParameterTs, results.ParameterTs, computedData.Backlash.ParameterTs, isSaved);
            UpdateData(ParameterEsi, results.ParameterEsi, computedData.Backlash.ParameterEsi, isSaved);
            // Runs after the base update. In the unsaved state, Esi is forced disabled whatever
            // the base call set; in the saved state, its enabled state is left to the base call.
            if (!isSaved)
                ParameterEsi.IsEnabled = false;
        }

        public override string GetName() => Resources.IDS_WormGearing_Accuracy_Gost_Smoothness_Worm;
    }

    /// <summary>
    /// Wheel-side counterpart of the worm tab. It uses the same pattern with the suffix-2
    /// parameters.
    /// </summary>
    internal class WormAccuracyBacklashWheelTab : WormAccuracyTabBase
    {
        internal NumericInputControl ParameterEss2 { get; }
        internal NumericInputControl ParameterTs2 { get; }
        internal NumericInputControl ParameterEsi2 { get; }

        public WormAccuracyBacklashWheelTab(DialogEvents dialogEvents) : base(dialogEvents)
        {
            ParameterEss2 = AddNumeric(Constants.WormAccuracyParametersGost.ParameterEss2);
            ParameterTs2 = AddNumeric(Constants.WormAccuracyParametersGost.ParameterTs2);
            ParameterEsi2 = AddNumeric(Constants.WormAccuracyParametersGost.ParameterEsi2);
        }

        public override void UpdateData(WormDialogHandler handler)
        {
            var results = handler.Input.AccuracyInput.Gost.Results;
            var isSaved = handler.IsSaved;
            var computedData = handler.ComputedWormData.AccuracyGost;

            if (computedData == null)
                return;

            UpdateData(ParameterEss2, results.ParameterEss2, computedData.Backlash.ParameterEss2, isSaved);
            UpdateData(ParameterTs2, results.ParameterTs2, computedData.Backlash.ParameterTs2, isSaved);
            UpdateData(ParameterEsi2, results.ParameterEsi2, computedData.Backlash.ParameterEsi2, isSaved);
            // Mirrors the worm tab: while the data is unsaved, Esi2 always ends up disabled after
            // the base update.
            if (!isSaved)
                ParameterEsi2.IsEnabled = false;
        }

        public override string GetName() => Resources.IDS_WormGearing_Accuracy_Gost_Smoothness_Wheel;
    }
}
