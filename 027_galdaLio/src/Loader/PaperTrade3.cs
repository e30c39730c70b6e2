/*
 * Represents a trade whose fills come either from a simulated paper fill or from data-feed order
 * notifications, with its position read from Commission2 when set and otherwise from FilledPrice2.
 * OnOrderStatusNotification copies status, price and signed quantities from a matching feed order,
 * then nets the newly filled amount against earlier filled paper trades oldest first.
 * PlacePaperTrading fills at Commission or GetFilledPrice, marks the trade PAPER_TRADING and nets
 * against earlier trades by Quantity. Both paths end with UpdateBrokerCosts,
 * Instrument.Trades.ReCalculate and NotifyChanged. Quantity, amount and realized results are all
 * derived from these fields, and Serialize and DeserializeFrom share one leading marker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using galdaLio.Resources;
using zalneBex;
using DataFeed;
using galdaLio;
using galdaLio.Trades;
using beeTheoreticals;
using elbeRen;
using elbeRen;
using beeSettings;
using galdaLio.Strategies;
using galdaLio.Options;
using galdaLio.Portfolio;
using galdaLio.Underlyings;
using renlaVel;
using galdaLio;
using beeUI;
using Trade = galdaLio.Trades.Trade;

namespace Loader
{
    internal sealed partial class PaperTrade3 : Trade
    {
        /// <summary>
        /// Set on the first Dispose call so base.Dispose runs at most once.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// The base registration runs first, then each of the three maps drops its FilledQuantity
        /// entry and gets one that reads FilledQuantityPosition, so display, raw and CSV output all
        /// show the netted position.
        /// </summary>
        internal override void RegisterPropertyFormatters()
        {
            base.RegisterPropertyFormatters();

            FormattedPropertiesMap.Remove(Trade.Properties.FilledQuantity);
            PropertiesMap.Remove(Trade.Properties.FilledQuantity);
            CSVPropertiesMap.Remove(Trade.Properties.FilledQuantity);

            FormattedPropertiesMap.Add(Trade.Properties.FilledQuantity, FilledQuantity_get_Formatted);
            PropertiesMap.Add(Trade.Properties.FilledQuantity, () => FilledQuantity_get()); 
            CSVPropertiesMap.Add(Trade.Properties.FilledQuantity, FilledQuantity_get_CSV);
        }

        /// <summary>
        /// Handles a feed update only when it refers to this trade's feed order, and only while
        /// Instrument and its Trades are present. funcBid, when given, transforms the reported fill
        /// price before it is stored. Any exception is logged rather than passed back to the feed.
        /// </summary>
        public override void OnOrderStatusNotification(IDataFeed df, SingleRealMarketOrder trade, Func<double, double> funcBid = null, Func<double, double> funcAsk = null)
        {
            try
            {
                if (trade == null)
                    return;

                Logger.Main.Debug("Notification: order:" + (trade == null ? "na" : trade.ToString()));
                // An empty DataFeedOrderIDValue means no feed order is attached, so no
                // notification can belong to this trade.
                if (DataFeedOrderIDValue == Guid.Empty)
                    return;
                if (trade.ID != DataFeedOrderIDValue)
                    return;
                if (Instrument == null)
                    return;
                if (Instrument.Trades == null)
                    return;

                var strategy = Strategy;
                // The position before this notification is kept so that netting later handles only
                // the increase; for example, with 3 already filled and 5 reported, only 2 is
                // netted.
                var previousQuantity = FilledPrice2;

                double mul;

                // Every buy side gives +1 and any other side gives -1, so a sell filled for 4
                // yields q1 = -4.
                if (trade.RequestSide == Side.Buy || trade.RequestSide == Side.BuyToOpen || trade.RequestSide == Side.BuyToClose)
                    mul = 1;
                else
                    mul = -1;
                var q1 = mul * trade.FilledQuantity;
                // q2 equals q1 unless the feed reports a second-currency filled quantity, which
                // then takes its place with the same sign.
                var q2 = q1;
                if (trade.FilledQuantitySecondCurrency.HasValue)
                    q2 = mul * trade.FilledQuantitySecondCurrency.Value;

                // A notification with no filled quantity carries nothing to record or net, so it
                // is ignored before the status is changed, unless it rejects or cancels the order.
                if (Math.Abs(q2) < double.Epsilon && trade.Status != OrderStatus.NoExec && trade.Status != OrderStatus.Cancelled)
                    return;

                // The status is stored before the switch, so even statuses that return early are
                // kept.
                Status2 = trade.Status;

                switch (Status2)
                {
                    // For concluded fills the price and quantities are taken only if the feed
                    // reports a nonzero fill. EndDate and the instrument's bid, ask and exchange
                    // rate are recorded as the fill snapshot.
                    case OrderStatus.Filled:
                    case OrderStatus.PartialAndConcluded:
                        if (Math.Abs(trade.FilledQuantity) > double.Epsilon)
                        {
                            FilledPrice3 = trade.FilledPrice;
                            if (funcBid != null)
                                FilledPrice3 = funcBid(FilledPrice3);
                            FilledPrice2 = q1;
                            Commission2 = q2;
                        }

                        EndDate = DateTime.Now;

                        if (Instrument != null)
                        {
                            FilledAsk = Instrument.Ask;
                            FilledBid = Instrument.Bid;

                            if (Instrument.Strategy != null && Instrument.Strategy.MonetaryExchangeInfo != null)
                                ExchangeRate = Instrument.Strategy.MonetaryExchangeInfo.CurrentExchangeRate;
                        }

                        {
                            var current = Strategy;
                            if (current != null)
                                current.SetThreadSafeFlag();
                        }
                        break;
                    // Partial and in-book updates record fills the same way but set no EndDate and
                    // take no bid/ask snapshot.
                    case OrderStatus.Partial:
                    case OrderStatus.InBook:
                        if (Math.Abs(trade.FilledQuantity) > double.Epsilon)
                        {
                            FilledPrice3 = trade.FilledPrice;
                            if (funcBid != null)
                                FilledPrice3 = funcBid(FilledPrice3);
                            FilledPrice2 = q1;
                            Commission2 = q2;
                        }

                        if (Instrument != null && Instrument.Strategy != null && Instrument.Strategy.MonetaryExchangeInfo != null)
                            ExchangeRate = Instrument.Strategy.MonetaryExchangeInfo.CurrentExchangeRate;
                        break;
                    // A rejection or cancel clears the fill and returns before netting, broker
                    // costs and recalculation. With Commission2 null, FilledQuantityPosition falls
                    // back to FilledPrice2, which is now 0.
                    case OrderStatus.NoExec:
                    case OrderStatus.Cancelled:
                        FilledPrice3 = 0;
                        FilledPrice2 = 0;
                        Commission2 = null;
                        return;
                    default:
                        return;
                }

                // For this future type the underlying's last price is recorded. A net price comes
                // from GetNetPrice only when the expiry is a real date; with MinValue or MaxValue
                // the raw and net prices are equal. The future's bid and ask replace the snapshot
                // taken above.
                if (FilledPrice2 != 0)
                {
                    var future = Instrument as UnderlyingFutureFendetixCrypto;
                    if (future != null && future.Underlying != null)
                    {
                        var rawPrice = future.Underlying.Last;
                        var netPrice = rawPrice;

                        if (future.ExpiryDate != DateTime.MinValue && future.ExpiryDate != DateTime.MaxValue)
                            netPrice = future.Underlying.GetNetPrice(EndDate, future.ExpiryDate, rawPrice);

                        UnderlyingRawPrice = rawPrice;
                        UnderlyingNetPrice = netPrice;
                        FilledBid = future.Bid;
                        FilledAsk = future.Ask;
                    }
                }

                if (Math.Abs(FilledPrice2) > double.Epsilon && Instrument != null && Instrument.Trades != null && Instrument.Trades.Trades != null)
                {
                    // A negative remaining means the position shrank, and then only earlier short
                    // paper trades can absorb it.
                    var remaining = FilledPrice2 - previousQuantity;

                    var trades = new List<Trade>();

                    // Earlier paper trades are consumed oldest first (FIFO) by creation time. Only
                    // same-signed quantity is matched, so a long fill releases earlier long paper
                    // trades and a short fill earlier short ones.
                    var strTrades = Instrument.Trades.Trades.OrderBy(delegate (Trade t) { return t.CreatedAt; }).GetEnumerator();
                    try
                    {
                        while (strTrades.MoveNext())
                        {
                            var t = strTrades.Current;

                            // Only filled paper-trading trades are netted, so a real-market fill
                            // replaces the paper trades that stood for it and leaves other
                            // real-market trades alone.
                            if (t.Status2 == OrderStatus.Filled && t.CompletionReason2 == OrderCompletionReason.PAPER_TRADING && t.FilledPrice2 != 0)
                            {
                                // Source is copied from each matching paper trade, so the last one
                                // visited before the loop stops wins.
                                Source = t.Source;

                                // Example: with t holding 1.5 and remaining 2, the difference is
                                // 1.5, t drops to 0 and 0.5 is carried to the next trade.
                                if (t.FilledPrice2 > 0 && remaining > 0)
                                {
                                    var difference = Math.Min(t.FilledPrice2, remaining);
                                    t.FilledPrice2 -= difference;
                                    remaining -= difference;
                                }

                                if (t.FilledPrice2 < 0 && remaining < 0)
                                {
                                    // Mirror of the long case: with t at -3 and remaining -1,
                                    // difference2 is -1, so t becomes -2 and remaining 0.
                                    var difference2 = -Math.Min(-t.FilledPrice2, -remaining);
                                    t.FilledPrice2 -= difference2;
                                    remaining -= difference2;
                                }

                                // Trades driven to zero are only collected here and are removed
                                // after the walk is finished.
                                if (Math.Abs(t.FilledPrice2) < double.Epsilon)
                                    trades.Add(t);
                            }

                            // The walk stops as soon as the new fill is fully absorbed, which
                            // leaves later trades untouched.
                            if (Math.Abs(remaining) < double.Epsilon)
                                break;
                        }
                    }
                    finally
                    {
                        // The enumerator is disposed in finally, so an exception in the loop still
                        // releases it.
                        strTrades.Dispose();
                    }

                    foreach (Trade t in trades)
                    {
                        Instrument.Trades.RemoveTrade(t, true);
                    }
                }

                // Broker costs use GetFilledQuantity, which falls back to Quantity when the filled
                // position is zero.
                UpdateBrokerCosts(GetFilledQuantity());
                Instrument.Trades.ReCalculate();
                NotifyChanged();

                // Only real-market completions raise the auto-trade event, using the strategy
                // captured at entry.
                if (CompletionReason == OrderCompletionReason.REAL_MARKET && strategy != null)
                    strategy.FireOnAddFullAutoTrade(Security, this);

                if (strategy != null)
                    strategy.Changed = true;
            }
            catch (Exception ex)
            {
                // Swallowing the exception means fields already set before the failure stay as
                // they are.
                Logger.Iceberg.Error(ex);
            }
        }

        #region Funcs
 
        /// <summary>
        /// The security-currency amount is converted to the base currency by ConvertToBase.
        /// </summary>
        public override double Amount
        {
            get
            {
                return ConvertToBase(Amount_SecurityCurrency);
            }
        }

        /// <summary>
        /// A nonzero Rho2 divides the position, so a position of 10 with Rho2 2 gives 5. A zero
        /// Rho2 returns the position unchanged instead of dividing by zero.
        /// </summary>
        public override double Amount_SecurityCurrency
        {
            get
            {
                if (Rho2 != 0)
                {
                    return FilledQuantityPosition / Rho2;
                }

                return FilledQuantityPosition;
            }
        }

        /// <summary>
        /// Commission2, when set, wins over FilledPrice2; a cancel clears it to null so the cleared
        /// FilledPrice2 is used.
        /// </summary>
        public override double FilledQuantityPosition
        {
            get
            {
                if (Commission2 == null)
                {
                    return FilledPrice2;
                }

                return Commission2.GetValueOrDefault();
            }
        }

        /// <summary>
        /// The rate is 1 unless the strategy's exchange mode is UNDERLYING, in which case it is
        /// UnderlyingNetPrice as recorded by the notification path. The setter discards any value.
        /// </summary>
        public override double FilledExchangeRate
        {
            get
            {
                if (Instrument == null)
                {
                    return 1;
                }

                if (Instrument.Strategy == null)
                {
                    return 1;
                }

                if (Instrument.Strategy.MonetaryExchangeInfo == null)
                {
                    return 1;
                }

                if (Instrument.Strategy.MonetaryExchangeInfo.ExchangeMode == StrategyMonetaryExchangeMode.UNDERLYING)
                {
                    return UnderlyingNetPrice;
                }
                return 1;
            }

            set
            {
            }
        }

        internal PaperTrade3(galdaLio.Security security, double quantity, TradeLimitPrice limitMode, double price = 0, OrderSource source = OrderSource.MANUAL)
            : base(security, quantity, limitMode, price, source)
        { }

        internal PaperTrade3(galdaLio.Security security, SingleRealMarketOrder order)
            : base(security, order)
        { }

        internal PaperTrade3(Trade t)
            : base(t)
        { }

        /// <summary>
        /// Used only by DeserializeFrom, which fills the state from the stream afterwards.
        /// </summary>
        private PaperTrade3()
            : base()
        { }
 
        /// <summary>
        /// Return a copy of the Trade object.
        /// </summary>
        /// <returns>Return a copy of the Trade object.</returns>
        public override Trade CreateCopy()
        {
            // Copying through the copy constructor keeps the copy a PaperTrade3, so it keeps these
            // overrides.
            return new PaperTrade3(this);
        }

        /// <summary>
        /// Repeated calls do nothing after the first, because _disposed is set before the base
        /// runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                _disposed = true;
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Dispose managed methods
        /// </summary>
        public void ReleaseResources()
        {
            Dispose(true);
        }

        #endregion

        #region GetQuantity
        /// <summary>
        /// Returns the ordered Quantity until a fill state is reached, then the filled position,
        /// and 0 once the order is rejected or cancelled. InBook and other states keep Quantity.
        /// </summary>
        public override double GetQuantity()
        {
            double quantity = Quantity;
            OrderStatus OrderStatus = Status2;
            switch (OrderStatus)
            {
                case OrderStatus.Partial:
                case OrderStatus.Filled:
                case OrderStatus.PartialAndConcluded:
                    quantity = FilledQuantityPosition;
                    break;
                case OrderStatus.NoExec:
                case OrderStatus.Cancelled:
                    quantity = 0;
                    break;
                default:
                    break;
            }

            return quantity;
        }

        #endregion

        #region GetFilledQuantity
        /// <summary>
        /// Unlike GetQuantity, a fill state with a zero position keeps Quantity: Filled with
        /// position 0 and Quantity 4 gives 4 here but 0 from GetQuantity.
        /// </summary>
        public override double GetFilledQuantity()
        {
            double quantity = Quantity;
            var OrderStatus = Status2;
            switch (OrderStatus)
            {
                case OrderStatus.Partial:
                case OrderStatus.Filled:
                case OrderStatus.PartialAndConcluded:
                    var q = FilledQuantityPosition;
                    if (Math.Abs(q) > double.Epsilon)
                    {
                        quantity = q;
                    }
                    break;
                case OrderStatus.NoExec:
                case OrderStatus.Cancelled:
                    quantity = 0;
                    break;
                default:
                    break;
            }

            return quantity;
        }

        #endregion

        #region SetQuantity
        /// <summary>
        /// In the Filled state the new quantity also becomes Commission2, and FilledPrice2 becomes
        /// quantity divided by the fill price; 100 at price 25 gives 4, and a zero price leaves
        /// 100. Direction is set once from the first nonzero quantity, 1 for positive and 2 for
        /// negative.
        /// </summary>
        public override void SetQuantity(double quantity)
        {
            Quantity = quantity;
            if (Status2 == OrderStatus.Filled)
            {
                Commission2 = quantity;
                double price = GetFilledPrice();
                FilledPrice2 = price != 0 ? quantity / price : quantity;
            }

            UpdateBrokerCosts(0);

            // When Direction is already set, or the quantity is zero, the method returns here, so
            // NotifyChanged and the strategy flag run only on the call that sets Direction.
            if (Direction != 0)
                return;

            if (Math.Abs(quantity) < double.Epsilon)
                return;

            if (quantity > 0)
            {
                Direction = 1;
            }
            else
            {
                Direction = 2;
            }

            NotifyChanged();
            var str = Strategy;
            if (str == null)
                return;
            str.Changed = true;
        }

        #endregion

        #region SetFilledQuantity
        /// <summary>
        /// Has no effect unless the trade is Filled or PartialAndConcluded. It then derives
        /// FilledPrice2 the same way as SetQuantity and sets Direction only once.
        /// </summary>
        public override void SetFilledQuantity(double quantity)
        {
            if (Status2 != OrderStatus.Filled && Status2 != OrderStatus.PartialAndConcluded)
                return;

            Commission2 = quantity;
            double price = GetFilledPrice();
            FilledPrice2 = price != 0 ? quantity / price : quantity;
            UpdateBrokerCosts(0);

            if (Direction != 0)
                return;

            if (quantity == 0)
                return;

            if (quantity > 0)
            {
                Direction = 1;
            }
            else
            {
                Direction = 2;
            }

            NotifyChanged();
            var str = Strategy;
            if (str == null)
                return;
            str.Changed = true;
        }

        #endregion

        #region SetFilledPrice
        /// <summary>
        /// Stores the price in FilledPrice3 and derives FilledPrice2 as GetFilledQuantity divided
        /// by it; 100 at 20 gives 5, and a zero price keeps 100. Unlike the quantity setters, it
        /// always notifies.
        /// </summary>
        public override void SetFilledPrice(double Price, double? forcedFilledQuantitySecondCurrency = null)
        {
            FilledPrice3 = Price;
            var q = GetFilledQuantity();
            FilledPrice2 = Price != 0 ? q / Price : q;
            UpdateBrokerCosts(0);
            NotifyChanged();
            //redraw strategy view
            var str = Strategy;
            if (str == null)
                return;
            str.Changed = true;
        }

        #endregion
        #region GetRealized

        /// <summary>
        /// Realized profit exists only when this trade's quantity is opposite in sign to
        /// PrevQuantity. The closed amount is capped at |PrevQuantity| and valued as
        /// (1/PrevAveragePrice - 1/price) * q * PointValue * LotSize. Example: PrevQuantity 5 at
        /// 20000 and quantity -3 at 25000 give q = 3, dif = 0.00001, so 0.00003 * PointValue *
        /// LotSize.
        /// </summary>
        public override double GetRealized_AssetCurrency()
        {
            var quantity = FilledQuantityPosition;
            // With no filled position yet, the ordered Quantity stands in for it.
            if (Math.Abs(quantity) < double.Epsilon)
                quantity = Quantity;
            if (Math.Abs(quantity) < double.Epsilon)
                return 0;

            if (Math.Abs(PrevQuantity) < double.Epsilon)
                return 0;

            if (PrevAveragePrice == 0)
                return 0;

            if (quantity > 0)
            {
                if (PrevQuantity > 0)
                {
                    return 0;
                }
            }
            else if (quantity < 0)
            {
                if (PrevQuantity < 0)
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }

            if (Instrument == null)
                return 0;

            double price = GetFilledPrice();
            if (price == 0)
                return 0;

            // q takes the sign opposite to quantity; when quantity is -8 against PrevQuantity 5, q
            // would be 8 but is capped to PrevQuantity, giving 5.
            var q = -quantity;
            if (Math.Abs(PrevQuantity) < Math.Abs(q))
            {
                q = PrevQuantity;
            }

            var dif = (1 / PrevAveragePrice) - (1 / price);

            return dif * q * Instrument.PointValue * Instrument.LotSize;
        }

        /// <summary>
        /// The asset-currency result is scaled by FilledExchangeRate, which is 1 unless the
        /// strategy uses UNDERLYING exchange mode.
        /// </summary>
        public override double GetRealized()
        {
            if (Instrument == null)
            {
                return 0;
            }

            return GetRealized_AssetCurrency() * FilledExchangeRate;
        }

        /// <summary>
        /// Resets the cache slots and the greek realized values. part0, part1 and Adjustment all
        /// receive the asset-currency realized value, while DeltaRealizedValue receives the
        /// converted value from GetRealized. The parts from part2 on are always 0.
        /// </summary>
        public void GetRealizedParts(out double part0, out double part1, out double part2, out double part3, out double part4, out double part5, out double part6)
        {
            part2 = part3 = part4 = part5 = part6 = 0;

            CacheSlotC = CacheSlotB = CacheSlotA = CacheSlotD = 0;
            RhoRealizedValue = VegaRealizedValue = ThetaRealizedValue = GammaRealizedValue = 0;

            part0 = part1 = Adjustment = GetRealized_AssetCurrency();

            var realized = GetRealized();
            DeltaRealizedValue = realized;
        }

        /// <summary>
        /// Every output is set to 0 except npvQ, which receives NetPrice.
        /// </summary>
        public void GetAtNowParts(double rawPrice, double NetPrice, out double npvQ, out double amount, out double expoAssetCurr, out double expo, out double order, out double nulled)
        {
            npvQ = amount = expoAssetCurr = expo = order = nulled = 0;

            npvQ = NetPrice;
        }
        #endregion

        /// <summary>
        /// Simulates an immediate fill and returns false when Quantity is zero or no usable price
        /// is found; in the no-price case the order is first set to Cancelled.
        /// </summary>
        public override bool PlacePaperTrading()
        {
            if (Math.Abs(Quantity) < double.Epsilon)
                return false;

            // A market paper fill takes its price from Commission with no slippage, and a zero
            // value cancels the order.
            if (LimitPrice == TradeLimitPrice.MARKET)
            {
                FilledPrice3 = Commission;
                Slippage = 0;

                if (Math.Abs(FilledPrice3) < double.Epsilon)
                {
                    SetOrderStatus(OrderStatus.Cancelled, true);
                    return false;
                }

                if (Instrument != null && Instrument.Strategy != null && Instrument.Strategy.MonetaryExchangeInfo != null)
                    ExchangeRate = Instrument.Strategy.MonetaryExchangeInfo.CurrentExchangeRate;
            }
            else
            {
                double fillPrice = GetFilledPrice();

                // A nonzero limit paper fill is clamped up to the minimum tick, except for
                // settlements. An option with no usable price falls back to its theoretical quote.
                if (Source != OrderSource.SETTLEMENT && Instrument != null)
                    if (fillPrice > double.Epsilon && fillPrice < Instrument.MinTick)
                        fillPrice = Instrument.MinTick;
                // SetFilledPrice also rewrites FilledPrice2 here, but that value is replaced below
                // from Quantity.
                SetFilledPrice(fillPrice);

                if (FilledPrice3 < double.Epsilon)
                {
                    if (Instrument is Option o)
                    {
                        SetFilledPrice(o.TheoreticalQuote.Price);
                    }
                }

                if (FilledPrice3 < double.Epsilon)
                {
                    SetOrderStatus(OrderStatus.Cancelled, true);
                    return false;
                }

                if (Instrument != null && Instrument.Strategy != null && Instrument.Strategy.MonetaryExchangeInfo != null)
                    ExchangeRate = Instrument.Strategy.MonetaryExchangeInfo.CurrentExchangeRate;
            }

            // Both checks above ensure FilledPrice3 is nonzero before the division. Quantity 200
            // at price 50 gives FilledPrice2 = 4 and Commission2 = 200.
            Commission2 = Quantity;
            FilledPrice2 = Quantity / FilledPrice3;

            // This completion reason is the mark that the notification path looks for when it
            // later replaces paper trades with a real fill.
            CompletionReason2 = OrderCompletionReason.PAPER_TRADING;
            SetOrderStatus(OrderStatus.Filled, true);

            if (Commission2.HasValue)
            {
                if (Math.Abs(Commission2.Value) > double.Epsilon)
                {
                    // eceu starts at the full paper quantity and shrinks as earlier trades absorb
                    // it, just as remaining does in the notification path.
                    var eceu = Commission2.Value;

                    var trades = new List<Trade>();

                    var strTrades = Instrument.Trades.Trades.OrderBy(delegate (Trade t) { return t.CreatedAt; }).GetEnumerator();
                    try
                    {
                        while (strTrades.MoveNext())
                        {
                            var t = strTrades.Current;

                            // Paper netting works on Quantity, using the same FIFO and
                            // same-sign rules as the notification path. It considers any trade
                            // with a nonzero completion reason.
                            if (t.CompletionReason != 0)
                            {
                                if (t.Quantity > 0 && eceu > 0)
                                {
                                    var difference = Math.Min(t.Quantity, eceu);
                                    t.Quantity -= difference;
                                    eceu -= difference;
                                }

                                if (t.Quantity < 0 && eceu < 0)
                                {
                                    var difference2 = -Math.Min(-t.Quantity, -eceu);
                                    t.Quantity -= difference2;
                                    eceu -= difference2;
                                }

                                if (Math.Abs(t.Quantity) < double.Epsilon)
                                    trades.Add(t);
                            }

                            if (Math.Abs(eceu) < double.Epsilon)
                                break;
                        }
                    }
                    finally
                    {
                        strTrades.Dispose();
                    }

                    foreach (Trade t in trades)
                    {
                        Instrument.Trades.RemoveTrade(t, true);
                    }
                }
            }
            // The same closing sequence as the notification path: broker costs, recalculation,
            // change notice and strategy redraw flag.
            UpdateBrokerCosts(GetFilledQuantity());
            Instrument.Trades.ReCalculate();
            NotifyChanged();
            {
                var s = Strategy;
                if (s != null)
                    s.Changed = true;
            }

            return true;
        }

        internal override void Serialize(System.IO.BinaryWriter binaryFile)
        {
            // The marker written here must match the value DeserializeFrom checks, or reading
            // returns null.
            SerializeWithVersion(binaryFile, 392293843);
        }

        /// <summary>
        /// Rewinds the stream, checks the leading marker and then reads a version int that
        /// ReadTradeState uses. A null stream or a wrong marker gives null. Disposing the
        /// BinaryReader also closes m, so the caller cannot reuse the stream.
        /// </summary>
        internal static PaperTrade3 DeserializeFrom(System.IO.MemoryStream m)
        {
            if (m == null)
                return null;

            m.Position = 0;

            using (var binaryFile = new System.IO.BinaryReader(m))
            {
                if (binaryFile.ReadInt32() == 392293843)
                {
                    int v = binaryFile.ReadInt32();
                    var s = new PaperTrade3();
                    ReadTradeState(binaryFile, s, v);
                    return s;
                }
            }
            return null;
        }
        #region properties

        /// <summary>
        /// Display text uses DataParser's comma number format, while the CSV form below uses its
        /// point format, both over FilledQuantityPosition.
        /// </summary>
        private string FilledQuantity_get_Formatted()
        {
            var value = FilledQuantityPosition;
            return value.ToString(DataParser.NumberFormatInfoComma);
        }

        /// <summary>
        /// Returns the position as a boxed double for the raw properties map.
        /// </summary>
        private object FilledQuantity_get()
        {
           return FilledQuantityPosition;
        }

        private string FilledQuantity_get_CSV()
        {
            var value = FilledQuantityPosition;
            return value.ToString(DataParser.NumberFormatInfoPoint);
        }
        #endregion

    }
}
