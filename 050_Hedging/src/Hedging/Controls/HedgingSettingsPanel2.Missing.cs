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
    internal sealed partial class HedgingSettingsPanel2
    {
        internal static Color GetCanvasColor(ref DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters, int key1, int key2)
        {
            return parameters.CanvasColor;
        }

        internal static void SetChartElementName<T0>(T0 element, string name, int key1, char key2) where T0 : ChartNamedElement
        {
            element.Name = name;
        }

        internal static TitleCollection GetChartTitles<T0>(T0 chart, int key1, int key2) where T0 : Chart
        {
            return chart.Titles;
        }

        internal static double[] GetDataPointYValues<T0>(T0 point, char key1, char key2) where T0 : DataPoint
        {
            return point.YValues;
        }

        internal static galdaLio.Trades.OrderCompletionReason GetTradeCompletionReason<T0>(T0 trade, int key1, int key2) where T0 : galdaLio.Trades.Trade
        {
            return trade.CompletionReason;
        }
    }
}
