/*
 * Assembles the worm gear dialog from its parameter sections and refreshes them together. The
 * constructor gives most sections the one shared DialogEvents, so edits in any of them reach
 * listeners as a single InputChanged stream. UpdateData later pushes one WormDialogHandler into
 * every section in a fixed order. The Parent properties expose each section's root control so the
 * host can place it in its layout. Sections are created once and kept for the dialog's lifetime
 * through get-only properties and readonly fields.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Worm
{
    internal class WormDialog
    {
        /// <summary>
        /// The DialogEvents auto-property initializer runs before this constructor body, so every
        /// section below receives a non-null shared instance.
        /// </summary>
        internal WormDialog()
        {
            GeometryCalcParams = new GeometryCalcParams(DialogEvents);
            MainGeometryGrid = new WormMainGeometryParams(DialogEvents);

            // This is the only section built without DialogEvents, so it receives no shared event
            // hub from this class.
            _nominalParameters = new WormNominalParameters();
            _standardizedParams = new WormStandardizedParams(DialogEvents);
            _toolParams = new WormToolParams(DialogEvents);
            BindingParams = new WormBindingParams(DialogEvents);
            _correctionParams = new WormCorrectionParams(DialogEvents);
            _precisionParams = new WormPrecisionParams(DialogEvents);
            StandardControllDialog = new WormStandardControllDialog(DialogEvents);

            StrengthParams = new WormStrengthParams(DialogEvents);
            AccuracyDialog = new WormAccuracyDialog(DialogEvents);
        }

        /// <summary>
        /// Each of these returns a section's root control for layout. They do not create controls,
        /// so repeated reads yield the same parent.
        /// </summary>
        public GroupControl GeometricParametersParent => GeometryCalcParams.Parent;
        public GroupControl MainGeometryParent => MainGeometryGrid.Parent;
        public BaseControl NominalParametersParent => _nominalParameters.Parent;
        public BaseControl StandardizedParametersParent => _standardizedParams.Parent;
        public BaseControl ToolParamsParent => _toolParams.Parent;
        public BaseControl CorrectionParamsParent => _correctionParams.Parent;
        public BaseControl PrecisionParamsParent => _precisionParams.Parent;

        internal WormStandardControllDialog StandardControllDialog { get; }
        public WormBindingParams BindingParams { get; }
        public GeometryCalcParams GeometryCalcParams { get; }
        public WormMainGeometryParams MainGeometryGrid { get; }
        internal WormAccuracyDialog AccuracyDialog { get; }
        internal WormStrengthParams StrengthParams { get; }

        public DialogEvents DialogEvents { get; } = new DialogEvents();

        private readonly WormNominalParameters _nominalParameters;
        private readonly WormStandardizedParams _standardizedParams;
        private readonly WormToolParams _toolParams;
        private readonly WormCorrectionParams _correctionParams;
        private readonly WormPrecisionParams _precisionParams;

        /// <summary>
        /// Every section gets the same handler, in the same order as construction. A section added
        /// to the constructor must also be added here, or it will never be refreshed.
        /// </summary>
        public void UpdateData(WormDialogHandler dialogHandler)
        {
            GeometryCalcParams.UpdateData(dialogHandler);
            MainGeometryGrid.UpdateData(dialogHandler);

            _nominalParameters.UpdateData(dialogHandler);
            _standardizedParams.UpdateData(dialogHandler);
            _toolParams.UpdateData(dialogHandler);
            BindingParams.UpdateData(dialogHandler);
            _correctionParams.UpdateData(dialogHandler);
            _precisionParams.UpdateData(dialogHandler);
            StandardControllDialog.UpdateData(dialogHandler);
            StrengthParams.UpdateData(dialogHandler);
            AccuracyDialog.UpdateData(dialogHandler);
        }
    }
}
