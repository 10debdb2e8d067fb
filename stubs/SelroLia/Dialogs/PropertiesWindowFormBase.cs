// Stand-in for the SelroLia CAD host API (not the real host): a collapsible form of the properties window.

namespace SelroLia.Dialogs
{
    public class PropertiesWindowFormBase
    {
        public bool Expanded { get; set; } = true;
    }
}
