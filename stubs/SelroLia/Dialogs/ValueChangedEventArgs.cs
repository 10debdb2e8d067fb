// Stand-in for the SelroLia CAD host API (not the real host): a numeric input's value changed.

namespace SelroLia.Dialogs
{
    public class ValueChangedEventArgs : BaseEventArgs
    {
        public ValueChangedEventArgs()
        {
        }
    }
}
