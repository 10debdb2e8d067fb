/*
 * Builds a modal window for DIN accuracy results with two tabs: the nested DIN 3974 tab, and a DIN
 * 3967 group with a selector above the coefficient grid. UpdateDataDin3967 syncs the parameter
 * choice between the selector and the stored results. It maps the Bevel-qualified enum used by the
 * selector to the unqualified enum held in results, value by value. When saved, the selector's
 * choice is written into results; when unsaved, the stored choice is loaded into the selector.
 * After that sync, the grid is refreshed. Selector changes and grid input both re-raise
 * OnInputChanged with the window as sender.
 */
using System;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Bevel;
using SelroLia.Gears.Plugin.Interface.Bevel;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Worm
{
    internal class WormAccuracyParametersWindowDin : WormModalDialogBase
    {
        internal WormAccuracyParametersWindowDin() : base(Resources.IDS_WormGearing_Accuracy_DinResults_ParamsWindowTitle)
        {
            AddTab(new WormAccuracyDIN3974Tab(DialogEvents));

            var group3967 = new GroupControl
            {
                Orientation = GroupControlOrientation.Vertical,
            };
            // Add returns the selector, which is kept for the later reads and Load calls in
            // UpdateDataDin3967.
            AccuracyDin3967SelectionSelect = group3967.Add(new AccuracyDin3967SelectionSelect());
            _controlsDin3967 = new WormAccuracyDIN3967Tab();
            group3967.Children.Add(_controlsDin3967.CoeffGrid);

            this.AppendTab(group3967, Resources.IDS_WormGearing_Accuracy_DinResults_3967Tab);

            // Both sources are merged into OnInputChanged, so listeners see one event whether the
            // selector or a grid value changed.
            _controlsDin3967.OnInputChanged += OnControlsInputChanged;
            AccuracyDin3967SelectionSelect.SelectedItemChanged += OnSelectedItemChanged;
        }

        public AccuracyDin3967SelectionSelect AccuracyDin3967SelectionSelect { get; }

        public event EventHandler OnInputChanged;
        private readonly WormAccuracyDIN3967Tab _controlsDin3967;

        public void UpdateDataDin3967(WormDialogHandler handler)
        {
            var results = handler.Input.AccuracyInput.Din.Din3967Results;
            var isSaved = handler.IsSaved;

            // Returning here leaves both results.ChosenParams and the selector untouched.
            if (handler.ComputedWormData.AccuracyDin == null)
                return;

            if (isSaved)
            {
                var selectedEnum = AccuracyDin3967SelectionSelect.SelectedEnum;
                // If the selector holds none of the three handled values, results.ChosenParams
                // keeps its previous value.
                if (selectedEnum == Bevel.AccuracyDin3967ChosenParams.AsneAndAsni)
                    results.ChosenParams = AccuracyDin3967ChosenParams.AsneAndAsni;

                if (selectedEnum == Bevel.AccuracyDin3967ChosenParams.AsneAndTsn)
                    results.ChosenParams = AccuracyDin3967ChosenParams.AsneAndTsn;

                if (selectedEnum == Bevel.AccuracyDin3967ChosenParams.AsniAndTsn)
                    results.ChosenParams = AccuracyDin3967ChosenParams.AsniAndTsn;
            }
            else
            {
                // AsneAndAsni is the fallback when the stored value matches none of the three
                // checks.
                var chosenParams = Bevel.AccuracyDin3967ChosenParams.AsneAndAsni;
                if (results.ChosenParams == AccuracyDin3967ChosenParams.AsneAndAsni)
                    chosenParams = Bevel.AccuracyDin3967ChosenParams.AsneAndAsni;

                if (results.ChosenParams == AccuracyDin3967ChosenParams.AsneAndTsn)
                    chosenParams = Bevel.AccuracyDin3967ChosenParams.AsneAndTsn;

                if (results.ChosenParams == AccuracyDin3967ChosenParams.AsniAndTsn)
                    chosenParams = Bevel.AccuracyDin3967ChosenParams.AsniAndTsn;

                AccuracyDin3967SelectionSelect.Load(chosenParams); // если !isSaved, то нужно, что бы отображалось сохранённое значение
            }

            // Runs after the selection sync in both branches. In the saved branch,
            // results.ChosenParams has already been updated when the grid writes Asne, Asni and
            // Tsn from results.
            _controlsDin3967.UpdateDataDin3967(handler);
        }

        /// <summary>
        /// The sender is replaced by the window itself, so listeners cannot tell which control
        /// triggered the change.
        /// </summary>
        private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e) => OnInputChanged?.Invoke(this, EventArgs.Empty);

        private void OnControlsInputChanged(object sender, EventArgs e) => OnInputChanged?.Invoke(this, EventArgs.Empty);
    }
}
