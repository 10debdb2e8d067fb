using System.Collections.Generic;
using SelroLia.Model.Model3D;
using SelroLia.Model.Model3D.Geometry;

namespace SelroLia.Gears.Plugin
{
    // Класс для хранения информации о точке трубы.
    public class PipePathPoint : Point3D
    {
        // Округление.
        public double Rounding { get; set; }

        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public PipePathPoint() : base()
        {
        }

        /// <summary>
        /// Конструктор экземпляра точки.
        /// </summary>
        /// <param name="point">
        /// Параметры данной точки.
        /// </param>
        public PipePathPoint(PipePathPoint point) : base(point.X, point.Y, point.Z)
        {
            // Copies the rounding along with the coordinates.
            Rounding = point.Rounding;
        }

        /// <summary>
        /// Rounding stays 0, which EditSegment treats as no radius override.
        /// </summary>
        public PipePathPoint(double x, double y, double z) : base(x, y, z)
        {
        }
    }

    // Класс для хранения информации о прямолинейном или криволинейном сегменте трубы.
    internal class PipePathSegment
    {
        // Тип сегмента трубы.
        internal SegmentPipePathType PipePath { get; set; } = SegmentPipePathType.Linear;

        // Степень сегмента.
        internal int? Degree { get; set; } = null;

        // Округление сегмента.
        internal double? Rounding { get; set; } = null;

        // Координаты основных и дополнительных опорных точек в глобальной системе координат.
        internal List<PipePathPoint> Points { get; set; } = new List<PipePathPoint>();
    }
}
