/*
 * Chart refresh delegates to signal processing, and a currency filter compares names against the
 * ISO code returned for the current strategy.
 */
using IxroLio.UI;
using galdaLio.Strategies;
using SymbolManagerConnector;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlComparisonPayoff : AbstractPartControl
    {
        /// <summary>
        /// Refreshes everything.
        /// </summary>
        private void RefreshChart()
        {
            ProcessSignals();
        }

        private bool MatchesCurrency(CurrencyDescription e)
        {
            // Exact, case-sensitive string equality.
            return e.Name == Support.ColorSettingsPanel.GetMonetaryExchangeInfo<StrategyContext>(strategy, '£', 149).ISOCurrencyCode;
        }
    }
}
