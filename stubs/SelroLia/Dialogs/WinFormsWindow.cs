// Stand-in for the SelroLia CAD host API (not the real host): a Windows Forms control hosted in a dialog.

namespace SelroLia.Dialogs
{
    public class WinFormsWindow : WPFWindow
    {
        public WinFormsWindow(System.Windows.Forms.Control control) : base(control)
        {
        }
    }
}
