// Stand-in for the SelroLia CAD host API (not the real host): a simple drawing projection (a view of the 3D model on a page).

using SelroLia.Model.Model3D.Geometry;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// Проекция 3D модели на страницу: вид по направлению с масштабом.
    /// </summary>
    public class SimpleDrawingProjection : Projection
    {
        public SimpleDrawingProjection(Document document) : base(document)
        {
        }

        /// <summary>
        /// Масштаб вида.
        /// </summary>
        public double Scale { get; set; } = 1;

        /// <summary>
        /// Положение начала координат модели на странице, мм.
        /// </summary>
        public double OriginX { get; set; }

        public double OriginY { get; set; }

        /// <summary>
        /// Направления модели, которые на странице идут вправо (X) и вверх (Y).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public BaseDirection ViewDirectionX { get; set; } = new Direction(1, 0, 0);

        [System.Xml.Serialization.XmlIgnore]
        public BaseDirection ViewDirectionY { get; set; } = new Direction(0, 1, 0);

        /// <summary>
        /// Страница, на которой лежит вид.
        /// </summary>
        public Page GetDrawingViewPage() => Page;

        /// <summary>
        /// Проецирует точку модели (м) на страницу (мм); Z — глубина вдоль направления взгляда.
        /// </summary>
        public Point3D ProjectPoint(BasePoint3D point)
        {
            var x = ViewDirectionX.NormalizedVector();
            var y = ViewDirectionY.NormalizedVector();
            var z = x.CrossProduct(y);
            var p = new Point3D(point);
            return new Point3D(OriginX + p * x * 1000 * Scale, OriginY + p * y * 1000 * Scale, p * z * 1000 * Scale);
        }
    }
}
