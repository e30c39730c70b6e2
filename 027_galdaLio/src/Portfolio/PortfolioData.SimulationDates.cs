/*
 * Builds simulated price paths for the strategies' main underlyings and returns the set of dates
 * those simulated paths cover. The strategy whose main underlying matches the reference underlying
 * is simulated first. Its percent return then drives every other underlying that correlates with
 * it strongly enough; weakly correlated underlyings get their own trend. Each processed strategy
 * is switched into what-if mode with its extensions removed and disposed. The reference's
 * simulated bars are appended to its history only after all other underlyings are done.
 */
using PrinoTec.EasyScript;
using System;
using System.Collections.Generic;
using System.Linq;
using beeCorrelation;
using DataFeed;
using zalneBex;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Resources;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using beeUI;

namespace galdaLio.Portfolio
{
    public partial class PortfolioData : IDisposable
    {
        /// <summary>
        /// Returns null when the parameters are unusable, no strategy matches the reference, any
        /// simulation result is malformed, or an exception occurs. Otherwise it returns the
        /// distinct dates of the simulated reference series.
        /// </summary>
        private HashSet<DateTime> CollectSimulationDates(PortfolioSimulationParameters parameters, ref frmProgress progress)
        {
            try
            {
                // Without a reference underlying ID there is nothing to anchor the simulation to,
                // so no dates can be produced.
                if (parameters == null || galdaLio.Resources.Strategy.IsEmpty<string>(parameters.ReferenceUnderlying, 354, 276))
                {
                    return null;
                }

                DateTime endDate = parameters.EndDate;
                DateTime endDay = Underlying.TruncateDate(ref endDate, 141, '¶');
                DateTime today = PortfolioViewMarginsPieChartSettings.GetToday(408, 440);
                TimeSpan span = WhatIfPlan.Subtract(endDay, Underlying.TruncateDate(ref today, 91, '`'), 695, 'ʚ');
                // The bar count comes from the span between today and the end date, with both
                // truncated first.
                int barCount = (int)PortfolioSimulationParameters.TransformValue(FXOptionEuropeanCallBarrierUpOut.GetTotalYears(ref span, 267, 'Ĺ'), 984, 'Ͻ');
                // Scales the count by five sevenths, so 70 becomes 50 before the transform is
                // applied.
                barCount = (int)PortfolioSimulationParameters.TransformValue(barCount * 5.0 / 7.0, 901, 'Π');
                // The period length comes from a one-minute periodicity and is passed to every
                // simulation call below.
                int periodSeconds = Loader.WarrantPricingInputs.ReadSeconds<PeriodicityPair>(new PeriodicityPair(Periodicity.Minutely, 1), 745, 753);

                Underlying referenceUnderlying = null;
                BarSerie referenceSerie = null;
                double[] closes = null;
                DateTime[] dates = null;
                TaSdkField referenceField = null;
                // Stays 1.0 when the reference's first simulated close is effectively zero, so
                // correlated underlyings then get this value as their trend.
                double referenceReturn = 1.0;

                // First pass: finds the one strategy whose main underlying ID, as a string, equals
                // the reference ID, and stops at the first match.
                foreach (KeyValuePair<string, StrategyContext> item in this.Strategies)
                {
                    if (item.Value == null || item.Value.UserDefinedMainUnderlying == null)
                    {
                        continue;
                    }
                    if (PortfolioViewCashFlowSettings.SymbolsEqual<SymbolSelection, SymbolSelection>(item.Value.UserDefinedMainUnderlying.Symbol, null, 947, 'ά'))
                    {
                        continue;
                    }
                    if (!OptionFutureBlackScholesPut.AreEqual<string, string>(item.Value.UserDefinedMainUnderlying.ID.ToString(), parameters.ReferenceUnderlying, 'U', 'l'))
                    {
                        continue;
                    }

                    referenceUnderlying = item.Value.UserDefinedMainUnderlying;
                    int tickId = referenceUnderlying.Symbol.TickID;
                    double trend = 0.0;
                    // Single uses one trend for all underlyings. Individual looks the symbol up
                    // and falls back to 0.5. Any other mode leaves the trend at 0.0.
                    switch (parameters.TrendMode)
                    {
                        case PortfolioSimulationTrendMode.Single:
                            trend = parameters.SingleTrend;
                            break;
                        case PortfolioSimulationTrendMode.Individual:
                            if (!parameters.IndividualTrend.TryGetValue(EquityChartTemplate.GetIdentifier<SymbolSelection>(referenceUnderlying.Symbol, 'Ņ', 269), out trend))
                            {
                                trend = 0.5;
                            }
                            break;
                    }

                    // The reference is simulated with the flag false, while all other underlyings
                    // below use true.
                    BarSerieInterface simulated = FXOptionPutWindowBarrierDownIn.SimulateBarSerie<BarSerie>(referenceUnderlying.HistoricalData, barCount, trend, parameters.VolatilityChange, periodSeconds, tickId, false, 333, 291);
                    if (!(simulated is BarSerie))
                    {
                        return null;
                    }
                    referenceSerie = (BarSerie)simulated;
                    closes = PortfolioHistoryData.LoadCloseSeries<BarSerieInterface>(referenceSerie, -1, 721, 763);
                    dates = FXOptionPutBarrier.GetDateArray<BarSerieInterface>(referenceSerie, -1, 'ê', 241);
                    // Closes and dates must pair up one to one, and at least two closes are needed
                    // for a first-to-last return.
                    if (closes == null || dates == null || closes.Length != dates.Length || closes.Length < 2)
                    {
                        return null;
                    }
                    if (Loader.CorrelationTracker.AbsoluteValue(closes[0], 'Ȥ', 581) > double.Epsilon)
                    {
                        // Percent change from the first to the last simulated close. For example,
                        // a first close of 50 and a last close of 60 give 60 * 100 / 50 - 100 =
                        // 20.
                        referenceReturn = closes[closes.Length - 1] * 100.0 / closes[0] - 100.0;
                    }
                    // Built from the reference's historical closes as they stand before the
                    // simulated bars are appended at the end.
                    referenceField = new TaSdkField(PortfolioHistoryData.LoadCloseSeries<BarSerieInterface>(referenceUnderlying.HistoricalData, -1, 418, 392));
                    item.Value.Settings.WHATIF = true;
                    item.Value.Settings.DisableTheoreticals = false;
                    // Iterates over a copy from ToList, so removing extensions from the strategy
                    // does not disturb the enumeration.
                    foreach (StrategyExtension extension in item.Value.Extensions.ToList())
                    {
                        item.Value.RemoveExtension(extension);
                        extension.Dispose();
                    }
                    break;
                }

                // Also catches the case where the loop found no matching strategy.
                if (referenceUnderlying == null || referenceUnderlying.HistoricalData == null)
                {
                    return null;
                }
                if (FXOptionPutWindowBarrierUpIn.GetBarCount<BarSerieInterface>(referenceUnderlying.HistoricalData, 93, '\u001C') < 1)
                {
                    return null;
                }

                // Second pass: simulates every other strategy's underlying that has settings and
                // at least one historical bar.
                foreach (KeyValuePair<string, StrategyContext> item in this.Strategies)
                {
                    if (item.Value == null || item.Value.Settings == null || item.Value.UserDefinedMainUnderlying == null || item.Value.UserDefinedMainUnderlying.HistoricalData == null)
                    {
                        continue;
                    }
                    if (FXOptionPutWindowBarrierUpIn.GetBarCount<BarSerieInterface>(item.Value.UserDefinedMainUnderlying.HistoricalData, 340, 'ĕ') < 1)
                    {
                        continue;
                    }
                    // Compares by reference, so the reference underlying itself is skipped even
                    // though it was already matched by ID.
                    if (ReferenceEquals(item.Value.UserDefinedMainUnderlying, referenceUnderlying))
                    {
                        continue;
                    }

                    BarInterface lastBar = ChainStrikeRangeSettings.GetLastBar<BarSerieInterface>(item.Value.UserDefinedMainUnderlying.HistoricalData, 'ˡ', 686);
                    Loader.HedgeParameters.GetBarDate<BarInterface>(lastBar, '\u0010', 89);
                    if (lastBar == null)
                    {
                        continue;
                    }

                    TaSdkField field = new TaSdkField(PortfolioHistoryData.LoadCloseSeries<BarSerieInterface>(item.Value.UserDefinedMainUnderlying.HistoricalData, -1, 925, 951));
                    double ratio = TradeTooltip.Divide<TaSdkField, TaSdkField>(referenceField, field, 914, 'ϣ');
                    if (ratio < 1.0)
                    {
                        ratio = 1.0 / ratio;
                    }
                    if (ratio > 20.0)
                    {
                        ratio = 20.0;
                    }

                    // The correlation reads this underlying's history against the reference's
                    // history. That reference history does not yet include the simulated bars.
                    double correlation = PayoffHighlightElement.ReadPairValue<CorrelationPair>(new CorrelationPair(PortfolioViewHistoryDataSettings.DecodeString(356349564, 5, 2, null), FXOptionFendetixBlackScholesPut.DecodeLookupString(2, typeof(FXOptionEuropeanCallBarrierUpIn), 1921023850), item.Value.UserDefinedMainUnderlying.HistoricalData, referenceUnderlying.HistoricalData), 430, 'ư');

                    // Uses the symbol's tick ID when the check against null passes, and -1
                    // otherwise.
                    int tickId = Loader.GreeksSnapshot.SymbolSelectionsEqual<SymbolSelection, SymbolSelection>(item.Value.UserDefinedMainUnderlying.Symbol, null, 496, 445) ? item.Value.UserDefinedMainUnderlying.Symbol.TickID : -1;
                    double trend = 0.0;
                    switch (parameters.TrendMode)
                    {
                        case PortfolioSimulationTrendMode.Single:
                            trend = parameters.SingleTrend;
                            break;
                        case PortfolioSimulationTrendMode.Individual:
                            if (item.Value.UserDefinedMainUnderlying.Symbol == null || !parameters.IndividualTrend.TryGetValue(EquityChartTemplate.GetIdentifier<SymbolSelection>(item.Value.UserDefinedMainUnderlying.Symbol, 'Ę', 336), out trend))
                            {
                                // Trend used when the individual table has no entry for this
                                // symbol or the underlying has no symbol.
                                trend = 0.5;
                            }
                            break;
                    }

                    BarSerieInterface simulated;
                    // Below 0.4 in absolute value, the underlying follows its own trend from the
                    // mode selection above.
                    if (Loader.CorrelationTracker.AbsoluteValue(correlation, 'ȭ', 588) < 0.4)
                    {
                        simulated = FXOptionPutWindowBarrierDownIn.SimulateBarSerie<BarSerie>(item.Value.UserDefinedMainUnderlying.HistoricalData, barCount, trend, parameters.VolatilityChange, periodSeconds, tickId, true, 29, 115);
                    }
                    else
                    {
                        // Strongly correlated underlyings take the reference's percent return as
                        // their trend, with the sign flipped for negative correlation. For
                        // example, a return of 20 and a correlation of -0.7 give a trend of -20.
                        // This overrides any individual trend.
                        trend = referenceReturn;
                        if (galdaLio.Resources.Strategy.GetSign(correlation, 526, 523) < 0)
                        {
                            trend = -trend;
                        }
                        simulated = FXOptionPutWindowBarrierDownIn.SimulateBarSerie<BarSerie>(item.Value.UserDefinedMainUnderlying.HistoricalData, barCount, trend, parameters.VolatilityChange, periodSeconds, tickId, true, 760, 662);
                    }
                    // Replaces the underlying's history with the simulated series. The as cast
                    // passes null if the result is not a BarSerie.
                    item.Value.UserDefinedMainUnderlying.SetHistoricalData(simulated as BarSerie, null);

                    item.Value.Settings.WHATIF = true;
                    item.Value.Settings.DisableTheoreticals = false;
                    foreach (StrategyExtension extension in item.Value.Extensions.ToList())
                    {
                        item.Value.RemoveExtension(extension);
                        extension.Dispose();
                    }
                    // Progress is reported once for each non-reference strategy that completes a
                    // simulation.
                    if (progress != null)
                    {
                        progress.NotifyItemCompleted(item.Value.Name);
                    }
                }

                // Appending happens after the second pass so that correlations above are measured
                // against the unextended reference history. Null bars are skipped.
                foreach (BarInterface bar in referenceSerie.GetListFastNOThreadSafe())
                {
                    if (bar != null)
                    {
                        referenceUnderlying.HistoricalData.Append(bar);
                    }
                }

                // The dates come from the simulated reference series, and any repeated date
                // collapses to a single entry.
                HashSet<DateTime> hashSet = new HashSet<DateTime>();
                foreach (DateTime date in dates)
                {
                    hashSet.Add(date);
                }
                return hashSet;
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported to the caller as null, the same result as an
                // invalid setup. Strategies already modified at that point stay modified.
                Logger.Iceberg.Error(ex);
                return null;
            }
        }
    }
}
