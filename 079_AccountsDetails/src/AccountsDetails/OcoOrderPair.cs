/*
 * Links two prepared orders so that when the quoted price of one symbol reaches either order's
 * trigger price, that order is sent and the other is cancelled (one cancels the other). The
 * constructor prepares both orders, cross-links their OcoIDs, indexes the pair under both order
 * IDs in PairsById and then subscribes to quotes. HandleNewQuote compares each tick with the two
 * stored prices and fires a trigger. TryReplace and TryCancel let callers swap or drop one leg by
 * order ID. Dispose unhooks the feed, clears the index and cancels any legs still pending.
 */
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using zalneBex;
using System.Linq;

namespace AccountsDetails
{
    /// <summary>
    /// Class implementing an OCO strategy.
    /// </summary>
    internal sealed partial class OcoOrderPair : IDisposable
    {
        /// <summary>
        /// Static registry of live pairs; Dispose uses membership here to run its cleanup at most
        /// once per instance.
        /// </summary>
        public static List<OcoOrderPair> Instances = new List<OcoOrderPair>();

        #region Fileds and properties

        /// <summary>
        /// Maps each leg's order ID, including IDs of replacement orders, to its owning pair, so a
        /// caller holding only an order ID can reach TryReplace or TryCancel.
        /// </summary>
        public static ConcurrentDictionary<Guid, OcoOrderPair> PairsById = new ConcurrentDictionary<Guid, OcoOrderPair>();

        private IDataFeed dataFeed;
        private SymbolSelection symbol;
        /// <summary>
        /// Trigger price of the second leg, taken from its limit price, else its stop price, else
        /// NaN.
        /// </summary>
        private double secondPrice;
        /// <summary>
        /// The sign of this value encodes direction for HandleNewQuote and is set in the
        /// constructor.
        /// </summary>
        private double secondQuantity;
        private double firstPrice;
        private SingleRealMarketOrder secondOrder;
        private SingleRealMarketOrder firstOrder;
        /// <summary>
        /// Returns Guid.Empty once the leg has been cleared by a trigger or by TryCancel.
        /// </summary>
        public Guid FirstOrderId
        {
            get
            {
                if (firstOrder == null) return Guid.Empty;
                return firstOrder.ID;
            }
        }

        public Guid SecondOrderId
        {
            get
            {
                if (secondOrder == null) return Guid.Empty;
                return secondOrder.ID;
            }
        }
        #endregion

        public OcoOrderPair(IDataFeed feed, SymbolSelection symbolSelection, OrderRequest firstRequest, OrderRequest secondRequest, out string errorMessage)
        {
            errorMessage = string.Empty;
            // Instances.Add runs only after this check, so a rejected pair is never registered.
            if (feed == null || symbolSelection == null || firstRequest == null || secondRequest == null)
            {
                errorMessage = BrokerOrderForm.DecodeString(8, typeof(SymbolCache.OptionRecord), 1185398800, 4);
                return;
            }
            Instances.Add(this); //register;
            dataFeed = feed; symbol = symbolSelection;

            firstPrice = firstRequest.LimitPrice ?? firstRequest.StopPrice ?? Double.NaN;
            secondPrice = secondRequest.LimitPrice ?? secondRequest.StopPrice ?? Double.NaN;

            // The second leg is prepared before the first; if either preparation fails, every leg
            // already prepared is marked Error, and the constructor returns before indexing or
            // subscribing.
            if (!dataFeed.PrepareOrder(secondRequest, out secondOrder, out errorMessage))
            {
                if (secondOrder != null) secondOrder.Status = OrderStatus.Error;
                return;
            }

            if (!dataFeed.PrepareOrder(firstRequest, out firstOrder, out errorMessage))
            {
                secondOrder.Status = OrderStatus.Error;
                if (firstOrder != null) firstOrder.Status = OrderStatus.Error;
                return;
            }
            // Each leg records its partner's ID against the feed, in both directions, so either
            // order can find the other.
            firstOrder.OcoIDs.AddOrUpdate(secondOrder.ID, dataFeed, (key, oldValue) => dataFeed);
            secondOrder.OcoIDs.AddOrUpdate(firstOrder.ID, dataFeed, (key, oldValue) => dataFeed);

            secondQuantity = Convert.ToDouble(secondRequest.Quantity);
            // Quantity stays positive for Buy, Sell and SellShort and is negated for every other
            // side.
            if (secondRequest.Side != Side.Buy && secondRequest.Side != Side.Sell && secondRequest.Side != Side.SellShort)
                secondQuantity = -secondQuantity;

            PairsById.AddOrUpdate(secondOrder.ID, this, (key, oldValue) => this);
            PairsById.AddOrUpdate(firstOrder.ID, this, (key, oldValue) => this);

            // The handler is attached and the subscription made last, so no tick can arrive before
            // both legs, both prices and both index entries exist.
            dataFeed.OnNewQuote += HandleNewQuote;
            dataFeed.Subscribe(symbol, true, true, null);
        }

