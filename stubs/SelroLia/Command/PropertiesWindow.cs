// Stand-in for the SelroLia CAD host API (not the real host): the properties window of a running command.

using System;
using System.Collections.Generic;
using SelroLia.Dialogs;

namespace SelroLia.Command
{
    /// <summary>
    /// Окно свойств: формы элементов под заголовком с кнопками. <see cref="PerformHeaderButtonPress"/> —
    /// действие системы: пользователь нажимает кнопку заголовка.
    /// </summary>
    public class PropertiesWindow
    {
        [Flags]
        public enum HeaderType
        {
            General = 0,
            OkCancel = 1,
            Page = 2,
            WithoutPictures = 4,
        }

        private readonly List<PropertiesWindowFormBase> forms = new List<PropertiesWindowFormBase>();
        private readonly HashSet<PropertiesWindowHeaderButton> enabledButtons = new HashSet<PropertiesWindowHeaderButton>();

        public string Caption { get; set; }

        public HeaderType PropertiesHeaderType { get; set; }

        public event PropetiesWindowHeaderButtonPressedEventHandler HeaderButtonPressed;

        public void AppendBaseForm(PropertiesWindowFormBase form)
        {
            forms.Add(form);
        }

        public void EnableHeaderButton(PropertiesWindowHeaderButton button, bool enable = true)
        {
            if (enable)
                enabledButtons.Add(button);
            else
                enabledButtons.Remove(button);
        }

        public bool IsHeaderButtonEnabled(PropertiesWindowHeaderButton button)
        {
            return enabledButtons.Contains(button);
        }

        /// <summary>
        /// Действие системы: пользователь нажимает кнопку заголовка. Недоступная кнопка ничего не делает.
        /// </summary>
        /// <returns>Была ли кнопка доступна и передано ли её нажатие.</returns>
        public bool PerformHeaderButtonPress(PropertiesWindowHeaderButton button)
        {
            if (!IsHeaderButtonEnabled(button))
                return false;
            HeaderButtonPressed?.Invoke(this, new PropetiesWindowHeaderButtonPressedEventArgs(button));
            return true;
        }
    }
}
