// Stand-in for the SelroLia CAD host API (not the real host): the base of the 2D outlines (graphic lines).

namespace SelroLia.Model.Model2D
{
    /// <summary>
    /// Линия изображения (2D).
    /// </summary>
    public abstract class Outline : PageObject
    {
        protected Outline(Document document) : base(document)
        {
        }

        /// <summary>
        /// Геометрия линии (<see cref="CircleArcGeometry"/>, <see cref="PolylineGeometry"/>; у отрезков её нет).
        /// </summary>
        public abstract object Geometry { get; }

        /// <summary>
        /// Толщина линии, мм.
        /// </summary>
        public double LineWidth { get; set; }

        /// <summary>
        /// Имя типа линии.
        /// </summary>
        public string PatternName { get; set; }

        /// <summary>
        /// Масштаб типа линии.
        /// </summary>
        public double PatternScale { get; set; } = 1;

        public OutlineStyle Style { get; set; }

        public int StartArrowType { get; set; }

        public int EndArrowType { get; set; }

        public double StartArrowSize { get; set; }

        public double EndArrowSize { get; set; }

        public override ObjectType GroupType => ObjectType.Outline;
    }
}
