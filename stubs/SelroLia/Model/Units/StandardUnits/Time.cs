// Stand-in for the SelroLia CAD host API (not the real host): standard units of time.

namespace SelroLia.Model.Units.StandardUnits
{
    /// <summary>
    /// Единицы времени.
    /// </summary>
    public class Time
    {
        public static Unit Hour { get; } = new Unit(18, "time", "Час", "ч", 3600);
    }
}
