extern alias DataFeed038;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using zalneBex;
using lorriTix;
using lorriTix.RealMarket;
using beeUI;
using DataFeed;
using App.Charting;

namespace Cointegration
{
    internal sealed class PairOrder
    {
        private const int StreamSignature = 479046575;
        private const int StreamVersion = 3;

        private Guid orderId = Guid.NewGuid();
        private double target;
        private double filledQuantity;
        private TradeLimitPrice limitType;
        private double basePrice;
        private string comment = string.Empty;
        private OrderStatus status = OrderStatus.NoStatus;
        private double quantity;
        private Guid parentId = Guid.Empty;
        private OrderSmartMove smartMove;
        private readonly AssetSide leg;
        private CointegrationPair pair;
        private DateTime baseTime = DateTime.Now;
        private DateTime expiryTime = DateTime.MaxValue;
        private double price;
        private double fee;
        private int sequence = -1;

        /// <summary>
        /// When a position is given, quantity and fee are taken from its QuantityB and QuantityA.
        /// Expiry starts equal to the base time.
        /// </summary>
        public PairOrder(CointegrationPair pair, AssetSide leg, PairSpread position, double target, TradeLimitPrice limitType, double basePrice = 0d)
        {
            try
            {
                this.pair = pair;
                this.leg = leg;
                baseTime = DateTime.Now;
                expiryTime = baseTime;
                this.target = target;
                filledQuantity = 0d;
                this.limitType = limitType;
                quantity = 0d;
                fee = 0d;
                comment = string.Empty;
                status = OrderStatus.New;
                price = basePrice;
                this.basePrice = basePrice;
                parentId = Guid.Empty;
                if (position != null)
                {
                    quantity = position.Notional();
                    fee = position.Gain();
                }
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Copies a source order onto another pair. The smart move is cloned, the order gets a new
        /// OrderId, and sequence is not copied. A null source leaves the defaults in place.
        /// </summary>
        public PairOrder(CointegrationPair pair, PairOrder source)
        {
            try
            {
                this.pair = pair;
                if (source != null)
                {
                    target = source.target;
                    filledQuantity = source.filledQuantity;
                    limitType = source.limitType;
                    price = source.price;
                    basePrice = source.basePrice;
                    comment = source.comment;
                    status = source.status;
                    baseTime = source.baseTime;
                    expiryTime = source.expiryTime;
                    quantity = source.quantity;
                    fee = source.fee;
                    parentId = source.parentId;
                    if (source.smartMove != null)
                        smartMove = new OrderSmartMove(source.smartMove);
                    leg = source.Leg;
                }
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        private PairOrder(CointegrationPair pair, AssetSide leg)
        {
            try
            {
                this.pair = pair;
                this.leg = leg;
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        public CointegrationPair Pair
        {
            get { return pair; }
        }

        public AssetSide Leg
        {
            get { return leg; }
        }

        public Guid OrderId
        {
            get { return orderId; }
        }

        public SymbolSelection Symbol
        {
            get
            {
                if (Pair == null)
                    return null;
                if (Leg == AssetSide.AssetA)
                    return Pair.AssetAOrdersSymbol;
                if (Leg == AssetSide.AssetB)
                    return Pair.AssetBOrdersSymbol;
                return null;
            }
        }

        public string CurrencySymbol
        {
            get
            {
                SymbolSelection symbol = Symbol;
                if (symbol == null)
                    return string.Empty;
                return symbol.CurrencySymbol;
            }
        }

        public DateTime BaseTime
        {
            get { return baseTime; }
            set { baseTime = value; }
        }

        public DateTime ExpiryTime
        {
            get { return expiryTime; }
            set { expiryTime = value; }
        }

        public double Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }

        public double Fee
        {
            get { return fee; }
            set { fee = value; }
        }

        public OrderStatus Status
        {
            get { return status; }
        }

        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        public Guid ParentId
        {
            get { return parentId; }
            set { parentId = value; }
        }

        public double Target
        {
            get { return target; }
            set { target = value; }
        }

        public TradeLimitPrice LimitType
        {
            get { return limitType; }
        }

        public double BasePrice
        {
            get { return basePrice; }
        }

        /// <summary>
        /// Returns the signed filled amount, not a price.
        /// </summary>
        public double LastPrice
        {
            get { return filledQuantity; }
        }

        /// <summary>
        /// Signed value of the order amount at the exit price. Example: target 2, exit 10,
        /// PointValue 1, LotSize 1 gives -20. It is 0 without a symbol.
        /// </summary>
        public double Profit
        {
            get
            {
                SymbolSelection symbol = Symbol;
                if (symbol == null)
                    return 0d;
                double exitPrice = GetExitPrice();
                return -1d * GetTargetPrice() * exitPrice * symbol.PointValue * symbol.LotSize;
            }
        }

        public double CurrentValue
        {
            get { return ComputeExposure(); }
        }

        public OrderSmartMove SmartMove
        {
            get { return smartMove; }
            set { smartMove = value; }
        }

        public int Sequence
        {
            get { return sequence; }
            set { sequence = value; }
        }

        /// <summary>
        /// Applies a broker update to this order. Only updates whose ID equals parentId are used,
        /// so an order that was never placed (parentId empty) ignores every update.
        /// </summary>
        public void Process(IDataFeed feed, SingleRealMarketOrder order)
        {
            if (order == null)
                return;

            Logger.Overspread.Info("Order update: " + order.ToString());
            if (parentId == Guid.Empty)
                return;
            if (order.ID != parentId)
                return;
            if (Symbol == null)
                return;

            // Buys and buy-to-cover count as positive and all other sides as negative, so a filled
            // sell of 5 is stored as -5.
            int sign;
            if (order.RequestSide == Side.Buy || order.RequestSide == Side.BuyToCover)
                sign = 1;
            else
                sign = -1;
            double filled = sign * order.FilledQuantity;

            status = order.Status;
            switch (status)
            {
                case OrderStatus.Partial:
                case OrderStatus.Filled:
                    // A partial or full fill reporting zero quantity keeps the previous price and
                    // fill, so a blank report does not wipe a known fill.
                    if (Math.Abs(order.FilledQuantity) > double.Epsilon)
                    {
                        price = order.FilledPrice;
                        filledQuantity = filled;
                    }
                    break;
                // The closed status is 038's PartialAndConcluded: its order ends keeping its fill,
                // as 027's PaperTrade3 handles it beside Filled (fill kept, end time stamped).
                case OrderStatus.PartialAndConcluded:
                    if (Math.Abs(order.FilledQuantity) > double.Epsilon)
                    {
                        price = order.FilledPrice;
                        filledQuantity = filled;
                    }
                    // Closing stamps the expiry with the local clock, not a time from the broker.
                    ExpiryTime = DateTime.Now;
                    break;
                // Canceled and rejected orders clear the fill and return early, so the leg
                // position is not recalculated here.
                case OrderStatus.Cancelled:
                case OrderStatus.NoExec:
                    price = 0d;
                    filledQuantity = 0d;
                    return;
                default:
                    return;
            }

            RecalculatePosition();
        }

        /// <summary>
        /// Asks the leg's trade list to recalculate when it is a PairSpread. Any other type, or a
        /// missing pair or action set, is skipped without error.
        /// </summary>
        private void RecalculatePosition()
        {
            if (Pair == null || Pair.AssetsActions == null)
                return;

            object trades = null;
            if (Leg == AssetSide.AssetA)
                trades = Pair.AssetsActions.TradesA;
            else if (Leg == AssetSide.AssetB)
                trades = Pair.AssetsActions.TradesB;

            PairSpread position = trades as PairSpread;
            if (position != null)
                position.Recalculate();
        }

        public double GetEntryPrice()
        {
            switch (status)
            {
                case OrderStatus.Partial:
                case OrderStatus.Filled:
                case OrderStatus.PartialAndConcluded:
                    return filledQuantity;
                case OrderStatus.Cancelled:
                case OrderStatus.NoExec:
                    return 0d;
                default:
                    return target;
            }
        }

        /// <summary>
        /// Manual limits (038's USER_DEFINED_PRICE) always use the stored price, even zero. Other limits use a stored price
        /// above zero, then zero once canceled or rejected. Otherwise the price comes from the
        /// current quote.
        /// </summary>
        public double GetExitPrice()
        {
            if (limitType == TradeLimitPrice.USER_DEFINED_PRICE)
                return price;
            if (price > 0d)
                return price;
            if (status == OrderStatus.NoExec || status == OrderStatus.Cancelled)
                return 0d;
            return CalculateLimitPrice(limitType, basePrice, target);
        }

        /// <summary>
        /// Signed amount used for profit, exposure and display. A partial fill of zero keeps the
        /// target, while Filled and Closed always use the fill, even if it is zero.
        /// </summary>
        public double GetTargetPrice()
        {
            double result = target;
            switch (status)
            {
                case OrderStatus.Partial:
                    if (filledQuantity != 0d)
                        result = filledQuantity;
                    break;
                case OrderStatus.Filled:
                case OrderStatus.PartialAndConcluded:
                    result = filledQuantity;
                    break;
                case OrderStatus.Cancelled:
                case OrderStatus.NoExec:
                    result = 0d;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Only Filled, Closed, Canceled and Rejected change other fields or trigger a
        /// recalculation. Any other status is stored and the method returns at once.
        /// </summary>
        public void SetStatus(OrderStatus newStatus, bool recalculate = true)
        {
            status = newStatus;
            switch (newStatus)
            {
                case OrderStatus.Filled:
                case OrderStatus.PartialAndConcluded:
                    ExpiryTime = DateTime.Now;
                    break;
                case OrderStatus.Cancelled:
                case OrderStatus.NoExec:
                    price = 0d;
                    filledQuantity = 0d;
                    break;
                default:
                    return;
            }

            if (recalculate)
                RecalculatePosition();
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            double amount = GetTargetPrice();
            if (amount > 0d)
                builder.Append("Buy ");
            if (amount < 0d)
            {
                amount = -amount;
                builder.Append("Sell ");
            }
            builder.Append(amount.ToString("0.##", CultureInfo.InvariantCulture)).Append(' ');

            SymbolSelection symbol = Symbol;
            if (symbol != null)
                builder.Append(symbol.Name);

            return builder.ToString().Trim();
        }

        public static string StatusText(OrderStatus value)
        {
            switch (value)
            {
                case OrderStatus.New:
                    return "New";
                // Submitted is 038's InBook (shown there as placed).
                case OrderStatus.InBook:
                    return "Submitted";
                case OrderStatus.Partial:
                    return "Partially filled";
                case OrderStatus.Filled:
                    return "Filled";
                case OrderStatus.Cancelled:
                    return "Canceled";
                case OrderStatus.NoExec:
                    return "Rejected";
                case OrderStatus.NoStatus:
                    return "None";
                case OrderStatus.PartialAndConcluded:
                    return "Closed";
                default:
                    return string.Empty;
            }
        }

        public static string LimitTypeText(TradeLimitPrice value)
        {
            switch (value)
            {
                case TradeLimitPrice.MARKET:
                    return "Market";
                case TradeLimitPrice.Aggressive:
                    return "Market + tick";
                case TradeLimitPrice.IMPROVE:
                    return "Best + tick";
                case TradeLimitPrice.SPLIT:
                    return "Mid price";
                case TradeLimitPrice.HIT_TAKE_PLUS:
                    return "Market - tick";
                case TradeLimitPrice.BID_ASK:
                    return "Bid/Ask";
                case TradeLimitPrice.JOIN:
                    return "Best";
                case TradeLimitPrice.Last:
                    return "Last";
                case TradeLimitPrice.USER_DEFINED_PRICE:
                    return "Manual";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Passes no price range, so the fallback is always the order's own base price.
        /// </summary>
        private double CalculateLimitPrice(TradeLimitPrice limit, double referencePrice, double amount)
        {
            return CalculatePrice(Symbol, limit, referencePrice, amount, null);
        }

        /// <summary>
        /// Falls back Bid or Ask to Last, then Last to Mid. Mid never recurses, so the chain always
        /// ends. It returns 0 when there is no symbol, no tick or no nonzero quote.
        /// </summary>
        private double GetMarketPrice(ProfitLossPrice priceType)
        {
            SymbolSelection symbol = Symbol;
            if (symbol == null)
                return 0d;

            Tick tick = TickCache.GetCurrentSnapshot(symbol);
            if (tick == null)
                return 0d;

            double bid = tick.BidPrice;
            double ask = tick.AskPrice;
            double last = tick.Price;

            switch (priceType)
            {
                case ProfitLossPrice.BID:
                    if (Math.Abs(bid) > double.Epsilon)
                        return bid;
                    return GetMarketPrice(ProfitLossPrice.LAST);
                case ProfitLossPrice.ASK:
                    if (Math.Abs(ask) > double.Epsilon)
                        return ask;
                    return GetMarketPrice(ProfitLossPrice.LAST);
                case ProfitLossPrice.LAST:
                case ProfitLossPrice.Close:
                    if (Math.Abs(last) > double.Epsilon)
                        return last;
                    return GetMarketPrice(ProfitLossPrice.MEDIAN);
                case ProfitLossPrice.MEDIAN:
                    if (Math.Abs(bid) > double.Epsilon && Math.Abs(ask) > double.Epsilon)
                        return (bid + ask) * 0.5;
                    if (Math.Abs(last) > double.Epsilon)
                        return last;
                    if (Math.Abs(ask) > double.Epsilon)
                        return ask;
                    if (Math.Abs(bid) > double.Epsilon)
                        return bid;
                    return 0d;
                // Auto (038's MARKET: 027 prices it as the MARKET limit) picks the side a fill would
                // hit: the ask for a positive target, the bid for a negative one, and last for zero.
                case ProfitLossPrice.MARKET:
                    double amount = Target;
                    if (amount > 0d)
                    {
                        if (Math.Abs(ask) > double.Epsilon)
                            return ask;
                        return GetMarketPrice(ProfitLossPrice.LAST);
                    }
                    if (amount < 0d)
                    {
                        if (Math.Abs(bid) > double.Epsilon)
                            return bid;
                        return GetMarketPrice(ProfitLossPrice.LAST);
                    }
                    return GetMarketPrice(ProfitLossPrice.LAST);
                default:
                    return 0d;
            }
        }

        /// <summary>
        /// Prices a limit from the current quote. A positive amount is a buy and a negative one a
        /// sell. A null symbol, a zero amount, the Last type, no tick or no usable quote all return
        /// the fallback. The fallback is the last bar price of range when it has bars, otherwise
        /// referencePrice.
        /// </summary>
        public static double CalculatePrice(SymbolSelection symbol, TradeLimitPrice limit, double referencePrice, double amount, ChartFeedSubscriber range)
        {
            double fallback = ResolveBasePrice(range, referencePrice);
            if (symbol == null)
                return fallback;
            if (Math.Abs(amount) < double.Epsilon)
                return fallback;
            if (limit == TradeLimitPrice.Last)
                return fallback;

            Tick tick = TickCache.GetCurrentSnapshot(symbol);
            if (tick == null)
                return fallback;

            double bid = tick.BidPrice;
            double ask = tick.AskPrice;
            // A missing bid or ask is filled in from the last trade price. If one is still zero,
            // the quote is unusable.
            if (Math.Abs(bid) < double.Epsilon)
                bid = tick.Price;
            if (Math.Abs(ask) < double.Epsilon)
                ask = tick.Price;
            if (Math.Abs(bid) < double.Epsilon || Math.Abs(ask) < double.Epsilon)
                return fallback;

            double tickSize = 0d;
            IDataFeed feed = AvailableDataFeeds.GetBySymbolSelection(symbol);
            if (feed != null)
                tickSize = feed.GetMinTick(symbol, (bid + ask) * 0.5);
            // With no feed tick size, or a tick size below epsilon, a tick of 0.01 is assumed.
            if (tickSize < double.Epsilon)
                tickSize = 0.01;

            // Example with bid 10.00, ask 10.04 and tick 0.01. For a buy, Market gives 10.04,
            // MarketPlusTick 10.05, BestPlusTick 10.01, MarketMinusTick 10.03 and Best 10.00. A
            // sell mirrors these across the spread. The 038 names are those 027's
            // Security.GetLimitPrice prices the same way: MarketPlusTick = Aggressive,
            // BestPlusTick = IMPROVE, MidPrice = SPLIT, MarketMinusTick = HIT_TAKE_PLUS,
            // Best = JOIN.
            switch (limit)
            {
                case TradeLimitPrice.MARKET:
                case TradeLimitPrice.BID_ASK:
                    return amount > 0d ? ask : bid;
                case TradeLimitPrice.Aggressive:
                    return amount > 0d ? ask + tickSize : bid - tickSize;
                case TradeLimitPrice.IMPROVE:
                    return amount > 0d ? bid + tickSize : ask - tickSize;
                case TradeLimitPrice.SPLIT:
                    // Rounds the mid to a whole number of ticks: (10.00 + 10.04) / 2 / 0.01 =
                    // 1002, which gives 10.02. The int cast limits price divided by tick to the
                    // int range.
                    return (int)Math.Round((bid + ask) / 2d / tickSize, 0) * tickSize;
                case TradeLimitPrice.HIT_TAKE_PLUS:
                    return amount > 0d ? ask - tickSize : bid + tickSize;
                case TradeLimitPrice.JOIN:
                    return amount > 0d ? bid : ask;
                default:
                    return fallback;
            }
        }

        /// <summary>
        /// Uses the range's last bar only when at least one bar exists, so an empty range still
        /// gives the fallback.
        /// </summary>
        private static double ResolveBasePrice(ChartFeedSubscriber range, double fallback)
        {
            if (range == null || range.barSeries == null)
                return fallback;
            if (range.barSeries.Count >= 1)
                return range.barSeries.GetLastPrice();
            return fallback;
        }

        /// <summary>
        /// Valued only when the order amount and Fee have opposite signs. Otherwise, or when either
        /// is zero, the result is 0.
        /// </summary>
        public double ComputeExposure()
        {
            double amount = GetTargetPrice();
            if (Math.Abs(amount) < double.Epsilon)
                amount = target;
            if (Math.Abs(amount) < double.Epsilon)
                return 0d;
            if (Math.Abs(Fee) < double.Epsilon)
                return 0d;
            if (amount > 0d && Fee > 0d)
                return 0d;
            if (amount < 0d && Fee < 0d)
                return 0d;

            SymbolSelection symbol = Symbol;
            if (symbol == null)
                return 0d;

            // Quantity is used here as the reference price, and the closed size is capped at Fee.
            // Example: amount -5, Fee 2, exit 12, Quantity 10 gives 2 * 2 * PointValue * LotSize.
            double priceDifference = GetExitPrice() - Quantity;
            double closedAmount = -amount;
            if (Math.Abs(Fee) < Math.Abs(closedAmount))
                closedAmount = Fee;

            return closedAmount * priceDifference * symbol.PointValue * symbol.LotSize;
        }

        /// <summary>
        /// Marks the order filled at the computed limit price without going through a feed. A zero
        /// target is refused. SetStatus already recalculates, so the position is recalculated
        /// twice.
        /// </summary>
        public bool Submit()
        {
            if (Math.Abs(target) < double.Epsilon)
                return false;

            price = CalculateLimitPrice(limitType, basePrice, target);
            filledQuantity = target;
            SetStatus(OrderStatus.Filled, true);
            RecalculatePosition();
            return true;
        }

        /// <summary>
        /// Sends the order to the symbol's feed. It returns false, with nothing sent, when there is
        /// no symbol, no feed, no usable limit or market price, or no request.
        /// </summary>
        public bool PlaceOrder2()
        {
            SymbolSelection symbol = Symbol;
            if (symbol == null)
                return false;

            IDataFeed feed = AvailableDataFeeds.GetBySymbolSelection(symbol);
            if (feed == null)
                return false;

            OrderRequest request;
            if (limitType == TradeLimitPrice.MARKET)
            {
                request = feed.GetDefaultMarketOrder(symbol, target);
            }
            else
            {
                // The reference price of 0 means a missing quote gives 0, and that rejects the
                // order.
                double limitPrice = CalculateLimitPrice(limitType, 0d, target);
                if (limitPrice < double.Epsilon)
                    return false;

                ProfitLossPrice priceType = target > 0d ? ProfitLossPrice.ASK : ProfitLossPrice.BID;
                double marketPrice = GetMarketPrice(priceType);
                if (marketPrice < double.Epsilon)
                    return false;

                // A buy limit above the ask, or a sell limit below the bid, would fill at once as
                // a limit, so it is sent as a stop instead. Example: ask 10.04 with a buy limit at
                // 10.05 becomes a stop.
                OrderType orderType = OrderType.LIMIT;
                if (Math.Sign(target) == 1)
                {
                    if (limitPrice > marketPrice)
                        orderType = OrderType.STOP;
                }
                else if (Math.Sign(target) == -1)
                {
                    if (limitPrice < marketPrice)
                        orderType = OrderType.STOP;
                }

                request = feed.GetDefaultOrder(symbol, target, limitPrice, marketPrice, orderType);
            }

            if (request == null)
                return false;

            // The request gets its own copy of the smart move, or a disabled one, so later edits
            // here do not reach the placed order.
            if (smartMove != null)
            {
                request.SmartMove = new OrderSmartMove(smartMove);
            }
            else
            {
                OrderSmartMove disabledMove = new OrderSmartMove();
                disabledMove.Enabled = false;
                request.SmartMove = disabledMove;
            }

            request.IsManualOrder = false;
            request.Confirmed = beeSettings.brameDor.AutoOrders.NeverAskConfirm;

            string error = string.Empty;
            // The feed writes parentId, which Process and the ID-change handler later match
            // against.
            if (!feed.PlaceOrder(request, out parentId, out error))
            {
                if (string.IsNullOrEmpty(error))
                    error = "The order could not be placed.";
                Logger.Overspread.Info(error);
                beeDialogs.ShowTaskError("Order", error, false, null);
                return false;
            }

            // Follows broker ID changes so that later updates still match parentId.
            RealMarketOrder realOrder = RealMarketOrder.GetByID(parentId);
            if (realOrder != null)
                realOrder.Events.OnOrderIDChanged += new RealMarketOrderEvents.OnOrderIDChangedDelegate(OnOrderIdChanged);

            return true;
        }

        /// <summary>
        /// Builds the whole record in memory and then hands it to LoadSave.Write as one block,
        /// which Load reads back in full before parsing it.
        /// </summary>
        internal void Save(BinaryWriter writer)
        {
            if (writer == null)
                return;

            using (MemoryStream stream = new MemoryStream())
            {
                using (BinaryWriter output = new BinaryWriter(stream))
                {
                    output.Write(StreamSignature);
                    output.Write(StreamVersion);

                    // BinaryWriter.Write(string) throws on null, so null is turned into an empty
                    // string first.
                    if (string.IsNullOrEmpty(comment))
                        comment = string.Empty;

                    // A filled order saved without a valid price is repriced from the pair's price
                    // range, using the fill amount, or the target when the fill is not valid.
                    if (status == OrderStatus.Filled && !calneVo.Extensions.IsValidPrice(price) && Pair != null)
                    {
                        ChartFeedSubscriber range = Leg == AssetSide.AssetA ? Pair.AssetA : Pair.Actions;
                        SymbolSelection symbol = Leg == AssetSide.AssetA ? Pair.AssetAOrdersSymbol : Pair.AssetBOrdersSymbol;
                        double amount = filledQuantity;
                        if (!calneVo.Extensions.IsValidPrice(amount))
                            amount = target;
                        price = CalculatePrice(symbol, limitType, basePrice, amount, range);
                    }

                    // The field order and types here must match Load exactly. Adding a field needs
                    // a higher StreamVersion and a guarded read in Load.
                    output.Write(orderId.ToByteArray());
                    output.Write(target);
                    output.Write(filledQuantity);
                    output.Write((int)limitType);
                    output.Write(price);
                    output.Write(basePrice);
                    output.Write(comment);
                    output.Write((int)status);
                    output.Write(baseTime.Ticks);
                    output.Write(expiryTime.Ticks);
                    output.Write(quantity);
                    output.Write(fee);
                    output.Write(parentId.ToByteArray());
                    DataFeed038::DataFeed.SerializationSupport.Write(output, smartMove);
                    output.Write(Sequence);

                    calneVo.LoadSave.Write(writer, stream);
                }
            }
        }

        /// <summary>
        /// Returns null for a null reader or a wrong signature. Version 1 stored target, fill and
        /// fee as Int32, and version 3 added Sequence. Older records keep Sequence at its default.
        /// </summary>
        internal static PairOrder Load(BinaryReader reader, CointegrationPair pair, AssetSide leg)
        {
            if (reader == null)
                return null;

            using (MemoryStream stream = new MemoryStream())
            {
                calneVo.LoadSave.Read(reader, stream);
                stream.Seek(0L, SeekOrigin.Begin);

                using (BinaryReader input = new BinaryReader(stream))
                {
                    if (input.ReadInt32() != StreamSignature)
                        return null;

                    int version = input.ReadInt32();
                    // The private constructor skips all defaults set by the public constructors,
                    // so every field restored here comes only from the stream.
                    PairOrder order = new PairOrder(pair, leg) { orderId = new Guid(input.ReadBytes(16)) };
                    if (version < 2)
                    {
                        order.target = input.ReadInt32();
                        order.filledQuantity = input.ReadInt32();
                    }
                    else
                    {
                        order.target = input.ReadDouble();
                        order.filledQuantity = input.ReadDouble();
                    }
                    order.limitType = (TradeLimitPrice)input.ReadInt32();
                    order.price = input.ReadDouble();
                    order.basePrice = input.ReadDouble();
                    order.comment = input.ReadString();
                    order.status = (OrderStatus)input.ReadInt32();
                    order.baseTime = new DateTime(input.ReadInt64());
                    order.expiryTime = new DateTime(input.ReadInt64());
                    order.quantity = input.ReadDouble();
                    if (version < 2)
                        order.fee = input.ReadInt32();
                    else
                        order.fee = input.ReadDouble();
                    order.parentId = new Guid(input.ReadBytes(16));
                    order.smartMove = DataFeed038::DataFeed.SerializationSupport.ReadOrderSmartMove(input);
                    if (version > 2)
                        order.Sequence = input.ReadInt32();

                    return order;
                }
            }
        }

        /// <summary>
        /// Keeps parentId equal to the broker's current ID for this order.
        /// </summary>
        private void OnOrderIdChanged(Guid oldId, Guid newId)
        {
            parentId = newId;
        }

        internal sealed class PanelComponents
        {
            internal Dictionary<string, OrdersSymbolSettings> OrderSettingsByName;
            internal Tuple<SymbolSelection, OrdersSymbolSettings> SelectedSymbol;
            internal IContainer Container;
            internal DevComponents.DotNetBar.PanelEx Panel;
            internal System.Windows.Forms.ToolStripMenuItem MenuFirst;
            internal System.Windows.Forms.ToolStripMenuItem MenuSecond;
            internal System.Windows.Forms.ToolStripMenuItem MenuThird;
            internal System.Windows.Forms.ToolStripMenuItem MenuFourth;

            internal PanelComponents()
            {
            }
        }
    }
}
