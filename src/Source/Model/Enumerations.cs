using System;

using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    internal static class EnumNamesExtensions
    {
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
    }
}
