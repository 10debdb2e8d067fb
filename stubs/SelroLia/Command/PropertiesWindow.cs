// Stand-in for the SelroLia CAD host API (not the real host): the properties window of a running command.

using System;
using System.Collections.Generic;
using SelroLia.Dialogs;

namespace SelroLia.Command
{
    /// <summary>
    /// The properties window: forms of controls under a header with buttons. <see cref="PerformHeaderButtonPress"/>
    /// is the host's act of a user pressing a header button.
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

        /// <summary>The forms appended, in order.</summary>
        public IList<PropertiesWindowFormBase> Forms => forms.AsReadOnly();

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
        /// The host's act: a user presses a header button. A disabled button does nothing.
        /// </summary>
        /// <returns>Whether the button was enabled and its press reported.</returns>
        public bool PerformHeaderButtonPress(PropertiesWindowHeaderButton button)
        {
            if (!IsHeaderButtonEnabled(button))
                return false;
            HeaderButtonPressed?.Invoke(this, new PropetiesWindowHeaderButtonPressedEventArgs(button));
            return true;
        }
    }
}
