// Stand-in for the SelroLia CAD host API (not the real host): a page of a document.

using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using SelroLia.Drawing;

namespace SelroLia.Model
{
    /// <summary>
    /// Страница документа.
    /// </summary>
    public class Page : ModelObject
    {
        public Page(Document document) : base(document)
        {
            Rank = (uint)document.GetPages().Count(page => page != this);
        }

        /// <summary>
        /// Номер страницы в документе (с нуля).
        /// </summary>
        public uint Rank { get; set; }

        /// <summary>
        /// Границы страницы, мм.
        /// </summary>
        public Rectangle Rectangle { get; set; } = new Rectangle(new Point(0, 0), new Point(210, 297));

        /// <summary>
        /// Свойства страницы.
        /// </summary>
        public PageProperties Properties { get; } = new PageProperties();

        public override ObjectType GroupType => ObjectType.Page;

        /// <summary>
        /// Свойства страницы.
        /// </summary>
        public class PageProperties
        {
            public PageColorsProperties PageColors { get; } = new PageColorsProperties();

            public LinesProperties Lines { get; } = new LinesProperties();
        }

        /// <summary>
        /// Цвета страницы.
        /// </summary>
        public class PageColorsProperties
        {
            /// <summary>
            /// Страница задаёт свои цвета.
            /// </summary>
            public bool SetColors { get; set; }

            /// <summary>
            /// Цвет фона (номер цвета).
            /// </summary>
            public int BackgroundColor { get; set; }
        }

        /// <summary>
        /// Линии страницы.
        /// </summary>
        public class LinesProperties
        {
            public Configuration.LineThicknessRepresentation ThicknessRepresentation { get; set; }

            public LineThickness Thickness { get; } = new LineThickness();
        }

        /// <summary>
        /// Толщина линий, мм.
        /// </summary>
        public class LineThickness
        {
            public double Value { get; set; } = 0.25;
        }

        internal override void WriteData(XElement element)
        {
            element.Add(new XElement("Bounds", Attr("Left", Rectangle.Left), Attr("Bottom", Rectangle.Bottom), Attr("Right", Rectangle.Right), Attr("Top", Rectangle.Top)));
            element.Add(new XElement("Properties",
                new XAttribute("SetColors", Properties.PageColors.SetColors ? "true" : "false"),
                new XAttribute("BackgroundColor", Properties.PageColors.BackgroundColor),
                new XAttribute("ThicknessRepresentation", Properties.Lines.ThicknessRepresentation),
                Attr("Thickness", Properties.Lines.Thickness.Value)));
        }

        internal override void ReadData(XElement element)
        {
            var bounds = element.Element("Bounds");
            if (bounds != null)
                Rectangle = new Rectangle(new Point((double)bounds.Attribute("Left"), (double)bounds.Attribute("Bottom")), new Point((double)bounds.Attribute("Right"), (double)bounds.Attribute("Top")));
            var properties = element.Element("Properties");
            if (properties != null)
            {
                Properties.PageColors.SetColors = (bool?)properties.Attribute("SetColors") ?? false;
                Properties.PageColors.BackgroundColor = (int?)properties.Attribute("BackgroundColor") ?? 0;
                Properties.Lines.ThicknessRepresentation = (Configuration.LineThicknessRepresentation)System.Enum.Parse(typeof(Configuration.LineThicknessRepresentation),
                    (string)properties.Attribute("ThicknessRepresentation") ?? nameof(Configuration.LineThicknessRepresentation.Physical));
                Properties.Lines.Thickness.Value = (double?)properties.Attribute("Thickness") ?? Properties.Lines.Thickness.Value;
            }
        }

        private static XAttribute Attr(string name, double value) => new XAttribute(name, value.ToString("R", CultureInfo.InvariantCulture));
    }
}
