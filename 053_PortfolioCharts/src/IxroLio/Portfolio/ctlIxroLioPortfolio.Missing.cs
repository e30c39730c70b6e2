namespace IxroLio.Portfolio
{
    // The decoder-key types PortfolioView.2 and SecurityFactory.Import/.Forwards hand
    // their decoders, which no file holds.
    public partial class ctlIxroLioPortfolio
    {
        internal sealed class TabResources
        {
        }

        internal sealed class StateHolder
        {
        }

        internal sealed class Nested
        {
        }
    }
}
