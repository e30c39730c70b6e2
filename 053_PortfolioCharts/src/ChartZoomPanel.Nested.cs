/*
 * Nested helpers for ChartZoomPanel build payoff curves for the highlighted securities and hand
 * them back to the panel. The caller sets Minimum and Maximum on a ChartSnapshot, then
 * CalcWorker.Calculate fills it with a 250-point payoff array and an included flag per security.
 * OnTaskCompleted then stores the snapshot in the owner's chartState and posts message 1025 to the
 * owner's window handle.
 */
using galdaLio;
using galdaLio.Options;
using galdaLio.Underlyings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using galdaLio.Strategies;
using beeUI;
using IxroLio.UI;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Properties;
using galdaLio.Trades;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
    internal sealed partial class ChartZoomPanel : AbstractPartControl
    {
        /// <summary>
        /// Minimum and Maximum are inputs in percent of each security's spot; Step and both
        /// dictionaries are filled by Calculate.
        /// </summary>
        internal sealed class ChartSnapshot
        {
            public Dictionary<Security, double[]> Payoffs = new Dictionary<Security, double[]>();
            public Dictionary<Security, bool> Included = new Dictionary<Security, bool>();

            public double Minimum;
            public double Step;
            public double Maximum;
        }

        internal sealed class FlagHolder
        {
            public bool IsEnabled;

            /// <summary>
            /// Both arguments are ignored; the result depends only on IsEnabled.
            /// </summary>
            internal bool ShouldInclude(ItemId m, bool s)
            {
                return IsEnabled;
            }
        }

        internal sealed class CalcWorker
        {
            public ChartSnapshot State;
            public ChartZoomPanel Owner;

            internal void OnTaskCompleted(Task m)
            {
                // If the panel is disposed, the snapshot is dropped and no message is posted to
                // its handle.
                if (Owner.IsDisposed)
                    return;

                Owner.chartState.Set(State);
                UIExtensions.PostMessage(Owner.HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
            }

            internal void Calculate()
            {
                ChartSnapshot ctx = State;

                // Splits the range into 250 intervals, matching the curve length requested below;
                // for example, -20 to 20 gives a Step of 0.16.
                ctx.Step = (ctx.Maximum - ctx.Minimum) / 250d;

                DateTime asof = DateTime.Now;

                var strategies = Owner.viewModel.DataHub.Strategies.Values.ToList();

                foreach (var security in Owner.CollectHighlightedSecurities(strategies).OrderBy(s => s.Symbol))
                {
                    if (security == null)
                        continue;

                    // A zero last price skips the security before it gets any entry.
                    if (security.Last == 0)
                        continue;

                    double spot = security.Last;

                    bool included = true;

                    var option = security as Option;

                    if (option != null && option.Underlying != null)
                    {
                        var u = option.Underlying;

                        DateTime m = asof;

                        var context = security.Strategy;
                        if (context != null)
                            m = context.AnalysisDate;

                        spot = u.GetNetPrice(m, option.TradingClass, option.ExpiryDate, option.Underlying.Last);
                        // Options count as included unless out of the money.
                        included = option.Moneyness != OptionMoneyness.OTM;
                    }

                    // This is recorded before the spot checks, so a security can have an Included
                    // entry but no payoff. Dictionary.Add throws if the same security comes twice.
                    ctx.Included.Add(security, included);

                    UnderlyingFuture future = security as UnderlyingFuture;

                    // Futures whose expiry is a MinValue or MaxValue sentinel keep their own last
                    // price as spot.
                    if (future != null && future.Underlying != null && future.ExpiryDate != DateTime.MinValue && future.ExpiryDate != DateTime.MaxValue)
                    {
                        var u = future.Underlying;

                        DateTime m = asof;

                        var context = security.Strategy;
                        if (context != null)
                            m = context.AnalysisDate;

                        spot = u.GetNetPrice(m, future.ExpiryDate, future.Underlying.Last);
                    }

                    if (double.IsInfinity(spot))
                        continue;

                    if (double.IsNaN(spot))
                        continue;

                    if (spot < double.Epsilon)
                        continue;

                    // For spot 200, Minimum -10 and Maximum 10, these are -20 and 20, so the curve
                    // spans 180 to 220.
                    double minSpot = spot * ctx.Minimum / 100d;
                    double maxSpot = spot * ctx.Maximum / 100d;

                    object payoff = security.GetCurvePayoff(minSpot + spot, maxSpot + spot, 250, DateTime.MaxValue, true, default(TradeSelection));

                    // Only a double array of exactly 250 points is stored; any other result is
                    // skipped.
                    if (!(payoff is double[]))
                        continue;

                    if ((payoff as double[]).Length != 250)
                        continue;

                    ctx.Payoffs.Add(security, payoff as double[]);
                }
            }
        }
    }
}
