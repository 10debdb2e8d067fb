// Stand-in for the SelroLia CAD host API (not the real host): standard units of angular velocity.


using System;

namespace SelroLia.Model.Units.StandardUnits
{
    /// <summary>
    /// Единицы угловой скорости.
    /// </summary>
    public class AngularVelocity
    {
        protected AngularVelocity()
        {
        }

        public static Unit RadianPerSecond { get; } = new Unit(6, "angular velocity", "Радиан в секунду", "рад/с", 1);

        public static Unit DegreePerSecond { get; } = new Unit(7, "angular velocity", "Градус в секунду", "°/с", Math.PI / 180);

        public static Unit RevolutionsPerMinute { get; } = new Unit(8, "angular velocity", "Оборот в минуту", "об/мин", 2 * Math.PI / 60);
    }
}
