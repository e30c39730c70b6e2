/*
 * Builds Trade objects, releases them, and answers basic quantity and price queries about them.
 * There are four constructors: a new order for a security, a trade mirrored from a real-market
 * order, a copy of another trade, and an empty trade. Each one wraps its assignments in a
 * try/catch that logs to Logger.Iceberg, and each calls RegisterPropertyFormatters in finally, so
 * registration runs even when an assignment throws. The quantity and price getters choose their
 * source field by Status2. The setters rerun UpdateBrokerCosts and mark the owning strategy as
 * changed.
 */
using zalneBex;
using galdaLio.Resources;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeTheoreticals;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.Windows.Forms;
using galdaLio.Options;

namespace galdaLio.Trades
{
    public partial class Trade : IDisposable
    {
        /// <summary>
        /// Builds a new list on every call, so a caller can reorder or trim it without affecting
        /// others. When not for the portfolio view, StrategyName is inserted at index 1, giving
        /// FilledDateTime, StrategyName, Name, and so on. The portfolio view keeps the list without
        /// that column.
        /// </summary>
        public static List<Trade.Properties> GetDefaultLayout(bool forPortfolioView = false)
        {
            List<Trade.Properties> properties = new List<Trade.Properties>()
            {
                Trade.Properties.FilledDateTime,
                Trade.Properties.Name,
                Trade.Properties.FilledQuantity,
                Trade.Properties.FilledPrice,
                Trade.Properties.CompletionReason,
                Trade.Properties.Amount,
                Trade.Properties.Realized,
                Trade.Properties.BrokerCosts,
                Trade.Properties.UnderlyingRawPrice,
                Trade.Properties.UnderlyingNetPrice,
                Trade.Properties.Volatility,
                Trade.Properties.Delta,
                Trade.Properties.Gamma,
                Trade.Properties.Theta,
                Trade.Properties.Vega,
                Trade.Properties.Rho,
                Trade.Properties.Notes,
                Trade.Properties.RequestDateTime
            };
            if (!forPortfolioView)
            {
                properties.Insert(1, Trade.Properties.StrategyName);
            }
            
            return properties;
        }

