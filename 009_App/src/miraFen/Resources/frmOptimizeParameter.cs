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

        internal static void SendWindowMessage(System.Runtime.InteropServices.HandleRef handle, uint message, System.IntPtr wParam, System.IntPtr lParam)
        {
            beeUI.UIExtensions.SendMessage(handle.Handle, message, wParam, lParam);
        }

        internal static void SendWindowMessage(System.Runtime.InteropServices.HandleRef handle, uint message, System.IntPtr wParam, System.IntPtr lParam, int key1, char key2)
        {
            SendWindowMessage(handle, message, wParam, lParam);
        }
    }
}
