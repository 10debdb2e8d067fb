// Stand-in for the SelroLia CAD host API (not the real host): a WPF element hosted in a dialog.

namespace SelroLia.Dialogs
{
    public class WPFWindow
    {
        protected WPFWindow(object content)
        {
        }

        public WPFWindow(System.Windows.UIElement element) : this((object)element)
        {
        }
    }
}
