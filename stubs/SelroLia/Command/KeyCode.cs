// Stand-in for the SelroLia CAD host API (not the real host): key codes sent to a command.

namespace SelroLia.Command
{
    /// <summary>
    /// Коды клавиш (виртуальные коды; клавиши окна свойств и серой клавиатуры — выше NON_ALPHANUMERIC).
    /// </summary>
    public enum KeyCode
    {
        RETURN = 0x0D,
        Return = RETURN,
        ENTER = RETURN,
        ESCAPE = 0x1B,
        Escape = ESCAPE,
        F = 0x46,
        KEY_F = F,
        P = 0x50,
        KEY_P = P,
        KEY_R = 0x52,
        F3 = 0x72,
        F9 = 0x78,
        NON_ALPHANUMERIC = 0x1000,
        PropertyManager_Ok = NON_ALPHANUMERIC + 0x0010,
        ENTER_GR = PropertyManager_Ok,
        PropertyManager_Cancel = NON_ALPHANUMERIC + 0x0011,
        ESCAPE_GR = PropertyManager_Cancel,
        PropertyManager_Func2 = NON_ALPHANUMERIC + 0x0012,
    }
}
