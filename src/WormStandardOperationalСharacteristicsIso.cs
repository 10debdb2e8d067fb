/*
 * Computes worm-gear load capacity values (efficiency and power losses, wear, pitting, worm
 * deflection, tooth-root shear and lubricant temperature), using either the Iso14521 or the
 * Din3996 variant of each formula. CalculateStrength copies geometry from the WormGearData, and
 * loading, material, lubrication and override inputs from the gear pair, into a local
 * WormInputParameters. It then runs the steps in a fixed order, because later steps read values
 * that earlier ones stored in the result object. The nested static helpers hold the formulas and
 * tables. Wherever a coefficient has UserInput set, the entered value replaces the computed one.
 * Results are finally copied into OutputWindows, and each safety factor is paired with its
 * minimum.
 */
using System;
using SelroLia.Gears.Plugin.Worm;
using static SelroLia.Gears.Plugin.WormStandardOperationalСharacteristicsIso.WormDynamicParametrs;

namespace SelroLia.Gears.Plugin
{
  /// <summary>
  /// Holds everything one strength calculation produces. Each property groups one calculation area
  /// and starts as a fresh instance, so CalculateStrength can write into nested members directly.
  /// The static helpers in the nested classes return new objects that replace these defaults.
  /// </summary>
  internal class WormStandardOperationalСharacteristicsIso
  {
    public WormInputParameters Input { get; set; } = new WormInputParameters();
    /// <summary>
    /// Intermediate quantities shared across steps: speeds, torques and forces, contact and film
    /// parameters, friction and power losses, and the wear path. The wear, pitting, deflection and
    /// tooth-root steps read these members, so they must be filled first.
    /// </summary>
    public WormDynamicParametrs DynamicParam { get; set; } = new WormDynamicParametrs();
    public WormWearLoadCapacity WearLoadCapacity { get; set; } = new WormWearLoadCapacity();
    public WormPittingResistanceParametrs PittingResistance { get; set; } = new WormPittingResistanceParametrs();
    public WormDeflection Deflection { get; set; } = new WormDeflection();
    public WormToothRootStrengthParametrs ToothRootStrength { get; set; } = new WormToothRootStrengthParametrs();
    /// <summary>
    /// Temperature results. Which of the two sub-objects gets filled depends on LubricationType,
    /// and WheelBulkTemperature_ThetaM set here is read by the film-thickness step that follows.
    /// </summary>
    public WormCalculationTemperature Temperature { get; set; } = new WormCalculationTemperature();
    /// <summary>
    /// Display snapshot filled at the end of CalculateStrength. Several members are assigned object
    /// references taken from the calculation areas (WormSterngthParameter values and LoadTab), so
    /// those objects are shared between the two places rather than duplicated.
    /// </summary>
    public WormResultCalculation OutputWindows { get; set; } = new WormResultCalculation();

    /// <summary>
    /// Normalized input for one run, grouped like the input tabs. CalculateStrength builds its own
    /// instance from the gear pair and the WormGearData and passes it to the static helpers, which
    /// only read it.
    /// </summary>
    internal class WormInputParameters
    {
      /// <summary>
      /// Worm material constants, lubricant data, and the wheel material and lubrication choices.
      /// The two viscosities are the points through which LubricantKinematicViscosityCalc fits its
      /// viscosity-temperature line. The three enums select table rows in most later steps.
      /// </summary>
      internal class WormMaterialAndLubrication
      {
        /// <summary>
        /// Housing and wheel flags. WellRibbedHousingMadeOutOfCastIron only affects the validity
        /// flag of the oil sump temperature. HousingWithFan switches the sump-temperature formula
        /// set and doubles the sealing loss. ImmersedWheel selects the reference lubrication type
        /// under Iso14521, and when it is false Kf drops to 0.8.
        /// </summary>
        internal class SplashLubricationParameters
        {
          public bool WellRibbedHousingMadeOutOfCastIron { get; set; } = true;
          public bool HousingWithFan { get; set; } = true;
          public bool ImmersedWheel { get; set; } = true;

          public SplashLubricationParameters() { }
        }
        /// <summary>
        /// Spray lubrication inputs. The gap Thetaout minus Thetain drives CoolingCapacityCalc, and
        /// the mean of the two is the spray temperature. With the defaults 25 and 30, the gap is 5
        /// and the mean is 27.5.
        /// </summary>
        internal class SprayLubricationParameters
        {
          public double OilEntranceTemperature_Thetain { get; set; } = 25.0;
          public double OilEntranceTemperature_Thetaout { get; set; } = 30.0;
          public double SprayQuantity_Qoil { get; set; } = 0.1;

          public SprayLubricationParameters() { }
        }

        public double WormPoissonRatio_nu1 { get; set; }
        public double WormElasticityModulus_E1 { get; set; }
        public double WormFlanksRoughness_Rz1 { get; set; }
        /// <summary>
        /// Viscosity at 40 degrees, since LubricantKinematicViscosityCalc pairs it with 40 + 273.
        /// Together with KinematicViscosity_nu100 it fixes the log-log viscosity line, and the sump
        /// temperature formulas also use it divided by 100.
        /// </summary>
        public double KinematicViscosity_nu40 { get; set; } = 200.0;
        public double KinematicViscosity_nu100 { get; set; } = 50.0;
        /// <summary>
        /// Treated as the density at 15 degrees: MeanLubricantFilmThicknessMinCalc scales it by
        /// 1/(1 + k·(ThetaM − 15)), while CoolingCapacityCalc uses it unscaled.
        /// </summary>
        public double LubricantDensity_rooil { get; set; } = 1.0;
        /// <summary>
        /// Wheel material selects the modulus, Poisson ratio, friction, wear, pitting and
        /// tooth-root tables. Under Din3996, CalculateStrength replaces it with the mapped DIN
        /// material choice.
        /// </summary>
        public WormWheelMaterialTypeByIso14521 WormWheelMaterialType { get; set; }
        /// <summary>
        /// Selects the temperature path (bath or spray) and, through ReferenceLubricationType, the
        /// friction and reference wear curves.
        /// </summary>
        public WormLubricationTypeByIso14521 LubricationType { get; set; }
        /// <summary>
        /// Additive type selects most lubricant-dependent constants: the friction and wear curves,
        /// Calfa and k, WS, Zoil, the sump temperature oil factor and the sump temperature limit.
        /// </summary>
        public WormLubricationAdditiveTypeByIso14521 LubricationAdditiveType { get; set; }

        public SplashLubricationParameters SplashLubricationParam { get; set; } = new SplashLubricationParameters();
        public SprayLubricationParameters SprayLubricationParam { get; set; } = new SprayLubricationParameters();
        /// <summary>
        /// Chooses the friction and reference wear intensity formula sets for bronze wheels.
        /// CalculateStrength overwrites it from LubricationType; if LubricationType is neither bath
        /// nor spray, this SprayLubrication default stays in effect.
        /// </summary>
        public WormReferenceLubricationTypeByIso14521 ReferenceLubricationType { get; set; } = WormReferenceLubricationTypeByIso14521.SprayLubrication;
      }
      /// <summary>
      /// Gear geometry copied from WormGearData. Angles passed to Math.Tan and Math.Cos are in
      /// radians. NormalPressureAngle_alfanDg is the same angle in degrees and is used only inside
      /// the regressions for pstarm and hstar.
      /// </summary>
      internal class WormGeometry
      {
        public double WheelRimWidth_b2R { get; set; }
        /// <summary>
        /// Face width. The pstarm and hstar helpers compare it with the standard or DIN width for
        /// their width correction and validity flag. It also enters the asin of flank-loss limit
        /// type c and the denominator of the tooth-root shear stress.
        /// </summary>
        public double WheelFaceWidth_b2H { get; set; }
        public double AxialModule_mx1 { get; set; }
        public double AxialPitch_px1 { get; set; }
        public double DiameterQuotient_q1 { get; set; }
        public double GearRatio_u { get; set; }
        public double CentreDistance_a { get; set; }
        public double ProfileShiftCoefficientWheel_x2 { get; set; }
        public double NormalPressureAngle_alfan { get; set; }
        public double NormalPressureAngle_alfanDg { get; set; }
        /// <summary>
        /// Lead angle in radians. Its tangent sets the mesh efficiency and the sliding path, and
        /// its cosine converts between normal and tooth-thickness wear quantities, so a value near
        /// zero makes the 1/tan terms very large.
        /// </summary>
        public double ReferenceLeadAngle_gammam1 { get; set; }

        public WormDoublePair ReferenceDiameter_dm { get; set; } = new WormDoublePair();
        public WormDoublePair TeethNumber_z { get; set; } = new WormDoublePair();
        public WormDoublePair TipDiameter_da { get; set; } = new WormDoublePair();
        public WormDoublePair RootDiameter_df { get; set; } = new WormDoublePair();
        /// <summary>
        /// Profile C gets its own coefficient sets in the pstarm, hstar and sliding path formulas;
        /// every other profile type shares the second set.
        /// </summary>
        public WormProfilesType ProfilesType { get; set; }
        public double OutsideDiameter_de2 { get; set; }
        /// <summary>
        /// Read under Iso14521 only: as π·(1 − s*) in the flank-loss limit of type a, and in the
        /// worm thread thickness px1·(1 − s*). Din3996 uses fixed values there that equal s* = 0.5.
        /// </summary>
        public double ThreadThicknessCoefficientWorm_starSmx1 { get; set; }
      }
      /// <summary>
      /// Load case. RotationalSpeed_n and NominalOutputTorque_TN belong to the shaft named by
      /// PowerInputType; the other shaft's speed and torque are derived through GearRatio_u and the
      /// efficiency.
      /// </summary>
      internal class WormLoading
      {
        public WormDrivingTypeByIso14521 DrivingType { get; set; }
        public WormPowerInputType PowerInputType { get; set; } = WormPowerInputType.ByWheel;

        public double NominalOutputTorque_TN { get; set; } = 50.0;
        public double RotationalSpeed_n { get; set; } = 500.0;
        /// <summary>
        /// Multiplies the nominal torque once, at the start of CalculateStrength, so every torque,
        /// force and stress downstream already includes it.
        /// </summary>
        public double DynamicFactor_KA { get; set; } = 1.0;
        /// <summary>
        /// Operating hours. They drive LifeFactor_Zh and the load cycle count NL, and NL in turn
        /// sets the wear path and LifeFactor_YNL.
        /// </summary>
        public double LifeTime_Lh { get; set; } = 5000.0;
        /// <summary>
        /// Starts per hour. The start factor is 1 + 0.015·NS, so the default 10 gives 1.15. Din3996
        /// caps the factor at 3, which is reached at about 133 starts.
        /// </summary>
        public double StartPerHourNumber_NS { get; set; } = 10.0;
      }
      /// <summary>
      /// Bearing layout, rim thickness, accuracy grade and ambient temperature. WormDeflectionCalc
      /// picks its formula by whether BearingSpacing_l11 and BearingSpacing_l12 differ, and
      /// AccordingAccuracyGradeDIN only matters for bronze wheels in LifeFactor_YNL.
      /// </summary>
      internal class WormOther
      {
        /// <summary>
        /// Selects the bearing loss factor; a type other than TwoFixed or LocatedNonLocated gives a
        /// bearing loss of 0.
        /// </summary>
        public WormBearingTypeByIso14521 BearingType { get; set; }
        public double BearingSpacing_l1 { get; set; }
        public double BearingSpacing_l11 { get; set; }
        public double BearingSpacing_l12 { get; set; }
        /// <summary>
        /// Rim thickness sk; the ratio sk/mx sets the rim thickness factor YK and its validity.
        /// </summary>
        public double RimThickness_sk { get; set; }
        public WormAccordingAccuracyGradeDINByIso14521 AccordingAccuracyGradeDIN { get; set; }

        /// <summary>
        /// Base of the oil sump temperature: OilSumpTemperaturCalc adds its heating terms to this
        /// value.
        /// </summary>
        public double AmbientTemperature_Theta0 { get; set; } = 20.0;
      }

