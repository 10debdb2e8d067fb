// Stand-in for the SelroLia CAD host API (not the real host): mate.

namespace SelroLia.Model.Model3D
{
    public class Mate : ModelObject
    {
        public enum MateType
        {
            Coincidence,
            GearMate
        }
    }
}
