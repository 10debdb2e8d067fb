/*
 * Try-pattern lookup that returns whether a distance exists and passes it out as xzDistance.
 */
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
    interface IDistanceMeasurer
    {
		bool TryGetDistance(out double xzDistance);
    }
}
