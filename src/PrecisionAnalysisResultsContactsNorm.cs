/*
 * Shows the GOST 1643-81 contact-norm results as five single-value rows. LoadFromData fills the
 * rows from the dialog data and the computed contact norms in the gear data. SaveToDialogData
 * writes the edited values back to the dialog data only.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
	/// <summary>
	/// Вкладка по нормам контакта в анализе точности по ГОСТ 1643-81.
	/// </summary>
	internal class GostPrecisionAnalysisResultsContactsNorm : BaseResultsTable
	{
		public NumericInputControl ParameterFpxn { get; set; }

		public NumericInputControl ParameterFk { get; set; }

		public NumericInputControl ParameterFbeta { get; set; }

		public NumericInputControl Parameter_fx { get; set; }

		public NumericInputControl Parameter_fy { get; set; }

		/// <summary>
		/// Only the parameterless constructor exists, so the caller must call LoadFromData after
		/// construction to fill the rows.
		/// </summary>
		public GostPrecisionAnalysisResultsContactsNorm()
		{
			ParameterFpxn = AddSingleParameter(Resources.IDS_AccuracyAnalysis_ContactsNorm_Fpxn, "Fₚₓₙ");
			ParameterFk = AddSingleParameter(Resources.IDS_AccuracyAnalysis_ContactsNorm_Fk, "Fₖ");
			ParameterFbeta = AddSingleParameter(Resources.IDS_AccuracyAnalysis_ContactsNorm_Fbeta, "Fᵦ");
			Parameter_fx = AddSingleParameter(Resources.IDS_AccuracyAnalysis_ContactsNorm_fx, "fₓ");
			Parameter_fy = AddSingleParameter(Resources.IDS_AccuracyAnalysis_ContactsNorm_fy, "fᵧ");
		}

		internal override void LoadFromData(DialogData dialogData, GearData gearData)
		{
			var calculatedResults = dialogData.AccuracyAnalysisParameters.Gost.ResultParameters;
			var normsContactsResults = gearData.AccuracyAnalysisResults.Gost.Gost1643ContactsNorm;

			// Fpxn, fx and fy are paired with the accuracy-analysis ResultParameters. Fk and Fbeta
			// are paired with the GOST operating characteristics instead.
			Set(ParameterFpxn, calculatedResults.ParameterFpxn, normsContactsResults.ParameterFpxn.Value);

			var gostOperatingParams = dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Gost;
			// Editing these two rows changes LineContactBearingSkew and ToothDirectionOffset. Both
			// values live outside the accuracy-analysis parameters, so the edit reaches the
			// operating characteristics.
			Set(ParameterFk, gostOperatingParams.LineContactBearingSkew, normsContactsResults.ParameterFk.Value);
			Set(ParameterFbeta, gostOperatingParams.ToothDirectionOffset, normsContactsResults.ParameterFbeta.Value);

			Set(Parameter_fx, calculatedResults.Parameter_fx, normsContactsResults.Parameter_fx.Value);
			Set(Parameter_fy, calculatedResults.Parameter_fy, normsContactsResults.Parameter_fy.Value);
		}

		internal override void SaveToDialogData(DialogData dialogData)
		{
			// Writes back to exactly the sources that LoadFromData reads, so any change to the row
			// bindings must be made in both methods.
			var calculatedResults = dialogData.AccuracyAnalysisParameters.Gost.ResultParameters;

			UpdateParameter(ParameterFpxn, calculatedResults.ParameterFpxn);

			var gostOperatingParams = dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Gost;
			UpdateParameter(ParameterFk, gostOperatingParams.LineContactBearingSkew);
			UpdateParameter(ParameterFbeta, gostOperatingParams.ToothDirectionOffset);

			UpdateParameter(Parameter_fx, calculatedResults.Parameter_fx);
			UpdateParameter(Parameter_fy, calculatedResults.Parameter_fy);
		}
	}
}
