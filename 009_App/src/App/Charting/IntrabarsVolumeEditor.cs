using System.Threading;
using System.Windows.Forms;

namespace App.Charting
{
    /// <summary>
    /// Proxy wrappers the chart code calls on IntrabarsVolumeEditor (no file held the class); only
    /// those with one meaning. The trailing key arguments are obfuscation and are ignored.
    /// </summary>
    internal static partial class IntrabarsVolumeEditor
    {
        internal static string FormatLabel<T0, T1>(T1 format, T0 argument, int key1, char key2) where T1 : class
        {
            return string.Format(format as string, argument);
        }

        internal static void ApplyThreadName(Thread thread, string name, char key1, int key2)
        {
            thread.Name = name;
        }

        internal static Cursor GetWaitCursor(int key1, int key2)
        {
            return Cursors.WaitCursor;
        }

        internal static void SetShadowColor<T0>(T0 parameters, unvell.D2DLib.D2DColor color, int key1, char key2) where T0 : StockChartDX.EquiVolumeShadowParameters
        {
            parameters.ShadowColor = color;
        }
    }
}
