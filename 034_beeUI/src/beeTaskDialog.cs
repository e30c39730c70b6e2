using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace beeUI
{
    // The task dialog under the name 066's workflow list calls (beeTaskDialog.Show/ShowMessage; the class is in no file): its
    // dialogs are beeDialogs' (ShowTaskDialog, ShowTaskMessage). ShowTaskDialog gives 100 for the first button, 101 and 102
    // for the next; they are the custom results 1 to 3, anything else (closed, no buttons) is None.
    public static class beeTaskDialog
    {
        public static eTaskDialogResult Show(string title, string message, string[] buttons, IWin32Window ownerWindow, string footerText, string iconPath, bool dontShowAgain, string footerSymbol)
        {
            switch (beeDialogs.ShowTaskDialog(title, message, buttons, ownerWindow, footerText, iconPath, dontShowAgain, footerSymbol))
            {
                case 100: return eTaskDialogResult.Custom1;
                case 101: return eTaskDialogResult.Custom2;
                case 102: return eTaskDialogResult.Custom3;
                default: return eTaskDialogResult.None;
            }
        }

        public static Form ShowMessage(string title, string message, bool modal, IWin32Window ownerWindow)
            => beeDialogs.ShowTaskMessage(title, message, modal, ownerWindow);
    }
}
