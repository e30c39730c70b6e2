/*
 * Models a trade on an option security: it overrides notional exposure and filled exchange rate
 * using the option's strike and an underlying price, and writes and reads itself in binary form
 * behind a fixed header value. Deserialize checks that header, then fills a fresh instance through
 * the base Trade reader. Dispose runs once, guarded by a flag, and Close routes into it. Several
 * static helpers return a computed value only when two key arguments pass an XOR check, and a
 * default otherwise.
 */
using renlaVel;
using galdaLio;
using beeUI;
using DataFeed;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;

namespace TradeAnalytics
{
    internal sealed class OptionTrade : Trade
    {
        /// <summary>
        /// Set on the first Dispose call, so later calls return without reaching the base class
        /// again.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Zero unless the security is an Option. Exposure is strike times filled quantity times
        /// point value times lot size. It is divided by the trade's own underlying net price if
        /// that price passes the check, else by the underlying's last profit-and-loss price, and it
        /// is returned undivided if neither passes.
        /// </summary>
        public override double NotionalExposure_SecurityCurrency
        {
            get
            {
                Option option = base.agw as Option;
                if (!(option is Option))
                {
                    return 0.0;
                }
                double exposure = option.Strike * this.GetFilledQuantity() * base.agw.PointValue * base.agw.LotSize;
                double underlyingNetPrice = UnderlyingNetPrice;
                if (Underlying.ႤႥ(underlyingNetPrice, 988, 897))
                {
                    return exposure / underlyingNetPrice;
                }
                if (option.Underlying != null)
                {
                    underlyingNetPrice = option.Underlying.GetProfitLossPrice(ProfitLossPrice.LAST);
                }
                if (Underlying.ႤႥ(underlyingNetPrice, 164, 249))
                {
                    return exposure / underlyingNetPrice;
                }
                return exposure;
            }
        }
        /// <summary>
        /// Returns 1.0 when the security, its strategy or the exchange info is missing, or when the
        /// mode isn't UNDERLYING. The setter ignores assignments.
        /// </summary>
        public override double FilledExchangeRate
        {
            get
            {
                if (base.agw == null)
                {
                    return 1.0;
                }
                if (base.agw.Strategy == null)
                {
                    return 1.0;
                }
                if (base.agw.Strategy.MonetaryExchangeInfo == null)
                {
                    return 1.0;
                }
                if (base.agw.Strategy.MonetaryExchangeInfo.ExchangeMode != StrategyMonetaryExchangeMode.UNDERLYING)
                {
                    return 1.0;
                }
                // The trade's own underlying price wins. If it fails the check, the option
                // security's price is used instead, or 1.0 if the security isn't an Option.
                bool flag = Underlying.ႤႥ(UnderlyingNetPrice, 201, 148);
                if (flag)
                {
                    return UnderlyingNetPrice;
                }
                Option option = base.Security as Option;
                if (option == null)
                {
                    return 1.0;
                }
                return option.UnderlyingNetPrice;
            }
            set
            {
            }
        }
        internal OptionTrade(Security A_0, double A_1, TradeLimitPrice A_2, double A_3 = 0.0, OrderSource A_4 = OrderSource.MANUAL) : base(A_0, A_1, A_2, A_3, A_4)
        {
        }
        internal OptionTrade(Security A_0, SingleRealMarketOrder A_1) : base(A_0, A_1)
        {
        }
        internal OptionTrade(Trade A_0) : base(A_0)
        {
        }
        /// <summary>
        /// Used by Deserialize, which fills the empty instance from the stream.
        /// </summary>
        private OptionTrade()
        {
        }
        /// <summary>
        /// Copies go through the Trade constructor so the clone stays an OptionTrade.
        /// </summary>
        public override Trade CreateCopy()
        {
            return new OptionTrade(this);
        }
        protected override void Dispose(bool A_0)
        {
            if (disposed)
            {
                return;
            }
            disposed = true;
            base.Dispose(A_0);
        }
        public void Close()
        {
            this.Dispose(true);
        }
        /// <summary>
        /// Writes the same header value that Deserialize requires, so the two must change together.
        /// </summary>
        internal override void Serialize(BinaryWriter A_0)
        {
            this.Ⴅ(A_0, 996239644);
        }

