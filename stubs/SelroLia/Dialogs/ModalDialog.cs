// Stand-in for the SelroLia CAD host API (not the real host): a modal dialog of pages.

using System;
using System.Collections.Generic;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// Модальный диалог. Здесь <see cref="ShowDialog"/> не ждёт пользователя: возвращает результат, заданный действием системы
    /// (<see cref="PerformOk"/> или <see cref="PerformCancel"/>), или Отмена (false), если его не было.
    /// </summary>
    public class ModalDialog
    {
        private bool? pendingResult;

        public ModalDialog()
        {
        }

        public ModalDialog(string caption)
        {
        }

        public IList<ModalDialogPage> Pages { get; } = new List<ModalDialogPage>();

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
            try
            {
                return pendingResult ?? false;
            }
            finally
            {
                pendingResult = null;
            }
        }
    }
}
