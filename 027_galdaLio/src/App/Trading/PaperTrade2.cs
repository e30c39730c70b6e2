/*
 * Models a trade that is filled either locally by simulation or by status reports from a data
 * feed, keeping its quantities and prices in inherited fields and deriving amounts, realized
 * profit and property-map values from them. PlacePaperTrading fills the order itself at a chosen
 * price, while OnOrderStatusNotification applies fill, partial-fill, rejection and cancellation
 * reports. After a fill, both methods net the new quantity against other trades in the security's
 * trade list, visited in OpenedAt order, remove trades brought to zero, update the position and
 * recalculate the list. The setters recompute ReferenceAmount as a quantity divided by a price,
 * and Serialize and Deserialize pair through a leading integer tag followed by a version number.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using galdaLio;

namespace App.Trading
{
    internal sealed class PaperTrade2 : Trade
    {
        /// <summary>
        /// Written first by Serialize and compared by Deserialize, which returns null when the
        /// stream starts with any other value.
        /// </summary>
        private const int SerializationTag = 392293843;

        /// <summary>
        /// Set by the first Dispose call so that later calls return before reaching the base class
        /// again.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Converts the security-currency amount with the inherited ConvertToAccountCurrency.
        /// </summary>
        public override double Amount
        {
            get
            {
                return ConvertToAccountCurrency(Amount_SecurityCurrency);
            }
        }

        /// <summary>
        /// Divides the filled quantity by Margin when Margin is nonzero: a filled quantity of 200
        /// with Margin 4 gives 50, and Margin 0 gives 200 unchanged.
        /// </summary>
        public override double Amount_SecurityCurrency
        {
            get
            {
                if (Math.Abs(Margin) > double.Epsilon)
                    return FilledQuantityPosition / Margin;
                else
                    return FilledQuantityPosition;
            }
        }

        /// <summary>
        /// Uses FilledPrice as the filled quantity when it has a value and otherwise falls back to
        /// ReferenceAmount, so both fields must be kept in step by the methods below.
        /// </summary>
        public override double FilledQuantityPosition
        {
            get
            {
                double? filled = FilledPrice;
                if (filled.HasValue)
                    return filled.GetValueOrDefault();

                return ReferenceAmount;
            }
        }

        /// <summary>
        /// Gives UnderlyingNetPrice only when the strategy's exchange mode is UNDERLYING, and 1 in
        /// every other case, including when any link in the chain is null.
        /// </summary>
        public override double FilledExchangeRate
        {
            get
            {
                return SecurityRef != null &&
                    SecurityRef.Strategy != null &&
                    SecurityRef.Strategy.MonetaryExchangeInfo != null &&
                    SecurityRef.Strategy.MonetaryExchangeInfo.ExchangeMode == StrategyMonetaryExchangeMode.UNDERLYING ?
                        UnderlyingNetPrice : 1;
            }
            // Assignments are discarded, so the rate is always derived by the getter.
            set{}
        }

        /// <summary>
        /// Replaces the base FilledQuantity entries in all three maps with accessors that read
        /// FilledQuantityPosition.
        /// </summary>
        internal override void InitializePropertyMaps()
        {
            base.InitializePropertyMaps();
            // Each entry is removed before it is added, so the Add calls replace the base mapping
            // instead of meeting an existing key.
            FormattedPropertiesMap.Remove(Trade.Properties.FilledQuantity);
            PropertiesMap.Remove(Trade.Properties.FilledQuantity);
            CSVPropertiesMap.Remove(Trade.Properties.FilledQuantity);
            FormattedPropertiesMap.Add(Trade.Properties.FilledQuantity, FormatFilledQuantity);
            PropertiesMap.Add(Trade.Properties.FilledQuantity, GetFilledQuantityValue);
            CSVPropertiesMap.Add(Trade.Properties.FilledQuantity, FormatFilledQuantityCsv);
        }

        internal PaperTrade2(Security security, double quantity, DataFeed.TradeLimitPrice limitPrice, double price = 0d, OrderSource source = OrderSource.MANUAL)
            : base(security, quantity, limitPrice, price, source)
        {
        }

        internal PaperTrade2(Security security, DataFeed.SingleRealMarketOrder order)
            : base(security, order)
        {
        }

        internal PaperTrade2(Trade trade)
            : base(trade)
        {
        }

        /// <summary>
        /// Used only by Deserialize, which fills the fields afterwards through Trade.ReadFields.
        /// </summary>
        private PaperTrade2()
        {
        }

        public override Trade CreateCopy()
        {
            // The cast selects the PaperTrade2(Trade) constructor, so the copy starts from this
            // trade's fields.
            return new PaperTrade2((Trade)this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposed)
                return;

            disposed = true;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gives outside callers Dispose(true), protected by the same disposed flag.
        /// </summary>
        public void ReleaseResources()
        {
            Dispose(true);
        }

        /// <summary>
        /// Filled and partially-filled-then-cancelled trades report their filled quantity,
        /// cancelled and rejected ones report 0, and every other status reports ReferencePrice,
        /// which SetQuantity stores as the requested quantity.
        /// </summary>
        public override double GetQuantity()
        {
            switch (StatusCode)
            {
                case DataFeed.OrderStatus.FILLED:
                case DataFeed.OrderStatus.PARTIALLY_FILLED_CANCELLED:
                    return FilledQuantityPosition;
                case DataFeed.OrderStatus.CANCELLED:
                case DataFeed.OrderStatus.REJECTED:
                    return 0d;
                default:
                    return ReferencePrice;
            }
        }

        /// <summary>
        /// Unlike GetQuantity, this also counts PARTIALLY_FILLED, and it falls back to
        /// ReferencePrice when the filled quantity is zero.
        /// </summary>
        public override double GetFilledQuantity()
        {
            switch (StatusCode)
            {
                case DataFeed.OrderStatus.PARTIALLY_FILLED:
                case DataFeed.OrderStatus.FILLED:
                case DataFeed.OrderStatus.PARTIALLY_FILLED_CANCELLED:
                    double filled = FilledQuantityPosition;
                    if (Math.Abs(filled) > double.Epsilon)
                        return filled;
                    return ReferencePrice;
                case DataFeed.OrderStatus.CANCELLED:
                case DataFeed.OrderStatus.REJECTED:
                    return 0d;
                default:
                    return ReferencePrice;
            }
        }

        /// <summary>
        /// Stores the requested quantity in ReferencePrice and, for a filled trade, also in
        /// FilledPrice, with ReferenceAmount as quantity over price: 1000 at a filled price of 50
        /// gives 20, and a zero price leaves 1000.
        /// </summary>
        public override void SetQuantity(double quantity)
        {
            ReferencePrice = quantity;
            if (StatusCode == DataFeed.OrderStatus.FILLED)
            {
                FilledPrice = quantity;
                double price = GetFilledPrice();
                ReferenceAmount = Math.Abs(price) > double.Epsilon ? quantity / price : quantity;
            }

            // The position is updated for every call, but notification and the strategy flag
            // follow only when Quantity is still 0 and the new quantity is nonzero.
            UpdatePosition(0d);
            if (Quantity != 0)
                return;

            if (Math.Abs(quantity) < double.Epsilon)
                return;

            // Assigns 1 for a positive quantity and 2 for a negative one.
            Quantity = quantity > 0d ? 1 : 2;
            NotifyChanged();

            StrategyContext strategy = Strategy;
            if (strategy != null)
                strategy.Changed = true;
        }

        /// <summary>
        /// Calls for any status other than FILLED or PARTIALLY_FILLED_CANCELLED return without
        /// changing anything.
        /// </summary>
        public override void SetFilledQuantity(double quantity)
        {
            if (StatusCode != DataFeed.OrderStatus.FILLED && StatusCode != DataFeed.OrderStatus.PARTIALLY_FILLED_CANCELLED)
                return;

            FilledPrice = quantity;
            double price = GetFilledPrice();
            ReferenceAmount = Math.Abs(price) > double.Epsilon ? quantity / price : quantity;

            UpdatePosition(0d);
            if (Quantity != 0)
                return;

            // Here the zero test is exact, while SetQuantity compares against double.Epsilon.
            if (quantity == 0d)
                return;

            Quantity = quantity > 0d ? 1 : 2;
            NotifyChanged();

            StrategyContext strategy = Strategy;
            if (strategy != null)
                strategy.Changed = true;
        }

        /// <summary>
        /// Stores the price in LimitOffset and divides the current filled quantity by it, so 1000
        /// filled at 40 gives a ReferenceAmount of 25; unlike the quantity setters, it always
        /// notifies and flags the strategy.
        /// </summary>
        public override void SetFilledPrice(double price, double? underlyingPrice = null)
        {
            LimitOffset = price;
            double filledQuantity = GetFilledQuantity();
            ReferenceAmount = Math.Abs(price) > double.Epsilon ? filledQuantity / price : filledQuantity;
            UpdatePosition(0d);
            NotifyChanged();

            StrategyContext strategy = Strategy;
            if (strategy != null)
                strategy.Changed = true;
        }

        /// <summary>
        /// Computes profit in the asset currency only when this fill reverses a previous position:
        /// it returns 0 when the quantity, PrevQuantity, PrevAveragePrice or the filled price is
        /// zero, when the quantity and PrevQuantity share a sign, or when SecurityRef is null.
        /// </summary>
        public override double GetRealized_AssetCurrency()
        {
            double? filled = FilledPrice;
            // The quantity is FilledPrice, then ReferenceAmount, then ReferencePrice when the
            // earlier choice is zero.
            double quantity = filled.HasValue ? filled.GetValueOrDefault() : ReferenceAmount;

            if (Math.Abs(quantity) < double.Epsilon)
                quantity = ReferencePrice;

            if (Math.Abs(quantity) < double.Epsilon)
                return 0d;

            if (Math.Abs(PrevQuantity) < double.Epsilon)
                return 0d;

            if (!(Math.Abs(PrevAveragePrice) > double.Epsilon))
                return 0d;

            if (quantity > 0d && PrevQuantity > 0d)
                return 0d;

            if (quantity < 0d && PrevQuantity < 0d)
                return 0d;

            if (SecurityRef == null)
                return 0d;

            double price = GetFilledPrice();
            if (!(Math.Abs(price) > double.Epsilon))
                return 0d;

            // The closed quantity is capped at the previous position: with PrevQuantity 100, a
            // quantity of -40 closes 40, and -150 closes only 100.
            double closedQuantity = -quantity;
            if (Math.Abs(PrevQuantity) < Math.Abs(closedQuantity))
                closedQuantity = PrevQuantity;

            // Uses reciprocal prices: PrevQuantity 100 at average 50, closed by -40 at 40, gives
            // (0.02 - 0.025) * 40 = -0.2 before PointValue and LotSize.
            return (1d / PrevAveragePrice - 1d / price) * closedQuantity * SecurityRef.PointValue * SecurityRef.LotSize;
        }

        public override double GetRealized()
        {
            if (SecurityRef == null)
                return 0d;

            // Converts the asset-currency result with FilledExchangeRate, which is 1 outside
            // UNDERLYING mode.
            return GetRealized_AssetCurrency() * FilledExchangeRate;
        }

        /// <summary>
        /// Zeroes the five output parts and the stored part and local fields, then stores the
        /// realized value in both currency outputs and RealizedAssetCurrency, and the converted
        /// value in RealizedTotal.
        /// </summary>
        public override void GetRealizedParts(ref double realizedAssetCurrency, ref double realizedTrading, ref double part1, ref double part2, ref double part3, ref double part4, ref double part5)
        {
            part1 = part2 = part3 = part4 = part5 = 0d;

            RealizedPart1 = RealizedPart2 = RealizedPart3 = RealizedPart4 = 0d;
            LocalCache = LocalOffset = LocalAdjustment = LocalEstimate = 0d;

            realizedAssetCurrency = realizedTrading = RealizedAssetCurrency = GetRealized_AssetCurrency();
            RealizedTotal = GetRealized();
        }

        /// <summary>
        /// Reports the passed amount as the at-now value, with every part set to 0.
        /// </summary>
        public override void GetAtNowParts(double price, double amount, ref double atNow, ref double part1, ref double part2, ref double part3, ref double part4, ref double part5)
        {
            part1 = part2 = part3 = part4 = part5 = 0d;
            atNow = amount;
        }

        /// <summary>
        /// Fills the order locally and returns true, or returns false when ReferencePrice is zero
        /// or no positive fill price can be found, in which case the order is marked REJECTED.
        /// </summary>
        public override bool PlacePaperTrading()
        {
            if (Math.Abs(ReferencePrice) < double.Epsilon)
                return false;

            // With a CUSTOM limit the executed price is taken as the fill price with no
            // commission, and the MinTick and zero-price checks below are skipped.
            if (LimitPrice == DataFeed.TradeLimitPrice.CUSTOM)
            {
                LimitOffset = ExecutedPrice;
                Commission = 0d;
                if (SecurityRef != null && SecurityRef.Strategy != null && SecurityRef.Strategy.MonetaryExchangeInfo != null)
                    RawPrice = SecurityRef.Strategy.MonetaryExchangeInfo.CurrentExchangeRate;
            }
            else
            {
                // For a SETTLEMENT order this price is computed but not applied, so LimitOffset
                // keeps its earlier value.
                double price = GetFilledPrice();
                if (SourceKind != OrderSource.SETTLEMENT)
                {
                    // The fill price is raised to at least the security's MinTick, so a zero or
                    // negative quote cannot become the fill price; an option's zero or negative
                    // quote is left for the theoretical-quote fallback below.
                    if (SecurityRef != null && price < SecurityRef.MinTick && !(SecurityRef is Option && price < double.Epsilon))
                        price = SecurityRef.MinTick;

                    SetFilledPrice(price);

                    // SetFilledPrice has just stored the price in LimitOffset, so these tests
                    // check whether the price chosen so far was positive.
                    if (LimitOffset < double.Epsilon)
                    {
                        var option = SecurityRef as Option;
                        if (option != null)
                            SetFilledPrice(option.TheoreticalQuote.Price);
                    }

                    if (LimitOffset < double.Epsilon)
                    {
                        SetOrderStatus(DataFeed.OrderStatus.REJECTED, true);
                        return false;
                    }

                    if (SecurityRef != null && SecurityRef.Strategy != null && SecurityRef.Strategy.MonetaryExchangeInfo != null)
                        RawPrice = SecurityRef.Strategy.MonetaryExchangeInfo.CurrentExchangeRate;
                }
            }

            // ReferencePrice becomes the filled quantity, and ReferenceAmount becomes that
            // quantity over the fill price: 1000 at 50 gives 20.
            FilledPrice = ReferencePrice;
            ReferenceAmount = ReferencePrice / LimitOffset;
            CompletionReason2 = OrderCompletionReason.PAPER_TRADING;
            SetOrderStatus(DataFeed.OrderStatus.FILLED, true);

            if (FilledPrice.HasValue && Math.Abs(FilledPrice.Value) > double.Epsilon)
            {
                double remaining = FilledPrice.Value;
                var emptiedTrades = new List<Trade>();

                // Nets the fill against open trades, those with CompletionReason NONE, in OpenedAt
                // order, reducing only trades whose ReferencePrice has the same sign as what
                // remains: 300 against trades of 200 and 150 leaves 0 and 50, and the first is
                // removed.
                foreach (Trade trade in SecurityRef.Trades.Trades.OrderBy(t => t.OpenedAt))
                {
                    if (trade.CompletionReason == OrderCompletionReason.NONE)
                    {
                        if (trade.ReferencePrice > 0d && remaining > 0d)
                        {
                            double reduction = Math.Min(trade.ReferencePrice, remaining);
                            trade.ReferencePrice -= reduction;
                            remaining -= reduction;
                        }

                        // The negative branch mirrors the positive one: -300 against -200 leaves 0
                        // and a remainder of -100.
                        if (trade.ReferencePrice < 0d && remaining < 0d)
                        {
                            double reduction = -Math.Min(-trade.ReferencePrice, -remaining);
                            trade.ReferencePrice -= reduction;
                            remaining -= reduction;
                        }

                        if (Math.Abs(trade.ReferencePrice) < double.Epsilon)
                            emptiedTrades.Add(trade);
                    }

                    if (Math.Abs(remaining) < double.Epsilon)
                        break;
                }

                // Emptied trades are removed only after the loop, so the sequence being enumerated
                // is not changed during iteration.
                foreach (Trade trade in emptiedTrades)
                {
                    SecurityRef.Trades.RemoveTrade(trade, true);
                }
            }

            // The position is updated from GetFilledQuantity, which now reads the FilledPrice set
            // above.
            UpdatePosition(GetFilledQuantity());
            SecurityRef.Trades.ReCalculate();
            NotifyChanged();

            StrategyContext strategy = Strategy;
            if (strategy != null)
                strategy.Changed = true;

            return true;
        }

        /// <summary>
        /// Applies a feed's status report to this trade; every exception is caught and logged, so a
        /// failing report leaves the trade partly updated instead of propagating.
        /// </summary>
        public override void OnOrderStatusNotification(DataFeed.IDataFeed feed, DataFeed.SingleRealMarketOrder order, Func<double, double> priceConverter = null, Func<double, double> quantityConverter = null)
        {
            try
            {
                if (order == null)
                    return;

                zalneBex.Logger.Iceberg.Info(string.Empty + order);

                // When a CorrelationId is set, reports for orders with a different Guid are
                // ignored.
                if (CorrelationId != Guid.Empty && order.Guid != CorrelationId)
                    return;

                if (SecurityRef == null || SecurityRef.Trades == null)
                    return;

                StrategyContext strategy = Strategy;
                // ReferenceAmount before the update is kept so that only the newly filled part is
                // netted against other trades further down.
                double previousAmount = ReferenceAmount;

                int sign;
                // Every side other than the three BUY variants is treated as selling.
                if (order.Side == DataFeed.Side.BUY || order.Side == DataFeed.Side.BUY_TO_OPEN || order.Side == DataFeed.Side.BUY_TO_CLOSE)
                    sign = 1;
                else
                    sign = -1;

                // The signed filled quantity goes to ReferenceAmount, and the signed
                // second-currency quantity, when present, goes to FilledPrice: a SELL filling 2
                // with 100 in the second currency gives -2 and -100.
                double amount = sign * order.FilledQuantity;
                double quantity = amount;
                if (order.FilledQuantitySecondCurrency.HasValue)
                    quantity = sign * order.FilledQuantitySecondCurrency.Value;

                // A notification with no filled quantity returns before StatusCode changes,
                // except rejections and cancellations.
                if (Math.Abs(quantity) < double.Epsilon &&
                    order.Status != DataFeed.OrderStatus.REJECTED &&
                    order.Status != DataFeed.OrderStatus.CANCELLED)
                    return;

                // CANCELLED falls to the default branch, so only the status changes before the
                // position update below.
                StatusCode = order.Status;
                switch (order.Status)
                {
                    case DataFeed.OrderStatus.FILLED:
                    case DataFeed.OrderStatus.PARTIALLY_FILLED_CANCELLED:
                        // A report with no filled quantity keeps the earlier price and quantities
                        // but still stamps the close time and quotes.
                        if (Math.Abs(order.FilledQuantity) > double.Epsilon)
                        {
                            LimitOffset = order.FilledPrice;
                            if (priceConverter != null)
                                LimitOffset = priceConverter(LimitOffset);

                            ReferenceAmount = amount;
                            FilledPrice = quantity;
                        }

                        ClosedAt = DateTime.Now;
                        if (SecurityRef != null)
                        {
                            // For the future type below, these quotes are replaced by the future's
                            // own bid and ask.
                            FilledAsk = SecurityRef.Ask;
                            FilledBid = SecurityRef.Bid;
                            if (SecurityRef.Strategy != null && SecurityRef.Strategy.MonetaryExchangeInfo != null)
                                RawPrice = SecurityRef.Strategy.MonetaryExchangeInfo.CurrentExchangeRate;
                        }

                        // Strategy is read again here instead of using the value captured at the
                        // start.
                        StrategyContext currentStrategy = Strategy;
                        if (currentStrategy != null)
                            currentStrategy.Refresh();
                        break;

                    case DataFeed.OrderStatus.PARTIALLY_FILLED:
                        if (Math.Abs(order.FilledQuantity) > double.Epsilon)
                        {
                            LimitOffset = order.FilledPrice;
                            if (priceConverter != null)
                                LimitOffset = priceConverter(LimitOffset);

                            ReferenceAmount = amount;
                            FilledPrice = quantity;
                        }

                        if (SecurityRef != null && SecurityRef.Strategy != null && SecurityRef.Strategy.MonetaryExchangeInfo != null)
                            RawPrice = SecurityRef.Strategy.MonetaryExchangeInfo.CurrentExchangeRate;
                        break;

                    // A rejection clears the price and both quantities and returns before any
                    // netting, position update or notification.
                    case DataFeed.OrderStatus.REJECTED:
                        LimitOffset = 0d;
                        ReferenceAmount = 0d;
                        FilledPrice = null;
                        return;

                    default:
                        break;
                }

                if (Math.Abs(ReferenceAmount) > double.Epsilon)
                {
                    // For this future type, the underlying's last price is stored, and the net
                    // price is computed with GetNetPrice only when the expiry is a real date
                    // rather than MinValue or MaxValue.
                    var future = SecurityRef as UnderlyingFutureFendetixCrypto;
                    if (future != null && future.Underlying != null)
                    {
                        double last = future.Underlying.Last;
                        double netPrice = last;
                        if (future.ExpiryDate != DateTime.MinValue && future.ExpiryDate != DateTime.MaxValue)
                            netPrice = future.Underlying.GetNetPrice(ClosedAt, future.ExpiryDate, last);

                        UnderlyingRawPrice = last;
                        UnderlyingNetPrice = netPrice;
                        FilledBid = future.Bid;
                        FilledAsk = future.Ask;
                    }

                    if (SecurityRef != null && SecurityRef.Trades != null && SecurityRef.Trades.Trades != null)
                    {
                        // Only the change since the previous report is netted: after a partial
                        // fill of 3, a full fill of 5 nets just 2.
                        double delta = ReferenceAmount - previousAmount;
                        var emptiedTrades = new List<Trade>();

                        foreach (Trade trade in SecurityRef.Trades.Trades.OrderBy(t => t.OpenedAt))
                        {
                            // Netting touches only filled paper-trading trades whose
                            // ReferenceAmount is still nonzero, reducing those that share the
                            // remaining delta's sign.
                            if (trade.StatusCode == DataFeed.OrderStatus.FILLED &&
                                trade.CompletionReason2 == OrderCompletionReason.PAPER_TRADING &&
                                trade.ReferenceAmount != 0d)
                            {
                                // Each matched trade's SourceKind is copied onto this trade, so
                                // the last one visited before the loop ends wins.
                                SourceKind = trade.SourceKind;

                                if (trade.ReferenceAmount > 0d && delta > 0d)
                                {
                                    double reduction = Math.Min(trade.ReferenceAmount, delta);
                                    trade.ReferenceAmount -= reduction;
                                    delta -= reduction;
                                }

                                if (trade.ReferenceAmount < 0d && delta < 0d)
                                {
                                    double reduction = -Math.Min(-trade.ReferenceAmount, -delta);
                                    trade.ReferenceAmount -= reduction;
                                    delta -= reduction;
                                }

                                if (Math.Abs(trade.ReferenceAmount) < double.Epsilon)
                                    emptiedTrades.Add(trade);
                            }

                            if (Math.Abs(delta) < double.Epsilon)
                                break;
                        }

                        foreach (Trade trade in emptiedTrades)
                        {
                            SecurityRef.Trades.RemoveTrade(trade, true);
                        }
                    }
                }

                // Runs for every report that gets past the early returns, including cancellations.
                UpdatePosition(GetFilledQuantity());
                SecurityRef.Trades.ReCalculate();
                NotifyChanged();

                // Only trades whose CompletionReason is REAL_MARKET are passed to
                // FireOnAddFullAutoTrade, using the strategy captured before the update.
                if (CompletionReason == OrderCompletionReason.REAL_MARKET && strategy != null)
                    strategy.FireOnAddFullAutoTrade(Security, this);

                if (strategy != null)
                    strategy.Changed = true;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        internal override void Serialize(BinaryWriter writer)
        {
            // Writes the tag together with a version, which Deserialize reads back in that order.
            WriteWithVersion(writer, SerializationTag);
        }

        /// <summary>
        /// Rebuilds a trade from the start of the stream, returning null for a null stream or a
        /// leading tag that does not match.
        /// </summary>
        internal static PaperTrade2 Deserialize(MemoryStream stream)
        {
            if (stream == null)
                return null;

            // Reading starts from position 0 whatever the stream's current position is.
            stream.Seek(0L, SeekOrigin.Begin);

            PaperTrade2 result;
            // Disposing the reader also closes the passed stream, so callers cannot read from it
            // afterwards.
            using (var reader = new BinaryReader(stream))
            {
                if (reader.ReadInt32() == SerializationTag)
                {
                    int version = reader.ReadInt32();
                    var trade = new PaperTrade2();
                    Trade.ReadFields(reader, trade, version);
                    result = trade;
                }
                else
                {
                    result = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Formats with the invariant culture so the decimal separator does not depend on the
        /// machine's locale.
        /// </summary>
        private string FormatFilledQuantity()
        {
            return FilledQuantityPosition.ToString("", CultureInfo.InvariantCulture);
        }

        private object GetFilledQuantityValue()
        {
            return FilledQuantityPosition;
        }

        /// <summary>
        /// Produces the same text as FormatFilledQuantity for the CSV map.
        /// </summary>
        private string FormatFilledQuantityCsv()
        {
            return FilledQuantityPosition.ToString("", CultureInfo.InvariantCulture);
        }
    }
}