        public void Dispose()
        {
            // A second call, or a call on a pair never registered, returns here and does nothing.
            if (!Instances.Contains(this))
            {
                return;
            }
            Instances.Remove(this);
            if (dataFeed == null)
            {
                return;
            }
            string errorMessage = string.Empty;
            dataFeed.OnNewQuote -= HandleNewQuote;

            if (symbol != null)
            {
                dataFeed.UnSubscribe(symbol);
            }

            // Each leg's index entry is removed, and the leg is cancelled only if it is still
            // pending; a failed cancel is logged and cleanup continues.
            if (secondOrder != null)
            {
                OcoOrderPair out1;
                PairsById.TryRemove(secondOrder.ID, out out1);
                if (secondOrder.IsPending)
                {
                    if (!dataFeed.CancelOrder(secondOrder.ID, out errorMessage))
                    {
                        zalneBex.Logger.DFZenvirel.Error(errorMessage);
                    }
                }
            }

            if (firstOrder != null)
            {
                OcoOrderPair out2;
                PairsById.TryRemove(firstOrder.ID, out out2);
                if (firstOrder.IsPending)
                {
                    if (!dataFeed.CancelOrder(firstOrder.ID, out errorMessage))
                    {
                        zalneBex.Logger.DFZenvirel.Error(errorMessage);
                    }
                }
            }
        }

        private void HandleNewQuote(Tick tick)
        {
            // Ticks are ignored when either trigger price is below Double.Epsilon, which covers
            // zero and negative values.
            if ((tick == null)
                || (symbol == null)
                || (firstPrice < Double.Epsilon)
                || (secondPrice < Double.Epsilon))
                return;

            SymbolSelection tickSymbol = ChartMarketOrderPanel.GetTickSymbol(tick, 323, 348);
            if (tickSymbol == null)
                return;

            double price = tick.Price;
            if (price < Double.Epsilon)
                return;

            if (SymbolGridPanel.CompareSymbolSelections(symbol, tickSymbol, 992, '\u0380') != 0)
                return;

            // With positive secondQuantity, the second leg fires at or above secondPrice and the
            // first at or below firstPrice; otherwise the comparisons are reversed. Example:
            // firstPrice 95, secondPrice 105 and a tick at 106 call TriggerSecondOrder only. Both
            // checks run on the same tick, so overlapping levels can call both triggers.
            if (secondQuantity > 0)
            {
                if (price >= secondPrice)
                {
                    TriggerSecondOrder();
                }
                if (price <= firstPrice)
                {
                    TriggerFirstOrder();
                }
            }
            else
            {
                if (price >= firstPrice)
                {
                    TriggerFirstOrder();
                }
                if (price <= secondPrice)
                {
                    TriggerSecondOrder();
                }
            }
        }

