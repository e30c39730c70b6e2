/*
 * Computes a payoff curve for each active security in the simulated portfolio over a price band
 * set as percentages around that security's own price. It then hands the results back to the
 * owning panel. CalculationScope fills a shared ChartState, which holds the band, the step and the
 * per-security curves and flags. It does this from the panel's strategies, and
 * RefreshOnTaskComplete later passes that state to the panel and posts a window message.
 * DelegateCache keeps lazily created static delegates so repeated sorts reuse one instance.
 * ConstantFilter gives a fixed answer in the same shape as the inclusion delegates.
 */
using galdaLio;
using beeUI;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Views;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace PortfolioCharts;

internal sealed partial class SimulationChartPanel : AbstractPartControl
{
    /// <summary>
    /// Result of one payoff run. A security can have a securityIncluded entry without a
    /// payoffCurves entry, because the flag is stored before the price and curve checks that may
    /// skip it.
    /// </summary>
    internal sealed class ChartState
    {
        /// <summary>
        /// Derived from minPrice and maxPrice in the same percentage units, split into 250
        /// intervals to match the 250 curve points.
        /// </summary>
        public double priceStep;
        public double minPrice;
        public double maxPrice;
        public Dictionary<Security, double[]> payoffCurves = new Dictionary<Security, double[]>();
        public Dictionary<Security, bool> securityIncluded = new Dictionary<Security, bool>();
    }

    /// <summary>
    /// The static delegate fields start null and are filled on first use through ??, as with
    /// SecurityName in the sort below. Later calls then reuse the stored delegate bound to
    /// Instance.
    /// </summary>
    internal sealed class DelegateCache
    {
        public static readonly DelegateCache Instance = new DelegateCache();
        public static Func<HighlightKey, bool, bool> IsIncludedPrimary;
        public static Func<HighlightKey, bool, bool> IsIncludedSecondary;
        public static Func<HighlightKey, bool, bool> IsIncludedTertiary;
        public static Func<HighlightKey, bool, bool> IsIncludedQuaternary;
        public static Func<HighlightKey, bool, bool> IsIncludedQuinary;
        public static Func<HighlightKey, bool, bool> IsIncludedSenary;
        public static Func<HighlightKey, bool, bool> IsIncludedSeptenary;
        public static Func<HighlightKey, bool, bool> IsIncludedOctonary;
        public static Func<double, bool> IsValidPrice;
        public static Func<double, double> ScalePrice;
        public static Func<Security, string> SecurityName;
        public static Func<Series, string> SeriesName;

        internal bool IncludePrimary(HighlightKey key, bool value)
        {
            return true;
        }

        internal bool IncludeSecondary(HighlightKey key, bool value)
        {
            return true;
        }

        internal bool IncludeTertiary(HighlightKey key, bool value)
        {
            return true;
        }

        internal bool IncludeQuaternary(HighlightKey key, bool value)
        {
            return true;
        }

        internal bool IncludeQuinary(HighlightKey key, bool value)
        {
            return true;
        }

        internal bool IncludeSenary(HighlightKey key, bool value)
        {
            return true;
        }

        internal bool IncludeSeptenary(HighlightKey key, bool value)
        {
            return true;
        }

        internal bool IncludeOctonary(HighlightKey key, bool value)
        {
            return true;
        }

        internal bool AcceptPrice(double price)
        {
            return true;
        }

        internal double ComputeScaledPrice(double price)
        {
            return 0d;
        }

        internal string GetSecurityName(Security security)
        {
            return PortfolioHistoryForm.GetSecurityName<Security>(security, '͢', 892);
        }

        internal string GetSeriesName(Series series)
        {
            return ChartPointRangeForm.GetElementName<ChartNamedElement>(series, 'ͩ', '̎');
        }
    }

    /// <summary>
    /// Context needs minPrice and maxPrice set before CalculatePayoffCurves runs. Its dictionaries
    /// must not already hold a visited security, because Dictionary.Add throws ArgumentException on
    /// a duplicate key.
    /// </summary>
    internal sealed class CalculationScope
    {
        public ChartState Context;
        public SimulationChartPanel Control;

