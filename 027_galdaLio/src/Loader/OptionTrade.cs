using System;
using System.IO;
using System.Security;
using galdaLio.Misc;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Strategies;
using galdaLio.Trades;
using DataFeed;

namespace Loader
{
    /// <summary>
    /// Represents a trade on an option.
    /// </summary>
    internal sealed class OptionTrade : Trade
    {
        /// <summary>
        /// Gets the trade notional exposure in the security currency.
        /// </summary>
        public override double NotionalExposure_SecurityCurrency
        {
            get
            {
                // Only option instruments have a strike, so any other instrument contributes zero
                // exposure.
                var option = Instrument as Option;
                if (option == null)
                    return 0;

                double notional =
                    option.Strike * GetFilledQuantity() * Instrument.PointValue * Instrument.LotSize;
                double price = UnderlyingNetPrice;
                // The underlying's net price takes precedence; the theoretical price is tried only
                // when this check rejects it. For example, a notional of 100,000 with a price of
                // 1.25 gives an exposure of 80,000.
                if (FXOptionEuropeanVanillaPut.ToInt64Value(price, 'ȍ', 629))
                    return notional / price;

                // With no underlying there is no price to divide by, so the notional is returned
                // unconverted.
                if (option.Underlying == null)
                    return notional;

                price = option.Underlying.GetProfitLossPrice(ProfitLossPrice.THEORETICAL);
                if (FXOptionEuropeanVanillaPut.ToInt64Value(price, 'ɴ', 524))
                    return notional / price;

                // When neither price passes the check, the notional is returned unconverted rather
                // than divided by an unusable price.
                return notional;
            }
        }

        /// <summary>
        /// Gets the exchange rate of the filled value base.
        /// </summary>
        public override double FilledExchangeRate
        {
            get
            {
                // A rate of 1 means "no conversion"; it applies whenever the strategy does not
                // convert through the underlying.
                if (Instrument == null || Instrument.Strategy == null)
                    return 1;
                if (Instrument.Strategy.MonetaryExchangeInfo == null)
                    return 1;
                if (Instrument.Strategy.MonetaryExchangeInfo.ExchangeMode != StrategyMonetaryExchangeMode.UNDERLYING)
                    return 1;

                if (FXOptionEuropeanVanillaPut.ToInt64Value(UnderlyingNetPrice, '\u0080', 248))
                    return UnderlyingNetPrice;

                // This fallback reads the net price from Security, not from Instrument, when the
                // trade's own underlying net price is rejected.
                var option = Security as Option;
                if (option == null)
                    return 1;
                return option.UnderlyingNetPrice;
            }

            // The setter ignores every assignment, so this rate is always derived and never
            // stored.
            set { }
        }

        /// <summary>
        /// Initializes a new instance of the OptionTrade class.
        /// </summary>
        /// <param name="security">The security to be traded.</param>
        /// <param name="bestExecutionQuantity">The best quantity for executing a trade in a shares security.</param>
        /// <param name="limitOrderTradePrice">The limit order trade price.</param>
        /// <param name="strikeOrPlannedStopPrice">The strike price or the planned stop price.</param>
        /// <param name="orderSource">The source of the order (default: OrderSource.MANUAL).</param>
        internal OptionTrade(
            galdaLio.Security security,
            double bestExecutionQuantity,
            TradeLimitPrice limitOrderTradePrice,
            double strikeOrPlannedStopPrice = 0,
            galdaLio.Trades.OrderSource orderSource = galdaLio.Trades.OrderSource.MANUAL
        )
            : base(
                security,
                bestExecutionQuantity,
                limitOrderTradePrice,
                strikeOrPlannedStopPrice,
                orderSource
            ) { }

        /// <summary>
        /// Initializes a new instance of the OptionTrade class.
        /// </summary>
        /// <param name="security">The security to be traded.</param>
        /// <param name="realMarketOrder">The real market order.</param>
        internal OptionTrade(
            galdaLio.Security security,
            DataFeed.SingleRealMarketOrder realMarketOrder
        )
            : base(security, realMarketOrder) { }

