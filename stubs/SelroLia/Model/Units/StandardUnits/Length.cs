// Stand-in for the SelroLia CAD host API (not the real host): standard units of length.

namespace SelroLia.Model.Units.StandardUnits
{
    /// <summary>
    /// Единицы длины.
    /// </summary>
    public class Length
    {
        public static Unit Meter { get; } = new Unit(0, "length", "Метр", "м", 1);

        public static Unit Millimeter { get; } = new Unit(1, "length", "Миллиметр", "мм", 1e-3);
    }
}
