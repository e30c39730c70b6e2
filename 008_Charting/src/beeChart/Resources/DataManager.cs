using System;

namespace beeChart.Resources
{
    /// <summary>
    /// String decoders, resource texts and call wrappers the chart code calls (the class was not in
    /// the source); the string table and resources are not in the source, so the texts are empty.
    /// </summary>
    internal static partial class DataManager
    {
        internal static bool ReadThreadSafeBool<T0>(T0 flag, char key1, int key2) where T0 : calneVo.ThreadSafeBool
        {
            return flag.Value;
        }

        internal static System.Drawing.Color ConvertOleColor(int oleColor, int key1, int key2)
        {
            return System.Drawing.ColorTranslator.FromOle(oleColor);
        }

        internal static int ShowTaskDialog<T0, T1, T2, T3, T4, T5>(T1 title, T2 message, string[] buttons, T0 owner, T3 footerText, T4 iconPath, bool dontShowAgain, T5 footerSymbol, char key1, int key2) where T0 : System.Windows.Forms.IWin32Window where T1 : class where T2 : class where T3 : class where T4 : class where T5 : class
        {
            return beeUI.beeDialogs.ShowTaskDialog(title as string, message as string, buttons, owner, footerText as string, iconPath as string, dontShowAgain, footerSymbol as string);
        }

        internal static bool TryParseGuid<T0>(T0 text, ref Guid id, int key1, char key2) where T0 : class
        {
            return Guid.TryParse(text as string, out id);
        }

        internal static string LookupHint()
        {
            return string.Empty;
        }

        internal static string LookupMessage()
        {
            return string.Empty;
        }

        internal static string LookupTitle()
        {
            return string.Empty;
        }

        internal static string LookupLabel()
        {
            return string.Empty;
        }
    }
}
