// Stand-in for the SelroLia CAD host API (not the real host): what a control's lock does.

namespace SelroLia.Dialogs
{
    public enum ControlLockBehavior
    {
        None,
        Disable,
        Inactive,
        Switch,
        ClearValue,
        SuppressEvents,
        LockValue,
        Hides,
        Control,
        SuppressMutableInput,
        OnDeactivate,
        LockMode,
        Custom,
        UserDefined,
        LockCheckState,
        Value,
        Teachable,
        IndependentLock,
        AllowChange,
        AutoSet,
        DontShowIfLocked,
        Enabled,
        ExplicitlyFixed,
        Free,
    }
}
