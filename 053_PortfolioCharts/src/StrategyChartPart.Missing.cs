using galdaLio.Strategies;

namespace PortfolioCharts
{
    // The redraw stage the three refresh pieces (.GreeksRefresh, .PayoffRefresh, .SpreadsRiskRefresh) set and the
    // sort key .PayoffRefresh orders by (as .SpreadsRiskRefresh's twin: the name), which no file holds; each piece names the stages its own way.
    internal sealed partial class StrategyChartPart
    {
        internal enum ChartStage { Keep, FullRange, FollowEnd, LastPoints, None = Keep, Unchanged = Keep, Reset = FullRange, ShowAll = FullRange, Follow = FollowEnd, Latest = LastPoints }

        internal sealed class LabelFormatters
        {
            public static readonly LabelFormatters Instance = new LabelFormatters();

            internal string FormatExchangeLabel(StrategyContext strategy) => strategy.Name;
        }
    }
}
