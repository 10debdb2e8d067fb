// Stand-in for the SelroLia CAD host API (not the real host): a button inside an input control.

using System;

namespace SelroLia.Dialogs
{
    public class InputControlButton
    {
        public Icon Icon { get; set; }

        public event EventHandler<BaseEventArgs> Clicked;

        /// <summary>Действие системы: пользователь нажимает кнопку.</summary>
        public void PerformClick()
        {
            Clicked?.Invoke(this, new BaseEventArgs());
        }
    }
}
