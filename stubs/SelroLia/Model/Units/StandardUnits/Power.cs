// Stand-in for the SelroLia CAD host API (not the real host): standard units of power.

namespace SelroLia.Model.Units.StandardUnits
{
    /// <summary>
    /// Единицы мощности.
    /// </summary>
    public class Power
    {
        public static Unit Watt { get; } = new Unit(15, "power", "Ватт", "Вт", 1);
    }
}
