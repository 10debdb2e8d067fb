/*
 * Holds the fixed names the plugin uses to find or create sketch points, curves, operations,
 * workplane pages, source files, layers, reports, settings and product-structure entries, plus a
 * small record type for parameter labels. Some values are literal strings that must match names
 * stored in models and files. Others come from Properties.Resources and so follow the resource
 * culture. All fields are static readonly, so each resource-based value is read once, when the
 * class is first initialized, and later culture changes do not affect it.
 */
namespace SelroLia.Gears.Plugin {

    class Constants {

        /// <summary>
        /// Three X/Y name pairs for the points of the upper arc, numbered 1 to 3; the bottom arc
        /// below follows the same numbering.
        /// </summary>
        internal static readonly string TopArcX1Name = "TopArcX1";
        internal static readonly string TopArcY1Name = "TopArcY1";
        internal static readonly string TopArcX2Name = "TopArcX2";
        internal static readonly string TopArcY2Name = "TopArcY2";
        internal static readonly string TopArcX3Name = "TopArcX3";
        internal static readonly string TopArcY3Name = "TopArcY3";

        internal static readonly string BottomArcX1Name = "BottomArcX1";
        internal static readonly string BottomArcY1Name = "BottomArcY1";
        internal static readonly string BottomArcX2Name = "BottomArcX2";
        internal static readonly string BottomArcY2Name = "BottomArcY2";
        internal static readonly string BottomArcX3Name = "BottomArcX3";
        internal static readonly string BottomArcY3Name = "BottomArcY3";

        /// <summary>
        /// Names of the four spline curves, two involute and two transition, in order.
        /// </summary>
        internal static readonly string firstCurveName = "SplineEvolvent1";
        internal static readonly string secondCurveName = "SplineTransition1";
        internal static readonly string thirdCurveName = "SplineTransition2";
        internal static readonly string fourthCurveName = "SplineEvolvent2";

        /// <summary>
        /// Names for the chamfer's depth line, its two offsets and the diameter it is measured
        /// against.
        /// </summary>
        internal static readonly string ChamferDepthLineName = "Depth";
        internal static readonly string ChamferOffset1Name = "ChamferOffset1";
        internal static readonly string ChamferOffset2Name = "ChamferOffset2";
        internal static readonly string ChamferDiameterName = "DaDiameter";

        internal static readonly string ChamferBooleanOperationName = "ChamferBool";
        internal static readonly string ChamferRotationOperationName = "ChamferRotation";
        /// <summary>
        /// Resource-based, so the chamfer profile name depends on the resource culture active at
        /// first use.
        /// </summary>
        internal static readonly string ChamferProfileName = Properties.Resources.IDS_ConstantsChamferProfileName;

        internal static readonly string outerCircleName = "InnerCircle";

        /// <summary>
        /// Workplane page names are resource strings, so lookups by these names depend on the
        /// localized text.
        /// </summary>
        internal static readonly string frontWorkplanePageName = Properties.Resources.IDS_ConstantsFragmentFrontWorkplanePage;
        internal static readonly string leftWorkplanePageName = Properties.Resources.IDS_ConstantsFragmentLeftWorkplanePage;
        
        /// <summary>
        /// Source file names for the pinion, the external gear and the internal gear, read from
        /// resources.
        /// </summary>
        internal static readonly string PinionSourceFilename = Properties.Resources.IDS_ConstantsPinionFileName;
        internal static readonly string GearSourceFilename = Properties.Resources.IDS_ConstantsGearFileName;
        internal static readonly string GearInternalSourceFilename = Properties.Resources.IDS_ConstantsInternalGearFileName;
        internal static readonly string DefaultFragmentMaterial = Properties.Resources.IDS_ConstantsDefaultFragmentMaterial;

        internal static readonly string GearProfileName = Properties.Resources.IDS_ConstantsGearProfileName;
        internal static readonly string startNodePath3DName = Properties.Resources.IDS_ConstantsStart3DNodeName;
        internal static readonly string endNodePath3DName = Properties.Resources.IDS_ConstantsEnd3DNodeName;
        internal static readonly string sweptOperName = Properties.Resources.IDS_ConstantsSweepOperation;

        /// <summary>
        /// Attribute name for the array that repeats the teeth around the axis.
        /// </summary>
        internal static readonly string revolveArrayAttributeName = "TeethRevolveArray";

        internal static readonly int gearCount = 2;

        internal static readonly string OffsetTransformationGroupName = "CenterDistanceOffset";

        /// <summary>
        /// Prefixes placed before prototype file names, for the pinion and for the gear.
        /// </summary>
        internal static readonly string PinionPrototypeFilePrefix = "Pinion_";

        internal static readonly string GearPrototypeFilePrefix = "Gear_";
        /// <summary>
        /// Relative folder that holds the source prototypes.
        /// </summary>
        internal static readonly string SourcePrototypesRelativePath = "Gears";
        internal static readonly string GearingElementsLayerName = "GearingElements";

        internal static readonly string ReportFileName = "Report.frx";
        internal static readonly string StrengthReportFileName = "StrengthAnalysisReport.frx";
        
        /// <summary>
        /// Width and height used for plots placed in reports.
        /// </summary>
        internal static readonly int ReportPlotWidth = 340;
        internal static readonly int ReportPlotHeight = 260;

        internal static readonly string SettingsFileName = "GearsSettings.xml";

        /// <summary>
        /// Literal file name of the product-structure scheme; it is not taken from resources, so it
        /// is the same for every culture.
        /// </summary>
        internal static readonly string ProductStructureSchemeName = "Зубчатые передачи. Параметры ГОСТ 2.403.xml";
        /// <summary>
        /// Display suffixes come from resources, while the identifier suffixes below are fixed
        /// literals that do not change with culture.
        /// </summary>
        internal static readonly string PinionPsNameSuffix = Properties.Resources.IDS_PinionPsSuffix;
        internal static readonly string GearPsNameSuffix = Properties.Resources.IDS_GearPsSuffix;
        internal static readonly string PinionPsIdSuffix = "Pinion";
        internal static readonly string GearPsIdSuffix = "Gear";

        /// <summary>
        /// Название параметра: подсказка, обозначение и единица измерения.
        /// </summary>
        internal class ParameterNameInfo
        {
            public string Name { get; }
            public string Symbol { get; }
            public global::SelroLia.Model.Units.Unit Unit { get; }

            /// <summary>
            /// Unit is optional and stays null when not given, so readers must allow a null Unit.
            /// </summary>
            public ParameterNameInfo(string name, string symbol, global::SelroLia.Model.Units.Unit unit = null)
            {
                Name = name;
                Symbol = symbol;
                Unit = unit;
            }
        }


    }

}
