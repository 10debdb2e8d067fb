// Stand-in for the SelroLia CAD host API (not the real host): a modal dialog of pages.

using System;
using System.Collections.Generic;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// A modal dialog. Here <see cref="ShowDialog"/> does not wait for a user: it raises <see cref="Showing"/> (where a
    /// test or the example acts as the user: edits the controls, calls <see cref="PerformOk"/> or <see cref="PerformCancel"/>)
    /// and returns the result the host-side act set, Cancel (false) when none did.
    /// </summary>
    public class ModalDialog
    {
        private bool? pendingResult;

        public ModalDialog()
        {
        }

        public ModalDialog(string caption)
        {
            Caption = caption;
        }

        public string Caption { get; set; }

        public IList<ModalDialogPage> Pages { get; } = new List<ModalDialogPage>();

        /// <summary>True while the dialog is shown.</summary>
        public bool IsShown { get; private set; }

        /// <summary>Raised by the host when any modal dialog is shown; the sender is the dialog.</summary>
        public static event EventHandler Showing;

        /// <summary>The host's act: the user closes the dialog with OK (or will, when it is shown next).</summary>
        public void PerformOk()
        {
            pendingResult = true;
        }

        /// <summary>The host's act: the user closes the dialog with Cancel.</summary>
        public void PerformCancel()
        {
            pendingResult = false;
        }

        /// <returns>True when the dialog was closed with OK.</returns>
        public virtual bool ShowDialog()
        {
            IsShown = true;
            try
            {
                Showing?.Invoke(this, EventArgs.Empty);
                return pendingResult ?? false;
            }
            finally
            {
                IsShown = false;
                pendingResult = null;
            }
        }
    }
}