        private void TriggerFirstOrder()
        {
            string errorMessage = string.Empty;

            // Requires that a request can be obtained for the first leg; if not, an error is
            // logged and shown, and the pair stays active.
            if ((dataFeed != null) && (firstOrder != null) && (AccountTabsControl.GetRequest(firstOrder, 'ͦ', 816) != null))
            {
                // A first leg that is no longer pending is not sent; the second leg is cancelled
                // and the whole pair disposed.
                if (!firstOrder.IsPending)
                {
                    if (secondOrder != null)
                    {
                        if (!dataFeed.CancelOrder(secondOrder.ID, out errorMessage))
                        {
                            zalneBex.Logger.DFZenvirel.Error(errorMessage);
                            beeUI.beeDialogs.ShowTaskError(OblaRel.Resources.Zenvirel.ႤႣႠ(), errorMessage, false, null);
                        }
                    }
                    Dispose();
                    return;
                }

                var request = AccountTabsControl.GetRequest(firstOrder, 'ê', 188);
                request.LimitPriceType = AccountTabsControl.LookupString(null, 3, 1658871171, null);
                // Limit and stop prices are cleared before the prepared order is sent under its
                // existing ID, so it goes out without either price.
                request.LimitPrice = null; request.StopPrice = null;
                if (!dataFeed.SendPreparedOrder(request, firstOrder.ID, out errorMessage))
                {
                    zalneBex.Logger.DFZenvirel.Error(errorMessage);
                    beeUI.beeDialogs.ShowTaskError(OblaRel.Resources.Zenvirel.ႤႣႠ(), errorMessage, false, null);
                    Dispose();
                    return;
                }

                // The first leg is cleared before Dispose runs, so Dispose will not cancel the
                // order that was just sent.
                RemoveFromIndex(firstOrder);
                firstOrder = null;

                if (secondOrder != null)
                {
                    // The second leg is cleared only when its cancel succeeds; otherwise Dispose
                    // sees it again and cancels it if it is still pending.
                    if (dataFeed.CancelOrder(secondOrder.ID, out errorMessage))
                    {
                        RemoveFromIndex(secondOrder);
                        secondOrder = null;
                    }
                    else
                    {
                        zalneBex.Logger.DFZenvirel.Error(errorMessage);
                        beeUI.beeDialogs.ShowTaskError(OblaRel.Resources.Zenvirel.ႤႣႠ(), errorMessage, false, null);
                    }
                }

                Dispose();
            }
            else
            {
                zalneBex.Logger.DFZenvirel.Error(AccountTabsControl.LookupString(null, 1, 1658871183, null));
                beeUI.beeDialogs.ShowTaskError(OblaRel.Resources.Zenvirel.ႤႣႠ(), OblaRel.Resources.Zenvirel.ႼႼ(), false, null);
            }
        }

        public bool TryReplace(Guid orderID, OrderRequest req, out Guid newOrderId, out string rejectMessage)
        {
            // The stored trigger price is updated from the new request before ReplaceOrder runs,
            // whatever ReplaceOrder returns.
            if (secondOrder != null && orderID.Equals(secondOrder.ID))
            {
                secondPrice = req.LimitPrice ?? req.StopPrice ?? Double.NaN;
                return ReplaceOrder(orderID, req, out newOrderId, out rejectMessage, ref secondOrder);
            }

            if (firstOrder != null && orderID.Equals(firstOrder.ID))
            {
                firstPrice = req.LimitPrice ?? req.StopPrice ?? Double.NaN;
                return ReplaceOrder(orderID, req, out newOrderId, out rejectMessage, ref firstOrder);
            }

            // An ID matching neither leg reports success with an empty new ID and no message.
            newOrderId = Guid.Empty;
            rejectMessage = string.Empty;
            return true;
        }

