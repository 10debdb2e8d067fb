// Stand-in for the SelroLia CAD host API (not the real host): a check box (its child controls follow it).

using System;
using System.Collections.Generic;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// Флажок. Установка <see cref="CheckState"/> или <see cref="IsChecked"/> вызывает <see cref="CheckedChanged"/>,
    /// и <see cref="Checked"/> при включении, как щелчок пользователя.
    /// </summary>
    public class ToggleControl : BaseControl
    {
        private CheckState checkState;

        public ToggleControl()
        {
        }

        public string Text { get; set; }

        public CheckState CheckState
        {
            get => checkState;
            set
            {
                if (checkState == value)
                    return;
                checkState = value;
                Raise(CheckedChanged, new CheckedChangedEventArgs(value));
                if (value == CheckState.Checked)
                    Raise(Checked, new BaseEventArgs());
            }
        }

        public bool? IsChecked
        {
            get => CheckState == CheckState.Checked;
            set => CheckState = value == true ? CheckState.Checked : CheckState.Unchecked;
        }

        public event EventHandler<CheckedChangedEventArgs> CheckedChanged;

        public event EventHandler<BaseEventArgs> Checked;
    }
}
