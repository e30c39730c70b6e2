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
    internal sealed partial class HedgeSettingsPanel
    {
        internal static void SetUseForHedge<T0>(T0 security, bool value, char key1, char key2) where T0 : Security
        {
            security.UseForHedge = value;
        }

        internal static DateTime GetFilledDateTime<T0>(T0 trade, int key1, int key2) where T0 : galdaLio.Trades.Trade
        {
            return trade.FilledDateTime;
        }

        internal static StrategyMonetaryExchangeInfo GetMonetaryExchangeInfo<T0>(T0 strategy, int key1, int key2) where T0 : StrategyContext
        {
            return strategy.MonetaryExchangeInfo;
        }
    
        internal static object GetElementTag<T0>(T0 row, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement
        {
            return row.Tag;
        }

        internal static void SetDataPointLabel<T0>(T0 point, string label, int key1, char key2) where T0 : DataPoint
        {
            point.Label = label;
        }

        internal static void SetLabelForeColor<T0>(T0 labelStyle, Color color, int key1, int key2) where T0 : LabelStyle
        {
            labelStyle.ForeColor = color;
        }

        internal static void SetExpandButtonType<T0>(T0 panel, DevComponents.DotNetBar.SuperGrid.ExpandButtonType type, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.ExpandButtonType = type;
        }
}
}
