/*
 * Nested helpers of the chart dashboard that turn the owner's portfolio strategies into payoff
 * curves for the chart. PayoffCalculator reads the owner's strategies and fills a ChartState with
 * one 250-point payoff array per priced security, plus a flag per security. It then hands that
 * state to the owner's pendingState and posts a window message to the owner's handle.
 * PredicateCache exposes its instance methods as lazily cached static delegates, and EnabledFilter
 * answers every query with one stored flag.
 */
using galdaLio;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using galdaLio.Options;
using galdaLio.Trades;
using galdaLio.Underlyings;

namespace PortfolioCharts
{
    internal sealed partial class ChartDashboardControl : AbstractPartControl
    {
        /// <summary>
        /// Result of one payoff run. The bounds are percentage offsets from each security's price,
        /// and both dictionaries are keyed by security.
        /// </summary>
        internal sealed class ChartState
        {
            public double priceStep;
            public double priceMin;
            public double priceMax;
            /// <summary>
            /// Each array holds exactly 250 values, because CalculatePayoffs discards curves of any
            /// other length.
            /// </summary>
            public Dictionary<Security, double[]> payoffs = new Dictionary<Security, double[]>();
            /// <summary>
            /// Gets an entry for every security that reaches pricing, so it can hold keys that
            /// never get a payoff.
            /// </summary>
            public Dictionary<Security, bool> inRange = new Dictionary<Security, bool>();
        }

        [Serializable]
        private sealed class PredicateCache
        {
            /// <summary>
            /// Single instance whose methods are bound into the static delegate fields below.
            /// </summary>
            public static readonly PredicateCache Instance = new PredicateCache();
            /// <summary>
            /// Static delegate slots, filled on first use, as securityKey is in CalculatePayoffs,
            /// so later calls reuse one delegate.
            /// </summary>
            public static Func<ItemKind, bool, bool> includeAll;
            public static Func<ItemKind, bool, bool> includeMatching;
            public static Func<ItemKind, bool, bool> includeExpiring;
            public static Func<ItemKind, bool, bool> includeSettled;
            public static Func<ItemKind, bool, bool> includeActive;
            public static Func<ItemKind, bool, bool> includeIndexed;
            public static Func<ItemKind, bool, bool> includeOptions;
            public static Func<ItemKind, bool, bool> includeFutures;
            public static Func<double, bool> isValidPrice;
            public static Func<double, double> scalePrice;
            public static Func<Security, string> securityKey;
            public static Func<System.Windows.Forms.DataVisualization.Charting.Series, string> seriesName;

            internal bool MatchAllStrategies(ItemKind kind, bool selected)
            {
                return true;
            }

            internal bool MatchCashFlows(ItemKind kind, bool selected)
            {
                return true;
            }

            internal bool MatchAllOptions(ItemKind kind, bool selected)
            {
                return true;
            }

            internal bool MatchSpreads(ItemKind kind, bool selected)
            {
                return true;
            }

            internal bool MatchCalls(ItemKind kind, bool selected)
            {
                return true;
            }

            internal bool MatchPuts(ItemKind kind, bool selected)
            {
                return true;
            }

            internal bool MatchUnderlyings(ItemKind kind, bool selected)
            {
                return true;
            }

            internal bool MatchHedges(ItemKind kind, bool selected)
            {
                return true;
            }

            internal bool IsPositive(double value)
            {
                return true;
            }

            internal double ScalePrice(double value)
            {
                return 0d;
            }

            internal string GetSecurityKey(Security security)
            {
                return JsonSerializerAdapter.GetSecurityName<Security>(security, 818, 804);
            }

            internal string GetSeriesName(System.Windows.Forms.DataVisualization.Charting.Series series)
            {
                return ctlCashFlowByExpiryHistogram.GetElementName<System.Windows.Forms.DataVisualization.Charting.ChartNamedElement>(series, 342, 338);
            }
        }

        private sealed class PayoffCalculator
        {
            /// <summary>
            /// Must have priceMin and priceMax set before CalculatePayoffs runs; the run writes
            /// priceStep and both dictionaries.
            /// </summary>
            public ChartState state;
            public ChartDashboardControl owner;

