/*
 * Defines result tables for the GOST accuracy analysis dialog, each a coefficient grid of labelled
 * pairs with a symbol. Each table loads every pair from two sources: the editable setting in the
 * dialog data and the matching value in the gear data's GOST results. On save it writes back only
 * to the dialog data. One table covers the kinematic norm and one the smooth operation norm; the
 * latter also reads and writes a pitch value that is stored per wheel in the operating
 * characteristics.
 */
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin
{
	/// <summary>
	/// Common base for the result tables, so the results dialog can keep them all in one list and
	/// load or save them uniformly.
	/// </summary>
	internal abstract class BaseResultsTable : BaseCoefficientControls<GearData>
	{
		/// <summary>
		/// Обновить доступность элементов таблицы; таблицы без зависимых элементов ничего не меняют.
		/// </summary>
		internal virtual void UpdateAvailability()
		{
		}
	}

	internal class GostPrecisionAnalysisResultsKinematic : BaseResultsTable
	{
		public NumericControlPair FDashI { get; private set; }
		public NumericControlPair Fr { get; private set; }
		public NumericControlPair Fc { get; private set; }
		public NumericControlPair FdoubleDashi { get; private set; }
		public NumericControlPair FupsilonW { get; private set; }
		public NumericControlPair Fpk { get; private set; }
		public NumericControlPair Fp { get; private set; }

		public GostPrecisionAnalysisResultsKinematic()
		{
			// Each pair gets a localized label and a fixed symbol shown beside it; the property
			// keeps the returned pair for loading and saving.
			FDashI = AddPair(Properties.Resources.IDS_AccuracyAnalysis_Kinematic_FDashI, "F'ᵢ");
			Fr = AddPair(Properties.Resources.IDS_AccuracyAnalysis_Kinematic_Fr, "Fᵣ");
			Fc = AddPair(Properties.Resources.IDS_AccuracyAnalysis_Kinematic_Fc, "Fc");
			FdoubleDashi = AddPair(Properties.Resources.IDS_AccuracyAnalysis_Kinematic_FdoubleDashi, "F''ᵢ");
			FupsilonW = AddPair(Properties.Resources.IDS_AccuracyAnalysis_Kinematic_FupsilonW, "Fυw");
			Fpk = AddPair(Properties.Resources.IDS_AccuracyAnalysis_Kinematic_Fpk, "Fₚₖ");
			Fp = AddPair(Properties.Resources.IDS_AccuracyAnalysis_Kinematic_Fp, "Fₚ");
		}

		internal override void LoadFromData(DialogData dialogData, GearData gearData)
		{
			// Settings come from the dialog's GOST result parameters and values from the kinematic
			// norm of the GOST results; each Set call joins a control with its setting and its
			// result.
			var parameters = dialogData.AccuracyAnalysisParameters.Gost.ResultParameters;
			var results = gearData.AccuracyAnalysisResults.Gost.Gost1643KinematicsNorm;

			Set(FDashI, parameters.ParameterFdashi, results.ParameterFdashi);
			Set(Fr, parameters.ParameterFr, results.ParameterFr);
			Set(Fc, parameters.ParameterFc, results.ParameterFc);
			Set(FdoubleDashi, parameters.ParameterFdoubleDashi, results.ParameterFdoubleDashi);
			Set(FupsilonW, parameters.ParameterFupsilonW, results.ParameterFupsilonW);
			Set(Fpk, parameters.ParameterFpk, results.ParameterFpk);
			Set(Fp, parameters.ParameterFp, results.ParameterFp);
		}

		internal override void SaveToDialogData(DialogData dialogData)
		{
			// Only the dialog-side settings are written; the results in the gear data are not
			// changed here.
			var parameters = dialogData.AccuracyAnalysisParameters.Gost.ResultParameters;
			UpdateParameter(FDashI, parameters.ParameterFdashi);
			UpdateParameter(Fr, parameters.ParameterFr);
			UpdateParameter(Fc, parameters.ParameterFc);
			UpdateParameter(FdoubleDashi, parameters.ParameterFdoubleDashi);
			UpdateParameter(FupsilonW, parameters.ParameterFupsilonW);
			UpdateParameter(Fpk, parameters.ParameterFpk);
			UpdateParameter(Fp, parameters.ParameterFp);
		}

	}

	internal class GostPrecisionAnalysisResultsSmoothOperationsNorm : BaseResultsTable
	{
		public NumericControlPair Parameter_fdashi { get; set; } = new NumericControlPair();
		public NumericControlPair Parameter_fpb { get; set; } = new NumericControlPair();
		public NumericControlPair Parameter_fpt { get; set; } = new NumericControlPair();
		public NumericControlPair Parameter_ff { get; set; } = new NumericControlPair();
		public NumericControlPair Parameter_fDoubledashi { get; set; } = new NumericControlPair();
		public NumericControlPair Parameter_fzz0 { get; set; } = new NumericControlPair();
		public NumericControlPair Parameter_fzz { get; set; } = new NumericControlPair();
		public NumericControlPair Parameter_fzk { get; set; } = new NumericControlPair();

		public GostPrecisionAnalysisResultsSmoothOperationsNorm()
		{
			Parameter_fdashi = AddPair(Properties.Resources.IDS_AccuracyAnalysis_OperNorm_fdashi, "f'ᵢ");
			Parameter_fpb = AddPair(Properties.Resources.IDS_AccuracyAnalysis_OperNorm_fpb, "fₚb");
			Parameter_fpt = AddPair(Properties.Resources.IDS_AccuracyAnalysis_OperNorm_fpt, "fₚₜ");
			Parameter_ff = AddPair(Properties.Resources.IDS_AccuracyAnalysis_OperNorm_ff, "f𝒻");
			Parameter_fDoubledashi = AddPair(Properties.Resources.IDS_AccuracyAnalysis_OperNorm_fDoubledashi, "f''ᵢ");
			Parameter_fzz0 = AddPair(Properties.Resources.IDS_AccuracyAnalysis_OperNorm_fzz0, "fzz₀");
			Parameter_fzz = AddPair(Properties.Resources.IDS_AccuracyAnalysis_OperNorm_fzz, "fzz");
			Parameter_fzk = AddPair(Properties.Resources.IDS_AccuracyAnalysis_OperNorm_fzk, "fzₖ");
		}

		internal override void LoadFromData(DialogData dialogData, GearData gearData)
		{
			var parameters = dialogData.AccuracyAnalysisParameters.Gost.ResultParameters;
			var results = gearData.AccuracyAnalysisResults.Gost.Gost1643SmoothOperationsNorm;
			Set(Parameter_fdashi, parameters.Parameter_fdashi, results.Parameter_fdashi);
			// The fpb row differs: its settings live per wheel in the GOST standardized operating
			// parameters, so the wider Set overload takes the pinion and gear settings plus the
			// pinion and gear result values.
			var parametersSt = dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Gost;
			Set(Parameter_fpb, parametersSt.Pinion.ParameterFpb, parametersSt.Gear.ParameterFpb, results.Parameter_fpb.Pinion.Value, results.Parameter_fpb.Gear.Value);
			Set(Parameter_fpt, parameters.Parameter_fpt, results.Parameter_fpt);
			Set(Parameter_ff, parameters.Parameter_ff, results.Parameter_ff);
			Set(Parameter_fDoubledashi, parameters.Parameter_fDoubledashi, results.Parameter_fDoubledashi);
			Set(Parameter_fzz0, parameters.Parameter_fzz0, results.Parameter_fzz0);
			Set(Parameter_fzz, parameters.Parameter_fzz, results.Parameter_fzz);
			Set(Parameter_fzk, parameters.Parameter_fzk, results.Parameter_fzk);
		}

		internal override void SaveToDialogData(DialogData dialogData)
		{
			var parameters = dialogData.AccuracyAnalysisParameters.Gost.ResultParameters;
			UpdateParameter(Parameter_fdashi, parameters.Parameter_fdashi);
			var parametersSt = dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Gost;
			// Saving fpb writes to the operating-characteristics settings of both wheels, not to
			// the accuracy result settings, so an edit here changes those operating settings in
			// the dialog data.
			UpdateParameter(Parameter_fpb, parametersSt.Pinion.ParameterFpb, parametersSt.Gear.ParameterFpb);
			UpdateParameter(Parameter_fpt, parameters.Parameter_fpt);
			UpdateParameter(Parameter_ff, parameters.Parameter_ff);
			UpdateParameter(Parameter_fDoubledashi, parameters.Parameter_fDoubledashi);
			UpdateParameter(Parameter_fzz0, parameters.Parameter_fzz0);
			UpdateParameter(Parameter_fzz, parameters.Parameter_fzz);
			UpdateParameter(Parameter_fzk, parameters.Parameter_fzk);
		}
	}


}
