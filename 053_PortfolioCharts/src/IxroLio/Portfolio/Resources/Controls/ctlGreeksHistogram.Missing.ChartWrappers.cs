using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Portfolio;

namespace IxroLio.Portfolio.Resources.Controls
{
    // Wrappers CashFlowChartPanel.Styling (minor grids, as GetMajorGrid),
    // ChartPartControl2.HedgeHistory (the periodicity's interval) and ColorSettingsControl (pickers 1 and 8, saved as the top background
    // and the realized colour) call, which no file holds.
    internal static partial class ctlGreeksHistogram
    {
        internal static Grid GetMinorGrid<T0>(T0 axis, int key1, int key2) where T0 : Axis => axis.MinorGrid;

        internal static int GetInterval(DataFeed.PeriodicityPair periodicity, int key1, int key2) => periodicity.Interval;

        internal static Color Ⴍ(PortfolioViewHistoryDataSettings settings, int key1, int key2) => (key1 ^ key2) == 46 ? settings.BackgroundTopColor : settings.Realized;
    }
}
