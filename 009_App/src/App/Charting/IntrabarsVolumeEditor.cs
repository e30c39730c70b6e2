using System.Threading;
using System.Windows.Forms;

namespace App.Charting
{
    /// <summary>
    /// The intrabar-volume overlay settings panel (VolumeOverlayPanel creates it; no file held the
    /// class, its controls are not written yet). Here only the proxy wrappers the chart code calls
    /// on it with one meaning; the trailing key arguments are obfuscation and are ignored.
    /// </summary>
    internal partial class IntrabarsVolumeEditor : UserControl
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
