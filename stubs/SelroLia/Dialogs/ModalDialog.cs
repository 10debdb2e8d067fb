// Stand-in for the SelroLia CAD host API (not the real host): a modal dialog of pages.

using System;
using System.Collections.Generic;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// Модальный диалог. Здесь <see cref="ShowDialog"/> не ждёт пользователя: вызывает <see cref="Showing"/> (в нём
    /// тест или пример действует за пользователя: правит элементы, вызывает <see cref="PerformOk"/> или <see cref="PerformCancel"/>)
    /// и возвращает результат, заданный действием системы, или Отмена (false), если его не было.
    /// </summary>
    public class ModalDialog
    {
        private bool? pendingResult;

        public ModalDialog()
        {
        }

        public ModalDialog(string caption)
        {
            Caption = caption;
        }

        public string Caption { get; set; }

        public IList<ModalDialogPage> Pages { get; } = new List<ModalDialogPage>();

        /// <summary>True, пока диалог показан.</summary>
        public bool IsShown { get; private set; }

        /// <summary>Вызывается системой при показе любого модального диалога; sender — диалог.</summary>
        public static event EventHandler Showing;

        /// <summary>Действие системы: пользователь закрывает диалог кнопкой OK (или закроет при следующем показе).</summary>
        public void PerformOk()
        {
            pendingResult = true;
        }

        /// <summary>Действие системы: пользователь закрывает диалог кнопкой Отмена.</summary>
        public void PerformCancel()
        {
            pendingResult = false;
        }

        /// <returns>True, если диалог закрыт кнопкой OK.</returns>
        public virtual bool ShowDialog()
        {
            IsShown = true;
            try
            {
                Showing?.Invoke(this, System.EventArgs.Empty);
                return pendingResult ?? false;
            }
            finally
            {
                IsShown = false;
                pendingResult = null;
            }
        }
    }
}