      /// <summary>
      /// User overrides grouped by result tab. Each WormCoefficientWindowParameters pairs a value
      /// with UserInput. Where UserInput is true, CalculateStrength or the helper uses Value in
      /// place of the computed number, right after that number is computed, so later steps see the
      /// override.
      /// </summary>
      internal class CoefficientWindow
      {
        /// <summary>
        /// Overrides for the friction, efficiency and power loss steps.
        /// </summary>
        internal class Efficiency
        {
          public WormCoefficientWindowParameters MeanLubricantFilmThickness_hstar { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters BaseFrictionCoefficient_mu0T { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters SizeFactor_YS { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters GeometryFactor_YG { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters MaterialFactor_YW { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters GeometryFactor_YR { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters IdleRunningPowerLoss_PV0 { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters BearingPowerLoss_PVLR { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters SealingPowerLoss_PVD { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters MeshingPowerLoss_PVz { get; set; } = new WormCoefficientWindowParameters();
        }
        /// <summary>
        /// Overrides for the wear step, plus the choice of permissible wear rule.
        /// </summary>
        internal class WearLoadCapacity
        {
          public WormCoefficientWindowParameters ReferenceWearIntensity_JOT { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters LubricantStructureFactor_WS { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters LubricantStructureFactor_WML { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters StartFactor_WNS { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters PressureFactor_WH { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters MeanSlidingPath_sstar { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters MeanLubricantFilmThicknessMin_hminm { get; set; } = new WormCoefficientWindowParameters();
          /// <summary>
          /// Selects which rule WheelNormalFlankLossLimitCalc applies (a, b, c or d). It is a
          /// choice rather than an override, so it has no UserInput flag.
          /// </summary>
          public WormPermissibleWearTypeByIso14521 PermissibleWearType { get; set; }
          /// <summary>
          /// Read only by permissible wear type c, where it is divided by a geometry term and a
          /// material constant to give a flank loss limit.
          /// </summary>
          public WormCoefficientWindowParameters MaterialLossLimit_deltamlim { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters WheelNormalFlankLoss_deltaWlimn { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters ToothRootThicknessLoss_deltas { get; set; } = new WormCoefficientWindowParameters();
        }
        /// <summary>
        /// Overrides for the pitting step, including the wheel material constants that feed Ered.
        /// </summary>
        internal class PittingResistance
        {
          public WormCoefficientWindowParameters WheelElasticityModulus_E2 { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters WheelPoissonRatio_nu2 { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters ElasticityEquivalentModulus_Ered { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters MeanHertzianStress_pstarm { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters PittingStrength_SigmaHlimT { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters LifeFactor_Zh { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters VelocityFactor_Zv { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters SizeFactor_Zs { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters GearRatioFactor_Zu { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters LubricantFactor_Zoil { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters MeanContactStressLimit_SigmaHG { get; set; } = new WormCoefficientWindowParameters();
        }
        internal class Deflection
        {
          public WormCoefficientWindowParameters DeflectionLimitingValue_deltalim { get; set; } = new WormCoefficientWindowParameters();
        }
        /// <summary>
        /// Overrides for the tooth-root step, plus the choice of endurance limit table.
        /// </summary>
        internal class ToothRootStrength
        {
          public WormCoefficientWindowParameters ContactFactor_Yepsilon { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters FormFactor_YF { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters MeanToothRootThickness_sft2 { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters LeadFactor_Ygamma { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters RimThicknessFactor_YK { get; set; } = new WormCoefficientWindowParameters();
          /// <summary>
          /// Chooses between the Maximum and Reduced endurance limit tables in
          /// ShearStressLimitParametersCalc. If neither matches, tauFlimT stays 0 unless it is
          /// overridden.
          /// </summary>
          public WormShearEnduranceLimitTypeByIso14521 ShearEnduranceLimitType { get; set; }
          public WormCoefficientWindowParameters ShearEnduranceLimit_tauFlimT { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters LifeFactor_YNL { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters ShearStressLimitAtToothRoot_tauFG { get; set; } = new WormCoefficientWindowParameters();
        }
        /// <summary>
        /// Overrides for the temperature step: the sump limit for the bath path and the cooling
        /// capacity for the spray path.
        /// </summary>
        internal class Temperature
        {
          public WormCoefficientWindowParameters OilSumpTemperatureLimilt_ThetaSlim { get; set; } = new WormCoefficientWindowParameters();
          public WormCoefficientWindowParameters CoolingCapacity_PK { get; set; } = new WormCoefficientWindowParameters();
        }

        public Efficiency EfficiencyTab { get; set; } = new Efficiency();
        public WearLoadCapacity WearLoadCapacityTab { get; set; } = new WearLoadCapacity();
        public PittingResistance PittingResistanceTab { get; set; } = new PittingResistance();
        public Deflection DeflectionTab { get; set; } = new Deflection();
        public ToothRootStrength ToothRootStrengthTab { get; set; } = new ToothRootStrength();
        public Temperature TemperatureTab { get; set; } = new Temperature();
      }
      
      /// <summary>
      /// Selects between the Iso14521 and Din3996 variants wherever the formulas differ. For any
      /// other value, both the ISO-only and the DIN-only branches are skipped and their defaults
      /// remain.
      /// </summary>
      public WormStrengthStandard Standard { get; set; }
      
      public WormMaterialAndLubrication MaterialAndLubrication { get; set; } = new WormMaterialAndLubrication();
      public WormGeometry Geometry { get; set; } = new WormGeometry();
      public WormLoading Loading { get; set; } = new WormLoading();
      public WormOther Other { get; set; } = new WormOther();
      
      public CoefficientWindow Coefficients { get; set; } = new CoefficientWindow();
    }

    /// <summary>
    /// Intermediate results grouped by calculation section. A using static directive on this class
    /// lets CalculateStrength and OutputWindows name its nested types, such as ForceParameters and
    /// EfficiencyAndPowerLoss, without the outer class name.
    /// </summary>
    internal class WormDynamicParametrs
    {
      #region 4.1 Forces and Powers:
      /// <summary>
      /// Speeds, torques, powers and forces. Each WormDoublePair holds the worm value in Worm and
      /// the wheel value in Wheel; WormRotationalSpeed_n holds both shaft speeds.
      /// </summary>
      internal class ForceParameters
      {
        public WormDoublePair Torque_T { get; set; } = new WormDoublePair();
        public WormDoublePair Power_P { get; set; } = new WormDoublePair();
        public WormDoublePair WormRotationalSpeed_n { get; set; } = new WormDoublePair();
        /// <summary>
        /// Set as 2000·T/dm for each member; Fxm and Frm are derived from these two values.
        /// </summary>
        public WormDoublePair TangentialForce_Ftm { get; set; } = new WormDoublePair();
        /// <summary>
        /// Filled crosswise from Ftm: the worm member is minus the wheel Ftm, and the wheel member
        /// is minus the worm Ftm.
        /// </summary>
        public WormDoublePair TangentialForce_Fxm { get; set; } = new WormDoublePair();
        /// <summary>
        /// Computed for the driving member from its Ftm, then copied to the other member: negated
        /// when the worm drives, unchanged when the wheel drives.
        /// </summary>
        public WormDoublePair TangentialForce_Frm { get; set; } = new WormDoublePair();
        /// <summary>
        /// Computed once from dm1, n1 and the lead angle, before any friction value.
        /// BaseFrictionCoefficientCalc, VelocityFactor_Zv and the pitting validity checks for
        /// aluminium bronze and the cast irons all read it.
        /// </summary>
        public double SlidingVelocity_vg { get; set; }        

        /// <summary>
        /// Power from speed in revolutions per minute and torque: n·T·2π/60, which is torque times
        /// angular velocity. Example: 1500 and 20 give 1500·20·0.10472 ≈ 3141.6.
        /// </summary>
        public static double PowerCalc(double rotationalSpeed_n, double torque_T)
        {
          return rotationalSpeed_n * torque_T * (2.0 * Math.PI / 60.0);
        }
      }
      #endregion
      #region 4.3 Physical Characteristics:
      /// <summary>
      /// Contact and lubrication quantities: the Hertzian stress and film thickness coefficients
      /// from geometry regressions, the equivalent modulus, the mean contact stress, and the
      /// minimum film thickness that feeds the wear calculation.
      /// </summary>
      internal class PhysicalParameters
      {
        /// <summary>
        /// Intermediate values of MeanLubricantFilmThicknessMinCalc, kept for later use.
        /// WearIntensityParametersCalc reads DynamicViscosity_eta0M again for the structure factor
        /// WS.
        /// </summary>
        internal class MeanLubricantFilmThicknessParameters
        {
          /// <summary>
          /// Set from the additive to 1.7e-8, 1.4e-8 or 1.3e-8; it enters the film thickness as
          /// Calfa^0.6.
          /// </summary>
          public double Coefficient_Calfa { get; set; }
          public double DynamicViscosity_eta0M { get; set; }
          public double LubricantDensity_rooilM { get; set; }
          /// <summary>
          /// Density temperature constant k, set to 0.0007, 0.00076 or 0.00077 by additive, or left
          /// at 0 for any other additive.
          /// </summary>
          public double LubricantConstant_k { get; set; }
          public double MeanLubricantFilmThicknessMinValue { get; set; }
        }
        
        /// <summary>
        /// Dimensionless stress coefficient with a validity flag; the pitting step uses it through
        /// MeanContactStressCalc.
        /// </summary>
        public WormSterngthParameter MeanHertzianStress_pstarm { get; set; } = new WormSterngthParameter();
        public WormSterngthParameter MeanLubricantFilmThickness_hstar { get; set; } = new WormSterngthParameter();
        public MeanLubricantFilmThicknessParameters MeanLubricantFilmThicknessParam { get; set; } = new MeanLubricantFilmThicknessParameters();

        /// <summary>
        /// Set only under Iso14521, so it stays 0 under Din3996; RadbreiteByDin_b2H is the reverse.
        /// The helpers receive both widths, but each reads only the one matching the standard.
        /// </summary>
        public double StandardEffectiveWormWheelFacewidth_b2Hstd { get; set; }
        public double RadbreiteByDin_b2H { get; set; }
        /// <summary>
        /// Sliding path coefficient s*, used as a multiplier of the wear path.
        /// </summary>
        public double MeanSlidingPath_sstar { get; set; }
        public double MeanContactStress_SigmaHm { get; set; }
        public double ElasticityEquivalentModulus_Ered { get; set; }
        /// <summary>
        /// Minimum film thickness hminm, computed or entered. The wear structure factors and KW
        /// read it.
        /// </summary>
        public double MeanLubricantFilmThicknessMin_hminm { get; set; }

        /// <summary>
        /// Estimates the Hertzian stress coefficient by regression on a/dm1, x2, q1, z2, the
        /// pressure angle in degrees and z1/q1. Profile C uses one coefficient set and all other
        /// profile types use the other. Under Iso14521, a face width narrower than b2Hstd scales
        /// the value up. Each standard sets the validity flag from its own face-width bound.
        /// </summary>
        public static WormSterngthParameter MeanHertzianStressCalc(WormStrengthStandard standard, WormInputParameters.WormGeometry geom, double standardEffectiveWormWheelFacewidth_b2Hstd, double radbreiteByDin_b2H) 
        {
          var result = new WormSterngthParameter();
          // The x2·|x2|^3.18 term keeps the sign of x2 while avoiding Math.Pow on a negative base
          // with a fractional exponent, which would give NaN.
          if (geom.ProfilesType == WormProfilesType.C)
            result.Value = 0.1401 + 0.1866 * geom.CentreDistance_a / geom.ReferenceDiameter_dm.Worm + 0.0595 * geom.ProfileShiftCoefficientWheel_x2 * Math.Pow(Math.Abs(geom.ProfileShiftCoefficientWheel_x2), 3.18) + 0.0419 * geom.DiameterQuotient_q1 - 0.00288 * geom.TeethNumber_z.Wheel - 0.0089 * geom.NormalPressureAngle_alfanDg + 35.1417 * (geom.ProfileShiftCoefficientWheel_x2 + 0.005657) * Math.Pow(geom.TeethNumber_z.Worm / geom.DiameterQuotient_q1, 2.6872) / geom.TeethNumber_z.Wheel;
          else
            result.Value = 0.1794 + 0.2389 * geom.CentreDistance_a / geom.ReferenceDiameter_dm.Worm + 0.0761 * geom.ProfileShiftCoefficientWheel_x2 * Math.Pow(Math.Abs(geom.ProfileShiftCoefficientWheel_x2), 3.18) + 0.0536 * geom.DiameterQuotient_q1 - 0.00369 * geom.TeethNumber_z.Wheel - 0.01136 * geom.NormalPressureAngle_alfanDg + 44.9814 * (geom.ProfileShiftCoefficientWheel_x2 + 0.005657) * Math.Pow(geom.TeethNumber_z.Worm / geom.DiameterQuotient_q1, 2.6872) / geom.TeethNumber_z.Wheel;
          if (standard == WormStrengthStandard.Iso14521)
          {
            if (geom.WheelFaceWidth_b2H < standardEffectiveWormWheelFacewidth_b2Hstd)
            {
              // Quadratic width correction. With d = b2Hstd − b2H it reduces to 1 + d/(300·mx) +
              // 14·d²/(300·mx²), which equals 1 at d = 0, so the corrected curve joins the
              // uncorrected one. Example: mx = 4, d = 5 gives (350 + 20 + 4800)/4800 ≈ 1.077.
              double modfactor1 = (14.0 * Math.Pow(geom.WheelFaceWidth_b2H, 2) - (28.0 * standardEffectiveWormWheelFacewidth_b2Hstd + geom.AxialModule_mx1) * geom.WheelFaceWidth_b2H + 300.0 * Math.Pow(geom.AxialModule_mx1, 2) + 14.0 * Math.Pow(standardEffectiveWormWheelFacewidth_b2Hstd, 2) + standardEffectiveWormWheelFacewidth_b2Hstd * geom.AxialModule_mx1) / (300.0 * Math.Pow(geom.AxialModule_mx1, 2));
              result.Value *= modfactor1;
            }
            // The value stays valid while the width shortfall is at most 2.5·mx. With mx = 4, a
            // face width down to b2Hstd − 10 still counts as valid.
            if (geom.WheelFaceWidth_b2H < standardEffectiveWormWheelFacewidth_b2Hstd - 2.5 * geom.AxialModule_mx1)
              result.ValidRangeByStandard = false;
            else
              result.ValidRangeByStandard = true;
          }
          if (standard == WormStrengthStandard.Din3996)
          {
            // Under Din3996 the flag is only ever cleared here, so it keeps its default true when
            // the width reaches the DIN bound or when that bound is NaN.
            if (geom.WheelFaceWidth_b2H < radbreiteByDin_b2H)
              result.ValidRangeByStandard = false;
          }
          return result;
        }
        /// <summary>
        /// Estimates the mean film thickness coefficient hstar from the same geometry inputs as
        /// pstarm, as a product of polynomial factors. It applies the same standard-specific width
        /// correction and validity rules. The result feeds GeometryFactor_YG and the minimum film
        /// thickness.
        /// </summary>
        public static WormSterngthParameter MeanLubricantFilmThicknessCalc(WormStrengthStandard standard, WormInputParameters.WormGeometry geom, double standardEffectiveWormWheelFacewidth_b2Hstd, double radbreiteByDin_b2H) 
        {
          var result = new WormSterngthParameter();
          // Helper diameter sqrt(6·mx·dm1 − 9·mx²) + mx. Example: mx = 4, dm1 = 40 gives sqrt(816)
          // + 4 ≈ 32.57. If dm1 is below 1.5·mx, the root is taken of a negative number and the
          // result becomes NaN.
          double dfworm = Math.Sqrt(6.0 * geom.AxialModule_mx1 * geom.ReferenceDiameter_dm.Worm - 9.0 * Math.Pow(geom.AxialModule_mx1, 2)) + geom.AxialModule_mx1;
          if (geom.ProfilesType == WormProfilesType.C)
            result.Value = -0.511 + 0.0000037904 * Math.Pow(geom.TeethNumber_z.Wheel, -0.0847) * Math.Pow(geom.NormalPressureAngle_alfanDg, 0.0595) * (0.0000007947 * geom.ProfileShiftCoefficientWheel_x2 + 0.00005927) * ((1.0 - 0.038 * geom.DiameterQuotient_q1) * geom.DiameterQuotient_q1 + 65.576) * ((108.8547 * geom.TeethNumber_z.Worm / geom.DiameterQuotient_q1 - 1.0) * geom.TeethNumber_z.Worm / geom.DiameterQuotient_q1 - 3294.921) * ((0.003291 * dfworm + 1.0) * dfworm - 13064.58);
          else
            result.Value = -0.393 + 0.0000029157 * Math.Pow(geom.TeethNumber_z.Wheel, -0.0847) * Math.Pow(geom.NormalPressureAngle_alfanDg, 0.0595) * (0.0000007947 * geom.ProfileShiftCoefficientWheel_x2 + 0.00005927) * ((1.0 - 0.038 * geom.DiameterQuotient_q1) * geom.DiameterQuotient_q1 + 65.576) * ((108.8547 * geom.TeethNumber_z.Worm / geom.DiameterQuotient_q1 - 1.0) * geom.TeethNumber_z.Worm / geom.DiameterQuotient_q1 - 3294.921) * ((0.003291 * dfworm + 1.0) * dfworm - 13064.58);
          if (standard == WormStrengthStandard.Iso14521)
          {
            if (geom.WheelFaceWidth_b2H < standardEffectiveWormWheelFacewidth_b2Hstd)
            {
              // Width correction for hstar. With d = b2Hstd − b2H it reduces to 1 − d/(75·mx) −
              // 2·d²/(75·mx²), so a narrower face lowers hstar. Example: mx = 4, d = 5 gives (1200
              // − 20 − 50)/1200 ≈ 0.942.
              double modfactor1 = (-2.0 * Math.Pow(geom.WheelFaceWidth_b2H, 2) + (4.0 * standardEffectiveWormWheelFacewidth_b2Hstd + geom.AxialModule_mx1) * geom.WheelFaceWidth_b2H + 75.0 * Math.Pow(geom.AxialModule_mx1, 2) - 2.0 * Math.Pow(standardEffectiveWormWheelFacewidth_b2Hstd, 2) - standardEffectiveWormWheelFacewidth_b2Hstd * geom.AxialModule_mx1) / (75.0 * Math.Pow(geom.AxialModule_mx1, 2));
              result.Value *= modfactor1;
            }
            if (geom.WheelFaceWidth_b2H < standardEffectiveWormWheelFacewidth_b2Hstd - 2.5 * geom.AxialModule_mx1)
              result.ValidRangeByStandard = false;
            else
              result.ValidRangeByStandard = true;
          }
          if (standard == WormStrengthStandard.Din3996)
          {
            if (geom.WheelFaceWidth_b2H < radbreiteByDin_b2H)
              result.ValidRangeByStandard = false;
          }
          return result;
        }
        /// <summary>
        /// Mean sliding path coefficient: a constant, plus a term in the gear ratio, plus a term in
        /// 1/tan of the lead angle, which dominates for small lead angles. Example for a non-C
        /// profile with u = 20 and a lead angle of 0.1 rad: 0.78 + 4.2 + 5.6/0.1003 ≈ 60.8.
        /// </summary>
        public static double MeanSlidingPathCalc(WormInputParameters.WormGeometry geom) 
        {
          if (geom.ProfilesType == WormProfilesType.C)
            return 0.94 + 0.25 * geom.GearRatio_u + 6.7 / Math.Tan(geom.ReferenceLeadAngle_gammam1);
          else
            return 0.78 + 0.21 * geom.GearRatio_u + 5.6 / Math.Tan(geom.ReferenceLeadAngle_gammam1);
        }
        /// <summary>
        /// Equivalent modulus 2/((1 − ν1²)/E1 + (1 − ν2²)/E2). Example: E1 = 210000 and ν1 = 0.3
        /// with a bronze wheel (88300, 0.35) give 2/(4.33e-6 + 9.94e-6) ≈ 140100.
        /// </summary>
        public static double ElasticityEquivalentModulusCalc(WormDoublePair poissonRatio_nu, WormDoublePair elasticityModulus_E)
        {
          return 2.0 / ((1.0 - Math.Pow(poissonRatio_nu.Worm, 2)) / elasticityModulus_E.Worm + (1.0 - Math.Pow(poissonRatio_nu.Wheel, 2)) / elasticityModulus_E.Wheel);
        }
        /// <summary>
        /// Table of wheel moduli. A material not listed keeps 100000; the nickel bronzes and grey
        /// cast iron share 98100.
        /// </summary>
        public static double WheelElasticityModulusByMaterialType(WormWheelMaterialTypeByIso14521 material) 
        {
          double result = 100000.0;
          if (material == WormWheelMaterialTypeByIso14521.Bronze)
            result = 88300.0;
          if (material == WormWheelMaterialTypeByIso14521.NickelBronze_GC || material == WormWheelMaterialTypeByIso14521.NickelBronze_GZ)
            result = 98100.0;
          if (material == WormWheelMaterialTypeByIso14521.AluminiumBronze)
            result = 122600.0;
          if (material == WormWheelMaterialTypeByIso14521.SpheroidalGraphiteCastIron)
            result = 175000.0;
          if (material == WormWheelMaterialTypeByIso14521.GreyCastIron)
            result = 98100.0;
          return result;
        }
        /// <summary>
        /// Table of wheel Poisson ratios: 0.35 for the bronzes, and 0.3 for the cast irons and any
        /// unlisted material.
        /// </summary>
        public static double WheelPoissonRatioByMaterialType(WormWheelMaterialTypeByIso14521 material)
        {
          double result = 0.3;
          if (material == WormWheelMaterialTypeByIso14521.Bronze)
            result = 0.35;
          if (material == WormWheelMaterialTypeByIso14521.NickelBronze_GC || material == WormWheelMaterialTypeByIso14521.NickelBronze_GZ)
            result = 0.35;
          if (material == WormWheelMaterialTypeByIso14521.AluminiumBronze)
            result = 0.35;
          if (material == WormWheelMaterialTypeByIso14521.SpheroidalGraphiteCastIron)
            result = 0.3;
          if (material == WormWheelMaterialTypeByIso14521.GreyCastIron)
            result = 0.3;
          return result;
        }// Iso 14521
        /// <summary>
        /// Mean contact stress 4/π·sqrt(pstarm·T2·1000·Ered/a³). Example: pstarm = 1.0, T2 = 500,
        /// Ered = 140000 and a = 100 give sqrt(70000) ≈ 264.6, times 1.273, about 337.
        /// </summary>
        public static double MeanContactStressCalc(double centreDistance_a, double wheelTorque_T2, double meanHertzianStress_pstarm, double elasticityEquivalentModulus_Ered) 
        {
          return 4.0 / Math.PI * Math.Pow(meanHertzianStress_pstarm * wheelTorque_T2 * 1000.0 * elasticityEquivalentModulus_Ered / Math.Pow(centreDistance_a, 3.0), 0.5);
        }
        /// <summary>
        /// Viscosity at a temperature in degrees from the two reference viscosities, assuming
        /// log10(log10(ν + 0.7)) is linear in log10 of absolute temperature. Iso14521 fits slope
        /// and intercept through the 40 and 100 degree points. Din3996 uses rounded constants:
        /// −13.129 matches 1/log10(313/373) and 2.496 matches log10(313). At 40 degrees the ISO
        /// path returns nu40 exactly.
        /// </summary>
        public static double LubricantKinematicViscosityCalc(WormStrengthStandard standard, WormInputParameters.WormMaterialAndLubrication materialAndLubrication, double temperature) 
        {
          double exponentA313 = Math.Log10(Math.Log10(materialAndLubrication.KinematicViscosity_nu40 + 0.7) / Math.Log10(materialAndLubrication.KinematicViscosity_nu100 + 0.7)) / Math.Log10((40.0 + 273.0) / (100.0 + 273.0));
          if (standard == WormStrengthStandard.Din3996)
            exponentA313 = -13.129 * Math.Log10(Math.Log10(materialAndLubrication.KinematicViscosity_nu40 + 0.7) / Math.Log10(materialAndLubrication.KinematicViscosity_nu100 + 0.7));
          double constB = Math.Log10(Math.Log10(materialAndLubrication.KinematicViscosity_nu40 + 0.7)) - exponentA313 * Math.Log10(40.0 + 273.0);
          if (standard == WormStrengthStandard.Din3996)
            constB = Math.Log10(Math.Log10(materialAndLubrication.KinematicViscosity_nu40 + 0.7)) - 2.496 * exponentA313;
          // logn0 is log10(ν + 0.7), so the return line undoes both logarithms and the 0.7 offset.
          double logn0 = Math.Pow(10.0, exponentA313 * Math.Log10(temperature + 273.0) + constB);
          return Math.Pow(10.0, logn0) - 0.7;
        }
        /// <summary>
        /// Computes the minimum film thickness. It picks Calfa and the density constant k by
        /// additive, corrects the density to the wheel bulk temperature, gets the viscosity there
        /// and multiplies the power-law terms. ThetaM must already be set by the temperature step.
        /// For an additive outside the three listed, Calfa stays 0 and the film thickness comes out
        /// 0.
        /// </summary>
        public static MeanLubricantFilmThicknessParameters MeanLubricantFilmThicknessMinCalc(WormInputParameters input, double wormRotationalSpeed_n1, double wheelTorque_T2, double meanLubricantFilmThickness_hstar, double elasticityEquivalentModulus_Ered, double wheelBulkTemperature_ThetaM, double meshingPowerLoss_PVz) 
        {
          MeanLubricantFilmThicknessParameters result = new MeanLubricantFilmThicknessParameters();
          if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Mineral)
            result.Coefficient_Calfa = 0.000000017;
          if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
            result.Coefficient_Calfa = 0.000000014;
          if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
            result.Coefficient_Calfa = 0.000000013;
          if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Mineral)
            result.LubricantConstant_k = 0.0007;
          if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
            result.LubricantConstant_k = 0.00076;
          if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
            result.LubricantConstant_k = 0.00077;
          double rooil = input.MaterialAndLubrication.LubricantDensity_rooil;
          // Density at ThetaM. Example: rooil = 0.9, mineral k = 0.0007 and ThetaM = 75 give
          // 0.9/1.042 ≈ 0.864.
          result.LubricantDensity_rooilM = rooil / (1.0 + result.LubricantConstant_k * (wheelBulkTemperature_ThetaM - 15.0));
          double n0 = LubricantKinematicViscosityCalc(input.Standard, input.MaterialAndLubrication, wheelBulkTemperature_ThetaM);
          // Dynamic viscosity as kinematic viscosity times density divided by 1000. The wear
          // structure factor WS reads this value again.
          result.DynamicViscosity_eta0M = n0 * result.LubricantDensity_rooilM / 1000.0;
          // The exponents make the film grow with viscosity, worm speed and centre distance, and
          // shrink weakly with wheel torque. Example: a wheel torque of 50 contributes a divisor
          // of 50^0.13 ≈ 1.66.
          result.MeanLubricantFilmThicknessMinValue = 21.0 * meanLubricantFilmThickness_hstar * Math.Pow(result.Coefficient_Calfa, 0.6) * Math.Pow(result.DynamicViscosity_eta0M, 0.7) * Math.Pow(wormRotationalSpeed_n1, 0.7) * Math.Pow(input.Geometry.CentreDistance_a, 1.39) * Math.Pow(elasticityEquivalentModulus_Ered, 0.03) / Math.Pow(wheelTorque_T2, 0.13);
          return result;
        } 
      }
      #endregion
      #region 4.4 V,eta - Calculation:
      /// <summary>
      /// Friction, efficiency and power losses. The Efficiency part turns a base friction
      /// coefficient into the mean tooth friction and the mesh efficiency. PowerLoss holds the four
      /// loss terms whose sum gives the total efficiency.
      /// </summary>
      internal class EfficiencyAndPowerLoss
      {
        internal class Efficiency
        {
          public WormSterngthParameter BaseFrictionCoefficient_mu0T { get; set; } = new WormSterngthParameter();

          /// <summary>
          /// Mesh efficiency from lead angle and friction. It gives a provisional wheel torque and
          /// the meshing power loss; the final torques use TotalEfficiency_etages instead.
          /// </summary>
          public double GearEfficiency_etaz { get; set; }
          /// <summary>
          /// Product mu0T·YS·YG·YW·YR, formed in CalculateStrength. Through atan(muzm) it also
          /// enters the radial forces and the worm deflection.
          /// </summary>
          public double MeanToothFrictionCoefficient_muzm { get; set; }
          public double SizeFactor_YS { get; set; }
          public double GeometryFactor_YG { get; set; }
          public double MaterialFactor_YW { get; set; }
          public double GeometryFactor_YR { get; set; }

          /// <summary>
          /// Mesh efficiency with friction angle ρ = atan(μ): tan γ / tan(γ + ρ) when the worm
          /// drives, tan(γ − ρ) / tan γ when the wheel drives. Example: γ = 0.1 rad and μ = 0.04
          /// give 0.712 and 0.599. The wheel-driving value turns negative when γ &lt; ρ, and any
          /// other driving type returns 0.
          /// </summary>
          public static double GearEfficiencyCalc(WormDrivingTypeByIso14521 drivingType, double referenceLeadAngle_gammam1, double meanToothFrictionCoefficient_muzm)
          {
            double result = 0.0;
            if (drivingType == WormDrivingTypeByIso14521.WormDrivingWheel)
              result = Math.Tan(referenceLeadAngle_gammam1) / Math.Tan(referenceLeadAngle_gammam1 + Math.Atan(meanToothFrictionCoefficient_muzm));
            if (drivingType == WormDrivingTypeByIso14521.WheelDrivingWorm)
              result = Math.Tan(referenceLeadAngle_gammam1 - Math.Atan(meanToothFrictionCoefficient_muzm)) / Math.Tan(referenceLeadAngle_gammam1);
            return result;
          }// Iso 14521
          /// <summary>
          /// Base friction coefficient by wheel material and lubricant; each curve falls with
          /// sliding velocity and is capped at its maximum. Bronze wheels also branch on
          /// ReferenceLubricationType, cast iron wheels do not. Example for bronze, spray and
          /// mineral oil at vg = 4: 0.028 + 0.026/4.17^0.76 ≈ 0.037. At vg = 0 the curve gives
          /// 0.128, so the cap returns 0.1. Uncovered combinations leave Value at 0.
          /// </summary>
          public static WormSterngthParameter BaseFrictionCoefficientCalc(WormInputParameters.WormMaterialAndLubrication materialAndLubrication, double slidingVelocity_vg) 
          {
            var result = new WormSterngthParameter();
            if (materialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze || 
              materialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.Bronze || materialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.NickelBronze_GC || 
              materialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.NickelBronze_GZ)
            {
              if (materialAndLubrication.ReferenceLubricationType == WormReferenceLubricationTypeByIso14521.SprayLubrication)
              {
                if (materialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Mineral)
                {
                  result.Value = 0.028 + 0.026 / Math.Pow(slidingVelocity_vg + 0.17, 0.76);
                  if (result.Value > 0.1)
                    result.Value = 0.1;
                }
                if (materialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
                {
                  result.Value = 0.026 + 0.017 / Math.Pow(slidingVelocity_vg + 0.17, 0.92);
                  if (result.Value > 0.096)
                    result.Value = 0.096;
                }
                if (materialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
                {
                  result.Value = 0.02 + 0.02 / Math.Pow(slidingVelocity_vg + 0.2, 0.97);
                  if (result.Value > 0.094)
                    result.Value = 0.094;
                  // Aluminium bronze with polyglycol still gets a value, but the value is flagged
                  // as outside the standard's range.
                  if (materialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze)
                    result.ValidRangeByStandard = false;
                }
              }
              if (materialAndLubrication.ReferenceLubricationType == WormReferenceLubricationTypeByIso14521.DipLubrication)
              {
                if (materialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Mineral)
                {
                  result.Value = 0.033 + 0.0079 / Math.Pow(slidingVelocity_vg + 0.2, 1.55);
                  if (result.Value > 0.1)
                    result.Value = 0.1;
                }
                if (materialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
                {
                  result.Value = 0.027 + 0.0056 / Math.Pow(slidingVelocity_vg + 0.15, 1.63);
                  if (result.Value > 0.096)
                    result.Value = 0.096;
                }
                if (materialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
                {
                  result.Value = 0.024 + 0.0032 / Math.Pow(slidingVelocity_vg + 0.1, 1.71);
                  if (result.Value > 0.094)
                    result.Value = 0.094;
                  if (materialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze)
                    result.ValidRangeByStandard = false;
                }
              }
            }
            // Cast iron wheels share one curve for mineral and polyalphaolefin oils and use a
            // lower one for polyglycol; both are capped at 0.1.
            if (materialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.GreyCastIron || materialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.SpheroidalGraphiteCastIron)
            {
              if (materialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Mineral ||
                materialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
              {
                result.Value = 0.055 + 0.015 / Math.Pow(slidingVelocity_vg + 0.2, 0.87);
                if (result.Value > 0.1)
                  result.Value = 0.1;
              }
              if (materialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
              {
                result.Value = 0.034 + 0.015 / Math.Pow(slidingVelocity_vg + 0.19, 0.97);
                if (result.Value > 0.1)
                  result.Value = 0.1;
              }
            }
            return result;
          }
          /// <summary>
          /// Size factor by centre distance: a fixed value up to 65, sqrt(100/a) up to 250, and a
          /// fixed value above. The Din3996 constants sqrt(20/13) and sqrt(0.4) equal the middle
          /// formula at 65 and 250, so the DIN curve is continuous; the ISO constants 1.24 and
          /// 0.632 are those values rounded. Example: a = 100 gives 1.0.
          /// </summary>
          public static double SizeFactorCalc(WormStrengthStandard standard, double centreDistance_a)
          {
            double result = 1.0;
            if (centreDistance_a <= 65.0)
            {
              result = 1.24;
              if (standard == WormStrengthStandard.Din3996)
                result = Math.Pow(20.0 / 13.0, 0.5);
            }
            else if (centreDistance_a > 65.0 && centreDistance_a <= 250.0)
              result = Math.Pow(100.0 / centreDistance_a, 0.5);
            else
            {
              result = 0.632;
              if (standard == WormStrengthStandard.Din3996)
                result = Math.Pow(0.4, 0.5);
            }
            return result;
          }// Iso 14521
          /// <summary>
          /// Material factor table; an unlisted material keeps 1.0.
          /// </summary>
          public static double MaterialFactorCalc(WormWheelMaterialTypeByIso14521 material)
          {
            double result = 1.0;
            if (material == WormWheelMaterialTypeByIso14521.Bronze)
              result = 1.0;
            if (material == WormWheelMaterialTypeByIso14521.NickelBronze_GC || material == WormWheelMaterialTypeByIso14521.NickelBronze_GZ)
              result = 0.95;
            if (material == WormWheelMaterialTypeByIso14521.AluminiumBronze)
              result = 1.10;
            if (material == WormWheelMaterialTypeByIso14521.SpheroidalGraphiteCastIron)
              result = 1.0;
            if (material == WormWheelMaterialTypeByIso14521.GreyCastIron)
              result = 1.05;
            return result;
          }// Iso 14521
        }
        /// <summary>
        /// The four power losses. CalculateStrength adds them into TotalPowerLoss_PV, which
        /// TotalEfficiencyCalc sets against the shaft power.
        /// </summary>
        internal class PowerLoss
        {
          public double IdleRunningPowerLoss_PV0 { get; set; }
          public double BearingPowerLoss_PVLR { get; set; }
          public double SealingPowerLoss_PVD { get; set; }
          public double MeshingPowerLoss_PVz { get; set; }

          /// <summary>
          /// Bearing loss proportional to wheel power, a^0.44, gear ratio and 1/dm2, with factor
          /// 0.03 for two fixed bearings and 0.013 for located/non-located; any other type gives 0.
          /// Example: P2 = 3000, a = 100, u = 20, dm2 = 160 give 0.03·3000·7.59·20/160 ≈ 85.
          /// </summary>
          public static double BearingPowerLossCalc(WormInputParameters input, double power_PWheel) 
          {
            double result = 0.0;
            if (input.Other.BearingType == WormBearingTypeByIso14521.TwoFixed)
              result = 0.03 * power_PWheel * Math.Pow(input.Geometry.CentreDistance_a, 0.44) * input.Geometry.GearRatio_u / input.Geometry.ReferenceDiameter_dm.Wheel;
            if (input.Other.BearingType == WormBearingTypeByIso14521.LocatedNonLocated)
              result = 0.013 * power_PWheel * Math.Pow(input.Geometry.CentreDistance_a, 0.44) * input.Geometry.GearRatio_u / input.Geometry.ReferenceDiameter_dm.Wheel;
            return result;
          }// Iso 14521
        }

        /// <summary>
        /// Overall efficiency including all four losses; it sets the final torque of the shaft
        /// whose torque was not given.
        /// </summary>
        public double TotalEfficiency_etages { get; set; }
        public double TotalPowerLoss_PV { get; set; }

        /// <summary>
        /// Overall efficiency from the known power P and the total loss PV. When P is the input
        /// power (worm drives and power given by worm, or wheel drives and power given by wheel),
        /// it is (P − PV)/P. When P is the output power, it is P/(P + PV). Example: P = 3000, PV =
        /// 400 give 0.867 versus 0.882. Unrecognised combinations return 0.
        /// </summary>
        public static double TotalEfficiencyCalc(WormDrivingTypeByIso14521 drivingType, WormPowerInputType powerInputType, double power_PV, double power_P) 
        {
          if (drivingType == WormDrivingTypeByIso14521.WormDrivingWheel)
          {
            if (powerInputType == WormPowerInputType.ByWorm)
              return (power_P - power_PV) / power_P; 
            else if (powerInputType == WormPowerInputType.ByWheel)
              return power_P / (power_P + power_PV);
            else
              return 0.0;
          }
          else if (drivingType == WormDrivingTypeByIso14521.WheelDrivingWorm)
          {
            if (powerInputType == WormPowerInputType.ByWorm)
              return power_P / (power_P + power_PV);
            else if (powerInputType == WormPowerInputType.ByWheel)
              return (power_P - power_PV) / power_P;
            else
              return 0.0;
          }
          else
            return 0.0;
        }// Iso 14521 стр 37

        public Efficiency EfficiencyParam { get; set; } = new Efficiency();
        public PowerLoss PowerLossParam { get; set; } = new PowerLoss();
      }
      #endregion
      #region 4.7 Wear Path
      /// <summary>
      /// Load cycles and wear path; NL also sets LifeFactor_YNL in the tooth-root check.
      /// </summary>
      internal class WearPathParameters
      {
        /// <summary>
        /// Wear path sWm; multiplied by the wear intensity JW it gives the normal flank loss.
        /// </summary>
        public double WearPath_sWm { get; set; }
        /// <summary>
        /// Number of wheel load cycles over the lifetime, Lh·n1·60/u.
        /// </summary>
        public double StressCyclesNumber_NL { get; set; }
      }
      #endregion

      public ForceParameters ForceParam { get; set; } = new ForceParameters();
      public PhysicalParameters PhysicalParam { get; set; } = new PhysicalParameters();
      public EfficiencyAndPowerLoss Loss { get; set; } = new EfficiencyAndPowerLoss();
      public WearPathParameters WearPath { get; set; } = new WearPathParameters();
    }
    #region 5.2 Wear Load Capacity
    /// <summary>
    /// Wear check. The wear intensity JW times the wear path gives the normal flank loss ΔWn, which
    /// is compared with the permissible loss as SW = ΔWnlim/ΔWn.
    /// </summary>
    internal class WormWearLoadCapacity
    {
      /// <summary>
      /// Intermediate factors of the wear intensity, kept for display; WearIntensityValue holds the
      /// resulting JW.
      /// </summary>
      internal class WearIntensityParameters
      {
        public WormSterngthParameter WearIntensityValue { get; set; } = new WormSterngthParameter();
        public WormSterngthParameter ReferenceWearIntensity_JOT { get; set; } = new WormSterngthParameter();
        public WormSterngthParameter LubricantStructureFactor_WML { get; set; } = new WormSterngthParameter();

        /// <summary>
        /// KW = hminm·WS·WH, the film measure that the reference wear intensity curves take as
        /// input.
        /// </summary>
        public double FilmThicknessParameter_KW { get; set; }
        public double LubricantStructureFactor_WS { get; set; }
        public double StartFactor_WNS { get; set; }
        public double PressureFactor_WH { get; set; }

        /// <summary>
        /// Lubricant structure factor WML, looked up by wheel material and additive. The validity
        /// flag is cleared for aluminium bronze with polyglycol and, under Iso14521, for aluminium
        /// bronze with mineral oil once hminm reaches 0.07. An additive outside the three listed
        /// leaves Value at 0, which makes JW 0.
        /// </summary>
        public static WormSterngthParameter LubricantStructureFactorCalc(WormStrengthStandard standard, WormInputParameters.WormMaterialAndLubrication materialInpit, double meanLubricantFilmThicknessMin_hminm) 
        {
          WormSterngthParameter result = new WormSterngthParameter();
          if (materialInpit.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze && materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
            result.ValidRangeByStandard = false;
          else
            result.ValidRangeByStandard = true;
          if (standard == WormStrengthStandard.Iso14521 && materialInpit.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze &&
              materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Mineral && meanLubricantFilmThicknessMin_hminm >= 0.07)
            result.ValidRangeByStandard = false;
          if (materialInpit.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.NickelBronze_GZ)
          {
            if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Mineral)
              result.Value = 1.0;
            if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
              result.Value = 1.0;
            if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
              result.Value = 1.75;
          }
          if (materialInpit.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.NickelBronze_GC)
          {
            if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Mineral)
              result.Value = 4.1;
            if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
              result.Value = 4.1;
            if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
              result.Value = 4.1;
          }
          if (materialInpit.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.Bronze)
          {
            if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Mineral)
              result.Value = 1.6;
            if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
              result.Value = 1.6;
            if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
              result.Value = 2.25;
          }
          if (materialInpit.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze)
          {
            if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Mineral)
              result.Value = 1.0;
            if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
              result.Value = 1.0;
            if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
              result.Value = 1.0;
          }
          if (materialInpit.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.SpheroidalGraphiteCastIron)
          {
            if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Mineral)
              result.Value = 1.0;
            if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
              result.Value = 1.0;
            if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
              result.Value = 1.0;
          }
          if (materialInpit.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.GreyCastIron)
          {
            if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Mineral)
              result.Value = 1.0;
            if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
              result.Value = 1.0;
            if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
              result.Value = 1.0;
          }
          return result;
        }
        /// <summary>
        /// Reference wear intensity JOT as a falling power law in KW, chosen by wheel material,
        /// additive and, for the tin and nickel bronzes, reference lubrication type; mineral-oil
        /// curves are capped at 4e-7. Example for bronze, spray and mineral oil at KW = 0.05:
        /// 2.4e-11·0.05^-3.1 ≈ 2.6e-7. At KW = 0.04 the curve gives about 5.2e-7, so the cap
        /// applies. Uncovered combinations leave Value at 0.
        /// </summary>
        public static WormSterngthParameter ReferenceWearIntensityCalc(WormInputParameters.WormMaterialAndLubrication materialInpit, double filmThicknessParameter_KW) 
        {
          WormSterngthParameter result = new WormSterngthParameter();// 'Wertfetsinga
          // Aluminium bronze with polyglycol has no curve. The value 1.0 stays, because the
          // aluminium bronze block below only assigns values for mineral and polyalphaolefin oils.
          if (materialInpit.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze && materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
          {
            result.ValidRangeByStandard = false;
            result.Value = 1.0;
          }
          if (materialInpit.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.Bronze || materialInpit.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.NickelBronze_GC ||
            materialInpit.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.NickelBronze_GZ)
          {
            if (materialInpit.ReferenceLubricationType == WormReferenceLubricationTypeByIso14521.SprayLubrication)// Spritzschmierung
            {
              if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Mineral)
              {
                result.Value = 0.000000000024 * Math.Pow(filmThicknessParameter_KW, -3.1);
                if (result.Value > 0.0000004)
                  result.Value = 0.0000004;
              }
              if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
                result.Value = 0.000000000318 * Math.Pow(filmThicknessParameter_KW, -2.24);
              if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
                result.Value = 0.000000000127 * Math.Pow(filmThicknessParameter_KW, -2.24);
            }
            if (materialInpit.ReferenceLubricationType == WormReferenceLubricationTypeByIso14521.DipLubrication)//'EintauchSch
            {
              if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Mineral)
              {
                result.Value = 0.000000000065 * Math.Pow(filmThicknessParameter_KW, -2.68);
                if (result.Value > 0.0000004)// Wearfestintsgrenze
                  result.Value = 0.0000004;
              }
              if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
                result.Value = 0.000000000558 * Math.Pow(filmThicknessParameter_KW, -1.91);
              if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
                result.Value = 0.000000000223 * Math.Pow(filmThicknessParameter_KW, -1.91);
            }
          }
          if (materialInpit.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze)
          {
            if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Mineral)
            {
              result.Value = 0.000000005450 * Math.Pow(filmThicknessParameter_KW, -1.23);
              if (result.Value > 0.0000004)
                result.Value = 0.0000004;
            }
            if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
              result.Value = 0.000000016600 * Math.Pow(filmThicknessParameter_KW, -1.17);
          }
          if (materialInpit.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.GreyCastIron || materialInpit.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.SpheroidalGraphiteCastIron)
          {
            if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Mineral)
            {
              result.Value = 0.000000000090000 * Math.Pow(filmThicknessParameter_KW, -3.7);
              if (result.Value > 0.0000004)
                result.Value = 0.0000004;
            }
            if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
            {
              result.Value = 0.000000000090000 * Math.Pow(filmThicknessParameter_KW, -3.7);
              if (result.Value > 0.0000004)
                result.Value = 0.0000004;
            }
            if (materialInpit.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
              result.Value = 0.000000000580 * Math.Pow(filmThicknessParameter_KW, -1.58);
          }
          return result;
        }
      }

      public double WearSafetyFactor_SW { get; set; }
      /// <summary>
      /// Minimum wear safety; CalculateStrength sets it to 1.1.
      /// </summary>
      public double WearSafetyFactor_SWmin { get; set; }
      public double WheelNormalFlankLoss_deltaWn { get; set; }
      public double WheelNormalFlankLoss_deltaWlimn { get; set; }
      /// <summary>
      /// Starts at 0.1 until CalculateStrength overwrites it from ΔWn or from an entered value.
      /// </summary>
      public double ToothRootThicknessLoss_deltas { get; set; } = 0.1;

      public WormSterngthParameter WearIntensity_JW { get; set; } = new WormSterngthParameter();
      public WearIntensityParameters WearIntensityParam { get; set; } = new WearIntensityParameters();

      /// <summary>
      /// Builds the wear intensity factors in dependency order: WML, then WS, then WH, then KW =
      /// hminm·WS·WH, then JOT from KW, then WNS, and finally JW = JOT·WML·WNS. Each factor is
      /// replaced by its override immediately after being computed, so an entered WS or WH changes
      /// KW and therefore JOT.
      /// </summary>
      public static WearIntensityParameters WearIntensityParametersCalc(WormInputParameters input, double meanLubricantFilmThicknessMin_hminm, double meanContactStress_SigmaHm, double dynamicViscosity_eta0M)
      {
        WearIntensityParameters result = new WearIntensityParameters();
        result.LubricantStructureFactor_WML = WearIntensityParameters.LubricantStructureFactorCalc(input.Standard, input.MaterialAndLubrication, meanLubricantFilmThicknessMin_hminm);// Schmierstoffstrukturfaktor
        // The override changes only the value; the validity flag set by
        // LubricantStructureFactorCalc is kept.
        if (input.Coefficients.WearLoadCapacityTab.LubricantStructureFactor_WML.UserInput)
          result.LubricantStructureFactor_WML.Value = input.Coefficients.WearLoadCapacityTab.LubricantStructureFactor_WML.Value;
        if (input.Standard == WormStrengthStandard.Iso14521)
        {
          // WS is 1 for mineral oil and 1/eta0M^0.35 for the synthetic oils. Din3996 also sets it
          // back to 1 for polyalphaolefin with cast iron wheels. Example: eta0M = 0.05 gives
          // 0.05^-0.35 ≈ 2.85.
          if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Mineral)
            result.LubricantStructureFactor_WS = 1.0;// Schmierstoffstrukturfaktor
          if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin || input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
            result.LubricantStructureFactor_WS = 1.0 / Math.Pow(dynamicViscosity_eta0M, 0.35);
        }
        if (input.Standard == WormStrengthStandard.Din3996)
        {
          if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Mineral)
            result.LubricantStructureFactor_WS = 1.0;// Schmierstoffstrukturfaktor
          if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
          {
            result.LubricantStructureFactor_WS = 1.0 / Math.Pow(dynamicViscosity_eta0M, 0.35);
            if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.GreyCastIron || 
              input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.SpheroidalGraphiteCastIron)
              result.LubricantStructureFactor_WS = 1.0;
          }
          if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
            result.LubricantStructureFactor_WS = 1.0 / Math.Pow(dynamicViscosity_eta0M, 0.35);
        }
        if (input.Coefficients.WearLoadCapacityTab.LubricantStructureFactor_WS.UserInput)
          result.LubricantStructureFactor_WS = input.Coefficients.WearLoadCapacityTab.LubricantStructureFactor_WS.Value;
        if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.Bronze || input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.NickelBronze_GC ||
          input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.NickelBronze_GZ || input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze)
        {
          result.PressureFactor_WH = 1.0;
          // Pressure factor for the bronzes: 1 below 450 and (450/σHm)^4.5 from 450 on, where the
          // two meet. Example: σHm = 500 gives 0.9^4.5 ≈ 0.62.
          if (meanContactStress_SigmaHm >= 450.0)
            result.PressureFactor_WH = Math.Pow(450.0 / meanContactStress_SigmaHm, 4.5);
        }
        // Cast iron wheels use (300/σHm)^1.4 with no threshold, so the factor exceeds 1 below 300.
        // Example: σHm = 400 gives about 0.67.
        if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.GreyCastIron || input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.SpheroidalGraphiteCastIron)
          result.PressureFactor_WH = Math.Pow(300.0 / meanContactStress_SigmaHm, 1.4);// Druckfaktor
        if (input.Coefficients.WearLoadCapacityTab.PressureFactor_WH.UserInput)
          result.PressureFactor_WH = input.Coefficients.WearLoadCapacityTab.PressureFactor_WH.Value;

        result.FilmThicknessParameter_KW = meanLubricantFilmThicknessMin_hminm * result.LubricantStructureFactor_WS * result.PressureFactor_WH;// Schmierfilmdicke measure
        result.ReferenceWearIntensity_JOT = WearIntensityParameters.ReferenceWearIntensityCalc(input.MaterialAndLubrication, result.FilmThicknessParameter_KW);
        if (input.Coefficients.WearLoadCapacityTab.ReferenceWearIntensity_JOT.UserInput)
          result.ReferenceWearIntensity_JOT.Value = input.Coefficients.WearLoadCapacityTab.ReferenceWearIntensity_JOT.Value;

        result.StartFactor_WNS = 1.0 + 0.015 * input.Loading.StartPerHourNumber_NS;// Anlaufzahl
        // The Din3996 cap of 3 is applied before the override, so an entered start factor is used
        // uncapped.
        if (input.Standard == WormStrengthStandard.Din3996)
        {
          if (result.StartFactor_WNS > 3.0)
            result.StartFactor_WNS = 3.0;
        }
        if (input.Coefficients.WearLoadCapacityTab.StartFactor_WNS.UserInput)
          result.StartFactor_WNS = input.Coefficients.WearLoadCapacityTab.StartFactor_WNS.Value;

        result.WearIntensityValue.Value = result.ReferenceWearIntensity_JOT.Value * result.LubricantStructureFactor_WML.Value * result.StartFactor_WNS;
        if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze &&
          input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
          result.WearIntensityValue.ValidRangeByStandard = false;
        else
          result.WearIntensityValue.ValidRangeByStandard = true;
        // For aluminium bronze with mineral oil and hminm of at least 0.07, JW is set to 6e-7
        // whatever JOT, WML and WNS gave, including entered values. The JW validity flag stays
        // true here, even though LubricantStructureFactorCalc cleared its own flag under Iso14521.
        if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze && input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Mineral && meanLubricantFilmThicknessMin_hminm >= 0.07)
          result.WearIntensityValue.Value = 0.00000060;
        return result;
      }
      /// <summary>
      /// Permissible normal flank loss by PermissibleWearType: a from the remaining tooth
      /// thickness, b from the tooth-root thickness loss passed in, c from a permissible material
      /// loss, d as 0.3·mx·cos γ; with no matching type the result stays 1.0. Example for type a
      /// under Iso14521 with mx = 4, cos γ = 0.995, s* = 0.5 and tan αn = 0.364: 4·0.995·(1.571 −
      /// 0.728) ≈ 3.35. Type d gives 1.19.
      /// </summary>
      public static double WheelNormalFlankLossLimitCalc(WormInputParameters input, double toothRootThicknessLoss_deltas)
      {
        double result = 1.0;
        if (input.Coefficients.WearLoadCapacityTab.PermissibleWearType == WormPermissibleWearTypeByIso14521.a)
        {
          if (input.Standard == WormStrengthStandard.Iso14521)
            result = input.Geometry.AxialModule_mx1 * Math.Cos(input.Geometry.ReferenceLeadAngle_gammam1) * (Math.PI * (1.0 - input.Geometry.ThreadThicknessCoefficientWorm_starSmx1) - 2.0 * Math.Tan(input.Geometry.NormalPressureAngle_alfan));
          if (input.Standard == WormStrengthStandard.Din3996)
            result = input.Geometry.AxialModule_mx1 * Math.Cos(input.Geometry.ReferenceLeadAngle_gammam1) * (0.5 * Math.PI - 2.0 * Math.Tan(input.Geometry.NormalPressureAngle_alfan));
        }
        if (input.Coefficients.WearLoadCapacityTab.PermissibleWearType == WormPermissibleWearTypeByIso14521.b)
          result = toothRootThicknessLoss_deltas * Math.Cos(input.Geometry.ReferenceLeadAngle_gammam1);
        if (input.Coefficients.WearLoadCapacityTab.PermissibleWearType == WormPermissibleWearTypeByIso14521.c)
        {
          // Type c divisor built from z2, mx, dm1 and the angle asin(b2H/da1). If b2H exceeds da1,
          // the asin is NaN and so is the limit.
          double assistValue = input.Geometry.TeethNumber_z.Wheel * 2.0 * input.Geometry.AxialModule_mx1 * input.Geometry.ReferenceDiameter_dm.Worm * Math.Asin(input.Geometry.WheelFaceWidth_b2H / input.Geometry.TipDiameter_da.Worm) / (Math.Cos(input.Geometry.ReferenceLeadAngle_gammam1) * Math.Cos(input.Geometry.NormalPressureAngle_alfan));
          // Material constant for type c: 8.8 by default, 7.4 for aluminium bronze and 7.0 for the
          // cast irons.
          double assistThreadSection = 8.8;
          if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze)
            assistThreadSection = 7.4;
          if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.SpheroidalGraphiteCastIron || input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.GreyCastIron)
            assistThreadSection = 7.0;
          result = input.Coefficients.WearLoadCapacityTab.MaterialLossLimit_deltamlim.Value / (assistValue * assistThreadSection);
        }
        if (input.Coefficients.WearLoadCapacityTab.PermissibleWearType == WormPermissibleWearTypeByIso14521.d)// пользователь
          result = 0.3 * input.Geometry.AxialModule_mx1 * Math.Cos(input.Geometry.ReferenceLeadAngle_gammam1);
        return result;
      }// Iso 14521Iso 14521
      /// <summary>
      /// Converts normal flank loss to tooth-root thickness loss by dividing by cos γ. Example: ΔWn
      /// = 0.5 and γ = 0.1 rad give about 0.5025.
      /// </summary>
      public static double TootRrootThicknessLossCalc(double wheelNormalFlankLoss_deltaWn, double referenceLeadAngle_gammam1) 
      {
        return wheelNormalFlankLoss_deltaWn / Math.Cos(referenceLeadAngle_gammam1);
      }
    }
    #endregion
    #region 5.3 Pitting Resistance
    /// <summary>
    /// Pitting check. The permissible mean contact stress σHG is a material strength times five
    /// correction factors and is compared with σHm as SH = σHG/σHm.
    /// </summary>
    internal class WormPittingResistanceParametrs
    {
      internal class MeanContactStressLimitParameters
      {
        public WormSterngthParameter PittingStrength_SigmaHlimT { get; set; } = new WormSterngthParameter();

        public double MeanContactStressLimitValue { get; set; }
        public double LifeFactor_Zh { get; set; }
        public double VelocityFactor_Zv { get; set; }
        public double SizeFactor_Zs { get; set; }
        public double GearRatioFactor_Zu { get; set; }
        public double LubricantFactor_Zoil { get; set; }
      }

      /// <summary>
      /// SH = σHG/σHm, compared against the minimum 1.0 set in CalculateStrength.
      /// </summary>
      public double PittingSafetyFactor_SH { get; set; }
      public double PittingSafetyFactor_SHmin { get; set; }
      public double MeanContactStressLimit_SigmaHG { get; set; }

      public MeanContactStressLimitParameters ContactStressLimitParam { get; set; } = new MeanContactStressLimitParameters();

      /// <summary>
      /// Builds σHG = σHlimT·Zh·Zv·Zs·Zu·Zoil, applying each override right after its factor.
      /// Example for bronze with Lh = 5000, vg = 4, a = 100, u of at least 20.5 and mineral oil:
      /// 425·1.308·0.791·1·1·0.89 ≈ 391.
      /// </summary>
      public static MeanContactStressLimitParameters MeanContactStressLimitParametersCalc(WormInputParameters input, double slidingVelocity_vg) 
      {
        MeanContactStressLimitParameters result = new MeanContactStressLimitParameters();
        if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.Bronze)
          result.PittingStrength_SigmaHlimT.Value = 425.0;
        if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.NickelBronze_GC || input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.NickelBronze_GZ)
          result.PittingStrength_SigmaHlimT.Value = 520.0;
        if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze)
        {
          result.PittingStrength_SigmaHlimT.Value = 660.0;
          // For aluminium bronze and the cast irons, the strength is flagged invalid from vg = 0.5
          // upward; the value itself is kept.
          if (slidingVelocity_vg >= 0.5)
            result.PittingStrength_SigmaHlimT.ValidRangeByStandard = false;
        }
        if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.SpheroidalGraphiteCastIron)
        {
          result.PittingStrength_SigmaHlimT.Value = 490.0;
          if (slidingVelocity_vg >= 0.5)
            result.PittingStrength_SigmaHlimT.ValidRangeByStandard = false;
        }
        if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.GreyCastIron)
        {
          result.PittingStrength_SigmaHlimT.Value = 350.0;
          if (slidingVelocity_vg >= 0.5)
            result.PittingStrength_SigmaHlimT.ValidRangeByStandard = false;
        }
        // An entered strength also resets the validity flag to true.
        if (input.Coefficients.PittingResistanceTab.PittingStrength_SigmaHlimT.UserInput)
        {
          result.PittingStrength_SigmaHlimT.Value = input.Coefficients.PittingResistanceTab.PittingStrength_SigmaHlimT.Value;
          result.PittingStrength_SigmaHlimT.ValidRangeByStandard = true;
        }
        // Life factor (25000/Lh)^(1/6), capped at 1.6, which is reached for Lh below about 1490.
        // Example: Lh = 5000 gives 5^(1/6) ≈ 1.31. Lh above 25000 gives a factor below 1.
        result.LifeFactor_Zh = Math.Pow(25000.0 / input.Loading.LifeTime_Lh, 1.0 / 6.0);
        if (result.LifeFactor_Zh > 1.6)
          result.LifeFactor_Zh = 1.6;
        if (input.Coefficients.PittingResistanceTab.LifeFactor_Zh.UserInput)
          result.LifeFactor_Zh = input.Coefficients.PittingResistanceTab.LifeFactor_Zh.Value;
        // Velocity factor sqrt(5/(4 + vg)), equal to 1 at vg = 1. Example: vg = 4 gives about
        // 0.79.
        result.VelocityFactor_Zv = Math.Pow(5.0 / (4.0 + slidingVelocity_vg), 0.5);
        if (input.Coefficients.PittingResistanceTab.VelocityFactor_Zv.UserInput)
          result.VelocityFactor_Zv = input.Coefficients.PittingResistanceTab.VelocityFactor_Zv.Value;
        // Size factor sqrt(3000/(2900 + a)), equal to 1 at a = 100 and falling slowly for larger
        // centre distances.
        result.SizeFactor_Zs = Math.Pow(3000.0 / (2900.0 + input.Geometry.CentreDistance_a), 0.5);
        if (input.Coefficients.PittingResistanceTab.SizeFactor_Zs.UserInput)
          result.SizeFactor_Zs = input.Coefficients.PittingResistanceTab.SizeFactor_Zs.Value;
        // Gear ratio factor (u/20.5)^(1/6), held at 1 from u = 20.5 on. Example: u = 10 gives
        // about 0.89.
        result.GearRatioFactor_Zu = Math.Pow(input.Geometry.GearRatio_u / 20.5, 1.0 / 6.0);
        if (input.Geometry.GearRatio_u >= 20.5)
          result.GearRatioFactor_Zu = 1.0;
        if (input.Coefficients.PittingResistanceTab.GearRatioFactor_Zu.UserInput)
          result.GearRatioFactor_Zu = input.Coefficients.PittingResistanceTab.GearRatioFactor_Zu.Value;
        // Lubricant factor: 1.0 for polyglycol, 0.94 for polyalphaolefin, 0.89 for mineral oil.
        // Any other additive leaves 0, which makes σHG 0 unless an override is entered.
        if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
          result.LubricantFactor_Zoil = 1.0;
        if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
          result.LubricantFactor_Zoil = 0.94;
        if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Mineral)
          result.LubricantFactor_Zoil = 0.89;
        if (input.Coefficients.PittingResistanceTab.LubricantFactor_Zoil.UserInput)
          result.LubricantFactor_Zoil = input.Coefficients.PittingResistanceTab.LubricantFactor_Zoil.Value;
        result.MeanContactStressLimitValue = result.PittingStrength_SigmaHlimT.Value * result.LifeFactor_Zh * result.VelocityFactor_Zv * result.SizeFactor_Zs * result.GearRatioFactor_Zu * result.LubricantFactor_Zoil;
        return result;
      }
    }
    #endregion
    #region 5.4 Worm Deflection
    /// <summary>
    /// Worm deflection check. The computed deflection δm is compared with δlim, which defaults to
    /// 0.04·sqrt(mx), as Sδ = δlim/δm.
    /// </summary>
    internal class WormDeflection
    {
      public double DeflectionSafetyFactor_Sdelta { get; set; }
      public double DeflectionSafetyFactor_Sdeltamin { get; set; }
      public double WormDeflection_deltam { get; set; }
      public double DeflectionLimitingValue_deltalim { get; set; }

      /// <summary>
      /// Deflection from Ftm2 times sqrt(tan²(γ + ρ) + tan²αn/cos²γ), ρ = atan(muzm), divided by
      /// (1.1·df1)^4. Unequal spacings l11 and l12 use 3.2e-5·l11²·l12²/l1; otherwise 2e-6·l1³.
      /// With l11 = l12 = l1/2 both formulas agree, since 3.2e-5/16 = 2e-6. Example: l1 = 200, Ft2
      /// = 5000, γ = 0.1, μ = 0.04, αn = 0.349, df1 = 30 give about 0.026.
      /// </summary>
      public static double WormDeflectionCalc(WormInputParameters input, double wheelTangentialForce_Ftm2, double meanToothFrictionCoefficient_muzm) 
      {
        // The spacings are compared exactly as doubles, so any difference, however small, selects
        // the first formula.
        if (input.Other.BearingSpacing_l11 != input.Other.BearingSpacing_l12)
          return 0.000032 * Math.Pow(input.Other.BearingSpacing_l11, 2.0) * Math.Pow(input.Other.BearingSpacing_l12, 2.0) * wheelTangentialForce_Ftm2 * Math.Sqrt(Math.Pow(Math.Tan(input.Geometry.ReferenceLeadAngle_gammam1 + Math.Atan(meanToothFrictionCoefficient_muzm)), 2.0) + Math.Pow(Math.Tan(input.Geometry.NormalPressureAngle_alfan), 2.0) / Math.Pow(Math.Cos(input.Geometry.ReferenceLeadAngle_gammam1), 2.0)) / (Math.Pow(1.1 * input.Geometry.RootDiameter_df.Worm, 4.0) * input.Other.BearingSpacing_l1);
        else
          return 0.000002 * Math.Pow(input.Other.BearingSpacing_l1, 3.0) * wheelTangentialForce_Ftm2 * Math.Sqrt(Math.Pow(Math.Tan(input.Geometry.ReferenceLeadAngle_gammam1 + Math.Atan(meanToothFrictionCoefficient_muzm)), 2.0) + Math.Pow(Math.Tan(input.Geometry.NormalPressureAngle_alfan), 2.0) / Math.Pow(Math.Cos(input.Geometry.ReferenceLeadAngle_gammam1), 2.0)) / Math.Pow(1.1 * input.Geometry.RootDiameter_df.Worm, 4.0);
      }// Iso 14521
    }
    #endregion
    #region 5.5 Tooth Root Strength
    /// <summary>
    /// Tooth-root check. The shear stress τF comes from the wheel tangential force and shape
    /// factors, the limit τFG from an endurance limit and a life factor, and SF = τFG/τF.
    /// </summary>
    internal class WormToothRootStrengthParametrs
    {
      internal class ShearStressParameters
      {
        public WormSterngthParameter RimThicknessFactor_YK { get; set; } = new WormSterngthParameter();

        public double ShearStressAtToothRootValue { get; set; }
        public double ContactFactor_Yepsilon { get; set; }
        public double FormFactor_YF { get; set; }
        public double MeanToothRootThickness_sft2 { get; set; }
        public double LeadFactor_Ygamma { get; set; }
      }
      internal class ShearStressLimitParameters
      {
        public double ShearStressLimitAtToothRootValue { get; set; }
        public double ShearEnduranceLimit_tauFlimT { get; set; }
        public double LifeFactor_YNL { get; set; }
      }

      public double ToothBreakageSafetyFactor_SF { get; set; }
      public double ToothBreakageSafetyFactor_SFmin { get; set; }
      public double ShearStressAtToothRoot_tauF { get; set; }
      public double ShearStressLimitAtToothRoot_tauFG { get; set; }

      public ShearStressParameters ShearStressParam { get; set; } = new ShearStressParameters();
      public ShearStressLimitParameters ShearStressLimitParam { get; set; } = new ShearStressLimitParameters();

      /// <summary>
      /// Computes τF = Ft2·Yε·YF·Yγ·YK/(b2H·mx). The mean tooth root thickness starts from the
      /// thread thickness, loses Δs, gains (dm2 − df2)·tan αn/cos γ and is scaled by 1.06. YF =
      /// 2.9·mx/sft2 uses the final, possibly overridden, sft2. Example: mx = 4, px1 = 12.566, s* =
      /// 0.5, Δs = 0.1, dm2 − df2 = 9.6, tan αn = 0.364, cos γ = 0.995 give sft2 ≈ 10.28 and YF ≈
      /// 1.13.
      /// </summary>
      public static ShearStressParameters ShearStressParametersCalc(WormInputParameters input, double wheelTangentialForce_Ftm2, double toothRootThicknessLoss_deltas) 
      {
        ShearStressParameters result = new ShearStressParameters();
        result.ContactFactor_Yepsilon = 0.5;
        if (input.Coefficients.ToothRootStrengthTab.ContactFactor_Yepsilon.UserInput)
          result.ContactFactor_Yepsilon = input.Coefficients.ToothRootStrengthTab.ContactFactor_Yepsilon.Value;
        double toothThickness1 = input.Geometry.AxialPitch_px1 * (1.0 - input.Geometry.ThreadThicknessCoefficientWorm_starSmx1);
        if (input.Standard == WormStrengthStandard.Din3996)
          toothThickness1 = input.Geometry.AxialModule_mx1 * Math.PI / 2.0;
        // Δs is the value CalculateStrength derived from the wear step or took from an entry, so
        // heavier wear gives a thinner root and a larger YF.
        double meanToothThickness = toothThickness1 - toothRootThicknessLoss_deltas + (input.Geometry.ReferenceDiameter_dm.Wheel - input.Geometry.RootDiameter_df.Wheel) * Math.Tan(input.Geometry.NormalPressureAngle_alfan) / Math.Cos(input.Geometry.ReferenceLeadAngle_gammam1);
        result.MeanToothRootThickness_sft2 = 1.06 * meanToothThickness;// Mittlere Zahnkranzdicke
        if (input.Coefficients.ToothRootStrengthTab.MeanToothRootThickness_sft2.UserInput)
          result.MeanToothRootThickness_sft2 = input.Coefficients.ToothRootStrengthTab.MeanToothRootThickness_sft2.Value;
        result.FormFactor_YF = 2.9 * input.Geometry.AxialModule_mx1 / result.MeanToothRootThickness_sft2;
        if (input.Coefficients.ToothRootStrengthTab.FormFactor_YF.UserInput)
          result.FormFactor_YF = input.Coefficients.ToothRootStrengthTab.FormFactor_YF.Value;
        result.LeadFactor_Ygamma = 1.0 / Math.Cos(input.Geometry.ReferenceLeadAngle_gammam1);
        if (input.Coefficients.ToothRootStrengthTab.LeadFactor_Ygamma.UserInput)
          result.LeadFactor_Ygamma = input.Coefficients.ToothRootStrengthTab.LeadFactor_Ygamma.Value;
        result.RimThicknessFactor_YK.Value = 1.0;
        // YK is 1 while sk/mx is at least 2, and 1.043·ln(5.218·mx/sk) below that. At sk/mx = 2
        // this gives 1.043·ln 2.609 ≈ 1.0, so the two parts meet. Below sk/mx = 1 the value is
        // flagged invalid.
        if ((input.Other.RimThickness_sk / input.Geometry.AxialModule_mx1) < 2.0)
          result.RimThicknessFactor_YK.Value = 1.043 * Math.Log(5.218 * input.Geometry.AxialModule_mx1 / input.Other.RimThickness_sk);
        if ((input.Other.RimThickness_sk / input.Geometry.AxialModule_mx1) < 1.0)
          result.RimThicknessFactor_YK.ValidRangeByStandard = false;
        if (input.Coefficients.ToothRootStrengthTab.RimThicknessFactor_YK.UserInput)
          result.RimThicknessFactor_YK.Value = input.Coefficients.ToothRootStrengthTab.RimThicknessFactor_YK.Value;
        result.ShearStressAtToothRootValue = wheelTangentialForce_Ftm2 * result.ContactFactor_Yepsilon * result.FormFactor_YF * result.LeadFactor_Ygamma * result.RimThicknessFactor_YK.Value / (input.Geometry.WheelFaceWidth_b2H * input.Geometry.AxialModule_mx1);
        return result;
      }// Iso 14521
      /// <summary>
      /// Computes τFG = τFlimT·YNL. τFlimT comes from the Maximum or the Reduced table by wheel
      /// material. YNL depends on NL: a plateau below a threshold, then the power law (3e6/NL)^0.16
      /// up to 3e6 cycles (exponent 0.09 for grey cast iron), then 1. Bronzes pick the threshold by
      /// accuracy grade; the other materials use fixed thresholds.
      /// </summary>
      public static ShearStressLimitParameters ShearStressLimitParametersCalc(WormInputParameters input, double stressCyclesNumber_NL) 
      {
        ShearStressLimitParameters result = new ShearStressLimitParameters();
        if (input.Coefficients.ToothRootStrengthTab.ShearEnduranceLimitType == WormShearEnduranceLimitTypeByIso14521.Maximum)
        {
          if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.Bronze)// maximale
            result.ShearEnduranceLimit_tauFlimT = 92.0;
          if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.NickelBronze_GC || input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.NickelBronze_GZ)
            result.ShearEnduranceLimit_tauFlimT = 100.0;
          if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze)
            result.ShearEnduranceLimit_tauFlimT = 128.0;
          if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.SpheroidalGraphiteCastIron)
            result.ShearEnduranceLimit_tauFlimT = 115.0;
          if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.GreyCastIron)
            result.ShearEnduranceLimit_tauFlimT = 70.0;
        }
        if (input.Coefficients.ToothRootStrengthTab.ShearEnduranceLimitType == WormShearEnduranceLimitTypeByIso14521.Reduced)
        {
          if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.Bronze)// herabgesejzt
            result.ShearEnduranceLimit_tauFlimT = 82.0;
          if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.NickelBronze_GC || input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.NickelBronze_GZ)
            result.ShearEnduranceLimit_tauFlimT = 90.0;
          if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze)
            result.ShearEnduranceLimit_tauFlimT = 120.0;
          if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.SpheroidalGraphiteCastIron)
            result.ShearEnduranceLimit_tauFlimT = 115.0;
          if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.GreyCastIron)
            result.ShearEnduranceLimit_tauFlimT = 70.0;
        }
        if (input.Coefficients.ToothRootStrengthTab.ShearEnduranceLimit_tauFlimT.UserInput)
          result.ShearEnduranceLimit_tauFlimT = input.Coefficients.ToothRootStrengthTab.ShearEnduranceLimit_tauFlimT.Value;

        if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.Bronze || input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.NickelBronze_GZ ||
          input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.NickelBronze_GC)
        {
          // Grade Din7 gives 1 at any cycle count. For a bronze wheel with a grade outside Din7 to
          // Din12, YNL stays 0.
          if (input.Other.AccordingAccuracyGradeDIN == WormAccordingAccuracyGradeDINByIso14521.Din7)
            result.LifeFactor_YNL = 1.0;
          if (input.Other.AccordingAccuracyGradeDIN == WormAccordingAccuracyGradeDINByIso14521.Din8)
          {
            if (stressCyclesNumber_NL < 830000.0)
              result.LifeFactor_YNL = 1.25;
            else if (stressCyclesNumber_NL >= 830000.0 && stressCyclesNumber_NL < 3000000.0)
              result.LifeFactor_YNL = Math.Pow(3000000.0 / stressCyclesNumber_NL, 0.16);
            else
              result.LifeFactor_YNL = 1.0;
          }
          // Each plateau roughly matches the power law at its threshold. For Din9,
          // (3e6/230000)^0.16 ≈ 1.51 against the plateau of 1.5. NL = 1e6 gives 3^0.16 ≈ 1.19.
          if (input.Other.AccordingAccuracyGradeDIN == WormAccordingAccuracyGradeDINByIso14521.Din9)
          {
            if (stressCyclesNumber_NL < 230000.0)
              result.LifeFactor_YNL = 1.5;
            else if (stressCyclesNumber_NL >= 230000.0 && stressCyclesNumber_NL < 3000000.0)
              result.LifeFactor_YNL = Math.Pow(3000000.0 / stressCyclesNumber_NL, 0.16);
            else
              result.LifeFactor_YNL = 1.0;
          }
          if (input.Other.AccordingAccuracyGradeDIN == WormAccordingAccuracyGradeDINByIso14521.Din10)
          {
            if (stressCyclesNumber_NL < 95000.0)
              result.LifeFactor_YNL = 1.75;
            else if (stressCyclesNumber_NL >= 95000.0 && stressCyclesNumber_NL < 3000000.0)
              result.LifeFactor_YNL = Math.Pow(3000000.0 / stressCyclesNumber_NL, 0.16);
            else
              result.LifeFactor_YNL = 1.0;
          }
          if (input.Other.AccordingAccuracyGradeDIN == WormAccordingAccuracyGradeDINByIso14521.Din11)
          {
            if (stressCyclesNumber_NL < 40000.0)
              result.LifeFactor_YNL = 2.0;
            else if (stressCyclesNumber_NL >= 40000.0 && stressCyclesNumber_NL < 3000000.0)
              result.LifeFactor_YNL = Math.Pow(3000000.0 / stressCyclesNumber_NL, 0.16);
            else
              result.LifeFactor_YNL = 1.0;
          }
          if (input.Other.AccordingAccuracyGradeDIN == WormAccordingAccuracyGradeDINByIso14521.Din12)
          {
            if (stressCyclesNumber_NL < 10000.0)
              result.LifeFactor_YNL = 2.5;
            else if (stressCyclesNumber_NL >= 10000.0 && stressCyclesNumber_NL < 3000000.0)
              result.LifeFactor_YNL = Math.Pow(3000000.0 / stressCyclesNumber_NL, 0.16);
            else
              result.LifeFactor_YNL = 1.0;
          }
        }
        if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.AluminiumBronze)
        {
          if (stressCyclesNumber_NL < 40000.0)
            result.LifeFactor_YNL = 2.0;
          else if (stressCyclesNumber_NL >= 40000.0 && stressCyclesNumber_NL < 3000000.0)
            result.LifeFactor_YNL = Math.Pow(3000000.0 / stressCyclesNumber_NL, 0.16);
          else
            result.LifeFactor_YNL = 1.0;
        }
        if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.SpheroidalGraphiteCastIron)
        {
          if (stressCyclesNumber_NL < 10000.0)
            result.LifeFactor_YNL = 2.5;
          else if (stressCyclesNumber_NL >= 10000.0 && stressCyclesNumber_NL < 3000000.0)
            result.LifeFactor_YNL = Math.Pow(3000000.0 / stressCyclesNumber_NL, 0.16);
          else
            result.LifeFactor_YNL = 1.0;
        }
        // Grey cast iron uses exponent 0.09, so (3e6/1000)^0.09 ≈ 2.06, close to its plateau of 2.
        if (input.MaterialAndLubrication.WormWheelMaterialType == WormWheelMaterialTypeByIso14521.GreyCastIron)
        {
          if (stressCyclesNumber_NL < 1000.0)
            result.LifeFactor_YNL = 2.0;
          else if (stressCyclesNumber_NL >= 1000.0 && stressCyclesNumber_NL < 3000000.0)
            result.LifeFactor_YNL = Math.Pow(3000000.0 / stressCyclesNumber_NL, 0.09);
          else
            result.LifeFactor_YNL = 1.0;
        }
        if (input.Coefficients.ToothRootStrengthTab.LifeFactor_YNL.UserInput)
          result.LifeFactor_YNL = input.Coefficients.ToothRootStrengthTab.LifeFactor_YNL.Value;
        result.ShearStressLimitAtToothRootValue = result.ShearEnduranceLimit_tauFlimT * result.LifeFactor_YNL;
        return result;
      }
    }
    #endregion
    #region 5.8 Calculation Temperature
    /// <summary>
    /// Lubricant temperature check. Bath lubrication works from the oil sump temperature and its
    /// limit; spray lubrication compares cooling capacity with total loss. Both paths produce the
    /// wheel bulk temperature ThetaM used for the film thickness.
    /// </summary>
    internal class WormCalculationTemperature
    {
      internal class SplashLubricationParameters
      {
        public WormSterngthParameter OilSumpTemperature_ThetaS { get; set; } = new WormSterngthParameter();

