using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // GreeksSettingsControl's delta colour, the pointer-leave wiring
    // HedgeHistoryPanel clears its hover by and the series colour PortfolioChartControl2.ChartPopulation shades its expiry points from, which
    // no file holds.
    internal sealed partial class PortfolioChartPart
    {
        internal static void SetDeltaColor(PortfolioViewGreeksSettings settings, Color color, int key1, int key2) => settings.DeltaColor = color;

        internal static void AttachEventHandler<T0, T1>(T0 control, T1 handler, int key1, int key2) where T0 : Control where T1 : Delegate => control.MouseLeave += handler as EventHandler;

        internal static Color GetPointColor<T0>(T0 properties, int key1, int key2) where T0 : DataPointCustomProperties => properties.Color;
    }
}
