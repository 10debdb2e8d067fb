// Stand-in for the SelroLia CAD host API (not the real host): the geometry of a 2D polyline.

using System.Collections.Generic;

namespace SelroLia.Model.Model2D
{
    /// <summary>
    /// Геометрия ломаной.
    /// </summary>
    public class PolylineGeometry
    {
        private readonly List<Drawing.Point> _points = new List<Drawing.Point>();

        /// <summary>
        /// Число вершин.
        /// </summary>
        public int Count => _points.Count;

        public double GetX(int index) => _points[index].X;

        public double GetY(int index) => _points[index].Y;
    }
}
