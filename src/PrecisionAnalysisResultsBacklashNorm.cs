/*
 * Shows the GOST backlash-norm results as a table of labeled rows and moves values between those
 * rows and the dialog data. The constructor builds the rows. LoadFromData fills each row from the
 * user-editable result parameters together with the computed backlash norms in the gear data.
 * SaveToDialogData writes the row values back to the same result parameters and leaves the gear
 * data untouched.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
	/// <summary>
	/// Вкладка "нормы бокового зазора".
	/// </summary>
	internal class GostPrecisionAnalysisResultsBacklashNorm : BaseResultsTable
	{
		/// <summary>
		/// Two rows hold a single value each. The instance created by the initializer is replaced
		/// by the control that AddSingleParameter returns in the constructor, so only the
		/// replacement is attached to the table.
		/// </summary>
		public NumericInputControl Parameter_j_nmin { get; set; } = new NumericInputControl();

		public NumericInputControl Parameter_fa { get; set; } = new NumericInputControl();

		/// <summary>
		/// The remaining rows are pairs. LoadFromData hands each pair the whole computed result
		/// object, whereas the two single rows receive an unwrapped value.
		/// </summary>
		public NumericControlPair ParameterTH { get; set; } = new NumericControlPair();

		public NumericControlPair ParameterEWsi { get; set; } = new NumericControlPair();

		public NumericControlPair ParameterEWmsi { get; set; } = new NumericControlPair();

		public NumericControlPair ParameterTWm { get; set; } = new NumericControlPair();

		public NumericControlPair ParameterTW { get; set; } = new NumericControlPair();

		public NumericControlPair ParameterEcs { get; set; } = new NumericControlPair();

		public NumericControlPair ParameterTc { get; set; } = new NumericControlPair();

		public NumericControlPair ParameterEalfaDoubledash_s { get; set; } = new NumericControlPair();

		public NumericControlPair ParameterEalfaDoubledash_i { get; set; } = new NumericControlPair();

		public NumericControlPair ParameterEMs { get; set; } = new NumericControlPair();

		public NumericControlPair ParameterTM { get; set; } = new NumericControlPair();

		public GostPrecisionAnalysisResultsBacklashNorm()
		{
			// Each row is built from a localized caption resource plus a short symbol label. The
			// returned control is stored in its property so that LoadFromData and SaveToDialogData
			// can reach it later.
			Parameter_j_nmin = AddSingleParameter(Resources.IDS_AccuracyAnalysis_BacklashNorm_j_nmin, "jₙₘᵢₙ");
			Parameter_fa = AddSingleParameter(Resources.IDS_AccuracyAnalysis_BacklashNorm_fa, "fₐ");
			ParameterTH = AddPair(Resources.IDS_AccuracyAnalysis_BacklashNorm_TH, "Tₕ");
			ParameterEWsi = AddPair(Resources.IDS_AccuracyAnalysis_BacklashNorm_EWsi, "E𝓌ₛᵢ");
			ParameterEWmsi = AddPair(Resources.IDS_AccuracyAnalysis_BacklashNorm_EWmsi, "E𝓌ₘₛᵢ");
			ParameterTWm = AddPair(Resources.IDS_AccuracyAnalysis_BacklashNorm_TWm, "T𝓌ₘ");
			ParameterTW = AddPair(Resources.IDS_AccuracyAnalysis_BacklashNorm_TW, "T𝓌");
			ParameterEcs = AddPair(Resources.IDS_AccuracyAnalysis_BacklashNorm_Ecs, "Tcₛ");
			ParameterTc = AddPair(Resources.IDS_AccuracyAnalysis_BacklashNorm_Tc, "Tc");
			ParameterEalfaDoubledash_s = AddPair(Resources.IDS_AccuracyAnalysis_BacklashNorm_EalfaDoubledash_s, "Eα''ₛ");
			ParameterEalfaDoubledash_i = AddPair(Resources.IDS_AccuracyAnalysis_BacklashNorm_EalfaDoubledash_i, "Eα''ᵢ");
			ParameterEMs = AddPair(Resources.IDS_AccuracyAnalysis_BacklashNorm_EMs, "Eₘₛ");
			ParameterTM = AddPair(Resources.IDS_AccuracyAnalysis_BacklashNorm_TM, "Tₘ");
		}

		/// <summary>
		/// Chains to the parameterless constructor first because LoadFromData writes into the
		/// controls that constructor creates. Without the chain, every property would still hold
		/// its unattached initializer instance when the data is loaded.
		/// </summary>
		public GostPrecisionAnalysisResultsBacklashNorm(CalculatedGearData calculatedGearData, DialogData dialogData) : this()
		{
			LoadFromData(dialogData, calculatedGearData.GearData);
		}

		/// <summary>
		/// Reads from two sources: the GOST result parameters in dialogData and the GOST 1643
		/// backlash norms in gearData.AccuracyAnalysisResults. Both chains are dereferenced without
		/// null checks, so each must be present.
		/// </summary>
		internal override void LoadFromData(DialogData dialogData, GearData gearData)
		{
			var calculatedResults = dialogData.AccuracyAnalysisParameters.Gost.ResultParameters;
			var backlashNormsResults = gearData.AccuracyAnalysisResults.Gost.Gost1643BacklashNorm;

			// For a single row, the computed value is unwrapped with .Value. Set then receives the
			// control, the dialog-side parameter and the computed value, in that order.
			Set(Parameter_j_nmin, calculatedResults.Parameter_j_nmin, backlashNormsResults.Parameter_j_nmin.Value);
			Set(Parameter_fa, calculatedResults.Parameter_fa, backlashNormsResults.Parameter_fa.Value);
			Set(ParameterTH, calculatedResults.ParameterTH, backlashNormsResults.ParameterTH);
			Set(ParameterEWsi, calculatedResults.ParameterEWsi, backlashNormsResults.ParameterEWsi);
			Set(ParameterEWmsi, calculatedResults.ParameterEWmsi, backlashNormsResults.ParameterEWmsi);
			Set(ParameterTWm, calculatedResults.ParameterTWm, backlashNormsResults.ParameterTWm);
			Set(ParameterTW, calculatedResults.ParameterTW, backlashNormsResults.ParameterTW);
			Set(ParameterEcs, calculatedResults.ParameterEcs, backlashNormsResults.ParameterEcs);
			Set(ParameterTc, calculatedResults.ParameterTc, backlashNormsResults.ParameterTc);
			Set(ParameterEalfaDoubledash_s, calculatedResults.ParameterEalfaDoubledash_s, backlashNormsResults.ParameterEalfaDoubledash_s);
			Set(ParameterEalfaDoubledash_i, calculatedResults.ParameterEalfaDoubledash_i, backlashNormsResults.ParameterEalfaDoubledash_i);
			Set(ParameterEMs, calculatedResults.ParameterEMs, backlashNormsResults.ParameterEMs);
			Set(ParameterTM, calculatedResults.ParameterTM, backlashNormsResults.ParameterTM);
		}

		/// <summary>
		/// Mirrors LoadFromData row for row but writes only to ResultParameters. A row added to one
		/// method needs the matching line in the other.
		/// </summary>
		internal override void SaveToDialogData(DialogData dialogData)
		{
			var calculatedResults = dialogData.AccuracyAnalysisParameters.Gost.ResultParameters;

			UpdateParameter(Parameter_j_nmin, calculatedResults.Parameter_j_nmin);
			UpdateParameter(Parameter_fa, calculatedResults.Parameter_fa);
			UpdateParameter(ParameterTH, calculatedResults.ParameterTH);
			UpdateParameter(ParameterEWsi, calculatedResults.ParameterEWsi);
			UpdateParameter(ParameterEWmsi, calculatedResults.ParameterEWmsi);
			UpdateParameter(ParameterTWm, calculatedResults.ParameterTWm);
			UpdateParameter(ParameterTW, calculatedResults.ParameterTW);
			UpdateParameter(ParameterEcs, calculatedResults.ParameterEcs);
			UpdateParameter(ParameterTc, calculatedResults.ParameterTc);
			UpdateParameter(ParameterEalfaDoubledash_s, calculatedResults.ParameterEalfaDoubledash_s);
			UpdateParameter(ParameterEalfaDoubledash_i, calculatedResults.ParameterEalfaDoubledash_i);
			UpdateParameter(ParameterEMs, calculatedResults.ParameterEMs);
			UpdateParameter(ParameterTM, calculatedResults.ParameterTM);
		}
	}
}
