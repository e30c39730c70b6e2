using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace IxroLio.Portfolio.Resources.Controls
{
    /// <summary>
    /// The resource class the importers, the option snapshot and the settings panels of
    /// ctlIxroLioPortfolio's files call (and take as a decoder key) and no file holds, as ctlGreeksHistogram is
    /// (ctlGreeksHistogram.Missing.DecodersAndWrappers.cs). Only the wrappers whose work their names, arguments and callers pin are written;
    /// the trailing char/int arguments are obfuscation.
    /// </summary>
    internal static partial class ctlCashFlowByExpiryHistogram
    {
        // the importers' option and file names: a format with two arguments
        internal static string FormatText<T0, T1, T2>(T0 format, T1 arg0, T2 arg1, char key1, char key2) where T0 : class where T1 : class where T2 : class
        {
            return string.Format(format as string, arg0, arg1);
        }

        internal static string FormatString<T0, T1, T2>(T0 format, T1 arg0, T2 arg1, char key1, char key2) where T0 : class where T1 : class where T2 : class
        {
            return string.Format(format as string, arg0, arg1);
        }

        // OptionSeriesSnapshot numbers each new snapshot's label from a shared counter
        internal static int NextCounter(ref int counter, int key1, int key2)
        {
            return Interlocked.Increment(ref counter);
        }

        internal static void SetBackColor<T0>(T0 control, Color color, char key1, int key2) where T0 : Control
        {
            control.BackColor = color;
        }

        internal static void SetNotionalMode<T0>(T0 security, DataFeed.NotionalMode mode, char key1, char key2) where T0 : galdaLio.Security
        {
            security.NotionalMode = mode;
        }
        // Key-switched by (key1 ^ key2), as its name says: 63 is CsvImport's check that a row's secondary value differs
        // from the underlying's first one (the key then goes to the missing set); 64 is its check that the downloaded
        // text starts with the expected lead before it is deserialized. No other key is pinned.
        internal static bool IsTextDifferentOrStartsWith<T0, T1>(T0 text, T1 other, int key1, int key2) where T0 : class where T1 : class
        {
            switch (key1 ^ key2)
            {
                case 63:
                    return !string.Equals(text as string, other as string);
                case 64:
                    return (text as string).StartsWith(other as string);
                default:
                    return false;
            }
        }
    }
}