        /// <summary>
        /// Returns null for a null stream or a wrong header. Disposing the BinaryReader also closes
        /// the passed stream.
        /// </summary>
        internal static OptionTrade Deserialize(MemoryStream memoryStream_0)
        {
            if (memoryStream_0 == null)
            {
                return null;
            }
            UnderlyingFutureFendetixCrypto.Ⴃ<Stream>(memoryStream_0, 0L, SeekOrigin.Begin, 869, '̫');
            using (var binaryReader = new BinaryReader(memoryStream_0))
            {
                if (OptionFutureBinomialPut.Ⴐ<BinaryReader>(binaryReader, 'θ', 'Ϗ') != 996239644)
                {
                    return null;
                }
                // This second value goes to the base reader along with the empty instance.
                var num = OptionFutureBinomialPut.Ⴐ<BinaryReader>(binaryReader, '͆', '̱');
                var trade = new OptionTrade();
                Trade.Ⴄ(binaryReader, trade, num);
                return trade;
            }
        }
        [SecuritySafeCritical]
        static OptionTrade()
        {
            GreeksComposition.Ⴄ();
        }

        /// <summary>
        /// Returns end minus start only when keyA XOR keyB is 21; otherwise it returns a zero span.
        /// </summary>
        [SecuritySafeCritical]
        internal static TimeSpan SpanBetween(DateTime end, DateTime start, int keyA, int keyB)
        {
            if ((keyB ^ keyA) - 21 != 0)
            {
                return default(TimeSpan);
            }
            return end - start;
        }
        /// <summary>
        /// On a failed key check it returns 3, which a caller can't tell apart from a real maximum
        /// of 3.
        /// </summary>
        [SecuritySafeCritical]
        internal static int MaxOfPair(int first, int second, int keyA, int keyB)
        {
            if ((keyB ^ keyA) - 21 != 0)
            {
                return 3;
            }
            return Math.Max(first, second);
        }
        /// <summary>
        /// Returns default(DateTime) unless the keys XOR to 62.
        /// </summary>
        [SecuritySafeCritical]
        internal static DateTime GetLastRealizedDate<T0>(T0 dividends, short keyA, char keyB) where T0 : Dividends
        {
            if ((keyA ^ keyB) - 62 != 0)
            {
                return default(DateTime);
            }
            return dividends.LastRealizedDateTime;
        }
        /// <summary>
        /// Returns null on a failed key check or when the last item isn't a BarInterface.
        /// </summary>
        [SecuritySafeCritical]
        internal static BarInterface GetLastBar<T0>(T0 barSerie, short keyA, short keyB) where T0 : BarSerieInterface
        {
            if ((keyA ^ keyB) - 75 != 0)
            {
                return null;
            }
            return barSerie.GetLastItem() as BarInterface;
        }
        /// <summary>
        /// Resets the highlight only when the keys XOR to 85; otherwise it does nothing.
        /// </summary>
        [SecuritySafeCritical]
        internal static void ResetCellHighlight<T0>(T0 cell, short keyA, char keyB) where T0 : PriceGridCell2
        {
            if ((keyA ^ keyB) - 85 == 0)
            {
                cell.TestResetHighlight();
            }
        }
        /// <summary>
        /// Holds pricing inputs with no initialisation, so readers must handle null references and
        /// zero values.
        /// </summary>
        internal sealed class PricingContext
        {
            internal Underlying Underlying;
            internal Dividends Dividends;
            internal double Price;
            internal Dictionary<string, List<DateTime>> ScheduledDates;
            internal double Yield;
            internal EventHandler Changed;
            internal PricingContext()
            {
            }
        }
        /// <summary>
        /// Auto layout lets the runtime order the fields, so this struct can't be used where a
        /// fixed memory layout is needed.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct TypeDescriptor
        {
            internal List<Type> Types;
            internal Type ItemType;
            internal object Value;
            internal string Name;
        }
    }
}
