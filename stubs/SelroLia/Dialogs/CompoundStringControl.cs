// Stand-in for the SelroLia CAD host API (not the real host): a text box with buttons.

using System.Collections.Generic;

namespace SelroLia.Dialogs
{
    public class CompoundStringControl : BaseControl
    {
        public string Text { get; set; }

        public bool IsReadOnly { get; set; }

        public IList<InputControlButton> Buttons { get; } = new List<InputControlButton>();
    }
}
