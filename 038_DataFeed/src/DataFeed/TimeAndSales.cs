/*
 * Keeps a time-and-sales record for one symbol by classifying each trade as a buy or a sell from
 * its price against the bid and ask. Public AddTrade validates a tick and fills missing quote
 * values from the snapshot. The static GetTradeDirection then picks the side, and the private
 * AddTrade adds the volume to the matching side's total. It also stores the trade in a
 * newest-first history capped at HISTORY_LENGTH and raises the static OnTradeAdded event. The
 * classified side of the latest trade is kept and used as the fallback when a later trade can't be
 * classified.
 */
using System.Collections.Generic;
using System;
using System.Runtime.CompilerServices;
using calneVo;

namespace DataFeed
{
    public class TimeAndSales
    {
        #region Public Parameters
        public SymbolSelection Symbol
        {
            get { return m_symbol; }
        }

        public double BidVolume
        {
            get { return m_bidVolume; }
        }

        public double AskVolume
        {
            get { return m_askVolume; }
        }

        public TimeAndSalesDirection LastTradeDirection
        {
            get { return m_prevTickVolumeDirection; }
        }

        public int Count
        {
            get { return m_history.Count; }
        }

        /// <summary>
        /// Index 0 is the newest trade; an out-of-range index gives null rather than an exception.
        /// </summary>
        public TimeAndSalesItem this[int index]
        {
            get
            {
                if ((index < 0) || (index >= m_history.Count))
                    return null;

                return m_history[index];
            }
        }
        #endregion

        #region Public Events
        /// <summary>
        /// Static, so one handler receives trades from every instance; the sender argument tells
        /// which TimeAndSales added the item.
        /// </summary>
        public static event EventHandler<TimeAndSalesItem> OnTradeAdded;
        #endregion

