// Stand-in for the SelroLia CAD host API (not the real host): standard units of thermal expansion coefficient.

namespace SelroLia.Model.Units.StandardUnits
{
    /// <summary>
    /// Единицы коэффициента температурного расширения.
    /// </summary>
    public class ThermalExpansionCoefficient
    {
        protected ThermalExpansionCoefficient()
        {
        }

        public static Unit _1PerDegree { get; } = new Unit(20, "thermal expansion coefficient", "Единица на градус", "1/°C", 1);
    }
}
