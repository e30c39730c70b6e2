/*
 * Builds per-underlying totals from the portfolio's strategies and stores them in the Snapshot
 * held by ClosureScope, reaching the outer control's data through Owner. Refresh walks each
 * strategy's option positions and folds two products into four keyed maps, using the underlying's
 * symbol as the key. It also folds a per-strategy risk value into one of those maps. It then seeds
 * each map with every key found in the others, and finally writes each map's sum into one Snapshot
 * total. Any exception is logged and leaves the totals zeroed and the maps empty.
 */
using System;
using System.Linq;
using zalneBex;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using IxroLio.Portfolio.Import;
using IxroLio.UI;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
    internal sealed partial class ExposureChartControl : AbstractPartControl
    {
        internal sealed partial class ClosureScope
        {
            /// <summary>
            /// Refresh does not clear the maps before filling them, so values merge into whatever
            /// entries the Snapshot already holds; only the catch block empties them.
            /// </summary>
            internal void Refresh()
            {
                try
                {
                    // This cutoff date is computed once per refresh and compared with every
                    // option's expiry below.
                    DateTime nextMonthlyExpiry = PortfolioPanel3.GetTimestamp('Ǯ', 'ǩ');

                    // Strategies are visited in the order given by the FormatContext key, so
                    // merges into the same key always happen in that order.
                    foreach (StrategyContext strategy in Owner.portfolioData.Strategies.Values.OrderBy(DelegateCache.Instance.FormatContext))
                    {
                        if (strategy == null)
                            continue;
                        if (PortfolioHistoryControl.HasStrategyAlerts(strategy, 709, 'ː'))
                            continue;
                        if (strategy.Securities == null)
                            continue;
                        if (Simulation.ShouldSkipStrategy(Owner.portfolioData, strategy, '¿', 'Ô'))
                            continue;

                        foreach (Security security in strategy.Securities)
                        {
                            // A new OffsetCalculator is made for each security, so its two fields
                            // and its merge delegates belong to that one position only.
                            var offsets = new OffsetCalculator();
                            var optionSecurity = security as Option;

                            if (optionSecurity == null)
                                continue;

                            // Options whose expiry passes the IsEarlierDate test against the
                            // cutoff are dropped, as are options whose expiry equals
                            // DateTime.MaxValue.
                            if (GreeksSettingsControl.IsEarlierDate(ChartSettingsHelper.GetExpiryDate<Security>(optionSecurity, 335, 288), nextMonthlyExpiry, 834, '\u0361'))
                                continue;

                            if (PortfolioSimulationWizard.AreDatesEqual(ChartSettingsHelper.GetExpiryDate<Security>(optionSecurity, 822, 857), DateTime.MaxValue, 776, 871))
                                continue;

                            // Only positions whose GetOptionDelta result is below zero go on; a
                            // result of exactly 0 is skipped as well.
                            if (CtlAnalysis.GetOptionDelta<Security>(optionSecurity, 'ʞ', 745) >= 0d)
                                continue;

                            // A position with no underlying has no symbol to use as a map key, so
                            // it is skipped before any product is computed.
                            if (PortfolioChartControl3.GetUnderlying(optionSecurity, 420, 'ǆ') == null)
                                continue;

                            // The value added to ValuesByKey is the product of four factors: the
                            // average load price, ApplyMathFunction of the delta, the position
                            // value and the lot size. If any factor is zero, the product is zero.
                            offsets.ScaleOffset = HedgeHistoryChartPart.GetAverageLoadPrice<Security>(optionSecurity, 'Đ', 348)
                                                  * PortfolioPanel.ApplyMathFunction(CtlAnalysis.GetOptionDelta<Security>(security, '\u033A', 845), 'K', 44)
                                                  * PayoffChartForm.GetPositionValue<Security>(security, 'č', 370)
                                                  * PayloadAttribute.GetLotSize<Security>(security, 387, 453);

                            // The underlying's symbol is the key. A new symbol takes ScaleOffset
                            // as it is, and an existing one is merged through ApplyScaleOffset.
                            Snapshot.ValuesByKey.AddOrUpdate(PortfolioHistoryForm.GetSymbol<Security>(PortfolioChartControl3.GetUnderlying(optionSecurity, 677, 'ˇ'), 830, 792), offsets.ScaleOffset, offsets.ApplyScaleOffset);

                            // This product uses the strike in place of the average load price. It
                            // goes to WeightsByKey for calls and to LimitsByKey for puts, each
                            // with its own merge delegate.
                            offsets.BaseOffset = GreeksSettingsControl.GetStrike(optionSecurity, 327, 375)
                                                 * PortfolioPanel.ApplyMathFunction(CtlAnalysis.GetOptionDelta<Security>(optionSecurity, 'q', 6), 'Η', 1008)
                                                 * PayoffChartForm.GetPositionValue<Security>(optionSecurity, 'ß', 160)
                                                 * PayloadAttribute.GetLotSize<Security>(optionSecurity, 156, 218);

                            if (optionSecurity is OptionCall)
                            {
                                Snapshot.WeightsByKey.AddOrUpdate(PortfolioHistoryForm.GetSymbol<Security>(PortfolioChartControl3.GetUnderlying(optionSecurity, 641, 'ˣ'), 535, 561), offsets.BaseOffset, offsets.ApplyBaseOffset);
                            }
                            else if (optionSecurity is OptionPut)
                            {
                                Snapshot.LimitsByKey.AddOrUpdate(PortfolioHistoryForm.GetSymbol<Security>(PortfolioChartControl3.GetUnderlying(optionSecurity, 270, 'Ŭ'), 207, 233), offsets.BaseOffset, offsets.ApplyBaseOffsetAndMask);
                            }
                        }

                        // The risk-value step below needs the strategy's own underlying as the
                        // key, so strategies without one add nothing to OffsetsByKey.
                        if (ControlDockHelper.GetStrategyUnderlying(strategy, 405, 403) == null)
                            continue;

                        // Which branch runs depends on IsEmptyValue of the risk value. The first
                        // branch stops early when its converted rate passes IsEmptyValue too, and
                        // only that branch records the symbol in SeenKeys.
                        if (CsvImport.IsEmptyValue(HedgeSettingsPanel2.GetRiskValue(strategy, 119, 'i'), '´', 246))
                        {
                            var rate = new RateCalculator();
                            rate.Rate = PortfolioPanel.ApplyMathFunction(HedgeSettingsPanel2.GetRiskValue(strategy, 242, 'í'), 'ǅ', 418);

                            if (CsvImport.IsEmptyValue(rate.Rate, 'ƣ', 481))
                                continue;

                            Snapshot.OffsetsByKey.AddOrUpdate(PortfolioHistoryForm.GetSymbol<Security>(ControlDockHelper.GetStrategyUnderlying(strategy, 227, 229), 820, 786), rate.Rate, rate.ApplyRate);
                            Snapshot.SeenKeys.Add(PortfolioHistoryForm.GetSymbol<Security>(ControlDockHelper.GetStrategyUnderlying(strategy, 825, 831), 937, 911));
                        }
                        else
                        {
                            // The other branch merges the converted risk value into OffsetsByKey
                            // through ApplyThreshold.
                            var threshold = new ThresholdCalculator();
                            threshold.Threshold = PortfolioPanel.ApplyMathFunction(HedgeSettingsPanel2.GetRiskValue(strategy, 1003, 'ϵ'), 'ɛ', 572);

                            Snapshot.OffsetsByKey.AddOrUpdate(PortfolioHistoryForm.GetSymbol<Security>(ControlDockHelper.GetStrategyUnderlying(strategy, 634, 636), 33, 7), threshold.Threshold, threshold.ApplyThreshold);
                        }
                    }

                    // These four passes make the key sets of all four maps equal to their union.
                    // For example, if symbol A appears only in WeightsByKey, the second pass adds
                    // A with 0 to the other three maps. The AdjustByKey delegates decide what
                    // happens to keys that are already present.
                    foreach (var oDelta in Snapshot.ValuesByKey)
                    {
                        Snapshot.WeightsByKey.AddOrUpdate(oDelta.Key, 0d, DelegateCache.Instance.AdjustByKeyOne);
                        Snapshot.LimitsByKey.AddOrUpdate(oDelta.Key, 0d, DelegateCache.Instance.AdjustByKeyTwo);
                        Snapshot.OffsetsByKey.AddOrUpdate(oDelta.Key, 0d, DelegateCache.Instance.AdjustByKeyThree);
                    }

                    foreach (var oDelta in Snapshot.WeightsByKey)
                    {
                        Snapshot.ValuesByKey.AddOrUpdate(oDelta.Key, 0d, DelegateCache.Instance.AdjustByKeyFour);
                        Snapshot.LimitsByKey.AddOrUpdate(oDelta.Key, 0d, DelegateCache.Instance.AdjustByKeyFive);
                        Snapshot.OffsetsByKey.AddOrUpdate(oDelta.Key, 0d, DelegateCache.Instance.AdjustByKeySix);
                    }

                    foreach (var oDelta in Snapshot.LimitsByKey)
                    {
                        Snapshot.ValuesByKey.AddOrUpdate(oDelta.Key, 0d, DelegateCache.Instance.AdjustByKeySeven);
                        Snapshot.WeightsByKey.AddOrUpdate(oDelta.Key, 0d, DelegateCache.Instance.AdjustByKeyEight);
                        Snapshot.OffsetsByKey.AddOrUpdate(oDelta.Key, 0d, DelegateCache.Instance.AdjustByKeyNine);
                    }

                    foreach (var oDelta in Snapshot.OffsetsByKey)
                    {
                        Snapshot.ValuesByKey.AddOrUpdate(oDelta.Key, 0d, DelegateCache.Instance.AdjustByKeyTen);
                        Snapshot.WeightsByKey.AddOrUpdate(oDelta.Key, 0d, DelegateCache.Instance.AdjustByKeyEleven);
                        Snapshot.LimitsByKey.AddOrUpdate(oDelta.Key, 0d, DelegateCache.Instance.AdjustByKeyTwelve);
                    }

                    // A total is written only when its map has entries; an empty map leaves the
                    // earlier total unchanged instead of setting it to 0.
                    if (Snapshot.ValuesByKey.Count > 0)
                        Snapshot.StartValue = Snapshot.ValuesByKey.Values.Sum();

                    if (Snapshot.WeightsByKey.Count > 0)
                        Snapshot.EndValue = Snapshot.WeightsByKey.Values.Sum();

                    if (Snapshot.LimitsByKey.Count > 0)
                        Snapshot.StepValue = Snapshot.LimitsByKey.Values.Sum();

                    if (Snapshot.OffsetsByKey.Count > 0)
                        Snapshot.ScaleValue = Snapshot.OffsetsByKey.Values.Sum();
                }
                catch (Exception e)
                {
                    Logger.Iceberg.Error(e);
                    // On failure the four totals are zeroed and the maps are emptied, so a failed
                    // refresh never leaves totals from half-merged data.
                    Snapshot.StartValue = Snapshot.EndValue = Snapshot.StepValue = Snapshot.ScaleValue = 0d;

                    Snapshot.ValuesByKey.Clear();
                    Snapshot.WeightsByKey.Clear();
                    Snapshot.LimitsByKey.Clear();
                    Snapshot.OffsetsByKey.Clear();
                }
            }
        }
    }
}
