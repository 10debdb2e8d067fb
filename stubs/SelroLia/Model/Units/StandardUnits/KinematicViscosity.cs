// Stand-in for the SelroLia CAD host API (not the real host): standard units of kinematic viscosity.

namespace SelroLia.Model.Units.StandardUnits
{
    /// <summary>
    /// Единицы кинематической вязкости.
    /// </summary>
    public class KinematicViscosity
    {
        public static Unit SquareCentimeterPerSecond { get; } = new Unit(13, "kinematic viscosity", "Квадратный сантиметр в секунду", "см²/с", 1e-4);
    }
}
