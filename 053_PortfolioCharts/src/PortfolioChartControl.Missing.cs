using System.Drawing;
using System.Windows.Forms;

namespace PortfolioCharts
{
    // The wheel zoom ExposureChartControl and PortfolioChartControl2 hook on
    // their chart (the handler reads e.Delta, as the twins add it to MouseWheel), the exposure view's colours
    // PortfolioExposureSettingsControl saves under one name, told apart by the keys' xor in its picker order (12 the background
    // top colour, 13 the call outcome colour), and a decoder-key type; no file holds them.
    internal sealed partial class PortfolioChartControl
    {
        internal static void AttachMouseHandlers<T0, T1>(T1 control, T0 handler, char key1, int key2) where T0 : class where T1 : Control
            => control.MouseWheel += handler as MouseEventHandler;

        internal static void SetExposureColors<T0>(T0 settings, Color color, char key1, char key2) where T0 : galdaLio.Portfolio.PortfolioViewExposureSettings
        {
            switch (key1 ^ key2)
            {
                case 12: settings.BackgroundTopColor = color; break;
                case 13: settings.OutcomeColorCall = color; break;
            }
        }

        internal sealed class DelegateCache
        {
        }
    }
}
