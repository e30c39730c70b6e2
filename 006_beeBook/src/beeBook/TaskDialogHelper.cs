// The book's message helper named by ctlBook2's order handlers (not in the source): shows an error or a choice dialog.
using System.Windows.Forms;

namespace beeBook
{
    internal static class TaskDialogHelper
    {
        internal static Form ShowTaskDialog(string title, string message, bool modal, IWin32Window owner)
            => beeUI.beeDialogs.ShowTaskError(title, message, modal, owner);

        internal static int ShowTaskDialogWithResult(string title, string message, string[] buttons, IWin32Window owner, string footer, string icon, bool dontShowAgain, string footerSymbol)
            => beeUI.beeDialogs.ShowTaskDialog(title, message, buttons, owner, footer, icon, dontShowAgain, footerSymbol);
    }
}
