// Stand-in for the SelroLia CAD host API (not the real host): a control's lock changed.

namespace SelroLia.Dialogs
{
    public class LockedChangedEventArgs : BaseEventArgs
    {
        public LockedChangedEventArgs(CheckState arg)
        {
            Arg = arg;
        }

        /// <summary>Новое состояние замка.</summary>
        public CheckState Arg { get; }
    }
}
