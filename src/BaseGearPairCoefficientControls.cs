/*
 * Abstract coefficient controls that must write their values into DialogData and read them back,
 * using a TDefaults value supplied by the caller.
 */
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin
{
    internal abstract class BaseGearPairCoefficientControls<TDefaults> : BaseCoefficientControls
    {
        internal abstract void SaveToDialogData(DialogData dialogData);

        internal abstract void LoadFromData(DialogData dialogData, TDefaults defaults);
    }
}