        /// <summary>
        /// Permissible sump temperature, computed from the additive or entered.
        /// </summary>
        public double OilSumpTemperatureLimilt_ThetaSlim { get; set; }

        /// <summary>
        /// Rise from the sump to the wheel bulk temperature, added to the sump temperature to give
        /// ThetaM.
        /// </summary>
        public double OilSumpAndWheelBulkTemperatureDifference_deltaTheta { get; set; }

        /// <summary>
        /// Oil sump temperature θ0 + (h2·T2/(a/63)³ + h1)·f. h1 and h2 are empirical terms in
        /// speed, viscosity, gear ratio and centre distance chosen by HousingWithFan, and f depends
        /// on the additive. The flag clears outside a 63–400, n1 60–3000, u 10–40, or without a
        /// well-ribbed cast iron housing; the value is still computed. Example with fan, n1 = 1500,
        /// nu40 = 200, u = 20, a = 100, T2 = 500, mineral oil, θ0 = 20: about 73.8.
        /// </summary>
        public static WormSterngthParameter OilSumpTemperaturCalc(WormInputParameters input, double wormRotationalSpeed_n1, double WheelTorque_T2) 
        {
          var result = new WormSterngthParameter();
          if (input.Geometry.CentreDistance_a < 63.0 || input.Geometry.CentreDistance_a > 400.0 || wormRotationalSpeed_n1 < 60.0 || wormRotationalSpeed_n1 > 3000.0 || input.Geometry.GearRatio_u < 10.0 ||
            input.Geometry.GearRatio_u > 40.0 || input.MaterialAndLubrication.SplashLubricationParam.WellRibbedHousingMadeOutOfCastIron == false)
            result.ValidRangeByStandard = false;
          double valueCalc = 0.0;// проверка далее 0 - height1 - height2
          double height1 = 0.0;
          double height2 = 0.0;
          if (input.MaterialAndLubrication.SplashLubricationParam.HousingWithFan)
          {
            height2 = 0.039 * Math.Pow(wormRotationalSpeed_n1 / 60.0 + 2.0, 0.34) * Math.Pow(input.MaterialAndLubrication.KinematicViscosity_nu40 / 100.0, -0.17) * Math.Pow(input.Geometry.GearRatio_u, -0.22) * Math.Pow(input.Geometry.CentreDistance_a - 48.0, 0.34);
            height1 = 0.081 * Math.Pow(wormRotationalSpeed_n1 / 60.0 - 0.23, 0.7) * Math.Pow(input.MaterialAndLubrication.KinematicViscosity_nu40 / 100.0, 0.41) * Math.Pow(input.Geometry.CentreDistance_a + 32.0, 0.63);
          }
          if (!input.MaterialAndLubrication.SplashLubricationParam.HousingWithFan)
          {
            height2 = 0.034 * Math.Pow(wormRotationalSpeed_n1 / 60.0 + 0.22, 0.43) * Math.Pow(10.8 - input.MaterialAndLubrication.KinematicViscosity_nu40 / 100.0, -0.0636) * Math.Pow(input.Geometry.GearRatio_u, -0.18) * Math.Pow(input.Geometry.CentreDistance_a - 20.4, 0.26);
            height1 = 0.0523 * Math.Pow(wormRotationalSpeed_n1 / 60.0 + 0.28, 0.68) * Math.Pow(Math.Abs(input.MaterialAndLubrication.KinematicViscosity_nu40 / 100.0 - 2.203), 0.0237) * Math.Pow(input.Geometry.CentreDistance_a + 22.36, 0.915);
          }
          // Oil factor f: 1 + 9/D for mineral oil and 1 + 5/D for polyalphaolefin, with D =
          // (0.012·u + 0.092)·sqrt(n1) − 0.754·u + 82.877, and 1 for polyglycol. An unlisted
          // additive leaves f at 0, so θS falls back to θ0. Example: u = 20, n1 = 1500 give D ≈
          // 80.6 and f ≈ 1.11 for mineral oil.
          if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Mineral)
            valueCalc = 1.0 + 9.0 / ((0.012 * input.Geometry.GearRatio_u + 0.092) * Math.Pow(wormRotationalSpeed_n1, 0.5) - 0.754 * input.Geometry.GearRatio_u + 82.877);
          if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin)
            valueCalc = 1.0 + 5.0 / ((0.012 * input.Geometry.GearRatio_u + 0.092) * Math.Pow(wormRotationalSpeed_n1, 0.5) - 0.754 * input.Geometry.GearRatio_u + 82.877);
          if (input.MaterialAndLubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
            valueCalc = 1.0;
          result.Value = input.Other.AmbientTemperature_Theta0 + (height2 * WheelTorque_T2 / Math.Pow(input.Geometry.CentreDistance_a / 63.0, 3.0) + height1) * valueCalc;
          return result;
        }// Iso 14521
        /// <summary>
        /// Permissible sump temperature: 100 for the synthetic oils, 90 for mineral oil and
        /// anything else. ST = θSlim/θS uses it.
        /// </summary>
        public static double OilSumpTemperatureLimiltCalc(WormLubricationAdditiveTypeByIso14521 lubricationAdditiveType)
        {
          double result = 90.0;
          if (lubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyalphaolefin || lubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
            result = 100.0;
          return result;
        }
        /// <summary>
        /// Temperature rise from sump to wheel bulk: PVz/(cs·b2R·dm2·1e-6). cs is 4190·Kf below 150
        /// and Kf·(1940 + 15·n1) from 150 on, which meets 4190 at 150. Kf is 0.8 for a wheel that
        /// is not immersed. Example: n1 = 1500, b2R = 40, dm2 = 160, PVz = 800 give
        /// 800/(24440·0.0064) ≈ 5.1.
        /// </summary>
        public static double OilSumpAndWheelBulkTemperatureDifferenceCalc(WormInputParameters input, double wormRotationalSpeed_n1, double meshingPowerLoss_PVz) 
        {
          double Kf = 1.0;
          if (!input.MaterialAndLubrication.SplashLubricationParam.ImmersedWheel)
            Kf = 0.8;
          double cs = 4190.0 * Kf;
          if (wormRotationalSpeed_n1 >= 150.0)
            cs = Kf * (1940.0 + 15.0 * wormRotationalSpeed_n1);
          double valueForCalc = input.Geometry.WheelRimWidth_b2R * input.Geometry.ReferenceDiameter_dm.Wheel * 0.000001;
          return meshingPowerLoss_PVz / (cs * valueForCalc);
        }
      }
      /// <summary>
      /// Spray lubrication path. The spray temperature is the mean of entry and exit temperatures,
      /// ThetaM adds a loss-driven rise to it, and ST compares cooling capacity with total loss.
      /// </summary>
      internal class SprayLubricationParameters
      {
        public double CoolingCapacity_PK { get; set; }
        /// <summary>
        /// Viscosity evaluated at the spray temperature and used in the wheel bulk temperature
        /// formula.
        /// </summary>
        public double LubricantKinematicViscosity_nuE { get; set; }
        public double SprayTemperature_Thetaoil { get; set; }

