/*
 * Tracks an order for one side of a cointegration pair, from creation through placement on the
 * pair's data feed, fill updates and binary persistence. A position is built for side A or B and
 * gets its symbol through the pair. PlaceOrder sends it to the feed, or SimulateFill fills it
 * locally. Feed updates then arrive through OnOrderUpdated, which matches them on the stored order
 * id and updates status, fill price and filled amount. After fills and some status changes, the
 * matching side's SpreadPosition is told to recalculate. Prices come from the symbol's last tick
 * with tick-size offsets, and Store and Load round-trip the fields through a versioned binary
 * block.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DataFeed;
using zalneBex;
using lorriTix;
using beeUI;

namespace SpreadGridViews
{
    internal sealed class PairOrderPosition
    {
        /// <summary>
        /// Written first in each stored block. Load returns null when the first integer it reads
        /// differs, which rejects data that isn't a stored position.
        /// </summary>
        private const int StorageSignature = 479046575;
        /// <summary>
        /// Load reads quantity, filled amount and risk value as 32-bit integers for versions below
        /// 2, and reads Attempts only above version 2, so raising this value needs matching
        /// branches in Load.
        /// </summary>
        private const int StorageVersion = 3;

        /// <summary>
        /// Identity of this object. Store persists it and Load restores it, but the copy
        /// constructor gives the copy a fresh value because it does not copy this field.
        /// </summary>
        private Guid _uuid = Guid.NewGuid();
        /// <summary>
        /// Set by feed fills, by SimulateFill and by Store's recomputation, and zeroed on cancel or
        /// reject. GetOrderPrice returns it whenever it is positive or the limit type is Fixed.
        /// </summary>
        private double _fillPrice;
        private OrderStatus _status = OrderStatus.None;
        private double _pnl;
        private double _riskValue;
        /// <summary>
        /// Optional. PlaceOrder copies it into limit requests, and when it is null a disabled smart
        /// move is sent instead.
        /// </summary>
        private OrderSmartMove _smartMove;

        private CointegrationPair _pair;
        private PairSide _side;
        private Guid _orderId = Guid.Empty;
        /// <summary>
        /// Holds the signed filled amount once a fill arrives through OnOrderUpdated or
        /// SimulateFill. GetCurrentQuantity and GetEffectiveQuantity read it in filled states.
        /// </summary>
        private double _price;
        private DateTime _openTime = DateTime.Now;
        /// <summary>
        /// Keeps MaxValue only on the private constructor path, and Load overwrites it there.
        /// </summary>
        private DateTime _closeTime = DateTime.MaxValue;
        private string _comment = string.Empty;
        private double _quantity;
        private TradeLimitPrice _limitPriceType;
        /// <summary>
        /// Keeps the price given at construction and is passed as the reference price to the limit
        /// calculation in GetOrderPrice, SimulateFill and Store.
        /// </summary>
        private double _stopPrice;
        /// <summary>
        /// Stays -1 until set. The copy constructor doesn't copy it, and Load restores it only from
        /// version 3 data.
        /// </summary>
        private int _attempts = -1;

        /// <summary>
        /// The price argument seeds both _fillPrice and _stopPrice, while the filled amount in
        /// _price starts at zero and the status starts as Pending. CloseTime starts equal to
        /// OpenTime rather than at the field's MaxValue default. When a position is given, its
        /// spread volume and spread value become Pnl and RiskValue, which CalculateProfitLoss later
        /// uses. Exceptions are logged and swallowed, so a throwing call on position leaves the
        /// fields set before it in place.
        /// </summary>
        public PairOrderPosition(CointegrationPair pair, PairSide side, SpreadPosition position, double quantity, TradeLimitPrice limitPriceType, double price = 0d)
        {
            try
            {
                _pair = pair;
                _side = side;
                _openTime = DateTime.Now;
                _closeTime = _openTime;
                _quantity = quantity;
                _price = 0d;
                _limitPriceType = limitPriceType;
                _fillPrice = 0d;
                _pnl = 0d;
                _riskValue = 0d;
                _comment = string.Empty;
                _status = OrderStatus.Pending;
                _fillPrice = price;
                _stopPrice = price;
                _orderId = Guid.Empty;

                if (position != null)
                {
                    _pnl = position.GetSpreadVolume();
                    _riskValue = position.GetSpreadValue();
                }
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Copies the order state from source onto another pair. Uuid is newly generated and
        /// Attempts stays -1 because neither is copied. With a null source only the pair is set,
        /// and the other fields keep their declared defaults.
        /// </summary>
        public PairOrderPosition(CointegrationPair pair, PairOrderPosition source)
        {
            try
            {
                _pair = pair;
                if (source != null)
                {
                    _quantity = source._quantity;
                    _price = source._price;
                    _limitPriceType = source._limitPriceType;
                    _fillPrice = source._fillPrice;
                    _stopPrice = source._stopPrice;
                    _comment = source._comment;
                    _status = source._status;
                    _openTime = source._openTime;
                    _closeTime = source._closeTime;
                    _pnl = source._pnl;
                    _riskValue = source._riskValue;
                    _orderId = source._orderId;
                    if (source._smartMove != null)
                        _smartMove = new OrderSmartMove(source._smartMove);
                    _side = source.Side;
                }
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Called only by Load, which sets every persisted field after construction.
        /// </summary>
        private PairOrderPosition(CointegrationPair pair, PairSide side)
        {
            try
            {
                _pair = pair;
                _side = side;
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        public CointegrationPair Pair
        {
            get { return _pair; }
        }

        public PairSide Side
        {
            get { return _side; }
        }

        public Guid Uuid
        {
            get { return _uuid; }
        }

        /// <summary>
        /// Gets the order symbol of this side from the pair. It is null when there is no pair or
        /// the side is neither AssetA nor AssetB. Value, CalculateProfitLoss and GetMarketPrice
        /// then return zero, and PlaceOrder returns false.
        /// </summary>
        public SymbolSelection Symbol
        {
            get
            {
                if (Pair == null)
                    return null;
                if (Side == PairSide.AssetA)
                    return Pair.AssetAOrdersSymbol;
                if (Side == PairSide.AssetB)
                    return Pair.AssetBOrdersSymbol;
                return null;
            }
        }

        /// <summary>
        /// Empty when no symbol can be resolved.
        /// </summary>
        public string CurrencyCode
        {
            get
            {
                SymbolSelection symbol = Symbol;
                if (symbol == null)
                    return string.Empty;
                return symbol.CurrencySymbol;
            }
        }

        public DateTime OpenTime
        {
            get { return _openTime; }
            set { _openTime = value; }
        }

        public DateTime CloseTime
        {
            get { return _closeTime; }
            set { _closeTime = value; }
        }

        public double Pnl
        {
            get { return _pnl; }
            set { _pnl = value; }
        }

        public double RiskValue
        {
            get { return _riskValue; }
            set { _riskValue = value; }
        }

        /// <summary>
        /// Has no setter. It changes only through OnOrderUpdated, SetStatus, SimulateFill and Load.
        /// </summary>
        public OrderStatus Status
        {
            get { return _status; }
        }

        public string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        public Guid OrderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }

        public double Quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }

        public TradeLimitPrice LimitPriceType
        {
            get { return _limitPriceType; }
        }

        public double StopPrice
        {
            get { return _stopPrice; }
        }

        public double Price
        {
            get { return _price; }
        }

        /// <summary>
        /// Negative of effective quantity times order price, point value and lot size. Example:
        /// quantity 2 at price 50 with point value 1 and lot size 100 gives -10000, so a positive
        /// quantity shows as a negative value.
        /// </summary>
        public double Value
        {
            get
            {
                SymbolSelection symbol = Symbol;
                if (symbol == null)
                    return 0d;

                double price = GetOrderPrice();
                return -1d * GetEffectiveQuantity() * price * symbol.PointValue * symbol.LotSize;
            }
        }

        public double ProfitLossValue
        {
            get { return CalculateProfitLoss(); }
        }

        public OrderSmartMove SmartMoveSetting
        {
            get { return _smartMove; }
            set { _smartMove = value; }
        }

        public int Attempts
        {
            get { return _attempts; }
            set { _attempts = value; }
        }

        /// <summary>
        /// Applies a feed update to this order. Updates for another order id, or updates that
        /// arrive before PlaceOrder has stored an id, are ignored. The order side decides the sign:
        /// the three buy sides give +1 and every other side gives -1, so a sell that filled 3 gives
        /// -3. Pending, Submitted and None copy the status and return without recalculating. Cancel
        /// and reject clear the fill and also return without recalculating, unlike SetStatus.
        /// </summary>
        public void OnOrderUpdated(IDataFeed feed, SingleRealMarketOrder order)
        {
            if (order == null)
                return;

            Logger.Overspread.Debug("" + order.ToString());

            if (_orderId == Guid.Empty)
                return;
            if (order.OrderID != _orderId)
                return;
            if (Symbol == null)
                return;

            int sign = 0;
            DataFeed.Side orderSide = order.Side;
            if (orderSide == DataFeed.Side.Buy || orderSide == DataFeed.Side.BuyToCover || orderSide == DataFeed.Side.BuyToOpen)
                sign = 1;
            else
                sign = -1;

            double filledQuantity = sign * order.FilledQuantity;
            // An update with nothing filled returns before the status is copied, unless the order
            // was cancelled or rejected.
            if (Math.Abs(filledQuantity) < double.Epsilon && order.Status != OrderStatus.Cancelled && order.Status != OrderStatus.Rejected)
                return;

            _status = order.Status;
            switch (_status)
            {
                case OrderStatus.Pending:
                case OrderStatus.Submitted:
                case OrderStatus.None:
                    return;

                // The update's filled amount replaces _price rather than being added to it, so
                // each update overwrites the previous amount.
                case OrderStatus.PartiallyFilled:
                    if (Math.Abs(order.FilledQuantity) > double.Epsilon)
                    {
                        _fillPrice = order.FilledPrice;
                        _price = filledQuantity;
                    }
                    break;

                case OrderStatus.Filled:
                case OrderStatus.Closed:
                    if (Math.Abs(order.FilledQuantity) > double.Epsilon)
                    {
                        _fillPrice = order.FilledPrice;
                        _price = filledQuantity;
                    }
                    // Close time is stamped on every Filled or Closed update, so repeated updates
                    // move it forward.
                    CloseTime = DateTime.Now;
                    break;

                case OrderStatus.Cancelled:
                case OrderStatus.Rejected:
                    _fillPrice = 0d;
                    _price = 0d;
                    return;
            }

            // Reached after partial, full or closed fills, and for any status without a case
            // above.
            RecalculatePairTrades();
        }

        /// <summary>
        /// Returns the order quantity until a fill arrives. In filled states it returns the signed
        /// filled amount, even when that amount is zero. After cancel or reject it returns zero.
        /// </summary>
        public double GetCurrentQuantity()
        {
            double quantity = _quantity;
            switch (_status)
            {
                case OrderStatus.PartiallyFilled:
                case OrderStatus.Filled:
                case OrderStatus.Closed:
                    quantity = _price;
                    break;
                case OrderStatus.Cancelled:
                case OrderStatus.Rejected:
                    quantity = 0d;
                    break;
            }
            return quantity;
        }

        /// <summary>
        /// Checks cases in this order: a Fixed limit type returns _fillPrice; otherwise a positive
        /// recorded fill price is returned; a rejected or cancelled order gives zero. In any other
        /// case the price is computed live from the current tick, using _stopPrice and the order
        /// quantity.
        /// </summary>
        public double GetOrderPrice()
        {
            if (_limitPriceType == TradeLimitPrice.Fixed)
                return _fillPrice;
            if (_fillPrice > 0d)
                return _fillPrice;
            if (_status == OrderStatus.Rejected || _status == OrderStatus.Cancelled)
                return 0d;
            return CalculateLimitPrice(_limitPriceType, _stopPrice, _quantity);
        }

        /// <summary>
        /// Works like GetCurrentQuantity, except that a filled state with a zero filled amount
        /// falls back to the order quantity. Value, ToString and CalculateProfitLoss use this
        /// method.
        /// </summary>
        public double GetEffectiveQuantity()
        {
            double quantity = _quantity;
            switch (_status)
            {
                case OrderStatus.PartiallyFilled:
                case OrderStatus.Filled:
                case OrderStatus.Closed:
                    if (_price != 0d)
                        quantity = _price;
                    break;
                case OrderStatus.Cancelled:
                case OrderStatus.Rejected:
                    quantity = 0d;
                    break;
            }
            return quantity;
        }

        /// <summary>
        /// Sets the status directly, outside the feed path. Filled and Closed stamp CloseTime, and
        /// cancel and reject clear the fill price and filled amount. Only these four statuses go on
        /// to the optional recalculation; any other status is stored and the method returns at
        /// once.
        /// </summary>
        public void SetStatus(OrderStatus status, bool recalculate = true)
        {
            _status = status;
            switch (status)
            {
                case OrderStatus.Filled:
                case OrderStatus.Closed:
                    CloseTime = DateTime.Now;
                    break;
                case OrderStatus.Cancelled:
                case OrderStatus.Rejected:
                    _fillPrice = 0d;
                    _price = 0d;
                    break;
                default:
                    return;
            }

            if (recalculate)
                RecalculatePairTrades();
        }

        /// <summary>
        /// Picks TradesA or TradesB from the pair's asset actions by side and recalculates it. It
        /// does nothing when the pair, its actions or that side's trades are missing.
        /// </summary>
        private void RecalculatePairTrades()
        {
            if (Pair == null || Pair.AssetsActions == null)
                return;

            SpreadPosition trades = null;
            if (Side == PairSide.AssetA)
                trades = Pair.AssetsActions.TradesA;
            else if (Side == PairSide.AssetB)
                trades = Pair.AssetsActions.TradesB;

            if (trades != null)
                trades.Recalculate();
        }

        /// <summary>
        /// Builds a short label from three parts: a prefix chosen by the sign of the effective
        /// quantity, the absolute quantity formatted in the invariant culture, and the symbol name.
        /// Trim drops the trailing space when there is no symbol.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            double quantity = GetEffectiveQuantity();
            if (quantity > 0d)
                builder.Append("");
            else
                builder.Append("");

            if (quantity < 0d)
                quantity = -quantity;

            builder.Append(quantity.ToString("", CultureInfo.InvariantCulture)).Append(' ');

            SymbolSelection symbol = Symbol;
            if (symbol != null)
                builder.Append(symbol.Name);

            return builder.ToString().Trim();
        }

        /// <summary>
        /// Maps each status to its display text. Values outside the listed cases take the default
        /// branch.
        /// </summary>
        public static string GetStatusText(OrderStatus status)
        {
            switch (status)
            {
                case OrderStatus.Pending:
                    return "";
                case OrderStatus.Submitted:
                    return "";
                case OrderStatus.PartiallyFilled:
                    return "";
                case OrderStatus.Filled:
                    return "";
                case OrderStatus.Cancelled:
                    return "";
                case OrderStatus.Rejected:
                    return "";
                case OrderStatus.None:
                    return "";
                case OrderStatus.Closed:
                    return "";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Fixed has no case here, so it falls to the default branch along with any other unlisted
        /// value.
        /// </summary>
        public static string GetLimitPriceText(TradeLimitPrice limitPriceType)
        {
            switch (limitPriceType)
            {
                case TradeLimitPrice.Market:
                    return "";
                case TradeLimitPrice.Best:
                    return "";
                case TradeLimitPrice.BestPlusTick:
                    return "";
                case TradeLimitPrice.Mid:
                    return "";
                case TradeLimitPrice.MarketPlusTick:
                    return "";
                case TradeLimitPrice.MarketMinusTick:
                    return "";
                case TradeLimitPrice.Custom:
                    return "";
                case TradeLimitPrice.Ratio:
                    return "";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Calls GetLimitPrice for this side's symbol with no ratio, so the fallback result is the
        /// given price itself.
        /// </summary>
        private double CalculateLimitPrice(TradeLimitPrice limitPriceType, double price, double quantity)
        {
            return GetLimitPrice(Symbol, limitPriceType, price, quantity, null);
        }

        /// <summary>
        /// Reads a price from the symbol's last tick, treating values within double.Epsilon of zero
        /// as missing. Bid and Ask fall back to Last, which has no case of its own and takes the
        /// default branch: the last price first, then Mid. Mid never recurses and ends at zero, so
        /// each chain of fallbacks stops after at most three calls.
        /// </summary>
        private double GetMarketPrice(ProfitLossPrice priceType)
        {
            SymbolSelection symbol = Symbol;
            if (symbol == null)
                return 0d;

            Tick tick = symbol.LastTick as Tick;
            if (tick == null)
                return 0d;

            double bid = tick.Bid;
            double ask = tick.Ask;
            double last = tick.Price;

            switch (priceType)
            {
                case ProfitLossPrice.Bid:
                    if (Math.Abs(bid) > double.Epsilon)
                        return bid;
                    return GetMarketPrice(ProfitLossPrice.Last);

                case ProfitLossPrice.Ask:
                    if (Math.Abs(ask) > double.Epsilon)
                        return ask;
                    return GetMarketPrice(ProfitLossPrice.Last);

                case ProfitLossPrice.Mid:
                    if (Math.Abs(bid) > double.Epsilon && Math.Abs(ask) > double.Epsilon)
                        return (bid + ask) * 0.5;
                    if (Math.Abs(last) > double.Epsilon)
                        return last;
                    if (Math.Abs(ask) > double.Epsilon)
                        return ask;
                    if (Math.Abs(bid) > double.Epsilon)
                        return bid;
                    return 0d;

                // A positive quantity takes the bid and a negative one takes the ask. A zero
                // quantity, or a missing side, goes to Last.
                case ProfitLossPrice.Exit:
                    double quantity = Quantity;
                    if (quantity > 0d)
                    {
                        if (Math.Abs(bid) > double.Epsilon)
                            return bid;
                        return GetMarketPrice(ProfitLossPrice.Last);
                    }
                    if (quantity < 0d)
                    {
                        if (Math.Abs(ask) > double.Epsilon)
                            return ask;
                        return GetMarketPrice(ProfitLossPrice.Last);
                    }
                    return GetMarketPrice(ProfitLossPrice.Last);

                default:
                    if (Math.Abs(last) > double.Epsilon)
                        return last;
                    return GetMarketPrice(ProfitLossPrice.Mid);
            }
        }

        /// <summary>
        /// Computes a limit price from the last tick. The fallback is the ratio series' last price,
        /// or the given price when there is no usable ratio. That fallback is returned when there
        /// is no symbol, the quantity is zero, the type is Ratio, there is no tick, or bid and ask
        /// are still zero after being replaced by the last trade price. A positive quantity counts
        /// as a buy: Market takes the ask and Best takes the bid, and the tick variants move one
        /// tick away from those.
        /// </summary>
        public static double GetLimitPrice(SymbolSelection symbol, TradeLimitPrice limitPriceType, double price, double quantity, PriceRatio ratio)
        {
            double ratioPrice = GetRatioPrice(ratio, price);
            if (symbol == null)
                return ratioPrice;
            if (Math.Abs(quantity) < double.Epsilon)
                return ratioPrice;
            if (limitPriceType == TradeLimitPrice.Ratio)
                return ratioPrice;

            Tick tick = symbol.LastTick as Tick;
            if (tick == null)
                return ratioPrice;

            double bid = tick.Bid;
            double ask = tick.Ask;
            if (Math.Abs(bid) < double.Epsilon)
                bid = tick.Price;
            if (Math.Abs(ask) < double.Epsilon)
                ask = tick.Price;
            if (Math.Abs(bid) < double.Epsilon)
                return ratioPrice;
            if (Math.Abs(ask) < double.Epsilon)
                return ratioPrice;

            // Tick size comes from the feed at the mid price, and 0.01 is used when there is no
            // feed or the feed reports zero. Example: a buy with bid 100 and tick 0.25 under
            // BestPlusTick gives 100.25; a sell with ask 101 gives 100.75.
            double tickSize = 0d;
            IDataFeed feed = symbol.DataFeed;
            if (feed != null)
                tickSize = feed.GetMinTick(symbol, (bid + ask) * 0.5);
            if (tickSize < double.Epsilon)
                tickSize = 0.01;

            switch (limitPriceType)
            {
                case TradeLimitPrice.Market:
                    return quantity > 0d ? ask : bid;
                case TradeLimitPrice.Best:
                    return quantity > 0d ? bid : ask;
                case TradeLimitPrice.BestPlusTick:
                    return quantity > 0d ? bid + tickSize : ask - tickSize;
                case TradeLimitPrice.Mid:
                    // Mid snaps to the tick grid using Math.Round's default half-to-even rule.
                    // Example: bid 100.00, ask 100.75 and tick 0.25 give 401.5 ticks, which rounds
                    // to 402, so the price is 100.5.
                    return (int)Math.Round((bid + ask) / 2d / tickSize, 0) * tickSize;
                case TradeLimitPrice.MarketPlusTick:
                    return quantity > 0d ? ask + tickSize : bid - tickSize;
                case TradeLimitPrice.MarketMinusTick:
                    return quantity > 0d ? ask - tickSize : bid + tickSize;
                case TradeLimitPrice.Fixed:
                    return price;
                default:
                    return ratioPrice;
            }
        }

        /// <summary>
        /// Uses the ratio series' last price when the ratio has a series with at least one point;
        /// otherwise it keeps the passed price.
        /// </summary>
        private static double GetRatioPrice(PriceRatio ratio, double price)
        {
            if (ratio == null)
                return price;
            if (ratio.Series == null)
                return price;
            if (ratio.Series.Count < 1)
                return price;
            return ratio.Series.GetLastPrice();
        }

        /// <summary>
        /// Returns zero unless the quantity and RiskValue are both nonzero and of opposite sign.
        /// The size used is the negated quantity, replaced by RiskValue when RiskValue is smaller
        /// in magnitude. The result is that size times (order price minus Pnl) times point value
        /// times lot size. Example: quantity -5, RiskValue 3, order price 110, Pnl 100, point value
        /// 1 and lot size 1 give a size of 3 and a result of 30.
        /// </summary>
        public double CalculateProfitLoss()
        {
            double quantity = GetEffectiveQuantity();
            // Effective quantity is zero after cancel or reject, so those orders are measured here
            // by their order quantity instead.
            if (Math.Abs(quantity) < double.Epsilon)
                quantity = _quantity;
            if (Math.Abs(quantity) < double.Epsilon)
                return 0d;
            if (Math.Abs(RiskValue) < double.Epsilon)
                return 0d;
            if (quantity > 0d && RiskValue > 0d)
                return 0d;
            if (quantity < 0d && RiskValue < 0d)
                return 0d;

            SymbolSelection symbol = Symbol;
            if (symbol == null)
                return 0d;

            double priceDifference = GetOrderPrice() - Pnl;
            double closedQuantity = -quantity;
            if (Math.Abs(RiskValue) < Math.Abs(closedQuantity))
                closedQuantity = RiskValue;

            return closedQuantity * priceDifference * symbol.PointValue * symbol.LotSize;
        }

        /// <summary>
        /// Fills the order locally at the current limit price for its type, recording the full
        /// order quantity as the filled amount. It does not contact the feed, and it returns false
        /// for a zero quantity.
        /// </summary>
        public bool SimulateFill()
        {
            if (Math.Abs(_quantity) < double.Epsilon)
                return false;

            _fillPrice = CalculateLimitPrice(_limitPriceType, _stopPrice, _quantity);
            _price = _quantity;
            SetStatus(OrderStatus.Filled, true);
            RecalculatePairTrades();
            return true;
        }

        /// <summary>
        /// Sends the order to the symbol's data feed. Returns false when there is no symbol or
        /// feed, a needed price is zero, the feed builds no OrderRequest, or placement fails.
        /// </summary>
        public bool PlaceOrder()
        {
            SymbolSelection symbol = Symbol;
            if (symbol == null)
                return false;

            IDataFeed feed = symbol.DataFeed;
            if (feed == null)
                return false;

            object request = null;
            double limitPrice = 0d;
            // Market orders use the feed's default market order and skip the limit price and smart
            // move steps.
            if (_limitPriceType == TradeLimitPrice.Market)
            {
                request = feed.GetDefaultMarketOrder(symbol, _quantity);
            }
            else
            {
                // A zero result, for example from a missing tick or a zero quantity, stops the
                // placement.
                limitPrice = CalculateLimitPrice(_limitPriceType, 0d, _quantity);
                if (limitPrice < double.Epsilon)
                    return false;

                ProfitLossPrice priceType = ProfitLossPrice.Mid;
                if (_quantity > 0d)
                    priceType = ProfitLossPrice.Ask;
                else
                    priceType = ProfitLossPrice.Bid;

                double marketPrice = GetMarketPrice(priceType);
                if (marketPrice < double.Epsilon)
                    return false;

                // A limit that already crosses the market price is sent as a market order.
                // Example: a buy limited at 101 against an ask of 100.5 goes as Market, while a
                // limit of 100 stays Limit.
                OrderType orderType = OrderType.Limit;
                if (Math.Sign(_quantity) == 1)
                {
                    if (limitPrice > marketPrice)
                        orderType = OrderType.Market;
                }
                else if (Math.Sign(_quantity) == -1)
                {
                    if (limitPrice < marketPrice)
                        orderType = OrderType.Market;
                }

                request = feed.GetDefaultOrder(symbol, _quantity, limitPrice, marketPrice, orderType);
                if (request is OrderRequest)
                {
                    if (_smartMove != null)
                    {
                        ((OrderRequest)request).SmartMove = new OrderSmartMove(_smartMove);
                    }
                    else
                    {
                        // When no smart move is configured, an explicitly disabled one is attached
                        // to the limit request.
                        OrderSmartMove smartMove = new OrderSmartMove();
                        smartMove.Enabled = false;
                        ((OrderRequest)request).SmartMove = smartMove;
                    }
                }
            }

            OrderRequest orderRequest = request as OrderRequest;
            if (orderRequest == null)
                return false;

            orderRequest.IsManualOrder = false;
            // Confirmation follows the auto-order setting for never asking to confirm.
            orderRequest.Confirmed = beeSettings.brameDor.AutoOrders.NeverAskConfirm;
            string error = string.Empty;

            // The feed writes the new order id straight into _orderId, and OnOrderUpdated matches
            // later updates against it.
            if (!feed.PlaceOrder(orderRequest, out _orderId, out error))
            {
                if (string.IsNullOrEmpty(error))
                    error = "";
                Logger.Overspread.Error(error);
                beeDialogs.ShowTaskError("", error, false, null);
                return false;
            }

            // Subscribing to OnOrderIDChanged keeps _orderId current if the feed reassigns the id,
            // so later updates still match.
            RealMarketOrder placedOrder = RealMarketOrder.GetByID(_orderId) as RealMarketOrder;
            if (placedOrder != null)
                placedOrder.Events.OnOrderIDChanged += OnOrderIdChanged;

            return true;
        }

        /// <summary>
        /// A null writer writes nothing. Otherwise the fields go into a private memory stream,
        /// starting with the signature and version, and the whole block is then passed to
        /// calneVo.LoadSave.Write on the caller's writer. Load reads the block back through
        /// EngineAssetActions.StreamCopy, so the write order here must match Load's read order
        /// exactly.
        /// </summary>
        internal void Store(BinaryWriter writer)
        {
            if (writer == null)
                return;

            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter w = new BinaryWriter(stream))
            {
                w.Write(StorageSignature);
                w.Write(StorageVersion);

                // BinaryWriter.Write(string) throws on null, so a null comment is replaced before
                // writing. This changes the object's own field.
                if (string.IsNullOrEmpty(_comment))
                    _comment = string.Empty;

                // Unless the order is filled with a nonzero fill price, _fillPrice is recomputed
                // from the current tick and the side's price ratio before writing, so storing
                // changes the live object. Any side other than AssetA takes the AssetB ratio and
                // symbol here. The filled amount is used as the quantity, or the order quantity
                // when nothing has filled.
                if ((_status != OrderStatus.Filled || !(Math.Abs(_fillPrice) > double.Epsilon)) && Pair != null)
                {
                    PriceRatio ratio = Side == PairSide.AssetA ? Pair.AssetAPriceRatio : Pair.AssetBPriceRatio;
                    SymbolSelection symbol = Side == PairSide.AssetA ? Pair.AssetAOrdersSymbol : Pair.AssetBOrdersSymbol;
                    double quantity = _price;
                    if (!(Math.Abs(quantity) > double.Epsilon))
                        quantity = _quantity;
                    _fillPrice = GetLimitPrice(symbol, _limitPriceType, _stopPrice, quantity, ratio);
                }

                w.Write(_uuid.ToByteArray());
                w.Write(_quantity);
                w.Write(_price);
                w.Write((int)_limitPriceType);
                w.Write(_fillPrice);
                w.Write(_stopPrice);
                w.Write(_comment);
                w.Write((int)_status);
                w.Write(_openTime.Ticks);
                w.Write(_closeTime.Ticks);
                w.Write(_pnl);
                w.Write(_riskValue);
                w.Write(_orderId.ToByteArray());
                DataFeed.SerializationSupport.Write(w, _smartMove);
                // Written last, and Load reads it only when the version is above 2.
                w.Write(Attempts);

                calneVo.LoadSave.Write(writer, stream);
            }
        }

        /// <summary>
        /// Returns null for a null reader or a wrong signature; otherwise it rebuilds an object for
        /// the given pair and side with the stored Uuid. Versions below 2 read quantity, filled
        /// amount and risk value as 32-bit integers, and data of version 2 or lower leaves Attempts
        /// at -1. A block shorter than the fields expect makes BinaryReader throw
        /// EndOfStreamException, which is not caught here.
        /// </summary>
        internal static PairOrderPosition Load(BinaryReader reader, CointegrationPair pair, PairSide side)
        {
            if (reader == null)
                return null;

            using (MemoryStream stream = new MemoryStream())
            {
                EngineAssetActions.StreamCopy(reader, stream);
                // Rewinds the copied block so reading starts at the signature.
                stream.Seek(0, SeekOrigin.Begin);

                using (BinaryReader r = new BinaryReader(stream))
                {
                    if (r.ReadInt32() != StorageSignature)
                        return null;

                    int ver = r.ReadInt32();
                    PairOrderPosition order = new PairOrderPosition(pair, side) { _uuid = new Guid(r.ReadBytes(16)) };

                    if (ver < 2)
                    {
                        order._quantity = r.ReadInt32();
                        order._price = r.ReadInt32();
                    }
                    else
                    {
                        order._quantity = r.ReadDouble();
                        order._price = r.ReadDouble();
                    }

                    order._limitPriceType = (TradeLimitPrice)r.ReadInt32();
                    order._fillPrice = r.ReadDouble();
                    order._stopPrice = r.ReadDouble();
                    order._comment = r.ReadString();
                    order._status = (OrderStatus)r.ReadInt32();
                    order._openTime = new DateTime(r.ReadInt64());
                    order._closeTime = new DateTime(r.ReadInt64());
                    order._pnl = r.ReadDouble();

                    if (ver < 2)
                        order._riskValue = r.ReadInt32();
                    else
                        order._riskValue = r.ReadDouble();

                    order._orderId = new Guid(r.ReadBytes(16));
                    order._smartMove = DataFeed.SerializationSupport.ReadOrderSmartMove(r);

                    if (ver > 2)
                        order.Attempts = r.ReadInt32();

                    return order;
                }
            }
        }

        /// <summary>
        /// Keeps _orderId in step when the feed changes the order's id, so OnOrderUpdated keeps
        /// matching its updates.
        /// </summary>
        private void OnOrderIdChanged(Guid oldOrderId, Guid newOrderId)
        {
            _orderId = newOrderId;
        }

        /// <summary>
        /// Holds two indexes, a marker, an active flag and a component container. Nothing in the
        /// enclosing class reads or writes them.
        /// </summary>
        internal sealed class ControlState
        {
            internal int FirstIndex;
            internal int SecondIndex;
            internal LastValueMarker Marker;
            internal bool IsActive;
            internal System.ComponentModel.IContainer Components;

            internal ControlState()
            {
            }
        }
    }
}
