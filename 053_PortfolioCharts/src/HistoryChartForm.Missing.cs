using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace PortfolioCharts
{
    // The wrappers ChartPartControl.3.2 (a series' colour for its legend
    // marker), PayoffColorPanel and PortfolioSettingsPanel2 (the foreground colours they save, as they load them) and
    // SecurityFactory.Import (the forward's strike, as its comment reads) call on this class, which no file holds.
    internal sealed partial class HistoryChartForm
    {
        internal static Color GetPointColor<T0>(T0 properties, int key1, int key2) where T0 : DataPointCustomProperties => properties.Color;

        internal static void SetChartForegroundColor<T0>(T0 template, Color color, int key1, int key2) where T0 : PayoffChartTemplate => template.ForegroundColor = color;

        internal static void SetLegsForegroundColor<T0>(T0 legs, Color color, int key1, int key2) where T0 : PortfolioViewLegs => legs.ForegroundColor = color;

        internal static double GetStrike(UnderlyingForward forward, int key1, int key2) => forward.Strike;
    }
}