        /// <summary>
        /// Cooling capacity 1900·ρ·Q·(Thetaout − Thetain). The defaults give 1900·1·0.1·5 = 950.
        /// Equal temperatures give 0, and then ST = 0 unless an override is entered.
        /// </summary>
        public static double CoolingCapacityCalc(WormInputParameters.WormMaterialAndLubrication lubricationParam) 
        {
          double SpecificHeatCapacity_CPoil = 1900.0;
          double temperatureDifference = lubricationParam.SprayLubricationParam.OilEntranceTemperature_Thetaout - lubricationParam.SprayLubricationParam.OilEntranceTemperature_Thetain;
          return SpecificHeatCapacity_CPoil * lubricationParam.LubricantDensity_rooil * lubricationParam.SprayLubricationParam.SprayQuantity_Qoil * temperatureDifference;
        }

        /// <summary>
        /// Wheel bulk temperature: spray temperature plus
        /// 16·(72.5·u/n1)^0.35·(νE/55)^0.35·(160/a)^0.6·PVz/1000, with n1 below 150 treated as 150.
        /// Example: u = 20, n1 = 1500, νE = 55, a = 160, PVz = 800 and a spray temperature of 27.5
        /// give 27.5 + 16·0.988·0.8 ≈ 40.1.
        /// </summary>
        public static double WheelBulkTemperatureCalc(WormInputParameters.WormGeometry geom, double wormRotationalSpeed_n1, double meshingPowerLoss_PVz, double SprayTemperature_Thetaoil, double lubricantKinematicViscosity_nuE)
        {
          double diffeKoef = Math.Pow(geom.GearRatio_u * 72.5 / wormRotationalSpeed_n1, 0.35);
          if (wormRotationalSpeed_n1 < 150.0)
            diffeKoef = Math.Pow(geom.GearRatio_u * 72.5 / 150.0, 0.35);
          double viscoKoef = Math.Pow(lubricantKinematicViscosity_nuE / 55.0, 0.35);
          double distanceKoef = Math.Pow(160.0 / geom.CentreDistance_a, 0.6);
          return SprayTemperature_Thetaoil + 16.0 * diffeKoef * viscoKoef * distanceKoef * meshingPowerLoss_PVz / 1000.0;
        }
      }
      public SplashLubricationParameters SplashLubricationParam { get; set; } = new SplashLubricationParameters();
      public SprayLubricationParameters SprayLubricationParam { get; set; } = new SprayLubricationParameters();

