/*
 * Recalculates a mechanism input in the background and then lets a subclass rebuild the document's
 * gear pairs from the result. RebuildMechanism gives the instance's BackgroundOperationHandler a
 * work step (RecalcResultInput) and a completion step (ProcessResult). A non-null result goes to
 * ProcessPairs and then to onSuccess, while a null result only triggers onFailure.
 */
using SelroLia.Model;
using SelroLia.Model.Model3D;
using System;

namespace SelroLia.Gears.Plugin
{
    internal abstract class BaseMechanismConstruction<T>
    {
        protected readonly Document _document;
        protected readonly SelroLia.Plugin _owner;

        protected readonly ExternalOperation _externalOperation;

        protected readonly BackgroundOperationHandler _backgroundOperationHandler;

        public BaseMechanismConstruction(Document document, SelroLia.Plugin owner, ExternalOperation externalOperation)
        {
            _document = document;
            _owner = owner;
            _externalOperation = externalOperation;
            _backgroundOperationHandler = new BackgroundOperationHandler();
        }

        internal void RebuildMechanism(T source, Action onSuccess = null, Action onFailure = null)
        {
            _backgroundOperationHandler.Start
            (
                () => RecalcResultInput(source),
                (T input) => ProcessResult(input, onSuccess, onFailure),
                true
            );
        }

        protected void ProcessResult(T input, Action onSuccess, Action onFailure)
        {
            // A null recalculation result is the failure signal, so ProcessPairs is reached only
            // with a result and onSuccess runs only after ProcessPairs returns.
            if (input != null)
            {
                ProcessPairs(input);

                onSuccess?.Invoke();
            }
            else
            {
                onFailure?.Invoke();
            }
        }

        protected abstract void ProcessPairs(T source);
        protected abstract T RecalcResultInput(T source);
    }
}
