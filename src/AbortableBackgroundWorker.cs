/*
 * Extends BackgroundWorker so that a running DoWork can be stopped from another thread: OnDoWork
 * records the thread running the work, and Abort aborts that thread and forgets it.
 */
using System.ComponentModel;
using System.Threading;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Background worker whose working thread can be aborted.
    /// </summary>
    public class AbortableBackgroundWorker : BackgroundWorker
    {
        private Thread workerThread;

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            workerThread = Thread.CurrentThread;
            try
            {
                base.OnDoWork(e);
            }
            catch (ThreadAbortException)
            {
                e.Cancel = true;
                // Without ResetAbort the abort would be raised again at the end of the catch, so
                // the cancellation set above could not be reported normally.
                Thread.ResetAbort();
            }
        }

        public void Abort()
        {
            if (workerThread != null)
            {
                workerThread.Abort();
                workerThread = null;
            }
        }
    }
}
