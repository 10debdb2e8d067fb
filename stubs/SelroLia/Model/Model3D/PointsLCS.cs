// Stand-in for the SelroLia CAD host API (not the real host): a local coordinate system given by points and directions.

using SelroLia.Model.Model3D.Geometry;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// ЛСК по точкам: начало в точке, ось X к точке (или по направлению), ось Y к точке (или по направлению).
    /// </summary>
    public class PointsLCS : LCS
    {
        private bool _switchZ;

        public PointsLCS(Document document) : base(document)
        {
        }

        [System.Xml.Serialization.XmlIgnore]
        public ModelPoint3D PointToOrigin { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public ModelPoint3D PointToAxisX { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public ModelPoint3D PointToAxisY { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public ModelDirection DirectionToAxisX { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public ModelDirection DirectionToAxisY { get; set; }

        /// <summary>
        /// Поворачивает систему на 180° вокруг оси Z (оси X и Y меняют направление).
        /// </summary>
        public void SwitchAroundZ()
        {
            _switchZ = !_switchZ;
            Regenerate(true);
        }

        /// <summary>
        /// Строит систему по заданным точкам и направлениям.
        /// </summary>
        public override void Regenerate(bool full)
        {
            if (PointToOrigin == null)
                return;
            BaseDirection x = DirectionToAxisX ?? (PointToAxisX != null ? (BaseDirection)(PointToAxisX - PointToOrigin) : null);
            BaseDirection y = DirectionToAxisY ?? (PointToAxisY != null ? (BaseDirection)(PointToAxisY - PointToOrigin) : null);
            if (x == null && y == null)
                return;
            if (x == null || x.Magnitude == 0 || x.Colinear(y))
                x = y.Colinear(new Direction(1, 0, 0)) ? new Direction(0, 0, 1) : new Direction(1, 0, 0);
            if (y == null || y.Magnitude == 0 || y.Colinear(x))
                y = x.Colinear(new Direction(0, 1, 0)) ? new Direction(0, 0, 1) : new Direction(0, 1, 0);
            var geometry = new GeometryData(PointToOrigin, x, y);
            BaseDirection dx = geometry.DirectionX, dy = geometry.DirectionY;
            if (_switchZ)
            {
                dx = dx * -1;
                dy = dy * -1;
            }
            Geometry = new GeometryData(PointToOrigin, dx, dy);
        }
    }
}
