/*
 * Holds one market quote for a selection: last trade price, volumes, open interest, implied
 * volatility, and the current and previous bid/ask prices and sizes. The four bid/ask setters
 * record the prior pair in a matching previous slot whenever a side changes, so the Previous*
 * properties always show the pair as it stood before the latest change. MergeWith folds later
 * partial updates into an existing tick through those same setters. The copy constructor copies
 * the fields directly, so a copy keeps the source's previous values and ID. TryGetLast and
 * TryGetBidAskAverage pick one representative price from whichever fields are set.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using DataFeed.Resources.Forms;
using DataFeed.ChartSources;
using DataFeed.Selections;

namespace DataFeed
{
    public class Tick
    {
        #region Fields
        /// <summary>
        /// The previous pairs start at zero and change only when a current value changes. Clear
        /// does not reset them.
        /// </summary>
        protected BidAsk m_prevBidAsk = new BidAsk() { Bid = 0, Ask = 0 };
        protected BidAsk m_currBidAsk = new BidAsk() { Bid = 0, Ask = 0 };
        protected BidAsk m_prevBidAskSize = new BidAsk() { Bid = 0, Ask = 0 };
        protected BidAsk m_currBidAskSize = new BidAsk() { Bid = 0, Ask = 0 };

        /// <summary>
        /// MinValue marks the time as unset. MergeWith treats MinValue and MaxValue as unset and
        /// uses the local clock instead.
        /// </summary>
        public DateTime Time = DateTime.MinValue;
        #endregion

        #region Properties
        private SymbolSelection _symbolSelection;
        public virtual SymbolSelection SymbolSelection { get => _symbolSelection; set => _symbolSelection = value; }

        /// <summary>
        /// NaN and infinities are dropped without notice, and so is any value within Epsilon of the
        /// current one. Otherwise the whole current pair is copied into the previous pair before
        /// this side changes. Example: with bid 9 and ask 10, setting 11 gives a previous pair of
        /// (9, 10) and a current pair of (9, 11). Setting 11 again leaves both pairs as they are.
        /// </summary>
        public double AskPrice { get => m_currBidAsk.Ask; set { if (double.IsInfinity(value) || double.IsNaN(value)) { return; } if (Math.Abs(m_currBidAsk.Ask - value) > double.Epsilon) { m_prevBidAsk.CopyFrom(m_currBidAsk); m_currBidAsk.Ask = value; } } }
        public double BidPrice { get => m_currBidAsk.Bid; set { if (double.IsInfinity(value) || double.IsNaN(value)) { return; } if (Math.Abs(m_currBidAsk.Bid - value) > double.Epsilon) { m_prevBidAsk.CopyFrom(m_currBidAsk); m_currBidAsk.Bid = value; } } }
        /// <summary>
        /// Sizes follow the same rule as prices, but use their own previous pair.
        /// </summary>
        public double AskSize { get => m_currBidAskSize.Ask; set { if (double.IsInfinity(value) || double.IsNaN(value)) { return; } if (Math.Abs(m_currBidAskSize.Ask - value) > double.Epsilon) { m_prevBidAskSize.CopyFrom(m_currBidAskSize); m_currBidAskSize.Ask = value; } } }
        public double BidSize { get => m_currBidAskSize.Bid; set { if (double.IsInfinity(value) || double.IsNaN(value)) { return; } if (Math.Abs(m_currBidAskSize.Bid - value) > double.Epsilon) { m_prevBidAskSize.CopyFrom(m_currBidAskSize); m_currBidAskSize.Bid = value; } } }

        public double Price, TradeVolume, OpenInterest, DailyVolume, ImpliedVolatility;

        private System.Guid _id = Guid.Empty;

        /// <summary>
        /// Only code inside the assembly can set the ID. Each constructor other than the copy
        /// constructor assigns a new Guid.
        /// </summary>
        public System.Guid ID { get => _id; internal set => _id = value; }

        /// <summary>
        /// Building a tick goes through the setters, so these values are not zero after
        /// construction. Example: ask 10 and bid 9 make the ask change first, which gives a
        /// previous pair of (0, 10) and leaves PreviousAskPrice at 10 and PreviousBidPrice at 0.
        /// </summary>
        public double PreviousAskPrice => m_prevBidAsk.Ask;
        public double PreviousBidPrice => m_prevBidAsk.Bid;
        public double PreviousAskSize => m_prevBidAskSize.Ask;
        public double PreviousBidSize => m_prevBidAskSize.Bid;
        #endregion

        #region Constructors
        public Tick(SymbolSelection Selection, double dPrice, DateTime dtTime, double dVolume, double dAskPrice, double dBidPrice, double dAskSize, double dBidSize)
        {
            SymbolSelection = Selection;
            Price = dPrice;
            Time = dtTime;
            TradeVolume = dVolume;
            AskPrice = dAskPrice;
            BidPrice = dBidPrice;
            AskSize = dAskSize;
            BidSize = dBidSize;

            this.ID = Guid.NewGuid();
        }

        public Tick(SymbolSelection Selection, double dPrice, DateTime dtTime, double dVolume, double dAskPrice, double dBidPrice, double dAskSize, double dBidSize, double dOpenInterest)
        {
            SymbolSelection = Selection;
            Price = dPrice;
            Time = dtTime;
            TradeVolume = dVolume;
            AskPrice = dAskPrice;
            BidPrice = dBidPrice;
            AskSize = dAskSize;
            BidSize = dBidSize;
            OpenInterest = dOpenInterest;

            this.ID = Guid.NewGuid();
        }

        /// <summary>
        /// A null source gives an empty tick with a new ID. The zero assignments go through the
        /// setters, but they change nothing because every field already starts at zero.
        /// </summary>
        public Tick(Tick src)
        {
            if (src == null)
            {
                SymbolSelection = null;
                Price = 0;
                Time = DateTime.MinValue;
                TradeVolume = 0;
                AskPrice = 0;
                BidPrice = 0;
                AskSize = 0;
                BidSize = 0;
                OpenInterest = 0;
                DailyVolume = 0;
                ImpliedVolatility = 0;

                this.ID = Guid.NewGuid();

                return;
            }
            SymbolSelection = src.SymbolSelection;
            Price = src.Price;
            Time = src.Time;
            TradeVolume = src.TradeVolume;
            // This copies the pair values directly and skips the setters. Going through the
            // setters would overwrite the previous pairs instead of keeping the source's.
            m_currBidAsk.CopyFrom(src.m_currBidAsk);
            m_currBidAskSize.CopyFrom(src.m_currBidAskSize);

            m_prevBidAsk.CopyFrom(src.m_prevBidAsk);
            m_prevBidAskSize.CopyFrom(src.m_prevBidAskSize);
            OpenInterest = src.OpenInterest;
            DailyVolume = src.DailyVolume;
            ImpliedVolatility = src.ImpliedVolatility;

            // The copy shares the source's ID, so the two ticks count as the same update.
            this.ID = src.ID;
        }
        #endregion

        #region Methods
        /// <summary>
        /// This resets only the time, the current bid/ask prices and sizes, and the trade volume.
        /// Price, open interest, daily volume, implied volatility and both previous pairs keep
        /// their values. It bypasses the setters, so the previous pairs do not record the cleared
        /// state.
        /// </summary>
        public void Clear(bool renewTickID = true)
        {
            Time = DateTime.MinValue;
            m_currBidAsk.Clear();
            m_currBidAskSize.Clear();
            TradeVolume = 0;

            if (renewTickID)
            {
                this.ID = Guid.NewGuid();
            }
        }

        /// <summary>
        /// The order of preference is last trade, then mid, then ask, then bid. Only positive
        /// values count here. For example, price 0, ask 10 and bid 9 gives 9.5. When nothing is
        /// positive, BidPrice is returned as is, which may be zero.
        /// </summary>
        /// <summary>The value TryGetLast gives when the tick holds no positive price.</summary>
        public double NA => 0d;

        /// <summary>
        /// A negative bid falls through to the last return unchanged, because every earlier test
        /// needs a value above zero.
        /// </summary>
        public double TryGetLast()
        {
            if (this.Price > double.Epsilon)
            {
                return Price;
            }
            if (this.AskPrice > double.Epsilon && this.BidPrice > double.Epsilon)
            {
                return (this.AskPrice + this.BidPrice) * 0.5;
            }
            if (this.AskPrice > double.Epsilon)
            {
                return AskPrice;
            }
            return BidPrice;
        }

        /// <summary>
        /// Unlike TryGetLast, the mid price comes before the last trade price here, and any nonzero
        /// value counts, including a negative one. Example: price 5, ask 10 and bid 9 give 9.5.
        /// Price 5 with ask 0 and bid 9 gives 5.
        /// </summary>
        public double TryGetBidAskAverage()
        {
            if (Math.Abs(this.AskPrice) > double.Epsilon && Math.Abs(BidPrice) > double.Epsilon)
            {
                return (this.AskPrice + this.BidPrice) * 0.5;
            }
            else if (Math.Abs(this.Price) > double.Epsilon)
            {
                return Price;
            }
            else if (Math.Abs(this.AskPrice) > double.Epsilon)
            {
                return AskPrice;
            }
            else
            {
                return BidPrice;
            }
        }

        /// <summary>
        /// Only nonzero fields of the incoming tick replace the values here, so a partial update
        /// does not wipe out data already held. Prices and sizes go through the setters and so
        /// update the previous pairs. Open interest, the selection and the ID are never merged.
        /// </summary>
        public void MergeWith(Tick rhs)
        {
            if (null == rhs)
            {
                return;
            }
            if (Math.Abs(rhs.AskPrice) > double.Epsilon)
            {
                AskPrice = rhs.AskPrice;
            }
            if (Math.Abs(rhs.AskSize) > double.Epsilon)
            {
                AskSize = rhs.AskSize;
            }
            if (Math.Abs(rhs.BidPrice) > double.Epsilon)
            {
                BidPrice = rhs.BidPrice;
            }
            if (Math.Abs(rhs.BidSize) > double.Epsilon)
            {
                BidSize = rhs.BidSize;
            }
            if (Math.Abs(rhs.Price) > double.Epsilon)
            {
                Price = rhs.Price;
            }
            if (Math.Abs(rhs.TradeVolume) > double.Epsilon)
            {
                // Trade volume adds up instead of being replaced. Example: 100 merged with 50
                // gives 150.
                TradeVolume += rhs.TradeVolume;
            }
            if (Math.Abs(rhs.DailyVolume) > double.Epsilon)
            {
                DailyVolume = rhs.DailyVolume;
            }
            if (Math.Abs(rhs.ImpliedVolatility) > double.Epsilon)
            {
                ImpliedVolatility = rhs.ImpliedVolatility;
            }
            if (rhs.Time != DateTime.MinValue && rhs.Time != DateTime.MaxValue)
            {
                Time = rhs.Time;
            }
            else
            {
                // An incoming tick without a usable time gets the local current time, so a merged
                // tick always ends up with a timestamp.
                Time = DateTime.Now;
            }
        }

        /// <summary>
        /// Each value is written with four decimals in the invariant culture, after a leading comma
        /// and followed by a line break. Example: "Tick N/A,1.0000" followed by one line per field
        /// when no selection is set.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("Tick ");
            if (SymbolSelection != null)
            {
                builder.Append(this.SymbolSelection.Name);
            }
            else
            {
                builder.Append("N/A");
            }
            builder.AppendFormat(",{0}", Price.ToString("F4", CultureInfo.InvariantCulture)).AppendLine();
            builder.AppendFormat(",{0}", TradeVolume.ToString("F4", CultureInfo.InvariantCulture)).AppendLine();
            builder.AppendFormat(",{0}", BidPrice.ToString("F4", CultureInfo.InvariantCulture)).AppendLine();
            builder.AppendFormat(",{0}", BidSize.ToString("F4", CultureInfo.InvariantCulture)).AppendLine();
            builder.AppendFormat(",{0}", AskPrice.ToString("F4", CultureInfo.InvariantCulture)).AppendLine();
            builder.AppendFormat(",{0}", AskSize.ToString("F4", CultureInfo.InvariantCulture)).AppendLine();
            return builder.ToString();
        }

        /// <summary>
        /// With no selection the name is simply left out, which gives "Tick : LAST:[...]". The
        /// final Trim only strips whitespace at the two ends.
        /// </summary>
        public string GetPrettyDescription()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("Tick ");
            if (SymbolSelection != null)
            {
                builder.Append(this.SymbolSelection.Name);
            }
            builder.Append(": ");
            builder.AppendFormat("LAST:[{0}] ", Price.ToString("F4", CultureInfo.InvariantCulture));
            builder.AppendFormat("VOL:[{0}] ", TradeVolume.ToString("F4", CultureInfo.InvariantCulture));
            builder.AppendFormat("BID:[{0}] ", BidPrice.ToString("F4", CultureInfo.InvariantCulture));
            builder.AppendFormat("BIDSIZE:[{0}] ", BidSize.ToString("F4", CultureInfo.InvariantCulture));
            builder.AppendFormat("ASK:[{0}] ", AskPrice.ToString("F4", CultureInfo.InvariantCulture));
            builder.AppendFormat("ASKSIZE:[{0}]", AskSize.ToString("F4", CultureInfo.InvariantCulture));
            return builder.ToString().Trim();
        }

        #endregion

        #region Nested Types
        /// <summary>
        /// Because BidAsk is a struct, CopyFrom copies values, so the current and previous pairs
        /// never share state. The fields that hold these pairs are not readonly, so CopyFrom and
        /// Clear change them in place.
        /// </summary>
        protected struct BidAsk
        {
            public double Bid, Ask;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void CopyFrom(BidAsk rhs)
            {
                this.Bid = rhs.Bid;
                this.Ask = rhs.Ask;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Clear()
            {
                this.Bid = this.Ask = 0;
            }

        }
        #endregion
    }
}
