/*
 * Builds and maintains a trade record for a security. Four constructors fill its state from
 * explicit arguments, from a market order, from another trade, or from defaults. Each constructor
 * calls InitializePropertyMaps in a finally block, so the maps exist even when setup throws and
 * the error is logged. ReferencePrice holds the signed requested quantity, ReferenceAmount the
 * filled quantity, LimitOffset an explicit fill price, and Quantity a side code (1 for
 * non-negative, 2 for negative, 0 when unset). Getters choose among these by StatusCode; setters
 * update them, recompute broker costs and may mark the owning StrategyContext as changed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using zalneBex;
using galdaLio.Resources;
using beeTheoreticals;
using DataFeed;

namespace galdaLio
{
    public partial class Trade : IDisposable
    {
        /// <summary>
        /// Builds a new list on each call, so callers can reorder or trim it without affecting
        /// other callers. The portfolio variant inserts StrategyName at index 1, right after
        /// FilledDateTime, which gives 19 columns instead of 18.
        /// </summary>
        public static List<Properties> GetDefaultLayout(bool forPortfolioView = false)
        {
            List<Properties> list = new List<Properties>()
            {
                Properties.FilledDateTime,
                Properties.Name,
                Properties.FilledQuantity,
                Properties.FilledPrice,
                Properties.CompletionReason,
                Properties.Amount,
                Properties.Realized,
                Properties.BrokerCosts,
                Properties.UnderlyingRawPrice,
                Properties.UnderlyingNetPrice,
                Properties.Volatility,
                Properties.Delta,
                Properties.Gamma,
                Properties.Theta,
                Properties.Vega,
                Properties.Rho,
                Properties.Notes,
                Properties.RequestDateTime
            };

            if (forPortfolioView)
            {
                list.Insert(1, Properties.StrategyName);
            }

            return list;
        }

        /// <summary>
        /// The signed quantity is stored in ReferencePrice, and its sign picks the side code. The
        /// price argument seeds both LimitOffset and ExecutedPrice, so a positive price becomes the
        /// value GetFilledPrice returns directly. CalculateBrokerCosts runs before averageLoadPrice
        /// and Notional are loaded from the security's trades, so those two still hold 0 when it
        /// runs.
        /// </summary>
        internal Trade(Security s, double quantity, TradeLimitPrice pt, double price = 0.0, OrderSource source = OrderSource.MANUAL)
        {
            try
            {
                InstrumentId = PortfolioData.EMPTY;

                SecurityRef = s;

                OpenedAt = PortfolioData.MIN_TIME;
                ClosedAt = OpenedAt;

                // Only a strictly negative quantity gives side code 2. For example, -4 gives 2,
                // while 0 and 3 both give 1.
                if (quantity < 0)
                {
                    Quantity = 2;
                }
                else
                {
                    Quantity = 1;
                }

                ReferencePrice = quantity;

                ReferenceAmount = 0;

                FilledPrice = null;

                LimitPrice = pt;

                Commission = 0;
                
                averageLoadPrice = 0;

                Notional = 0;

                Margin = 0;
                UnderlyingRawPrice = 0;

                ExecutionVenue = string.Empty;

                IsSettled = false;

                SourceKind = source;

                StatusCode = OrderStatus.UNKNOWN;

                CorrectionKind = OrderCorrectionType.NONE;

                CompletionReason2 = OrderCompletionReason.NONE;

                SmartMove = null;

                Quotation = new TheoreticalQuotation();

                FilledAsk = 0;
                FilledBid = 0;

                LimitOffset = price;

                ExecutedPrice = price;

                CorrelationId = Guid.Empty;

                tag = null;

                CalculateBrokerCosts(0.0);

                // The position aggregates are copied only when both the security and its trade
                // collection exist; otherwise they stay 0.
                if (SecurityRef != null && SecurityRef.Trades != null)
                {
                    averageLoadPrice = SecurityRef.Trades.AverageLoadPrice;
                    Notional = SecurityRef.Trades.Quantity;
                }

                // RawPrice is taken from the strategy's current exchange rate only when the whole
                // chain is present; otherwise it is left unassigned here.
                if (SecurityRef != null && SecurityRef.Strategy != null && SecurityRef.Strategy.MonetaryExchangeInfo != null)
                {
                    RawPrice = SecurityRef.Strategy.MonetaryExchangeInfo.CurrentExchangeRate;
                }
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so construction never throws. Fields after the
                // failing step keep whatever value they had, while the finally block still builds
                // the property maps.
                Logger.Iceberg.Error(e);
            }
            finally
            {
                InitializePropertyMaps();
            }
        }

        /// <summary>
        /// The requested quantity is signed from the order's action, and the side code comes from
        /// the sign of the order's own quantity. A null order yields an empty trade whose side code
        /// is 0.
        /// </summary>
        internal Trade(Security s, SingleRealMarketOrder marketOrder)
        {
            try
            {
                if (marketOrder != null)
                {
                    InstrumentId = marketOrder.GetName();

                    if (marketOrder.GetQuantity() < 0)
                    {
                        Quantity = 2;
                    }
                    else
                    {
                        Quantity = 1;
                    }

                    // A request price or a request trigger is enough to classify the order as
                    // LIMIT; an order with neither is treated as MARKET.
                    if (marketOrder.RequestPrice != null || marketOrder.RequestTrigger != null)
                    {
                        LimitPrice = TradeLimitPrice.LIMIT;
                    }
                    else
                    {
                        LimitPrice = TradeLimitPrice.MARKET;
                    }

                    // BUY, BTC and BTO count as +1, and every other action counts as -1. For
                    // example, a SELL with request quantity 5 gives ReferencePrice -5.
                    int id = (marketOrder.GetAction() == Side.BUY) || (marketOrder.GetAction() == Side.BTC)
                             || (marketOrder.GetAction() == Side.BTO) ? 1 : -1;

                    ReferencePrice = id * marketOrder.GetRequestQuantity();

                    ReferenceAmount = 0;

                    FilledPrice = null;

                    LimitOffset = marketOrder.GetAvgPrice();

                    OpenedAt = marketOrder.GetRequestDateTime();
                    ClosedAt = marketOrder.GetFilledDate();

                    StatusCode = marketOrder.GetStatus();

                    // A missing request price becomes 0 here.
                    ExecutedPrice = marketOrder.GetRequestPrice().GetValueOrDefault();

                    CorrelationId = marketOrder.GetID();

                    if (s != null)
                    {
                        // Records the security's bid and ask at construction time, as a snapshot
                        // rather than a live value.
                        FilledAsk = s.Ask;
                        FilledBid = s.Bid;
                    }
                }
                else
                {
                    // Without an order, the trade gets empty defaults, with side code 0 and MARKET
                    // pricing.
                    InstrumentId = PortfolioData.EMPTY;

                    OpenedAt = PortfolioData.MIN_TIME;

                    ClosedAt = OpenedAt;

                    Quantity = 0;

                    ReferencePrice = 0;

                    ReferenceAmount = 0;

                    FilledPrice = null;

                    LimitPrice = TradeLimitPrice.MARKET;

                    LimitOffset = 0;

                    ExecutedPrice = 0;

                    StatusCode = OrderStatus.UNKNOWN;

                    CorrelationId = Guid.Empty;

                    FilledAsk = 0;
                    FilledBid = 0;
                }

                SecurityRef = s;

                Commission = 0;

                averageLoadPrice = 0;
                Notional = 0;

                Margin = 0;
                UnderlyingRawPrice = 0;
                ExecutionVenue = string.Empty;
                IsSettled = false;
                SourceKind = OrderSource.MANUAL;
                CorrectionKind = OrderCorrectionType.NONE;
                // REAL_MARKET is set even when marketOrder is null, because this assignment sits
                // outside the null check.
                CompletionReason2 = OrderCompletionReason.REAL_MARKET;

                Quotation = new TheoreticalQuotation();

                tag = null;
                SmartMove = null;

                CalculateBrokerCosts(0.0);

                if (SecurityRef != null && SecurityRef.Trades != null)
                {
                    averageLoadPrice = SecurityRef.Trades.AverageLoadPrice;
                    Notional = SecurityRef.Trades.Quantity;
                }

                if (SecurityRef != null && SecurityRef.Strategy != null && SecurityRef.Strategy.MonetaryExchangeInfo != null)
                {
                    RawPrice = SecurityRef.Strategy.MonetaryExchangeInfo.CurrentExchangeRate;
                }
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
            finally
            {
                InitializePropertyMaps();

                // Runs after the property maps exist, and it runs even when marketOrder is null or
                // construction failed. It passes a null feed when there is no security.
                OnOrderStatusNotification(s?.DataFeed, marketOrder, null, null);
            }
        }

        /// <summary>
        /// Copies the source field by field. SmartMove and Quotation get new instances built from
        /// the source, while SecurityRef and tag are shared references. Unlike the other
        /// constructors, it also carries over closing state, realized Greek totals, SmartMoveLevel
        /// and RawPrice, and it takes Commission as stored instead of recalculating costs. A null
        /// source leaves every field at its type default, and only the maps are built.
        /// </summary>
        internal Trade(Trade t)
        {
            try
            {
                if (t != null)
                {
                    InstrumentId = t.InstrumentId;
                    SecurityRef = t.SecurityRef;

                    OpenedAt = t.OpenedAt;
                    ClosedAt = t.ClosedAt;

                    Quantity = t.Quantity;

                    ReferencePrice = t.ReferencePrice;

                    ReferenceAmount = t.ReferenceAmount;

                    FilledPrice = t.FilledPrice;
                    LimitPrice = t.LimitPrice;

                    LimitOffset = t.LimitOffset;

                    ExecutedPrice = t.ExecutedPrice;

                    Commission = t.Commission;

                    averageLoadPrice = t.averageLoadPrice;

                    Notional = t.Notional;

                    Margin = t.UnderlyingNetPrice;
                    UnderlyingRawPrice = t.UnderlyingRawPrice;

                    ExecutionVenue = t.ExecutionVenue;

                    IsSettled = t.IsSettled;

                    SourceKind = t.SourceKind;

                    StatusCode = t.StatusCode;

                    CorrectionKind = t.CorrectionKind;

                    CompletionReason2 = t.CompletionReason2;

                    CorrelationId = t.CorrelationId;
                    tag = t.tag;

                    if (t.SmartMove != null)
                    {
                        SmartMove = new OrderSmartMove(t.SmartMove);
                    }
                    else
                    {
                        SmartMove = null;
                    }

                    Quotation = new TheoreticalQuotation(t.Quotation);

                    FilledAsk = t.FilledAsk;
                    FilledBid = t.FilledBid;

                    IsClosed = t.IsClosed;
                    DeltaRealizedTotal = t.DeltaRealizedTotal;
                    ThetaRealizedSaved = t.ThetaRealizedSaved;
                    VegaRealizedSaved = t.VegaRealizedSaved;
                    RhoRealizedSaved = t.RhoRealizedSaved;
                    GammaRealizedSaved = t.GammaRealizedSaved;

                    SmartMoveLevel = t.SmartMoveLevel;
                    RawPrice = t.RawPrice;
                }
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
            finally
            {
                InitializePropertyMaps();
            }
        }

        /// <summary>
        /// Unlike the other constructors, this one attaches no security, skips the broker-cost
        /// calculation and the exchange-rate lookup, and leaves the side code at 0.
        /// </summary>
        internal Trade()
        {
            try
            {
                InstrumentId = PortfolioData.EMPTY;
                SecurityRef = null;

                OpenedAt = PortfolioData.MIN_TIME;
                ClosedAt = OpenedAt;

                Quantity = 0;

                ReferencePrice = 0;

                ReferenceAmount = 0;

                FilledPrice = null;

                LimitPrice = TradeLimitPrice.MARKET;

                LimitOffset = 0;

                ExecutedPrice = 0;

                Commission = 0;

                averageLoadPrice = 0;

                Notional = 0;

                Margin = 0;
                UnderlyingRawPrice = 0;

                ExecutionVenue = string.Empty;

                IsSettled = false;

                SourceKind = OrderSource.MANUAL;

                StatusCode = OrderStatus.UNKNOWN;

                CorrectionKind = OrderCorrectionType.NONE;

                CompletionReason2 = OrderCompletionReason.NONE;

                SmartMove = null;

                Quotation = new TheoreticalQuotation();

                FilledAsk = 0;
                FilledBid = 0;

                CorrelationId = Guid.Empty;

                tag = null;
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
            finally
            {
                InitializePropertyMaps();
            }
        }
        
        /// <summary>
        /// Virtual so subclasses can return their own type. The base version goes through the copy
        /// constructor above.
        /// </summary>
        public virtual Trade CreateCopy()
        {
            return new Trade(this);
        }

        /// <summary>
        /// filledAskHolder.Enabled serves as a disposed flag: it is checked first and set last, so
        /// a second call returns immediately. References are released for both values of disposing,
        /// but only disposing true clears the maps and detaches from the security's SmartMoveOrder.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (filledAskHolder.Enabled)
            {
                return;
            }

            if (disposing)
            {
                if (PropertiesMap != null)
                {
                    PropertiesMap.Clear();
                }

                if (FormattedPropertiesMap != null)
                {
                    FormattedPropertiesMap.Clear();
                }

                if (CSVPropertiesMap != null)
                {
                    CSVPropertiesMap.Clear();
                }

                // Detaching has to happen before SecurityRef is nulled below, because after that
                // the SmartMoveOrder can no longer be reached from this trade. Both callbacks are
                // cleared outright, not just unsubscribed.
                if (SecurityRef?.SmartMoveOrder != null)
                {
                    SecurityRef.SmartMoveOrder.FormClosing -= HandleFormClosing;
                    SecurityRef.SmartMoveOrder.OnClearPendingOrders = null;
                    SecurityRef.SmartMoveOrder.OnPlaceOrder = null;
                }
            }
            
            SmartMove = null;
            
            SecurityRef = null;
            
            Quotation = null;

            tag = null;

            filledAskHolder.Enabled = true;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Returns the signed requested quantity by default. FILLED and PARTIAL return the filled
        /// amount instead, and CANCELED and ERROR return 0. For example, with 10 requested and 4
        /// filled, PARTIAL gives 4, CANCELED gives 0, and PENDING gives 10.
        /// </summary>
        public virtual double GetQuantity()
        {
            double qty = ReferencePrice;

            switch (StatusCode)
            {
                case OrderStatus.FILLED:
                case OrderStatus.PARTIAL:
                    {
                        qty = ReferenceAmount;
                        break;
                    }
                case OrderStatus.CANCELED:
                case OrderStatus.ERROR:
                    {
                        qty = 0;
                        break;
                    }
            }

            return qty;
        }

        /// <summary>
        /// The checks run in a fixed order of precedence. FIXED returns LimitOffset even when it is
        /// zero or negative. Otherwise any positive LimitOffset wins over the status, so a price
        /// stored by SetFilledPrice is reported even for a canceled order. After that, failed
        /// orders and trades without a security give 0, and the security prices the rest from the
        /// price type, ExecutedPrice and the requested quantity.
        /// </summary>
        public virtual double GetFilledPrice()
        {
            double price;

            if (LimitPrice == TradeLimitPrice.FIXED)
            {
                return LimitOffset;
            }

            if (LimitOffset > 0)
            {
                return LimitOffset;
            }

            if (StatusCode == OrderStatus.ERROR || StatusCode == OrderStatus.CANCELED)
            {
                return 0;
            }

            if (SecurityRef == null)
            {
                return 0;
            }

            price = SecurityRef.GetLimitPrice(LimitPrice, ExecutedPrice, ReferencePrice);

            // For options, a non-positive computed price falls back to the theoretical quote
            // price.
            if (price <= 0 && SecurityRef is Option option)
            {
                price = option.TheoreticalQuote.Price;
            }

            return price;
        }

        /// <summary>
        /// The base version simply delegates, so overrides can change the displayed price without
        /// changing GetFilledPrice.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual double GetFilledPriceDisplay()
        {
            return GetFilledPrice();
        }
        
        /// <summary>
        /// Differs from GetQuantity only for PENDING, which reports the filled amount once its
        /// magnitude exceeds double.Epsilon. For example, a pending order with 10 requested and 3
        /// filled gives 3, and with nothing filled it gives 10.
        /// </summary>
        public virtual double GetFilledQuantity()
        {
            double qty = ReferencePrice;

            switch (StatusCode)
            {
                case OrderStatus.PENDING:
                    {
                        if (Math.Abs(ReferenceAmount) > double.Epsilon)
                        {
                            qty = ReferenceAmount;
                        }
                        break;
                    }
                case OrderStatus.FILLED:
                case OrderStatus.PARTIAL:
                    {
                        qty = ReferenceAmount;
                        break;
                    }
                case OrderStatus.CANCELED:
                case OrderStatus.ERROR:
                    {
                        qty = 0;
                        break;
                    }
            }

            return qty;
        }

        /// <summary>
        /// Always updates the requested quantity. It mirrors the value into the filled amount only
        /// when the status is FILLED, and in that case it also clears FilledPrice. Broker costs are
        /// recalculated on every call.
        /// </summary>
        public virtual void SetQuantity(double qty)
        {
            ReferencePrice = qty;

            if (StatusCode == OrderStatus.FILLED)
            {
                ReferenceAmount = qty;
                FilledPrice = null;
            }

            CalculateBrokerCosts(0.0);

            // The change event and the strategy flag fire only when the side code was still 0 and
            // qty is nonzero. For example, a default trade given -3 gets side 2 and raises a
            // change. A later call with 5 updates ReferencePrice but keeps side 2 and raises
            // nothing.
            if (Quantity != 0)
            {
                return;
            }

            if (Math.Abs(qty) < double.Epsilon)
            {
                return;
            }

            if (qty > 0)
            {
                Quantity = 1;
            }
            else
            {
                Quantity = 2;
            }

            RaiseChanged();
            
            if (Strategy is StrategyContext strategy)
            {
                strategy.Changed = true;
            }
        }
        
        /// <summary>
        /// Marks the strategy as changed but, unlike the other setters, does not call RaiseChanged.
        /// </summary>
        public virtual void SetPriceType(TradeLimitPrice pt)
        {
            LimitPrice = pt;
            
            CalculateBrokerCosts(0.0);
            
            if (Strategy is StrategyContext strategy)
            {
                strategy.Changed = true;
            }
        }
        
        /// <summary>
        /// Because GetFilledPrice returns a positive LimitOffset before it checks anything else, a
        /// positive p becomes the reported price for every status. This setter always raises a
        /// change and marks the strategy.
        /// </summary>
        public virtual void SetFilledPrice(double p, double? secondaryCurrencyFilledPrice = null)
        {
            LimitOffset = p;
            
            CalculateBrokerCosts(0.0);

            RaiseChanged();
            
            if (Strategy is StrategyContext strategy)
            {
                strategy.Changed = true;
            }
        }

        /// <summary>
        /// Only filled or partially filled trades accept a filled quantity. For any other status
        /// the call is ignored, and costs are not recalculated. The side-code logic after that is
        /// the same as in SetQuantity.
        /// </summary>
        public virtual void SetFilledQuantity(double qty)
        {
            if (StatusCode != OrderStatus.FILLED && StatusCode != OrderStatus.PARTIAL)
            {
                return;
            }

            ReferenceAmount = qty;

            FilledPrice = null;

            CalculateBrokerCosts(0.0);

            if (Quantity != 0)
            {
                return;
            }

            if (Math.Abs(qty) < double.Epsilon)
            {
                return;
            }

            if (qty > 0)
            {
                Quantity = 1;
            }
            else
            {
                Quantity = 2;
            }

            RaiseChanged();
            
            if (Strategy is StrategyContext strategy)
            {
                strategy.Changed = true;
            }
        }
    }
}
