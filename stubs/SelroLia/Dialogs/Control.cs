// Stand-in for the SelroLia CAD host API (not the real host): a view of a document page inside a dialog.

using SelroLia.Drawing;
using SelroLia.Model;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// A Windows Forms control that shows a page of a document, zoomed to a rectangle or to the page's limits.
    /// </summary>
    public class Control : System.Windows.Forms.Control
    {
        public Document Document { get; set; }

        public Page Page { get; set; }

        public bool Border { get; set; } = true;

        public bool DrawPaperBorder { get; set; } = true;

        /// <summary>The shown area of the page; null: the limits of the page's drawing.</summary>
        public Rectangle ZoomRectangle { get; private set; }

        /// <summary>Times the view was redrawn.</summary>
        public int RedrawCount { get; private set; }

        public void Redraw()
        {
            RedrawCount++;
            Invalidate();
        }

        public void ZoomLimits()
        {
            ZoomRectangle = null;
            Redraw();
        }

        public void SetZoomRectangle(Rectangle rectangle)
        {
            ZoomRectangle = rectangle;
            Redraw();
        }
    }
}
