/*
 * Nested helper types for the chart dashboard build per-security payoff curves over a percentage
 * price range and hand them back to the panel. A RangeLoadState pairs an AxisRange with its owning
 * panel: RunSimulation fills the range's step, moneyness map and payoff curves, then
 * NotifyCompletion, which takes a finished Task, stores the range in the panel's shared state and
 * posts a window message to the panel. PredicateCache keeps one shared instance plus static
 * delegate fields that callers fill lazily from its methods, so each delegate is built once and
 * reused. Every nested type's static constructor, like the outer one, calls
 * ChartPartControl.AttachResourceResolver before anything else in the type runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Simulation.Views;
using IxroLio.UI;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using ResourcesImport = IxroLio.Portfolio.Resources.Import;

namespace PortfolioCharts
{
    internal sealed partial class ChartDashboardPart : AbstractPartControl
    {
        [SecuritySafeCritical]
        static ChartDashboardPart()
        {
            ChartPartControl.AttachResourceResolver();
            // SharedValue starts at zero, after the resolver is attached.
            SharedValue = new calneVo.ThreadSafeObject<double>(0d);
        }

        /// <summary>
        /// LowerBound and UpperBound are percentage offsets from each security's price, such as -20
        /// and 20. Both dictionaries are keyed by Security and filled with Add, so a security that
        /// arrives twice makes Add throw.
        /// </summary>
        internal sealed class AxisRange
        {
            public double Step;

            public double LowerBound;

            public double UpperBound;

            /// <summary>
            /// Each stored curve has exactly 250 payoff values.
            /// </summary>
            public Dictionary<Security, double[]> PayoffCurves = new Dictionary<Security, double[]>();

            /// <summary>
            /// False only for options rated OTM; non-options are recorded as true.
            /// </summary>
            public Dictionary<Security, bool> InTheMoneyBySecurity = new Dictionary<Security, bool>();

            [SecuritySafeCritical]
            static AxisRange()
            {
                ChartPartControl.AttachResourceResolver();
            }
        }

        [Serializable]
        internal sealed class PredicateCache
        {
            public static readonly PredicateCache Instance;

            /// <summary>
            /// The filter fields have the same signature as the methods below and stay null until a
            /// caller assigns them.
            /// </summary>
            public static Func<LabelKey, bool, bool> FilterOne;

            public static Func<LabelKey, bool, bool> FilterTwo;

            public static Func<LabelKey, bool, bool> FilterThree;

            public static Func<LabelKey, bool, bool> FilterFour;

            public static Func<LabelKey, bool, bool> FilterFive;

            public static Func<LabelKey, bool, bool> FilterSix;

            public static Func<LabelKey, bool, bool> FilterSeven;

            public static Func<LabelKey, bool, bool> FilterEight;

            public static Func<double, bool> DoubleFilter;

            public static Func<double, double> DoubleTransform;

            public static Func<Security, string> SecurityName;

            public static Func<Series, string> SeriesName;

            [SecuritySafeCritical]
            static PredicateCache()
            {
                ChartPartControl.AttachResourceResolver();
                Instance = new PredicateCache();
            }

            internal bool IncludeContext(LabelKey key, bool flag)
            {
                return true;
            }

            internal bool KeepContext(LabelKey key, bool flag)
            {
                return true;
            }

            internal bool CheckIntTable(LabelKey key, bool flag)
            {
                return true;
            }

            internal bool CheckByteTable(LabelKey key, bool flag)
            {
                return true;
            }

            internal bool CheckIntLookup(LabelKey key, bool flag)
            {
                return true;
            }

            internal bool KeepContextFlag(LabelKey key, bool flag)
            {
                return true;
            }

            internal bool CheckCharTable(LabelKey key, bool flag)
            {
                return true;
            }

            internal bool CheckByteLookup(LabelKey key, bool flag)
            {
                return true;
            }

            internal bool AcceptDouble(double value)
            {
                return true;
            }

            internal double ComputeValue(double value)
            {
                return 0d;
            }

            /// <summary>
            /// This display name is the sort key that RunSimulation uses to order securities.
            /// </summary>
            internal string FormatSecurity(Security security)
            {
                return CsvImport.GetDisplayName(security);
            }

            internal string GetSeriesName(Series series)
            {
                return series.Name;
            }
        }

        internal sealed class RangeLoadState
        {
            public AxisRange Context;

            public ChartDashboardPart Panel;

            internal void RunSimulation()
            {
                // With bounds of -20 and 20, Step is 40 / 250 = 0.16 percentage points.
                Context.Step = (Context.UpperBound - Context.LowerBound) / 250d;
                DateTime referenceDate = GallalorImport.GetReferenceDate();
                List<StrategyContext> strategies = Panel.chartState.Portfolio.Strategies.Values.ToList();

                // On first use the name delegate is created from the shared instance and cached in
                // SecurityName; later calls reuse it.
                IEnumerable<Security> securities = Panel.CollectSecurities(strategies)
                    .OrderBy(PredicateCache.SecurityName ?? (PredicateCache.SecurityName = PredicateCache.Instance.FormatSecurity));

                foreach (Security security in securities)
                {
                    // Null and zero-quantity securities get neither a moneyness entry nor a curve.
                    if (security == null)
                    {
                        continue;
                    }
                    if (security.Quantity == 0d)
                    {
                        continue;
                    }

                    double price = security.Last;
                    bool inTheMoney = true;

                    Option option = security as Option;
                    if (option != null)
                    {
                        // An option with an underlying is priced from that underlying's net price
                        // for its trading class and expiry. Without one, the option keeps its own
                        // Last price.
                        if (PortfolioChartControl2.GetUnderlying(option) != null)
                        {
                            price = PortfolioChartControl2.GetUnderlying(option).GetNetPrice(
                                referenceDate,
                                option.TradingClass,
                                option.ExpiryDate,
                                PortfolioChartControl2.GetUnderlying(option).Last);
                        }
                        inTheMoney = PortfolioForm.GetMoneyness(option) != OptionMoneyness.OTM;
                    }

                    // Moneyness is recorded before the price check, so a security can have an
                    // entry here but no curve.
                    Context.InTheMoneyBySecurity.Add(security, inTheMoney);

                    // A future's forward price replaces its Last price.
                    UnderlyingFuture future = security as UnderlyingFuture;
                    // A future gets a forward price only when it has an underlying and its expiry
                    // is set (neither of the extreme dates).
                    if (future != null
                        && ChartTextHelper.GetUnderlying(future) != null
                        && future.ExpiryDate != DateTime.MinValue
                        && future.ExpiryDate != DateTime.MaxValue)
                    {
                        price = ctlSimulationSummary.GetFuturePrice(
                            ChartTextHelper.GetUnderlying(future),
                            referenceDate,
                            future.ExpiryDate,
                            ChartTextHelper.GetUnderlying(future).Last);
                    }

                    // Prices that are invalid, NaN, zero or negative (anything below Epsilon) stop
                    // the security from getting a curve.
                    if (!ExecutionHelper.IsValidNumber(price) || double.IsNaN(price) || price < double.Epsilon)
                    {
                        continue;
                    }

                    // For a price of 50 with bounds -20 and 20, the offsets are -10 and 10, so the
                    // curve spans 40 to 60.
                    double lowerOffset = price * Context.LowerBound / 100d;
                    double upperOffset = price * Context.UpperBound / 100d;
                    double from = price + lowerOffset;
                    double to = price + upperOffset;

                    // The payoff is sampled at 250 points between from and to, using
                    // DateTime.MaxValue and all trades.
                    double[] curvePayoff = security.GetCurvePayoff(from, to, 250, DateTime.MaxValue, true, TradeSelection.ALL);
                    // Curves that are null or not 250 points long are dropped without an error.
                    if (curvePayoff != null && curvePayoff.Length == 250)
                    {
                        Context.PayoffCurves.Add(security, curvePayoff);
                    }
                }
            }

            /// <summary>
            /// When BackgroundHelpers.IsReady reports true for the panel, nothing is published.
            /// Otherwise the filled range is stored in the panel's shared state before the message
            /// is posted, so the range is already set by the time the panel's window receives the
            /// message.
            /// </summary>
            internal void NotifyCompletion(System.Threading.Tasks.Task task)
            {
                if (BackgroundHelpers.IsReady(Panel))
                {
                    return;
                }
                Panel.sharedState.Set(Context);
                beeUI.UIExtensions.PostMessage(Panel.HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
            }

            [SecuritySafeCritical]
            static RangeLoadState()
            {
                ChartPartControl.AttachResourceResolver();
            }
        }

        internal sealed class FlagHolder
        {
            public bool IsEnabled;

            /// <summary>
            /// GetEnabledFlag ignores both arguments and returns IsEnabled. Its signature matches
            /// the filter delegates in PredicateCache.
            /// </summary>
            internal bool GetEnabledFlag(LabelKey key, bool flag)
            {
                return IsEnabled;
            }

            [SecuritySafeCritical]
            static FlagHolder()
            {
                ChartPartControl.AttachResourceResolver();
            }
        }
    }
}
