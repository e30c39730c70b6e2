/*
 * Records order-status changes on a trade and derives fill-time data from them. SetOrderStatus
 * stores the status. On Filled or Partial it snapshots the instrument's bid and ask, plus
 * underlying prices and option greeks where they apply, then recomputes broker costs and can
 * trigger recalculation and change notifications. On Cancelled or NoExec it zeroes the fill values
 * instead. SetFilledQuantity acts only after a fill status is set, and it may fix the trade's
 * direction from the quantity's sign. UpdateBrokerCosts and GetRealized_AssetCurrency read the
 * filled price and quantities to compute slippage and the profit realized when a position is
 * reduced.
 */
using calneVo;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeTheoreticals;
using DataFeed;
using System;
using System.Text;

namespace galdaLio.Trades
{
    public partial class Trade : IDisposable
    {
        public virtual void SetFilledQuantity(double qty)
        {
            // Fill data is accepted only while the status is Filled or Partial, so SetOrderStatus
            // has to run before this.
            if (Status2 != DataFeed.OrderStatus.Filled 
                && Status2 != DataFeed.OrderStatus.Partial)
                return;
            FilledPrice2 = qty;
            Commission2 = null;
            UpdateBrokerCosts();
            // Direction is set once. A nonzero Direction is kept, and a zero quantity leaves it
            // unset. For example, qty -3 with Direction 0 gives Direction 2.
            if (Direction != 0)
                return;
            if (Math.Abs(qty) < double.Epsilon)
                return;
            Direction = qty > 0 ? 1 : 2;
            NotifyChanged();
            var strategy = Strategy;
            if (strategy != null)
                strategy.Changed = true;
        }
        public virtual void SetRequestPrice(double p)
        {
            Commission = p;
            // The value is stored either way, but the strategy is flagged only when events are
            // enabled.
            if (!EventsEnabled)
                return;
            var strategy = Strategy;
            if (strategy != null)
                strategy.Changed = true;
        }
        public virtual void SetOrderStatus(DataFeed.OrderStatus s, bool withNotifications = true)
        {
            Status2 = s;
            switch (s)
            {
                case DataFeed.OrderStatus.Filled:
                case DataFeed.OrderStatus.Partial:
                {
                    if (Instrument == null)
                        return;
                    // The local fill time also serves as the valuation date for a future's net
                    // underlying price below.
                    EndDate = DateTime.Now;
                    var option = Instrument as Option;
                    if (option != null)
                    {
                        UnderlyingNetPrice = option.UnderlyingNetPrice;
                        UnderlyingRawPrice = option.UnderlyingRawPrice;
                        Quotation = new TheoreticalQuotation()
                        {
                            ImplVolatility = option.Volatility,
                            Delta = option.Delta,
                            Gamma = option.Gamma,
                            Theta = option.Theta,
                            Vega = option.Vega,
                            Rho = option.Rho,
                            TimeValue = option.TimeValue
                        };
                    }
                    else
                    {
                        var future = Instrument as UnderlyingFuture;
                        if (future != null && future.Underlying != null)
                        {
                            double raw = future.Underlying.Last;
                            double net = raw;
                            // MinValue and MaxValue are treated as "no expiry", so in that case
                            // the net price stays equal to the last price.
                            if (future.ExpiryDate != DateTime.MinValue && future.ExpiryDate != DateTime.MaxValue)
                                net = future.Underlying.GetNetPrice(EndDate, future.ExpiryDate, raw);
                            UnderlyingRawPrice = raw;
                            UnderlyingNetPrice = net;
                        }
                    }
                    if (Instrument != null)
                    {
                        FilledBid = Instrument.Bid;
                        FilledAsk = Instrument.Ask;
                        // If the filled quantity is zero, UpdateBrokerCosts falls back to
                        // Quantity.
                        UpdateBrokerCosts(GetFilledQuantity());
                        if (withNotifications)
                            Instrument.Trades?.ReCalculate();
                    }
                    var strategy = Strategy;
                    // This flag is set even when notifications are suppressed. Only NotifyChanged
                    // and the Changed flag depend on withNotifications.
                    if (strategy != null)
                        strategy.SetThreadSafeFlag();
                    if (!withNotifications)
                        return;
                    NotifyChanged();
                    if (strategy != null)
                        strategy.Changed = true;
                    return;
                }
                case DataFeed.OrderStatus.Cancelled:
                case DataFeed.OrderStatus.NoExec:
                {
                    FilledPrice3 = 0;
                    FilledPrice2 = 0;
                    Commission2 = null;
                    // With notifications off, the fill values are still reset, but no
                    // recalculation or change event happens.
                    if (!withNotifications)
                        return;
                    if (Instrument != null)
                        Instrument.Trades?.ReCalculate();
                    NotifyChanged();
                    var strategy = Strategy;
                    if (strategy != null)
                        strategy.Changed = true;
                    return;
                }
            }
        }
        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            // The position quantity is used first and the filled quantity only if that is zero. A
            // zero result prints the sell side. Example: -2.5 on instrument X gives the lowercased
            // sell text, then "2.5 X".
            double q = FilledQuantityPosition;
            if (Math.Abs(q) < double.Epsilon)
                q = GetFilledQuantity();
            if (q > 0)
                b.Append(global::DataFeed.Side.Buy.EnumToString().ToLower());
            else
                b.Append(global::DataFeed.Side.Sell.EnumToString().ToLower());
            if (q < 0)
                q = -q;
            b.Append(q.ToString("0.####", System.Globalization.CultureInfo.InvariantCulture)).Append(' ');
            var sec = Instrument;
            if (sec != null)
                b.Append(Instrument.Name);
            // Trim drops the trailing space when there is no instrument.
            return b.ToString().Trim();
        }
        public static string OrderStatusString(DataFeed.OrderStatus status)
        {
            return calneVo.Extensions.EnumToString(status);
        }
        public static string TradeLimitPriceString(TradeLimitPrice priceType)
        {
            return calneVo.Extensions.EnumToString(priceType);
        }
        internal void UpdateBrokerCosts(double a = 0)
        {
            if (Instrument == null)
                return;
            // A profile that ignores broker costs forces slippage to zero whether or not the
            // instrument has cost settings.
            if (ProfileIgnoresBrokerCosts)
            {
                Slippage = 0;
                return;
            }
            var b = Instrument.BrokerCosts;
            if (b is null)
                return;
            double p = GetFilledPrice();
            // Zero means no explicit quantity was given, so the order's Quantity is used instead.
            if (Math.Abs(a) < double.Epsilon)
                a = Quantity;
            Slippage = b.Calculate(a, p, Instrument.PointValue, Instrument.LotSize);
        }
        public virtual double GetRealized_AssetCurrency()
        {
            // Profit is realized only when this fill has the opposite sign to PrevQuantity; fills
            // in the same direction return 0.
            double q = GetFilledQuantity();
            if (Math.Abs(q) < double.Epsilon)
                q = Quantity;
            if (Math.Abs(q) < double.Epsilon)
                return 0;
            if (Math.Abs(PrevQuantity) < double.Epsilon)
                return 0;
            if (q > 0 && PrevQuantity > 0)
                return 0;
            if (q < 0 && PrevQuantity < 0)
                return 0;
            if (Instrument == null)
                return 0;
            double realized = GetFilledPrice() - PrevAveragePrice, filled = -q;
            // The closed amount is capped at the prior position. Example: PrevQuantity 5 at
            // average 100, fill -3 at 110 gives 3 × 10 × PointValue × LotSize. A fill of -8 caps
            // at 5, giving 50 × PointValue × LotSize.
            if (Math.Abs(PrevQuantity) < Math.Abs(filled))
                filled = PrevQuantity;
            return filled * realized * Instrument.PointValue * Instrument.LotSize;
        }
    }
}
