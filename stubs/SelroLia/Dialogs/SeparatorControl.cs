// Stand-in for the SelroLia CAD host API (not the real host): a separator line between controls.

namespace SelroLia.Dialogs
{
    public class SeparatorControl : BaseControl
    {
    }
}