        #region Constructor
        /// <summary>
        /// A null symbol leaves m_symbol null, and AddTrade then ignores every trade for this
        /// instance.
        /// </summary>
        public TimeAndSales(SymbolSelection symbol)
        {
            if (symbol == null)
                return;

            m_symbol = symbol.CreateCopy();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Trades with non-finite price or volume, or a volume below double.Epsilon, are dropped.
        /// </summary>
        public void AddTrade(Tick t, Tick snapshot)
        {
            if (t == null)
                return;

            if (Symbol == null)
            {
                return;
            }

            if (double.IsInfinity(t.Price) || double.IsNaN(t.Price))
                return;

            if (double.IsInfinity(t.TradeVolume) || double.IsNaN(t.TradeVolume))
                return;

            if (t.TradeVolume < double.Epsilon)
                return;

            // A non-finite bid or ask on the tick is replaced from the snapshot. If no finite
            // value is found, the trade is dropped entirely rather than recorded as UNDEFINED.
            double bidPrice = t.BidPrice;
            double askPrice = t.AskPrice;

            if (double.IsInfinity(bidPrice) || double.IsNaN(bidPrice))
                bidPrice = snapshot != null ? snapshot.BidPrice : double.NaN;

            if (double.IsInfinity(askPrice) || double.IsNaN(askPrice))
                askPrice = snapshot != null ? snapshot.AskPrice : double.NaN;

            if (double.IsInfinity(bidPrice) || double.IsNaN(bidPrice))
                return;

            if (double.IsInfinity(askPrice) || double.IsNaN(askPrice))
                return;

            TimeAndSalesDirection tradeDirection = this.GetTradeDirection(t, snapshot);
            this.AddTrade(t.Price, t.TradeVolume, t.Time, tradeDirection);
        }

        /// <summary>
        /// AsReadOnly wraps the live list, so later trades and trimming show through the returned
        /// view.
        /// </summary>
        public IList<TimeAndSalesItem> GetHistory()
        {
            return m_history.AsReadOnly();
        }

        /// <summary>
        /// Only the history is cleared; the bid and ask volume totals and the last direction
        /// remain.
        /// </summary>
        public void ClearHistory()
        {
            m_history.Clear();
        }

        /// <summary>
        /// Resetting the last direction to UNDEFINED also resets the fallback that
        /// GetTradeDirection returns when it can't decide.
        /// </summary>
        public void ClearBidAskVolume()
        {
            m_bidVolume = m_askVolume = 0d;
            m_prevTickVolumeDirection = TimeAndSalesDirection.UNDEFINED;
        }

        /// <summary>
        /// Returns the newest trade, since new items are inserted at index 0.
        /// </summary>
        public TimeAndSalesItem GetLastHistoryItem()
        {
            if (m_history.Count >= 1)
            {
                return m_history[0];
            }

            return null;
        }

        /// <summary>
        /// Tries tests in order: price at or beyond the current bid or ask, then at or beyond the
        /// previous bid or ask, then nearness to the current quote, then nearness to the previous
        /// quote, then which side's size shrank by about the traded volume. If none decides,
        /// previousDirection is returned.
        /// </summary>
        public static TimeAndSalesDirection GetTradeDirection(Tick t, Tick snapshot, TimeAndSalesDirection previousDirection)
        {
            if (t == null)
                return TimeAndSalesDirection.UNDEFINED;

            if (double.IsInfinity(t.Price) || double.IsNaN(t.Price))
                return TimeAndSalesDirection.UNDEFINED;

            double bidPrice = t.BidPrice;
            double askPrice = t.AskPrice;

            if (double.IsInfinity(bidPrice) || double.IsNaN(bidPrice))
                bidPrice = snapshot != null ? snapshot.BidPrice : double.NaN;

            if (double.IsInfinity(askPrice) || double.IsNaN(askPrice))
                askPrice = snapshot != null ? snapshot.AskPrice : double.NaN;

            if (double.IsInfinity(bidPrice) || double.IsNaN(bidPrice))
                return TimeAndSalesDirection.UNDEFINED;

            if (double.IsInfinity(askPrice) || double.IsNaN(askPrice))
                return TimeAndSalesDirection.UNDEFINED;

            double prevBidPrice = t.PreviousBidPrice;
            double prevAskPrice = t.PreviousAskPrice;

            if (double.IsInfinity(prevBidPrice) || double.IsNaN(prevBidPrice))
                prevBidPrice = snapshot != null ? snapshot.PreviousBidPrice : double.NaN;

            if (double.IsInfinity(prevAskPrice) || double.IsNaN(prevAskPrice))
                prevAskPrice = snapshot != null ? snapshot.PreviousAskPrice : double.NaN;

            // Price at or below the bid is a SELL even if it is also at or above the ask, because
            // this test runs first.
            if (t.Price <= bidPrice)
                return TimeAndSalesDirection.SELL;

            if (t.Price >= askPrice)
                return TimeAndSalesDirection.BUY;

            bool prevBidValid = !double.IsInfinity(prevBidPrice) && !double.IsNaN(prevBidPrice);
            bool prevAskValid = !double.IsInfinity(prevAskPrice) && !double.IsNaN(prevAskPrice);

            if (prevBidValid && t.Price <= prevBidPrice)
                return TimeAndSalesDirection.SELL;

            if (prevAskValid && t.Price >= prevAskPrice)
                return TimeAndSalesDirection.BUY;

            // Converting to decimal lets a price exactly midway, such as 10.05 between 10.00 and
            // 10.10, compare as a tie where double subtraction could differ in the last bit. A tie
            // falls through to the previous-quote test.
            decimal bidDifference = Math.Abs((decimal)t.Price - (decimal)bidPrice);
            decimal askDifference = Math.Abs((decimal)askPrice - (decimal)t.Price);
            if (bidDifference != askDifference)
            {
                return (bidDifference < askDifference) ? TimeAndSalesDirection.SELL : TimeAndSalesDirection.BUY;
            }

            if (prevBidValid && prevAskValid)
            {
                double prevBidDifference = Math.Abs(t.Price - prevBidPrice);
                double prevAskDifference = Math.Abs(prevAskPrice - t.Price);
                if (Math.Abs(prevBidDifference - prevAskDifference) > double.Epsilon)
                {
                    return (prevBidDifference < prevAskDifference) ? TimeAndSalesDirection.SELL : TimeAndSalesDirection.BUY;
                }
            }

            double bidSize = t.BidSize;
            double askSize = t.AskSize;

            if (double.IsInfinity(bidSize) || double.IsNaN(bidSize))
                bidSize = snapshot != null ? snapshot.BidSize : double.NaN;

            if (double.IsInfinity(askSize) || double.IsNaN(askSize))
                askSize = snapshot != null ? snapshot.AskSize : double.NaN;

            double prevBidSize = t.PreviousBidSize;
            double prevAskSize = t.PreviousAskSize;

            if (double.IsInfinity(prevBidSize) || double.IsNaN(prevBidSize))
                prevBidSize = snapshot != null ? snapshot.PreviousBidSize : double.NaN;

            if (double.IsInfinity(prevAskSize) || double.IsNaN(prevAskSize))
                prevAskSize = snapshot != null ? snapshot.PreviousAskSize : double.NaN;

            // A size change is how much that side shrank. For example, a bid going from 1000 to
            // 700 gives 300, and an unchanged ask gives 0.
            double bidSizeChange = double.NaN;
            if (!double.IsInfinity(bidSize) && !double.IsNaN(bidSize) &&
                !double.IsInfinity(prevBidSize) && !double.IsNaN(prevBidSize))
            {
                bidSizeChange = prevBidSize - bidSize;
            }

            double askSizeChange = double.NaN;
            if (!double.IsInfinity(askSize) && !double.IsNaN(askSize) &&
                !double.IsInfinity(prevAskSize) && !double.IsNaN(prevAskSize))
            {
                askSizeChange = prevAskSize - askSize;
            }

            // Without both size changes there is no size evidence, so the earlier direction is
            // kept.
            if (double.IsNaN(bidSizeChange) || double.IsNaN(askSizeChange))
                return previousDirection;

            // The side whose shrinkage is closest to the trade volume was hit. With volume 300 and
            // the changes above, the bid difference is 0 and the ask difference is 300, so the
            // result is SELL.
            double bidVolumeDifference = Math.Abs(t.TradeVolume - bidSizeChange);
            double askVolumeDifference = Math.Abs(t.TradeVolume - askSizeChange);
            if (Math.Abs(bidVolumeDifference - askVolumeDifference) > double.Epsilon)
            {
                return (bidVolumeDifference < askVolumeDifference) ? TimeAndSalesDirection.SELL : TimeAndSalesDirection.BUY;
            }

            return previousDirection;
        }
        #endregion

        #region Private Methods
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private TimeAndSalesDirection GetTradeDirection(Tick t, Tick snapshot)
        {
            // Uses the stored direction of the last added trade as the fallback.
            return GetTradeDirection(t, snapshot, LastTradeDirection);
        }

        private void AddTrade(double price, double volume, DateTime tickTime, TimeAndSalesDirection direction)
        {
            if (double.IsInfinity(volume) || double.IsNaN(volume))
                return;

            if (volume < double.Epsilon)
                return;

            // A missing or sentinel timestamp is replaced with the local clock time.
            if (tickTime == DateTime.MinValue || tickTime == DateTime.MaxValue)
                tickTime = DateTime.Now;

            // The direction is stored even when it is UNDEFINED, so an unclassified trade makes
            // UNDEFINED the next fallback.
            m_prevTickVolumeDirection = direction;

            // UNDEFINED adds to neither total; BUY counts toward the ask volume and SELL toward
            // the bid volume.
            switch (direction)
            {
                case TimeAndSalesDirection.BUY:
                    m_askVolume += volume;
                    break;

                case TimeAndSalesDirection.SELL:
                    m_bidVolume += volume;
                    break;
            }

            // The history item's Direction is a price tick against the previous trade, not the
            // classified side. An equal price, or the first trade, stays UNDEFINED.
            TimeAndSalesItem historyItem = new TimeAndSalesItem() { Price = price, Volume = volume, Direction = TimeAndSalesDirection.UNDEFINED, Time = tickTime };

            if (m_history.Count > 0)
            {
                TimeAndSalesItem lastTrade = m_history[0];
                // A null previous item counts as price 0, so any positive price is then marked
                // BUY.
                double lastPrice = lastTrade != null ? lastTrade.Price : 0d;

                if (price > lastPrice)
                    historyItem.Direction = TimeAndSalesDirection.BUY;
                else if (price < lastPrice)
                    historyItem.Direction = TimeAndSalesDirection.SELL;
            }

            m_history.Insert(0, historyItem);

            // Drops the oldest trades from the end until at most HISTORY_LENGTH remain.
            while (m_history.Count > HISTORY_LENGTH)
                m_history.RemoveAt(m_history.Count - 1);

            // Raised after the history update, so handlers see the new item at index 0.
            OnTradeAdded?.Invoke(this, historyItem);
        }
        #endregion

        #region Fields
        private const int HISTORY_LENGTH = 100;

        private readonly SymbolSelection m_symbol;
        private readonly List<TimeAndSalesItem> m_history = new List<TimeAndSalesItem>();

        /// <summary>
        /// Total volume of trades classified SELL; accumulates until ClearBidAskVolume.
        /// </summary>
        private double m_bidVolume;
        /// <summary>
        /// Total volume of trades classified BUY; accumulates until ClearBidAskVolume.
        /// </summary>
        private double m_askVolume;
        private TimeAndSalesDirection m_prevTickVolumeDirection;
        #endregion
    }
}
