// Stand-in for the SelroLia CAD host API (not the real host): the selected item of a select control changed.

namespace SelroLia.Dialogs
{
    public class SelectControlItemChangedEventArgs : BaseEventArgs
    {
        public SelectControlItemChangedEventArgs(SelectControlItem selectedItem)
        {
            SelectedItem = selectedItem;
        }

        public SelectControlItem SelectedItem { get; }
    }
}
