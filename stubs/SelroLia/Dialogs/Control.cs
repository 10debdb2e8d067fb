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

        /// <summary>Показываемая область страницы; null — границы чертежа страницы.</summary>
        public Rectangle ZoomRectangle { get; private set; }

        /// <summary>Сколько раз вид перерисовывался.</summary>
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
