// Stand-in for the SelroLia CAD host API (not the real host): standard units of force.

namespace SelroLia.Model.Units.StandardUnits
{
    /// <summary>
    /// Единицы силы.
    /// </summary>
    public class Force
    {
        protected Force()
        {
        }

        public static Unit Newton { get; } = new Unit(11, "force", "Ньютон", "Н", 1);
    }
}
