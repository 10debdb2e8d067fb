// Stand-in for the SelroLia CAD host API (not the real host): an item of a select control.

namespace SelroLia.Dialogs
{
    public class SelectControlItem
    {
        public string Text { get; set; }

        public Icon Icon { get; set; }

        public bool IsEnabled { get; set; } = true;
    }
}
