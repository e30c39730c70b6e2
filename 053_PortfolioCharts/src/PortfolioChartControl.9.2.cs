/*
 * Gathers the short option positions and strategy weights of the owner's portfolio into four maps
 * keyed by underlying, then hands the result to the chart window. BuildExposures walks the
 * strategies in a fixed order. It adds each short option's value to ValuesByKey, and its strike
 * value to XValues for calls or to YValues for puts. It also adds one weight per strategy to
 * Weights. It then gives all four maps the same key set and stores each map's sum on State.
 * NotifyCompleted publishes State through pendingChart and posts a message to the owner's window,
 * so the chart can pick the result up.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using IxroLio.Portfolio.Views;
using IxroLio.UI;

using zalneBex;
using galdaLio;
using beeUI;
using IxroLio.Portfolio.Resources.Controls;
using galdaLio.Options;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    /// <summary>
    /// Chart part showing the exposures of a portfolio.
    /// </summary>
    internal sealed partial class PortfolioChartControl : AbstractPartControl
    {
        #region Private Methods
        /// <summary>
        /// Collects the exposures shown by the chart.
        /// </summary>
        private sealed partial class DisplayContext
        {
            /// <summary>
            /// Builds the exposures per underlying and their totals.
            /// </summary>
            internal void BuildExposures()
            {
                try
                {
                    var now = PortfolioTabsControl.GetTimestamp(562, 'Ȟ');
                    // Ordering by DescribeContext makes the processing order independent of the
                    // order the Strategies dictionary enumerates in.
                    var strategies = Owner.chartHost.Portfolio.Strategies.Values.OrderBy(DelegateCache.Instance.DescribeContext);

                    foreach (var strategy in strategies)
                    {
                        if (strategy == null)
                            continue;
                        // Strategies for which IsRecalcPending or HasDisabledStrategy returns true
                        // add nothing, neither option entries nor a weight.
                        if (CurrencyRateControl.IsRecalcPending<StrategyContext>(strategy, 384, 410))
                            continue;
                        if (strategy.Securities == null)
                            continue;
                        if (PortfolioChartControl2.HasDisabledStrategy<PortfolioData, StrategyContext>(Owner.chartHost.Portfolio, strategy, 373, 376))
                            continue;

                        foreach (var security in strategy.Securities)
                        {
                            var offsets = new PriceOffsets();
                            var option = security as Option;
                            if (option == null)
                                continue;
                            if (BloombergImportForm.CompareDates(PayoffColorPanel.GetExpiryDate<Security>(option, 'Ȫ', 'Ȟ'), now, 138, 202))
                                continue;
                            if (ChartAxisLineWriter.AreEqual(PayoffColorPanel.GetExpiryDate<Security>(option, 'ˈ', '˼'), DateTime.MaxValue, 966, 1020))
                                continue;
                            // Only positions with a negative size continue, so zero-size and long
                            // positions are skipped.
                            if (CurrencyRateControl.GetPositionSize<Security>(option, 'Ȣ', 597) >= 0d)
                                continue;
                            if (ColorSettingsControl.GetOptionUnderlying<Option>(option, 887, 786) == null)
                                continue;

                            // Because the position size appears once as an absolute value and once
                            // signed, the product keeps the sign of the short position. For
                            // example, an average load price of 2, size -3 and security value 10
                            // give 2 * 3 * 10 * -3 = -180. Here security and option are the same
                            // object.
                            offsets.BaseOffset = PortfolioChartControl2.GetAverageLoadPrice<Security>(option, 483, 'ǉ')
                                * SecurityPricer.ComputeAbsoluteValue(CurrencyRateControl.GetPositionSize<Security>(security, 'ɴ', 515), 19, 82)
                                * ChartPartControl3.GetSecurityValue<Security>(security, 932, 'δ')
                                * CurrencyRateControl.GetPositionSize<Security>(security, '̷', 847);
                            // The key comes from the option's underlying, so several options on
                            // one underlying share a single entry. The first one stores its value,
                            // and later ones are combined through ApplyBaseOffset.
                            this.State.ValuesByKey.AddOrUpdate(ctlViewHistoryMesh.GetKey<Security>(ColorSettingsControl.GetOptionUnderlying<Option>(option, 477, 440), '\u038D', 915), offsets.BaseOffset, offsets.ApplyBaseOffset);

                            // This uses the same formula as BaseOffset, with the option's strike
                            // in place of the average load price.
                            offsets.AdjustedOffset = CorrelationSettingsControl.GetOptionStrike<Option>(option, 'ȋ', 'Ȩ')
                                * SecurityPricer.ComputeAbsoluteValue(CurrencyRateControl.GetPositionSize<Security>(option, '\u0004', 115), 611, 546)
                                * ChartPartControl3.GetSecurityValue<Security>(option, 356, 'Ŵ')
                                * CurrencyRateControl.GetPositionSize<Security>(option, 'Ɓ', 505);
                            // Calls go to XValues and puts to YValues. An option that is neither
                            // type reaches only ValuesByKey.
                            if (option is OptionCall)
                                this.State.XValues.AddOrUpdate(ctlViewHistoryMesh.GetKey<Security>(ColorSettingsControl.GetOptionUnderlying<Option>(option, 472, 445), '¨', 182), offsets.AdjustedOffset, offsets.AddAdjustedOffset);
                            if (option is OptionPut)
                                this.State.YValues.AddOrUpdate(ctlViewHistoryMesh.GetKey<Security>(ColorSettingsControl.GetOptionUnderlying<Option>(option, 352, 261), 'ă', 285), offsets.AdjustedOffset, offsets.AddAdjustedValue);
                        }

                        // The weight step runs once per strategy, whether or not any of its
                        // securities passed the option filters above.
                        if (SimulationSettingsPanel.GetMainUnderlying<StrategyContext>(strategy, 'ɱ', 567) == null)
                            continue;

                        // A non-zero exposure takes precedence. Its absolute value becomes the
                        // weight, and the max-risk fallback below is skipped.
                        if (!ColorHelper.IsZero(ctlStrategiesQuickAlerts.GetExposure<StrategyContext>(strategy, 'ϸ', 'π'), '˱', '˸'))
                        {
                            var rate = new RateState();
                            rate.Rate = SecurityPricer.ComputeAbsoluteValue(ctlStrategiesQuickAlerts.GetExposure<StrategyContext>(strategy, 'ʠ', 'ʘ'), 707, 642);
                            this.State.Weights.AddOrUpdate(ctlViewHistoryMesh.GetKey<Security>(SimulationSettingsPanel.GetMainUnderlying<StrategyContext>(strategy, 'i', 47), 'ό', 978), rate.Rate, rate.ApplyRate);
                            continue;
                        }

                        var amount = new AmountState();
                        amount.Amount = SecurityPricer.ComputeAbsoluteValue(CorrelationSettingsControl.GetMaxRiskValue<StrategyContext>(strategy, 489, 389), 676, 741);
                        // A zero max risk adds no weight and no SeenKeys entry.
                        if (ColorHelper.IsZero(amount.Amount, '˶', '˿'))
                            continue;
                        this.State.Weights.AddOrUpdate(ctlViewHistoryMesh.GetKey<Security>(SimulationSettingsPanel.GetMainUnderlying<StrategyContext>(strategy, 'ę', 351), 'Ǡ', 510), amount.Amount, amount.ComputeTotal);
                        // SeenKeys records only underlyings weighted through the max-risk path,
                        // not those weighted by exposure.
                        this.State.SeenKeys.Add(ctlViewHistoryMesh.GetKey<Security>(SimulationSettingsPanel.GetMainUnderlying<StrategyContext>(strategy, '͉', 783), 'ʹ', 874));
                    }

                    // These four passes give every map the union of all keys, adding 0 where a key
                    // is missing. The update delegate returns the existing value, so no stored
                    // amount changes. For example, an underlying that only appears in XValues ends
                    // with 0 in ValuesByKey, YValues and Weights.
                    foreach (var entry in State.ValuesByKey)
                    {
                        this.State.XValues.AddOrUpdate(entry.Key, 0d, (key, value) => value);
                        this.State.YValues.AddOrUpdate(entry.Key, 0d, (key, value) => value);
                        this.State.Weights.AddOrUpdate(entry.Key, 0d, (key, value) => value);
                    }
                    foreach (var entry in State.XValues)
                    {
                        this.State.ValuesByKey.AddOrUpdate(entry.Key, 0d, (key, value) => value);
                        this.State.YValues.AddOrUpdate(entry.Key, 0d, (key, value) => value);
                        this.State.Weights.AddOrUpdate(entry.Key, 0d, (key, value) => value);
                    }
                    foreach (var entry in State.YValues)
                    {
                        this.State.ValuesByKey.AddOrUpdate(entry.Key, 0d, (key, value) => value);
                        this.State.XValues.AddOrUpdate(entry.Key, 0d, (key, value) => value);
                        this.State.Weights.AddOrUpdate(entry.Key, 0d, (key, value) => value);
                    }
                    foreach (var entry in State.Weights)
                    {
                        this.State.ValuesByKey.AddOrUpdate(entry.Key, 0d, (key, value) => value);
                        this.State.XValues.AddOrUpdate(entry.Key, 0d, (key, value) => value);
                        this.State.YValues.AddOrUpdate(entry.Key, 0d, (key, value) => value);
                    }

                    // After the passes all four counts are equal, so either every total is set or
                    // none is. With no keys at all, the previous totals stay as they were.
                    if (State.ValuesByKey.Count > 0)
                        this.State.Minimum = State.ValuesByKey.Values.Sum();
                    if (State.XValues.Count > 0)
                        this.State.Maximum = State.XValues.Values.Sum();
                    if (State.YValues.Count > 0)
                        this.State.Sum = State.YValues.Values.Sum();
                    if (State.Weights.Count > 0)
                        this.State.Mean = State.Weights.Values.Sum();
                }
                catch (Exception ex)
                {
                    Logger.Iceberg.Error(ex);
                    // Any failure resets the totals to zero and empties the four maps, so a partly
                    // built state is never handed on.
                    this.State.Mean = this.State.Sum = this.State.Maximum = this.State.Minimum = 0;
                    this.State.ValuesByKey.Clear();
                    this.State.XValues.Clear();
                    this.State.YValues.Clear();
                    this.State.Weights.Clear();
                }
            }
            /// <summary>
            /// Hands the collected exposures to the chart and asks it to redraw.
            /// </summary>
            internal void NotifyCompleted(Task m)
            {
                // When TryFocusControl returns true, nothing is published and no message is
                // posted.
                if (PortfolioChartControl3.TryFocusControl<Control>(Owner, 317, 361))
                    return;

                // State must be stored before the message is posted, so that whatever handles the
                // message finds the new data in pendingChart.
                this.Owner.pendingChart.Set(State);
                // Posting queues the message without waiting for it, so the window handles it
                // later on its own thread.
                UIExtensions.PostMessage(Owner.HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
            }
        }
        #endregion
    }
}
