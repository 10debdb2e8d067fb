using SelroLia.Model.Units;
using HostUnits = SelroLia.Model.Units.StandardUnits;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Стандартные единицы измерения системы, используемые плагином (StandardUnits.Length.Millimeter и т.п.)
    /// </summary>
    internal static class StandardUnits
    {
        internal static class Length
        {
            public static Unit Meter => HostUnits.Length.Meter;
            public static Unit Millimeter => HostUnits.Length.Millimeter;
            public static Unit Micrometer => HostUnits.Length.Micrometer;
        }

        internal static class Angle
        {
            public static Unit Radian => HostUnits.Angle.Radian;
            public static Unit Degree => HostUnits.Angle.Degree;
            public static Unit Revolution => HostUnits.Angle.Revolution;
        }

        internal static class AngularVelocity
        {
            public static Unit RadianPerSecond => HostUnits.AngularVelocity.RadianPerSecond;
            public static Unit DegreePerSecond => HostUnits.AngularVelocity.DegreePerSecond;
            public static Unit RevolutionsPerMinute => HostUnits.AngularVelocity.RevolutionsPerMinute;
        }

        internal static class Density
        {
            public static Unit GramPerCubicCentimeter => HostUnits.Density.GramPerCubicCentimeter;
        }

        internal static class FlowRate
        {
            public static Unit CubicMeterPerSecond => HostUnits.FlowRate.CubicMeterPerSecond;
        }

        internal static class Force
        {
            public static Unit Newton => HostUnits.Force.Newton;
        }

        internal static class KinematicViscosity
        {
            public static Unit SquareMillimeterPerSecond => HostUnits.KinematicViscosity.SquareMillimeterPerSecond;
        }

        internal static class Power
        {
            public static Unit Watt => HostUnits.Power.Watt;
        }

        internal static class Pressure
        {
            public static Unit Megapascal => HostUnits.Pressure.Megapascal;
        }

        internal static class Temperature
        {
            public static Unit CelsiusDegree => HostUnits.Temperature.CelsiusDegree;
        }

        internal static class Time
        {
            public static Unit Hour => HostUnits.Time.Hour;
        }

        internal static class Torque
        {
            public static Unit NewtonMeter => HostUnits.Torque.NewtonMeter;
        }
    }
}
