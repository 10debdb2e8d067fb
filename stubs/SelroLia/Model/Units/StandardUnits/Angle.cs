// Stand-in for the SelroLia CAD host API (not the real host): standard units of angle.


using System;

namespace SelroLia.Model.Units.StandardUnits
{
    /// <summary>
    /// Единицы угла.
    /// </summary>
    public class Angle
    {
        public static Unit Degree { get; } = new Unit(4, "angle", "Градус", "°", Math.PI / 180);

        public static Unit Revolution { get; } = new Unit(5, "angle", "Оборот", "об", 2 * Math.PI);
    }
}
