// Stand-in for the SelroLia CAD host API (not the real host): standard units of torque.

namespace SelroLia.Model.Units.StandardUnits
{
    /// <summary>
    /// Единицы крутящего момента.
    /// </summary>
    public class Torque
    {
        public static Unit NewtonMeter { get; } = new Unit(19, "torque", "Ньютон-метр", "Н·м", 1);
    }
}
