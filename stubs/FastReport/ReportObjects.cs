// Stand-in for FastReport (not the real library): the objects a report is made of - pages, bands, text and picture
// objects, borders - as the plug-in builds and fills them (see Report.cs for the template format and the printing).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace FastReport
{
    /// <summary>Horizontal alignment of a text.</summary>
    public enum HorzAlign
    {
        Left,
        Center,
        Right,
        Justify
    }

    /// <summary>Vertical alignment of a text.</summary>
    public enum VertAlign
    {
        Top,
        Center,
        Bottom
    }

    /// <summary>Which sides of an object have a border line.</summary>
    [System.Flags]
    public enum BorderLines
    {
        None = 0,
        Left = 1,
        Right = 2,
        Top = 4,
        Bottom = 8,
        All = 15
    }

    /// <summary>One border line: colour and width in pixels.</summary>
    public class BorderLine
    {
        public Color Color { get; set; } = Color.Black;

        public float Width { get; set; } = 1;
    }

    /// <summary>The border of an object.</summary>
    public class Border
    {
        public BorderLine LeftLine { get; set; } = new BorderLine();

        public BorderLine TopLine { get; set; } = new BorderLine();

        public BorderLine RightLine { get; set; } = new BorderLine();

        public BorderLine BottomLine { get; set; } = new BorderLine();

        public BorderLines Lines { get; set; }

        /// <summary>Colour of all four lines.</summary>
        public Color Color
        {
            get { return TopLine.Color; }
            set
            {
                foreach (BorderLine line in AllLines)
                {
                    line.Color = value;
                }
            }
        }

        /// <summary>Width of all four lines.</summary>
        public float Width
        {
            get { return TopLine.Width; }
            set
            {
                foreach (BorderLine line in AllLines)
                {
                    line.Width = value;
                }
            }
        }

        private IEnumerable<BorderLine> AllLines => new[] { LeftLine, TopLine, RightLine, BottomLine };
    }

    /// <summary>
    /// The base of every report object: its name and its parent.
    /// </summary>
    public abstract class Base
    {
        private static readonly Dictionary<string, int> NameCounters = new Dictionary<string, int>();

        public string Name { get; set; } = "";

        public Base Parent { get; internal set; }

        /// <summary>
        /// Gives the object a name no other object has got this way: the type name without "Object"/"Band" and a number.
        /// </summary>
        public void CreateUniqueName()
        {
            string baseName = GetType().Name;
            foreach (string suffix in new[] { "Object", "Band" })
            {
                if (baseName.EndsWith(suffix) && baseName.Length > suffix.Length)
                {
                    baseName = baseName.Substring(0, baseName.Length - suffix.Length);
                }
            }

            if (baseName == "TableCell")
            {
                baseName = "Cell";
            }

            lock (NameCounters)
            {
                NameCounters.TryGetValue(baseName, out int n);
                NameCounters[baseName] = ++n;
                Name = baseName + n;
            }
        }

        /// <summary>The objects directly inside this one (for searching by name).</summary>
        internal virtual IEnumerable<Base> ChildObjects => new Base[0];
    }

    /// <summary>
    /// A list of report objects that makes its owner the parent of every object added.
    /// </summary>
    public class ObjectCollection<T> : Collection<T> where T : Base
    {
        private readonly Base _owner;

        internal ObjectCollection(Base owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, T item)
        {
            item.Parent = _owner;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, T item)
        {
            item.Parent = _owner;
            base.SetItem(index, item);
        }
    }

    /// <summary>
    /// An object with a place and a size (pixels, 96 per inch) that may be hidden.
    /// </summary>
    public abstract class ComponentBase : Base
    {
        public float Left { get; set; }

        public float Top { get; set; }

        public float Width { get; set; }

        public float Height { get; set; }

        public RectangleF Bounds
        {
            get { return new RectangleF(Left, Top, Width, Height); }
            set
            {
                Left = value.Left;
                Top = value.Top;
                Width = value.Width;
                Height = value.Height;
            }
        }

        public bool Visible { get; set; } = true;

        /// <summary>Condition of visibility read from a template: "[Name]" or "![Name]" (a parameter or data column).</summary>
        internal string VisibleExpression { get; set; }
    }

    /// <summary>
    /// A printable object with a border.
    /// </summary>
    public abstract class ReportComponentBase : ComponentBase
    {
        public Border Border { get; set; } = new Border();

        /// <summary>Whether the border is drawn.</summary>
        public bool FlagUseBorder { get; set; } = true;
    }

    /// <summary>
    /// A text; "[Name]" in it is replaced by a parameter value and "[Source.Column]" by a column of a data row.
    /// </summary>
    public class TextObject : ReportComponentBase
    {
        public string Text { get; set; } = "";

        public HorzAlign HorzAlign { get; set; }

        public VertAlign VertAlign { get; set; }

        public Font Font { get; set; } = new Font("Arial", 10f);

        public Padding Padding { get; set; }
    }

    /// <summary>
    /// A picture.
    /// </summary>
    public class PictureObject : ReportComponentBase
    {
        public Image Image { get; set; }
    }

    /// <summary>
    /// A band: a strip of a page holding objects, printed once or, as a data band, once per data row.
    /// </summary>
    public abstract class BandBase : ReportComponentBase
    {
        protected BandBase()
        {
            Objects = new ObjectCollection<ReportComponentBase>(this);
            ChildBands = new ObjectCollection<BandBase>(this);
        }

        public ObjectCollection<ReportComponentBase> Objects { get; }

        /// <summary>The band may shrink to its contents (the stand-in prints bands as flowing text, so they always do).</summary>
        public bool CanShrink { get; set; }

        /// <summary>Bands written inside this band in a template (headers, footers, child bands).</summary>
        internal ObjectCollection<BandBase> ChildBands { get; }

        /// <summary>The element name of the band in a template (e.g. ReportTitleBand).</summary>
        internal virtual string Kind => GetType().Name;

        internal override IEnumerable<Base> ChildObjects
        {
            get
            {
                foreach (ReportComponentBase obj in Objects)
                {
                    yield return obj;
                }

                foreach (BandBase band in ChildBands)
                {
                    yield return band;
                }
            }
        }
    }

    /// <summary>
    /// A band printed once for each row of its data source (once if it has none).
    /// </summary>
    public class DataBand : BandBase
    {
        /// <summary>Name of the registered data the band runs over.</summary>
        internal string DataSourceName { get; set; }
    }

    /// <summary>
    /// Any other band of a template (report title, page header, data header/footer, child, summary, page footer).
    /// </summary>
    internal class TemplateBand : BandBase
    {
        private readonly string _kind;

        public TemplateBand(string kind)
        {
            _kind = kind;
        }

        internal override string Kind => _kind;
    }

    /// <summary>
    /// A page of the report: its bands in printing order.
    /// </summary>
    public class ReportPage : Base
    {
        public ReportPage()
        {
            Bands = new ObjectCollection<BandBase>(this);
        }

        public ObjectCollection<BandBase> Bands { get; }

        /// <summary>The page grows to hold all its bands.</summary>
        public bool UnlimitedHeight { get; set; }

        internal override IEnumerable<Base> ChildObjects => Bands;
    }
}

namespace FastReport.Barcode
{
    /// <summary>
    /// A barcode object of a template: the stand-in prints its text (the data it encodes), not bars.
    /// </summary>
    public class BarcodeObject : TextObject
    {
    }
}
