/*
 * Applies order updates from the Fendetix feed to the platform's own market orders. Each update is
 * matched to a DataFeed.SingleRealMarketOrder, either from orderCache by exchange order id or, the
 * first time, from the order's Label read as the platform order's Guid. Fill price and quantity,
 * limit and stop prices and status are copied onto that order in place. orderStatusHandler is
 * raised only when something changed. While the feed is disabled, updates are queued in
 * positionStore.PendingOrders instead of applied.
 */
using beeBook.DataFeedCommon;

namespace Fendetix
{
    using System;
    using System.Collections.Concurrent;
    using System.Globalization;
    using calneVo;
    using zalneBex;
    using DataFeed;
    using App.Trading;
    using global::Fendetix.Resources;
    using global::Fendetix.Properties;

    /// <summary>
    /// DataFeed interface for Fendetix
    /// </summary>
    public partial class Fendetix : IDataFeed
    {
        /// <summary>
        /// Event handler whose sender argument is ignored; it changes the cached market order and
        /// its Request directly, so the same object is edited on every update for that order id.
        /// </summary>
        private void ApplyOpenOrderUpdate(Object _Sender, FendetixOpenOrder _Order)
        {
            try
            {
                DataFeed.SingleRealMarketOrder _MarketOrder = null;
                if (_Order == null)
                {
                    return;
                }
                // Queued before any lookup, so an update that arrives while disabled is kept
                // rather than dropped.
                if (!this.isEnabled.Value)
                {
                    this.positionStore.PendingOrders.Enqueue(_Order);
                    return;
                }
                // The cache is keyed by exchange order id, so an update without one can't be
                // matched; it is only logged at debug level.
                if (string.IsNullOrEmpty(_Order.OrderID))
                {
                    zalneBex.Logger.DFFendetix.DebugFormat("{0}{1}", Environment.NewLine, _Order.GetDescription());
                    return;
                }
                if (!this.orderCache.TryGetValue(_Order.OrderID, out _MarketOrder))
                {
                    _MarketOrder = null;
                }
                // First update for this id: the Label must parse as a Guid naming a single
                // platform order, otherwise the update is dropped without logging.
                if (_MarketOrder == null)
                {
                    if (string.IsNullOrEmpty(_Order.Label))
                    {
                        return;
                    }
                    Guid _Gds;
                    if (!System.Guid.TryParse(_Order.Label, out _Gds))
                    {
                        return;
                    }
                    _MarketOrder = RealMarketOrder.GetByID(_Gds) as DataFeed.SingleRealMarketOrder;
                    if (_MarketOrder == null)
                    {
                        return;
                    }
                    // Stamping OrderID and caching the order lets later updates for this id skip
                    // the Label lookup.
                    _MarketOrder.OrderID = _Order.OrderID;
                    this.orderCache.AddOrUpdate(_Order.OrderID, _MarketOrder, (keyorder, def) => _MarketOrder);
                }

                // The instrument kind drives futures rounding and option quantity conversion
                // below; it stays null when the mapper returns something other than a
                // FendetixInstrument.
                object _Instrument = SymbolMapper.GetInstrument(_Order.InstrumentName);
                FendetixInstrument _FendetixInstrument = _Instrument as FendetixInstrument;
                // Set whenever any price, quantity or status differs from the stored value; it
                // alone decides whether subscribers are notified.
                bool _Flag = false;
                if (_Order.AveragePrice.HasValue)
                {
                    double _Double = _Order.AveragePrice.Value;
                    // Commission is folded into the price against the trader: a buy at 100 with
                    // commission 0.5 gives 99.5, while a sell gives 100.5.
                    if (_Order.Commission.HasValue)
                    {
                        double _R = (_MarketOrder.RequestSide == DataFeed.Side.Buy) ? -1 : 1;
                        _Double = _Double + _R * _Order.Commission.Value;
                    }
                    // Futures prices are rounded to two decimals before the comparison, so
                    // sub-cent noise doesn't count as a change.
                    if (_FendetixInstrument != null && string.Equals(_FendetixInstrument.Kind, Core.FUTURE, StringComparison.Ordinal))
                    {
                        _Double = Math.Round(_Double, 2);
                    }

                    if (Math.Abs(_Double - _MarketOrder.FilledPrice) > double.Epsilon)
                    {
                        _MarketOrder.FilledPrice = _Double;
                        _Flag = true;
                    }
                }
                if (_Order.FilledAmount.HasValue)
                {
                    // The absolute value is taken so a signed fill amount still yields a positive
                    // quantity.
                    double _Double = Math.Abs(_Order.FilledAmount.Value);
                    if (Math.Abs(_Double - _MarketOrder.FilledQuantity) > double.Epsilon)
                    {
                        _MarketOrder.FilledQuantity = _Double;
                        _Flag = true;
                    }
                }

                // For options the reported amount is treated as second-currency value. For
                // example, 500 filled at 0.05 stores 500 as FilledQuantitySecondCurrency and 10000
                // as FilledQuantity.
                if (_MarketOrder.FilledQuantity > 0.0 && _MarketOrder.FilledPrice > 0.0 && _FendetixInstrument != null && string.Equals(_FendetixInstrument.Kind, Core.OPTION, StringComparison.Ordinal))
                {
                    double _FilledContracts = _MarketOrder.FilledQuantity / _MarketOrder.FilledPrice;
                    _MarketOrder.FilledQuantitySecondCurrency = _MarketOrder.FilledQuantity;
                    _MarketOrder.FilledQuantity = _FilledContracts;
                }

                var _Request = _MarketOrder.Request;
                if (_Request != null)
                {
                    if (_Order.Price != null && !(_Order.Price is string))
                    {
                        double _OrderPrice = Convert.ToDouble(_Order.Price);
                        // The limit price is only overwritten when the request already has a
                        // nonzero one, so a market request never gains a limit.
                        if (!double.IsNaN(_OrderPrice) && Math.Abs(_Request.BaseCurrencyLimitPrice) > double.Epsilon && Math.Abs(_OrderPrice - _Request.BaseCurrencyLimitPrice) > double.Epsilon)
                        {
                            _Request.BaseCurrencyLimitPrice = _OrderPrice;
                        }
                    }
                    // Same rule for the stop price: only an existing nonzero stop is updated.
                    if (_Order.StopPrice.HasValue && Math.Abs(_Request.BaseCurrencyStopPrice) > double.Epsilon && Math.Abs(_Order.StopPrice.Value - _Request.BaseCurrencyStopPrice) > double.Epsilon)
                    {
                        _Request.BaseCurrencyStopPrice = _Order.StopPrice.Value;
                    }
                }

                string _State = _Order.OrderState;
                // An open order with a positive average price and filled amount is Partial;
                // otherwise it is InBook.
                if (string.Equals(_State, STATUS_OPEN, StringComparison.Ordinal))
                {
                    if (_Order.AveragePrice.HasValue && _Order.FilledAmount.HasValue && _Order.AveragePrice.Value > double.Epsilon && _Order.FilledAmount.Value > double.Epsilon)
                    {
                        if (_MarketOrder.Status != DataFeed.OrderStatus.Partial)
                        {
                            _MarketOrder.Status = DataFeed.OrderStatus.Partial;
                            _Flag = true;
                        }
                    }
                    else if (_MarketOrder.Status != DataFeed.OrderStatus.InBook)
                    {
                        _MarketOrder.Status = DataFeed.OrderStatus.InBook;
                        _Flag = true;
                    }
                }
                else if (string.Equals(_State, "rejected", StringComparison.Ordinal))
                {
                    // A rejection maps to NoExec.
                    if (_MarketOrder.Status != DataFeed.OrderStatus.NoExec)
                    {
                        _MarketOrder.Status = DataFeed.OrderStatus.NoExec;
                        _Flag = true;
                    }
                }
                else if (string.Equals(_State, "untriggered", StringComparison.Ordinal))
                {
                    // A stop that has not triggered yet is treated as resting in the book.
                    if (_MarketOrder.Status != DataFeed.OrderStatus.InBook)
                    {
                        _MarketOrder.Status = DataFeed.OrderStatus.InBook;
                        _Flag = true;
                    }
                }
                else if (string.Equals(_State, STATUS_CANCELLED, StringComparison.Ordinal))
                {
                    // A cancelled order that already has fills becomes PartialAndConcluded rather
                    // than Cancelled.
                    if (_Order.AveragePrice.HasValue && _Order.FilledAmount.HasValue && _Order.AveragePrice.Value > double.Epsilon && _Order.FilledAmount.Value > double.Epsilon)
                    {
                        if (_MarketOrder.Status != DataFeed.OrderStatus.PartialAndConcluded)
                        {
                            _MarketOrder.Status = DataFeed.OrderStatus.PartialAndConcluded;
                            _Flag = true;
                        }
                    }
                    else if (_MarketOrder.Status != DataFeed.OrderStatus.Cancelled)
                    {
                        _MarketOrder.Status = DataFeed.OrderStatus.Cancelled;
                        _Flag = true;
                    }
                }
                else if (string.Equals(_State, "filled", StringComparison.Ordinal))
                {
                    // For options the request quantity is compared with the second-currency
                    // amount, since FilledQuantity was converted to contracts above.
                    double _Filled = _MarketOrder.FilledQuantity;
                    if (_FendetixInstrument != null && _FendetixInstrument.Kind == Core.OPTION && _MarketOrder.FilledQuantitySecondCurrency.HasValue)
                    {
                        _Filled = _MarketOrder.FilledQuantitySecondCurrency.Value;
                    }
                    // Any mismatch with the requested quantity, for example 9.5 filled of 10,
                    // keeps the order Partial even though the exchange reports it filled.
                    if (Math.Abs(_Filled - _MarketOrder.RequestQuantity) > double.Epsilon)
                    {
                        zalneBex.Logger.DFFendetix.DebugFormat("{0} / {1}",
                            _Filled.ToString(CultureInfo.InvariantCulture),
                            _MarketOrder.RequestQuantity.ToString(CultureInfo.InvariantCulture));
                        if (_MarketOrder.Status != DataFeed.OrderStatus.Partial)
                        {
                            _MarketOrder.Status = DataFeed.OrderStatus.Partial;
                            _Flag = true;
                        }
                    }
                    else if (_MarketOrder.Status != DataFeed.OrderStatus.Filled)
                    {
                        _MarketOrder.Status = DataFeed.OrderStatus.Filled;
                        _Flag = true;
                    }
                }

                // Fires once per update at most, after every field has been written.
                if (_Flag)
                {
                    orderStatusHandler?.Invoke(this, _MarketOrder);
                }
            }
            catch (Exception Ex)
            {
                // Exceptions are logged and not rethrown, so one bad update does not stop the
                // handler from processing later ones.
                zalneBex.Logger.DFFendetix.Error(Ex);
            }
        }
    }
}
