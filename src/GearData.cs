/*
 * Plain data containers for one gear-pair calculation. GearData gathers several groups with public
 * setters. The groups from EstimatedParameters down to AccuracyAnalysisResults have internal
 * setters, so only this assembly fills them. Most nested objects are created eagerly with numeric
 * defaults, but the point lists in AnalysisGraph and Contour start null until assigned.
 */
using System.Collections.Generic;

namespace SelroLia.Gears.Plugin
{
    class GearData
    {
        /// <summary>
        /// Per-gear model entries. The list is not created here, so it stays null until assigned,
        /// and nothing here fixes how many entries it holds.
        /// </summary>
        public List<GearModelData> GearModelDatas { get; set; }
        public GearingLine GearingLine { get; set; }
        public TypeModelData TypeModelData { get; set; }
        public PowerCharacteristics PowerCharacteristics { get; set; }
        /// <summary>
        /// Also null until assigned. Each entry pairs a pinion angle with an intersection point.
        /// </summary>
        public List<GearingIntersection> GearingIntersections { get; set; }
        public GearingCoefficients GearingCoefficients { get; set; }
        public AnalysisPlotData AnalysisPlotData { get; set; }
        public EstimatedParameters EstimatedParameters { get; internal set; }
        public Diameters Diameters { get; internal set; }
        public ExternalInternalDiameters ExternalInternalDiameters { get; internal set; }
        public DomainDefinition DomainDefinition { get; internal set; }
        public GearingBorders GearingBorders { get; internal set; }
        public GearingParameters GearingParameters { get; internal set; }
        public ProfileRotationAngle ProfileRotationAngle { get; internal set; }
        public PinionEvolInputData PinionEvolInputData { get; internal set; }
        public GearEvolInputData GearEvolInputData { get; internal set; }
        public GearsChamfers GearsChamfers { get; internal set; }
        public IsoGeometricParametersForStrengthCal IsoGeometricParametersForStrengthCal { get; internal set; }
        public AccuracyAnalysisResults AccuracyAnalysisResults { get; internal set; }
        /// <summary>
        /// Created up front so report fields can be written without a null check before any
        /// calculation runs.
        /// </summary>
        public GearReportData GearReportData { get; set; } = new GearReportData();
        /// <summary>
        /// Starts at the shared OK instance, whose LockCalculation is false, so a fresh object does
        /// not block calculation.
        /// </summary>
        public ResultMessage ResultMessage { get; set; } = ResultMessage.OK;
    }

    class GearReportData
    {
        public ReportData Pinion { get; set; } = new ReportData();
        public ReportData Gear { get; set; } = new ReportData();
        public StandardToleranceParameters StandardToleranceParameters { get; set; } = new StandardToleranceParameters();
    }

    class StandardToleranceParameters
    {
        public double ToothDirectionTolerance { get; set; }
        public double RadialRunoutAllowance { get; set; }
        public double MainStepTolerance { get; set; }
        public double AxialPitchTolerance { get; set; }
        public double AxisAlignmentTolerance { get; set; }
        public double CenterDistanceTolerance { get; set; }
    }

    class ReportData
    {
        public double Step { get; set; }
        public double TangentialStep { get; set; }
        public double NormalToothDepth { get; set; }
        public double TangentialToothDepth { get; set; }
    }

    class AnalysisPlotData
    {
        public AnalysisGraph ContactLineLength { get; set; }
        public AnalysisGraph ContactStress { get; set; }
        public AnalysisGraph SlipSpeed { get; set; }
        public AnalysisGraph SlipSpeedCoefficients { get; set; }
        public AnalysisGraph BendingStress { get; set; }
        public double MaximumContactStress { get; set; }
        public double MaximumBendingStress { get; set; }
        /// <summary>
        /// Starts as an empty list, unlike the graphs above, which stay null until assigned.
        /// </summary>
        public List<GearingInfo> GearingInfo { get; set; } = new List<GearingInfo>();
        /// <summary>
        /// Both extremum positions start as fresh objects whose two indices are zero.
        /// </summary>
        public GraphPosition ContactStressExtremum { get; set; } = new GraphPosition();
        public GraphPosition BendingStressExtremum { get; set; } = new GraphPosition();
    }

