// Stand-in for the SelroLia CAD host API (not the real host): the standard units under the short name StandardUnits.

namespace SelroLia
{
    /// <summary>
    /// Стандартные единицы измерения под коротким именем <c>StandardUnits</c> (так их называет код приложения,
    /// импортирующий только <c>SelroLia.Model.Units</c>): те же единицы, что в пространстве имён
    /// <c>SelroLia.Model.Units.StandardUnits</c>.
    /// </summary>
    public static class StandardUnits
    {
        public class Angle : Model.Units.StandardUnits.Angle
        {
        }

        public class AngularVelocity : Model.Units.StandardUnits.AngularVelocity
        {
        }

        public class Density : Model.Units.StandardUnits.Density
        {
        }

        public class FlowRate : Model.Units.StandardUnits.FlowRate
        {
        }

        public class KinematicViscosity : Model.Units.StandardUnits.KinematicViscosity
        {
        }

        public class Length : Model.Units.StandardUnits.Length
        {
        }

        public class Power : Model.Units.StandardUnits.Power
        {
        }

        public class Pressure : Model.Units.StandardUnits.Pressure
        {
        }

        public class Temperature : Model.Units.StandardUnits.Temperature
        {
        }

        public class Time : Model.Units.StandardUnits.Time
        {
        }

        public class Torque : Model.Units.StandardUnits.Torque
        {
        }
    }
}
