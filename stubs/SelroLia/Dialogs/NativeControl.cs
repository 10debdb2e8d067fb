// Stand-in for the SelroLia CAD host API (not the real host): a dialog control showing a hosted window.

namespace SelroLia.Dialogs
{
    public class NativeControl : BaseControl
    {
        public WPFWindow Window { get; set; }
    }
}
