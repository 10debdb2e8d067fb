/*
 * Groups the coefficient inputs of the worm strength calculation into six tabs: efficiency, wear
 * load capacity, pitting, deflection, tooth root strength and temperature. StrengthInputCoeff owns
 * one instance of each tab and forwards two operations to them. LoadIntermediate pulls computed
 * values from ComputedWormData into all six tabs. Assign copies only the enum selections held by
 * the wear and tooth root tabs. Each tab's LoadIntermediate reads its counterpart under
 * computedWormData.StrengthIsoDin.OutputWindows.Coefficient and returns without change when that
 * counterpart is null.
 */
using SelroLia.Model.Units;
using SelroLia.Model.Units.StandardUnits;

namespace SelroLia.Gears.Plugin.Worm
{
    public class StrengthInputCoeff
    {
        /// <summary>
        /// Every tab is created when the object is constructed, so the forwarding methods below
        /// call into the tabs without null checks. Setting a tab to null through its setter would
        /// make those calls fail.
        /// </summary>
        public StrengthInputCoeffEfficiency EfficiencyTab { get; set; } = new StrengthInputCoeffEfficiency();
        public StrengthInputCoeffWearLoadCapacity WearLoadCapacityTab { get; set; } = new StrengthInputCoeffWearLoadCapacity();
        public StrengthInputCoeffPittingResistance PittingResistanceTab { get; set; } = new StrengthInputCoeffPittingResistance();
        public StrengthInputCoeffDeflection DeflectionTab { get; set; } = new StrengthInputCoeffDeflection();
        public StrengthInputCoeffToothRootStrength ToothRootStrengthTab { get; set; } = new StrengthInputCoeffToothRootStrength();
        public StrengthInputCoeffTemperature TemperatureTab { get; set; } = new StrengthInputCoeffTemperature();

        /// <summary>
        /// Copies only the wear type and shear endurance limit type selections. The numeric factors
        /// in every tab, and all of the efficiency, pitting, deflection and temperature tabs, are
        /// left as this instance already holds them or as they are later loaded.
        /// </summary>
        internal void Assign(StrengthInputCoeff other)
        {
            WearLoadCapacityTab.Assign(other.WearLoadCapacityTab);
            ToothRootStrengthTab.Assign(other.ToothRootStrengthTab);
        }

