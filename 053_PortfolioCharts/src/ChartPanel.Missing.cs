using galdaLio.Strategies;

namespace PortfolioCharts
{
    // The key ChartPanel.UnsetMode orders the strategies by (their name, as ChartPanel.PrimaryMode
    // orders the same bars), which no file holds.
    internal sealed partial class ChartPanel
    {
        internal sealed class LabelSelectors
        {
            public static readonly LabelSelectors Instance = new LabelSelectors();

            internal string GetSecondLabel(StrategyContext strategy) => strategy.Name;
        }
    }
}
