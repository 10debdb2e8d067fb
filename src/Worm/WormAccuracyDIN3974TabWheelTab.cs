/*
 * Shows the wheel-side DIN 3974 tolerance values as nine numeric controls. The constructor creates
 * them through AddNumeric in a fixed order. UpdateData reads the stored values from the handler's
 * Din3967Results object, the IsSaved flag and the computed AccuracyDin data. It passes each
 * control with its stored value, computed value and flag to the base UpdateData. The worm-side tab
 * follows the same layout, so the two can be changed in step.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Gears.Plugin.Worm;

namespace SelroLia.Gears.Plugin.Worm
{
    internal class WormAccuracyDIN3974TabWheelTab : WormAccuracyTabBase
    {
        internal NumericInputControl Parameter_fp2 { get; }
        internal NumericInputControl Parameter_fu2 { get; }
        internal NumericInputControl Parameter_Fp2 { get; }
        internal NumericInputControl Parameter_Falfa2 { get; }
        internal NumericInputControl Parameter_Fr2 { get; }
        internal NumericInputControl Parameter_Fdashi2 { get; }
        internal NumericInputControl Parameter_fdashi2 { get; }
        internal NumericInputControl Parameter_fHalfa2 { get; }
        internal NumericInputControl Parameter_ffalfa2 { get; }

        /// <summary>
        /// Constructor order sets the control order on the tab. A new parameter needs a property,
        /// an AddNumeric call and an UpdateData line.
        /// </summary>
        internal WormAccuracyDIN3974TabWheelTab(DialogEvents dialogEvents) : base(dialogEvents)
        {
            Parameter_fp2 = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_fp2);
            Parameter_fu2 = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_fu2);
            Parameter_Fp2 = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_Fp2);
            Parameter_Falfa2 = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_Falfa2);
            Parameter_Fr2 = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_Fr2);
            Parameter_Fdashi2 = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_Fdashi2);
            Parameter_fdashi2 = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_fdashi2);
            Parameter_fHalfa2 = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_fHalfa2);
            Parameter_ffalfa2 = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_ffalfa2);
        }

        /// <summary>
        /// Stored values come from Din3967Results, the same object the DIN 3967 grid reads, while
        /// computed values come straight from AccuracyDin.
        /// </summary>
        public override void UpdateData(WormDialogHandler handler)
        {
            var results = handler.Input.AccuracyInput.Din.Din3967Results;
            var isSaved = handler.IsSaved;
            var computedData = handler.ComputedWormData.AccuracyDin;

            // A null AccuracyDin leaves all nine controls showing their previous values.
            if (computedData == null)
                return;

            // Every control goes through the same base call with the same isSaved flag. Unlike the
            // GOST backlash tabs, no control is disabled afterwards.
            UpdateData(Parameter_fp2, results.Parameter_fp2, computedData.Parameter_fp2, isSaved);
            UpdateData(Parameter_fu2, results.Parameter_fu2, computedData.Parameter_fu2, isSaved);
            UpdateData(Parameter_Fp2, results.Parameter_Fp2, computedData.Parameter_Fp2, isSaved);
            UpdateData(Parameter_Falfa2, results.Parameter_Falfa2, computedData.Parameter_Falfa2, isSaved);
            UpdateData(Parameter_Fr2, results.Parameter_Fr2, computedData.Parameter_Fr2, isSaved);
            UpdateData(Parameter_Fdashi2, results.Parameter_Fdashi2, computedData.Parameter_Fdashi2, isSaved);
            UpdateData(Parameter_fdashi2, results.Parameter_fdashi2, computedData.Parameter_fdashi2, isSaved);
            UpdateData(Parameter_fHalfa2, results.Parameter_fHalfa2, computedData.Parameter_fHalfa2, isSaved);
            UpdateData(Parameter_ffalfa2, results.Parameter_ffalfa2, computedData.Parameter_ffalfa2, isSaved);
        }

        public override string GetName() => Resources.IDS_WormGearing_Accuracy_DinResults_3974Tab_WheelTab;
    }
}
