using System;
using renlaVel;

namespace elbeRen
{
    /// <summary>
    /// Dividends.Payoff, as the futures, finite-difference and future-binomial calculators call it:
    /// the spot less the present value of the dividends paid from analysisDate to expiryDate.
    /// </summary>
    public static class DividendsExtensions
    {
        public static double Payoff(this Dividends dividends, double underlyingPrice, DateTime analysisDate, DateTime expiryDate, double discountFactor)
        {
            return dividends.AdjustPrice(underlyingPrice, analysisDate, expiryDate, discountFactor);
        }
    }
}
