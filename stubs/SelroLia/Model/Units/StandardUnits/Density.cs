// Stand-in for the SelroLia CAD host API (not the real host): standard units of density.

namespace SelroLia.Model.Units.StandardUnits
{
    /// <summary>
    /// Единицы плотности.
    /// </summary>
    public class Density
    {
        public static Unit GramPerCubicCentimeter { get; } = new Unit(9, "density", "Грамм на кубический сантиметр", "г/см³", 1e3);
    }
}
