/*
 * Bundles the GOST and ISO operating parameter sets into one serializable object and defines the
 * ISO data groups that IsoOperatingParameters holds. Assign and OnDeserializedMethod reach both
 * sets. WriteToReport and AssignGostDefaults reach only the GOST set, so the report and the
 * defaults refresh leave ISO values as they are. The ISO classes are plain holders without
 * methods: single factors are DoubleDefaultParameter objects starting at 1, paired factors are
 * DoubleDefaultPair objects built with the parameterless constructor, and enum properties start at
 * their zero member unless set otherwise.
 */
using System;
using SelroLia.Model;
using SelroLia.Gears;
using System.Windows.Documents;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin
{
    [Serializable]
    class StandardizedOperatingParameters : IStrengthAnalysisReportable
    {
        public GostOperatingParameters Gost { get; set; } = new GostOperatingParameters();

        public IsoOperatingParameters Iso { get; set; } = new IsoOperatingParameters();

        /// <summary>
        /// Recreates either set if the stream left it null, since initializers do not run on
        /// deserialization. The callbacks in GostOperatingParameters and IsoOperatingParameters
        /// then handle their own members.
        /// </summary>
        [System.Runtime.Serialization.OnDeserialized]
        internal void OnDeserializedMethod(System.Runtime.Serialization.StreamingContext context)
        {
            if (Gost == null) Gost = new GostOperatingParameters();
            if (Iso == null) Iso = new IsoOperatingParameters();
        }

        /// <summary>
        /// Both sets are updated in place through their own Assign, so Gost and Iso keep their
        /// identity, while some of their nested parts end up shared with the other instance as
        /// described in those methods.
        /// </summary>
        internal void Assign(StandardizedOperatingParameters other)
        {
            Gost.Assign(other.Gost);
            Iso.Assign(other.Iso);
        }

        /// <summary>
        /// Only the GOST set is written, so ISO values do not reach the report through this method.
        /// </summary>
        public void WriteToReport(StrengthAnalysisReport report)
        {
            Gost.WriteToReport(report);
        }

        /// <summary>
        /// Passes the defaults to GostOperatingParameters.AssignDefaults, which forwards them to
        /// the bending and contact groups. Call it before WriteToReport so the report shows the
        /// refreshed values.
        /// </summary>
        internal void AssignGostDefaults(GostOperationalAnalysisData defaults)
        {
            Gost.AssignDefaults(defaults);
        }
    }


    /// <summary>
    /// Holds the ISO contact factors. The K factors and the single-value Z factors start at 1,
    /// while ZNT, ZL, Zv, ZR, ZX and the flank hardness are pairs.
    /// </summary>
    [Serializable]
    class IsoContactCoefficients
    {
        //Koef. K-A
        //IDS_FactorKAContact
        public DoubleDefaultParameter FactorKAContact { set; get; } = new DoubleDefaultParameter(1);

        //Коэффициент динамической нагрузки
        //IDS_FactorKVContact
        public DoubleDefaultParameter FactorKVContact { set; get; } = new DoubleDefaultParameter(1);

        //Коэффициент кс контактной прочности
        //IDS_FactorKBetaContact
        public DoubleDefaultParameter FactorKBetaContact { set; get; } = new DoubleDefaultParameter(1);

        //IDS_FactorKAlfaContact
        public DoubleDefaultParameter FactorKAlfaContact { set; get; } = new DoubleDefaultParameter(1);

        //Переменная величина
        //Factor ZH
        public DoubleDefaultParameter FactorZH { set; get; } = new DoubleDefaultParameter(1);

        //Не каждое значение, только для конки 182-186
        //Factor ZB
        public DoubleDefaultParameter FactorZBPinion { set; get; } = new DoubleDefaultParameter(1);

        //Factor ZD
        public DoubleDefaultParameter FactorZDGear { set; get; } = new DoubleDefaultParameter(1);

        //Factor ZE
        public DoubleDefaultParameter FactorZE { set; get; } = new DoubleDefaultParameter(1);

        //Factor ZEpsilon
        public DoubleDefaultParameter FactorZEpsilon { set; get; } = new DoubleDefaultParameter(1);

        //Factor ZBeta
        public DoubleDefaultParameter FactorZBeta { set; get; } = new DoubleDefaultParameter(1);

        //Factor ZNT
        public DoubleDefaultPair FactorZNT { set; get; } = new DoubleDefaultPair();
        /// <summary>
        /// ZNTStatic sits next to ZNT as a separate pair. The same pattern repeats for ZWStatic,
        /// YNTStatic, YDeltaRelTStatic, and YST beside YS.
        /// </summary>
        public DoubleDefaultPair FactorZNTStatic { set; get; } = new DoubleDefaultPair();

        //Factor ZL
        public DoubleDefaultPair FactorZL { set; get; } = new DoubleDefaultPair();

        //Factor Zv
        public DoubleDefaultPair FactorZv { set; get; } = new DoubleDefaultPair();

        //Factor ZR
        public DoubleDefaultPair FactorZR { set; get; } = new DoubleDefaultPair();

        //Factor ZW
        public DoubleDefaultParameter FactorZW { set; get; } = new DoubleDefaultParameter(1);
        public DoubleDefaultParameter FactorZWStatic { set; get; } = new DoubleDefaultParameter(1);

        //Factor ZX
        public DoubleDefaultPair FactorZX { set; get; } = new DoubleDefaultPair();

        //Переменная величина
        //Твёрдость поверхности зубьев
        public DoubleDefaultPair ToothFlanksHardness { set; get; } = new DoubleDefaultPair();

        /// <summary>
        /// Both hardness unit types start at the enum's zero member, since nothing in this class
        /// sets them.
        /// </summary>
        public TypeHardnessUnit TypeHardnessUnitPinion { get; set; }

        public TypeHardnessUnit TypeHardnessUnitGear { get; set; }
    }

    /// <summary>
    /// Holds the ISO bending factors with the same layout as the contact set. Single factors start
    /// at 1, paired ones use DoubleDefaultPair, and the hardness unit for pinion and for gear is an
    /// enum.
    /// </summary>
    [Serializable]
    class IsoBendingCoefficients
    {
        //Factor KA
        public DoubleDefaultParameter FactorKABending { set; get; } = new DoubleDefaultParameter(1);

        //Коэффициент динамической нагрузки
        //IDS_FactorKVBending
        public DoubleDefaultParameter FactorKVBending { set; get; } = new DoubleDefaultParameter(1);

        //IDS_FactorKBetaBending
        public DoubleDefaultParameter FactorKBetaBending { set; get; } = new DoubleDefaultParameter(1);

        //IDS_FactorKAlfaBending
        public DoubleDefaultParameter FactorKAlfaBending { set; get; } = new DoubleDefaultParameter(1);

        public DoubleDefaultPair FactorYF { set; get; } = new DoubleDefaultPair();

        //Factor YEpsilon
        public DoubleDefaultParameter FactorYEpsilon { set; get; } = new DoubleDefaultParameter(1);

        //Factor YS
        public DoubleDefaultPair FactorYS { set; get; } = new DoubleDefaultPair();
        public DoubleDefaultPair FactorYST { set; get; } = new DoubleDefaultPair();

        //Factor Ybeta
        public DoubleDefaultParameter FactorYBeta { set; get; } = new DoubleDefaultParameter(1);

        //Factor YB
        public DoubleDefaultPair FactorYB { set; get; } = new DoubleDefaultPair();

        //Factor YDT
        public DoubleDefaultParameter FactorYDT { set; get; } = new DoubleDefaultParameter(1);

        //Factor YNT 
        public DoubleDefaultPair FactorYNT { set; get; } = new DoubleDefaultPair();
        public DoubleDefaultPair FactorYNTStatic { set; get; } = new DoubleDefaultPair();

        //Factor YdeltaRelT
        public DoubleDefaultPair FactorYDeltaRelT { set; get; } = new DoubleDefaultPair();
        public DoubleDefaultPair FactorYDeltaRelTStatic { set; get; } = new DoubleDefaultPair();

        //Factor YRRelT
        public DoubleDefaultPair FactorYRRelT { set; get; } = new DoubleDefaultPair();

        //Factor YX
        public DoubleDefaultPair FactorYX { set; get; } = new DoubleDefaultPair();

        //Переменная величина
        //Твёрдость поверхности зубьев
        public DoubleDefaultPair ToothFlanksHardness { set; get; } = new DoubleDefaultPair();

        public TypeHardnessUnit TypeHardnessUnitPinion { get; set; }

        public TypeHardnessUnit TypeHardnessUnitGear { get; set; }
    }

    /// <summary>
    /// Holds the ISO contact stress limits as pairs. Both pits settings are set to NonPermissible
    /// explicitly.
    /// </summary>
    [Serializable]
    class IsoContactStress
    {
        //Contact fatigue endurance limit
        public DoubleDefaultPair SigmaHlim { set; get; } = new DoubleDefaultPair();

        //IDS_SigmaHG
        public DoubleDefaultPair SigmaHG { set; get; } = new DoubleDefaultPair();

        //IDS_SigmaHGStatic
        public DoubleDefaultPair SigmaHGStatic { set; get; } = new DoubleDefaultPair();

        //IDS_IsoPitsPermissiblePinion
        public IsoPitsPermissible PinionPitsPermissible { set; get; } = IsoPitsPermissible.NonPermissible;

        //IDS_IsoGearPitsPermissible
        public IsoPitsPermissible GearPitsPermissible { set; get; } = IsoPitsPermissible.NonPermissible;
    }

    /// <summary>
    /// Holds the ISO bending stress limits as three pairs, with no enum settings.
    /// </summary>
    [Serializable]
    class IsoBendingStress
    {
        //Bending fatigue endurance limit
        public DoubleDefaultPair SigmaFlim { set; get; } = new DoubleDefaultPair();

        //IDS_SigmaFG
        public DoubleDefaultPair SigmaFG { set; get; } = new DoubleDefaultPair();

        //IDS_SigmaFGStatic
        public DoubleDefaultPair SigmaFGStatic { set; get; } = new DoubleDefaultPair();
    }

    /// <summary>
    /// Holds the shaft diameter, support distance, shaft offset and wheel section thickness as
    /// pairs, and no unit is attached to any of them here.
    /// </summary>
    [Serializable]
    class IsoLoadParameters
    {
        //Diameter Of The Shafts
        public DoubleDefaultPair ShaftDiameter { set; get; } = new DoubleDefaultPair();

        //Supports Distance
        public DoubleDefaultPair ShaftLength { set; get; } = new DoubleDefaultPair();

        //Shaft Offset
        public DoubleDefaultPair ShaftOffset { set; get; } = new DoubleDefaultPair();

        //Thickness Of The Wheel Section
        public DoubleDefaultPair ThicknessSR { set; get; } = new DoubleDefaultPair();
    }
}
