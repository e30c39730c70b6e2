/*
 * Resets the portfolio's computed metrics, starts and stops live quote feeds for every strategy,
 * and prepares the data for the underlyings' correlation analysis. A shared counter,
 * downloadState, guards the correlation setup: RunCorrelationAnalysis claims it only when it is 0,
 * holds it while collecting price series, and releases it in its finally block. ScheduleDownload
 * waits until the counter is at or below 0 before taking it over. The correlation itself runs on a
 * background task, so the counter is released before that work ends. StopAllRealTime aborts
 * underlying downloads, and StartAllRealTime clears those abort flags before restarting the feeds.
 */
using galdaLio;
using galdaLio.Resources;
using galdaLio;
using galdaLio.Underlyings;
using CommonSettings;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace galdaLio
{
    public partial class PortfolioData : IDisposable
    {
		/// <summary>
		/// Set 0 values to every payoff property
		/// </summary>
        private void ResetAllMetrics()
        {
            Delta = 0;
            Gamma = 0;
            Theta = 0;
            Vega = 0;

            Rho = 0;
            Vanna = 0;
            Vomma = 0;
            Charm = 0;

            Veta = 0;
            ColorGreek = 0;
            Speed = 0;
            Ultima = 0;

            Zomma = 0;
            TimeValue = 0;

            DeltaPercent = 0;
            GammaPercent = 0;

            ThetaPercent = 0;
            VegaPercent = 0;
            RhoPercent = 0;

            ExpiryDates.Clear();

            ProfitProbability = 0;
            Commitment = 0;
            ValueAtRisk = 0;

            UnRealized = 0;

            MarkToMarket = 0;

            ToCorrect = 0;

            NegativeTotalAmount = 0;

            CurrencyState.MontecarloPrice = 0;

            // Value-like totals start from UserDefinedRealized instead of zero, so a reset
            // portfolio still reports the realized amount the user entered as its baseline.
            PortfolioValue = UserDefinedRealized;
            AtNow = UserDefinedRealized;
            Realized = 0;
            UserDefinedRealizedStrategies = 0;

            BrokerCosts = 0;

            UnderlyingsUnRealized = 0;
            UnderlyingsRealized = 0;

            UnderlyingsBrokerCosts = 0;

            UnderlyingsDelta = 0;
            UnderlyingsMarkToMarket = 0;

            OptionsUnRealized = 0;
            OptionsRealized = 0;
            OptionsBrokerCosts = 0;

            OptionsDelta = 0;
            OptionsMarkToMarket = 0;

            RealizedDelta = 0;
            RealizedTheta = 0;
            RealizedVega = 0;
            RealizedRho = 0;

            UnRealizedDelta = 0;
            UnRealizedTheta = 0;
            UnRealizedVega = 0;
            UnRealizedRho = 0;

            MarginBaseline = 0;
            MarginAdjusted = 0;

            // The Monte Carlo extremes and their averages also start at the user-defined realized
            // baseline, not at zero.
            MontecarloMaxRisk = UserDefinedRealized; 
            MontecarloMaxProfit = UserDefinedRealized;
			CurrencyState.AvgMontecarloMaxRisk = UserDefinedRealized;
            CurrencyState.AvgMontecarloMaxProfit = UserDefinedRealized;

            MontecarloMaxRiskChange = 0;
            MontecarloMaxProfitChange = 0;

            OptionsTotalAmount = 0;
            UnderlyingsTotalAmount = 0;

			ExpectedDividends = 0;
            RealizedDividends = 0;
            // DateTime.MinValue marks that no dividend date is known yet.
            NextDividendsDate = DateTime.MinValue;
            LastRealizedDividendsDate = DateTime.MinValue;
            AvgDividendYield = 0;

            HedgeUnRealized = 0;
            HedgeAtNow = 0;
            HedgeMarkToMarket = 0;
            NonHedgeUnRealized = 0;
            NonHedgeAtNow = 0;
            NonHedgeMarkToMarket = 0;
            NonHedgeTotalWeightedDeltaPercent = 0;
            HedgeTotalDeltaPercent = 0;
            HedgeDeltaCorrection = 0;
            NonHedgeDeltaPercent = 0;
            HedgeDeltaPercentRatio = 0;
            UnAccounted = 0;
            ExpectedProfit = UserDefinedRealized;
            NotionalDelta = 0;

            TotalAmount = UserDefinedRealized;

            CommitmentLong = 0;
            CommitmentShort = 0;
            ValueAtRiskLong = 0;
            ValueAtRiskShort = 0;

            AtNowPercent = 0;
            AtNowPercentOnMaxRisk = 0;
            DailyPL = 0;
        }
        
        /// <summary>
        /// Calculates the portfolio correlation matrix using underlyings price returns.
        /// </summary>
        private void RunCorrelationAnalysis()
        {
            // An existing matrix is kept, so the analysis runs at most once until something clears
            // CorrelationMatrix.
            if (CurrencyState.CorrelationMatrix.Value != null)
                return;

            // The state is claimed only when it is exactly 0. If another caller holds it, this
            // call returns without touching it, and the finally block below is never reached.
            if (!downloadState.TestAndSet(0, 1))
                return;

            try
            {
                string label = ComputeCorrelationLabel();

                // safeThreshold starts at 0 and sums the NotionalDelta of every strategy whose
                // main underlying's name differs from the label.
                safeThreshold.Value = 0;
                Dictionary<string, BarSerie> portfolioUnds = new Dictionary<string, BarSerie>();

                int minSeriesLength = int.MaxValue;

                foreach (KeyValuePair<string, StrategyContext> kvp in Strategies)
                {
                    if (kvp.Value == null)
                        continue;

                    Security main = kvp.Value.UserDefinedMainUnderlying;

                    if ((Underlying)main == null)
                        continue;

                    if (!string.Equals(((Underlying)main).Name, label, StringComparison.CurrentCulture))
                    {
                        safeThreshold.TestAndSet(value => true, value => value + kvp.Value.NotionalDelta);
                    }

                    // If any underlying is still downloading its history, the whole analysis is
                    // abandoned so it can be retried later. Underlyings with no data that are not
                    // downloading are simply skipped.
                    if (((Underlying)main).HistoricalData == null)
                    {
                        if (((Underlying)main).IsDownloadingData)
                            return;

                        continue;
                    }

                    BarSerie mainBarSerie;
                    if (!portfolioUnds.TryGetValue(((Underlying)main).Name, out mainBarSerie))
                        mainBarSerie = null;

                    int mainCount = 0;
                    if (mainBarSerie != null)
                        mainCount = mainBarSerie.Count;
                    // Only one series is kept per underlying name, and it is replaced only by a
                    // longer one. For example, if two strategies share an underlying with 200 and
                    // 250 bars, the 250-bar series is kept. Series shorter than
                    // MIN_CORRELATION_BARS are dropped.
                    if (((Underlying)main).HistoricalData.Count <= mainCount)
                        continue;
                    if (((Underlying)main).HistoricalData.Count < MIN_CORRELATION_BARS)
                        continue;

                    if (portfolioUnds.ContainsKey(((Underlying)main).Name))
                    {
                        portfolioUnds.Remove(((Underlying)main).Name);
                    }
                    portfolioUnds.Add(((Underlying)main).Name, new BarSerie(((Underlying)main).HistoricalData, truncateDayPart: true));
                }

                minSeriesLength = int.MaxValue;

                int allCount;
                // Finds the shortest of the collected series, so every series can be cut to a
                // common length.
                foreach (var und in portfolioUnds)
                {
                    if (und.Value == null)
                        continue;
                    allCount = und.Value.Count;
                    minSeriesLength = MathX.Min(minSeriesLength, allCount);
                }

                // The window is half of the shortest series, passed through ComputeRoundedValue,
                // with a floor of 10. For example, a shortest series of 300 bars gives a value
                // derived from 150, while one derived from 8 is raised to 10.
                minSeriesLength = (int)FXOptionEuropeanCallBarrierDownIn.ComputeRoundedValue(minSeriesLength * 0.5, 'į', 'Ć');
                if (minSeriesLength < 10)
                    minSeriesLength = 10;

                // The correlation runs in the background and is not awaited. CorrelationMatrix is
                // therefore still null when this method returns.
                Task.Run(() => ComputeCorrelation(portfolioUnds, minSeriesLength, label));
            }
            catch (Exception x)
            {
                OptionStrategyAPIcontroller.Error(x);
            }
            finally
            {
                // Decrementing undoes the claim made by TestAndSet(0, 1), so the state returns to
                // 0 even after an exception or an early return inside the try.
                downloadState.TestAndSet(value => true, value => value - 1);
            }
        }

		/// <summary>
		/// Stops real time of the strategies and aborts download threads of the underlyings.
		/// </summary>
        private void StopAllRealTime()
        {
            foreach (KeyValuePair<string, StrategyContext> pair in strategyContexts)
            {
                if (pair.Value == null)
                    continue;

                // Real time is stopped before the downloads are aborted, so no new quotes arrive
                // while the underlyings' threads are shutting down.
                pair.Value.StopRealTime();

                // cancel download of historical data and other quotes
                if (pair.Value.Underlyings != null)
                {
                    foreach (Security security in pair.Value.UnderlyingList)
                    {
                        if (security is Underlying)
                        {
                            // Disposed underlyings are skipped and are not asked to abort.
                            if (!((Underlying)security).IsDisposed)
                                ((Underlying)security).AbortDownloadThread();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts the interaction with external sources of quotes and greek maps.
        /// </summary>
        private void StartAllRealTime()
        {
            foreach (KeyValuePair<string, StrategyContext> pair in strategyContexts)
            {
                StrategyContext strategy = pair.Value;

                if (strategy != null)
                {
                    if (strategy.Underlyings != null)
                    {
                        foreach (Security security in strategy.UnderlyingList)
                        {
                            if (security is Underlying)
                            {
                                // The abort flags set by StopAllRealTime are cleared first, so
                                // underlyings can download again once real time starts.
                                if (!((Underlying)security).IsDisposed)
                                    ((Underlying)security).ClearAbortDownloadFlag();
                            }
                        }
                    }

                    // Suspended strategies get their download flags reset but stay stopped.
                    if (!strategy.Suspended)
                        strategy.StartRealTime();
                }
            }
        }

        /// <summary>
        /// Waits until the download state can be taken over.
        /// </summary>
        private void ScheduleDownload()
        {
            // Loops until the counter is at or below 0, then updates it with ClearStrategyLink.
            // Pending events are processed while it waits, so work that releases the counter can
            // still run on this thread.
            while (!downloadState.TestAndSet(value => value <= 0, ClearStrategyLink))
            {
                FXOptionFendetixBlackScholesPutCrypto.ProcessPendingEvents(284, 276);
            }
        }

        /// <summary>
        /// Returns the label used for the correlation of the Montecarlo results.
        /// </summary>
        private string ComputeCorrelationLabel()
        {
            // When correlation is not used for Monte Carlo results, the label is the empty string.
            // Otherwise it is the portfolio's tag, which RunCorrelationAnalysis compares with each
            // underlying's name.
            if (!UseCorrelationForMontecarloResults)
                return string.Empty;

            return portfolioTag;
        }
    }
}