    class GearingInfo
    {
        public double PinionRotation { get; set; }
        public SelroLia.Drawing.Point ContactPoint { get; set; }
    }

    class GraphPosition
    {
        public int EndSection { get; set; }
        public int GearingPosition { get; set; }
    }

    /// <summary>
    /// A curve given as a point list plus one extremum point; neither is set here.
    /// </summary>
    class AnalysisGraph
    {
        public List<SelroLia.Drawing.Point> Points { get; set; }
        public SelroLia.Drawing.Point Extremum { get; set; }
    }

    class GearingCoefficients
    {
        public double TransverseGearingCoefficient { get; set; }
        public double GeneralGearingCoefficient { get; set; }
        public double TangentialGearingAngle { get; set; }
        public double RadialOverlapCoefficient { get; set; }
        public double CommonShiftCoefficient { get; set; }
        public double PinionTopThicknessCoefficient { get; set; }
        public double GearTopThicknessCoefficient { get; set; }
    }

    class GearingIntersection
    {
        public double PinionAngle { get; set; }
        public SelroLia.Drawing.Point IntersectionPoint { get; set; }
    }

    class GearingLine
    {
        public SelroLia.Drawing.Point Start { get; set; }
        public SelroLia.Drawing.Point End { get; set; }
    }

    class GearModelData
    {
        /// <summary>
        /// Both views are created eagerly, so each entry carries 2D and 3D data from construction.
        /// </summary>
        public GearData2D gearData2D { get; set; } = new GearData2D();
        public GearData3D gearData3D { get; set; } = new GearData3D();
    }
    class GearData2D
    {
        public SelroLia.Drawing.Point ContourCenterPoint { get; set; }
        /// <summary>
        /// Starts at IsAllContour. The first-mode geometry below is created empty with its own
        /// defaults.
        /// </summary>
        public InputGeometryType InputGeometryType { get; set; } = InputGeometryType.IsAllContour;
        public GeometryData2D GeometryFirstMode { get; set; } = new GeometryData2D();

        /// <summary>
        /// Ratio starts at 1 rather than 0.
        /// </summary>
        public double GearRatio { get; set; } = 1;
        public GearDiameters GearDiameters { get; set; } = new GearDiameters();
    }
    class GearDiameters
    {
        public double BasicDiameter { get; set; }
        public double PitchDiameter { get; set; }
        public double WorkingDiameter { get; set; }
        public double TipDiameter { get; set; }
        public double BottomDiameter { get; set; }
    }
    class GeometryData2D
    {
        public double InnerGearRadius { get; set; }
        public CircleArcData TopArc { get; set; } = new CircleArcData();
        public CircleArcData BottomArc { get; set; } = new CircleArcData();
        public Contour FirstCurveContour { get; set; } = new Contour();
        public Contour SecondCurveContour { get; set; } = new Contour();
        public Contour ThirdCurveContour { get; set; } = new Contour();
        public Contour FourthCurveContour { get; set; } = new Contour();
        /// <summary>
        /// Defaults to 1 rather than 0.
        /// </summary>
        public int SegmentArrayCount { get; set; } = 1;
    }
    class GearData3D
    {
        /// <summary>
        /// Defaults are end angle 0, height 1 and center distance 20; the corrected rotation angle
        /// and Y offset start at 0.
        /// </summary>
        public double EndAngle { get; set; } = 0;
        public double Height { get; set; } = 1;
        public double CenterDistance { get; set; } = 20;
        public double CorrectedRotationAngle { get; set; }
        public double CorrectedOffsetY { get; set; }
    }
    /// <summary>
    /// An arc given by three points on it: start, a middle point and end. Together they fix the
    /// circle and which way the arc runs.
    /// </summary>
    class CircleArcData
    {
        public SelroLia.Drawing.Point StartPoint { get; set; }
        public SelroLia.Drawing.Point MiddlePoint { get; set; }
        public SelroLia.Drawing.Point EndPoint { get; set; }
    }
    class Contour
    {
        /// <summary>
        /// Null until assigned; no empty list is created.
        /// </summary>
        public List<SelroLia.Drawing.Point> Points { get; set; }
    }
}
