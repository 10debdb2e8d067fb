// Stand-in for the SelroLia CAD host API (not the real host): automenu separator.

namespace SelroLia.Command
{
    public class SeparatorButton : Button
    {
        public SeparatorButton() : base(-1, default(KeyCode), Style.None)
        {
        }
    }
}
