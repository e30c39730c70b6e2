using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DataFeed;
using galdaLio;
using galdaLio.Strategies;

namespace Hedging.Controls
{
    // Proxy wrappers the hedging controls call on this class (not in the source).
    internal sealed partial class SecurityChartView
    {
        internal static int GetLuminanceLevel(Color color, int key1, int key2)
        {
            return calneVo.Extensions.Luminance(color);
        }

        internal static System.Windows.Forms.DataVisualization.Charting.Cursor GetCursorX<T0>(T0 area, int key1, int key2) where T0 : ChartArea
        {
            return area.CursorX;
        }
    
        internal static galdaLio.Underlyings.Underlying GetUnderlying<T0>(T0 option, char key1, int key2) where T0 : galdaLio.Options.Option
        {
            return option.Underlying;
        }
}
}
