/*
 * Lets a command ask whether Ok is allowed and clear handler state.
 */
namespace SelroLia.Gears.Plugin
{
    internal interface IMechanismControlsHandler
    {
        bool CanExecuteOk();
        void Cleanup();
    }
}
