// The event delegate type PortfolioData raises (dividendPaymentHandler); no file of the tree held it.
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace galdaLio.Portfolio
{
    public partial class PortfolioData
    {
        public delegate void OnDividendPaymentDelegate(PortfolioData sender, StrategyContext strategy, Underlying underlying, double currentValue, double paymentValue);
    }
}
