/*
 * Links two prepared orders for one symbol into a one-cancels-other pair that is triggered on the
 * client side by live quotes. The constructor prepares both legs through the data feed,
 * cross-links each leg's OcoIDs to the other, and registers both IDs in the shared ActiveOrders
 * map before it subscribes to quotes. HandleNewQuote compares each matching tick with the two
 * stored trigger prices and calls ExecutePrimary or ExecuteSecondary. Each of those sends one leg
 * with its prices cleared, cancels the other leg and disposes the pair. ModifyOrder and
 * RemoveOrder let outside code replace or drop a leg by order ID while keeping the stored prices
 * and the registry in step.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using zalneBex;
using beeUI;
using DataFeed;
using OblaRel.Resources;

namespace UnderlyingSymbols.Ui
{
    internal sealed class OcoOrderPair : IDisposable
    {
        /// <summary>
        /// Holds every pair whose constructor got past the null-argument check, including pairs
        /// whose order preparation later failed. Dispose uses membership in this list so that its
        /// body runs only once per pair.
        /// </summary>
        public static List<OcoOrderPair> Instances;
        /// <summary>
        /// Maps each live leg's order ID to its owning pair. The constructor and ReplaceOrderLeg
        /// add entries; Unregister, Dispose, RemoveOrder and ReplaceOrderLeg remove them.
        /// </summary>
        public static ConcurrentDictionary<Guid, OcoOrderPair> ActiveOrders;


        /// <summary>
        /// The secondary leg's trigger price is its limit price when that is positive, otherwise
        /// its stop price.
        /// </summary>
        private double secondaryPrice;
        private SingleRealMarketOrder secondaryOrder;
        private SingleRealMarketOrder primaryOrder;
        public Guid GetPrimaryOrderId() => primaryOrder != null ? primaryOrder.ID : Guid.Empty;
        public Guid GetSecondaryOrderId() => secondaryOrder != null ? secondaryOrder.ID : Guid.Empty;
        private struct PairState
        {
            public IDataFeed Feed;
            public SymbolSelection Symbol;
            public double PrimaryPrice;
            /// <summary>
            /// Starts as the secondary quantity and is negated unless the secondary side is Buy,
            /// BuyCover or BuyMinus; only its sign is read. For example, a secondary sell of 100
            /// stores -100.
            /// </summary>
            public double Direction;
        }
        private PairState state = new PairState();
        static OcoOrderPair()
        {
            Instances = new List<OcoOrderPair>();
            ActiveOrders = new ConcurrentDictionary<Guid, OcoOrderPair>();
        }
        /// <summary>
        /// On any null argument this returns early with error set, and the pair is never added to
        /// Instances. If a PrepareOrder call fails, the pair stays in Instances with no quote
        /// subscription, so callers must check error.
        /// </summary>
        public OcoOrderPair(IDataFeed dataFeed, SymbolSelection symbol, OrderRequest primaryRequest, OrderRequest secondaryRequest, out string error)
        {
            error = string.Empty;

            if(dataFeed == null || symbol == null || primaryRequest == null || secondaryRequest == null)
            {
                error = SymbolGridControl.DecryptString(1, 1098435522, 6);

                return;
            }


            Instances.Add(this);
            state.Feed = dataFeed;
            state.Symbol = symbol;
            // Example: a limit price of 0 with a stop price of 12.5 stores 12.5 as the primary
            // trigger.
            state.PrimaryPrice = primaryRequest.LimitPrice > 0 ? primaryRequest.LimitPrice : primaryRequest.StopPrice;
            secondaryPrice = secondaryRequest.LimitPrice > 0 ? secondaryRequest.LimitPrice : secondaryRequest.StopPrice;


            // The secondary leg is prepared first, so if it fails the primary request is never
            // prepared.
            if(!state.Feed.PrepareOrder(secondaryRequest, out secondaryOrder, out error))
            {
                if(secondaryOrder != null)
                    secondaryOrder.Status = OrderStatus.Error;

                return;
            }


            if(!state.Feed.PrepareOrder(primaryRequest, out primaryOrder, out error))
            {
                // The secondary leg is already prepared at this point, so it is marked Error as
                // well, and neither leg is used.
                secondaryOrder.Status = OrderStatus.Error;

                if(primaryOrder != null)
                    primaryOrder.Status = OrderStatus.Error;


                return;
            }


            // Each leg records the other's ID with the feed, which marks the two as a
            // one-cancels-other pair at the order level.
            secondaryOrder.OcoIDs.AddOrUpdate(primaryOrder.ID, state.Feed, (id, df) => state.Feed);
            primaryOrder.OcoIDs.AddOrUpdate(secondaryOrder.ID, state.Feed, (id, df) => state.Feed);


            state.Direction = (double)secondaryRequest.Quantity;

            if(secondaryRequest.Side != Side.Buy && secondaryRequest.Side != Side.BuyCover && secondaryRequest.Side != Side.BuyMinus)
                state.Direction = -state.Direction;


            // Both IDs are registered only after both legs are prepared, so a failed construction
            // leaves nothing in ActiveOrders.
            ActiveOrders.AddOrUpdate(secondaryOrder.ID, this, (id, obj) => this);
            ActiveOrders.AddOrUpdate(primaryOrder.ID, this, (id, obj) => this);

            state.Feed.OnNewQuote += HandleNewQuote;
            state.Feed.Subscribe(state.Symbol, true, true, null);
        }

        /// <summary>
        /// After the Instances guard, this unhooks and unsubscribes the feed, unregisters each
        /// non-null leg and cancels only legs that are still pending. A failed cancel is logged and
        /// does not stop the rest.
        /// </summary>
        public void Dispose()
        {
            if(!Instances.Contains(this))
                return;

            Instances.Remove(this);

            if(state.Feed != null)
            {
                string error = string.Empty;

                state.Feed.OnNewQuote -= HandleNewQuote;

                if(state.Symbol != null)
                    state.Feed.UnSubscribe(state.Symbol);


                // The execute paths set a leg they have sent to null before calling Dispose, so
                // that leg is skipped here and not cancelled.
                if(secondaryOrder != null)
                {
                    ActiveOrders.TryRemove(secondaryOrder.ID, out OcoOrderPair _);

                    if(secondaryOrder.IsPending)
                    {
                        if(!state.Feed.CancelOrder(secondaryOrder.ID, out error))
                            Logger.DFZenvirel.Error(error);
                    }
                }


                if(primaryOrder != null)
                {
                    ActiveOrders.TryRemove(primaryOrder.ID, out OcoOrderPair _);

                    if(primaryOrder.IsPending)
                    {
                        if(!state.Feed.CancelOrder(primaryOrder.ID, out error))
                            Logger.DFZenvirel.Error(error);
                    }
                }
            }
        }

        private void HandleNewQuote(Tick tick)
        {
            // A trigger price below double.Epsilon, such as zero or negative, disables triggering
            // entirely.
            if(state.PrimaryPrice < double.Epsilon || secondaryPrice < double.Epsilon)
                return;


            if(tick == null || tick.Symbol == null || state.Symbol == null)
                return;


            double price = tick.Price;

            if(price < double.Epsilon)
                return;


            if(state.Symbol.CompareTo(tick.Symbol) != 0)
                return;


            // When the secondary buys, it fires once the price rises to its level and the primary
            // fires once the price falls to its level. For example, with secondary 105 and primary
            // 95, a tick at 106 runs ExecuteSecondary and a tick at 94 runs ExecutePrimary; the
            // else branch mirrors this.
            if(state.Direction > 0)
            {
                if(price >= secondaryPrice)
                    ExecuteSecondary();

                if(price <= state.PrimaryPrice)
                    ExecutePrimary();
            }
            else
            {
                if(price >= state.PrimaryPrice)
                    ExecutePrimary();

                if(price <= secondaryPrice)
                    ExecuteSecondary();
            }
        }
        /// <summary>
        /// If the feed, the leg or its request is missing, this logs, shows an error and leaves the
        /// pair active. If the primary is no longer pending, it cancels the secondary and disposes.
        /// Otherwise it sends the primary and then cancels the secondary.
        /// </summary>
        private void ExecutePrimary()
        {
            if(state.Feed == null || primaryOrder == null || primaryOrder.Request == null)
            {
                Logger.DFZenvirel.Error(GridCellAccess.ႥႣ(null, 15L, 1205327277, 3));

                beeDialogs.ShowTaskError(Zenvirel.ႤႨ, Zenvirel.ႳႥ, false, null);

                return;
            }

            string error = string.Empty;

            if(!primaryOrder.IsPending)
            {
                if(secondaryOrder != null)
                {
                    if(!state.Feed.CancelOrder(secondaryOrder.ID, out error))
                    {
                        Logger.DFZenvirel.Error(error);

                        beeDialogs.ShowTaskError(Zenvirel.ႤႨ, error, false, null);
                    }
                }

                Dispose();

                return;
            }


            // The price type is replaced and both prices are zeroed, so the prepared request goes
            // out without its original limit or stop price.
            primaryOrder.Request.LimitPriceType = SymbolGridControl.DecryptString(9, 1098435545, 2);
            primaryOrder.Request.LimitPrice = 0;
            primaryOrder.Request.StopPrice = 0;


            // When the send fails, Dispose cancels both legs that are still pending.
            if(!state.Feed.SendPreparedOrder(primaryOrder.Request, primaryOrder.ID, out error))
            {
                Logger.DFZenvirel.Error(error);

                beeDialogs.ShowTaskError(Zenvirel.ႤႨ, error, false, null);

                Dispose();

                return;
            }


            // The sent leg is unregistered and set to null before Dispose runs, so Dispose does
            // not cancel it.
            Unregister(primaryOrder);

            primaryOrder = null;

            // The other leg is unregistered and dropped even when its cancel fails; the failure is
            // only logged and shown.
            if(secondaryOrder != null)
            {
                if(!state.Feed.CancelOrder(secondaryOrder.ID, out error))
                {
                    Logger.DFZenvirel.Error(error);

                    beeDialogs.ShowTaskError(Zenvirel.ႤႨ, error, false, null);
                }

                Unregister(secondaryOrder);

                secondaryOrder = null;
            }

            Dispose();
        }
        private void Unregister(SingleRealMarketOrder order)
        {
            if(order == null)
                return;

            ActiveOrders.TryRemove(order.ID, out OcoOrderPair _);
        }

        /// <summary>
        /// Mirrors ExecutePrimary with the roles of the two legs swapped.
        /// </summary>
        private void ExecuteSecondary()
        {
            if(state.Feed == null || secondaryOrder == null || secondaryOrder.Request == null)
            {
                Logger.DFZenvirel.Error(ControlHelper.ႠႤ(9, 1052495643, 25, 7));
                beeDialogs.ShowTaskError(Zenvirel.ႤႨ, Zenvirel.ႳႣ, false, null);

                return;
            }

            string error = string.Empty;

            if(!secondaryOrder.IsPending)
            {
                if(primaryOrder != null)
                {
                    if(!state.Feed.CancelOrder(primaryOrder.ID, out error))
                    {
                        Logger.DFZenvirel.Error(error);

                        beeDialogs.ShowTaskError(Zenvirel.ႤႨ, error, false, null);
                    }
                }

                Dispose();

                return;
            }


            secondaryOrder.Request.LimitPriceType = SymbolGridControl.DecryptString(15, 1098435548, 7);
            secondaryOrder.Request.LimitPrice = 0;
            secondaryOrder.Request.StopPrice = 0;


            if(!state.Feed.SendPreparedOrder(secondaryOrder.Request, secondaryOrder.ID, out error))
            {
                Logger.DFZenvirel.Error(error);

                beeDialogs.ShowTaskError(Zenvirel.ႤႨ, error, false, null);

                Dispose();

                return;
            }


            Unregister(secondaryOrder);

            secondaryOrder = null;

            if(primaryOrder != null)
            {
                if(!state.Feed.CancelOrder(primaryOrder.ID, out error))
                {
                    Logger.DFZenvirel.Error(error);

                    beeDialogs.ShowTaskError(Zenvirel.ႤႨ, error, false, null);
                }

                Unregister(primaryOrder);

                primaryOrder = null;
            }

            Dispose();
        }

        /// <summary>
        /// Matches orderId against the secondary leg first, then the primary, and stores the new
        /// trigger price before ReplaceOrderLeg is attempted. An ID that matches neither leg
        /// returns true, leaving newOrderId empty.
        /// </summary>
        public bool ModifyOrder(Guid orderId, OrderRequest request, out Guid newOrderId, out string error)
        {
            newOrderId = Guid.Empty;
            error = string.Empty;

            if(secondaryOrder != null && orderId == secondaryOrder.ID)
            {
                secondaryPrice = request.LimitPrice > 0 ? request.LimitPrice : request.StopPrice;
                return ReplaceOrderLeg(orderId, request, out newOrderId, out error, ref secondaryOrder);
            }

            if(primaryOrder != null && orderId == primaryOrder.ID)
            {
                double price = request.LimitPrice > 0 ? request.LimitPrice : request.StopPrice;

                state.PrimaryPrice = price;


                return ReplaceOrderLeg(orderId, request, out newOrderId, out error, ref primaryOrder);
            }

            return true;
        }

        /// <summary>
        /// Loads the existing order by ID, prepares a replacement from request, registers it, and
        /// asks EditOrder to apply it. It then cancels the old order, unregisters it and writes the
        /// replacement into the ref field. Any failure returns false with the ref field unchanged;
        /// a replacement registered before a later failure stays in ActiveOrders.
        /// </summary>
        private bool ReplaceOrderLeg(Guid orderId, OrderRequest request, out Guid newOrderId, out string error, ref SingleRealMarketOrder order)
        {
            newOrderId = Guid.Empty;
            error = string.Empty;

            if(state.Feed == null || request == null)
            {
                error = SymbolGridControl.DecryptString(18, 1098435522, 6);

                return false;
            }


            if(!(SymbolGridControl.LoadRealMarketOrder(orderId, 684, 667) is SingleRealMarketOrder existingOrder))
            {
                error = ControlHelper.ႠႤ(14, 1052495682, 2, 2);

                return false;
            }


            OrderRequest existingRequest = existingOrder.Request;

            if(existingRequest == null)
            {
                error = GridCellAccess.ႥႣ(null, 10L, 1205327317, 5);

                return false;
            }


            if(!state.Feed.PrepareOrder(request, out SingleRealMarketOrder newOrder, out error))
            {
                Logger.DFZenvirel.Error(error);

                return false;
            }


            ActiveOrders.AddOrUpdate(newOrder.ID, this, (id, obj) => this);


            if(!SingleRealMarketOrder.EditOrder(state.Feed, existingOrder, newOrder))
            {
                error = ControlHelper.ႠႤ(1, 1052495016, 13, 2);
                Logger.DFZenvirel.Error(error);

                return false;
            }


            // Tag and broker parameters are copied onto request after the replacement was prepared
            // from it. A null Tag is filled from the old request; broker parameters are always
            // cloned from it.
            if(request.Tag == null)
                request.Tag = existingRequest.Tag;

            request.BrokerParameters = (BrokerOrderParameters)existingRequest.BrokerParameters.Clone();

            if(!state.Feed.CancelOrder(orderId, out error))
            {
                Logger.DFZenvirel.Error(error);
                return false;
            }


            ActiveOrders.TryRemove(orderId, out OcoOrderPair _);
            // Only now does the pair's leg field point at the replacement, so trigger handling and
            // Dispose act on the new order.
            order = newOrder;

            return true;
        }

        /// <summary>
        /// Drops a leg from the pair without cancelling it. Once both legs are gone, Dispose
        /// unhooks the feed and cancels nothing because both fields are null. The method returns
        /// true whether or not the ID matched.
        /// </summary>
        public bool RemoveOrder(Guid orderId)
        {
            if(secondaryOrder != null && orderId == secondaryOrder.ID)
            {
                ActiveOrders.TryRemove(orderId, out OcoOrderPair _);
                secondaryOrder = null;

                if(primaryOrder == null)
                    Dispose();

                return true;
            }

            if(primaryOrder != null && orderId == primaryOrder.ID)
            {
                ActiveOrders.TryRemove(orderId, out OcoOrderPair _);
                primaryOrder = null;

                if(secondaryOrder == null)
                    Dispose();

                return true;
            }

            return true;
        }
    }
}
