/*
 * Shows the worm-side DIN 3974 tolerance values as nine numeric controls. The constructor creates
 * them through AddNumeric in a fixed order. UpdateData reads the stored values from the handler's
 * Din3967Results object, the IsSaved flag and the computed AccuracyDin data. It hands each control
 * with its stored value, computed value and flag to the base UpdateData. The wheel-side tab
 * follows the same layout, so the two can be changed in step.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Gears.Plugin.Worm;

namespace SelroLia.Gears.Plugin.Worm
{
    internal class WormAccuracyDIN3974TabWormTab : WormAccuracyTabBase
    {
        internal NumericInputControl Parameter_fpx { get; }
        internal NumericInputControl Parameter_fux { get; }
        internal NumericInputControl Parameter_Fpz { get; }
        internal NumericInputControl Parameter_Falfa1 { get; }
        internal NumericInputControl Parameter_Fr1 { get; }
        internal NumericInputControl Parameter_Fdashi1 { get; }
        internal NumericInputControl Parameter_fdashi1 { get; }
        internal NumericInputControl Parameter_fHalfa1 { get; }
        internal NumericInputControl Parameter_ffalfa1 { get; }

        /// <summary>
        /// Constructor order sets the control order on the tab. A new parameter needs a property,
        /// an AddNumeric call and an UpdateData line.
        /// </summary>
        internal WormAccuracyDIN3974TabWormTab(DialogEvents dialogEvents) : base(dialogEvents)
        {
            Parameter_fpx = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_fpx);
            Parameter_fux = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_fux);
            Parameter_Fpz = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_Fpz);
            Parameter_Falfa1 = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_Falfa1);
            Parameter_Fr1 = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_Fr1);
            Parameter_Fdashi1 = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_Fdashi1);
            Parameter_fdashi1 = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_fdashi1);
            Parameter_fHalfa1 = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_fHalfa1);
            Parameter_ffalfa1 = AddNumeric(Constants.WormAccuracyParametersDin.Parameter_ffalfa1);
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
            UpdateData(Parameter_fpx, results.Parameter_fpx, computedData.Parameter_fpx, isSaved);
            UpdateData(Parameter_fux, results.Parameter_fux, computedData.Parameter_fux, isSaved);
            UpdateData(Parameter_Fpz, results.Parameter_Fpz, computedData.Parameter_Fpz, isSaved);
            UpdateData(Parameter_Falfa1, results.Parameter_Falfa1, computedData.Parameter_Falfa1, isSaved);
            UpdateData(Parameter_Fr1, results.Parameter_Fr1, computedData.Parameter_Fr1, isSaved);
            UpdateData(Parameter_Fdashi1, results.Parameter_Fdashi1, computedData.Parameter_Fdashi1, isSaved);
            UpdateData(Parameter_fdashi1, results.Parameter_fdashi1, computedData.Parameter_fdashi1, isSaved);
            UpdateData(Parameter_fHalfa1, results.Parameter_fHalfa1, computedData.Parameter_fHalfa1, isSaved);
            UpdateData(Parameter_ffalfa1, results.Parameter_ffalfa1, computedData.Parameter_ffalfa1, isSaved);
        }

        public override string GetName() => Resources.IDS_WormGearing_Accuracy_DinResults_3974Tab_WormTab;
    }
}
