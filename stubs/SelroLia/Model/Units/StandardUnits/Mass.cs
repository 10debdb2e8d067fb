// Stand-in for the SelroLia CAD host API (not the real host): standard units of mass.

namespace SelroLia.Model.Units.StandardUnits
{
    /// <summary>
    /// Единицы массы.
    /// </summary>
    public class Mass
    {
        protected Mass()
        {
        }

        public static Unit Milligram { get; } = new Unit(14, "mass", "Миллиграмм", "мг", 1e-6);
    }
}
