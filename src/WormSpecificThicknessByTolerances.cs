/*
 * Holds upper and lower backlash limits in the normal and axial sections, plus matching tooth
 * thickness limits stored as WormDoublePair values; it has no logic, so callers fill and read each
 * property.
 */
using SelroLia.Gears.Plugin;
using SelroLia.Model.Model2D;
using SelroLia.Model;
using System.Windows;

namespace SelroLia.Gears.Plugin
{
    class WormThicknessByTolerance
    {
        public double NormalBacklashMax { get; set; }
        public double NormalBacklashMin { get; set; }
        public double AxialBacklashMax { get; set; }
        public double AxialBacklashMin { get; set; }
        /// <summary>
        /// Each thickness pair starts as its own new instance, so reading one before any assignment
        /// gives an object rather than null.
        /// </summary>
        public WormDoublePair NormalToothThicknessMax { get; set; } = new WormDoublePair();
        public WormDoublePair NormalToothThicknessMin { get; set; } = new WormDoublePair();
        public WormDoublePair AxialToothThicknessMax { get; set; } = new WormDoublePair();
        public WormDoublePair AxialToothThicknessMin { get; set; } = new WormDoublePair();
    }
}
