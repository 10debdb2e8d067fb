using System;
using System.Collections.Generic;
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Окно коэффициентов прочностного расчета: страницы с таблицами коэффициентов.
    /// </summary>
    /// <typeparam name="T">Результаты расчета, дающие значения коэффициентов по умолчанию.</typeparam>
    internal abstract class OperationalCoefficientsWindow<T> : ModalDialog
    {
        /// <summary>
        /// Pages are kept in the order they were added, and each one is loaded and saved in that
        /// order.
        /// </summary>
        private readonly List<BaseCoefficientControls<T>> _pages = new List<BaseCoefficientControls<T>>();

        /// <summary>
        /// Пользователь изменил значение на одной из страниц.
        /// </summary>
        public event EventHandler OnInputChanged;

        /// <summary>
        /// Добавляет страницу с таблицей коэффициентов.
        /// </summary>
        protected void AddPage(BaseCoefficientControls<T> page, string caption)
        {
            _pages.Add(page);
            // Re-raises a page's change with the window as sender. Each call adds another
            // subscription, so adding the same page twice raises its changes twice.
            page.OnInputChanged += (sender, args) => OnInputChanged?.Invoke(this, args);

            // Each page gets its own form, so a page's grid appears on a separate dialog page
            // under the given caption.
            var form = new ControlsWindowForm { Caption = caption };
            form.Controls.Add(page.CoeffGrid);
            Pages.Add(new ModalDialogPage(form));
        }

        /// <summary>
        /// Заполняет страницы значениями пользователя и значениями по умолчанию.
        /// </summary>
        internal void LoadFromData(DialogData dialogData, T defaults)
        {
            foreach (var page in _pages)
            {
                // Every page gets the same defaults. A value the user has not set is shown from
                // them.
                page.LoadFromData(dialogData, defaults);
            }
        }

        /// <summary>
        /// Записывает значения пользователя в параметры передачи.
        /// </summary>
        internal void SaveToDialogData(DialogData dialogData)
        {
            foreach (var page in _pages)
            {
                page.SaveToDialogData(dialogData);
            }
        }
    }
}
