// Stand-in for the SelroLia CAD host API (not the real host): standard units of pressure.

namespace SelroLia.Model.Units.StandardUnits
{
    /// <summary>
    /// Единицы давления.
    /// </summary>
    public class Pressure
    {
        public static Unit Megapascal { get; } = new Unit(16, "pressure", "Мегапаскаль", "МПа", 1e6);
    }
}
