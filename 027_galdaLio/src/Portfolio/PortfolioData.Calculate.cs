/*
 * Recomputes the portfolio's aggregate metrics for one analysis date. It clears the totals, adds
 * each strategy and each suspended strategy into running sums and two ten-slot arrays, and then
 * derives margins, ratios and percentages from the results. When more than a minute has passed
 * since state.LastSaved, it stores the totals in two multi-timeframe histories and runs an alert
 * handler over each timeframe. Active portfolio extensions run last, each inside its own
 * try/catch; any other exception ends the run early and is logged rather than thrown.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using zalneBex;
using galdaLio.Strategies;
using galdaLio.Trades;
using DataFeed;

namespace galdaLio.Portfolio
{
    public partial class PortfolioData : IDisposable
    {
        /// <summary>
        /// The analysis date is used both as the timestamp for history items and as the point the
        /// time since state.LastSaved is measured to.
        /// </summary>
        public void Calculate(DateTime analysisDate)
        {
            HistoricalAlertHandler alertHandler = new HistoricalAlertHandler();
            alertHandler.Owner = this;
            try
            {
                // This is called before any accumulation, so the per-strategy sums below start
                // from the values it leaves.
                ResetMetrics();
                // num adds up a per-strategy value through ref and num2 counts the strategies that
                // contributed; their quotient becomes ProfitProbability.
                double num = 0.0;
                int num2 = 0;
                // The two arrays are filled through ref by the accumulators; only their minimum is
                // read later, negated, as a margin.
                double[] array = new double[10];
                double[] array2 = new double[10];

                IsFXPortfolio = true;

                // Cleared so that after accumulation its count alone decides CurrencySymbol.
                state.ActiveKeys.Clear();
                CurrencyDecimalDigits = 0;

                // Collects trades from active strategies for the ComputeWinLossExpectancy call
                // that follows the totals.
                List<Trade> tradesForMontecarloDeltaVector = new List<Trade>();
                if (UseCorrelationForMontecarloResults)
                {
                    RefreshUnderlyingSeries();

                    //Update Var summary
                    double valueAtRiskSum = 0;

                    foreach (KeyValuePair<string, StrategyContext> keyValuePair in Strategies)
                    {
                        // Null strategy contexts are skipped, so they add nothing to the sum.
                        if (keyValuePair.Value != null)
                            valueAtRiskSum += keyValuePair.Value.ValueAtRisk;
                    }
                    dailyPnlHigh = valueAtRiskSum;
                }

                foreach (KeyValuePair<string, StrategyContext> keyValuePair in Strategies)
                {
                    // num2 goes up only when AccumulateStrategy returns true, while suspended
                    // strategies below are always counted.
                    if (AccumulateStrategy(keyValuePair.Key, keyValuePair.Value, ref num, ref array, ref array2, tradesForMontecarloDeltaVector, HedgeStrategyNames.Contains(keyValuePair.Key)))
                    {
                        num2++;
                    }
                }

                if (SuspendedStrategies != null)
                {
                    foreach (KeyValuePair<string, SuspendedStrategyData> keyValuePair in SuspendedStrategies)
                    {
                        AccumulateStrategyTotals(keyValuePair.Key, keyValuePair.Value, ref num, ref array, ref array2, HedgeStrategyNames.Contains(keyValuePair.Key));
                        num2++;
                    }
                }

                // Negates the combined delta percent, e.g. a hedge total of 10 and a weighted
                // non-hedge total of 30 give -40.
                HedgeDeltaCorrection = -(HedgeTotalDeltaPercent + NonHedgeTotalWeightedDeltaPercent);
                // A near-zero denominator yields 0 instead of dividing, e.g. DeltaPercent 20 over
                // 40 gives 0.5.
                HedgeDeltaPercentRatio = ((Math.Abs(NonHedgeTotalWeightedDeltaPercent) > double.Epsilon) ? (DeltaPercent / NonHedgeTotalWeightedDeltaPercent) : 0.0);

                if (Scheduler != null)
                {
                    Scheduler.CalculateCorrelations();
                }

                // Exactly one distinct key sets the symbol; zero or several keys leave it empty.
                if (state.ActiveKeys.Count == 1)
                {
                    CurrencySymbol = state.ActiveKeys.FirstOrDefault();
                }
                else
                {
                    CurrencySymbol = string.Empty;
                }

                // The most negative slot becomes the margin, e.g. a minimum of -1500 gives 1500;
                // if no slot is negative the result is zero or below.
                MarginBaseline = -array.Min();
                MarginAdjusted = -array2.Min();

                expiryDates.Sort();

                // Guards both averages against a zero count; AvgDividendYield is turned from a sum
                // into a mean over the same count.
                if (num2 > 0)
                {
                    ProfitProbability = num / num2;
                    AvgDividendYield /= num2;
                }
                MontecarloMaxProfitChange = MontecarloMaxProfit - AtNow;
                MontecarloMaxRiskChange = MontecarloMaxRisk - AtNow;
                if (Commitment != 0.0)
                {
                    // Percent of the absolute commitment, e.g. AtNow 50 with Commitment -1000
                    // gives 5.
                    AtNowPercent = AtNow / Math.Abs(Commitment) * 100.0;
                }
                // Falls back to MontecarloMaxRisk when state.MaxRisk is zero; if both are zero,
                // AtNowPercentOnMaxRisk keeps its previous value.
                double num3 = state.MaxRisk;
                if (num3 == 0.0)
                {
                    num3 = MontecarloMaxRisk;
                }
                if (num3 != 0.0)
                {
                    AtNowPercentOnMaxRisk = AtNow / Math.Abs(num3) * 100.0;
                }

                StrategyContext.ComputeWinLossExpectancy(tradesForMontecarloDeltaVector, out _, out correlationResult);

                // On the first run LastSaved is set to the current time, so the elapsed time is
                // measured from that moment.
                if (state.LastSaved == DateTime.MinValue)
                {
                    state.LastSaved = DateTime.Now;
                }

                TimeSpan elapsed = analysisDate - state.LastSaved;

                // A snapshot is taken only when strictly more than one minute has passed.
                if (elapsed.TotalMinutes > 1)
                {
                    PortfolioHistoryData portfolioHistoryData = new PortfolioHistoryData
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

                    if (HistoryData == null)
                    {
                        HistoryData = new Misc.MultiTimeframeHistory<PortfolioHistoryData>();
                    }

                    HistoryData.ProcessItem(analysisDate, portfolioHistoryData);

                    // The handler gets UnAccounted plus AtNow as its threshold and MaxHistoryDepth
                    // as its window before it is run once for each timeframe.
                    alertHandler.Threshold = UnAccounted + AtNow;
                    alertHandler.Window = MaxHistoryDepth;

                    Action<PeriodicityPair, ConcurrentDictionary<DateTime, PortfolioHistoryData>> method = alertHandler.HandleAlert;

                    HistoryData.ExecMethodForEachTimeFrame(method);

                    PortfolioHedgeHistoryData portfolioHedgeHistoryData = new PortfolioHedgeHistoryData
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
                        HedgeHistoryData = new Misc.MultiTimeframeHistory<PortfolioHedgeHistoryData>();
                    }
                    HedgeHistoryData.ProcessItem(analysisDate, portfolioHedgeHistoryData);
                }

                // Ensures the loop below never enumerates a null list.
                if (state.Portfolios == null)
                {
                    state.Portfolios = new List<PortfolioExtension>();
                }

                foreach (PortfolioExtension portfolioExtension in state.Portfolios)
                {
                    if (portfolioExtension != null && portfolioExtension.Active)
                    {
                        // A failing extension is logged with its type name and does not stop the
                        // remaining extensions.
                        try
                        {
                            portfolioExtension.Exec(analysisDate);
                        }
                        catch (Exception ex)
                        {
                            Logger.Iceberg.Error(string.Format(PortfolioViewHistoryDataSettings.ႨႰ(356349487, 30, 0, null), portfolioExtension.GetType().Name), ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the earlier steps skips everything after it for this run and
                // is only logged.
                Logger.Iceberg.Error(ex);
            }
        }
    }
}
