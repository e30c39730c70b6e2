namespace IxroLio.Portfolio
{
    // The decoder-key types PortfolioView.2 and SecurityFactory.2/.3 hand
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
