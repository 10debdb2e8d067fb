/*
 * Extension methods that turn each gearing-related enumeration value into its display text, which
 * is mostly a localized string from the plugin's resources. Each method is a single switch over
 * the members it lists. Any other value throws an ArgumentException with no message, for example
 * an integer cast to the enum that matches no listed member. Adding a member to one of these enums
 * therefore needs a matching case here, or callers that label that value will throw. The methods
 * share no state and can be called in any order.
 */
using System;

using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    internal static class EnumNamesExtensions
    {
        /// <summary>
        /// None maps to the straight-gearing text, not to a direction. A single call therefore
        /// labels straight gearing as well as the Left and Right angle directions, and a combo box
        /// built from all three values shows these three texts.
        /// </summary>
        public static string GetDescription(this AngleType angleType)
        {
            switch (angleType)
            {
                case AngleType.None:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_StraightGearingType;
                case AngleType.Left:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_LeftAngleDirection;
                case AngleType.Right:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_RightAngleDirection;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Handles Gost13755, ISO, DIN and User. The User case reads IDS_StandardUser, which does
        /// not follow the ContourStandardName naming of the other three resources, so look for its
        /// text under that name.
        /// </summary>
        public static string GetDescription(this ContourStandard contourStandard)
        {
            switch (contourStandard)
            {
                case ContourStandard.Gost13755:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_GostContourStandardName;
                case ContourStandard.ISO:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_IsoContourStandardName;
                case ContourStandard.DIN:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_DinContourStandardName;
                case ContourStandard.User:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_StandardUser;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Only Specified and Approximately are handled. Specified reads the SpecifiedCalcType
        /// resource and Approximately the ApproximateCalcType resource.
        /// </summary>
        public static string GetDescription(this TypeCalculateSigmaFST type)
        {
            switch (type)
            {
                case TypeCalculateSigmaFST.Specified:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_SigmaFSTSpecifiedCalcType;
                case TypeCalculateSigmaFST.Approximately:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_SigmaFSTApproximateCalcType;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Covers sixteen material abbreviations. Each maps to the resource whose name ends with
        /// the same member name, for example GGGperl to IDS_IsoMaterialGGGperl and NVNitrocar to
        /// IDS_IsoMaterialNVNitrocar. A new abbreviation needs both a resource entry and a case
        /// here.
        /// </summary>
        public static string GetDescription(this IsoMaterialsAbbreviation abbreviation)
        {
            switch (abbreviation)
            {
                case IsoMaterialsAbbreviation.St:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_IsoMaterialSt;
                case IsoMaterialsAbbreviation.StCast:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_IsoMaterialStCast;
                case IsoMaterialsAbbreviation.GTSperl:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_IsoMaterialGTSperl;
                case IsoMaterialsAbbreviation.GGGperl:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_IsoMaterialGGGperl;
                case IsoMaterialsAbbreviation.GGGbai:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_IsoMaterialGGGbai;
                case IsoMaterialsAbbreviation.GGGferr:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_IsoMaterialGGGferr;
                case IsoMaterialsAbbreviation.GG:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_IsoMaterialGG;
                case IsoMaterialsAbbreviation.VCarbonSteels:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_IsoMaterialVCarbonSteels;
                case IsoMaterialsAbbreviation.VAlloySteels:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_IsoMaterialVAlloySteels;
                case IsoMaterialsAbbreviation.VCastCarbonSteels:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_IsoMaterialVCastCarbonSteels;
                case IsoMaterialsAbbreviation.VCastAlloySteels:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_IsoMaterialVCastAlloySteels;
                case IsoMaterialsAbbreviation.NVNitr:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_IsoMaterialNVNitr;
                case IsoMaterialsAbbreviation.NVNitrocar:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_IsoMaterialNVNitrocar;
                case IsoMaterialsAbbreviation.NTNitr:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_IsoMaterialNTNitr;
                case IsoMaterialsAbbreviation.Eh:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_IsoMaterialEh;
                case IsoMaterialsAbbreviation.IF:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_IsoMaterialIF;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// ML, MQ and ME each map to the resource with the same suffix. No other quality grades are
        /// accepted.
        /// </summary>
        public static string GetDescription(this IsoStrengthTypeQuality isoStrengthTypeQuality)
        {
            switch (isoStrengthTypeQuality)
            {
                case IsoStrengthTypeQuality.ML:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_IsoStrengthTypeQualityML;
                case IsoStrengthTypeQuality.MQ:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_IsoStrengthTypeQualityMQ;
                case IsoStrengthTypeQuality.ME:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_IsoStrengthTypeQualityME;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// The five arrangement figures, TypeA to TypeE, each read the IsoArrangementFigure
        /// resource with the same suffix.
        /// </summary>
        public static string GetDescription(this ArrangementFigure arrangementFigure)
        {
            switch (arrangementFigure)
            {
                case ArrangementFigure.TypeA:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_IsoArrangementFigureTypeA;
                case ArrangementFigure.TypeB:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_IsoArrangementFigureTypeB;
                case ArrangementFigure.TypeC:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_IsoArrangementFigureTypeC;
                case ArrangementFigure.TypeD:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_IsoArrangementFigureTypeD;
                case ArrangementFigure.TypeE:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_IsoArrangementFigureTypeE;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// The resource names do not follow the member names in the same way.
        /// InTowardsMidBearingSpan reads a resource whose name drops the In prefix, while
        /// InAwayFromMidBearingSpan keeps it in
        /// IDS_ContactPatternPositionVariantInAwayFromMidBearingSpan.
        /// </summary>
        public static string GetDescription(this ContactPatternPositionVariants variants)
        {
            switch (variants)
            {
                case ContactPatternPositionVariants.InTowardsMidBearingSpan:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_ContactPatternPositionVariantTowardsMidBearingSpan;
                case ContactPatternPositionVariants.InAwayFromMidBearingSpan:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_ContactPatternPositionVariantInAwayFromMidBearingSpan;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Both members drop the In prefix in their resource names. For example, InTowardsPinion
        /// reads IDS_TorquePositionVariantTowardsPinion and InAwayFromPinion reads
        /// IDS_TorquePositionVariantAwayFromPinion.
        /// </summary>
        public static string GetDescription(this TorquePositionVariants variants)
        {
            switch (variants)
            {
                case TorquePositionVariants.InTowardsPinion:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_TorquePositionVariantTowardsPinion;
                case TorquePositionVariants.InAwayFromPinion:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_TorquePositionVariantAwayFromPinion;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Onesided and Twosided map to the LoadType resources with the same suffix.
        /// </summary>
        public static string GetDescription(this TypeGostLoadOnObject type)
        {
            switch (type)
            {
                case TypeGostLoadOnObject.Onesided:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_LoadTypeOnesided;
                case TypeGostLoadOnObject.Twosided:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_LoadTypeTwosided;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// The resources are named by hardening kind, not by unit. HB reads IDS_HardeningUnits, HRC
        /// reads IDS_HardeningSurfaceUnits and HV reads IDS_HardeningNitroUnits. Changing a unit's
        /// label means editing the resource named here, not one named after the unit.
        /// </summary>
        public static string GetDescription(this TypeHardnessUnit typeHardness)
        {
            switch (typeHardness)
            {
                case TypeHardnessUnit.HB:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_HardeningUnits;
                case TypeHardnessUnit.HRC:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_HardeningSurfaceUnits;
                case TypeHardnessUnit.HV:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_HardeningNitroUnits;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Four hardening types are handled. The member Harding reads the resource ending in
        /// TypeSurface, while the other three read resources that end with their own member names.
        /// </summary>
        public static string GetDescription(this TypeOfSurfaceHardening type)
        {
            switch (type)
            {
                case TypeOfSurfaceHardening.Harding:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_SurfaceHardeningTypeSurface;
                case TypeOfSurfaceHardening.Cementation:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_SurfaceHardeningTypeCementation;
                case TypeOfSurfaceHardening.NitroCementation:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_SurfaceHardeningTypeNitroCementation;
                case TypeOfSurfaceHardening.Nitration:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_SurfaceHardeningTypeNitration;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Permissible and NonPermissible map to the two IsoPits resources of the same names.
        /// </summary>
        public static string GetDescription(this IsoPitsPermissible isoPitsPermissible)
        {
            switch (isoPitsPermissible)
            {
                case IsoPitsPermissible.Permissible:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_IsoPitsPermissible;
                case IsoPitsPermissible.NonPermissible:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_IsoPitsNonPermissible;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Only the GOST standard text comes from the resources. The ISO and DIN members return
        /// fixed literal strings, so their labels stay the same in every UI language, and changing
        /// them means editing this code rather than a resource.
        /// </summary>
        public static string GetDescription(this PrecisionAnalysisStandard standard)
        {
            switch (standard)
            {
                case PrecisionAnalysisStandard.Gost1643_81:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_PrecisionStandardGost1643_81;
                case PrecisionAnalysisStandard.Iso1328_1:
                    return "ISO 1328-1";
                case PrecisionAnalysisStandard.Din3962:
                    return "DIN 3962";
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// The four wear types a to d map one-to-one to resources with the same lowercase suffix,
        /// such as IDS_WormPermissibleWearType_c for c.
        /// </summary>
        public static string GetDescription(this WormPermissibleWearTypeByIso14521 type)
        {
            switch (type)
            {
                case WormPermissibleWearTypeByIso14521.a:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormPermissibleWearType_a;
                case WormPermissibleWearTypeByIso14521.b:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormPermissibleWearType_b;
                case WormPermissibleWearTypeByIso14521.c:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormPermissibleWearType_c;
                case WormPermissibleWearTypeByIso14521.d:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormPermissibleWearType_d;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Normal and Reduced each read the WormShearEnduranceLimitType resource with the same
        /// suffix.
        /// </summary>
        public static string GetDescription(this WormShearEnduranceLimitTypeByIso14521 type)
        {
            switch (type)
            {
                case WormShearEnduranceLimitTypeByIso14521.Normal:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormShearEnduranceLimitType_Normal;
                case WormShearEnduranceLimitTypeByIso14521.Reduced:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormShearEnduranceLimitType_Reduced;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Uses the same six resources as the ISO 14521 overload below. Both enums therefore show
        /// identical text for members of the same name, and editing one of these resources changes
        /// both lists.
        /// </summary>
        public static string GetDescription(this WormWheelMaterialTypeByDIN3996 material)
        {
            switch (material)
            {
                case WormWheelMaterialTypeByDIN3996.Bronze:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormWheelMaterialType_Bronze;
                case WormWheelMaterialTypeByDIN3996.NickelBronze_GZ:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormWheelMaterialType_NickelBronze_GZ;
                case WormWheelMaterialTypeByDIN3996.NickelBronze_GC:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormWheelMaterialType_NickelBronze_GC;
                case WormWheelMaterialTypeByDIN3996.AluminiumBronze:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormWheelMaterialType_AluminiumBronze;
                case WormWheelMaterialTypeByDIN3996.SpheroidalGraphiteCastIron:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormWheelMaterialType_SpheroidalGraphiteCastIron;
                case WormWheelMaterialTypeByDIN3996.GreyCastIron:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormWheelMaterialType_GreyCastIron;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Matches the DIN 3996 overload case for case. It is a separate overload only because it
        /// switches over a different enum type.
        /// </summary>
        public static string GetDescription(this WormWheelMaterialTypeByIso14521 material)
        {
            switch (material)
            {
                case WormWheelMaterialTypeByIso14521.Bronze:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormWheelMaterialType_Bronze;
                case WormWheelMaterialTypeByIso14521.NickelBronze_GZ:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormWheelMaterialType_NickelBronze_GZ;
                case WormWheelMaterialTypeByIso14521.NickelBronze_GC:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormWheelMaterialType_NickelBronze_GC;
                case WormWheelMaterialTypeByIso14521.AluminiumBronze:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormWheelMaterialType_AluminiumBronze;
                case WormWheelMaterialTypeByIso14521.SpheroidalGraphiteCastIron:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormWheelMaterialType_SpheroidalGraphiteCastIron;
                case WormWheelMaterialTypeByIso14521.GreyCastIron:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormWheelMaterialType_GreyCastIron;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Six grades, DinUpTo7 and Din8 through Din12, each read one WormAccuracyGradeDin resource
        /// with the same suffix.
        /// </summary>
        public static string GetDescription(this WormAccordingAccuracyGradeDINByIso14521 grade)
        {
            switch (grade)
            {
                case WormAccordingAccuracyGradeDINByIso14521.DinUpTo7:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormAccuracyGradeDin_DinUpTo7;
                case WormAccordingAccuracyGradeDINByIso14521.Din8:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormAccuracyGradeDin_Din8;
                case WormAccordingAccuracyGradeDINByIso14521.Din9:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormAccuracyGradeDin_Din9;
                case WormAccordingAccuracyGradeDINByIso14521.Din10:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormAccuracyGradeDin_Din10;
                case WormAccordingAccuracyGradeDINByIso14521.Din11:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormAccuracyGradeDin_Din11;
                case WormAccordingAccuracyGradeDINByIso14521.Din12:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormAccuracyGradeDin_Din12;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Adjusted and LocatedNonLocated map to the WormBearingType resources of the same names.
        /// </summary>
        public static string GetDescription(this WormBearingTypeByIso14521 type)
        {
            switch (type)
            {
                case WormBearingTypeByIso14521.Adjusted:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormBearingType_Adjusted;
                case WormBearingTypeByIso14521.LocatedNonLocated:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormBearingType_LocatedNonLocated;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Three lubricant bases are handled: MineralOil, Polyalphaolefin and Polyglycol, each
        /// mapped to its own resource.
        /// </summary>
        public static string GetDescription(this WormLubricationAdditiveTypeByIso14521 type)
        {
            switch (type)
            {
                case WormLubricationAdditiveTypeByIso14521.MineralOil:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormLubricationAdditiveType_MineralOil;
                case WormLubricationAdditiveTypeByIso14521.Polyalphaolefin:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormLubricationAdditiveType_Polyalphaolefin;
                case WormLubricationAdditiveTypeByIso14521.Polyglycol:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormLubricationAdditiveType_Polyglycol;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// SplashLubrication and SprayLubrication map to the WormLubricationType resources with the
        /// same suffix.
        /// </summary>
        public static string GetDescription(this WormLubricationTypeByIso14521 type)
        {
            switch (type)
            {
                case WormLubricationTypeByIso14521.SplashLubrication:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormLubricationType_SplashLubrication;
                case WormLubricationTypeByIso14521.SprayLubrication:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormLubricationType_SprayLubrication;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// MethodC and MethodCAndB each read the WormIso14521Method resource that ends with the
        /// member name.
        /// </summary>
        public static string GetDescription(this WormIso14521Method method)
        {
            switch (method)
            {
                case WormIso14521Method.MethodC:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormIso14521Method_MethodC;
                case WormIso14521Method.MethodCAndB:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormIso14521Method_MethodCAndB;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// The two driving directions map to the WormDrivingType resources that end with the same
        /// member names.
        /// </summary>
        public static string GetDescription(this WormDrivingTypeByIso14521 type)
        {
            switch (type)
            {
                case WormDrivingTypeByIso14521.WormDrivingWheel:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormDrivingType_WormDrivingWheel;
                case WormDrivingTypeByIso14521.WheelDrivingWorm:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormDrivingType_WheelDrivingWorm;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// ByWorm and ByWheel map to the WormPowerInputType resources of the same names.
        /// </summary>
        public static string GetDescription(this WormPowerInputType type)
        {
            switch (type)
            {
                case WormPowerInputType.ByWorm:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormPowerInputType_ByWorm;
                case WormPowerInputType.ByWheel:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_WormPowerInputType_ByWheel;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// ByMaterialBase and ByStandardTable each map to the resource that ends with the same
        /// member name.
        /// </summary>
        public static string GetDescription(this IsoMaterialsDeterminationType type)
        {
            switch (type)
            {
                case IsoMaterialsDeterminationType.ByMaterialBase:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_IsoMaterialsDeterminationType_ByMaterialBase;
                case IsoMaterialsDeterminationType.ByStandardTable:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_IsoMaterialsDeterminationType_ByStandardTable;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// The enum type is spelled MiddleCalculstionVariant, while the resources are named
        /// MiddleCalculationVariant. Searches for one spelling will not find the other.
        /// </summary>
        public static string GetDescription(this MiddleCalculstionVariant variant)
        {
            switch (variant)
            {
                case MiddleCalculstionVariant.MiddleOffset:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_MiddleCalculationVariant_MiddleOffset;
                case MiddleCalculstionVariant.MiddleToothThickness:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_MiddleCalculationVariant_MiddleToothThickness;
                case MiddleCalculstionVariant.MiddleGeneralNormal:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_MiddleCalculationVariant_MiddleGeneralNormal;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Automatic and Defined map to the PlanetaryGearShiftType resources with the same suffix.
        /// </summary>
        public static string GetDescription(this PlanetaryGearShiftType type)
        {
            switch (type)
            {
                case PlanetaryGearShiftType.Automatic:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_PlanetaryGearShiftType_Automatic;
                case PlanetaryGearShiftType.Defined:
                    return SelroLia.Gears.Plugin.Properties.Resources.IDS_PlanetaryGearShiftType_Defined;
                default:
                    throw new ArgumentException();
            }
        }
    }
}
