using DataFeed;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using beeTheoreticals;

namespace galdaLio
{
    /// <summary>
    /// Trade is the object that affects strategy contexts and portfolios. It holds all the information
    /// DataFeed sent in a Fill message, like the symbol name, fill quantity, account and fill average 
    /// price. Furthermore it holds objects like the financial instrument (containing market data) and
    /// StrategyContext and Portfolio that owns it. Whenever a context with actual trades executes a
    /// Strategy's trading logic, the logic creates a trade and sends it over to trading interface for
    /// execution. The execution results in a filled (or unfilled) trade. Only filled trades are
    /// processed in contexts, affecting stats and graphs. The same happens when paper trading takes
    /// place. Backtesting, on the other hand, operates independent of trading interface and no 
    /// Trade objects are ever sent to DataFeed.
    /// </summary>
    public partial class Trade : IDisposable
    {
        /// <summary>
        /// When a status notification is received, either as a fill or an unfill, we must set the filled quantity.
        /// Gamma scalping markets are NOT sent as trades to connection, they are executed in contexts.
        /// As such, the filled quantities are received from connection as messages.
        /// </summary>
        public virtual void OnOrderStatusNotification(IDataFeed sender, SingleRealMarketOrder status,
            Func<double, double> filledPriceCalcFunc = null, Func<double, double> secondaryCurrencyPriceCalcFunc = null)
        {
            try
            {
                if (status == null) return;

                zalneBex.Logger.Iceberg.Info("" + status.ToString());

                // An empty CorrelationId never matches, so a trade without one ignores all
                // statuses.
                if (CorrelationId == Guid.Empty) return;
                if (status.Id != CorrelationId) return;

                if (SecurityRef == null) return;
                if (SecurityRef.Trades == null) return;

                var context = Strategy;

                // Captures the amount held before this status overwrites it. The paper-fill
                // reconciliation below uses the difference. For example, 2 held and a fill of 5
                // gives a rest of 3.
                var change = ReferenceAmount;
                var volumeDirection = 0;

                // Every side other than the three buy sides counts as selling and gives a negative
                // volume.
                if (status.Side == Side.Buy || status.Side == Side.BuyToCover || status.Side == Side.BuyToOpen) volumeDirection = 1;
                else volumeDirection = -1;
                
                var filledVolume = volumeDirection * status.FilledQuantity;
                double? filledSecondaryCurrencyVolume = null;
                
                if (status.FilledQuantitySecondCurrency != null)
                    filledSecondaryCurrencyVolume = volumeDirection * status.FilledQuantitySecondCurrency.Value;

                // A status with no filled quantity, other than a cancel or reject, returns here,
                // before StatusCode or any other field changes.
                if (Math.Abs(filledVolume) < double.Epsilon
                    && status.Status != OrderStatus.CANCELLED && status.Status != OrderStatus.REJECTED) return;

                StatusCode = status.Status;

                switch (status.Status)
                {
                    case OrderStatus.FILLED:
                        if (Math.Abs(status.FilledQuantity) > double.Epsilon)
                        {
                            LimitOffset = status.FilledPrice;
                            if (filledPriceCalcFunc != null) LimitOffset = filledPriceCalcFunc(LimitOffset);
                            ReferenceAmount = filledVolume;
                            FilledPrice = filledSecondaryCurrencyVolume;
                        }

                        // Must be set before the future branch, which computes the net price at
                        // this time.
                        ClosedAt = DateTime.Now;

                        if (SecurityRef != null)
                        {
                            FilledAsk = SecurityRef.Ask;
                            FilledBid = SecurityRef.Bid;

                            if (SecurityRef is Option option)
                            {
                                UnderlyingNetPrice = option.UnderlyingNetPrice;
                                UnderlyingRawPrice = option.UnderlyingRawPrice;
                                Quotation = new TheoreticalQuotation
                                {
                                    Volatility = option.Volatility,
                                    Delta = option.Delta,
                                    Gamma = option.Gamma,
                                    Theta = option.Theta,
                                    Vega = option.Vega,
                                    Rho = option.Rho,
                                    TimeValue = option.TimeValue
                                };
                            }
                            else if (SecurityRef is UnderlyingFuture future && future.Underlying != null)
                            {
                                var rawPrice = future.Underlying.Last;
                                var netPrice = rawPrice;
                                // MinValue and MaxValue mean no usable expiry, so the raw price is
                                // kept as the net price.
                                if (future.ExpiryDate != DateTime.MinValue && future.ExpiryDate != DateTime.MaxValue)
                                    netPrice = future.Underlying.GetNetPrice(ClosedAt, future.ExpiryDate, rawPrice);
                                UnderlyingRawPrice = rawPrice;
                                UnderlyingNetPrice = netPrice;
                            }

                            if (SecurityRef.Strategy != null && SecurityRef.Strategy.MonetaryExchangeInfo != null)
                                RawPrice = SecurityRef.Strategy.MonetaryExchangeInfo.CurrentExchangeRate;
                        }

                        Strategy?.ApplyDefaultSettings();
                        break;

                    case OrderStatus.PARTIALLY_FILLED:
                        if (Math.Abs(status.FilledQuantity) > double.Epsilon)
                        {
                            LimitOffset = status.FilledPrice;
                            if (filledPriceCalcFunc != null) LimitOffset = filledPriceCalcFunc(LimitOffset);
                            ReferenceAmount = filledVolume;
                            FilledPrice = filledSecondaryCurrencyVolume;
                        }

                        if (SecurityRef != null && SecurityRef.Strategy != null && SecurityRef.Strategy.MonetaryExchangeInfo != null)
                            RawPrice = SecurityRef.Strategy.MonetaryExchangeInfo.CurrentExchangeRate;
                        break;

                    // Cancel and reject clear the fill and return before reconciliation, cost
                    // calculation and notification.
                    case OrderStatus.CANCELLED:
                    case OrderStatus.REJECTED:
                        // Reset status might have precedent
                        LimitOffset = 0d;
                        ReferenceAmount = 0d;
                        FilledPrice = null;
                        return;

                    // Other statuses only update StatusCode.
                    default:
                        return;
                }

                // An entry under the same id means an earlier trade was recorded for this order.
                // It must be reconciled so the quantity isn't counted twice.
                if (!tradesById.TryGetValue(status.Id, out Trade cached))
                    cached = null;

                if (cached != null)
                {
                    if (cached == this)
                    {
                        tradesById.TryRemove(status.Id, out Trade removedTrade);
                    }
                    else if (Math.Abs(ReferenceAmount) >= Math.Abs(cached.ReferenceAmount))
                    {
                        // Could be a full fill or more of the same type of orders were added up.
                        SecurityRef.Trades.RemoveTrade(cached, true);
                        tradesById.TryRemove(status.Id, out Trade removedTrade);
                    }
                    else
                    {
                        // Previous order was filled partially or fully killed
                        var diff = cached.ReferenceAmount - ReferenceAmount;
                        // The earlier trade keeps only the part this fill doesn't cover. For
                        // example, 10 earlier and 4 now leaves 6.
                        cached.SetFilledQuantity(diff);
                    }
                }
                else if (Math.Abs(ReferenceAmount) > double.Epsilon && SecurityRef != null
                    && SecurityRef.Trades != null && SecurityRef.Trades.Trades != null)
                {
                    // Only the newly filled part beyond the earlier amount is matched against
                    // paper fills. Its sign gives the direction to consume.
                    double rest = ReferenceAmount - change;
                    var trades = new List<Trade>();

                    // Oldest paper fills are consumed first. For example, a rest of 3 against
                    // paper fills of 2 then 5 zeroes the first and leaves 3 on the second.
                    var t = SecurityRef.Trades.Trades.OrderBy(x => ((Trade)x).ClosedAt);

                    foreach (var trade in t)
                    {
                        if (trade.StatusCode == OrderStatus.FILLED
                            && trade.CompletionReason2 == OrderCompletionReason.PAPER_TRADING
                            && Math.Abs(trade.ReferenceAmount) > double.Epsilon)
                        {
                            // Taken from every matching paper fill examined, so the last one
                            // before the loop stops wins.
                            SourceKind = trade.SourceKind;

                            // Only paper fills of the same sign as the rest are reduced.
                            // Opposite-signed ones are skipped but still examined.
                            if (trade.ReferenceAmount > 0 && rest > 0)
                            {
                                var extra = Math.Min(trade.ReferenceAmount, rest);
                                trade.ReferenceAmount -= extra;
                                rest -= extra;
                            }
                            else if (trade.ReferenceAmount < 0 && rest < 0)
                            {
                                var extra = -Math.Min(-trade.ReferenceAmount, -rest);
                                trade.ReferenceAmount -= extra;
                                rest -= extra;
                            }

                            if (Math.Abs(trade.ReferenceAmount) < double.Epsilon) trades.Add(trade);
                        }

                        if (Math.Abs(rest) < double.Epsilon) break;
                    }


                    // Removal happens after the loop so the collection being enumerated isn't
                    // changed mid-iteration.
                    foreach (var trade in trades)
                    {
                        SecurityRef.Trades.RemoveTrade(trade, true);
                    }
                }

                // Broker costs must be in place before the security's trades are recalculated and
                // listeners are told.
                CalculateBrokerCosts(GetFilledQuantity());
                SecurityRef.Trades.ReCalculate();
                RaiseChanged();

                // Only real-market completions reach the strategy's auto-trade handler. Every
                // handled fill still marks the context changed.
                if (CompletionReason == OrderCompletionReason.REAL_MARKET && context != null)
                    context.FireOnAddFullAutoTrade(Security, this);

                if (context != null)
                    context.Changed = true;
            }

            catch (Exception err)
            {
                // Errors are logged and swallowed, so the caller never sees a failed update.
                zalneBex.Logger.Iceberg.Error(err);
            }
        }

        internal void HandleFormClosing(object sender, FormClosingEventArgs e)
        {
            if (!(sender is DataFeed.FrmBaseDOM)) return;

            if (CompletionReason2 != OrderCompletionReason.PORTFOLIO_TRADING)
                return;

            if (Math.Abs(ReferenceAmount) <= double.Epsilon) return;
            if (!DomClosed) return;

            // Detaching runs on a thread-pool thread, so the window closes without waiting for it.
            System.Threading.Tasks.Task.Run(() => DetachFromSecurity());
        }
    }
}
