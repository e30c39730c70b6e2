// Call wrappers the start's code calls and no file holds: the members it calls, nothing more;
// the trailing int arguments are obfuscation and are ignored.
using System.Security;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal static partial class StrategyChartPanel
    {
        // The confirmation task dialog OrderConfirmationPanel.cs shows (ManualConfirm, AutoConfirm), as its twins of the
        // same shape (galdaLio's WarrantPut.ShowDialog, 009's OptimizationForm.ShowTaskDialogWithOwner): beeDialogs.ShowTaskDialog.
        [SecuritySafeCritical]
        internal static int ShowDialog(string caption, string text, string[] buttons, IWin32Window owner, string footer, string detail, bool dontShowAgain, string extra, int key1, int key2)
        {
            return beeUI.beeDialogs.ShowTaskDialog(caption, text, buttons, owner, footer, detail, dontShowAgain, extra);
        }
    }
}
