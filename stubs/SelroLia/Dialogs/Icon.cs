// Stand-in for the SelroLia CAD host API (not the real host): an icon shown by a dialog control.

namespace SelroLia.Dialogs
{
    public class Icon
    {
        public Icon(System.Drawing.Icon icon)
        {
        }
    }
}
