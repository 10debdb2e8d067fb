// Stand-in for the SelroLia CAD host API (not the real host): a header button of the properties window pressed.

using System;

namespace SelroLia.Command
{
    public delegate void PropetiesWindowHeaderButtonPressedEventHandler(object sender, PropetiesWindowHeaderButtonPressedEventArgs e);

    public class PropetiesWindowHeaderButtonPressedEventArgs : EventArgs
    {
        public PropetiesWindowHeaderButtonPressedEventArgs(PropertiesWindowHeaderButton button)
        {
            Button = button;
        }

        public PropertiesWindowHeaderButton Button { get; }
    }
}
