// Stand-in for the SelroLia CAD host API (not the real host): the selected tab of a tab control changed.

namespace SelroLia.Dialogs
{
    public class TabControlSelectedTabChangedEventArgs : BaseEventArgs
    {
        public Tab SelectedTab { get; }
    }
}
