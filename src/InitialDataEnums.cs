/*
 * Enumerations for the initial data of a gear calculation: tooth type, model kinds, operating and
 * precision standards, analysis targets and plot options.
 */
namespace SelroLia.Gears.Plugin
{
    internal enum TeethType { Straight, Helical }

    internal enum GearingModelTypes { Model2D, Model3D, Both, With2DModel = Both, With3DModelOnly = Model3D }

    internal enum StandaridizedOperatingStandard
    { Gost213254, Iso6336, Din3990 }

    internal enum ParametersType
    { Standard, User }

    /// <summary>
    /// Because this enum is named Type, code in this namespace must write System.Type for the
    /// framework type, as the converters do.
    /// </summary>
    internal enum Type
    { External, Internal }

    internal enum AnalysisType
    { Pinion, Gear }

    internal enum OptimisationMethodType
    { StepByStep, ByTeeth = StepByStep }

    internal enum PrecisionAnalysisStandard
    { Gost1643_81, Iso1328_1, Din3962 }

    /// <summary>
    /// Numbering starts at 1, so the default value 0 names no member.
    /// </summary>
    internal enum InputGeometryType
    { IsAllContour = 1, IsCavityWithCircle = 2 }

    internal enum SelectedAnalysisParameters
    { PowerAndRevolutions, RevolutionsAndTorque, PowerAndTorque }

    internal enum SlipSpeedPlotType { AbsoluteSpeed, SlipSpeedCoefficient }

    internal enum IsoDinSwitch { Iso, Din, ISO6336 = Iso }

    internal enum ControlIntersectionParamer { Control, NonControl }
}