      public double TemperatureSafetyFactor_ST { get; set; }
      public double TemperatureMinimumSafetyFactor_STmin { get; set; }
      /// <summary>
      /// Written by whichever lubrication path runs and read by the film thickness step; it stays 0
      /// if neither path runs.
      /// </summary>
      public double WheelBulkTemperature_ThetaM { get; set; }
    }
    #endregion
    #region 5.9 Result Calculation

    /// <summary>
    /// Display model filled at the end of CalculateStrength. Coefficient mirrors the override tabs
    /// with the values each step actually used, and Result holds stresses, temperatures and safety
    /// factors.
    /// </summary>
    internal class WormResultCalculation
    {
      /// <summary>
      /// One tab per calculation area, holding the computed or entered coefficient that each step
      /// actually used.
      /// </summary>
      internal class CoefficientWindow
      {
        internal class Efficiency
        {
          public double SizeFactor_YS { get; set; }
          public double GeometryFactor_YG { get; set; }
          public double MaterialFactor_YW { get; set; }
          public double GeometryFactor_YR { get; set; }
          public double IdleRunningPowerLoss_PV0 { get; set; }
          public double BearingPowerLoss_PVLR { get; set; }
          public double SealingPowerLoss_PVD { get; set; }
          public double MeshingPowerLoss_PVz { get; set; }

          public WormSterngthParameter MeanLubricantFilmThickness_hstar { get; set; } = new WormSterngthParameter();
          public WormSterngthParameter BaseFrictionCoefficient_mu0T { get; set; } = new WormSterngthParameter();
        }

        internal class WearLoadCapacity
        {
          public WormSterngthParameter ReferenceWearIntensity_JOT { get; set; } = new WormSterngthParameter();
          public double LubricantStructureFactor_WS { get; set; }
          public WormSterngthParameter LubricantStructureFactor_WML { get; set; } = new WormSterngthParameter();
          public double StartFactor_WNS { get; set; }
          public double PressureFactor_WH { get; set; }
          public double MeanSlidingPath_sstar { get; set; }
          public double MeanLubricantFilmThicknessMin_hminm { get; set; }
          public double ToothRootThicknessLoss_deltas { get; set; } = 0.1;
          public WormPermissibleWearTypeByIso14521 PermissibleWearType { get; set; }
          public double MaterialLossLimit_deltamlim { get; set; }
          public double WheelNormalFlankLoss_deltaWlimn { get; set; }
        }

        internal class PittingResistance
        {
          public WormSterngthParameter MeanHertzianStress_pstarm { get; set; } = new WormSterngthParameter();
          public double WheelElasticityModulus_E2 { get; set; }
          public double WheelPoissonRatio_nu2 { get; set; }
          public double ElasticityEquivalentModulus_Ered { get; set; }
          public WormSterngthParameter PittingStrength_SigmaHlimT { get; set; } = new WormSterngthParameter();
          public double LifeFactor_Zh { get; set; }
          public double VelocityFactor_Zv { get; set; }
          public double SizeFactor_Zs { get; set; }
          public double GearRatioFactor_Zu { get; set; }
          public double LubricantFactor_Zoil { get; set; }
          public double MeanContactStressLimit_SigmaHG { get; set; }
        }

        internal class Deflection
        {
          public double DeflectionLimitingValue_deltalim { get; set; }
        }

        internal class ToothRootStrength
        {
          public double ContactFactor_Yepsilon { get; set; }
          public double FormFactor_YF { get; set; }
          public double MeanToothRootThickness_sft2 { get; set; }
          public double LeadFactor_Ygamma { get; set; }
          public WormSterngthParameter RimThicknessFactor_YK { get; set; } = new WormSterngthParameter();
          public WormShearEnduranceLimitTypeByIso14521 ShearEnduranceLimitType { get; set; }
          public double ShearEnduranceLimit_tauFlimT { get; set; }
          public double LifeFactor_YNL { get; set; }
          public double ShearStressLimitAtToothRoot_tauFG { get; set; }
        }

        internal class Temperature
        {
          public double OilSumpTemperatureLimilt_ThetaSlim { get; set; }
          public double CoolingCapacity_PK { get; set; }
        }

        public Efficiency EfficiencyTab { get; set; } = new Efficiency();
        public WearLoadCapacity WearLoadCapacityTab { get; set; } = new WearLoadCapacity();
        public PittingResistance PittingResistanceTab { get; set; } = new PittingResistance();
        public Deflection DeflectionTab { get; set; } = new Deflection();
        public ToothRootStrength ToothRootStrengthTab { get; set; } = new ToothRootStrength();
        public Temperature TemperatureTab { get; set; } = new Temperature();
      }

      /// <summary>
      /// Result values. Each safety factor is a StandardizedParameter carrying its value, its
      /// minimum as LowerLimit, and LimitCondition.GreaterOrEqual.
      /// </summary>
      internal class ResultWindow
      {
        internal class Efficiency
        {
          public double TotalEfficiency_etages { get; set; }
          public double TotalPowerLoss_PV { get; set; }
          public double MeanToothFrictionCoefficient_muzm { get; set; }
        }
        internal class WearLoadCapacity
        {
          public StandardizedParameter WearSafetyFactor_SW { get; set; } = new StandardizedParameter();
          public double WheelNormalFlankLoss_deltaWn { get; set; }
          public double WearPath_sWm { get; set; }
        }
        internal class PittingResistance
        {
          public StandardizedParameter PittingSafetyFactor_SH { get; set; } = new StandardizedParameter();
          public double MeanContactStress_SigmaHm { get; set; }
        }
        internal class Deflection
        {
          public StandardizedParameter DeflectionSafetyFactor_Sdelta { get; set; } = new StandardizedParameter();
          public double WormDeflection_deltam { get; set; }
        }
        internal class ToothRootStrength
        {
          public StandardizedParameter ToothBreakageSafetyFactor_SF { get; set; } = new StandardizedParameter();
          public double ShearStressAtToothRoot_tauF { get; set; }
        }
        internal class Temperature
        {
          /// <summary>
          /// Filled only by the bath path; under spray lubrication it keeps a fresh
          /// WormSterngthParameter with Value 0.
          /// </summary>
          public WormSterngthParameter OilSumpTemperature_ThetaS { get; set; } = new WormSterngthParameter();
          public double WheelBulkTemperature_ThetaM { get; set; }
          public StandardizedParameter TemperatureSafetyFactor_ST { get; set; } = new StandardizedParameter();
        }

        /// <summary>
        /// Assigned the same ForceParameters object the calculation used, not a copy.
        /// </summary>
        public ForceParameters LoadTab { get; set; } = new ForceParameters();
        public Efficiency EfficiencyTab { get; set; } = new Efficiency();
        public WearLoadCapacity WearLoadCapacityTab { get; set; } = new WearLoadCapacity();
        public PittingResistance PittingResistanceTab { get; set; } = new PittingResistance();
        public Deflection DeflectionTab { get; set; } = new Deflection();
        public ToothRootStrength ToothRootStrengthTab { get; set; } = new ToothRootStrength();
        public Temperature TemperatureTab { get; set; } = new Temperature();
      }

