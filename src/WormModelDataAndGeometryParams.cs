/*
 * Holds one worm gear's geometric parameters and its model data, each starting as a new instance.
 */
using SelroLia.Gears.Plugin;

namespace SelroLia.Gears.Plugin
{
    internal class WormModelDataAndGeometryParameters
    {
        public WormStandardGeometricalParameters GeometryParameters { get; set; } = new WormStandardGeometricalParameters();

        public WormTypeModelData ModelData { get; set; } = new WormTypeModelData();
    }
}