        internal void CalculatePayoffCurves()
        {
            // For example, minPrice -20 and maxPrice 30 give (30 - -20) / 250 = 0.2 percentage
            // points per step.
            Context.priceStep = (Context.maxPrice - Context.minPrice) / 250d;
            DateTime now = PortfolioTabsControl.GetTimestamp(851, 'Ϳ');
            List<StrategyContext> strategies = Control.simulation.PortfolioData.Strategies.Values.ToList();

            // Sorting by name fixes the order in which securities are visited and added.
            IEnumerable<Security> securities = Control.SelectActiveSecurities(strategies)
                .OrderBy(DelegateCache.SecurityName ?? (DelegateCache.SecurityName = DelegateCache.Instance.GetSecurityName));

            foreach (Security security in securities)
            {
                if (security == null)
                    continue;

                // Securities with no position contribute nothing, so they get neither a flag nor a
                // curve.
                if (CurrencyRateControl.GetPositionSize<Security>(security, 'Ƕ', 385) == 0d)
                    continue;

                double price = CurrencyRateControl.GetLastPrice<Security>(security, 'ǵ', 407);
                bool included = true;
                Option option = security as Option;
                // For an option with an underlying, the spot price is replaced by a theoretical
                // underlying price. That value uses the underlying's last price, the option's
                // trading class and its expiry.
                if (option != null && ColorSettingsControl.GetOptionUnderlying<Option>(option, 141, 232) != null)
                {
                    price = ctlPortfolio.GetTheoreticalUnderlyingPrice<Underlying, string>(
                        ColorSettingsControl.GetOptionUnderlying<Option>(option, 284, 377),
                        now,
                        ChartPartControl2.GetTradingClass<Option>(option, 759, '˾'),
                        PayoffColorPanel.GetExpiryDate<Security>(option, 'ʍ', 'ʹ'),
                        CurrencyRateControl.GetLastPrice<Security>(ColorSettingsControl.GetOptionUnderlying<Option>(option, 393, 492), 'Ί', 1000),
                        798, 869);
                    // Only out-of-the-money options are flagged false. Their curves are still
                    // computed below.
                    included = ChartHelper.GetMoneyness<Option>(option, 359, 338) != OptionMoneyness.OTM;
                }

                Context.securityIncluded.Add(security, included);

                UnderlyingFuture future = security as UnderlyingFuture;
                // Futures get their underlying's price at the future's expiry, but only when they
                // have an underlying and the expiry passes both date checks.
                if (future != null
                    && PortfolioChartControl2.GetUnderlyingFromFuture<UnderlyingFuture>(future, 749, 'ʝ') != null
                    && BloombergImportForm.CompareDates(PayoffColorPanel.GetExpiryDate<Security>(future, ']', 'i'), DateTime.MinValue, 789, 852)
                    && BloombergImportForm.CompareDates(PayoffColorPanel.GetExpiryDate<Security>(future, 'Ć', 'Ĳ'), DateTime.MaxValue, 140, 205))
                {
                    price = ctlCashFlowByExpiryHistogram.GetPriceAtExpiry<Underlying>(
                        PortfolioChartControl2.GetUnderlyingFromFuture<UnderlyingFuture>(future, 765, 'ʍ'),
                        now,
                        PayoffColorPanel.GetExpiryDate<Security>(future, 'ȅ', 'ȱ'),
                        CurrencyRateControl.GetLastPrice<Security>(PortfolioChartControl2.GetUnderlyingFromFuture<UnderlyingFuture>(future, 438, 'ǆ'), '̿', 861),
                        340, 'ż');
                }

                // Zero, NaN or sub-epsilon prices would collapse the band, so the security is
                // skipped after its flag is already stored.
                if (ColorHelper.IsZero(price, '϶', 'Ͽ') || double.IsNaN(price) || price < double.Epsilon)
                    continue;

                // With price 100, minPrice -20 and maxPrice 30, the offsets are -20 and 30, so the
                // curve spans 80 to 130.
                double minOffset = price * Context.minPrice / 100d;
                double maxOffset = price * Context.maxPrice / 100d;
                double lowPrice = price + minOffset;
                double highPrice = price + maxOffset;
                // Asks for 250 points, evaluated at DateTime.MaxValue, across all trades.
                object payoff = security.GetCurvePayoff(lowPrice, highPrice, 250, DateTime.MaxValue, true, galdaLio.Trades.TradeSelection.ALL);

                double[] curve = payoff as double[];
                // Anything other than a double[] of exactly 250 values is dropped, so every stored
                // curve lines up with the priceStep grid.
                if (curve == null || curve.Length != 250)
                    continue;

                Context.payoffCurves.Add(security, curve);
            }
        }

        /// <summary>
        /// Takes a Task so it can run as a continuation. It does nothing once the panel is
        /// disposed.
        /// </summary>
        internal void RefreshOnTaskComplete(Task task)
        {
            if (CashFlowSettingsPanel.IsControlDisposed<System.Windows.Forms.Control>(Control, 348, 264))
                return;

            // The state is handed over first so it is in place before the posted message is
            // handled. PostMessage queues the message without waiting.
            Control.pendingRange.Set(Context);
            UIExtensions.PostMessage(Control.HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
        }
    }

    /// <summary>
    /// Matches the HighlightKey, bool to bool delegate shape but ignores both arguments and returns
    /// Value.
    /// </summary>
    internal sealed class ConstantFilter
    {
        public bool Value;

        internal bool Evaluate(HighlightKey key, bool value)
        {
            return Value;
        }
    }
}
