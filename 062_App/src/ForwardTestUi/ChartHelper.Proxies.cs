// Not in the source: wrappers the generator preview calls on ChartHelper that no piece holds; each does what its
// name says, the trailing key arguments are obfuscation and are ignored. WriteInt is first-commit code moved from ChartHelper.FormAccessors.cs.
using System;
using System.IO;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace ForwardTestUi
{
    internal static partial class ChartHelper
    {
        internal static Thread GetCurrentThread(int key1, char key2) => Thread.CurrentThread;

        internal static string ConcatenateStrings<T0, T1>(T0 first, T1 second, int key1, char key2) => string.Concat(first, second);

        internal static void SetTitleVisible<T0>(T0 title, bool visible, int key1, char key2) where T0 : Title => title.Visible = visible;

        internal static bool IsControlDisposed<T0>(T0 control, char key1, int key2) where T0 : Control => control.IsDisposed;

        internal static DateTime ConvertFromOADate(double value, char key1, int key2) => DateTime.FromOADate(value);

        /// <summary>
        /// BinaryWriter writes the int as four little-endian bytes at the current stream position; the
        /// key arguments are ignored.
        /// </summary>
        [SecuritySafeCritical]
        internal static void WriteInt<T0>(T0 writer, int value, int keyA, int keyB) where T0 : BinaryWriter
        {
          writer.Write(value);
        }
    }
}
