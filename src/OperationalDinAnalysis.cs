/*
 * Adapts the operational ISO analysis controls for DIN: both gear groups get DIN-specific labels
 * and hints for the pitch and tooth angle error fields, and data is exchanged with the Din branch
 * of the standardized operating parameters.
 */
using System.Windows.Controls;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.PSCadReportGenerator.DataContracts.Goals;

namespace SelroLia.Gears.Plugin
{
    internal class OperationalDinAnalysisControls : OperationalIsoAnalysisControls
    {
        public OperationalDinAnalysisControls(StandardValuesLoader loader, IControlsData controlsData) : base(loader, controlsData)
        {
            SetLabels(Gear);
            SetLabels(Pinion);
        }

        /// <summary>
        /// Only the captions and hints of the three error fields are replaced; the fields
        /// themselves are left untouched.
        /// </summary>
        void SetLabels(BaseOperationalIsoAnalysisGroup group)
        {
#pragma warning disable CS0618 // Тип или член устарел
            group.PitchError.Label = Constants.StrengthAnalysis.fpe;
            group.PitchError.HintText = Constants.StrengthAnalysis.fpe_hint;
            group.ToothAngleError.Label = Constants.StrengthAnalysis.fHBeta;
            group.ToothAngleError.HintText = Constants.StrengthAnalysis.fHBeta_hint;
            group.ToothGradeAngleError.Label = Constants.StrengthAnalysis.fHBeta5;
            group.ToothGradeAngleError.HintText = Constants.StrengthAnalysis.fHBeta5_hint;
#pragma warning restore CS0618 // Тип или член устарел
        }

        /// <summary>
        /// Pinion, gear and gearing each read from the same Din object, so all three show one
        /// consistent set of DIN operating parameters.
        /// </summary>
        internal override void LoadData(DialogData data)
        {
            var OperatingCharacteristics = data.OperatingCharacteristics.StandardizedOperatingParameters.Din;

            Pinion.LoadData(OperatingCharacteristics);
            Gear.LoadData(OperatingCharacteristics);
            Gearing.LoadData(OperatingCharacteristics);
        }

        /// <summary>
        /// Writes back in the same order as LoadData reads, into the Din object of the dialog data.
        /// </summary>
        internal override void LoadDialogDataFromControls(DialogData data)
        {
            var OperatingCharacteristics = data.OperatingCharacteristics.StandardizedOperatingParameters.Din;

            Pinion.LoadDataFromControls(OperatingCharacteristics);
            Gear.LoadDataFromControls(OperatingCharacteristics);
            Gearing.LoadDataFromControls(OperatingCharacteristics);
        }
    }
}