        /// <summary>
        /// Initializes a new instance of the OptionTrade class.
        /// </summary>
        /// <param name="openingTrade">The opening trade.</param>
        internal OptionTrade(galdaLio.Trades.Trade openingTrade)
            : base(openingTrade) { }

        /// <summary>
        /// Initializes a new instance of the OptionTrade class.
        /// </summary>
        private OptionTrade() { }

        /// <summary>
        /// Creates a copy of the OptionTrade object.
        /// </summary>
        /// <returns>The copied Trade object.</returns>
        public override galdaLio.Trades.Trade CreateCopy()
        {
            return new OptionTrade(this);
        }

        private bool disposed;

        /// <summary>
        /// Disposes the resources used by the trade.
        /// </summary>
        /// <param name="disposing">A boolean value indicating whether the dispose method is called from the Dispose method.</param>
        protected override void Dispose(bool disposing)
        {
            // The flag only records the first call; the base Dispose still runs on every call, so
            // repeated calls rely on the base class to handle them.
            if (!disposed)
                disposed = true;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Disposes the trade object.
        /// </summary>
        public void Release()
        {
            Dispose(true);
        }

        /// <summary>
        /// Writes the derived trade detail to the specified BinaryWriter.
        /// </summary>
        /// <param name="writer">The BinaryWriter to write the trade detail to.</param>
        internal override void Serialize(System.IO.BinaryWriter writer)
        {
            SerializeWithVersion(writer, 996239644);
        }

        /// <summary>
        /// Reads an option trade from the specified stream.
        /// </summary>
        /// <param name="stream">The stream holding the serialized trade.</param>
        /// <returns>The trade read, or null if the stream holds none.</returns>
        internal static OptionTrade Deserialize(System.IO.MemoryStream stream)
        {
            if (stream == null)
                return null;

            // Reading always starts from the beginning of the stream, whatever position the caller
            // left it at.
            GenericComparer.SeekStream<System.IO.Stream>(stream, 0L, SeekOrigin.Begin, 183, 'É');

            Trade trade;
            // Disposing the reader also closes the caller's stream, so the stream cannot be reused
            // after this call.
            using (var reader = new System.IO.BinaryReader(stream))
            {
                // The stream must begin with the same marker that Serialize writes; any other
                // leading value yields null rather than an exception, so a foreign or empty
                // payload is read as "no trade".
                if (FXOptionDoubleNoTouchWindow.ReadBinaryInt32(reader, 107, 61) != 996239644)
                {
                    trade = null;
                }
                else
                {
                    // The version read after the marker is passed to ReadTradeState, so older
                    // payloads can be read field by field for that version; Serialize and
                    // Deserialize must keep the marker and field order in step.
                    int version = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<System.IO.BinaryReader>(
                        reader,
                        339,
                        261
                    );
                    // The parameterless constructor is private and used only here, to receive
                    // state read from the stream.
                    var optionTrade = new OptionTrade();
                    ReadTradeState(reader, optionTrade, version);
                    trade = optionTrade;
                }
            }

            return trade as OptionTrade;
        }

        [SecuritySafeCritical]
        static OptionTrade()
        {
            // The static constructor runs this registration once, before the first use of the
            // type.
            FXOptionBinaryCall.EnsureResolverRegistered();
        }

        /// <summary>
        /// The seed and key parameters are not used; only value and exponent affect the result.
        /// </summary>
        [SecuritySafeCritical]
        internal static double ComputePower(double value, double exponent, int seed, short key)
        {
            return Math.Pow(value, exponent);
        }

        [SecuritySafeCritical]
        internal static object GetElementTag<T>(T element, char seed, short key)
            where T : DevComponents.DotNetBar.SuperGrid.GridElement
        {
            return element.Tag;
        }

        [SecuritySafeCritical]
        internal static bool IsDisplayPending<T>(T cell, short seed, short key)
            where T : beeUI.QuantityGridCell
        {
            return cell.DisplayPending;
        }

        [SecuritySafeCritical]
        internal static string SubstringFrom<T>(T value, int startIndex, int seed, char key) where T : class
        {
            // A value that is not a string becomes null after the cast, and Substring then throws.
            return (value as string).Substring(startIndex);
        }
    }
}
