using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using galdaLio.Portfolio;
using zalneBex;

namespace PortfolioCharts
{
    // The obfuscated helper class the portfolio's charts call as BackgroundHelpers; no file holds it. Written from
    // its callers: each does what its name and its callers say; the trailing int/char arguments are obfuscation and are
    // ignored. The colour and P/L proxies (GetSettingsColor, GetBaseColor, CalculatePnl) pick by their keys a value the
    // source does not hold, so they are not written.
    internal static partial class BackgroundHelpers
    {
        /// <summary>The type the decoders take as their key.</summary>
        internal sealed class Marker
        {
        }

        internal static SeriesCollection GetChartSeries(Chart chart, int key1, int key2) => chart.Series;

        internal static SeriesCollection GetSeries(Chart chart, int key1, int key2) => chart.Series;

        internal static SeriesCollection GetSeriesCollection<T0>(T0 chart, int key1, int key2) where T0 : Chart => chart.Series;

        internal static string GetPortfolioName<T0>(T0 portfolio, int key1, int key2) where T0 : PortfolioData => portfolio.Name;

        /// <summary>
        /// The callers skip their hand-over and redraw message when it is true: the check is whether the control is gone
        /// (disposed).
        /// </summary>
        internal static bool IsReady<T0>(T0 control, int key1, int key2) where T0 : Control => control.IsDisposed;

        internal static bool IsReady(Control control) => control.IsDisposed;

        internal static void LogException<T0, T1>(T0 logger, T1 exception, int key1, int key2) where T0 : Logger where T1 : Exception => logger.Error(exception);

        internal static void SetDock<T0>(T0 control, DockStyle dock, int key1, int key2) where T0 : Control => control.Dock = dock;

        internal static void SetFont(Control control, Font font, int key1, int key2) => control.Font = font;
    }
}
