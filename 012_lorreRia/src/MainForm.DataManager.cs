/*
 * Turns real-time ticks into quote fields, volume counters and UI refresh flags for one row, and
 * derives range-bar statistics from the row's bar closes. A tick goes through OnNewQuoteHandler in
 * a fixed order: it is filtered by context, download state, symbol and an optional session check,
 * then copied into prices and sizes, added to the volume totals and split into bid-side or
 * ask-side volume, and finally the grid is redrawn on the form's thread. SetRangePercent
 * normalises the threshold and reruns CalculateRangeBars, which fills the range-bar list and
 * counters before CalculateRangeBarsSequences runs. CalculateInitialDailyVolume rebuilds the daily
 * total from today's bars when no daily total is known.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using beeUI;
using lorreRia.Resources;
using DataFeed;
using zalneBex;



namespace lorreRia
{
    public partial class RowTag
    {

        private void OnNewQuoteHandler(Guid id, DataFeed.Tick tick, int affectedBars)
        {
            if (tick == null) return;
            // Ticks from another history context, or any tick arriving while historical data is
            // downloading, are dropped before any state changes.
            if (id != m_historyContextID) return;
            if (m_downloadingHistoricalData.Value) return;

            if (tick.SymbolSelection == null) return;
            if (ChartSelection == null) return;
            if (ChartSelection.SymbolSelection == null) return;
            if (tick.SymbolSelection.CompareForRealtime(ChartSelection.SymbolSelection) != 0) return;

            if (tick.Time != DateTime.MinValue)
            {
                bool filter = false;
                if (m_onGetInSessionFilter != null)
                    filter = m_onGetInSessionFilter(this);

                // The session check runs only when the tick has a time and the callback asks for
                // filtering; a missing callback means no filtering.
                if (filter && !ChartSelection.SymbolSelection.IsInSession(tick.Time))
                    return;
            }


            // A zero field means the tick did not carry that value, so the previous value is kept;
            // NaN also fails this test because Math.Abs(NaN) compares false.
            if (Math.Abs(tick.Price) > double.Epsilon)
                Last = tick.Price;
            if (Math.Abs(tick.BidPrice) > double.Epsilon)
                Bid = tick.BidPrice;
            if (Math.Abs(tick.AskPrice) > double.Epsilon)
                Ask = tick.AskPrice;


            double totalDayVolume;
            if (Math.Abs(tick.TradeVolume) > double.Epsilon)
            {
                TradeVolume.Value = tick.TradeVolume;
                totalDayVolume = m_dailyVolume.Value;
                // Each trade adds its size to the running daily total; a later nonzero
                // tick.DailyVolume overwrites that total with the feed's own figure.
                m_dailyVolume.Value = totalDayVolume + tick.TradeVolume;

                UpdateUI.Value = true;
                UpdateUITradeVolume.Value = true;
            }
            if (Math.Abs(tick.BidSize) > double.Epsilon)
            {
                BidSize.Value = tick.BidSize;

                UpdateUI.Value = true;
                UpdateUIBidSize.Value = true;
            }
            if (Math.Abs(tick.AskSize) > double.Epsilon)
            {
                AskSize.Value = tick.AskSize;

                UpdateUI.Value = true;
                UpdateUIAskSize.Value = true;
            }
            if (tick.Time != DateTime.MinValue)
            {
                LastTickTime.Value = tick.Time;
                UpdateUI.Value = true;
                UpdateUILastTickTime.Value = true;
            }




            // Only when both the tick and the row lack a daily volume (both NaN) is the total
            // rebuilt from today's bars.
            if (double.IsNaN(tick.DailyVolume))
                if (double.IsNaN(m_dailyVolume.Value))
                    CalculateInitialDailyVolume();

            if (Math.Abs(tick.DailyVolume) > double.Epsilon)
                m_dailyVolume.Value = tick.DailyVolume;



            if(Math.Abs(tick.ImpliedVolatility) > double.Epsilon)
                m_brokerImpliedVolatility.Value = tick.ImpliedVolatility;



            if (Math.Abs(tick.Price) > double.Epsilon && Math.Abs(tick.TradeVolume) > double.Epsilon
                && Math.Abs(Bid) > double.Epsilon && Math.Abs(Ask) > double.Epsilon)
            {
                // Trades are sorted by side against the mid-price: with Bid 10 and Ask 10.2 the
                // mid is 10.1, so a trade at 10.05 adds to bid volume and one at 10.15 adds to ask
                // volume, while a trade exactly at the mid is counted on neither side.
                double midPrice = (Bid + Ask) / 2d;
                if (Math.Abs(midPrice - tick.Price) > double.Epsilon)
                {
                    if (tick.Price < midPrice)
                        m_bidVolume += tick.TradeVolume;
                    else
                        m_askVolume += tick.TradeVolume;
                }
            }


            Form formInstance = Globals.MainFormInstance;
            if (formInstance != null && !formInstance.Disposing && !formInstance.IsDisposed)
                if (m_Bars != null)
                    try
                    {
                        // Invoke runs the refresh on the form's thread and blocks this handler
                        // until it finishes; the outer catch logs failures of Invoke itself, such
                        // as the form closing between the check above and the call.
                        formInstance.Invoke(new MethodInvoker(() =>
                        {
                            try
                            {
                                gridRow?.DataGridView?.Refresh();
                            }
                            catch (Exception ex)
                            {
                                Logger.Main.Error(ex);
                            }
                        }));
                    }
                    catch (Exception ex)
                    {
                        Logger.Main.Error(ex);
                    }
        }






        private void CalculateRangeBars()
        {
            // With fewer than three bars the method returns before clearing, so earlier range-bar
            // results stay as they were.
            if (m_Bars == null || m_Bars.Count < 3)
                return;

            m_rangeBars.Clear();
            m_rangeBarsLastValue = double.NaN;
            m_rangeBarsTotalNumGreens = 0;
            m_rangeBarsTotalNumReds = 0;
            m_rangeBarsMaxConsecutiveGreens = 0;
            m_rangeBarsMaxConsecutiveReds = 0;
            m_rangeBarsTotalNumSwings = 0;
            m_rangeBarsPattern = RangeBarsPattern.None;

            double[] closes = m_Bars.GetCloseAsArray(0);
            if (closes == null || closes.Length < 3)
                return;

            m_rangeBarsHighest = closes.Max();
            m_rangeBarsLowest = closes.Min();
            // The first close is the starting anchor; each later close is measured as a percent
            // move from the current anchor.
            m_rangeBarsLastValue = closes[0];

            bool containsHighest = false;
            bool containsLowest = false;
            for (int i = 1; i < closes.Length; i++)
            {
                double closeValue = closes[i];
                double rangePercent = (closeValue * 100d / m_rangeBarsLastValue) - 100d;

                if (Math.Abs(closeValue - m_rangeBarsHighest) < double.Epsilon)
                    containsHighest = true;

                if (Math.Abs(closeValue - m_rangeBarsLowest) < double.Epsilon)
                    containsLowest = true;

                // A move of at least the threshold emits whole bars: with a threshold of 1, an
                // anchor of 100 and a close of 102.5, rangePercent is 2.5, so two up bars are
                // added and 102.5 becomes the new anchor.
                if (Math.Abs(rangePercent) >= m_rangePercent)
                {
                    int numHitsSlope = (int)Math.Floor(Math.Abs(rangePercent) / m_rangePercent);
                    numHitsSlope = (numHitsSlope > 1) ? numHitsSlope : 1;

                    bool barIsUp = (rangePercent > double.Epsilon);

                    RangeBarStatus barStatus = new RangeBarStatus();
                    barStatus.IsUp = barIsUp;
                    barStatus.ContainsHighest = false;
                    barStatus.ContainsLowest = false;


                    for (int j = 0; j < numHitsSlope; j++)
                    {
                        // Only the last bar of a group is marked as holding the highest or lowest
                        // close seen since the previous anchor, and highest wins when both were
                        // seen.
                        if (j == numHitsSlope - 1)
                        {
                            if (containsHighest)
                                m_rangeBars.Add(new RangeBarStatus { IsUp = barIsUp, ContainsHighest = true, ContainsLowest = false });
                            else if (containsLowest)
                                m_rangeBars.Add(new RangeBarStatus { IsUp = barIsUp, ContainsLowest = true, ContainsHighest = false });
                            else
                                m_rangeBars.Add(barStatus);
                        }
                        else
                            m_rangeBars.Add(barStatus);
                    }


                    // Greens and reds count groups, not individual bars, so a two-bar jump adds
                    // one.
                    if (barIsUp)
                        m_rangeBarsTotalNumGreens++;
                    else
                        m_rangeBarsTotalNumReds++;


                    // The newest bar is compared with the last bar of the previous group, and a
                    // change of direction there counts as one swing.
                    if (m_rangeBars.Count > numHitsSlope)
                        if (m_rangeBars[m_rangeBars.Count - 1].IsUp != m_rangeBars[m_rangeBars.Count - 1 - numHitsSlope].IsUp)
                            m_rangeBarsTotalNumSwings++;


                    m_rangeBarsLastValue = closeValue;
                    // The highest and lowest flags restart at each new anchor, so they cover only
                    // the closes between two emitted groups.
                    containsHighest = containsLowest = false;
                }
            }

            CalculateRangeBarsSequences();
        }


        private void SetRangePercent(double value)
        {
            // NaN, infinite, zero and negative values all become 1, so the threshold used for
            // dividing in CalculateRangeBars stays positive.
            if (double.IsNaN(value) || double.IsInfinity(value))
                value = 1;

            if (value < double.Epsilon)
                value = 1;

            // An unchanged value skips the recalculation.
            if (Math.Abs(value - m_rangePercent) < double.Epsilon)
                return;

            m_rangePercent = value;

            CalculateRangeBars();
        }


        private void CalculateInitialDailyVolume()
        {
            double totalVolume = 0;

            try
            {
                if (m_Bars != null && m_Bars.Count >= 1)
                {
                    IList<BarInterface> bars = m_Bars.GetList();

                    if (bars != null)
                    {
                        DateTime todayUtc = DataFeed.DataManager.UTCDateTimeFromEastEurope.Date;

                        foreach (BarInterface bar in bars)
                        {
                            if (bar == null)
                                continue;

                            // Only bars whose calendar date equals today's date from DataManager
                            // are summed; null bars are skipped.
                            if(bar.Date.Date == todayUtc)
                                totalVolume += bar.Volume;
                        }
                    }
                }
            }
            finally
            {
                // The finally block stores whatever was summed even if reading the bars throws,
                // and the exception still propagates to the caller.
                m_dailyVolume.Value = totalVolume;
            }
        }
    }
}
