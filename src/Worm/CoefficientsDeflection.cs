/*
 * Builds the worm-gear strength tab that holds a single numeric input for the deflection limiting
 * value. The constructor creates the control, adds it to Parent and subscribes the dialog events
 * to it. UpdateData reads the stored input and the computed deflection output window, then passes
 * both to the base UpdateData for that control.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Worm
{
    internal class CoefficientsDeflection : WormStrengthTabBase
    {
        public CoefficientsDeflection(DialogEvents dialogEvents) : base(dialogEvents)
        {
            DeflectionLimitingValue_deltalim = AddNumeric(Constants.WormStrengthParametersIso.DeflectionLimitingValue_deltalim, false);
            Parent.Add(DeflectionLimitingValue_deltalim);
            // Subscribing ties edits to this control into the dialog's change events.
            dialogEvents.SubscribeToChanges(DeflectionLimitingValue_deltalim);
        }

        internal NumericInputControl DeflectionLimitingValue_deltalim { get; }

        public override void UpdateData(WormDialogHandler handler)
        {
            StrengthInputCoeffDeflection input = handler.Input.StrengthInput.IsoAndDin.Coeff.DeflectionTab;
            bool isSaved = handler.IsSaved;

            var deflectionOutputWindow = handler.ComputedWormData.StrengthIsoDin.OutputWindows.Coefficient.DeflectionTab;

            // With no computed deflection output window, the control is left as it was instead of
            // being refreshed.
            if (deflectionOutputWindow == null)
            {
                return;
            }

            UpdateData(DeflectionLimitingValue_deltalim, input.DeflectionLimitingValue_deltalim, deflectionOutputWindow.DeflectionLimitingValue_deltalim, isSaved);
        }

        public override string GetName()
        {
            return Resources.IDS_WormGearing_StrengthIso_CoeffDeflection_Name;
        }
    }
}
