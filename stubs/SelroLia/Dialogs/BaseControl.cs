// Stand-in for the SelroLia CAD host API (not the real host): base of the dialog controls.

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// A dialog control: label, states, lock and events. A value set through a property raises the event a user's
    /// edit raises, unless <see cref="SuppressEvents"/> is in force on the control or on a control holding it.
    /// </summary>
    public class BaseControl
    {
        private int suppressCount;
        private CheckState lockState;

        /// <summary>The control holding this one.</summary>
        public BaseControl Parent { get; internal set; }

        public string Name { get; set; }

        public string Label { get; set; }

        public LabelPosition LabelPosition { get; set; }

        public LabelPadding LabelPadding { get; set; }

        public string HintText { get; set; }

        public bool IsEnabled { get; set; } = true;

        public bool IsVisible { get; set; } = true;

        public HorizontalAlignment HorizontalAlignment { get; set; }

        public int MinWidth { get; set; }

        public int MaxWidth { get; set; }

        public double MinHeight { get; set; }

        /// <summary>How the lock box of the control is shown.</summary>
        public ToolVisibility LockMode { get; set; }

        public ControlLockBehavior LockBehavior { get; set; }

        /// <summary>
        /// The lock: Unchecked = the user's value, Checked = the value set automatically. A change raises
        /// <see cref="LockedChanged"/>, then <see cref="Locked"/> (to Unchecked) or <see cref="Unlocked"/> (to Checked).
        /// </summary>
        public CheckState LockState
        {
            get => lockState;
            set
            {
                if (lockState == value)
                    return;
                lockState = value;
                Raise(LockedChanged, new LockedChangedEventArgs(value));
                Raise(value == CheckState.Checked ? Unlocked : Locked, new BaseEventArgs());
            }
        }

        public event EventHandler<LockedChangedEventArgs> LockedChanged;

        public event EventHandler<BaseEventArgs> Locked;

        public event EventHandler<BaseEventArgs> Unlocked;

        /// <summary>Whether events of the control are suppressed now (by it or by a control holding it).</summary>
        public bool AreEventsSuppressed => suppressCount > 0 || (Parent != null && Parent.AreEventsSuppressed);

        /// <summary>Suppresses the control's events (and its children's) until the result is disposed.</summary>
        public IDisposable SuppressEvents()
        {
            suppressCount++;
            return new Suppression(this);
        }

        protected void Raise<T>(EventHandler<T> handler, T args)
        {
            if (handler != null && !AreEventsSuppressed)
                handler(this, args);
        }

        private sealed class Suppression : IDisposable
        {
            private BaseControl control;

            public Suppression(BaseControl control)
            {
                this.control = control;
            }

            public void Dispose()
            {
                if (control == null)
                    return;
                control.suppressCount--;
                control = null;
            }
        }
    }

    /// <summary>Children of a control: adding one makes this control its parent.</summary>
    internal class ControlCollection : Collection<BaseControl>
    {
        private readonly BaseControl owner;

        public ControlCollection(BaseControl owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, BaseControl item)
        {
            if (item != null)
                item.Parent = owner;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, BaseControl item)
        {
            if (item != null)
                item.Parent = owner;
            base.SetItem(index, item);
        }
    }
}
