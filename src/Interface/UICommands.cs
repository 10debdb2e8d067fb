/*
 * Holds one static routed UI command, OKCommand, with the text "OK", created once and shared by
 * every user.
 */
using System.Windows.Input;

namespace SelroLia.Gears.Plugin.Interface
{
    public static class CustomCommands
    {
        public static RoutedUICommand OKCommand
        {
            get { return okCommand; }
        }

        private static readonly RoutedUICommand okCommand = new RoutedUICommand("OK", "OKCommand", typeof(CustomCommands));
    }
}
