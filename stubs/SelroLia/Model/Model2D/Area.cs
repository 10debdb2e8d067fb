// Stand-in for the SelroLia CAD host API (not the real host): a 2D hatched area bounded by contours of outlines.

using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace SelroLia.Model.Model2D
{
    /// <summary>
    /// Штриховка: область, ограниченная контурами из линий изображения.
    /// </summary>
    public class Area : PageObject
    {
        private readonly List<Contour> _contours = new List<Contour>();

        public Area(Document document) : base(document)
        {
        }

        /// <summary>
        /// Шаг штриховки, мм.
        /// </summary>
        public double HatchStep1 { get; set; }

        public AreaFillStyle FillStyle { get; set; }

        public override ObjectType GroupType => ObjectType.Area;

        /// <summary>
        /// Добавляет контур.
        /// </summary>
        public Contour AppendContour()
        {
            var contour = new Contour();
            _contours.Add(contour);
            return contour;
        }

        /// <summary>
        /// Удаляет все контуры.
        /// </summary>
        public void DeleteAllContours() => _contours.Clear();

        protected override IEnumerable<ModelObject> GetParentObjects() =>
            base.GetParentObjects().Concat(_contours.SelectMany(contour => contour.SegmentList).Select(segment => (ModelObject)segment.Outline));

        internal override void WriteData(XElement element)
        {
            foreach (var contour in _contours)
                element.Add(new XElement("Contour", contour.SegmentList.Where(segment => segment.Outline != null && !segment.Outline.Deleted).Select(segment =>
                    new XElement("Segment", new XAttribute("Outline", segment.Outline.ObjectId.Value), new XAttribute("Direction", segment.Direction ? "true" : "false")))));
        }

        internal override void ReadData(XElement element)
        {
            _contours.Clear();
            foreach (var contourElement in element.Elements("Contour"))
            {
                var contour = AppendContour();
                foreach (var segment in contourElement.Elements("Segment"))
                {
                    new OutlineContourSegment(contour)
                    {
                        Outline = Document.GetObjectById(new ObjectId((int)segment.Attribute("Outline"))) as Outline,
                        Direction = (bool)segment.Attribute("Direction")
                    };
                }
            }
        }
    }
}
