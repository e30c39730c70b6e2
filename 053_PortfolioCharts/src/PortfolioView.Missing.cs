namespace PortfolioCharts
{
    // The decoder-key types PayoffColorPanel, ctlReportsPortfolios, PortfolioColorSettingsPanel, PortfolioPartControl and
    // their neighbours take as typeof arguments and no file holds (PortfolioView.SignMode, PortfolioView3.StrategyKeySelectors,
    // PortfolioHistogramControl.KeySelectors). They carry nothing.
    internal sealed partial class PortfolioView
    {
        internal sealed class SignMode
        {
        }
    }

    internal sealed partial class PortfolioView3
    {
        internal sealed class StrategyKeySelectors
        {
        }
    }

    internal sealed partial class PortfolioHistogramControl
    {
        internal sealed class KeySelectors
        {
        }
    }
}
