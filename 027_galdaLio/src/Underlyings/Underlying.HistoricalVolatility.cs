/*
 * Maintains volatility figures for an underlying and requests historical bars for it.
 * ReCalculateStdDev takes closing prices from HistoricalData, inverts them when prices are
 * inverted, computes a standard deviation over a clamped window and stores it in
 * PricingState.PreviousValue under syncLock. SetHistoricalVolatilityStandardDeviation writes that
 * field and HistoricalVolatility2 under the same lock. CalculateAverageVolatility prefers
 * HistoricalVolatility, then an average of option volatilities, then an annualized
 * StandardDeviation. DownloadHistoricalData either reuses an existing matching series or starts a
 * new DownloadContext on a background task.
 */
using System;
using System.Collections.Generic;
using DataFeed;
using beeTheoreticals;
using galdaLio.Strategies;
using galdaLio.Portfolio;
using PrinoTec.EasyScript;
using galdaLio.Hedging;
using galdaLio.Options;
using galdaLio.Options.FX;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using System.Linq;

namespace galdaLio.Underlyings
{
    public partial class Underlying : Security
    {
        public void ReCalculateStdDev()
        {
            var a = HistoricalData;
            // With fewer than three bars the stored value is left as it was.
            if (a == null || a.Count < 3)
                return;

            // The window defaults to 21 and is clamped to 2..100, so a StddevDays of 150 becomes
            // 100 and 0 becomes 2.
            int days = 21;
            if (m_strategy?.PayoffTemplate != null)
                days = m_strategy.PayoffTemplate.StddevDays;
            if (days < 2)
                days = 2;
            if (days > 100)
                days = 100;

            object _e;
            var d = a.GetCloseAsList(-1);

            // Only a list of more than three closes goes on; anything else leaves the stored value
            // unchanged.
            if (d is List<double> list && list.Count > 3)
            {
                // Each close becomes its reciprocal, so 1.25 becomes 0.8, before the deviation is
                // computed.
                if (m_invertedPrices)
                    d = list.Select(value => 1 / value).ToList();

                _e = PayoffChartTemplate.ComputeStandardDeviation(new TaSdkField(d), days, 1d, 1, 344, 'ă');

                if (_e is TaSdkField tasdk)
                {
                    if (tasdk.DataLength <= 0)
                        return;
                    double volatility = PortfolioSimulationParameters.GetSdkFieldValue(tasdk, 1012, 933);
                    // A zero or negative result keeps the previous value.
                    if (volatility > double.Epsilon)
                    {
                        var k = syncLock;
                        lock (k)
                        {
                            PricingState.PreviousValue = volatility;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the request id, or Guid.Empty on failure; every failure path first calls
        /// OnComplete with Guid.Empty and a null series.
        /// </summary>
        public Guid DownloadHistoricalData(PeriodicityPair timeframe, int NumBars, HistoryContextEvents.OnDataAvailableDelegate OnComplete, HistoryContextEvents.OnNewQuoteDelegate OnNewQuote)
        {
            var context = new DownloadContext
            {
                Owner = this,
                Periodicity = timeframe,
                DataAvailableHandler = OnComplete,
                NewQuoteHandler = OnNewQuote
            };

            if (timeframe == null)
            {
                OnComplete?.Invoke(Guid.Empty, null);
                return Guid.Empty;
            }

            if (NumBars < 1)
            {
                OnComplete?.Invoke(Guid.Empty, null);
                return Guid.Empty;
            }

            // Existing downloads are compared by periodicity and interval; entries without a
            // BarSerie are skipped.
            foreach (var kp in DownloadIds)
            {
                var port = kp.Key;
                if (port == null)
                    continue;

                if (OptionBAWCall.ResolvePeriodicity(port, 1023, 1012) != OptionBAWCall.ResolvePeriodicity(timeframe, 143, 132))
                    continue;

                if (SnapshotPropertyElement.GetInterval(port, 951, 1012) != SnapshotPropertyElement.GetInterval(timeframe, 1020, 959))
                    continue;

                var chart = ChainStrikeRangeSettings.FindBarSeries(kp.Value, 888, '\u033D');
                if (!(chart is BarSerie ci))
                    continue;
                // A matching series that already holds enough bars is handed to OnComplete at once
                // and its id is returned, with no new request.
                if (ci.Count >= NumBars)
                {
                    OnComplete?.Invoke(kp.Value, ci);
                    return kp.Value;
                }
                // A matching series with too few bars ends the search, and a fresh download is
                // requested instead of checking further entries.
                break; 
            }
            context.Chart = new ChartSelection()
            {
                SymbolSelection = HistoricalDataSymbol,
                Periodicity = OptionBAWCall.ResolvePeriodicity(timeframe, 790, 797),
                Interval = SnapshotPropertyElement.GetInterval(timeframe, 995, 928),
                BarsCount = NumBars
            };
            if (context.Chart == null)
            {
                OnComplete?.Invoke(Guid.Empty, null);
                return Guid.Empty;
            }
            // If no data feed accepts the chart selection, nothing is started.
            if (AvailableDataFeeds.GetByChartSelection(context.Chart) == null)
            {
                OnComplete?.Invoke(Guid.Empty, null);
                return Guid.Empty;
            }
            // The id is set before the task starts so the returned id matches the context;
            // OnComplete may then run later on a thread-pool thread.
            context.RequestId = Guid.NewGuid();
            Task.Run(() => context.Start());
            return context.RequestId;
        }

        public void SetHistoricalVolatilityStandardDeviation(double volatility, double stddev)
        {
            // Shares syncLock with ReCalculateStdDev so both writers of PricingState.PreviousValue
            // are serialized.
            lock (syncLock)
            {
                if (galdaLio.Options.FX.FXOptionEuropeanVanillaPut.ToInt64Value(volatility, 'ɵ', 525))
                    HistoricalVolatility2 = volatility;
                if (galdaLio.Options.FX.FXOptionEuropeanVanillaPut.ToInt64Value(stddev, 'ñ', 137))
                    PricingState.PreviousValue = stddev;
            }
        }

        /// <summary>
        /// Returns an annual volatility in percent; 20 acts as the unset default and triggers the
        /// fallbacks.
        /// </summary>
        internal double CalculateAverageVolatility()
        {
            double volatility = 20;
            double HV = HistoricalVolatility;
            // A historical volatility of exactly 20 is treated as the default, not as a real
            // value.
            if (HV > double.Epsilon && Loader.CorrelationTracker.AbsoluteValue(HV - 20.0, 'ˑ', 688) > double.Epsilon)
            {
                volatility = HV;
            }
            else if (OptionList != null)
            {
                double sum = 0;
                int num = 0;
                foreach (var _opt in OptionList)
                {
                    if (_opt is Option opt)
                    {
                        if (opt.IsDisposed)
                            continue;
                        double v = opt.Volatility;
                        if (!galdaLio.Options.FX.FXOptionEuropeanVanillaPut.ToInt64Value(v, 'ś', 291))
                            continue;
                        // Only volatilities strictly between 0.20 and 1000 count; options at 25
                        // and 35 average to 30.
                        if (!(v > 0.20 && v < 1000))
                            continue;
                        sum += v;
                        num++;
                    }
                }
                if (num > 0)
                    volatility = sum / num;
            }

            int days = 21;
            if (m_strategy?.PayoffTemplate != null)
                days = m_strategy.PayoffTemplate.StddevDays;
            if (days < 2)
                days = 2;
            if (days > 100)
                days = 100;

            // Annualizes the deviation relative to price: sd 2, 21 days and Last 100 give 2 × √12
            // / 100 × 100 ≈ 6.93.
            if (volatility < double.Epsilon || Loader.CorrelationTracker.AbsoluteValue(volatility - 20.0, 'W', 54) < double.Epsilon)
            {
                var sd = StandardDeviation;
                if (sd > double.Epsilon && galdaLio.Options.FX.FXOptionEuropeanVanillaPut.ToInt64Value(Last, 'ɠ', 536))
                    volatility = sd * Math.Sqrt(252.0 / days) / Last * 100.0;
            }

            return volatility;
        }

    }
}
