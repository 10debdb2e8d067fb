// Stand-in for the SelroLia CAD host API (not the real host): a tab of a tab control.

namespace SelroLia.Dialogs
{
    public class Tab
    {
        /// <summary>The control the tab shows (its label is the tab's title).</summary>
        public BaseControl Control { get; set; }
    }
}
