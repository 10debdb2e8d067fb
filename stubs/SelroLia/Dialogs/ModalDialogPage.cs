// Stand-in for the SelroLia CAD host API (not the real host): a page of a modal dialog.

namespace SelroLia.Dialogs
{
    public class ModalDialogPage
    {
        public ModalDialogPage(ControlsWindowForm form)
        {
        }

        public string Title { get; set; }
    }
}
