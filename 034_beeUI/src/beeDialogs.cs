/*
 * Shows task dialogs, error windows and message windows, and returns the user's choice or the open
 * window. Any call made off the UI thread is passed to the main form's thread with Invoke and runs
 * again there. Initialize must run on the UI thread before any dialog is shown, so that thread can
 * be recognised. Modeless windows are added to OpenMessages, and each removes itself when it
 * closes, so Terminate can close the ones still open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;

namespace beeUI
{
    public static partial class beeDialogs
    {
        private static int MainThreadId = 0;
        /// <summary>
        /// Holds the checkbox state from the most recent ShowTaskDialog and is reset to false at
        /// the start of each call, so it never carries over from an earlier dialog.
        /// </summary>
        private static bool TaskDialogDontShowAgain = false;
        /// <summary>
        /// Holds modeless error and message windows that are still open and is only changed on the
        /// UI thread.
        /// </summary>
        private static HashSet<Form> OpenMessages = new HashSet<Form>();

        public static bool DontShowAgain
        {
            get { return TaskDialogDontShowAgain; }
        }

        public static void Initialize()
        {

            // Records the calling thread as the UI thread, which every Show method compares
            // against.
            MainThreadId = Thread.CurrentThread.ManagedThreadId;
        }

        public static void Terminate()
        {
            // Iterates over a copy because Close raises FormClosed, whose handler removes the form
            // from OpenMessages while the loop is running.
            foreach (Object obj in new HashSet<Form>(OpenMessages))
            {
                // Skips forms that are already disposed or are being disposed.
                if ((obj is Form) && !((Form)obj).IsDisposed && !((Form)obj).Disposing)
                {
                    (obj as Form).Close();
                }
            }
        }

        public delegate int ShowTaskDialogDelegate(string title, string message, string[] buttons, IWin32Window ownerWindow = null, string footerText = "", string iconPath = "", bool dontShowAgain = false, string footerSymbol = "");

        public static int ShowTaskDialog(string title, string message, string[] buttons, IWin32Window ownerWindow = null, string footerText = "", string iconPath = "", bool dontShowAgain = false, string footerSymbol = "")
        {
            int num = default(int);

            if (MainThreadId != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                Form parentForm = Globals.MainFormInstance;

                // Blocks until the UI thread has shown the dialog and returns its result; with no
                // main form it returns 2 and shows nothing.
                return (parentForm != null) ? (int)parentForm.Invoke(new ShowTaskDialogDelegate(ShowTaskDialog), title, message, buttons, ownerWindow, footerText, iconPath, dontShowAgain, footerSymbol) : 2;
            }
            else
            {
                TaskDialogDontShowAgain = false;

                // A null or empty button list returns 100 without showing a dialog.
                if (buttons == null)
                    return 100;

                if (buttons.Length < 1)
                    return 100;

                num = 100;

                // The owner is chosen in this order: the given window, then the active form, then
                // the main form.
                if (ownerWindow == null)
                    ownerWindow = Form.ActiveForm;

                if (ownerWindow == null)
                    ownerWindow = Globals.MainFormInstance;

                frmTaskDialog TaskDialog = new frmTaskDialog(title, message, buttons, iconPath, footerText, dontShowAgain, footerSymbol);

                try
                {
                    TaskDialog.TopMost = true;
                    TaskDialog.ShowDialog(ownerWindow);

                    num = TaskDialog.Result;
                    TaskDialogDontShowAgain = TaskDialog.DontShowAgain;
                }
                finally
                {
                    // A form shown with ShowDialog is hidden rather than disposed when it closes,
                    // so it is disposed here, and this also happens if ShowDialog throws.
                    TaskDialog.Dispose();
                }

                return num;
            }
        }

        public delegate Form ShowTaskErrorDelegate(string title, string message, bool modal = true, IWin32Window ownerWindow = null);

        public static Form ShowTaskError(string title, string message, bool modal = true, IWin32Window ownerWindow = null)
        {
            if (MainThreadId != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                Form parentForm = Globals.MainFormInstance;

                // Returns null when there is no main form to marshal to.
                return (parentForm != null) ? (Form)parentForm.Invoke(new ShowTaskErrorDelegate(ShowTaskError), title, message, modal, ownerWindow) : null;
            }
            else if (modal)
            {
                // The modal error window is shown without an owner and is disposed once it closes,
                // so the caller receives null.
                using (frmTaskError TaskError = new frmTaskError(title, message))
                {
                    TaskError.TopMost = true;
                    TaskError.ShowDialog();
                }

                return null;
            }
            else
            {
                frmTaskError RetVal = new frmTaskError(title, message);

                if (RetVal != null)
                {
                    // The window is tracked before Show, so Terminate can close it even if the
                    // caller drops the returned reference.
                    OpenMessages.Add(RetVal);

                    RetVal.Show();

                    // Removes the form from OpenMessages once it has closed.
                    RetVal.FormClosed += (sender, args) => beeDialogs.OpenMessages.Remove(RetVal);
                }

                return RetVal;
            }
        }

        public delegate Form ShowTaskMessageDelegate(string title, string message, bool modal = true, IWin32Window ownerWindow = null);

        public static Form ShowTaskMessage(string title, string message, bool modal = true, IWin32Window ownerWindow = null)
        {
            if (MainThreadId != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                Form parentForm = Globals.MainFormInstance;

                return (parentForm != null) ? (Form)parentForm.Invoke(new ShowTaskMessageDelegate(ShowTaskMessage), title, message, modal, ownerWindow) : null;
            }
            else
            {
                // Unlike ShowTaskDialog, the active form takes priority over ownerWindow here, and
                // the main form is the last fallback.
                IWin32Window parent = Form.ActiveForm;

                if (parent == null)
                    parent = ownerWindow;

                if (parent == null)
                    parent = Globals.MainFormInstance;

                if (modal)
                {
                    using (frmTaskMessage TaskMessage = new frmTaskMessage(title, message))
                    {
                        TaskMessage.TopMost = true;
                        TaskMessage.ShowDialog(parent);
                    }

                    return null;
                }
                else
                {
                    frmTaskMessage RetVal = new frmTaskMessage(title, message);

                    if (RetVal == null)
                        return null;

                    OpenMessages.Add(RetVal);

                    RetVal.Show(parent);

                    RetVal.FormClosed += (sender, args) => beeDialogs.OpenMessages.Remove(RetVal);

                    return RetVal;
                }
            }
        }
    }
}
