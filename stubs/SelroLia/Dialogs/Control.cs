// Stand-in for the SelroLia CAD host API (not the real host): a view of a document page inside a dialog.

using SelroLia.Drawing;
using SelroLia.Model;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// Элемент Windows Forms, показывающий страницу документа в заданном прямоугольнике или в границах страницы.
    /// </summary>
    public class Control : System.Windows.Forms.Control
    {
        public Document Document { get; set; }

        public Page Page { get; set; }

        public bool Border { get; set; } = true;

        public bool DrawPaperBorder { get; set; } = true;

        public void Redraw()
        {
            Invalidate();
        }

        public void ZoomLimits()
        {
            Redraw();
        }

        public void SetZoomRectangle(Rectangle rectangle)
        {
            Redraw();
        }
    }
}
