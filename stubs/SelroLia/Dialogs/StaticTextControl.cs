// Stand-in for the SelroLia CAD host API (not the real host): a text shown in a dialog.

namespace SelroLia.Dialogs
{
    public class StaticTextControl : BaseControl
    {
        public string Text { get; set; }

        public bool IsReadOnly { get; set; }
    }
}
