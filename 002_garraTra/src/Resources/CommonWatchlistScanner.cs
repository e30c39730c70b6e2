using System.Drawing;
using DevComponents.DotNetBar.SuperGrid;

namespace garraTra.Resources
{
    /// <summary>
    /// Texts and helpers shared by the watch list and the scanner. The string table that
    /// DecodeString and the GetMessage texts read is not in the source, so they return no text.
    /// </summary>
    internal static class CommonWatchlistScanner
    {
        internal static string DecodeString(object table, int index, object key, int salt)
        {
            return "";
        }

        internal static string GetMessageThree() { return ""; }
        internal static string GetMessageFour() { return ""; }
        internal static string GetMessageFive() { return ""; }
        internal static string GetMessageSeven() { return ""; }
        internal static string GetMessageEight() { return ""; }
        internal static string GetMessageNine() { return ""; }
        internal static string GetMessageTen() { return ""; }

        internal static void ApplyGridPanelOptions<T0>(T0 panel, bool value, int key1, char key2) where T0 : GridPanel
        {
            ctlTwitterStatus.ApplyGridPanelOptions(panel, value, (char)key1, key2);
        }

        internal static beeUserFunctionManager.UserFunctionManager GetUserFunctionManager(int key1, int key2)
        {
            return beeUserFunctionManager.UserFunctionManager.Instance;
        }

        internal static int GetLuminance(Color color, int key1, int key2)
        {
            // Perceived brightness from 0 (black) to 255 (white).
            return (int)(0.299 * color.R + 0.587 * color.G + 0.114 * color.B);
        }
    }
}
