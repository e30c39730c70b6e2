/*
 * Recomputes the portfolio's aggregate figures for one analysis date and optionally records them
 * as history. Calculate first resets metrics and currency state, then folds every strategy and
 * every suspended strategy through AccumulateStrategy, which shares running counters, weight
 * arrays and a trade list by reference. From those totals it derives hedge delta figures, margins,
 * averages and percentages. If enough time has passed since the last history date, it stores a
 * snapshot in the general and hedge histories and checks profit/loss alerts per timeframe. Active
 * extensions then run, each isolated so a failure is only logged.
 */
#region using directives

using App.Trading;
using beeCorrelation;
using beeHistoricalData;
using zalneBex;
using beeNetwork;
using elbeRen;
using galdaLio;
using galdaLio.Analysis;
using beeSettings;
using DataFeed;
using DevComponents.DotNetBar;
using Montecarlo;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Web;
using System.Windows.Forms;

#endregion using directives

namespace galdaLio
{
    public partial class PortfolioData : IDisposable
    {
        public void Calculate(DateTime analysisDate)
        {
            // Created outside the try so the history step further down can configure it and pass
            // its NotifyProfitLossAlert to every timeframe.
            var alertNotifier = new ProfitLossAlertNotifier { Owner = this };
            try
            {
                // Must run first: values such as AvgDividendYield are divided at the end as
                // running totals, so they need to start from their reset values.
                ResetAllMetrics();
                var probabilityOfProfitSuccesfullCount = 0.0;
                var validEquityOptionSymbolsCount = 0;
                // Ten slots that AccumulateStrategy fills by reference; the margins below are the
                // negated lowest slot, so untouched zeros cap a margin at no less than zero.
                var weightsBaseline = new double[10];
                var weightsAdjusted = new double[10];

                // Currency state is cleared before accumulation so the symbol count checked later
                // reflects only this run.
                IsFXPortfolio = true;
                CurrencyState.CurrencySymbols.Clear();
                CurrencyDecimalDigits = 0;
                var orders = new List<Trade>();
                // With correlation enabled, SimpleMargin becomes the sum of ValueAtRisk over
                // non-null strategies, e.g. 100 and 250 give 350.
                if (UseCorrelationForMontecarloResults)
                {
                    RunCorrelationAnalysis();

                    double totalStrategies_ValueAtRisk = 0;

                    foreach (var s in Strategies)
                    {
                        if (s.Value == null) continue;
                        totalStrategies_ValueAtRisk += s.Value.ValueAtRisk;
                    }
                    CurrencyState.SimpleMargin = totalStrategies_ValueAtRisk;
                }

                foreach (var strategyContext in Strategies)
                {
                    // Only strategies for which AccumulateStrategy returns true count toward the
                    // divisor used for the averages; the hedge flag comes from membership in
                    // HedgeStrategyNames.
                    if (!AccumulateStrategy(strategyContext.Key, strategyContext.Value, ref probabilityOfProfitSuccesfullCount, ref weightsBaseline, ref weightsAdjusted, orders, HedgeStrategyNames.Contains(strategyContext.Key)))
                    {
                        continue;
                    }
                    validEquityOptionSymbolsCount++;
                }

                // Suspended strategies are counted whatever AccumulateStrategy returns, and the
                // orders list is not passed, so they do not feed the later trade-ratio
                // calculation.
                if (CurrencyState.SuspendedStrategiesFromPortfolioMargin != null)
                {
                    foreach (var strategyData in CurrencyState.SuspendedStrategiesFromPortfolioMargin)
                    {
                        AccumulateStrategy(strategyData.Key, strategyData.Value, ref probabilityOfProfitSuccesfullCount, ref weightsBaseline, ref weightsAdjusted, HedgeStrategyNames.Contains(strategyData.Key));
                        validEquityOptionSymbolsCount++;
                    }
                }

                // The correction is the negated combined delta percent, e.g. hedge -10 and
                // non-hedge 25 give -15.
                HedgeDeltaCorrection = -(HedgeTotalDeltaPercent + NonHedgeTotalWeightedDeltaPercent);
                // The division is guarded by the epsilon test; when it fails the ratio is 0.
                HedgeDeltaPercentRatio =
                    PersistentTradeList.TransformValue(NonHedgeTotalWeightedDeltaPercent, 359, 'Ī') > double.Epsilon ? DeltaPercent / NonHedgeTotalWeightedDeltaPercent : 0;

                if (UnderlyingWeights != null)
                {
                    UnderlyingWeights.Refresh();
                }

                // A symbol is shown only when exactly one currency was seen; none or mixed
                // currencies give an empty string.
                if (CurrencyState.CurrencySymbols.Count == 1)
                {
                    CurrencySymbol = CurrencyState.CurrencySymbols.FirstOrDefault();
                }
                else
                {
                    CurrencySymbol = string.Empty;
                }

                // Margin is the negated lowest weight, e.g. a minimum of -1200 gives a margin of
                // 1200.
                MarginBaseline = -weightsBaseline.Min();
                MarginAdjusted = -weightsAdjusted.Min();

                ExpiryDates.Sort();

                // With no counted strategies both values keep their reset values, avoiding
                // division by zero; e.g. 3 successes over 4 strategies give 0.75.
                if (validEquityOptionSymbolsCount > 0)
                {
                    ProfitProbability =
                        probabilityOfProfitSuccesfullCount / validEquityOptionSymbolsCount;

                    AvgDividendYield /= validEquityOptionSymbolsCount;
                }

                MontecarloMaxProfitChange = MontecarloMaxProfit - AtNow;
                MontecarloMaxRiskChange = MontecarloMaxRisk - AtNow;

                if (FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(Commitment, 723, 757))
                {
                    AtNowPercent = (AtNow / PersistentTradeList.TransformValue(Commitment, 477, 'Ɛ')) * 100;
                }

                // Risk commitment falls back to MontecarloMaxRisk when it fails the range check.
                var commitment = CurrencyState.RiskCommitment;
                if (!FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(commitment, 284, 314))
                {
                    commitment = MontecarloMaxRisk;
                }

                if (FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(commitment, 516, 546))
                {
                    AtNowPercentOnMaxRisk = (AtNow / PersistentTradeList.TransformValue(commitment, 627, 'Ⱦ')) * 100;
                }

                // Only the delta output is kept, in cachedDelta; the first output is discarded.
                StrategyContext.CalculateTradeRatios(orders, out _, out cachedDelta);

                // An unset last-history date is replaced by a default date so the elapsed span
                // below is measured from a real date.
                if (OptionFiniteDiffAmericanCall.CompareDates(CurrencyState.LastHistoryDate, DateTime.MinValue, 731, 663))
                {
                    CurrencyState.LastHistoryDate = Resources.PortfolioData.GetDefaultDate('ƪ', 445);
                }

                var elapsed = GenericComparer.GetTimeDifference(analysisDate, CurrencyState.LastHistoryDate, 452, 432);

                // A snapshot is recorded only when more than one time unit has elapsed since the
                // last history date.
                if (galdaLio.Portfolio.PortfolioViewCashFlowSettings.GetTimeSpanUnits(ref elapsed, 587, 581) > 1)
                {
                    var historyItem = new PortfolioHistoryData
                    {
                        UnRealized_AssetCurrency = UnRealized,
                        Commitment_AssetCurrency = Commitment,
                        Delta_AssetCurrency = Delta,
                        Gamma_AssetCurrency = Gamma,
                        MarkToMarket_AssetCurrency = MarkToMarket,
                        AtNow_AssetCurrency = AtNow,
                        Realized_AssetCurrency = Realized,
                        Rho_AssetCurrency = Rho,
                        Theta_AssetCurrency = Theta,
                        Vega_AssetCurrency = Vega,
                        UnAccounted_AssetCurrency = UnAccounted,
                        ValueAtRisk_AssetCurrency = ValueAtRisk
                    };

                    // Histories are created lazily on the first recorded snapshot.
                    if (HistoryData == null)
                    {
                        HistoryData = new MultiTimeframeHistory<PortfolioHistoryData>();
                    }

                    HistoryData.ProcessItem(analysisDate, historyItem);
                    // The alert threshold is UnAccounted plus AtNow, checked on every timeframe
                    // after the new item is processed.
                    alertNotifier.Threshold = UnAccounted + AtNow;
                    alertNotifier.Index = CurrencyState.AlertIndex;
                    HistoryData.ExecMethodForEachTimeFrame(alertNotifier.NotifyProfitLossAlert);

                    var hedgeHistoryItem = new PortfolioHedgeHistoryData
                    {
                        HedgeUnRealized = HedgeUnRealized,
                        HedgeMarkToMarket = HedgeMarkToMarket,
                        HedgeAtNow = HedgeAtNow,
                        NonHedgeUnRealized = NonHedgeUnRealized,
                        NonHedgeMarkToMarket = NonHedgeMarkToMarket,
                        NonHedgeAtNow = NonHedgeAtNow,
                        DeltaRatio = HedgeDeltaPercentRatio,
                        NonHedgeDeltaPercent = NonHedgeDeltaPercent,
                        PortfolioDeltaPercent = DeltaPercent,
                        RequiredDeltaCorrection = HedgeDeltaCorrection,
                        TotalCorrelatedDeltaPercent = NonHedgeTotalWeightedDeltaPercent,
                        TotalHedgeDeltaPercent = HedgeTotalDeltaPercent
                    };

                    if (HedgeHistoryData == null)
                    {
                        HedgeHistoryData = new MultiTimeframeHistory<PortfolioHedgeHistoryData>();
                    }

                    HedgeHistoryData.ProcessItem(analysisDate, hedgeHistoryItem);
                }

                // A null list is replaced with an empty one so the loop below cannot fail.
                if (extensions == null)
                {
                    extensions = new List<PortfolioExtension>();
                }

                foreach (var extension in extensions)
                {
                    if (extension is null || extension.Active == false)
                    {
                        continue;
                    }

                    // Each extension runs in its own try so one failing extension does not stop
                    // the rest.
                    try
                    {
                        extension.Exec(analysisDate);
                    }
                    catch (Exception exception)
                    {
                        Logger.Iceberg.Error($"Excption in 'PortfolioExtension' {extension.GetType().Name}", exception);
                    }
                }
            }
            catch (Exception e)
            {
                // Any earlier failure aborts the remaining steps and is only logged, so the
                // properties may hold partly updated values.
                Logger.Iceberg.Error(e);
            }
        }
    }
}