        /// <summary>
        /// Refreshes the six tabs in a fixed order from one computed result. The tabs are
        /// independent, so a null computed tab affects only its own tab. For example, when there is
        /// no deflection output, DeflectionLimitingValue_deltalim keeps its previous value, or 1 mm
        /// on a new instance, while the other tabs still update.
        /// </summary>
        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            EfficiencyTab.LoadIntermediate(computedWormData);
            WearLoadCapacityTab.LoadIntermediate(computedWormData);
            PittingResistanceTab.LoadIntermediate(computedWormData);
            DeflectionTab.LoadIntermediate(computedWormData);
            ToothRootStrengthTab.LoadIntermediate(computedWormData);
            TemperatureTab.LoadIntermediate(computedWormData);
        }
    }

    /// <summary>
    /// Efficiency coefficients and power losses. All start at 1, the four losses in watts, until
    /// LoadIntermediate overwrites them.
    /// </summary>
    public class StrengthInputCoeffEfficiency
    {
        public DoubleDefaultVarParameter MeanLubricantFilmThickness_hstar { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter BaseFrictionCoefficient_mu0T { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter SizeFactor_YS { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter GeometryFactor_YG { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter MaterialFactor_YW { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter GeometryFactor_YR { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultUnitParameter IdleRunningPowerLoss_PV0 { get; set; } = new DoubleDefaultUnitParameter(1, Power.Watt);
        public DoubleDefaultUnitParameter BearingPowerLoss_PVLR { get; set; } = new DoubleDefaultUnitParameter(1, Power.Watt);
        public DoubleDefaultUnitParameter SealingPowerLoss_PVD { get; set; } = new DoubleDefaultUnitParameter(1, Power.Watt);
        public DoubleDefaultUnitParameter MeshingPowerLoss_PVz { get; set; } = new DoubleDefaultUnitParameter(1, Power.Watt);

        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            // Only the final EfficiencyTab is checked for null. StrengthIsoDin, OutputWindows and
            // Coefficient are dereferenced directly, so they must be present when this runs.
            WormStandardOperationalСharacteristicsIso.WormResultCalculation.CoefficientWindow.Efficiency efficiency = computedWormData.StrengthIsoDin.OutputWindows.Coefficient.EfficiencyTab;

            // With no efficiency output, return early and keep the existing values.
            if (efficiency == null)
                return;
            // Each parameter loads from the field of the same name on the computed tab, so
            // renaming either side needs the matching rename on the other.
            MeanLubricantFilmThickness_hstar.Load(efficiency.MeanLubricantFilmThickness_hstar);
            BaseFrictionCoefficient_mu0T.Load(efficiency.BaseFrictionCoefficient_mu0T);
            SizeFactor_YS.Load(efficiency.SizeFactor_YS);
            GeometryFactor_YG.Load(efficiency.GeometryFactor_YG);
            MaterialFactor_YW.Load(efficiency.MaterialFactor_YW);
            GeometryFactor_YR.Load(efficiency.GeometryFactor_YR);
            IdleRunningPowerLoss_PV0.Load(efficiency.IdleRunningPowerLoss_PV0);
            BearingPowerLoss_PVLR.Load(efficiency.BearingPowerLoss_PVLR);
            SealingPowerLoss_PVD.Load(efficiency.SealingPowerLoss_PVD);
            MeshingPowerLoss_PVz.Load(efficiency.MeshingPowerLoss_PVz);
        }
    }

    /// <summary>
    /// Wear coefficients plus the permissible wear type selection. The type is the only member
    /// Assign copies; the numeric values come from LoadIntermediate.
    /// </summary>
    public class StrengthInputCoeffWearLoadCapacity
    {
        public DoubleDefaultVarParameter ReferenceWearIntensity_JOT { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter LubricantStructureFactor_WS { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter LubricantStructureFactor_WML { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter StartFactor_WNS { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter PressureFactor_WH { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter MeanSlidingPath_sstar { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultUnitParameter MeanLubricantFilmThicknessMin_hminm { get; set; } = new DoubleDefaultUnitParameter(1, Length.Micrometer);
        public DoubleDefaultUnitParameter MaterialLossLimit_deltamlim { get; set; } = new DoubleDefaultUnitParameter(1, Mass.Milligram);
        public DoubleDefaultUnitParameter WheelNormalFlankLoss_deltaWlimn { get; set; } = new DoubleDefaultUnitParameter(1, Length.Millimeter);
        /// <summary>
        /// Starts at 0.1 mm, the only parameter in this tab whose initial value is not 1.
        /// </summary>
        public DoubleDefaultUnitParameter ToothRootThicknessLoss_deltas { get; set; } = new DoubleDefaultUnitParameter(0.1, Length.Millimeter);
        /// <summary>
        /// Holds the enum's default value until Assign or deserialization sets it; LoadIntermediate
        /// never touches it.
        /// </summary>
        public WormPermissibleWearTypeByIso14521 PermissibleWearType { get; set; }

        /// <summary>
        /// Copies the selection only and leaves the numeric parameters as they are. Calling Assign
        /// and then LoadIntermediate therefore gives the copied type together with freshly computed
        /// numbers.
        /// </summary>
        internal void Assign(StrengthInputCoeffWearLoadCapacity other)
        {
            PermissibleWearType = other.PermissibleWearType;
        }

        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            // Follows the same path as the other tabs and ends at WearLoadCapacityTab; the
            // intermediate objects on that path must not be null.
            WormStandardOperationalСharacteristicsIso.WormResultCalculation.CoefficientWindow.WearLoadCapacity wearLoadCapacity = computedWormData.StrengthIsoDin.OutputWindows.Coefficient.WearLoadCapacityTab;

            if (wearLoadCapacity == null)
                return;
            ReferenceWearIntensity_JOT.Load(wearLoadCapacity.ReferenceWearIntensity_JOT);
            LubricantStructureFactor_WS.Load(wearLoadCapacity.LubricantStructureFactor_WS);
            LubricantStructureFactor_WML.Load(wearLoadCapacity.LubricantStructureFactor_WML);
            StartFactor_WNS.Load(wearLoadCapacity.StartFactor_WNS);
            PressureFactor_WH.Load(wearLoadCapacity.PressureFactor_WH);
            MeanSlidingPath_sstar.Load(wearLoadCapacity.MeanSlidingPath_sstar);
            MeanLubricantFilmThicknessMin_hminm.Load(wearLoadCapacity.MeanLubricantFilmThicknessMin_hminm);
            MaterialLossLimit_deltamlim.Load(wearLoadCapacity.MaterialLossLimit_deltamlim);
            WheelNormalFlankLoss_deltaWlimn.Load(wearLoadCapacity.WheelNormalFlankLoss_deltaWlimn);
            ToothRootThicknessLoss_deltas.Load(wearLoadCapacity.ToothRootThicknessLoss_deltas);
        }
    }

    /// <summary>
    /// Pitting coefficients. The moduli, the pitting strength and the stress limit are in
    /// megapascals, the rest are unitless, and all start at 1.
    /// </summary>
    public class StrengthInputCoeffPittingResistance
    {
        public DoubleDefaultUnitParameter WheelElasticityModulus_E2 { get; set; } = new DoubleDefaultUnitParameter(1, Pressure.Megapascal);
        public DoubleDefaultVarParameter WheelPoissonRatio_nu2 { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultUnitParameter ElasticityEquivalentModulus_Ered { get; set; } = new DoubleDefaultUnitParameter(1, Pressure.Megapascal);
        public DoubleDefaultVarParameter MeanHertzianStress_pstarm { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultUnitParameter PittingStrength_SigmaHlimT { get; set; } = new DoubleDefaultUnitParameter(1, Pressure.Megapascal);
        public DoubleDefaultVarParameter LifeFactor_Zh { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter VelocityFactor_Zv { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter SizeFactor_Zs { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter GearRatioFactor_Zu { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter LubricantFactor_Zoil { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultUnitParameter MeanContactStressLimit_SigmaHG { get; set; } = new DoubleDefaultUnitParameter(1, Pressure.Megapascal);

        /// <summary>
        /// Loads eleven values. This tab has no Assign, unlike the wear and tooth root tabs, so
        /// copying a StrengthInputCoeff leaves it unchanged.
        /// </summary>
        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            WormStandardOperationalСharacteristicsIso.WormResultCalculation.CoefficientWindow.PittingResistance pittingResistance = computedWormData.StrengthIsoDin.OutputWindows.Coefficient.PittingResistanceTab;

            // When there is no pitting output, return with the current values.
            if (pittingResistance == null)
                return;
            WheelElasticityModulus_E2.Load(pittingResistance.WheelElasticityModulus_E2);
            WheelPoissonRatio_nu2.Load(pittingResistance.WheelPoissonRatio_nu2);
            ElasticityEquivalentModulus_Ered.Load(pittingResistance.ElasticityEquivalentModulus_Ered);
            MeanHertzianStress_pstarm.Load(pittingResistance.MeanHertzianStress_pstarm);
            PittingStrength_SigmaHlimT.Load(pittingResistance.PittingStrength_SigmaHlimT);
            LifeFactor_Zh.Load(pittingResistance.LifeFactor_Zh);
            VelocityFactor_Zv.Load(pittingResistance.VelocityFactor_Zv);
            SizeFactor_Zs.Load(pittingResistance.SizeFactor_Zs);
            GearRatioFactor_Zu.Load(pittingResistance.GearRatioFactor_Zu);
            LubricantFactor_Zoil.Load(pittingResistance.LubricantFactor_Zoil);
            MeanContactStressLimit_SigmaHG.Load(pittingResistance.MeanContactStressLimit_SigmaHG);
        }
    }

    /// <summary>
    /// Holds a single deflection limit in millimetres.
    /// </summary>
    public class StrengthInputCoeffDeflection
    {
        public DoubleDefaultUnitParameter DeflectionLimitingValue_deltalim { get; set; } = new DoubleDefaultUnitParameter(1, Length.Millimeter);

        /// <summary>
        /// Copies one value. A null DeflectionTab leaves it at its current value, which is 1 mm on
        /// a new instance.
        /// </summary>
        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            WormStandardOperationalСharacteristicsIso.WormResultCalculation.CoefficientWindow.Deflection deflection = computedWormData.StrengthIsoDin.OutputWindows.Coefficient.DeflectionTab;

            if (deflection == null)
                return;
            DeflectionLimitingValue_deltalim.Load(deflection.DeflectionLimitingValue_deltalim);
        }
    }

    /// <summary>
    /// Tooth root coefficients together with the shear endurance limit type selection.
    /// </summary>
    public class StrengthInputCoeffToothRootStrength
    {
        public DoubleDefaultVarParameter ContactFactor_Yepsilon { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter FormFactor_YF { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter MeanToothRootThickness_sft2 { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter LeadFactor_Ygamma { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultVarParameter RimThicknessFactor_YK { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultUnitParameter ShearEnduranceLimit_tauFlimT { get; set; } = new DoubleDefaultUnitParameter(1, Pressure.Megapascal);
        public DoubleDefaultVarParameter LifeFactor_YNL { get; set; } = new DoubleDefaultVarParameter(1);
        public DoubleDefaultUnitParameter ShearStressLimitAtToothRoot_tauFG { get; set; } = new DoubleDefaultUnitParameter(1, Pressure.Megapascal);
        /// <summary>
        /// The enum choice that Assign copies. It starts at the enum's default value, and
        /// LoadIntermediate leaves it alone.
        /// </summary>
        public WormShearEnduranceLimitTypeByIso14521 ShearEnduranceLimitType { get; set; }

        internal void Assign(StrengthInputCoeffToothRootStrength other)
        {
            ShearEnduranceLimitType = other.ShearEnduranceLimitType;
        }

        /// <summary>
        /// Loads the eight numeric parameters from ToothRootStrengthTab and stops early when that
        /// tab is null.
        /// </summary>
        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            WormStandardOperationalСharacteristicsIso.WormResultCalculation.CoefficientWindow.ToothRootStrength toothRootStrength = computedWormData.StrengthIsoDin.OutputWindows.Coefficient.ToothRootStrengthTab;

            if (toothRootStrength == null)
                return;
            ContactFactor_Yepsilon.Load(toothRootStrength.ContactFactor_Yepsilon);
            FormFactor_YF.Load(toothRootStrength.FormFactor_YF);
            MeanToothRootThickness_sft2.Load(toothRootStrength.MeanToothRootThickness_sft2);
            LeadFactor_Ygamma.Load(toothRootStrength.LeadFactor_Ygamma);
            RimThicknessFactor_YK.Load(toothRootStrength.RimThicknessFactor_YK);
            ShearEnduranceLimit_tauFlimT.Load(toothRootStrength.ShearEnduranceLimit_tauFlimT);
            LifeFactor_YNL.Load(toothRootStrength.LifeFactor_YNL);
            ShearStressLimitAtToothRoot_tauFG.Load(toothRootStrength.ShearStressLimitAtToothRoot_tauFG);
        }
    }

    /// <summary>
    /// The oil sump temperature limit in degrees Celsius and the cooling capacity in watts, both
    /// starting at 1.
    /// </summary>
    public class StrengthInputCoeffTemperature
    {
        public DoubleDefaultUnitParameter OilSumpTemperatureLimilt_ThetaSlim { get; set; } = new DoubleDefaultUnitParameter(1, Temperature.CelsiusDegree);
        public DoubleDefaultUnitParameter CoolingCapacity_PK { get; set; } = new DoubleDefaultUnitParameter(1, Power.Watt);

        /// <summary>
        /// Like the other tabs, returns without change when TemperatureTab is null. This tab has no
        /// Assign, so its values change only through loading or direct setting.
        /// </summary>
        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            WormStandardOperationalСharacteristicsIso.WormResultCalculation.CoefficientWindow.Temperature temperature = computedWormData.StrengthIsoDin.OutputWindows.Coefficient.TemperatureTab;

            if (temperature == null)
                return;
            OilSumpTemperatureLimilt_ThetaSlim.Load(temperature.OilSumpTemperatureLimilt_ThetaSlim);
            CoolingCapacity_PK.Load(temperature.CoolingCapacity_PK);
        }
    }
}
