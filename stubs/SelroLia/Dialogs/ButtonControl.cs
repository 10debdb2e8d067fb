// Stand-in for the SelroLia CAD host API (not the real host): a push button in a dialog.

using System;

namespace SelroLia.Dialogs
{
    public class ButtonControl : BaseControl
    {
        public string Text { get; set; }

        public Icon Icon { get; set; }

        public event EventHandler<BaseEventArgs> Clicked;

        /// <summary>Действие системы: пользователь нажимает кнопку (если она доступна и видна).</summary>
        public void PerformClick()
        {
            if (IsEnabled && IsVisible)
                Raise(Clicked, new BaseEventArgs());
        }
    }
}
