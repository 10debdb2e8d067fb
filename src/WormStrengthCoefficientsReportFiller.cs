/*
 * Writes the strength coefficient section of a worm gear report from the ISO/DIN strength results.
 * The filler is selected by the StrengthCalculation chapter flag, and PrepareOptions adds
 * StrengthIsoDin to the calculation options. FillReport reads every value through the Coefficient
 * output and writes groups for efficiency, wear load capacity, pitting resistance, deflection,
 * tooth root strength and temperature. Each table starts with a label row. Two input choices are
 * printed as text rows, and the wear type and the lubrication type decide whether some limit rows
 * appear.
 */
using System.Collections.Generic;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Gears.Plugin.Worm;

namespace SelroLia.Gears.Plugin
{
    using static Constants;

    internal class WormStrengthCoefficientsReportFiller : IWormGearReportFiller
    {
        /// <summary>
        /// An empty string is returned, unlike the main-parameters filler, which returns a resource
        /// title.
        /// </summary>
        public string GetTitle()
        {
            return "";
        }

        /// <summary>
        /// Only an explicit true StrengthCalculation flag selects this filler.
        /// </summary>
        public bool CanFill(ReportChapters chapters)
        {
            return chapters.StrengthCalculation== true;
        }
        /// <summary>
        /// The bitwise OR keeps any flags already set and adds StrengthIsoDin; options is passed by
        /// ref, so the caller sees the change, and repeating the call changes nothing.
        /// </summary>
        public void PrepareOptions(ref WormCalculationOptions options, WormGearPair wormGearPair)
        {
            options = options | WormCalculationOptions.StrengthIsoDin;
        }

