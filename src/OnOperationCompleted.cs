/*
 * Callback contract with separate success and failure notifications for an operation.
 */
namespace SelroLia.Gears.Plugin
{
    interface OnOperationCompleted
    {
        void OnSuccess();
        void OnFailure();
    }
}
