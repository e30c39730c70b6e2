/*
 * Contract for a portfolio settings view: one method shows values from three settings objects, the
 * other writes edits back to them.
 */
using galdaLio;
using galdaLio.Strategies;

namespace ColorSettingsPanels
{
    internal interface IPortfolioViewSettings
    {
        void DisplaySettings(StrategyContext strategyContext, PayoffChartTemplate chartTemplate, galdaLio.Portfolio.PortfolioViewHistoryDataSettings historyDataSettings);

        /// <summary>
        /// Takes the same three objects that DisplaySettings received and reports the outcome as a
        /// bool.
        /// </summary>
        bool ApplySettings(StrategyContext strategyContext, PayoffChartTemplate chartTemplate, galdaLio.Portfolio.PortfolioViewHistoryDataSettings historyDataSettings);
    }
}