        /// <summary>
        /// The order is passed by ref, so on success the matching leg field is swapped to the
        /// replacement order.
        /// </summary>
        private bool ReplaceOrder(Guid orderId, OrderRequest request, out Guid newOrderId, out string errorMessage, ref SingleRealMarketOrder order)
        {
            newOrderId = Guid.Empty;
            errorMessage = string.Empty;

            if (dataFeed == null)
            {
                return false;
            }

            if (request == null)
            {
                errorMessage = BrokerOrderForm.DecodeString(0, typeof(OblaRel.OblaRel.FieldKind), 1185398808, 8);
                return false;
            }

            SingleRealMarketOrder oldOrder = ProgressForm.GetRealMarketOrder(orderId, 400, 'ǽ') as SingleRealMarketOrder;
            if (oldOrder == null)
            {
                errorMessage = AccountTabsControl.LookupString(null, 8, 1658870860, null);
                return false;
            }

            OrderRequest oldRequest = AccountTabsControl.GetRequest(oldOrder, '%', 115);
            if (oldRequest == null)
            {
                errorMessage = NamedEntry.DecodeString(1292040405, null, 0, 5);
                return false;
            }

            SingleRealMarketOrder newOrder;
            if (!dataFeed.PrepareOrder(request, out newOrder, out errorMessage))
            {
                zalneBex.Logger.DFZenvirel.Error(errorMessage);
                return false;
            }

            // The new ID is indexed before the edit, so the pair can be found by either ID while
            // the edit runs; a failed edit removes this entry again.
            PairsById.AddOrUpdate(newOrder.ID, this, (key, oldValue) => this);

            if (!ProgressForm.EditSingleOrder(dataFeed, oldOrder, newOrder, 'Φ', 'ϋ'))
            {
                errorMessage = BrokerOrderForm.DecodeString(3, typeof(NamedEntry), 1185398994, 31);
                zalneBex.Logger.DFZenvirel.Error(errorMessage);
                RemoveFromIndex(newOrder);
                return false;
            }

            // The old request's tag is kept only when the new request has none, while the broker
            // parameters are always copied from the old request.
            if (request.Tag == null)
                request.Tag = oldRequest.Tag;
            request.BrokerParameters = AccountTabsControl.CreateBrokerParametersCopy(oldRequest.BrokerParameters, 556, 583);

            // If cancelling the old order fails, the method returns false, leaving the leg field
            // unchanged and the new ID still indexed.
            if (!dataFeed.CancelOrder(orderId, out errorMessage))
            {
                zalneBex.Logger.DFZenvirel.Error(errorMessage);
                return false;
            }

            OcoOrderPair removed;
            // The old ID is removed from the index and the leg is switched to the new order only
            // after the cancel succeeds.
            PairsById.TryRemove(orderId, out removed);
            order = newOrder;
            newOrderId = newOrder.ID;
            return true;
        }

        /// <summary>
        /// Clears a leg's index entry and field without cancelling the order, and disposes the pair
        /// once both legs are gone. The method returns true in every case, including an unknown ID.
        /// </summary>
        public bool TryCancel(Guid orderID)
        {
            if (secondOrder != null && orderID.Equals(secondOrder.ID))
            {
                OcoOrderPair removed;
                PairsById.TryRemove(orderID, out removed);
                secondOrder = null;

                if (firstOrder == null)
                {
                    Dispose();
                }
                return true;
            }

            if (firstOrder != null && orderID.Equals(firstOrder.ID))
            {
                OcoOrderPair out2; PairsById.TryRemove(orderID, out out2);
                firstOrder = null;
                if (secondOrder == null)
                {
                    Dispose();
                }
                return true;
            }

            return true;
        }

        /// <summary>
        /// A null order is ignored; otherwise only its index entry is removed and the leg fields
        /// are left unchanged.
        /// </summary>
        private void RemoveFromIndex(SingleRealMarketOrder req)
        {
            if (req == null)
                return;
            OcoOrderPair out1;
            PairsById.TryRemove(req.ID, out out1);
        }
    }
}
