using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The series, the input's display format and the cash-flow colours
    // CashFlowChartPanel, ChartExportControl and CurrencyRateEditor take from BackgroundHelpers, which no file holds. The
    // cash-flow keys' XOR picks the colour as the twin HedgeHistoryPanel styles its chart: 26 the foreground (titles,
    // legend, axes), 27 the top and 28 the bottom background, 29 the income colour (its series, beside the income
    // transparency); any other pair gives no colour.
    internal static partial class BackgroundHelpers
    {
        internal static SeriesCollection ႨႠ<T0>(T0 chart, int key1, int key2) where T0 : Chart => chart.Series;

        internal static void SetAutoSetDisplayFormat(beeUI.beeDoubleInput input, bool value, int key1, int key2) => input.AutoSetDisplayFormat = value;

        internal static Color GetSettingsColor<T0>(T0 settings, int key1, int key2) where T0 : PortfolioViewCashFlowSettings
        {
            switch ((key1 ^ key2) - 26)
            {
                case 0:
                    return settings.ForegroundColor;
                case 1:
                    return settings.BackgroundTopColor;
                case 2:
                    return settings.BackgroundBottomColor;
                case 3:
                    return settings.IncomeColor;
                default:
                    return default(Color);
            }
        }
    }
}
