// Stand-in for the SelroLia CAD host API (not the real host): a push button in a dialog.

using System;

namespace SelroLia.Dialogs
{
    public class ButtonControl : BaseControl
    {
        public string Text { get; set; }

        public Icon Icon { get; set; }

        public event EventHandler<BaseEventArgs> Clicked;

        /// <summary>The host's act: a user clicks the button (when it is enabled and shown).</summary>
        public void PerformClick()
        {
            if (IsEnabled && IsVisible)
                Raise(Clicked, new BaseEventArgs());
        }
    }
}
