/*
 * Builds three derived bar series by fetching finer-grained history and folding it into coarser
 * bars, each handed to FinalizeHistoricalData. Weekly bars come from daily bars grouped by
 * calendar week, and tick-count bars come from fixed-size groups of consecutive ticks. Contract
 * bars come from up to five timeframes merged into one series and cut into bars of a fixed volume.
 * The fold loops reuse the first fetched bar of each group as the accumulator, so fetched Bar
 * objects are changed in place. The class also supplies the login control and a connection check
 * that needs both the trading and data-feed sockets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using DataFeed;

namespace Evdalor
{
    public partial class Evdalor : IDataFeed
    {
        private List<Bar> GetWeeklyHistoricalData(ChartSelection selection, out string Error, Guid HistoryContextID)
        {
            Error = string.Empty;

            if (selection == null)
            {
                Error = Resources.Evdalor.EvdalorBadParameters;
                return null;
            }

            // Asks for seven daily bars per requested week so enough days exist to fill the weeks,
            // for example 10 weeks gives 70 daily bars.
            ChartSelection DailyRequest = new ChartSelection
            {
                SymbolSelection = selection.SymbolSelection,
                Periodicity = Periodicity.Daily,
                Interval = 1,
                BarsCount = selection.BarsCount * 7
            };

            List<Bar> Data = GetHistory(DailyRequest, out Error, HistoryContextID);

            if (Data == null)
            {
                return null;
            }

            // Daily dates are adjusted before grouping because the week number is computed from
            // each bar's Date.
            AdjustHistoryDateTime(Data, Periodicity.Daily, 1);

            GregorianCalendar instance = new GregorianCalendar();

            List<Bar> AggregatedHistory = new List<Bar>();

            Bar lastBar = null;

            foreach (Bar bar in Data)
            {
                if (lastBar == null)
                {
                    lastBar = bar;
                    continue;
                }

                // Weeks start on Monday under the FirstFullWeek rule. A daily bar in the same week
                // number as the accumulator extends it: open stays from the first day, high and
                // low widen, close and date follow the latest day, and volume adds up. A new week
                // number closes the accumulator and starts a new one.
                var barWeek = instance.GetWeekOfYear(lastBar.Date, CalendarWeekRule.FirstFullWeek, DayOfWeek.Monday);
                var actualWeek = instance.GetWeekOfYear(bar.Date, CalendarWeekRule.FirstFullWeek, DayOfWeek.Monday);

                if (barWeek != actualWeek)
                {
                    AggregatedHistory.Add(lastBar);
                    lastBar = bar;
                }
                else
                {
                    lastBar.Date = bar.Date;
                    lastBar.High = Math.Max(lastBar.High, bar.High);
                    lastBar.Low = Math.Min(lastBar.Low, bar.Low);
                    lastBar.Close = bar.Close;
                    lastBar.Volume += bar.Volume;
                }
            }

            if (lastBar != null)
            {
                // Only the final, possibly still-open week is moved forward to Sunday and then to
                // one second before the next day. For example, a Wednesday 00:00 date steps to
                // Sunday 00:00 and then becomes Sunday 23:59:59. Earlier weeks keep the date of
                // their last daily bar.
                while (lastBar.Date.DayOfWeek != DayOfWeek.Sunday)
                {
                    lastBar.Date = lastBar.Date.AddDays(1);
                }

                // Last date

                lastBar.Date = lastBar.Date.AddDays(1).AddSeconds(-1);

                AggregatedHistory.Add(lastBar);
            }

            return FinalizeHistoricalData(AggregatedHistory, selection); 
        }

        private List<Bar> GetTBTHistoricalData(ChartSelection selection, out string Error, Guid HistoryContextID)
        {
            Error = string.Empty;

            if (selection == null)
            {
                Error = Resources.Evdalor.EvdalorBadParameters;
                return null;
            }

            // Requests Interval ticks per output bar, so 50 bars of 3 ticks fetch 150 ticks.
            ChartSelection TBTrequest = new ChartSelection
            {
                SymbolSelection = selection.SymbolSelection,
                Periodicity = Periodicity.Ticks,
                Interval = 1,
                BarsCount = selection.BarsCount * selection.Interval
            };

            
            List<Bar> data = HistoricalDataDownloadTask(TBTrequest, out Error);

            if (data == null)
            {
                return null;
            }

            // With an interval of one, each tick is already a bar, so no grouping is needed.
            if (selection.Interval == 1)
            {
                return FinalizeHistoricalData(data, selection);
            }

            // Create bars by aggregating

            List<Bar> AggregatedHistory = new List<Bar>();

            Bar lastBar = null;
            int actualCountOfBars = 0;

            foreach (Bar bar in data)
            {
                if (lastBar == null)
                {
                    lastBar = bar;
                    actualCountOfBars = 1;
                    continue;
                }

                lastBar.Date = bar.Date;
                lastBar.High = Math.Max(lastBar.High, bar.High);
                lastBar.Low = Math.Min(lastBar.Low, bar.Low);
                lastBar.Close = bar.Close;
                lastBar.Volume += bar.Volume;

                actualCountOfBars++;

                // A bar closes after exactly Interval ticks, and the next tick starts a fresh
                // accumulator. With Interval 3, ticks 1 to 3 form one bar, and ticks 4 to 6 form
                // the next.
                if (actualCountOfBars == selection.Interval)
                {
                    AggregatedHistory.Add(lastBar);
                    lastBar = null;
                    actualCountOfBars = 0;
                }
            }

            // A trailing group with fewer than Interval ticks is still returned as a partial bar.
            if (lastBar != null)
            {
                AggregatedHistory.Add(lastBar);
            }

            return FinalizeHistoricalData(AggregatedHistory, selection);
        }

        private List<Bar> GetContractsHistoricalData(ChartSelection Selection, out string Error, Guid HistoryContextID)
        {
            Error = string.Empty;

            if (Selection == null)
            {
                Error = Resources.Evdalor.EvdalorBadParameters;
                return null;
            }

            List<Bar>[] history = new List<Bar>[5];

            // No motivo for more data that this

            long MaxVolume = Selection.Interval * Selection.BarsCount * 5;

            // Fetching stops as soon as the summed volume of everything fetched so far exceeds
            // five times the volume that the requested bars need. Each later timeframe is
            // therefore fetched only while the finer ones hold too little volume.
            double TotalVolume = 0;

            for (int Counter = 0; Counter < 5; Counter++)
            {
                ChartSelection RequestTimeFrame = new ChartSelection
                {
                    SymbolSelection = Selection.SymbolSelection,
                    BarsCount = 100000
                };

                // The order goes from finest to coarsest: ticks, 1, 5 and 30 minutes, then daily.
                // Any counter values not reached leave their history slot null.
                switch (Counter)
                {
                    case 0:
                        RequestTimeFrame.Periodicity = Periodicity.Ticks;
                        RequestTimeFrame.Interval = 1;
                        break;

                    case 1:
                        RequestTimeFrame.Periodicity = Periodicity.Minutely;
                        RequestTimeFrame.Interval = 1;
                        break;

                    case 2:
                        RequestTimeFrame.Periodicity = Periodicity.Minutely;
                        RequestTimeFrame.Interval = 5;
                        break;

                    case 3:
                        RequestTimeFrame.Periodicity = Periodicity.Minutely;
                        RequestTimeFrame.Interval = 30;
                        break;

                    case 4:
                        RequestTimeFrame.Periodicity = Periodicity.Daily;
                        RequestTimeFrame.Interval = 1;
                        break;

                    default:
                        break;
                }

                history[Counter] = GetHistory(RequestTimeFrame, out string Err, HistoryContextID);

                // A later non-empty error overwrites an earlier one. Error keeps the last failure
                // even if other timeframes returned data.
                if (!string.IsNullOrEmpty(Err))
                {
                    Error = Err;
                }

                if (history[Counter] != null)
                {
                    TotalVolume += history[Counter].Select(bar => (double)bar.Volume).Sum();
                }

                if (TotalVolume > MaxVolume)
                {
                    break;
                }
            }

            List<Bar> Data = BarSerieInterface.MergeMultiTimeFrame(history);

            if (Data == null || Data.Count < 1)
            {
                Error = Resources.Evdalor.StrategyOnlyWebFeedMsg;
                return null;
            }

            List<Bar> A = new List<Bar>();

            // The MinValue date marks the accumulator as empty. Only then are the date-change
            // checks and the final add skipped.
            Bar ActualBar = new Bar(DateTime.MinValue, 0, double.NegativeInfinity, double.PositiveInfinity, 0, 0);

            foreach (Bar BarTF in Data)
            {
                if (ActualBar.Date != DateTime.MinValue)
                {
                    if (Selection.Periodicity == Periodicity.ContractsDays)
                    {
                        // For ContractsDays, a change of calendar date also closes the current bar
                        // whatever its volume. The new bar is built from the incoming source bar
                        // with its volume reset to zero before that bar's volume is added below.
                        if (ActualBar.Date.Date != BarTF.Date.Date)
                        {
                            A.Add(ActualBar);
                            ActualBar = new Bar(BarTF);
                            ActualBar.Volume = 0;
                        }
                    }
                }

                ActualBar.Date = BarTF.Date;
                ActualBar.Close = BarTF.Close;
                // High is taken from the close when it is below epsilon, which covers the
                // negative-infinity seed. High and low track only close prices, not the source
                // bars' highs and lows.
                if (ActualBar.High < double.Epsilon) ActualBar.High = BarTF.Close;
                ActualBar.High = Math.Max(ActualBar.High, BarTF.Close);
                ActualBar.Low = Math.Min(ActualBar.Low, BarTF.Close);

                ActualBar.Volume += BarTF.Volume;

                // Once volume passes Interval, the bar is capped at exactly Interval and the
                // excess starts the next bar at the same close. For example, Interval 100 with
                // source volumes 60 then 70 gives a 100-volume bar and a new bar holding 30. The
                // excess is carried whole even if it is larger than Interval.
                if (ActualBar.Volume > Selection.Interval)
                {
                    double diff = ActualBar.Volume - Selection.Interval;
                    ActualBar.Volume = Selection.Interval;
                    A.Add(ActualBar);
                    ActualBar = new Bar(BarTF.Date, BarTF.Close, BarTF.Close, BarTF.Close, BarTF.Close, diff, 1);
                }
            }

            // The unfinished last bar is kept unless no source bar was ever folded in.
            if (ActualBar.Date != DateTime.MinValue)
            {
                A.Add(ActualBar);
            }

            return FinalizeHistoricalData(A, Selection);
        }

        public LoginControl GetLoginControl() => new Controls.CtlLogin();

        public bool IsConnected()
        {
            // A null socket yields a null result, which counts as disconnected.
            bool? tradingMode = m_tradingSocket?.IsConnected();
            bool? datafeedMode = m_datafeedSocket?.IsConnected();

            if (tradingMode == null)
            {
                return false;
            }

            if (datafeedMode == null)
            {
                return false;
            }

            // Reports connected only when both sockets exist and both report connected.
            if (tradingMode.Value)
            {
                return datafeedMode.Value;
            }

            return false;
        }
    }
}
