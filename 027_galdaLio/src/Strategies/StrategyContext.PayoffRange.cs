/*
 * Computes the lowest and highest portfolio payoff for a payoff chart and stores them in the
 * PayoffState's MaxDomainY (the minimum) and MaxRangeY (the maximum). It takes one of three paths.
 * Positions made only of equal, non-exotic puts are bounded from their cost and their payoff at
 * zero. With no sample prices, the bounds come from an underlying position. Otherwise it samples
 * CalculatePortfolioPayoff, detects unbounded tails, and for non-exotic multi-selection chains
 * widens the bounds with the expiry curve from GetPayoffChartData.
 */
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Trades;
using galdaLio.Underlyings;
using SymbolManagerConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using Loader;
using static SymbolManagerConnector.Connection;

namespace galdaLio.Strategies
{

    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Writes its result into change rather than returning it, and reads the price grid, the
        /// trades and the chain selections from the same object.
        /// </summary>
        private void CalculatePayoffRange(ref PayoffState change, IList<Security> securities, Underlying underlying, DateTime tradingAt, bool underlyingTradeOnly = false)
        {
            // Any exception is logged and swallowed, so change may keep bounds that were only
            // partly updated.
            try
            {
                // These guards return before the bounds are reset, so change keeps its earlier
                // MaxDomainY and MaxRangeY. The empty-trades check below returns after the reset
                // and leaves both at zero.
                if (Settings == null) return;
                if (change == null) return;
                if (change.Trades == null) return;
                if (change.Prices == null) return;
                change.MaxDomainY = change.MaxRangeY = 0;
                if (change.Trades.Count < 1) return;

                double price = change.UnderlyingPrice;
                // Only the expiry-curve step at the end uses this date, passed by ref for both of
                // its date arguments.
                DateTime referenceDate = galdaLio.Portfolio.PortfolioViewMarginsPieChartSettings.GetDefaultDate(842, 874);

                if (securities != null)
                {
                    // The put-only shortcut applies only if every live security with nonzero
                    // quantity is a put, all such puts share one converted quantity, and no option
                    // is exotic. Any other security with a nonzero quantity breaks out at once.
                    bool equalQuantities = true;
                    int firstQuantity = 0;
                    foreach (Security security in securities)
                    {
                        if (security == null) continue;
                        if (security.IsDisposed) continue;
                        if (security.Trades == null) continue;
                        if (!(security is OptionPut) && security.Quantity != 0d) { equalQuantities = false; break; }
                        int quantity = galdaLio.Resources.Strategy.ToInt32Value(security.Quantity, 385, 388);
                        // The first quantity becomes the reference that later securities must
                        // match.
                        if (firstQuantity == 0) firstQuantity = quantity;
                        else if (firstQuantity != quantity) { equalQuantities = false; break; }
                        if (security is Option option && option.Exotic) { equalQuantities = false; break; }
                    }

                    if (equalQuantities)
                    {
                        foreach (Security security in securities)
                        {
                            if (security == null) continue;
                            if (security.IsDisposed) continue;
                            if (security.Trades == null) continue;
                            if (CorrelationTracker.AbsoluteValue(security.Quantity, 'Ŋ', 299) < double.Epsilon) continue;
                            OptionPut put = security as OptionPut;
                            if (put == null) continue;
                            if (put.Underlying != null)
                                price = put.Underlying.GetNetPrice(tradingAt, put.TradingClass, put.ExpiryDate, price);
                            // For example, 2 puts with a point value of 100 and a lot size of 1
                            // give a size of 200. At an average price of 3 the cost is -600.
                            double size = put.Quantity * put.PointValue * put.LotSize;
                            double cost = -put.AverageLoadPrice * size;
                            double payoffAtZero = put.GetPayoffAt(0d, put.ExpiryDate, price, true, TradeSelection.ALL);
                            // A long put's worst case is its premium and its best case is the
                            // payoff at an underlying of zero. For a short put the two are
                            // swapped.
                            if (put.Quantity > 0d)
                            {
                                change.MaxDomainY += cost;
                                change.MaxRangeY += payoffAtZero;
                            }
                            else
                            {
                                change.MaxDomainY += payoffAtZero;
                                change.MaxRangeY += cost;
                            }
                        }
                        return;
                    }
                }

                // With no sample prices, the bounds come from the first live underlying position
                // whose quantity passes the epsilon check. Its bounds method fills the maximum
                // first and the minimum second.
                if (change.Prices.Count < 1)
                {
                    if (securities != null)
                        foreach (Security security in securities)
                        {
                            if (security == null) continue;
                            if (security.IsDisposed) continue;
                            if (security.Trades == null) continue;
                            Underlying position = security as Underlying;
                            if (position == null) continue;
                            if (CorrelationTracker.AbsoluteValue(position.Quantity, 'ǂ', 419) > double.Epsilon)
                            {
                                position.GetProfitLossBounds(out change.MaxRangeY, out change.MaxDomainY);
                                return;
                            }
                        }
                    change.MaxDomainY = change.MaxRangeY = 0;
                    return;
                }

                // Seeding the minimum with +infinity and the maximum with -infinity lets the first
                // payoff compared replace both.
                change.MaxDomainY = double.PositiveInfinity;
                change.MaxRangeY = double.NegativeInfinity;

                double lowPrice = DailyRealizedTrade.PickExtreme(change.Prices[0] / 16d, underlying.Last, 'Ǹ', 499);
                // The probe points sit at half the low price and 1.2 times the high price. The
                // change from the inner point to the outer point shows which way each tail of the
                // payoff runs.
                double lowerPrice = lowPrice * 0.5;
                double highPrice = DailyRealizedTrade.PickExtreme(change.Prices[change.Prices.Count - 1] * 16d, underlying.Last, '¥', 169);
                double higherPrice = highPrice * 1.2;

                DateTime expiry = OnGammaScalpingSuggestedTradeEventArgs.AddDays(ref tradingAt, 30d, 'ȴ', 'Ƚ');
                // The expiry of the first chain selection replaces the default only when there is
                // more than one selection.
                if (change.ChainSelections != null && change.ChainSelections.Count > 1)
                    expiry = PayoffState.GetExpiry<OptionChainTradingClassExpirySelection>(change.ChainSelections[0], 'ȋ', 'ȱ');

                // Slopes smaller than this tolerance count as flat. With a known currency, the
                // tolerance is computed from its Digits plus one.
                double factor = 0.001;
                if (underlying != null)
                    if (GreeksSnapshot.SymbolSelectionsEqual<SymbolSelection, SymbolSelection>(underlying.Symbol, null, 457, 388))
                    {
                        if (currencies.TryGetValue(underlying.Symbol.CurrencyID, out CurrencyDescription value) && value != null)
                            factor = OptionTrade.ComputePower(10d, -(value.Digits + 1), 935, 974);
                    }

                double lowerPayoff = CalculatePortfolioPayoff(ref change, securities, lowerPrice, expiry, true, false);
                double higherPayoff = CalculatePortfolioPayoff(ref change, securities, higherPrice, expiry, true, false);
                double lowPayoff = CalculatePortfolioPayoff(ref change, securities, lowPrice, expiry, true, false);
                double highPayoff = CalculatePortfolioPayoff(ref change, securities, highPrice, expiry, true, false);

                // Here a payoff that keeps falling beyond the low end makes the minimum unbounded,
                // and one that keeps rising makes the maximum unbounded. For example, a low payoff
                // of 100 and a lower payoff of 40 differ by -60, so MaxDomainY becomes -infinity.
                if (lowerPayoff - lowPayoff < -factor) change.MaxDomainY = double.NegativeInfinity;
                if (lowerPayoff - lowPayoff > factor) change.MaxRangeY = double.PositiveInfinity;
                if (higherPayoff - highPayoff < -factor) change.MaxDomainY = double.NegativeInfinity;
                if (higherPayoff - highPayoff > factor) change.MaxRangeY = double.PositiveInfinity;

                // An infinite bound set just above is not changed by these comparisons.
                if (lowPayoff < change.MaxDomainY) change.MaxDomainY = lowPayoff;
                if (highPayoff < change.MaxDomainY) change.MaxDomainY = highPayoff;
                if (lowPayoff > change.MaxRangeY) change.MaxRangeY = lowPayoff;
                if (highPayoff > change.MaxRangeY) change.MaxRangeY = highPayoff;

                // When only the low side is unbounded, the line through the two low probes is
                // extrapolated to an underlying price of zero. lowerPrice is half of lowPrice, so
                // the factor is 2. With the numbers above, 2 × (40 - 100) + 100 gives -20.
                if (OptionBinomialAmericanPut.IsNegativeInfinite(change.MaxDomainY, 430, 411)
                    && lowerPayoff - lowPayoff < -factor
                    && higherPayoff - highPayoff >= -factor)
                    change.MaxDomainY = lowPrice / (lowPrice - lowerPrice) * (lowerPayoff - lowPayoff) + lowPayoff;

                // This mirrors the previous step for the maximum, using the same low-side
                // extrapolation when only the low side rises beyond tolerance.
                if (FXOptionEuropeanVanillaPut.ToInt64Value(change.MaxRangeY, 'Ø', 162)
                    && lowerPayoff - lowPayoff > factor
                    && higherPayoff - highPayoff <= factor)
                    change.MaxRangeY = lowPrice / (lowPrice - lowerPrice) * (lowerPayoff - lowPayoff) + lowPayoff;

                // Every grid price can push either bound outward, so the finite bounds always
                // cover the sampled curve.
                foreach (double xs in change.Prices)
                {
                    double upsilonXs = CalculatePortfolioPayoff(ref change, securities, xs, expiry, true, false);
                    if (upsilonXs > change.MaxRangeY) change.MaxRangeY = upsilonXs;
                    if (upsilonXs < change.MaxDomainY) change.MaxDomainY = upsilonXs;
                }

                // The loop stops at the first live exotic option, so the flag is true if any such
                // option is present.
                bool exoticIsPresent = false;
                foreach (Security security in securities)
                {
                    Option option = security as Option;
                    if (option == null) continue;
                    if (option.IsDisposed) continue;
                    exoticIsPresent = option.Exotic;
                    if (exoticIsPresent) break;
                }

                if (change.ChainSelections == null) return;
                if (change.ChainSelections.Count <= 1) return;
                if (exoticIsPresent) return;

                // The curve spans from half the lowest grid price to twice the highest, with 2000
                // points. Any other length skips the step.
                double minPrice = change.Prices[0] / 2d;
                double maxPrice = change.Prices[change.Prices.Count - 1] * 2d;
                bool syncAtNow = PayoffTemplate?.SyncAtNow ?? true;
                PayoffChartData chartData = GetPayoffChartData(minPrice, maxPrice, 2000, ref expiry, ref referenceDate, ref referenceDate, false, Settings.WHATIF || Settings.STRATEGY_SEARCH, syncAtNow);
                if (chartData == null) return;
                if (chartData.AtExpiry == null) return;
                if (chartData.AtExpiry.Length != 2000) return;

                double offset = change.OpenValue - change.CostBasis;
                double minAtExpiry = chartData.AtExpiry.Min();
                double maxAtExpiry = chartData.AtExpiry.Max();
                // The expiry curve is compared and stored shifted by OpenValue minus
                // CostBasis. For example, with an open value of 120 and a cost basis of 100, a
                // curve minimum of 50 is stored as 30.
                if (minAtExpiry - offset < change.MaxDomainY) change.MaxDomainY = minAtExpiry - offset;
                if (maxAtExpiry - offset > change.MaxRangeY) change.MaxRangeY = maxAtExpiry - offset;
            }
            catch (Exception error) { zalneBex.Logger.Iceberg.Error(error); }
        }
    }
}
