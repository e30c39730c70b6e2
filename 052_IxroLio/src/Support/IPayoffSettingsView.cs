/*
 * Declares a two-method view contract that shows and applies payoff settings, each method taking a
 * strategy context, a chart template and portfolio history settings.
 */
using galdaLio.Strategies;
using galdaLio.Portfolio;

namespace Support
{
    internal interface IPayoffSettingsView
    {
        void DisplaySettings(galdaLio.Strategies.StrategyContext context, galdaLio.Strategies.PayoffChartTemplate template, galdaLio.Portfolio.PortfolioViewHistoryDataSettings historySettings);
        bool ApplySettings(galdaLio.Strategies.StrategyContext context, galdaLio.Strategies.PayoffChartTemplate template, galdaLio.Portfolio.PortfolioViewHistoryDataSettings historySettings);
    }
}
