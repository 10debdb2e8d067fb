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
            Id = id;
            Key = key;
            ButtonStyle = buttonStyle;
        }

        /// <summary>Идентификатор команды кнопки.</summary>
        public int Id { get; }

        /// <summary>Клавиша, которую система передаёт команде при нажатии кнопки.</summary>
        public KeyCode Key { get; }

        public Style ButtonStyle { get; }

        public bool IsEnabled => ButtonStyle != Style.Disabled && ButtonStyle != Style.None;
    }
}
