using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Portfolio.Resources.Controls
{
    // The wrappers callers name on this class and no file holds: the
    // portfolio's Monte Carlo days (AnalysisChartControl.AnalysisPoints, as ctlGreeksHistogram.Missing.DecodersAndWrappers's SetMontecarloDays); the breakdown
    // panel's picker 5 saved where ChartTextHelper.ႤႳ loads it from (same keys' xor 6, the underlyings' income); the larger
    // of two ints (CashFlowChartPanel.AxisScale, PortfolioGridControl2.10: every call, keys' xor 58, clamps or widens upwards); the
    // scaled label format (CashFlowChartPanel.AxisScale, as its next lines' Extensions.ScaleString); a point's Tag (ChartPanel.ImageExport
    // reads it as the point's value); the chart's titles (PortfolioChartControl2.ChartPopulation); the measure's title (as the twin
    // ctlStrategiesQuickAlerts.GetMeasureTitle); the date test SeriesPartControl.Recalculation skips past dividends and expiries with
    // (strict, as the twins BloombergImportForm.CompareDates and ExecutionHelper.IsBefore its sister panel uses).
    internal sealed partial class ctlCommitmentPieChart
    {
        internal static void SetMontecarloDays(galdaLio.Portfolio.PortfolioData portfolio, int days, int key1, char key2) => portfolio.MontecarloAnalysisDays = days;

        internal static void SetUnderlyingsIncomeColor(galdaLio.Portfolio.PortfolioViewBreakDownSettings settings, Color color, char key1, int key2) => settings.UnderlyingsIncomeColor = color;

        internal static int Max(int value1, int value2, int key1, int key2) => Math.Max(value1, value2);

        internal static string ScaleString<T0>(double value, T0 format, int decimals, int key1, char key2) where T0 : class => calneVo.Extensions.ScaleString(value, format as string, decimals);

        internal static object GetTag<T0>(T0 point, int key1, int key2) where T0 : ChartElement => point.Tag;

        internal static TitleCollection GetChartTitles<T0>(T0 chart, int key1, int key2) where T0 : Chart => chart.Titles;

        internal static string GetMeasureTitle(galdaLio.Analysis.AnalysisMeasureType measure, int key1, int key2) => galdaLio.Analysis.AnalysisPointData.GetAnalysisMeasureString(measure);

        internal static bool CompareDates(DateTime date, DateTime now, int key1, char key2) => date < now;
    }
}
