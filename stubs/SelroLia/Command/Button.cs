// Stand-in for the SelroLia CAD host API (not the real host): automenu button.

namespace SelroLia.Command
{
    /// <summary>
    /// Кнопка автоменю команды.
    /// </summary>
    public abstract class Button
    {
        public enum Style
        {
            Normal,
            Disabled,
            Store,
            None,
        }

        protected Button(int id, KeyCode key, Style buttonStyle)
        {
        }
    }
}
