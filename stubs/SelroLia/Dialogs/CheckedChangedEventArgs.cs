// Stand-in for the SelroLia CAD host API (not the real host): a toggle's check state changed.

namespace SelroLia.Dialogs
{
    public class CheckedChangedEventArgs : BaseEventArgs
    {
        public CheckedChangedEventArgs(CheckState arg)
        {
            Arg = arg;
        }

        /// <summary>Новое состояние флажка.</summary>
        public CheckState Arg { get; }

        public bool Handled { get; set; }
    }
}
