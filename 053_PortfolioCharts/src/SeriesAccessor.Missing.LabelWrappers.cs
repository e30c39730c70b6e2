using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The wrappers ChartPartControl2.Redraw/.HedgeHistory and HedgeHistoryChartPart's
    // designer call on SeriesAccessor and no file holds: the periodicity's title (PeriodicityPair.ToString), a point's date
    // label (the axis label, as the twin BloombergImportApplier.SetCustomAxisLabels sets for HedgeHistoryChartPart's points)
    // and the hedge history's volume series value (NonHedgeUnRealized, as ChartPartControl2's volume series reads it).
    internal sealed partial class SeriesAccessor
    {
        internal static string GetDisplayName(PeriodicityPair periodicity, int key1, int key2) => periodicity.ToString();

        internal static void SetPointLabel<T0, T1>(T1 point, T0 text, char key1, int key2) where T0 : class where T1 : DataPointCustomProperties => point.AxisLabel = text as string;

        internal static double GetNonHedgeUnRealized(PortfolioHedgeHistoryData data, char key1, char key2) => data.NonHedgeUnRealized;
    }
}
