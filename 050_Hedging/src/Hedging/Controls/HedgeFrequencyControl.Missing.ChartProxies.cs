using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.SuperGrid;
using DataFeed;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using IxroLio.UI;
using IxroLio.UI.Controls.Parts;

namespace Hedging.Controls
{
    // Proxy wrappers the hedging controls call on this class (not in the source).
    internal sealed partial class HedgeFrequencyControl
    {
        internal static int AddRowStyle(TableLayoutRowStyleCollection styles, RowStyle style, char key1, int key2)
        {
            return styles.Add(style);
        }

        internal static void BeginGridUpdate(GridPanel panel, char key1, int key2)
        {
            panel.BeginDataUpdate();
        }

        internal static Color ColorFromRgba(int alpha, int red, int green, int blue, int key1, int key2)
        {
            return Color.FromArgb(alpha, red, green, blue);
        }

        internal static string GetAxisLabel(DataPoint point, int key1, int key2)
        {
            return point.AxisLabel;
        }

        internal static OrderStatus GetTradeStatus(Trade trade, int key1, int key2)
        {
            return trade.OrderStatus;
        }

        internal static void SetBackGradientStyle(Chart chart, GradientStyle style, char key1, char key2)
        {
            chart.BackGradientStyle = style;
        }
    }
}
