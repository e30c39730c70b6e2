namespace PortfolioCharts
{
    // A nested type HedgeSettingsPanel2 hands a decoder as key (no
    // text: its table is not in the source), which no file holds; with the instance and the selectors .4 and .6 take.
    internal sealed partial class ChartPointRangeForm
    {
        internal sealed class SortKeyCache
        {
            internal static readonly SortKeyCache Instance = new SortKeyCache();
            internal string GetTooltip(galdaLio.Strategies.StrategyContext strategy) => strategy.Name;
            internal double GetPointValue(System.Windows.Forms.DataVisualization.Charting.DataPoint point) => point.YValues[0];
        }
    }
}
