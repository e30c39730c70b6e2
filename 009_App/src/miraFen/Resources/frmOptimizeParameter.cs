namespace miraFen.Resources
{
    /// <summary>
    /// String decoders and resource texts the chart code calls (the class was not in the source);
    /// their string table and resources are not in the source, so they return no text.
    /// </summary>
    internal static partial class frmOptimizeParameter
    {
        internal static string DecodeString(int id, int salt, int length)
        {
            return string.Empty;
        }

        internal static string GetCaptionFormat()
        {
            return string.Empty;
        }

        internal static string GetErrorTitle()
        {
            return string.Empty;
        }

        internal static string GetErrorText()
        {
            return string.Empty;
        }

        // Sends a message and waits until the window has handled it. A window of a control here goes to the control's own
        // window procedure on its thread (the Windows Forms driver under Mono takes no send from another thread), as 052's
        // ctlComparisonPayoff.SendWindowMessage does; any other through beeUI.UIExtensions.
        internal static void SendWindowMessage(System.Runtime.InteropServices.HandleRef handle, uint message, System.IntPtr wParam, System.IntPtr lParam)
        {
            System.Windows.Forms.Control control = System.Windows.Forms.Control.FromHandle(handle.Handle);
            if (control == null)
            {
                beeUI.UIExtensions.SendMessage(handle.Handle, message, wParam, lParam);
                return;
            }
            System.Windows.Forms.MethodInvoker deliver = () =>
            {
                System.Windows.Forms.Message m = System.Windows.Forms.Message.Create(handle.Handle, (int)message, wParam, lParam);
                control.WindowTarget.OnMessage(ref m);
            };
            if (control.InvokeRequired)
                control.Invoke(deliver);
            else
                deliver();
        }

        internal static void SendWindowMessage(System.Runtime.InteropServices.HandleRef handle, uint message, System.IntPtr wParam, System.IntPtr lParam, int key1, char key2)
        {
            SendWindowMessage(handle, message, wParam, lParam);
        }
    }
}
