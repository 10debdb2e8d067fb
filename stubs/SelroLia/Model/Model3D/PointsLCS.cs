// Stand-in for the SelroLia CAD host API (not the real host): LCS by points.

namespace SelroLia.Model.Model3D
{
    public class PointsLCS : LCS
    {
    }
}
