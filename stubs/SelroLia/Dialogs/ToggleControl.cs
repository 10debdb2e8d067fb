// Stand-in for the SelroLia CAD host API (not the real host): a check box (its child controls follow it).

using System;
using System.Collections.Generic;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// A check box. Setting <see cref="CheckState"/> or <see cref="IsChecked"/> raises <see cref="CheckedChanged"/>,
    /// and <see cref="Checked"/> when it becomes checked, as a user's click does.
    /// </summary>
    public class ToggleControl : BaseControl
    {
        private CheckState checkState;

        public ToggleControl()
        {
            Children = new ControlCollection(this);
        }

        public IList<BaseControl> Children { get; }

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

        /// <summary>Adds a child control and returns it.</summary>
        public T Add<T>(T control) where T : BaseControl
        {
            Children.Add(control);
            return control;
        }
    }
}