      public CoefficientWindow Coefficient { get; set; } = new CoefficientWindow();
      public ResultWindow Result { get; set; } = new ResultWindow();
    }
    #endregion
    #region WormSterngthParameter And CoefficientWindow
    /// <summary>
    /// Value plus ValidRangeByStandard. Helpers clear the flag when inputs fall outside a
    /// standard's range but still return the value. The flag starts true, so a helper that never
    /// touches it reports the value as valid.
    /// </summary>
    internal class WormSterngthParameter
    {
      public double Value { get; set; }
      public bool ValidRangeByStandard { get; set; } = true;
    }
    /// <summary>
    /// Override slot: Value replaces the computed number only when UserInput is true; otherwise
    /// Value is ignored.
    /// </summary>
    internal class WormCoefficientWindowParameters
    {
      public double Value { get; set; }
      public bool UserInput { get; set; }
    }
    #endregion
    /// <summary>
    /// Static Method
    /// </summary>
    /// <param name="wormGear"></param>
    /// <param name="calcData"></param>
    /// <returns></returns>
    public static WormStandardOperationalСharacteristicsIso CalculateStrength(SelroLia.Gears.Plugin.Worm.WormGearPair wormGear, WormGearData calcData)
    {
      // Copies an entered value and its use flag from a unit-typed input into an override slot;
      // the next local function does the same for the variant type. Around these helpers,
      // CalculateStrength builds the input model, runs each calculation step in dependency order,
      // and returns the filled result object.
      void ConvertFromInputUnitParameterToParameters(WormCoefficientWindowParameters param, DoubleDefaultUnitParameter inputUnitParam) 
      {
        param.Value = inputUnitParam.Value;
        param.UserInput = inputUnitParam.UseValue;
      }
      void ConvertFromInputParameterToParameters(WormCoefficientWindowParameters param, DoubleDefaultVarParameter inputVarParam)
      {
        param.Value = inputVarParam.Value;
        param.UserInput = inputVarParam.UseValue;
      }

      // defaultData collects every result, and inputParam is the normalized input that all later
      // steps read.
      WormStandardOperationalСharacteristicsIso defaultData = new WormStandardOperationalСharacteristicsIso();
      WormInputParameters inputParam = new WormInputParameters();

      inputParam.Geometry.AxialPitch_px1 = calcData.WormStandardGeometricalParameters.Pitch.AxialPitch_px1;//'in Pakage
      inputParam.Geometry.AxialModule_mx1 = calcData.WormStandardGeometricalParameters.Module.AxialModule_mx1;//'in Pakage
      inputParam.Geometry.CentreDistance_a = calcData.WormStandardGeometricalParameters.CentreDistance_a;//'in Pakage
      inputParam.Geometry.DiameterQuotient_q1 = calcData.WormStandardGeometricalParameters.Pitch.DiameterQuotient_q1;//'in Pakage
      inputParam.Geometry.GearRatio_u = calcData.WormStandardGeometricalParameters.GearRatio_u;//'in Pakage
      inputParam.Geometry.NormalPressureAngle_alfan = calcData.WormStandardGeometricalParameters.Angle.NormalPressureAngle_alfan;//'in Pakage
      // The degree value feeds the regressions for pstarm and hstar; the radian value feeds the
      // trigonometric formulas.
      inputParam.Geometry.NormalPressureAngle_alfanDg = calcData.WormStandardGeometricalParameters.AngleInDg.NormalPressureAngle_alfan;
      inputParam.Geometry.OutsideDiameter_de2 = calcData.WormStandardGeometricalParameters.DiameterAndRadius.OutsideDiameter_de2.Value;//'in Pakage
      inputParam.Geometry.ProfileShiftCoefficientWheel_x2 = calcData.WormStandardGeometricalParameters.Thickness.ProfileShiftCoefficientWheel_x2;//'in Pakage
      inputParam.Geometry.ProfilesType = calcData.WormTypeModelData.WormProfilesType;//'in Pakage
      inputParam.Geometry.ReferenceDiameter_dm = calcData.WormStandardGeometricalParameters.DiameterAndRadius.ReferenceDiameter_dm;//'in Pakage
      inputParam.Geometry.ReferenceLeadAngle_gammam1 = calcData.WormStandardGeometricalParameters.Angle.ReferenceLeadAngle_gammam1;//'in Pakage
      inputParam.Geometry.RootDiameter_df = calcData.WormStandardGeometricalParameters.DiameterAndRadius.RootDiameter_df;//'in Pakage
      inputParam.Geometry.TeethNumber_z = calcData.WormStandardGeometricalParameters.TeethNumber_z;//'in Pakage
      inputParam.Geometry.ThreadThicknessCoefficientWorm_starSmx1 = calcData.WormStandardGeometricalParameters.Thickness.ThreadThicknessCoefficientWorm_starSmx1;//FromDataPackage
      inputParam.Geometry.TipDiameter_da = calcData.WormStandardGeometricalParameters.DiameterAndRadius.TipDiameter_da;//'in Pakage
      inputParam.Geometry.WheelFaceWidth_b2H = calcData.WormStandardGeometricalParameters.FaceWidth.WheelRimWidth_b2R.Value;//FromDataPackage
      inputParam.Geometry.WheelRimWidth_b2R = calcData.WormStandardGeometricalParameters.FaceWidth.WheelRimWidth_b2R.Value;//'in Pakage

      // One object carries the loading, lubrication, material, other and override inputs for both
      // standards.
      StrengthInputIsoAndDin dinGetData = wormGear.Input.StrengthInput.IsoAndDin;

      inputParam.Standard = wormGear.Input.StrengthInput.Standard;
      
      inputParam.Loading.DrivingType = dinGetData.Loading.DrivingType;//формат изменения формата переменных
      inputParam.Loading.DynamicFactor_KA = dinGetData.Loading.DynamicFactor_KA;
      inputParam.Loading.LifeTime_Lh = dinGetData.Loading.LifeTime_Lh;
      inputParam.Loading.NominalOutputTorque_TN = dinGetData.Loading.NominalOutputTorque_TN;
      inputParam.Loading.PowerInputType = dinGetData.Loading.PowerInputType;
      inputParam.Loading.RotationalSpeed_n = dinGetData.Loading.RotationalSpeed_n;
      inputParam.Loading.StartPerHourNumber_NS = dinGetData.Loading.StartPerHourNumber_NS;

      inputParam.MaterialAndLubrication.KinematicViscosity_nu100 = dinGetData.Lubrication.KinematicViscosity_nu100;
      inputParam.MaterialAndLubrication.KinematicViscosity_nu40 = dinGetData.Lubrication.KinematicViscosity_nu40;
      inputParam.MaterialAndLubrication.LubricantDensity_rooil = dinGetData.Lubrication.LubricantDensity_rooil;
      inputParam.MaterialAndLubrication.LubricationAdditiveType = dinGetData.Lubrication.LubricationAdditiveType;
      inputParam.MaterialAndLubrication.LubricationType = dinGetData.Lubrication.LubricationType;
      inputParam.MaterialAndLubrication.SplashLubricationParam.HousingWithFan = dinGetData.Lubrication.HousingWithFan;
      inputParam.MaterialAndLubrication.SplashLubricationParam.ImmersedWheel = dinGetData.Lubrication.ImmersedWheel;
      inputParam.MaterialAndLubrication.SplashLubricationParam.WellRibbedHousingMadeOutOfCastIron = dinGetData.Lubrication.WellRibbedHousingMadeOutOfCastIron;
      inputParam.MaterialAndLubrication.SprayLubricationParam.OilEntranceTemperature_Thetain = dinGetData.Lubrication.OilEntranceTemperature_Thetain;
      inputParam.MaterialAndLubrication.SprayLubricationParam.OilEntranceTemperature_Thetaout = dinGetData.Lubrication.OilEntranceTemperature_Thetaout;
      inputParam.MaterialAndLubrication.SprayLubricationParam.SprayQuantity_Qoil = dinGetData.Lubrication.SprayQuantity_Qoil;
      inputParam.MaterialAndLubrication.WormElasticityModulus_E1 = dinGetData.Material.WormMaterialObject.ElasticModulus;
      inputParam.MaterialAndLubrication.WormFlanksRoughness_Rz1 = dinGetData.Material.WormFlanksRoughness_Rz1;
      inputParam.MaterialAndLubrication.WormPoissonRatio_nu1 = dinGetData.Material.WormMaterialObject.PoissonRatio;
      inputParam.MaterialAndLubrication.WormWheelMaterialType = dinGetData.Material.WormWheelMaterialType;
      // Under Din3996 the DIN material choice replaces the ISO one. A DIN value without a mapping
      // here leaves the ISO selection in place.
      if (inputParam.Standard == WormStrengthStandard.Din3996)// exchange material type if start in din3996
      {
        if (dinGetData.Material.WormWheelMaterialTypeDin == WormWheelMaterialTypeByDIN3996.AluminiumBronze)
          inputParam.MaterialAndLubrication.WormWheelMaterialType = WormWheelMaterialTypeByIso14521.AluminiumBronze;
        if (dinGetData.Material.WormWheelMaterialTypeDin == WormWheelMaterialTypeByDIN3996.Bronze)
          inputParam.MaterialAndLubrication.WormWheelMaterialType = WormWheelMaterialTypeByIso14521.Bronze;
        if (dinGetData.Material.WormWheelMaterialTypeDin == WormWheelMaterialTypeByDIN3996.GreyCastIron)
          inputParam.MaterialAndLubrication.WormWheelMaterialType = WormWheelMaterialTypeByIso14521.GreyCastIron;
        if (dinGetData.Material.WormWheelMaterialTypeDin == WormWheelMaterialTypeByDIN3996.NickelBronze_GC)
          inputParam.MaterialAndLubrication.WormWheelMaterialType = WormWheelMaterialTypeByIso14521.NickelBronze_GC;
        if (dinGetData.Material.WormWheelMaterialTypeDin == WormWheelMaterialTypeByDIN3996.NickelBronze_GZ)
          inputParam.MaterialAndLubrication.WormWheelMaterialType = WormWheelMaterialTypeByIso14521.NickelBronze_GZ;
        if (dinGetData.Material.WormWheelMaterialTypeDin == WormWheelMaterialTypeByDIN3996.SpheroidalGraphiteCastIron)
          inputParam.MaterialAndLubrication.WormWheelMaterialType = WormWheelMaterialTypeByIso14521.SpheroidalGraphiteCastIron;
      }

      inputParam.Other.AccordingAccuracyGradeDIN = dinGetData.Other.AccordingAccuracyGradeDIN;
      inputParam.Other.AmbientTemperature_Theta0 = dinGetData.Other.AmbientTemperature_Theta0;
      inputParam.Other.BearingSpacing_l1 = dinGetData.Other.BearingSpacing_l1;
      inputParam.Other.BearingSpacing_l11 = dinGetData.Other.BearingSpacing_l11;
      inputParam.Other.BearingSpacing_l12 = dinGetData.Other.BearingSpacing_l12;
      inputParam.Other.BearingType = dinGetData.Other.BearingType;
      inputParam.Other.RimThickness_sk = dinGetData.Other.RimThickness_sk;
      // Derives the reference lubrication type that selects the friction and wear curves. Under
      // Iso14521, bath lubrication counts as dip only with an immersed wheel and as spray
      // otherwise; under Din3996, bath is always dip. Spray lubrication maps to spray under both
      // standards.
      if (inputParam.Standard == WormStrengthStandard.Iso14521)
      {
        if (inputParam.MaterialAndLubrication.LubricationType == WormLubricationTypeByIso14521.BathLubrication)
        {
          if (inputParam.MaterialAndLubrication.SplashLubricationParam.ImmersedWheel)
            inputParam.MaterialAndLubrication.ReferenceLubricationType = WormReferenceLubricationTypeByIso14521.DipLubrication;
          else
            inputParam.MaterialAndLubrication.ReferenceLubricationType = WormReferenceLubricationTypeByIso14521.SprayLubrication;
        }
        if (inputParam.MaterialAndLubrication.LubricationType == WormLubricationTypeByIso14521.SprayLubrication)
          inputParam.MaterialAndLubrication.ReferenceLubricationType = WormReferenceLubricationTypeByIso14521.SprayLubrication;
      }
      if (inputParam.Standard == WormStrengthStandard.Din3996)
      {
        if (inputParam.MaterialAndLubrication.LubricationType == WormLubricationTypeByIso14521.BathLubrication)
          inputParam.MaterialAndLubrication.ReferenceLubricationType = WormReferenceLubricationTypeByIso14521.DipLubrication;
        if (inputParam.MaterialAndLubrication.LubricationType == WormLubricationTypeByIso14521.SprayLubrication)
          inputParam.MaterialAndLubrication.ReferenceLubricationType = WormReferenceLubricationTypeByIso14521.SprayLubrication;
      }

      // Copies every override pair; each slot is read later, right after the value it replaces is
      // computed.
      ConvertFromInputUnitParameterToParameters(inputParam.Coefficients.DeflectionTab.DeflectionLimitingValue_deltalim, dinGetData.Coeff.DeflectionTab.DeflectionLimitingValue_deltalim);
      ConvertFromInputParameterToParameters(inputParam.Coefficients.EfficiencyTab.BaseFrictionCoefficient_mu0T, dinGetData.Coeff.EfficiencyTab.BaseFrictionCoefficient_mu0T);
      ConvertFromInputUnitParameterToParameters(inputParam.Coefficients.EfficiencyTab.BearingPowerLoss_PVLR, dinGetData.Coeff.EfficiencyTab.BearingPowerLoss_PVLR);
      ConvertFromInputParameterToParameters(inputParam.Coefficients.EfficiencyTab.GeometryFactor_YG, dinGetData.Coeff.EfficiencyTab.GeometryFactor_YG);
      ConvertFromInputParameterToParameters(inputParam.Coefficients.EfficiencyTab.GeometryFactor_YR, dinGetData.Coeff.EfficiencyTab.GeometryFactor_YR);
      ConvertFromInputUnitParameterToParameters(inputParam.Coefficients.EfficiencyTab.IdleRunningPowerLoss_PV0, dinGetData.Coeff.EfficiencyTab.IdleRunningPowerLoss_PV0);
      ConvertFromInputParameterToParameters(inputParam.Coefficients.EfficiencyTab.MaterialFactor_YW, dinGetData.Coeff.EfficiencyTab.MaterialFactor_YW);
      ConvertFromInputParameterToParameters(inputParam.Coefficients.EfficiencyTab.MeanLubricantFilmThickness_hstar, dinGetData.Coeff.EfficiencyTab.MeanLubricantFilmThickness_hstar);
      ConvertFromInputUnitParameterToParameters(inputParam.Coefficients.EfficiencyTab.MeshingPowerLoss_PVz, dinGetData.Coeff.EfficiencyTab.MeshingPowerLoss_PVz);
      ConvertFromInputUnitParameterToParameters(inputParam.Coefficients.EfficiencyTab.SealingPowerLoss_PVD, dinGetData.Coeff.EfficiencyTab.SealingPowerLoss_PVD);
      ConvertFromInputParameterToParameters(inputParam.Coefficients.EfficiencyTab.SizeFactor_YS, dinGetData.Coeff.EfficiencyTab.SizeFactor_YS);
      ConvertFromInputUnitParameterToParameters(inputParam.Coefficients.PittingResistanceTab.ElasticityEquivalentModulus_Ered, dinGetData.Coeff.PittingResistanceTab.ElasticityEquivalentModulus_Ered);
      ConvertFromInputParameterToParameters(inputParam.Coefficients.PittingResistanceTab.GearRatioFactor_Zu, dinGetData.Coeff.PittingResistanceTab.GearRatioFactor_Zu);
      ConvertFromInputParameterToParameters(inputParam.Coefficients.PittingResistanceTab.LifeFactor_Zh, dinGetData.Coeff.PittingResistanceTab.LifeFactor_Zh);
      ConvertFromInputParameterToParameters(inputParam.Coefficients.PittingResistanceTab.LubricantFactor_Zoil, dinGetData.Coeff.PittingResistanceTab.LubricantFactor_Zoil);
      ConvertFromInputUnitParameterToParameters(inputParam.Coefficients.PittingResistanceTab.MeanContactStressLimit_SigmaHG, dinGetData.Coeff.PittingResistanceTab.MeanContactStressLimit_SigmaHG);
      ConvertFromInputParameterToParameters(inputParam.Coefficients.PittingResistanceTab.MeanHertzianStress_pstarm, dinGetData.Coeff.PittingResistanceTab.MeanHertzianStress_pstarm);
      ConvertFromInputUnitParameterToParameters(inputParam.Coefficients.PittingResistanceTab.PittingStrength_SigmaHlimT, dinGetData.Coeff.PittingResistanceTab.PittingStrength_SigmaHlimT);
      ConvertFromInputParameterToParameters(inputParam.Coefficients.PittingResistanceTab.SizeFactor_Zs, dinGetData.Coeff.PittingResistanceTab.SizeFactor_Zs);
      ConvertFromInputParameterToParameters(inputParam.Coefficients.PittingResistanceTab.VelocityFactor_Zv, dinGetData.Coeff.PittingResistanceTab.VelocityFactor_Zv);
      ConvertFromInputUnitParameterToParameters(inputParam.Coefficients.PittingResistanceTab.WheelElasticityModulus_E2, dinGetData.Coeff.PittingResistanceTab.WheelElasticityModulus_E2);
      ConvertFromInputParameterToParameters(inputParam.Coefficients.PittingResistanceTab.WheelPoissonRatio_nu2, dinGetData.Coeff.PittingResistanceTab.WheelPoissonRatio_nu2);
      ConvertFromInputUnitParameterToParameters(inputParam.Coefficients.TemperatureTab.CoolingCapacity_PK, dinGetData.Coeff.TemperatureTab.CoolingCapacity_PK);
      ConvertFromInputUnitParameterToParameters(inputParam.Coefficients.TemperatureTab.OilSumpTemperatureLimilt_ThetaSlim, dinGetData.Coeff.TemperatureTab.OilSumpTemperatureLimilt_ThetaSlim);
      ConvertFromInputParameterToParameters(inputParam.Coefficients.ToothRootStrengthTab.ContactFactor_Yepsilon, dinGetData.Coeff.ToothRootStrengthTab.ContactFactor_Yepsilon);
      ConvertFromInputParameterToParameters(inputParam.Coefficients.ToothRootStrengthTab.FormFactor_YF, dinGetData.Coeff.ToothRootStrengthTab.FormFactor_YF);
      ConvertFromInputParameterToParameters(inputParam.Coefficients.ToothRootStrengthTab.LeadFactor_Ygamma, dinGetData.Coeff.ToothRootStrengthTab.LeadFactor_Ygamma);
      ConvertFromInputParameterToParameters(inputParam.Coefficients.ToothRootStrengthTab.LifeFactor_YNL, dinGetData.Coeff.ToothRootStrengthTab.LifeFactor_YNL);
      ConvertFromInputParameterToParameters(inputParam.Coefficients.ToothRootStrengthTab.MeanToothRootThickness_sft2, dinGetData.Coeff.ToothRootStrengthTab.MeanToothRootThickness_sft2);
      ConvertFromInputParameterToParameters(inputParam.Coefficients.ToothRootStrengthTab.RimThicknessFactor_YK, dinGetData.Coeff.ToothRootStrengthTab.RimThicknessFactor_YK);
      inputParam.Coefficients.ToothRootStrengthTab.ShearEnduranceLimitType = dinGetData.Coeff.ToothRootStrengthTab.ShearEnduranceLimitType;
      ConvertFromInputUnitParameterToParameters(inputParam.Coefficients.ToothRootStrengthTab.ShearEnduranceLimit_tauFlimT, dinGetData.Coeff.ToothRootStrengthTab.ShearEnduranceLimit_tauFlimT);
      ConvertFromInputUnitParameterToParameters(inputParam.Coefficients.ToothRootStrengthTab.ShearStressLimitAtToothRoot_tauFG, dinGetData.Coeff.ToothRootStrengthTab.ShearStressLimitAtToothRoot_tauFG);
      ConvertFromInputParameterToParameters(inputParam.Coefficients.WearLoadCapacityTab.LubricantStructureFactor_WML, dinGetData.Coeff.WearLoadCapacityTab.LubricantStructureFactor_WML);
      ConvertFromInputParameterToParameters(inputParam.Coefficients.WearLoadCapacityTab.LubricantStructureFactor_WS, dinGetData.Coeff.WearLoadCapacityTab.LubricantStructureFactor_WS);
      ConvertFromInputUnitParameterToParameters(inputParam.Coefficients.WearLoadCapacityTab.MaterialLossLimit_deltamlim, dinGetData.Coeff.WearLoadCapacityTab.MaterialLossLimit_deltamlim);
      ConvertFromInputUnitParameterToParameters(inputParam.Coefficients.WearLoadCapacityTab.MeanLubricantFilmThicknessMin_hminm, dinGetData.Coeff.WearLoadCapacityTab.MeanLubricantFilmThicknessMin_hminm);
      ConvertFromInputParameterToParameters(inputParam.Coefficients.WearLoadCapacityTab.MeanSlidingPath_sstar, dinGetData.Coeff.WearLoadCapacityTab.MeanSlidingPath_sstar);
      inputParam.Coefficients.WearLoadCapacityTab.PermissibleWearType = dinGetData.Coeff.WearLoadCapacityTab.PermissibleWearType;
      ConvertFromInputParameterToParameters(inputParam.Coefficients.WearLoadCapacityTab.PressureFactor_WH, dinGetData.Coeff.WearLoadCapacityTab.PressureFactor_WH);
      ConvertFromInputParameterToParameters(inputParam.Coefficients.WearLoadCapacityTab.ReferenceWearIntensity_JOT, dinGetData.Coeff.WearLoadCapacityTab.ReferenceWearIntensity_JOT);
      // The entered JOT is read on a 1e-10 scale, and the displayed JOT is multiplied back by
      // 1e10. Example: an entry of 5 is used as 5e-10.
      inputParam.Coefficients.WearLoadCapacityTab.ReferenceWearIntensity_JOT.Value /= 10000000000.0;
      ConvertFromInputParameterToParameters(inputParam.Coefficients.WearLoadCapacityTab.StartFactor_WNS, dinGetData.Coeff.WearLoadCapacityTab.StartFactor_WNS);
      ConvertFromInputUnitParameterToParameters(inputParam.Coefficients.WearLoadCapacityTab.WheelNormalFlankLoss_deltaWlimn, dinGetData.Coeff.WearLoadCapacityTab.WheelNormalFlankLoss_deltaWlimn);
      ConvertFromInputUnitParameterToParameters(inputParam.Coefficients.WearLoadCapacityTab.ToothRootThicknessLoss_deltas, dinGetData.Coeff.WearLoadCapacityTab.ToothRootThicknessLoss_deltas);// in Pakage

      // Derives both shaft speeds, plus the torque and power of the shaft named by PowerInputType;
      // TN·KA is that shaft's torque. Example with power given by wheel, n = 75 and u = 20: worm
      // speed 1500. The other shaft's torque waits for the efficiency.
      if (inputParam.Loading.PowerInputType == WormPowerInputType.ByWorm)
      {
        defaultData.DynamicParam.ForceParam.WormRotationalSpeed_n.Worm = inputParam.Loading.RotationalSpeed_n;
        defaultData.DynamicParam.ForceParam.Torque_T.Worm = inputParam.Loading.NominalOutputTorque_TN * inputParam.Loading.DynamicFactor_KA;
        defaultData.DynamicParam.ForceParam.Power_P.Worm = WormDynamicParametrs.ForceParameters.PowerCalc(inputParam.Loading.RotationalSpeed_n, defaultData.DynamicParam.ForceParam.Torque_T.Worm);
        defaultData.DynamicParam.ForceParam.WormRotationalSpeed_n.Wheel = defaultData.DynamicParam.ForceParam.WormRotationalSpeed_n.Worm / inputParam.Geometry.GearRatio_u;
      }
      if (inputParam.Loading.PowerInputType == WormPowerInputType.ByWheel)
      {
        defaultData.DynamicParam.ForceParam.WormRotationalSpeed_n.Wheel = inputParam.Loading.RotationalSpeed_n;
        defaultData.DynamicParam.ForceParam.Torque_T.Wheel = inputParam.Loading.NominalOutputTorque_TN * inputParam.Loading.DynamicFactor_KA;
        defaultData.DynamicParam.ForceParam.Power_P.Wheel = WormDynamicParametrs.ForceParameters.PowerCalc(inputParam.Loading.RotationalSpeed_n, defaultData.DynamicParam.ForceParam.Torque_T.Wheel);
        defaultData.DynamicParam.ForceParam.WormRotationalSpeed_n.Worm = defaultData.DynamicParam.ForceParam.WormRotationalSpeed_n.Wheel * inputParam.Geometry.GearRatio_u;
      }
      // Sliding velocity dm1·n1/(19098·cos γ). Example: dm1 = 50, n1 = 1500, cos γ ≈ 1 give about
      // 3.93.
      defaultData.DynamicParam.ForceParam.SlidingVelocity_vg = inputParam.Geometry.ReferenceDiameter_dm.Worm * defaultData.DynamicParam.ForceParam.WormRotationalSpeed_n.Worm / (19098.0 * Math.Cos(inputParam.Geometry.ReferenceLeadAngle_gammam1));
      // Standard effective face width mx·(sqrt(q² − (q − 3)²) + 1) = mx·(sqrt(6q − 9) + 1).
      // Example: q = 10, mx = 4 give 4·(7.14 + 1) ≈ 32.6.
      if (inputParam.Standard == WormStrengthStandard.Iso14521)
        defaultData.DynamicParam.PhysicalParam.StandardEffectiveWormWheelFacewidth_b2Hstd = inputParam.Geometry.AxialModule_mx1 * (Math.Sqrt(Math.Pow(inputParam.Geometry.DiameterQuotient_q1, 2.0) - Math.Pow(inputParam.Geometry.DiameterQuotient_q1 - 3.0, 2.0)) + 1.0);
      // DIN face width bound 2·sqrt((dm1/2)² − (a − de2/2)²) + mx. If the second square exceeds
      // the first, the root is NaN and every comparison against it is false, so the validity flag
      // stays true.
      if (inputParam.Standard == WormStrengthStandard.Din3996)
        defaultData.DynamicParam.PhysicalParam.RadbreiteByDin_b2H = 2.0 * Math.Sqrt(Math.Pow(0.5 * inputParam.Geometry.ReferenceDiameter_dm.Worm, 2.0) - Math.Pow(inputParam.Geometry.CentreDistance_a - 0.5 * inputParam.Geometry.OutsideDiameter_de2, 2.0)) + inputParam.Geometry.AxialModule_mx1;
      // Each physical coefficient is computed, then replaced by its override. An entered pstarm or
      // hstar keeps the validity flag of the computed one.
      defaultData.DynamicParam.PhysicalParam.MeanHertzianStress_pstarm = WormDynamicParametrs.PhysicalParameters.MeanHertzianStressCalc(inputParam.Standard, inputParam.Geometry, defaultData.DynamicParam.PhysicalParam.StandardEffectiveWormWheelFacewidth_b2Hstd, defaultData.DynamicParam.PhysicalParam.RadbreiteByDin_b2H);
      if (inputParam.Coefficients.PittingResistanceTab.MeanHertzianStress_pstarm.UserInput)
        defaultData.DynamicParam.PhysicalParam.MeanHertzianStress_pstarm.Value = inputParam.Coefficients.PittingResistanceTab.MeanHertzianStress_pstarm.Value;
      defaultData.DynamicParam.PhysicalParam.MeanLubricantFilmThickness_hstar = WormDynamicParametrs.PhysicalParameters.MeanLubricantFilmThicknessCalc(inputParam.Standard, inputParam.Geometry, defaultData.DynamicParam.PhysicalParam.StandardEffectiveWormWheelFacewidth_b2Hstd, defaultData.DynamicParam.PhysicalParam.RadbreiteByDin_b2H);
      if (inputParam.Coefficients.EfficiencyTab.MeanLubricantFilmThickness_hstar.UserInput)
        defaultData.DynamicParam.PhysicalParam.MeanLubricantFilmThickness_hstar.Value = inputParam.Coefficients.EfficiencyTab.MeanLubricantFilmThickness_hstar.Value;
      defaultData.DynamicParam.PhysicalParam.MeanSlidingPath_sstar = WormDynamicParametrs.PhysicalParameters.MeanSlidingPathCalc(inputParam.Geometry);
      if (inputParam.Coefficients.WearLoadCapacityTab.MeanSlidingPath_sstar.UserInput)
        defaultData.DynamicParam.PhysicalParam.MeanSlidingPath_sstar = inputParam.Coefficients.WearLoadCapacityTab.MeanSlidingPath_sstar.Value;
      // Friction chain: mu0T from sliding velocity and lubricant, then the factors YS, YG, YW and
      // YR, each with its override, all multiplied into muzm below.
      defaultData.DynamicParam.Loss.EfficiencyParam.BaseFrictionCoefficient_mu0T = WormDynamicParametrs.EfficiencyAndPowerLoss.Efficiency.BaseFrictionCoefficientCalc(inputParam.MaterialAndLubrication, defaultData.DynamicParam.ForceParam.SlidingVelocity_vg);
      if (inputParam.Coefficients.EfficiencyTab.BaseFrictionCoefficient_mu0T.UserInput)
        defaultData.DynamicParam.Loss.EfficiencyParam.BaseFrictionCoefficient_mu0T.Value = inputParam.Coefficients.EfficiencyTab.BaseFrictionCoefficient_mu0T.Value;
      defaultData.DynamicParam.Loss.EfficiencyParam.SizeFactor_YS = WormDynamicParametrs.EfficiencyAndPowerLoss.Efficiency.SizeFactorCalc(inputParam.Standard, inputParam.Geometry.CentreDistance_a);
      if (inputParam.Coefficients.EfficiencyTab.SizeFactor_YS.UserInput)
        defaultData.DynamicParam.Loss.EfficiencyParam.SizeFactor_YS = inputParam.Coefficients.EfficiencyTab.SizeFactor_YS.Value;
      // YG = sqrt(0.07/hstar), equal to 1 at hstar = 0.07; hstar = 0.05 gives about 1.18. A zero
      // or negative hstar makes it infinite or NaN.
      defaultData.DynamicParam.Loss.EfficiencyParam.GeometryFactor_YG = Math.Pow(0.07 / defaultData.DynamicParam.PhysicalParam.MeanLubricantFilmThickness_hstar.Value, 0.5);
      if (inputParam.Coefficients.EfficiencyTab.GeometryFactor_YG.UserInput)
        defaultData.DynamicParam.Loss.EfficiencyParam.GeometryFactor_YG = inputParam.Coefficients.EfficiencyTab.GeometryFactor_YG.Value;
      defaultData.DynamicParam.Loss.EfficiencyParam.MaterialFactor_YW = WormDynamicParametrs.EfficiencyAndPowerLoss.Efficiency.MaterialFactorCalc(inputParam.MaterialAndLubrication.WormWheelMaterialType);
      if (inputParam.Coefficients.EfficiencyTab.MaterialFactor_YW.UserInput)
        defaultData.DynamicParam.Loss.EfficiencyParam.MaterialFactor_YW = inputParam.Coefficients.EfficiencyTab.MaterialFactor_YW.Value;
      // YR = (Rz1/6/0.5)^0.25 = (Rz1/3)^0.25, equal to 1 at Rz1 = 3; Rz1 = 1.5 gives about 0.84.
      double alphaGear = inputParam.MaterialAndLubrication.WormFlanksRoughness_Rz1 / 6.0;
      defaultData.DynamicParam.Loss.EfficiencyParam.GeometryFactor_YR = Math.Pow(alphaGear / 0.5, 0.25);
      if (inputParam.Coefficients.EfficiencyTab.GeometryFactor_YR.UserInput)
        defaultData.DynamicParam.Loss.EfficiencyParam.GeometryFactor_YR = inputParam.Coefficients.EfficiencyTab.GeometryFactor_YR.Value;
      // Example: mu0T = 0.037 with YS = 1, YG = 1.18, YW = 1 and YR = 1 gives muzm ≈ 0.044.
      defaultData.DynamicParam.Loss.EfficiencyParam.MeanToothFrictionCoefficient_muzm = defaultData.DynamicParam.Loss.EfficiencyParam.BaseFrictionCoefficient_mu0T.Value * defaultData.DynamicParam.Loss.EfficiencyParam.SizeFactor_YS
        * defaultData.DynamicParam.Loss.EfficiencyParam.GeometryFactor_YG * defaultData.DynamicParam.Loss.EfficiencyParam.MaterialFactor_YW * defaultData.DynamicParam.Loss.EfficiencyParam.GeometryFactor_YR;
      defaultData.DynamicParam.Loss.EfficiencyParam.GearEfficiency_etaz = WormDynamicParametrs.EfficiencyAndPowerLoss.Efficiency.GearEfficiencyCalc(inputParam.Loading.DrivingType, inputParam.Geometry.ReferenceLeadAngle_gammam1,
        defaultData.DynamicParam.Loss.EfficiencyParam.MeanToothFrictionCoefficient_muzm);
      // With power given at the worm, a provisional wheel torque uses only the mesh efficiency:
      // T1·ηz·u when the worm drives, T1·u/ηz when the wheel drives. The bearing and meshing
      // losses below are based on this provisional torque and power. The torque is recomputed with
      // the total efficiency afterwards.
      if (inputParam.Loading.PowerInputType == WormPowerInputType.ByWorm)
      {
        if (inputParam.Loading.DrivingType == WormDrivingTypeByIso14521.WormDrivingWheel)
          defaultData.DynamicParam.ForceParam.Torque_T.Wheel = defaultData.DynamicParam.ForceParam.Torque_T.Worm * defaultData.DynamicParam.Loss.EfficiencyParam.GearEfficiency_etaz * inputParam.Geometry.GearRatio_u;
        if (inputParam.Loading.DrivingType == WormDrivingTypeByIso14521.WheelDrivingWorm)
          defaultData.DynamicParam.ForceParam.Torque_T.Wheel = defaultData.DynamicParam.ForceParam.Torque_T.Worm * inputParam.Geometry.GearRatio_u / defaultData.DynamicParam.Loss.EfficiencyParam.GearEfficiency_etaz;
        defaultData.DynamicParam.ForceParam.Power_P.Wheel = WormDynamicParametrs.ForceParameters.PowerCalc(defaultData.DynamicParam.ForceParam.WormRotationalSpeed_n.Wheel, defaultData.DynamicParam.ForceParam.Torque_T.Wheel);
      }
      // Idle running loss 8.9e-5·a·n1^(4/3). Example: a = 100, n1 = 1500 give about 153.
      defaultData.DynamicParam.Loss.PowerLossParam.IdleRunningPowerLoss_PV0 = 0.000089 * inputParam.Geometry.CentreDistance_a * Math.Pow(defaultData.DynamicParam.ForceParam.WormRotationalSpeed_n.Worm, 4.0 / 3.0);
      if (inputParam.Coefficients.EfficiencyTab.IdleRunningPowerLoss_PV0.UserInput)
        defaultData.DynamicParam.Loss.PowerLossParam.IdleRunningPowerLoss_PV0 = inputParam.Coefficients.EfficiencyTab.IdleRunningPowerLoss_PV0.Value;
      defaultData.DynamicParam.Loss.PowerLossParam.BearingPowerLoss_PVLR = EfficiencyAndPowerLoss.PowerLoss.BearingPowerLossCalc(inputParam, defaultData.DynamicParam.ForceParam.Power_P.Wheel);
      if (inputParam.Coefficients.EfficiencyTab.BearingPowerLoss_PVLR.UserInput)
        defaultData.DynamicParam.Loss.PowerLossParam.BearingPowerLoss_PVLR = inputParam.Coefficients.EfficiencyTab.BearingPowerLoss_PVLR.Value;
      // Sealing loss 1.178e-5·dm1²·n1. Example: dm1 = 40, n1 = 1500 give about 28.3, doubled to
      // 56.5 with a fan housing. The override replaces the doubled value.
      defaultData.DynamicParam.Loss.PowerLossParam.SealingPowerLoss_PVD = 0.00001178 * Math.Pow(inputParam.Geometry.ReferenceDiameter_dm.Worm, 2.0) * defaultData.DynamicParam.ForceParam.WormRotationalSpeed_n.Worm;
      if (inputParam.MaterialAndLubrication.SplashLubricationParam.HousingWithFan)
        defaultData.DynamicParam.Loss.PowerLossParam.SealingPowerLoss_PVD *= 2.0;// в два раза интенсивнее идут потери в рл. Из формулы 102
      if (inputParam.Coefficients.EfficiencyTab.SealingPowerLoss_PVD.UserInput)
        defaultData.DynamicParam.Loss.PowerLossParam.SealingPowerLoss_PVD = inputParam.Coefficients.EfficiencyTab.SealingPowerLoss_PVD.Value;
      // Meshing loss 0.1·T2·n1/u·(1/ηz − 1). Example: T2 = 500, n1 = 1500, u = 20, ηz = 0.712 give
      // 3750·0.404 ≈ 1517. An ηz of 0 makes it infinite.
      defaultData.DynamicParam.Loss.PowerLossParam.MeshingPowerLoss_PVz = 0.1 * defaultData.DynamicParam.ForceParam.Torque_T.Wheel * defaultData.DynamicParam.ForceParam.WormRotationalSpeed_n.Worm
        / inputParam.Geometry.GearRatio_u * (1.0 / defaultData.DynamicParam.Loss.EfficiencyParam.GearEfficiency_etaz - 1.0);
      if (inputParam.Coefficients.EfficiencyTab.MeshingPowerLoss_PVz.UserInput)
        defaultData.DynamicParam.Loss.PowerLossParam.MeshingPowerLoss_PVz = inputParam.Coefficients.EfficiencyTab.MeshingPowerLoss_PVz.Value;
      // Total loss as the sum of the four terms, each possibly overridden.
      defaultData.DynamicParam.Loss.TotalPowerLoss_PV = defaultData.DynamicParam.Loss.PowerLossParam.MeshingPowerLoss_PVz + defaultData.DynamicParam.Loss.PowerLossParam.IdleRunningPowerLoss_PV0
        + defaultData.DynamicParam.Loss.PowerLossParam.BearingPowerLoss_PVLR + defaultData.DynamicParam.Loss.PowerLossParam.SealingPowerLoss_PVD;
      // With power given at the worm, the total efficiency from P1 replaces ηz in the wheel
      // torque, and the wheel power is recomputed. These final values feed the forces, the contact
      // stress and the temperatures.
      if (inputParam.Loading.PowerInputType == WormPowerInputType.ByWorm)
      {
        defaultData.DynamicParam.Loss.TotalEfficiency_etages = WormDynamicParametrs.EfficiencyAndPowerLoss.TotalEfficiencyCalc(inputParam.Loading.DrivingType, inputParam.Loading.PowerInputType, defaultData.DynamicParam.Loss.TotalPowerLoss_PV, defaultData.DynamicParam.ForceParam.Power_P.Worm);
        if (inputParam.Loading.DrivingType == WormDrivingTypeByIso14521.WormDrivingWheel)
          defaultData.DynamicParam.ForceParam.Torque_T.Wheel = defaultData.DynamicParam.ForceParam.Torque_T.Worm * defaultData.DynamicParam.Loss.TotalEfficiency_etages * inputParam.Geometry.GearRatio_u;
        if (inputParam.Loading.DrivingType == WormDrivingTypeByIso14521.WheelDrivingWorm)
          defaultData.DynamicParam.ForceParam.Torque_T.Wheel = defaultData.DynamicParam.ForceParam.Torque_T.Worm * inputParam.Geometry.GearRatio_u / defaultData.DynamicParam.Loss.TotalEfficiency_etages;
        defaultData.DynamicParam.ForceParam.Power_P.Wheel = WormDynamicParametrs.ForceParameters.PowerCalc(defaultData.DynamicParam.ForceParam.WormRotationalSpeed_n.Wheel, defaultData.DynamicParam.ForceParam.Torque_T.Wheel);
      }
      // With power given at the wheel, the worm torque follows from T2 through the total
      // efficiency: T2/(η·u) when the worm drives, T2·η/u when the wheel drives. Example: T2 =
      // 500, η = 0.8, u = 20 with the worm driving give 31.25.
      if (inputParam.Loading.PowerInputType == WormPowerInputType.ByWheel)
      {
        defaultData.DynamicParam.Loss.TotalEfficiency_etages = WormDynamicParametrs.EfficiencyAndPowerLoss.TotalEfficiencyCalc(inputParam.Loading.DrivingType, inputParam.Loading.PowerInputType, defaultData.DynamicParam.Loss.TotalPowerLoss_PV, defaultData.DynamicParam.ForceParam.Power_P.Wheel);
        if (inputParam.Loading.DrivingType == WormDrivingTypeByIso14521.WormDrivingWheel)
          defaultData.DynamicParam.ForceParam.Torque_T.Worm = defaultData.DynamicParam.ForceParam.Torque_T.Wheel / (defaultData.DynamicParam.Loss.TotalEfficiency_etages * inputParam.Geometry.GearRatio_u);
        if (inputParam.Loading.DrivingType == WormDrivingTypeByIso14521.WheelDrivingWorm)
          defaultData.DynamicParam.ForceParam.Torque_T.Worm = defaultData.DynamicParam.ForceParam.Torque_T.Wheel * defaultData.DynamicParam.Loss.TotalEfficiency_etages / inputParam.Geometry.GearRatio_u;
        defaultData.DynamicParam.ForceParam.Power_P.Worm = WormDynamicParametrs.ForceParameters.PowerCalc(defaultData.DynamicParam.ForceParam.WormRotationalSpeed_n.Worm, defaultData.DynamicParam.ForceParam.Torque_T.Worm);
      }
      // Tangential forces 2000·T/dm per member. Example: T2 = 500, dm2 = 160 give 6250.
      defaultData.DynamicParam.ForceParam.TangentialForce_Ftm.Worm = 2000.0 * defaultData.DynamicParam.ForceParam.Torque_T.Worm / inputParam.Geometry.ReferenceDiameter_dm.Worm;
      defaultData.DynamicParam.ForceParam.TangentialForce_Ftm.Wheel = 2000.0 * defaultData.DynamicParam.ForceParam.Torque_T.Wheel / inputParam.Geometry.ReferenceDiameter_dm.Wheel;
      defaultData.DynamicParam.ForceParam.TangentialForce_Fxm.Worm = -defaultData.DynamicParam.ForceParam.TangentialForce_Ftm.Wheel;
      defaultData.DynamicParam.ForceParam.TangentialForce_Fxm.Wheel = -defaultData.DynamicParam.ForceParam.TangentialForce_Ftm.Worm;
      // Radial force from the driving member's tangential force and the pressure angle, divided by
      // sin(γ + ρ) when the worm drives or cos(γ − ρ) when the wheel drives, with ρ = atan(muzm).
      // For any other driving type both members stay 0.
      if (inputParam.Loading.DrivingType == WormDrivingTypeByIso14521.WormDrivingWheel)
      {
        defaultData.DynamicParam.ForceParam.TangentialForce_Frm.Worm = defaultData.DynamicParam.ForceParam.TangentialForce_Ftm.Worm * Math.Tan(inputParam.Geometry.NormalPressureAngle_alfan)
          / Math.Sin(inputParam.Geometry.ReferenceLeadAngle_gammam1 + Math.Atan(defaultData.DynamicParam.Loss.EfficiencyParam.MeanToothFrictionCoefficient_muzm));
        defaultData.DynamicParam.ForceParam.TangentialForce_Frm.Wheel = -defaultData.DynamicParam.ForceParam.TangentialForce_Frm.Worm;
      }
      if (inputParam.Loading.DrivingType == WormDrivingTypeByIso14521.WheelDrivingWorm)
      {
        defaultData.DynamicParam.ForceParam.TangentialForce_Frm.Wheel = defaultData.DynamicParam.ForceParam.TangentialForce_Ftm.Wheel * Math.Tan(inputParam.Geometry.NormalPressureAngle_alfan)
          / Math.Cos(inputParam.Geometry.ReferenceLeadAngle_gammam1 - Math.Atan(defaultData.DynamicParam.Loss.EfficiencyParam.MeanToothFrictionCoefficient_muzm));
        defaultData.DynamicParam.ForceParam.TangentialForce_Frm.Worm = defaultData.DynamicParam.ForceParam.TangentialForce_Frm.Wheel;
      }
      // The wheel modulus and Poisson ratio come from the material tables unless overridden. Both
      // pairs are kept so the wheel values can be shown in the output.
      WormDoublePair elasticityModulus_E = new WormDoublePair();
      elasticityModulus_E.Worm = inputParam.MaterialAndLubrication.WormElasticityModulus_E1;
      elasticityModulus_E.Wheel = WormDynamicParametrs.PhysicalParameters.WheelElasticityModulusByMaterialType(inputParam.MaterialAndLubrication.WormWheelMaterialType);
      if (inputParam.Coefficients.PittingResistanceTab.WheelElasticityModulus_E2.UserInput)
        elasticityModulus_E.Wheel = inputParam.Coefficients.PittingResistanceTab.WheelElasticityModulus_E2.Value;
      WormDoublePair poissonRatio_nu = new WormDoublePair();
      poissonRatio_nu.Worm = inputParam.MaterialAndLubrication.WormPoissonRatio_nu1;
      poissonRatio_nu.Wheel = WormDynamicParametrs.PhysicalParameters.WheelPoissonRatioByMaterialType(inputParam.MaterialAndLubrication.WormWheelMaterialType);
      if (inputParam.Coefficients.PittingResistanceTab.WheelPoissonRatio_nu2.UserInput)
        poissonRatio_nu.Wheel = inputParam.Coefficients.PittingResistanceTab.WheelPoissonRatio_nu2.Value;
      defaultData.DynamicParam.PhysicalParam.ElasticityEquivalentModulus_Ered = WormDynamicParametrs.PhysicalParameters.ElasticityEquivalentModulusCalc(poissonRatio_nu, elasticityModulus_E);
      if (inputParam.Coefficients.PittingResistanceTab.ElasticityEquivalentModulus_Ered.UserInput)
        defaultData.DynamicParam.PhysicalParam.ElasticityEquivalentModulus_Ered = inputParam.Coefficients.PittingResistanceTab.ElasticityEquivalentModulus_Ered.Value;
      // Uses the final wheel torque, so this step must follow the total-efficiency step.
      defaultData.DynamicParam.PhysicalParam.MeanContactStress_SigmaHm = WormDynamicParametrs.PhysicalParameters.MeanContactStressCalc(inputParam.Geometry.CentreDistance_a, defaultData.DynamicParam.ForceParam.Torque_T.Wheel, defaultData.DynamicParam.PhysicalParam.MeanHertzianStress_pstarm.Value, defaultData.DynamicParam.PhysicalParam.ElasticityEquivalentModulus_Ered);
      // Bath lubrication: the sump temperature and its limit give ST = θSlim/θS, and ThetaM adds
      // the sump-to-wheel rise. Spray lubrication: ST = PK/PV, and ThetaM comes from the spray
      // temperature. If LubricationType is neither, ST and ThetaM stay 0 and the film thickness
      // below is evaluated at 0 degrees.
      if (inputParam.MaterialAndLubrication.LubricationType == WormLubricationTypeByIso14521.BathLubrication)
      {
        defaultData.Temperature.SplashLubricationParam.OilSumpTemperature_ThetaS = WormCalculationTemperature.SplashLubricationParameters.OilSumpTemperaturCalc(inputParam, defaultData.DynamicParam.ForceParam.WormRotationalSpeed_n.Worm, defaultData.DynamicParam.ForceParam.Torque_T.Wheel);
        defaultData.Temperature.SplashLubricationParam.OilSumpTemperatureLimilt_ThetaSlim = WormCalculationTemperature.SplashLubricationParameters.OilSumpTemperatureLimiltCalc(inputParam.MaterialAndLubrication.LubricationAdditiveType);
        if (inputParam.Coefficients.TemperatureTab.OilSumpTemperatureLimilt_ThetaSlim.UserInput)
          defaultData.Temperature.SplashLubricationParam.OilSumpTemperatureLimilt_ThetaSlim = inputParam.Coefficients.TemperatureTab.OilSumpTemperatureLimilt_ThetaSlim.Value;
        defaultData.Temperature.TemperatureSafetyFactor_ST = defaultData.Temperature.SplashLubricationParam.OilSumpTemperatureLimilt_ThetaSlim / defaultData.Temperature.SplashLubricationParam.OilSumpTemperature_ThetaS.Value;
        defaultData.Temperature.TemperatureMinimumSafetyFactor_STmin = 1.1;
        defaultData.Temperature.SplashLubricationParam.OilSumpAndWheelBulkTemperatureDifference_deltaTheta = WormCalculationTemperature.SplashLubricationParameters.OilSumpAndWheelBulkTemperatureDifferenceCalc(inputParam, defaultData.DynamicParam.ForceParam.WormRotationalSpeed_n.Worm, defaultData.DynamicParam.Loss.PowerLossParam.MeshingPowerLoss_PVz);
        defaultData.Temperature.WheelBulkTemperature_ThetaM = defaultData.Temperature.SplashLubricationParam.OilSumpTemperature_ThetaS.Value + defaultData.Temperature.SplashLubricationParam.OilSumpAndWheelBulkTemperatureDifference_deltaTheta;
      }
      if (inputParam.MaterialAndLubrication.LubricationType == WormLubricationTypeByIso14521.SprayLubrication)
      {
        defaultData.Temperature.SprayLubricationParam.CoolingCapacity_PK = WormCalculationTemperature.SprayLubricationParameters.CoolingCapacityCalc(inputParam.MaterialAndLubrication);
        if (inputParam.Coefficients.TemperatureTab.CoolingCapacity_PK.UserInput)
          defaultData.Temperature.SprayLubricationParam.CoolingCapacity_PK = inputParam.Coefficients.TemperatureTab.CoolingCapacity_PK.Value;
        // Example: PK = 950 and PV = 800 give ST ≈ 1.19, above the minimum of 1.1.
        defaultData.Temperature.TemperatureSafetyFactor_ST = defaultData.Temperature.SprayLubricationParam.CoolingCapacity_PK / defaultData.DynamicParam.Loss.TotalPowerLoss_PV;
        defaultData.Temperature.TemperatureMinimumSafetyFactor_STmin = 1.1;
        defaultData.Temperature.SprayLubricationParam.SprayTemperature_Thetaoil = 0.5 * (inputParam.MaterialAndLubrication.SprayLubricationParam.OilEntranceTemperature_Thetain + inputParam.MaterialAndLubrication.SprayLubricationParam.OilEntranceTemperature_Thetaout);// in Pakage
        defaultData.Temperature.SprayLubricationParam.LubricantKinematicViscosity_nuE = WormDynamicParametrs.PhysicalParameters.LubricantKinematicViscosityCalc(inputParam.Standard, inputParam.MaterialAndLubrication, defaultData.Temperature.SprayLubricationParam.SprayTemperature_Thetaoil);
        defaultData.Temperature.WheelBulkTemperature_ThetaM = WormCalculationTemperature.SprayLubricationParameters.WheelBulkTemperatureCalc(inputParam.Geometry, defaultData.DynamicParam.ForceParam.WormRotationalSpeed_n.Worm,
          defaultData.DynamicParam.Loss.PowerLossParam.MeshingPowerLoss_PVz, defaultData.Temperature.SprayLubricationParam.SprayTemperature_Thetaoil, defaultData.Temperature.SprayLubricationParam.LubricantKinematicViscosity_nuE);
      }
      // Needs ThetaM from the temperature step above. The eta0M it produces is also passed to the
      // wear calculation.
      defaultData.DynamicParam.PhysicalParam.MeanLubricantFilmThicknessParam = WormDynamicParametrs.PhysicalParameters.MeanLubricantFilmThicknessMinCalc(inputParam, defaultData.DynamicParam.ForceParam.WormRotationalSpeed_n.Worm, defaultData.DynamicParam.ForceParam.Torque_T.Wheel, defaultData.DynamicParam.PhysicalParam.MeanLubricantFilmThickness_hstar.Value, defaultData.DynamicParam.PhysicalParam.ElasticityEquivalentModulus_Ered, defaultData.Temperature.WheelBulkTemperature_ThetaM, defaultData.DynamicParam.Loss.PowerLossParam.MeshingPowerLoss_PVz);
      defaultData.DynamicParam.PhysicalParam.MeanLubricantFilmThicknessMin_hminm = defaultData.DynamicParam.PhysicalParam.MeanLubricantFilmThicknessParam.MeanLubricantFilmThicknessMinValue;
      if (inputParam.Coefficients.WearLoadCapacityTab.MeanLubricantFilmThicknessMin_hminm.UserInput)
        defaultData.DynamicParam.PhysicalParam.MeanLubricantFilmThicknessMin_hminm = inputParam.Coefficients.WearLoadCapacityTab.MeanLubricantFilmThicknessMin_hminm.Value;
      // Wheel load cycles Lh·n1·60/u. Example: Lh = 5000, n1 = 1500, u = 20 give 2.25e7.
      defaultData.DynamicParam.WearPath.StressCyclesNumber_NL = inputParam.Loading.LifeTime_Lh * defaultData.DynamicParam.ForceParam.WormRotationalSpeed_n.Worm * 60.0 / inputParam.Geometry.GearRatio_u;
      // Wear path s*·σHm·a·NL/Ered; it grows linearly with running time through NL.
      defaultData.DynamicParam.WearPath.WearPath_sWm = defaultData.DynamicParam.PhysicalParam.MeanSlidingPath_sstar * defaultData.DynamicParam.PhysicalParam.MeanContactStress_SigmaHm 
        * inputParam.Geometry.CentreDistance_a * defaultData.DynamicParam.WearPath.StressCyclesNumber_NL / defaultData.DynamicParam.PhysicalParam.ElasticityEquivalentModulus_Ered;
      // Wear intensity factors from hminm, σHm and eta0M. JW is then the WearIntensityValue object
      // of that result, shared by reference.
      defaultData.WearLoadCapacity.WearIntensityParam = WormWearLoadCapacity.WearIntensityParametersCalc(inputParam, defaultData.DynamicParam.PhysicalParam.MeanLubricantFilmThicknessMin_hminm, defaultData.DynamicParam.PhysicalParam.MeanContactStress_SigmaHm, defaultData.DynamicParam.PhysicalParam.MeanLubricantFilmThicknessParam.DynamicViscosity_eta0M);
      defaultData.WearLoadCapacity.WearIntensity_JW = defaultData.WearLoadCapacity.WearIntensityParam.WearIntensityValue;
      // Normal flank loss JW·sWm. The derived tooth-root thickness loss Δs feeds both the
      // flank-loss limit of type b and the tooth-root thickness, so the wear step must run before
      // the tooth-root step.
      defaultData.WearLoadCapacity.WheelNormalFlankLoss_deltaWn = defaultData.WearLoadCapacity.WearIntensity_JW.Value * defaultData.DynamicParam.WearPath.WearPath_sWm;
      defaultData.WearLoadCapacity.ToothRootThicknessLoss_deltas = WormWearLoadCapacity.TootRrootThicknessLossCalc(defaultData.WearLoadCapacity.WheelNormalFlankLoss_deltaWn, inputParam.Geometry.ReferenceLeadAngle_gammam1);
      if (inputParam.Coefficients.WearLoadCapacityTab.ToothRootThicknessLoss_deltas.UserInput)
        defaultData.WearLoadCapacity.ToothRootThicknessLoss_deltas = inputParam.Coefficients.WearLoadCapacityTab.ToothRootThicknessLoss_deltas.Value;
      defaultData.WearLoadCapacity.WheelNormalFlankLoss_deltaWlimn = WormWearLoadCapacity.WheelNormalFlankLossLimitCalc(inputParam, defaultData.WearLoadCapacity.ToothRootThicknessLoss_deltas);
      if (inputParam.Coefficients.WearLoadCapacityTab.WheelNormalFlankLoss_deltaWlimn.UserInput)
        defaultData.WearLoadCapacity.WheelNormalFlankLoss_deltaWlimn = inputParam.Coefficients.WearLoadCapacityTab.WheelNormalFlankLoss_deltaWlimn.Value;
      // Wear safety SW = ΔWnlim/ΔWn, checked against the fixed minimum of 1.1. A flank loss of 0
      // gives an infinite factor.
      defaultData.WearLoadCapacity.WearSafetyFactor_SW = defaultData.WearLoadCapacity.WheelNormalFlankLoss_deltaWlimn / defaultData.WearLoadCapacity.WheelNormalFlankLoss_deltaWn;
      defaultData.WearLoadCapacity.WearSafetyFactor_SWmin = 1.1;
      // Pitting: σHG from the material and its factors, optionally overridden as a whole, then SH
      // = σHG/σHm against the minimum of 1.0.
      defaultData.PittingResistance.ContactStressLimitParam = WormPittingResistanceParametrs.MeanContactStressLimitParametersCalc(inputParam, defaultData.DynamicParam.ForceParam.SlidingVelocity_vg);
      defaultData.PittingResistance.MeanContactStressLimit_SigmaHG = defaultData.PittingResistance.ContactStressLimitParam.MeanContactStressLimitValue;
      if (inputParam.Coefficients.PittingResistanceTab.MeanContactStressLimit_SigmaHG.UserInput)
        defaultData.PittingResistance.MeanContactStressLimit_SigmaHG = inputParam.Coefficients.PittingResistanceTab.MeanContactStressLimit_SigmaHG.Value;
      defaultData.PittingResistance.PittingSafetyFactor_SH = defaultData.PittingResistance.MeanContactStressLimit_SigmaHG / defaultData.DynamicParam.PhysicalParam.MeanContactStress_SigmaHm;
      defaultData.PittingResistance.PittingSafetyFactor_SHmin = 1.0;
      // Deflection uses the wheel tangential force and muzm. δlim = 0.04·sqrt(mx), so mx = 4 gives
      // 0.08, and Sδ = δlim/δm is checked against 1.0.
      defaultData.Deflection.WormDeflection_deltam = WormDeflection.WormDeflectionCalc(inputParam, defaultData.DynamicParam.ForceParam.TangentialForce_Ftm.Wheel, defaultData.DynamicParam.Loss.EfficiencyParam.MeanToothFrictionCoefficient_muzm);
      defaultData.Deflection.DeflectionLimitingValue_deltalim = 0.04 * Math.Sqrt(inputParam.Geometry.AxialModule_mx1);
      if (inputParam.Coefficients.DeflectionTab.DeflectionLimitingValue_deltalim.UserInput)
        defaultData.Deflection.DeflectionLimitingValue_deltalim = inputParam.Coefficients.DeflectionTab.DeflectionLimitingValue_deltalim.Value;
      defaultData.Deflection.DeflectionSafetyFactor_Sdelta = defaultData.Deflection.DeflectionLimitingValue_deltalim / defaultData.Deflection.WormDeflection_deltam;
      defaultData.Deflection.DeflectionSafetyFactor_Sdeltamin = 1.0;
      // Tooth root: τF from the wheel tangential force and the Δs of the wear step, τFG from NL
      // and optionally overridden as a whole, then SF = τFG/τF against 1.1.
      defaultData.ToothRootStrength.ShearStressParam = WormToothRootStrengthParametrs.ShearStressParametersCalc(inputParam, defaultData.DynamicParam.ForceParam.TangentialForce_Ftm.Wheel, defaultData.WearLoadCapacity.ToothRootThicknessLoss_deltas);
      defaultData.ToothRootStrength.ShearStressAtToothRoot_tauF = defaultData.ToothRootStrength.ShearStressParam.ShearStressAtToothRootValue;
      defaultData.ToothRootStrength.ShearStressLimitParam = WormToothRootStrengthParametrs.ShearStressLimitParametersCalc(inputParam, defaultData.DynamicParam.WearPath.StressCyclesNumber_NL);
      defaultData.ToothRootStrength.ShearStressLimitAtToothRoot_tauFG = defaultData.ToothRootStrength.ShearStressLimitParam.ShearStressLimitAtToothRootValue;
      if (inputParam.Coefficients.ToothRootStrengthTab.ShearStressLimitAtToothRoot_tauFG.UserInput)
        defaultData.ToothRootStrength.ShearStressLimitAtToothRoot_tauFG = inputParam.Coefficients.ToothRootStrengthTab.ShearStressLimitAtToothRoot_tauFG.Value;
      defaultData.ToothRootStrength.ToothBreakageSafetyFactor_SF = defaultData.ToothRootStrength.ShearStressLimitAtToothRoot_tauFG / defaultData.ToothRootStrength.ShearStressAtToothRoot_tauF;
      defaultData.ToothRootStrength.ToothBreakageSafetyFactor_SFmin = 1.1;



      // Copies the values actually used into the display model. WormSterngthParameter members are
      // assigned by reference, so the display and calculation objects are the same instances.
      defaultData.OutputWindows.Coefficient.DeflectionTab.DeflectionLimitingValue_deltalim = defaultData.Deflection.DeflectionLimitingValue_deltalim;
      defaultData.OutputWindows.Coefficient.EfficiencyTab.BaseFrictionCoefficient_mu0T = defaultData.DynamicParam.Loss.EfficiencyParam.BaseFrictionCoefficient_mu0T;
      defaultData.OutputWindows.Coefficient.EfficiencyTab.BearingPowerLoss_PVLR = defaultData.DynamicParam.Loss.PowerLossParam.BearingPowerLoss_PVLR;
      defaultData.OutputWindows.Coefficient.EfficiencyTab.GeometryFactor_YG = defaultData.DynamicParam.Loss.EfficiencyParam.GeometryFactor_YG;
      defaultData.OutputWindows.Coefficient.EfficiencyTab.GeometryFactor_YR = defaultData.DynamicParam.Loss.EfficiencyParam.GeometryFactor_YR;
      defaultData.OutputWindows.Coefficient.EfficiencyTab.IdleRunningPowerLoss_PV0 = defaultData.DynamicParam.Loss.PowerLossParam.IdleRunningPowerLoss_PV0;
      defaultData.OutputWindows.Coefficient.EfficiencyTab.MaterialFactor_YW = defaultData.DynamicParam.Loss.EfficiencyParam.MaterialFactor_YW;
      defaultData.OutputWindows.Coefficient.EfficiencyTab.MeanLubricantFilmThickness_hstar = defaultData.DynamicParam.PhysicalParam.MeanLubricantFilmThickness_hstar;
      defaultData.OutputWindows.Coefficient.EfficiencyTab.MeshingPowerLoss_PVz = defaultData.DynamicParam.Loss.PowerLossParam.MeshingPowerLoss_PVz;
      defaultData.OutputWindows.Coefficient.EfficiencyTab.SealingPowerLoss_PVD = defaultData.DynamicParam.Loss.PowerLossParam.SealingPowerLoss_PVD;
      defaultData.OutputWindows.Coefficient.EfficiencyTab.SizeFactor_YS = defaultData.DynamicParam.Loss.EfficiencyParam.SizeFactor_YS;
      defaultData.OutputWindows.Coefficient.PittingResistanceTab.ElasticityEquivalentModulus_Ered = defaultData.DynamicParam.PhysicalParam.ElasticityEquivalentModulus_Ered;
      defaultData.OutputWindows.Coefficient.PittingResistanceTab.WheelElasticityModulus_E2 = elasticityModulus_E.Wheel;
      defaultData.OutputWindows.Coefficient.PittingResistanceTab.WheelPoissonRatio_nu2 = poissonRatio_nu.Wheel;
      defaultData.OutputWindows.Coefficient.PittingResistanceTab.GearRatioFactor_Zu = defaultData.PittingResistance.ContactStressLimitParam.GearRatioFactor_Zu;
      defaultData.OutputWindows.Coefficient.PittingResistanceTab.LifeFactor_Zh = defaultData.PittingResistance.ContactStressLimitParam.LifeFactor_Zh;
      defaultData.OutputWindows.Coefficient.PittingResistanceTab.LubricantFactor_Zoil = defaultData.PittingResistance.ContactStressLimitParam.LubricantFactor_Zoil;
      defaultData.OutputWindows.Coefficient.PittingResistanceTab.MeanContactStressLimit_SigmaHG = defaultData.PittingResistance.MeanContactStressLimit_SigmaHG;
      defaultData.OutputWindows.Coefficient.PittingResistanceTab.MeanHertzianStress_pstarm = defaultData.DynamicParam.PhysicalParam.MeanHertzianStress_pstarm;
      defaultData.OutputWindows.Coefficient.PittingResistanceTab.PittingStrength_SigmaHlimT = defaultData.PittingResistance.ContactStressLimitParam.PittingStrength_SigmaHlimT;
      defaultData.OutputWindows.Coefficient.PittingResistanceTab.SizeFactor_Zs = defaultData.PittingResistance.ContactStressLimitParam.SizeFactor_Zs;
      defaultData.OutputWindows.Coefficient.PittingResistanceTab.VelocityFactor_Zv = defaultData.PittingResistance.ContactStressLimitParam.VelocityFactor_Zv;
      defaultData.OutputWindows.Coefficient.TemperatureTab.CoolingCapacity_PK = defaultData.Temperature.SprayLubricationParam.CoolingCapacity_PK;
      defaultData.OutputWindows.Coefficient.TemperatureTab.OilSumpTemperatureLimilt_ThetaSlim = defaultData.Temperature.SplashLubricationParam.OilSumpTemperatureLimilt_ThetaSlim;
      defaultData.OutputWindows.Coefficient.ToothRootStrengthTab.ContactFactor_Yepsilon = defaultData.ToothRootStrength.ShearStressParam.ContactFactor_Yepsilon;
      defaultData.OutputWindows.Coefficient.ToothRootStrengthTab.FormFactor_YF = defaultData.ToothRootStrength.ShearStressParam.FormFactor_YF;
      defaultData.OutputWindows.Coefficient.ToothRootStrengthTab.LeadFactor_Ygamma = defaultData.ToothRootStrength.ShearStressParam.LeadFactor_Ygamma;
      defaultData.OutputWindows.Coefficient.ToothRootStrengthTab.LifeFactor_YNL = defaultData.ToothRootStrength.ShearStressLimitParam.LifeFactor_YNL;
      defaultData.OutputWindows.Coefficient.ToothRootStrengthTab.MeanToothRootThickness_sft2 = defaultData.ToothRootStrength.ShearStressParam.MeanToothRootThickness_sft2;
      defaultData.OutputWindows.Coefficient.ToothRootStrengthTab.RimThicknessFactor_YK = defaultData.ToothRootStrength.ShearStressParam.RimThicknessFactor_YK;
      defaultData.OutputWindows.Coefficient.ToothRootStrengthTab.ShearEnduranceLimit_tauFlimT = defaultData.ToothRootStrength.ShearStressLimitParam.ShearEnduranceLimit_tauFlimT;
      defaultData.OutputWindows.Coefficient.ToothRootStrengthTab.ShearStressLimitAtToothRoot_tauFG = defaultData.ToothRootStrength.ShearStressLimitAtToothRoot_tauFG;
      defaultData.OutputWindows.Coefficient.WearLoadCapacityTab.LubricantStructureFactor_WML = defaultData.WearLoadCapacity.WearIntensityParam.LubricantStructureFactor_WML;
      defaultData.OutputWindows.Coefficient.WearLoadCapacityTab.LubricantStructureFactor_WS = defaultData.WearLoadCapacity.WearIntensityParam.LubricantStructureFactor_WS;
      defaultData.OutputWindows.Coefficient.WearLoadCapacityTab.MeanLubricantFilmThicknessMin_hminm = defaultData.DynamicParam.PhysicalParam.MeanLubricantFilmThicknessMin_hminm;
      defaultData.OutputWindows.Coefficient.WearLoadCapacityTab.MeanSlidingPath_sstar = defaultData.DynamicParam.PhysicalParam.MeanSlidingPath_sstar;
      defaultData.OutputWindows.Coefficient.WearLoadCapacityTab.PermissibleWearType = inputParam.Coefficients.WearLoadCapacityTab.PermissibleWearType;
      defaultData.OutputWindows.Coefficient.WearLoadCapacityTab.PressureFactor_WH = defaultData.WearLoadCapacity.WearIntensityParam.PressureFactor_WH;
      defaultData.OutputWindows.Coefficient.WearLoadCapacityTab.ReferenceWearIntensity_JOT = defaultData.WearLoadCapacity.WearIntensityParam.ReferenceWearIntensity_JOT;
      // The scaling acts on the WormSterngthParameter shared with
      // WearLoadCapacity.WearIntensityParam, so after the return that object also holds the value
      // times 1e10.
      defaultData.OutputWindows.Coefficient.WearLoadCapacityTab.ReferenceWearIntensity_JOT.Value *= 10000000000.0;
      defaultData.OutputWindows.Coefficient.WearLoadCapacityTab.StartFactor_WNS = defaultData.WearLoadCapacity.WearIntensityParam.StartFactor_WNS;
      defaultData.OutputWindows.Coefficient.WearLoadCapacityTab.WheelNormalFlankLoss_deltaWlimn = defaultData.WearLoadCapacity.WheelNormalFlankLoss_deltaWlimn;
      defaultData.OutputWindows.Coefficient.WearLoadCapacityTab.ToothRootThicknessLoss_deltas = defaultData.WearLoadCapacity.ToothRootThicknessLoss_deltas;
      // Each safety factor is stored with its minimum as LowerLimit under
      // LimitCondition.GreaterOrEqual. The minimums are 1.0 for Sδ and SH, and 1.1 for SF, SW and
      // ST.
      defaultData.OutputWindows.Result.DeflectionTab.DeflectionSafetyFactor_Sdelta.Value = defaultData.Deflection.DeflectionSafetyFactor_Sdelta;
      defaultData.OutputWindows.Result.DeflectionTab.DeflectionSafetyFactor_Sdelta.LowerLimit = defaultData.Deflection.DeflectionSafetyFactor_Sdeltamin;
      defaultData.OutputWindows.Result.DeflectionTab.DeflectionSafetyFactor_Sdelta.LimitCondition = LimitCondition.GreaterOrEqual; 
      defaultData.OutputWindows.Result.DeflectionTab.WormDeflection_deltam = defaultData.Deflection.WormDeflection_deltam;
      defaultData.OutputWindows.Result.EfficiencyTab.MeanToothFrictionCoefficient_muzm = defaultData.DynamicParam.Loss.EfficiencyParam.MeanToothFrictionCoefficient_muzm;
      defaultData.OutputWindows.Result.EfficiencyTab.TotalEfficiency_etages = defaultData.DynamicParam.Loss.TotalEfficiency_etages;
      defaultData.OutputWindows.Result.EfficiencyTab.TotalPowerLoss_PV = defaultData.DynamicParam.Loss.TotalPowerLoss_PV;
      // LoadTab receives the ForceParameters object itself, so it shows every speed, torque, power
      // and force computed above.
      defaultData.OutputWindows.Result.LoadTab = defaultData.DynamicParam.ForceParam;
      defaultData.OutputWindows.Result.PittingResistanceTab.MeanContactStress_SigmaHm = defaultData.DynamicParam.PhysicalParam.MeanContactStress_SigmaHm;
      defaultData.OutputWindows.Result.PittingResistanceTab.PittingSafetyFactor_SH.Value = defaultData.PittingResistance.PittingSafetyFactor_SH;
      defaultData.OutputWindows.Result.PittingResistanceTab.PittingSafetyFactor_SH.LowerLimit = defaultData.PittingResistance.PittingSafetyFactor_SHmin;
      defaultData.OutputWindows.Result.PittingResistanceTab.PittingSafetyFactor_SH.LimitCondition = LimitCondition.GreaterOrEqual;
      defaultData.OutputWindows.Result.TemperatureTab.OilSumpTemperature_ThetaS = defaultData.Temperature.SplashLubricationParam.OilSumpTemperature_ThetaS;
      defaultData.OutputWindows.Result.TemperatureTab.TemperatureSafetyFactor_ST.Value = defaultData.Temperature.TemperatureSafetyFactor_ST;
      defaultData.OutputWindows.Result.TemperatureTab.TemperatureSafetyFactor_ST.LowerLimit = defaultData.Temperature.TemperatureMinimumSafetyFactor_STmin;
      defaultData.OutputWindows.Result.TemperatureTab.TemperatureSafetyFactor_ST.LimitCondition = LimitCondition.GreaterOrEqual;
      defaultData.OutputWindows.Result.TemperatureTab.WheelBulkTemperature_ThetaM = defaultData.Temperature.WheelBulkTemperature_ThetaM;
      defaultData.OutputWindows.Result.ToothRootStrengthTab.ShearStressAtToothRoot_tauF = defaultData.ToothRootStrength.ShearStressAtToothRoot_tauF;
      defaultData.OutputWindows.Result.ToothRootStrengthTab.ToothBreakageSafetyFactor_SF.Value = defaultData.ToothRootStrength.ToothBreakageSafetyFactor_SF;
      defaultData.OutputWindows.Result.ToothRootStrengthTab.ToothBreakageSafetyFactor_SF.LowerLimit = defaultData.ToothRootStrength.ToothBreakageSafetyFactor_SFmin;
      defaultData.OutputWindows.Result.ToothRootStrengthTab.ToothBreakageSafetyFactor_SF.LimitCondition = LimitCondition.GreaterOrEqual;
      defaultData.OutputWindows.Result.WearLoadCapacityTab.WearPath_sWm = defaultData.DynamicParam.WearPath.WearPath_sWm;
      defaultData.OutputWindows.Result.WearLoadCapacityTab.WearSafetyFactor_SW.Value = defaultData.WearLoadCapacity.WearSafetyFactor_SW;
      defaultData.OutputWindows.Result.WearLoadCapacityTab.WearSafetyFactor_SW.LowerLimit = defaultData.WearLoadCapacity.WearSafetyFactor_SWmin;
      defaultData.OutputWindows.Result.WearLoadCapacityTab.WearSafetyFactor_SW.LimitCondition = LimitCondition.GreaterOrEqual;
      defaultData.OutputWindows.Result.WearLoadCapacityTab.WheelNormalFlankLoss_deltaWn = defaultData.WearLoadCapacity.WheelNormalFlankLoss_deltaWn;
      return defaultData;
    }
  }
}
