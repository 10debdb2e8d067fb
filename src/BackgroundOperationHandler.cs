using System;
using System.ComponentModel;
using System.Windows.Threading;
using SelroLia.Gears.Plugin.Interface;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Handles a background-launched operation and blocks UI until the operation is complete.
    /// </summary>
    class BackgroundOperationHandler
    {
        private AbortableBackgroundWorker _worker;
        private ProgressWindow _window;
        private DoWorkEventHandler handler;
        private RunWorkerCompletedEventHandler uiHandler;
        private Dispatcher _dispatcher;

        public BackgroundOperationHandler()
        {
            _worker = new AbortableBackgroundWorker();
            _worker.DoWork += OnDoWork;
            _worker.RunWorkerCompleted += OnRunWorkerCompleted;
            _dispatcher = Dispatcher.CurrentDispatcher;
        }

        // workaround for TF-44169
        private void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //Check whether the thread that finished the RunWorkerCompleted is not the UI thread
            if (Dispatcher.CurrentDispatcher != _dispatcher)
            {
                //Since non-UI thread has completed the work, I need to invoke on the UI thread.
                //Then, use the dispatcher of the UI thread to initiate work again.
                _dispatcher.BeginInvoke(new RunWorkerCompletedEventHandler(OnWorkerCompleted), sender, e);
                return;
            }

            OnWorkerCompleted(sender, e);
        }

        private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // a worker aborted by a later Start completes late: its end is not the current operation's
            if (sender != _worker)
                return;
            //UI thread can continue
            _window?.Close();
            handler = null;
            if (uiHandler != null)
            {
                uiHandler(sender, e);
                uiHandler = null;
            }
        }

        private void OnDoWork(object sender, DoWorkEventArgs e)
        {
            handler(sender, e);
        }

        public void Start<T>(Func<T> work, Action<T> uiCallback, bool cancellable = true)
        {
            if (work == null && uiCallback == null) { return; }
            handler = (sender, e) =>
            {
                e.Result = work();
            };
            uiHandler = (sender, e) =>
            {
                if (e.Error != null)
                    AlertUtils.ShowError(e.Error.Message);
                else if (!e.Cancelled)
                    uiCallback((T)e.Result);
            };
            if (_window != null)
            {
                // yes this should be a CountdownEvent, although I don't know
                // how to provide it to the properties window's event handler.
                _window.Dispatcher.Invoke(() => _window.Close());
            }
            _window = new ProgressWindow(cancellable);
            Utils.SetSelroLiaDefaultOwner(_window);
            _window.ShowAfterDelay(500, OnWindowClose);
            if (_worker.IsBusy)
            {
                // the abort of the previous operation is asynchronous: its worker may still be busy
                _worker = new AbortableBackgroundWorker();
                _worker.DoWork += OnDoWork;
                _worker.RunWorkerCompleted += OnRunWorkerCompleted;
            }
            _worker.RunWorkerAsync();
        }

        private void OnWindowClose()
        {
            if (_worker.IsBusy)
            {
                _worker.Abort();
            }
            _window = null;
        }
    }
}
