// Stand-in for the SelroLia CAD host API (not the real host): automenu button.

namespace SelroLia.Command
{
    /// <summary>
    /// A button of a command's automenu.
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

        /// <summary>Command id the button sends (the key code it stands for is <see cref="Key"/>).</summary>
        public int Id { get; }

        /// <summary>Key the host sends to the command when the button is pressed.</summary>
        public KeyCode Key { get; }

        public Style ButtonStyle { get; }

        public bool IsEnabled => ButtonStyle != Style.Disabled && ButtonStyle != Style.None;
    }
}
