/*
 * Writes the strength results chapter of a worm gear report when the StrengthAnalysis flag is
 * true. PrepareOptions adds the StrengthIsoDin option, and FillReport reads only calculated data,
 * namely the result window of the StrengthIsoDin output. From it seven titled tables are built in
 * turn, covering load, efficiency, wear, pitting, tooth root, deflection and temperature. Each
 * table is made, filled and added before the next title.
 */
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Gears.Plugin.Worm;

namespace SelroLia.Gears.Plugin
{
	internal class WormStrengthResultsReportFiller : IWormGearReportFiller
	{
		// IReportFiller
		public string GetTitle() => "";
		/// <summary>
		/// Only a StrengthAnalysis flag equal to true enables this filler; false, or null if the
		/// flag is nullable, skips it.
		/// </summary>
		public bool CanFill(ReportChapters chapters) => chapters.StrengthAnalysis == true;

		// IWormGearReportFiller
		public void PrepareOptions(ref WormCalculationOptions options, WormGearPair wormGearPair)
		{
			// OR-ing adds StrengthIsoDin without clearing flags already set by other fillers.
			options = options | WormCalculationOptions.StrengthIsoDin;
		}

		public void FillReport(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
		{
			// Every table below reads from this one result window, so it is fetched once; the
			// input argument is not used.
			WormStandardOperationalСharacteristicsIso.WormResultCalculation.ResultWindow resultCalcWindow = calculatedData
					.StrengthIsoDin
					.OutputWindows
					.Result;

			builder.AddSubtitle(Resources.IDS_WormGearing_Report_StrengthResult_Title);

			builder.AddSubSubTitle(Resources.IDS_WormGearing_StrengthIso_ResultLoadTab_Name);
			CoefficientsTable loadTable = new CoefficientsTable("", false);
			// Only the load table gets a header row, here with empty text in both cells.
			loadTable.AddWormHeaderRow("", "");
			loadTable.AddRow(Constants.WormStrengthParametersIso.Torque_T, resultCalcWindow.LoadTab.Torque_T);
			loadTable.AddRow(Constants.WormStrengthParametersIso.Power_P, resultCalcWindow.LoadTab.Power_P);
			loadTable.AddRow(Constants.WormStrengthParametersIso.WormRotationalSpeed_n, resultCalcWindow.LoadTab.WormRotationalSpeed_n);
			// The three force rows use the Ftm, Fxm and Frm entries of the load tab, in that
			// order.
			loadTable.AddRow(Constants.WormStrengthParametersIso.TangentialForce_Ftm, resultCalcWindow.LoadTab.TangentialForce_Ftm);
			loadTable.AddRow(Constants.WormStrengthParametersIso.TangentialForce_Fxm, resultCalcWindow.LoadTab.TangentialForce_Fxm);
			loadTable.AddRow(Constants.WormStrengthParametersIso.TangentialForce_Frm, resultCalcWindow.LoadTab.TangentialForce_Frm);
			loadTable.AddRow(Constants.WormStrengthParametersIso.SlidingVelocity_vg, resultCalcWindow.LoadTab.SlidingVelocity_vg);
			builder.AddTable(loadTable);

			// Efficiency shows total efficiency, total power loss and the mean tooth friction
			// coefficient from the efficiency tab.
			builder.AddSubSubTitle(Resources.IDS_WormGearing_StrengthIso_ResultEfficiencyTab_Name);
			CoefficientsTable efficiencyTable = new CoefficientsTable("", false);
			efficiencyTable.AddRow(Constants.WormStrengthParametersIso.TotalEfficiency_etages, resultCalcWindow.EfficiencyTab.TotalEfficiency_etages);
			efficiencyTable.AddRow(Constants.WormStrengthParametersIso.TotalPowerLoss_PV, resultCalcWindow.EfficiencyTab.TotalPowerLoss_PV);
			efficiencyTable.AddRow(Constants.WormStrengthParametersIso.MeanToothFrictionCoefficient_muzm, resultCalcWindow.EfficiencyTab.MeanToothFrictionCoefficient_muzm);
			builder.AddTable(efficiencyTable);

			// Wear lists flank loss and wear path before the wear safety factor; the pitting,
			// tooth root and deflection tables below follow the same quantity-then-safety-factor
			// order.
			builder.AddSubSubTitle(Resources.IDS_WormGearing_StrengthIso_ResultWearLoadCapacity_Name);
			CoefficientsTable wearTable = new CoefficientsTable("", false);
			wearTable.AddRow(Constants.WormStrengthParametersIso.WheelNormalFlankLoss_deltaWn, resultCalcWindow.WearLoadCapacityTab.WheelNormalFlankLoss_deltaWn);
			wearTable.AddRow(Constants.WormStrengthParametersIso.WearPath_sWm, resultCalcWindow.WearLoadCapacityTab.WearPath_sWm);
			// Safety factors are passed through their Value member, while stresses, losses and
			// other quantities are passed as they are.
			wearTable.AddRow(Constants.WormStrengthParametersIso.WearSafetyFactor_SW, resultCalcWindow.WearLoadCapacityTab.WearSafetyFactor_SW.Value);
			builder.AddTable(wearTable);

			builder.AddSubSubTitle(Resources.IDS_WormGearing_StrengthIso_ResultPittingResistance_Name);
			CoefficientsTable pittingTable = new CoefficientsTable("", false);
			pittingTable.AddRow(Constants.WormStrengthParametersIso.MeanContactStress_SigmaHm, resultCalcWindow.PittingResistanceTab.MeanContactStress_SigmaHm);
			pittingTable.AddRow(Constants.WormStrengthParametersIso.PittingSafetyFactor_SH, resultCalcWindow.PittingResistanceTab.PittingSafetyFactor_SH.Value);
			builder.AddTable(pittingTable);

			builder.AddSubSubTitle(Resources.IDS_WormGearing_StrengthIso_ResultToothRootStrength_Name);
			CoefficientsTable toothRootTable = new CoefficientsTable("", false);
			toothRootTable.AddRow(Constants.WormStrengthParametersIso.ShearStressAtToothRoot_tauF, resultCalcWindow.ToothRootStrengthTab.ShearStressAtToothRoot_tauF);
			toothRootTable.AddRow(Constants.WormStrengthParametersIso.ToothBreakageSafetyFactor_SF, resultCalcWindow.ToothRootStrengthTab.ToothBreakageSafetyFactor_SF.Value);
			builder.AddTable(toothRootTable);

			builder.AddSubSubTitle(Resources.IDS_WormGearing_StrengthIso_ResultDeflection_Name);
			CoefficientsTable deflectionTable = new CoefficientsTable("", false);
			deflectionTable.AddRow(Constants.WormStrengthParametersIso.WormDeflection_deltam, resultCalcWindow.DeflectionTab.WormDeflection_deltam);
			deflectionTable.AddRow(Constants.WormStrengthParametersIso.DeflectionSafetyFactor_Sdelta, resultCalcWindow.DeflectionTab.DeflectionSafetyFactor_Sdelta.Value);
			builder.AddTable(deflectionTable);

			builder.AddSubSubTitle(Resources.IDS_WormGearing_StrengthIso_ResultTemperature_Name);
			CoefficientsTable temperatureTable = new CoefficientsTable("", false);
			temperatureTable.AddRow(Constants.WormStrengthParametersIso.WheelBulkTemperature_ThetaM, resultCalcWindow.TemperatureTab.WheelBulkTemperature_ThetaM);
			// In the temperature table the oil sump temperature is read through Value like the
			// safety factor, while the bulk temperature is not.
			temperatureTable.AddRow(Constants.WormStrengthParametersIso.OilSumpTemperature_ThetaS, resultCalcWindow.TemperatureTab.OilSumpTemperature_ThetaS.Value);
			temperatureTable.AddRow(Constants.WormStrengthParametersIso.TemperatureSafetyFactor_ST, resultCalcWindow.TemperatureTab.TemperatureSafetyFactor_ST.Value);
			builder.AddTable(temperatureTable);
		}
	}
}
