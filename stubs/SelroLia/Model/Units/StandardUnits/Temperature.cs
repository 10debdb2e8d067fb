// Stand-in for the SelroLia CAD host API (not the real host): standard units of temperature.

namespace SelroLia.Model.Units.StandardUnits
{
    /// <summary>
    /// Единицы температуры.
    /// </summary>
    public class Temperature
    {
        public static Unit CelsiusDegree { get; } = new Unit(17, "temperature", "Градус Цельсия", "°C", 1, 273.15);
    }
}