        public void FillReport(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
        {
            // cw is a shortcut to the coefficient outputs that fill every table below.
            var cw = calculatedData.StrengthIsoDin.OutputWindows.Coefficient;

            builder.AddSubtitle(Resources.IDS_WormGearing_Report_StrengthCoeff_Title);

            builder.AddSubSubTitle(Resources.IDS_WormGearing_StrengthIso_CoeffEfficiency_Name);

            var t1 = new CoefficientsTable();

            // The first row of each table has empty name and symbol and holds the group label.
            t1.AddRow("", "", Resources.IDS_WormGearing_StrengthIso_CoeffEfficiency_Friction_Name);
            t1.AddRow(WormStrengthParametersIso.MeanLubricantFilmThickness_hstar, cw.EfficiencyTab.MeanLubricantFilmThickness_hstar.Value);
            t1.AddRow(WormStrengthParametersIso.BaseFrictionCoefficient_mu0T, cw.EfficiencyTab.BaseFrictionCoefficient_mu0T.Value);
            t1.AddRow(WormStrengthParametersIso.SizeFactor_YS, cw.EfficiencyTab.SizeFactor_YS);
            t1.AddRow(WormStrengthParametersIso.GeometryFactor_YG, cw.EfficiencyTab.GeometryFactor_YG);
            t1.AddRow(WormStrengthParametersIso.MaterialFactor_YW, cw.EfficiencyTab.MaterialFactor_YW);
            t1.AddRow(WormStrengthParametersIso.GeometryFactor_YR, cw.EfficiencyTab.GeometryFactor_YR);
            builder.AddTable(t1);

            // Power loss values go in a separate table under the same efficiency sub-subtitle,
            // after the friction table.
            var t2 = new CoefficientsTable();
            t2.AddRow("", "", Resources.IDS_WormGearing_StrengthIso_CoeffEfficiency_PowerLossGroup_Name);
            t2.AddRow(WormStrengthParametersIso.IdleRunningPowerLoss_PV0, cw.EfficiencyTab.IdleRunningPowerLoss_PV0);
            t2.AddRow(WormStrengthParametersIso.BearingPowerLoss_PVLR, cw.EfficiencyTab.BearingPowerLoss_PVLR);
            t2.AddRow(WormStrengthParametersIso.SealingPowerLoss_PVD, cw.EfficiencyTab.SealingPowerLoss_PVD);
            t2.AddRow(WormStrengthParametersIso.MeshingPowerLoss_PVz, cw.EfficiencyTab.MeshingPowerLoss_PVz);
            builder.AddTable(t2);

            builder.AddSubSubTitle(Resources.IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_Name);

            var t3 = new CoefficientsTable();

            t3.AddRow("", "", Resources.IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_Values_Name);
            t3.AddRow(WormStrengthParametersIso.ReferenceWearIntensity_JOT, cw.WearLoadCapacityTab.ReferenceWearIntensity_JOT.Value);
            t3.AddRow(WormStrengthParametersIso.LubricantStructureFactor_WS, cw.WearLoadCapacityTab.LubricantStructureFactor_WS);
            t3.AddRow(WormStrengthParametersIso.LubricantStructureFactor_WML, cw.WearLoadCapacityTab.LubricantStructureFactor_WML.Value);
            t3.AddRow(WormStrengthParametersIso.StartFactor_WNS, cw.WearLoadCapacityTab.StartFactor_WNS);
            t3.AddRow(WormStrengthParametersIso.PressureFactor_WH, cw.WearLoadCapacityTab.PressureFactor_WH);
            t3.AddRow(WormStrengthParametersIso.MeanSlidingPath_sstar, cw.WearLoadCapacityTab.MeanSlidingPath_sstar);
            t3.AddRow(WormStrengthParametersIso.MeanLubricantFilmThicknessMin_hminm, cw.WearLoadCapacityTab.MeanLubricantFilmThicknessMin_hminm);
            builder.AddTable(t3);

            // The permissible wear type chosen in the input is printed before the limits table,
            // where it decides whether the first limit row appears.
            builder.AddChapter(new List<SimpleTextRow>()
            { new SimpleTextRow(Resources.IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_PermissibleWearType_Name, wormInput.StrengthInput.IsoAndDin.Coeff.WearLoadCapacityTab.PermissibleWearType.GetDescription()) });
            
            var t4 = new CoefficientsTable();

            t4.AddRow("", "", Resources.IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_Limits_Name);
            // The material loss limit row appears only for permissible wear type c; the flank loss
            // and root thickness loss rows always appear.
            if (wormInput.StrengthInput.IsoAndDin.Coeff.WearLoadCapacityTab.PermissibleWearType == WormPermissibleWearTypeByIso14521.c)
            {
                t4.AddRow(WormStrengthParametersIso.MaterialLossLimit_deltamlim, cw.WearLoadCapacityTab.MaterialLossLimit_deltamlim);
            }
            t4.AddRow(WormStrengthParametersIso.WheelNormalFlankLoss_deltaWlimn, cw.WearLoadCapacityTab.WheelNormalFlankLoss_deltaWlimn);
            t4.AddRow(WormStrengthParametersIso.ToothRootThicknessLoss_deltas, cw.WearLoadCapacityTab.ToothRootThicknessLoss_deltas);
            builder.AddTable(t4);

            builder.AddSubSubTitle(Resources.IDS_WormGearing_StrengthIso_CoeffPittingResistance_Name);

            var t5 = new CoefficientsTable();

            // Pitting data is split into a stress table and a stress-limit table, each with its
            // own label row.
            t5.AddRow("", "", Resources.IDS_WormGearing_StrengthIso_CoeffPittingResistance_Stress_Name);
            t5.AddRow(WormStrengthParametersIso.ElasticityEquivalentModulus_Ered, cw.PittingResistanceTab.ElasticityEquivalentModulus_Ered);
            t5.AddRow(WormStrengthParametersIso.MeanHertzianStress_pstarm, cw.PittingResistanceTab.MeanHertzianStress_pstarm.Value);
            builder.AddTable(t5);

            var t6 = new CoefficientsTable();

            t6.AddRow("", "", Resources.IDS_WormGearing_StrengthIso_CoeffPittingResistance_StressLimit_Name);
            t6.AddRow(WormStrengthParametersIso.PittingStrength_SigmaHlimT, cw.PittingResistanceTab.PittingStrength_SigmaHlimT.Value);
            t6.AddRow(WormStrengthParametersIso.LifeFactor_Zh, cw.PittingResistanceTab.LifeFactor_Zh);
            t6.AddRow(WormStrengthParametersIso.VelocityFactor_Zv, cw.PittingResistanceTab.VelocityFactor_Zv);
            t6.AddRow(WormStrengthParametersIso.SizeFactor_Zs, cw.PittingResistanceTab.SizeFactor_Zs);
            t6.AddRow(WormStrengthParametersIso.GearRatioFactor_Zu, cw.PittingResistanceTab.GearRatioFactor_Zu);
            t6.AddRow(WormStrengthParametersIso.LubricantFactor_Zoil, cw.PittingResistanceTab.LubricantFactor_Zoil);
            t6.AddRow(WormStrengthParametersIso.MeanContactStressLimit_SigmaHG, cw.PittingResistanceTab.MeanContactStressLimit_SigmaHG);
            builder.AddTable(t6);

            builder.AddSubSubTitle(Resources.IDS_WormGearing_StrengthIso_CoeffDeflection_Name);

            var t7 = new CoefficientsTable();

            // The label row repeats the deflection sub-subtitle resource; the table holds a single
            // value row.
            t7.AddRow("", "", Resources.IDS_WormGearing_StrengthIso_CoeffDeflection_Name);
            t7.AddRow(WormStrengthParametersIso.DeflectionLimitingValue_deltalim, cw.DeflectionTab.DeflectionLimitingValue_deltalim);
            builder.AddTable(t7);

            builder.AddSubSubTitle(Resources.IDS_WormGearing_StrengthIso_CoeffToothRootStrength_Stress_Name);

            var t8 = new CoefficientsTable();

            t8.AddRow("", "", Resources.IDS_WormGearing_StrengthIso_CoeffToothRootStrength_Stress_Name);
            t8.AddRow(WormStrengthParametersIso.ContactFactor_Yepsilon, cw.ToothRootStrengthTab.ContactFactor_Yepsilon);
            t8.AddRow(WormStrengthParametersIso.FormFactor_YF, cw.ToothRootStrengthTab.FormFactor_YF);
            t8.AddRow(WormStrengthParametersIso.MeanToothRootThickness_sft2, cw.ToothRootStrengthTab.MeanToothRootThickness_sft2);
            t8.AddRow(WormStrengthParametersIso.LeadFactor_Ygamma, cw.ToothRootStrengthTab.LeadFactor_Ygamma);
            t8.AddRow(WormStrengthParametersIso.RimThicknessFactor_YK, cw.ToothRootStrengthTab.RimThicknessFactor_YK.Value);
            builder.AddTable(t8);

            // The shear endurance limit type from the input is printed as a text row before the
            // tooth root limit table.
            builder.AddChapter(new List<SimpleTextRow>()
            { new SimpleTextRow(Resources.IDS_WormGearing_StrengthIso_CoeffToothRootStrength_ShearEnduranceLimitType_Name, wormInput.StrengthInput.IsoAndDin.Coeff.ToothRootStrengthTab.ShearEnduranceLimitType.GetDescription()) });
            var t9 = new CoefficientsTable();

            t9.AddRow("", "", Resources.IDS_WormGearing_StrengthIso_CoeffToothRootStrength_Limits_Name);
            t9.AddRow(WormStrengthParametersIso.ShearEnduranceLimit_tauFlimT, cw.ToothRootStrengthTab.ShearEnduranceLimit_tauFlimT);
            t9.AddRow(WormStrengthParametersIso.LifeFactor_YNL, cw.ToothRootStrengthTab.LifeFactor_YNL);
            t9.AddRow(WormStrengthParametersIso.ShearStressLimitAtToothRoot_tauFG, cw.ToothRootStrengthTab.ShearStressLimitAtToothRoot_tauFG);
            builder.AddTable(t9);

            builder.AddSubSubTitle(Resources.IDS_WormGearing_StrengthIso_CoeffTemperature_Name);

            var t10 = new CoefficientsTable();

            t10.AddRow("", "", Resources.IDS_WormGearing_StrengthIso_CoeffTemperature_Name);
            // Lubrication type a adds the oil sump temperature limit row, and SprayLubrication
            // adds the cooling capacity row; any other type leaves the table with only its label
            // row.
            if (wormInput.StrengthInput.IsoAndDin.Lubrication.LubricationType == WormLubricationTypeByIso14521.a)
            {
                t10.AddRow(WormStrengthParametersIso.OilSumpTemperatureLimilt_ThetaSlim, cw.TemperatureTab.OilSumpTemperatureLimilt_ThetaSlim);
            }
            if (wormInput.StrengthInput.IsoAndDin.Lubrication.LubricationType == WormLubricationTypeByIso14521.SprayLubrication)
            {
                t10.AddRow(WormStrengthParametersIso.CoolingCapacity_PK, cw.TemperatureTab.CoolingCapacity_PK);
            }
            builder.AddTable(t10);
        }
    }
}
