/*
 * Returns a portfolio's computed figures to a starting point, and pauses or restarts the live work
 * of its strategies. ResetMetrics clears the Greeks through ResetGreeks, zeroes most totals, and
 * seeds the value, profit and risk figures with UserDefinedRealized instead of zero.
 * StopStrategies and ResumeStrategies walk the same Strategies dictionary, skip null entries, and
 * act on each strategy's non-disposed Underlying objects. RunGuardedUpdate routes UpdatePortfolio
 * through ActiveCount with a count test. BuildLabel picks its text from the shared state according
 * to a Montecarlo setting.
 */
using System;
using System.Collections.Generic;
using calneVo;
using galdaLio.Strategies;
using galdaLio.Underlyings;
namespace galdaLio.Portfolio
{
    public partial class PortfolioData : IDisposable
    {
        /// <summary>
        /// Zeroes every first- and higher-order Greek, their percent forms and the time value, and
        /// empties the collected expiryDates.
        /// </summary>
        private void ResetGreeks()
        {
            Delta = 0.0;
            DeltaPercent = 0.0;
            Gamma = 0.0;
            GammaPercent = 0.0;
            Theta = 0.0;
            ThetaPercent = 0.0;
            Vega = 0.0;
            VegaPercent = 0.0;
            Rho = 0.0;
            RhoPercent = 0.0;
            Vanna = 0;
            Vomma = 0;
            Charm = 0;
            Veta = 0;
            ColorGreek = 0;
            Speed = 0;
            Ultima = 0;
            Zomma = 0;
            TimeValue = 0;
            expiryDates.Clear();
        }
        private void ResetMetrics()
        {
            // The Greeks are cleared first, so one call to ResetMetrics covers both groups of
            // figures.
            ResetGreeks();
            ProfitProbability = 0;
            Commitment = 0;
            ValueAtRisk = 0;
            UnRealized = 0;
            MarkToMarket = 0;
            ToCorrect = 0;
            dailyPnlLow = 0;
            state.PvToCorrect = 0;
            // Value-style totals start from UserDefinedRealized rather than zero. For example,
            // with UserDefinedRealized = 500, PortfolioValue, AtNow, ExpectedProfit, TotalAmount
            // and the max profit and risk figures all begin at 500, while Realized restarts at 0.
            PortfolioValue = UserDefinedRealized;
            AtNow = UserDefinedRealized;
            Realized = 0;
            // UserDefinedRealizedStrategies is cleared here, but UserDefinedRealized is only read,
            // so the baseline survives the reset.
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
            MontecarloMaxProfit = UserDefinedRealized;
            MontecarloMaxRisk = UserDefinedRealized;
            state.MaxProfit = UserDefinedRealized;
            state.MaxRisk = UserDefinedRealized;
            state.MontecarloExpectedProfit = UserDefinedRealized;
            state.MontecarloTotalAmount = UserDefinedRealized;
            ExpectedDividends = 0;
            RealizedDividends = 0;
            // Both dividend dates go back to DateTime.MinValue, the value this reset uses for a
            // cleared date.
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
            OptionsTotalAmount = 0;
            UnderlyingsTotalAmount = 0;
            MontecarloMaxRiskChange = 0;
            MontecarloMaxProfitChange = 0;
            CommitmentLong = 0;
            CommitmentShort = 0;
            ValueAtRiskLong = 0;
            ValueAtRiskShort = 0;
            AtNowPercent = 0;
            AtNowPercentOnMaxRisk = 0;
            DailyPL = 0;
        }
        private void StopStrategies()
        {
            foreach (KeyValuePair<string, StrategyContext> s in Strategies)
            {
                if (s.Value == null)
                    continue;
                // The real-time feed is stopped before any download thread is aborted. A strategy
                // whose Underlyings is null gets only this stop.
                s.Value.StopRealTime();
                if (s.Value.Underlyings == null)
                    continue;
                foreach (var u in s.Value.UnderlyingList)
                {
                    if (u is Underlying)
                    {
                        // Disposed underlyings are skipped, so AbortDownloadThread is called only
                        // on live Underlying instances.
                        if (!u.IsDisposed)
                        {
                            u.AbortDownloadThread();
                            continue;
                        }
                        else
                            continue;
                    }
                    else
                        continue;
                }
            }
        }
        private void ResumeStrategies()
        {
            foreach (KeyValuePair<string, StrategyContext> s in Strategies)
            {
                if (s.Value == null)
                    continue;
                if (s.Value.Underlyings != null)
                {
                    foreach (var u in s.Value.UnderlyingList)
                    {
                        if (u is Underlying)
                        {
                            // Clearing the abort flag is the counterpart of the abort in
                            // StopStrategies, and it happens before StartRealTime below.
                            if (!u.IsDisposed)
                                u.ClearAbortDownloadFlag();
                        }
                        else
                            continue;
                    }
                }
                // Suspended strategies still have their underlyings' flags cleared, but they do
                // not restart real time.
                if (!s.Value.Suspended)
                    s.Value.StartRealTime();
            }
        }
        private void RunGuardedUpdate()
        {
            // ActiveCount receives the test x <= 0 together with UpdatePortfolio, which ties the
            // update to a count of zero or less.
            ActiveCount.TestAndSet(x => x <= 0, UpdatePortfolio);
        }
        private string BuildLabel()
        {
            // When Montecarlo results use correlation, the label is the last error recorded in
            // state. Otherwise it is the empty string.
            if (UseCorrelationForMontecarloResults)
                return state.LastError;
            else
                return string.Empty;
        }
    }
}
