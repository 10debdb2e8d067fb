/*
 * Progress dialog that appears only after a delay. ShowAfterDelay stores a close callback and
 * starts a WinForms timer. The timer's first tick stops it and shows the window modally, unless
 * the window has already closed. Closing marks the window closed, stops the timer and runs the
 * callback once.
 */
using System;
using System.Windows;
using Timer = System.Windows.Forms.Timer;

namespace SelroLia.Gears.Plugin.Interface
{
    public partial class ProgressWindow : Window
    {
        public bool IsCancellable { get; private set; }

        private readonly Timer timer = new Timer();
        private Action _onClose;
        /// <summary>
        /// Set on close so that a pending timer tick does not open a window that is already closed.
        /// </summary>
        private bool _isClosed;

        public ProgressWindow(bool isCancellable)
        {
            IsCancellable = isCancellable;
            InitializeComponent();

            timer.Tick += OnTimerTick;
            Loaded += (a, b) => this.PrepareDialogWindow();
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            timer.Stop();

            if (!_isClosed)
            {
                ShowDialog();
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            _isClosed = true;
            timer.Stop();

            // ShowAfterDelay must run before the window closes, because the stored callback is
            // invoked without a null check.
            _onClose();
            _onClose = null;
        }

        internal void ShowAfterDelay(int millis, Action onClose)
        {
            timer.Interval = millis;
            _onClose = onClose;
            timer.Start();
        }

        private void OnCancelClicked(object sender, RoutedEventArgs e)
        {
            // Cancel closes the window only when it was created as cancellable.
            if (IsCancellable)
                Close();
        }
    }
}