        /// <summary>
        /// The sign of quantity alone sets Direction: -5 gives 2, while 0 or 10 gives 1. The price
        /// argument is stored in both FilledPrice3 and Commission. If any assignment throws, the
        /// later fields keep their defaults, but formatters are still registered.
        /// </summary>
        internal Trade(Security security, double quantity, TradeLimitPrice limitPrice, double price = 0d, OrderSource source = OrderSource.MANUAL)
        {
            try
            {
                Id = Guid.NewGuid();
                Instrument = security;
                CreatedAt = DateTime.Now;
                EndDate = CreatedAt;
                if (quantity < 0d)
                    Direction = 2;
                else
                    Direction = 1;
                Quantity = quantity;
                FilledPrice2 = 0d;
                Commission2 = null;
                LimitPrice = limitPrice;
                Slippage = 0d;
                AverageLoadPrice = 0d;
                PortfolioQuantity = 0d;
                Rho2 = 0d;
                UnderlyingRawPrice = 0d;
                Comment = string.Empty;
                IsClosed = false;
                Source = source;
                Status2 = OrderStatus.InBook;
                CorrectionType2 = OrderCorrectionType.NONE;
                CompletionReason2 = OrderCompletionReason.NONE;
                SmartMove2 = null;
                Quotation = new TheoreticalQuotation();
                FilledAsk = 0d;
                FilledBid = 0d;
                FilledPrice3 = price;
                Commission = price;
                DataFeedOrderIDValue = Guid.Empty;
                Tag2 = null;
                // Runs after the quantity, limit price and price fields above are assigned, and
                // before the position snapshot below is read.
                UpdateBrokerCosts(0d);
                // Takes a snapshot of the instrument's position at creation time. Without a
                // security or its trades collection, both values stay at the 0 set above.
                if (Instrument != null && Instrument.Trades != null)
                {
                    AverageLoadPrice = Instrument.Trades.AverageLoadPrice;
                    PortfolioQuantity = Instrument.Trades.Quantity;
                }
                // ExchangeRate is left unassigned when the security has no strategy or the
                // strategy has no exchange info.
                if (Instrument != null && Instrument.Strategy != null && Instrument.Strategy.MonetaryExchangeInfo != null)
                {
                    ExchangeRate = Instrument.Strategy.MonetaryExchangeInfo.CurrentExchangeRate;
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                RegisterPropertyFormatters();
            }
        }

        /// <summary>
        /// Mirrors a real-market order, reusing order.ID as both Id and DataFeedOrderIDValue.
        /// Direction follows the sign of FilledQuantity, but Quantity gets its sign from
        /// RequestSide. A sell request of 3 with nothing filled yet therefore gives Quantity -3 and
        /// Direction 1.
        /// </summary>
        internal Trade(Security security, SingleRealMarketOrder order)
        {
            try
            {
                if (order != null)
                {
                    Id = order.ID;
                    if (order.FilledQuantity < 0d)
                        Direction = 2;
                    else
                        Direction = 1;
                    // Any request price or trigger, even without the other, makes the trade
                    // user-priced.
                    if (order.RequestPrice.HasValue || order.RequestTrigger.HasValue)
                        LimitPrice = TradeLimitPrice.USER_DEFINED_PRICE;
                    else
                        LimitPrice = TradeLimitPrice.MARKET;
                    int sign;
                    // Only the three buy sides count as positive. Every other side, including any
                    // side not listed, negates the requested quantity.
                    if (order.RequestSide == Side.Buy || order.RequestSide == Side.BuyToCover || order.RequestSide == Side.BuyToOpen)
                        sign = 1;
                    else
                        sign = -1;
                    Quantity = sign * order.RequestQuantity;
                    FilledPrice2 = 0d;
                    Commission2 = null;
                    FilledPrice3 = order.FilledPrice;
                    CreatedAt = order.RequestDateTime;
                    EndDate = order.FilledDateTime;
                    Status2 = order.Status;
                    // A missing request price becomes 0.
                    Commission = order.GetRequestPrice().GetValueOrDefault();
                    DataFeedOrderIDValue = order.ID;
                    if (security != null)
                    {
                        // These are the security's bid and ask at the moment of construction, not
                        // values carried by the order.
                        FilledAsk = security.Ask;
                        FilledBid = security.Bid;
                    }
                }
                else
                {
                    // A null order yields the same empty state as the parameterless constructor,
                    // except that CompletionReason2 is set to REAL_MARKET further down.
                    Id = Guid.NewGuid();
                    CreatedAt = DateTime.Now;
                    EndDate = CreatedAt;
                    Direction = 0;
                    Quantity = 0d;
                    FilledPrice2 = 0d;
                    Commission2 = null;
                    LimitPrice = TradeLimitPrice.MARKET;
                    FilledPrice3 = 0d;
                    Commission = 0d;
                    Status2 = OrderStatus.InBook;
                    DataFeedOrderIDValue = Guid.Empty;
                }
                Instrument = security;
                Slippage = 0d;
                AverageLoadPrice = 0d;
                PortfolioQuantity = 0d;
                Rho2 = 0d;
                UnderlyingRawPrice = 0d;
                Comment = string.Empty;
                IsClosed = false;
                Source = OrderSource.MANUAL;
                CorrectionType2 = OrderCorrectionType.NONE;
                // Set on both branches, so every trade built here reports a real-market completion
                // reason.
                CompletionReason2 = OrderCompletionReason.REAL_MARKET;
                Quotation = new TheoreticalQuotation();
                // Zeroes the quotes only on the paths where the order branch did not copy them
                // from the security.
                if (order == null || security == null)
                {
                    FilledAsk = 0d;
                    FilledBid = 0d;
                }
                Tag2 = null;
                SmartMove2 = null;
                UpdateBrokerCosts(0d);
                if (Instrument != null && Instrument.Trades != null)
                {
                    AverageLoadPrice = Instrument.Trades.AverageLoadPrice;
                    PortfolioQuantity = Instrument.Trades.Quantity;
                }
                if (Instrument != null && Instrument.Strategy != null && Instrument.Strategy.MonetaryExchangeInfo != null)
                {
                    ExchangeRate = Instrument.Strategy.MonetaryExchangeInfo.CurrentExchangeRate;
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                RegisterPropertyFormatters();
                // Runs even when the order is null or construction threw, so the status
                // notification always sees the new trade. The data feed passed is null when there
                // is no security.
                OnOrderStatusNotification(security != null ? security.DataFeed : null, order, null, null);
            }
        }

        /// <summary>
        /// A null source leaves every field at its language default, with only formatters
        /// registered. SmartMove2 and Quotation are rebuilt through their own constructors, while
        /// Instrument and Tag2 are assigned directly. Unlike the other constructors, this one also
        /// carries over EventsEnabledValue, Adjustment, the four cache slots, Revision and
        /// ExchangeRate.
        /// </summary>
        internal Trade(Trade trade)
        {
            try
            {
                if (trade != null)
                {
                    Id = trade.Id;
                    Instrument = trade.Instrument;
                    CreatedAt = trade.CreatedAt;
                    EndDate = trade.EndDate;
                    Direction = trade.Direction;
                    Quantity = trade.Quantity;
                    FilledPrice2 = trade.FilledPrice2;
                    Commission2 = trade.Commission2;
                    LimitPrice = trade.LimitPrice;
                    FilledPrice3 = trade.FilledPrice3;
                    Commission = trade.Commission;
                    Slippage = trade.Slippage;
                    AverageLoadPrice = trade.AverageLoadPrice;
                    PortfolioQuantity = trade.PortfolioQuantity;
                    Rho2 = trade.UnderlyingNetPrice;
                    UnderlyingRawPrice = trade.UnderlyingRawPrice;
                    Comment = trade.Comment;
                    IsClosed = trade.IsClosed;
                    Source = trade.Source;
                    Status2 = trade.Status2;
                    CorrectionType2 = trade.CorrectionType2;
                    CompletionReason2 = trade.CompletionReason2;
                    DataFeedOrderIDValue = trade.DataFeedOrderIDValue;
                    Tag2 = trade.Tag2;
                    if (trade.SmartMove2 != null)
                        SmartMove2 = new OrderSmartMove(trade.SmartMove2);
                    else
                        SmartMove2 = null;
                    Quotation = new TheoreticalQuotation(trade.Quotation);
                    FilledAsk = trade.FilledAsk;
                    FilledBid = trade.FilledBid;
                    EventsEnabledValue = trade.EventsEnabledValue;
                    Adjustment = trade.Adjustment;
                    CacheSlotA = trade.CacheSlotA;
                    CacheSlotB = trade.CacheSlotB;
                    CacheSlotC = trade.CacheSlotC;
                    CacheSlotD = trade.CacheSlotD;
                    Revision = trade.Revision;
                    ExchangeRate = trade.ExchangeRate;
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                RegisterPropertyFormatters();
            }
        }

        /// <summary>
        /// Has no instrument, so unlike the other creating constructors it neither calls
        /// UpdateBrokerCosts nor reads a position snapshot or exchange rate.
        /// </summary>
        internal Trade()
        {
            try
            {
                Id = Guid.NewGuid();
                Instrument = null;
                CreatedAt = DateTime.Now;
                EndDate = CreatedAt;
                Direction = 0;
                Quantity = 0d;
                FilledPrice2 = 0d;
                Commission2 = null;
                LimitPrice = TradeLimitPrice.MARKET;
                FilledPrice3 = 0d;
                Commission = 0d;
                Slippage = 0d;
                AverageLoadPrice = 0d;
                PortfolioQuantity = 0d;
                Rho2 = 0d;
                UnderlyingRawPrice = 0d;
                Comment = string.Empty;
                IsClosed = false;
                Source = OrderSource.MANUAL;
                Status2 = OrderStatus.InBook;
                CorrectionType2 = OrderCorrectionType.NONE;
                CompletionReason2 = OrderCompletionReason.NONE;
                SmartMove2 = null;
                Quotation = new TheoreticalQuotation();
                FilledAsk = 0d;
                FilledBid = 0d;
                DataFeedOrderIDValue = Guid.Empty;
                Tag2 = null;
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                RegisterPropertyFormatters();
            }
        }

        public void Dispose()
        {
            // Passes true so the managed cleanup branch runs.
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The disposed flag makes repeated calls do nothing.
            if (!disposed)
            {
                if (disposing)
                {
                    if(PropertiesMap != null)
                            PropertiesMap.Clear();

                    if (FormattedPropertiesMap != null)
                        FormattedPropertiesMap.Clear();

                    if (CSVPropertiesMap != null)
                        CSVPropertiesMap.Clear();

                    // Unhooks OnFormClosing and clears both domView callbacks, whoever assigned
                    // them, so the view no longer reaches back into this trade.
                    if (Instrument != null && Instrument.domView != null)
                    {
                        Instrument.domView.FormClosing -= OnFormClosing;
                        Instrument.domView.OnClearPendingOrders = null;
                        Instrument.domView.OnPlaceOrder = null;
                    }
                }
                // These references are dropped whether or not disposing is true. Instrument is
                // cleared only after the domView unhook above, because that step reads it.
                SmartMove2 = null;
                Instrument = null;
                Quotation = null;
                Tag2 = null;
                disposed = true;
            }
        }

        public virtual Trade CreateCopy()
        {
            // Goes through the copy constructor, so the copy keeps the same Id and owns separate
            // SmartMove2 and Quotation objects.
            return new Trade(this);
        }

        /// <summary>
        /// For Partial, Filled and Editing, the result comes from FilledPrice2. Cancelled and
        /// NoExec give 0, and any other status gives Quantity. For example, Quantity 10 in Partial
        /// with FilledPrice2 4 returns 4.
        /// </summary>
        public virtual double GetQuantity()
        {
            double qty = Quantity;
            switch (Status2)
            {
                case OrderStatus.Partial:
                case OrderStatus.Filled:
                case OrderStatus.Editing:
                    qty = FilledPrice2;
                    break;
                case OrderStatus.Cancelled:
                case OrderStatus.NoExec:
                    qty = 0d;
                    break;
                default:
                    break;
            }
            return qty;
        }

        /// <summary>
        /// Checks run in order. With no limit price type, FilledPrice3 is returned as is, even when
        /// it is 0. Otherwise a positive FilledPrice3 wins. Cancelled and NoExec trades without a
        /// fill price give 0. Only then is a price derived from the instrument.
        /// </summary>
        public virtual double GetFilledPrice()
        {
            if (LimitPrice == TradeLimitPrice.NONE)
                return FilledPrice3;

            if (FilledPrice3 > 0d)
                return FilledPrice3;

            if (Status2 == OrderStatus.NoExec)
                return 0d;

            if (Status2 == OrderStatus.Cancelled)
                return 0d;

            if (Instrument == null)
                return 0d;

            // Commission is passed as the price argument, which for the first constructor is the
            // price it was given.
            double price = Instrument.GetLimitPrice(LimitPrice, Commission, Quantity);
            // A zero or negative computed price falls back to the theoretical quote, but only when
            // the instrument is an Option. Any other instrument returns the non-positive value.
            if (price <= 0d)
            {
                Option option = Instrument as Option;
                if (option != null)
                    price = option.TheoreticalQuote.Price;
            }
            return price;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual double GetFilledPriceDisplay()
        {
            // Currently identical to GetFilledPrice, so display and calculation always agree
            // unless a subclass overrides one of them.
            return GetFilledPrice();
        }

        /// <summary>
        /// Differs from GetQuantity in two ways: InBook also gives 0, and in the filled states a
        /// FilledPrice2 within Epsilon of zero falls back to Quantity. For example, Filled with
        /// FilledPrice2 0 and Quantity 10 returns 10.
        /// </summary>
        public virtual double GetFilledQuantity()
        {
            double qty = Quantity;
            switch (Status2)
            {
                case OrderStatus.Partial:
                case OrderStatus.Filled:
                case OrderStatus.Editing:
                    if (Math.Abs(FilledPrice2) > double.Epsilon)
                        qty = FilledPrice2;
                    break;
                case OrderStatus.Cancelled:
                case OrderStatus.NoExec:
                case OrderStatus.InBook:
                    qty = 0d;
                    break;
                default:
                    break;
            }
            return qty;
        }

        public virtual void SetQuantity(double qty)
        {
            Quantity = qty;
            // A filled trade's FilledPrice2 tracks the new quantity, and Commission2 is reset to
            // null.
            if (Status2 == OrderStatus.Filled)
            {
                FilledPrice2 = qty;
                Commission2 = null;
            }
            UpdateBrokerCosts(0d);

            // NotifyChanged and the strategy flag are reached only when Direction was still 0 and
            // qty is non-zero. In that case Direction becomes 1 for a positive qty and 2 for a
            // negative one. A trade already holding Direction 1 returns here after
            // UpdateBrokerCosts, with no notification.
            if (Direction != 0 || Math.Abs(qty) < double.Epsilon)
                return;

            if (qty > 0d)
                Direction = 1;
            else
                Direction = 2;

            NotifyChanged();
            StrategyContext strategy = Strategy;
            if (strategy != null)
                strategy.Changed = true;
        }

        /// <summary>
        /// Updates broker costs and the strategy flag but, unlike the other setters, never calls
        /// NotifyChanged.
        /// </summary>
        public virtual void SetPriceType(TradeLimitPrice pt)
        {
            LimitPrice = pt;
            UpdateBrokerCosts(0d);
            StrategyContext strategy = Strategy;
            if (strategy != null)
                strategy.Changed = true;
        }

        /// <summary>
        /// Stores the price as FilledPrice3, which GetFilledPrice returns whenever it is positive.
        /// </summary>
        public virtual void SetFilledPrice(double p, double? secondaryCurrencyFilledPrice = null)
        {
            FilledPrice3 = p;
            UpdateBrokerCosts(0d);
            NotifyChanged();
            StrategyContext strategy = Strategy;
            if (strategy != null)
                strategy.Changed = true;
        }
    }
}
