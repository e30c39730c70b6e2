/*
 * Models a trade in an option: notional exposure is strike × filled quantity × point value × lot
 * size, divided by an underlying price when one is known. The fill exchange rate comes from the
 * strategy's exchange settings. Constructors pass straight to the base trade, and copying uses the
 * copy constructor. Serialization hands a fixed id to the base writer. Deserialization checks that
 * id, reads a version, then lets the base class fill a fresh instance.
 */
using galdaLio;
using DataFeed;
using System.IO;

namespace Trading
{
    /// <summary>
    /// Trade whose notional exposure is derived from an option security.
    /// </summary>
    internal sealed class OptionTrade : Trade
    {
        #region Constants

        /// <summary>
        /// Must be the first Int32 that Deserialize reads; any other leading value makes
        /// Deserialize return null.
        /// </summary>
        private const int SerializationId = 996239644;

        #endregion
        #region Fields

        private galdaLio.Resources.PortfolioDataTooltip.DisposeState m_Disposed = new galdaLio.Resources.PortfolioDataTooltip.DisposeState();

        #endregion
        #region Properties

        public override double NotionalExposure_SecurityCurrency
        {
            get
            {
                double base_value = 0;
                double mulitiplier = 0;

                var option = Security as Option;
                if (option is Option)
                {
                    base_value = option.Strike * GetFilledQuantity() * option.PointValue * option.LotSize;
                }
                else
                {
                    // Non-option securities report zero exposure without touching prices.
                    return 0;
                }

                // A nonzero UnderlyingNetPrice on this trade wins; otherwise the underlying's mid
                // profit/loss price is used, staying 0 if there is no underlying. Example: strike
                // 100, filled 2, point value 1, lot 100 gives 20000; with a divisor of 50 the
                // result is 400.
                if (UnderlyingNetPrice == 0)
                {
                    if (option.Underlying != null)
                    {
                        mulitiplier = option.Underlying.GetProfitLossPrice(ProfitLossPrice.MID);
                    }
                }
                else
                {
                    mulitiplier = UnderlyingNetPrice;
                }

                // A zero divisor returns the undivided base value instead of dividing by zero.
                if (mulitiplier == 0)
                {
                    return base_value;
                }

                return base_value / mulitiplier;
            }
        }

        public override double FilledExchangeRate
        {
            get
            {
                // A missing security, strategy or exchange info falls back to a rate of 1.
                var exchangeInfo = Security?.Strategy?.MonetaryExchangeInfo;
                if (exchangeInfo == null)
                {
                    return 1d;
                }

                // Outside underlying mode, or with a zero trade price, the option's own underlying
                // price is used, or 1 when the security is not an option.
                if (exchangeInfo.ExchangeMode == StrategyMonetaryExchangeMode.UNDERLYING && UnderlyingNetPrice != 0)
                {
                    return UnderlyingNetPrice;
                }

                return (Security as Option)?.UnderlyingNetPrice ?? 1d;
            }
            // Assigned values are discarded; the rate is always computed.
            set { }
        }

        #endregion
        #region Construction

        internal OptionTrade(Security s, double quantity, TradeLimitPrice tradeLimit, double commission = 0.0, OrderSource src = OrderSource.MANUAL) : base(s, quantity, tradeLimit, commission, src) { }

        internal OptionTrade(Security s, SingleRealMarketOrder o) : base(s, o) { }

        internal OptionTrade(Trade t) : base(t) { }

        private OptionTrade()
        {
            // default constructor used for serialization
        }
        #endregion
        #region Copy function

        public override Trade CreateCopy()
        {
            return new OptionTrade(this);
        }

        #endregion
        #region Dispose

        /// <summary>
        /// The flag is only set once, but base disposal runs on every call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.m_Disposed.IsDisposed)
            {
                this.m_Disposed.IsDisposed = true;
            }
            base.Dispose(disposing);
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        #endregion
        #region Serialization / deserialization

        internal override void Serialize(BinaryWriter writer)
        {
            Serialize(writer, SerializationId);
        }

        internal static OptionTrade Deserialize(MemoryStream memory)
        {
            if (memory is null)
            {
                return null;
            }

            // Rewinds so the id is read from the stream start; disposing the reader also closes
            // this stream.
            memory.Seek(0L, SeekOrigin.Begin);

            using (var r = new BinaryReader(memory))
            {
                Trade tmp;
                int version;
                if (r.ReadInt32() == SerializationId)
                {
                    version = r.ReadInt32();
                    tmp = new OptionTrade();
                    // The base reads the remaining fields into tmp according to version.
                    Trade.Deserialize(r, tmp, version);

                }
                else
                {
                    return null;
                }

                return tmp as OptionTrade;
            }
        }
        #endregion
    }
}