            internal void CalculatePayoffs()
            {
                // Splits the percentage range into 250 steps, matching the curve length. For
                // example, min -20 and max 20 give 40 / 250 = 0.16.
                state.priceStep = (state.priceMax - state.priceMin) / 250d;

                var today = CharConverter.GetCurrentDate('ɇ', 567);
                var strategies = owner.portfolioData.Strategies.Values.ToList();
                // Sorts by security key so the dictionaries are filled in a stable order; the ??
                // assignment caches the delegate on first call.
                var securities = owner.CollectSecurities(strategies)
                    .OrderBy(PredicateCache.securityKey ?? (PredicateCache.securityKey = PredicateCache.Instance.GetSecurityKey));
                foreach (var security in securities)
                {
                    // Skips null entries and securities whose helper value is exactly zero.
                    if (security == null)
                        continue;
                    if (ChartPartControl.GetSecurityValue<Security>(security, 99, 73) == 0d)
                        continue;

                    var price = CurrencyRateControl.GetLastPrice<Security>(security, 47, 55);
                    var inRange = true;
                    var option = security as Option;
                    // An option with an underlying is repriced from that underlying's last price,
                    // its type and expiry. It counts as in range unless its moneyness is OTM.
                    if (option != null && PortfolioChartControl3.GetUnderlying<Option>(option, 747, 'ʱ') != null)
                    {
                        price = OptionsDialog.CalculateNetPrice<string, Underlying>(
                            PortfolioChartControl3.GetUnderlying<Option>(option, 696, 'ˢ'),
                            today,
                            SeriesAccessor.GetOptionType<Option>(option, 610, 630),
                            PortfolioChartControl3.GetExpiryDate<Security>(option, 61, 4),
                            CurrencyRateControl.GetLastPrice<Security>(PortfolioChartControl3.GetUnderlying<Option>(option, 17, 'K'), 337, 329),
                            201, 172);
                        inRange = PortfolioSettingsPanel.GetMoneyness<Option>(option, 226, '\u0099') != OptionMoneyness.OTM;
                    }
                    // Dictionary.Add throws on a key already present, so each security must appear
                    // once in the sequence. The flag is stored before the price checks, so a
                    // security skipped below keeps its flag.
                    state.inRange.Add(security, inRange);

                    var future = security as UnderlyingFuture;
                    // A future is repriced from its underlying only when it has one and both
                    // expiry checks, against DateTime.MinValue and DateTime.MaxValue, pass.
                    if (future != null
                        && ColorReader.GetFutureUnderlying<UnderlyingFuture>(future, 941, 947) != null
                        && ctlCommitmentPieChart.CheckExpiry(PortfolioChartControl3.GetExpiryDate<Security>(future, 163, 154), DateTime.MinValue, 596, 'ɵ')
                        && ctlCommitmentPieChart.CheckExpiry(PortfolioChartControl3.GetExpiryDate<Security>(future, 118, 79), DateTime.MaxValue, 260, 'ĥ'))
                    {
                        price = SeriesAccessor.GetFuturePrice<Underlying>(
                            ColorReader.GetFutureUnderlying<UnderlyingFuture>(future, 940, 946),
                            today,
                            PortfolioChartControl3.GetExpiryDate<Security>(future, 53, 12),
                            CurrencyRateControl.GetLastPrice<Security>(ColorReader.GetFutureUnderlying<UnderlyingFuture>(future, 568, 550), 915, 907),
                            534, 612);
                    }

                    if (PayoffSettingsPanel.IsInvalidPrice(price, 389, 467))
                        continue;
                    // Drops NaN prices. The Epsilon test also drops zero and negative prices, so
                    // every curve is built around a positive price.
                    if (double.IsNaN(price))
                        continue;
                    if (price < double.Epsilon)
                        continue;

                    // Turns the percentage bounds into prices. With price 50, min -20 and max 20,
                    // this gives low 50 - 10 = 40 and high 50 + 10 = 60.
                    var lowOffset = price * state.priceMin / 100d;
                    var highOffset = price * state.priceMax / 100d;
                    var lowPrice = price + lowOffset;
                    var highPrice = price + highOffset;
                    // Requests 250 points between the two prices. The curve is kept only if it is
                    // non-null and exactly that long, so every stored array lines up with
                    // priceStep.
                    var payoff = security.GetCurvePayoff(lowPrice, highPrice, 250, DateTime.MaxValue, true, default(TradeSelection));
                    if (payoff == null)
                        continue;
                    if (payoff.Length != 250)
                        continue;
                    state.payoffs.Add(security, payoff);
                }
            }

            /// <summary>
            /// The task argument is not read. A disposed owner gets nothing, and the state is
            /// dropped.
            /// </summary>
            internal void NotifyCompletion(Task task)
            {
                if (JsonSerializerAdapter.IsControlDisposed<Control>(owner, '>', 'M'))
                    return;
                // Stores the state before posting, so the message handler finds it when the
                // message arrives.
                owner.pendingState.Set(state);
                beeUI.UIExtensions.PostMessage(owner.HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
            }
        }

        private sealed class EnabledFilter
        {
            public bool enabled;

            /// <summary>
            /// Ignores both arguments and returns the stored flag for every item.
            /// </summary>
            internal bool Matches(ItemKind kind, bool selected)
            {
                return enabled;
            }
        }
    }
}
