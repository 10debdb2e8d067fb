// Stand-in for the SelroLia CAD host API (not the real host): standard units of flow rate.

namespace SelroLia.Model.Units.StandardUnits
{
    /// <summary>
    /// Единицы расхода.
    /// </summary>
    public class FlowRate
    {
        public static Unit CubicMeterPerSecond { get; } = new Unit(10, "flow rate", "Кубический метр в секунду", "м³/с", 1);
    }
}
