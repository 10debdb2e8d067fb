/*
 * Wraps a BackgroundWorker so the optimisation can poll for cancellation and post progress. Each
 * report carries a zero percentage with the step object as UserState, and the dialog handler reads
 * that object in ProgressChanged.
 */
using System.ComponentModel;

namespace SelroLia.Gears.Plugin
{
    internal class OptimisationContext
    {
        private BackgroundWorker _worker;

        public OptimisationContext(BackgroundWorker worker)
        {
            _worker = worker;
        }

        public bool IsCancelled()
        {
            return _worker.CancellationPending;
        }

        public void UpdateProgress(OptimisationStepProgress progress)
        {
            _worker.ReportProgress(0, progress);
        }
    }
}
