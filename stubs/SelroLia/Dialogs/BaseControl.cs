// Stand-in for the SelroLia CAD host API (not the real host): base of the dialog controls.

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// Элемент диалога: подпись, состояния, замок и события. Значение, заданное через свойство, вызывает событие,
    /// как правка пользователя, если на элементе или содержащем его элементе не действует <see cref="SuppressEvents"/>.
    /// </summary>
    public class BaseControl
    {
        private int suppressCount;
        private CheckState lockState;

        /// <summary>Элемент, содержащий этот.</summary>
        public BaseControl Parent { get; internal set; }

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

        /// <summary>Как показан замок элемента.</summary>
        public ToolVisibility LockMode { get; set; }

        public ControlLockBehavior LockBehavior { get; set; }

        /// <summary>
        /// Замок: Unchecked — значение пользователя, Checked — значение задаётся автоматически. Изменение вызывает
        /// <see cref="LockedChanged"/>, затем <see cref="Locked"/> (в Unchecked) или <see cref="Unlocked"/> (в Checked).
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

        /// <summary>Подавлены ли сейчас события элемента (им самим или содержащим его элементом).</summary>
        public bool AreEventsSuppressed => suppressCount > 0 || (Parent != null && Parent.AreEventsSuppressed);

        /// <summary>Подавляет события элемента (и его дочерних) до освобождения результата.</summary>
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

    /// <summary>Дочерние элементы: добавленный элемент получает этот элемент родителем.</summary>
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
