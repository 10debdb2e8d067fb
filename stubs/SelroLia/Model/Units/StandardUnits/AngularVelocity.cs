// Stand-in for the SelroLia CAD host API (not the real host): standard units of angular velocity.


using System;

namespace SelroLia.Model.Units.StandardUnits
{
    /// <summary>
    /// Единицы угловой скорости.
    /// </summary>
    public class AngularVelocity
    {
        public static Unit RevolutionsPerMinute { get; } = new Unit(8, "angular velocity", "Оборот в минуту", "об/мин", 2 * Math.PI / 60);
    }
}
