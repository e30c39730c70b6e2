/*
 * Keeps a local cache of broker orders and open positions in step with order updates pushed over a
 * SignalR hub. StartSync registers hub handlers, loads all positions and starts a background
 * thread. Hub callbacks queue the latest update per account and order number in pendingOrders. The
 * thread drains that queue, re-queries each order from the broker, builds or updates a
 * SingleRealMarketOrder, and refreshes the instrument's position when a fill status was seen;
 * while the queue is empty it reloads all positions after five minutes. HandleRealOrder runs the
 * same order and position refresh on the caller's thread, and Stop ends the thread and clears the
 * shared broker and hub references.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Microsoft.AspNetCore.SignalR.Client;

using Newtonsoft.Json;

using TelvaLio;

using DataFeed;

using calneVo;
using zalneBex;

namespace OrderEntry
{
    /// <summary>
    /// Every member is static, so the sync state is shared process-wide; StartSync and Stop bracket
    /// the time in which broker and hubConnection are set.
    /// </summary>
    internal static class OrderSync
    {
        /// <summary>
        /// Broker used for every request; it is null before StartSync and after Stop, and most
        /// methods below return early or log when they find it null.
        /// </summary>
        private static BririRio broker;
        private static Thread syncThread;
        private static HubConnection hubConnection;

        /// <summary>
        /// Set by Stop to end SyncLoop and to make OnOrderUpdate drop late hub messages; StartSync
        /// resets it to false before starting the thread.
        /// </summary>
        private static readonly ThreadSafeBool stopRequested = new ThreadSafeBool(false);
        /// <summary>
        /// Latest pushed update per account/order key; a newer push for the same key replaces the
        /// queued one, so a pass handles at most one update per order.
        /// </summary>
        private static ConcurrentDictionary<string, OrderModel> pendingOrders = new ConcurrentDictionary<string, OrderModel>();
        /// <summary>
        /// Stamped in RefreshPositions' finally block even when the reload throws, so SyncLoop
        /// tries a full reload at most once per five minutes instead of on every idle pass.
        /// </summary>
        private static DateTime lastPositionsRefresh = DateTime.MinValue;

        /// <summary>
        /// While false, SyncLoop sleeps and leaves pendingOrders alone, so pushed updates pile up,
        /// one per key, until it turns true again.
        /// </summary>
        internal static readonly ThreadSafeBool keepSyncing = new ThreadSafeBool(true);
        /// <summary>
        /// Orders rebuilt from broker replies, keyed by broker order number; an entry is created
        /// the first time a number is seen and later updates change fields on that same object.
        /// </summary>
        internal static readonly ConcurrentDictionary<long, SingleRealMarketOrder> ordersByNumber = new ConcurrentDictionary<long, SingleRealMarketOrder>();
        /// <summary>
        /// Cached open positions keyed by FormatPositionKey; each tuple pairs the selection sent to
        /// OnSymbolSelected with the position values compared on the next refresh.
        /// </summary>
        internal static readonly ConcurrentDictionary<string, Tuple<SymbolSelection, OpenPosition>> positionsBySymbol = new ConcurrentDictionary<string, Tuple<SymbolSelection, OpenPosition>>();
        /// <summary>
        /// Instrument ids for which GetSymbolSelection returned null; orders and positions on these
        /// ids skip the lookup from then on. Read and written only through the two locked helpers
        /// below.
        /// </summary>
        internal static readonly HashSet<string> knownInstruments = new HashSet<string>();
        /// <summary>
        /// Account strings keyed by order number; UpdateOrder drops an entry once its order is no
        /// longer pending, and RefreshOrders walks a copy of it when it is called without an
        /// account.
        /// </summary>
        internal static readonly ConcurrentDictionary<long, string> orderIdsByNumber = new ConcurrentDictionary<long, string>();

        /// <summary>
        /// Registers three hub method names to the same handler, loads every position on the
        /// caller's thread, and only then starts the loop thread.
        /// </summary>
        public static void StartSync(BririRio e, HubConnection m)
        {
            broker = e;
            hubConnection = m;

            if (hubConnection != null)
            {
                // All three registrations feed OnOrderUpdate, so a push under any of these names
                // lands in pendingOrders under the same key scheme.
                hubConnection.On<OrderModel>(AssemblyResolverAttribute.DecodeString(612440123, '{', 3), OnOrderUpdate);
                hubConnection.On<OrderModel>(AssemblyResolverAttribute.DecodeStringFromKey(null, 573628398, null, 4), OnOrderUpdate);
                hubConnection.On<OrderModel>(BririRioParametersPanel.ResolveString(6, 997148198, 8), OnOrderUpdate);
            }

            // This blocks the caller until every account's pages are read. It reads
            // broker.OrderParameters at once, so with a null broker the reload ends in its own
            // catch and only stamps lastPositionsRefresh.
            RefreshPositions();
            // Cleared after a previous Stop so that SyncLoop runs and OnOrderUpdate accepts pushes
            // again.
            stopRequested.Value = false;

            Thread thread = new Thread(SyncLoop);
            thread.Name = NewOrderRequest.LookupString(2061515754, 'þ', 7, 14L);
            // The idle loop wakes every 10 ms; below-normal priority lowers its share of CPU time
            // against other threads.
            thread.Priority = ThreadPriority.BelowNormal;
            syncThread = thread;

            syncThread.Start();
        }

        /// <summary>
        /// Sends one hub invocation without waiting for it, signals the loop, waits up to 10
        /// seconds for it to end, aborts it otherwise, and only then clears broker and
        /// hubConnection.
        /// </summary>
        public static void Stop()
        {
            try
            {
                if ((hubConnection != null) && (hubConnection.State == HubConnectionState.Connected))
                {
                    // The returned task is not awaited, so only exceptions thrown before the task
                    // is returned reach the catch below.
                    hubConnection.InvokeAsync(AssemblyResolverAttribute.DecodeStringFromKey(null, 573628317, null, 5), default(CancellationToken));
                }
            }
            catch (Exception ex)
            {
                Logger.DFRalvezo.Error(ex);
            }

            stopRequested.Value = true;

            if (syncThread != null)
            {
                // The loop notices stopRequested between passes; an idle pass lasts about 10 ms,
                // but a pass with queued orders lasts as long as its broker calls.
                if (!syncThread.Join(10000))
                {
                    syncThread.Abort();
                }

                syncThread = null;
            }

            broker = null;
            hubConnection = null;
        }

        /// <summary>
        /// Returns false, with no broker call, when the order, its request or its broker parameters
        /// are missing or OrderID is not a whole number; otherwise returns RefreshOrders' change
        /// flag. Example: OrderID "12345" queries order 12345 for the request's account; OrderID
        /// "A-1" returns false at once.
        /// </summary>
        public static bool HandleRealOrder(SingleRealMarketOrder e)
        {
            long orderNumber = 0;

            if (e == null)
            {
                return false;
            }

            if (e.Request == null)
            {
                return false;
            }

            if (e.Request.BrokerParameters == null)
            {
                return false;
            }

            if (!long.TryParse(e.OrderID, out orderNumber))
            {
                return false;
            }

            var positionsChanged = false;
            // positionsChanged becomes true when a returned order matched a partial fill or fill
            // status in UpdateOrder.
            var result = RefreshOrders(e.Request.BrokerParameters.Account, orderNumber, ref positionsChanged);

            if (positionsChanged)
            {
                // Only a NewOrderRequest carries the OrderModel that names the instrument; with
                // any other request type the position is not refreshed even after a fill.
                var request = e.Request as NewOrderRequest;

                if ((request != null) && (request.OrderModel != null))
                {
                    var instrumentId = string.Empty;

                    // The first non-null of cash, future, option leg 1 and srd supplies the
                    // instrument id; for an option only the first leg's position is refreshed.
                    if (request.OrderModel.cash != null)
                    {
                        instrumentId = request.OrderModel.cash.instrumentId;
                    }
                    else if (request.OrderModel.future != null)
                    {
                        instrumentId = request.OrderModel.future.instrumentId;
                    }
                    else if ((request.OrderModel.option != null) && (request.OrderModel.option.leg1 != null))
                    {
                        instrumentId = request.OrderModel.option.leg1.instrumentId;
                    }
                    else if (request.OrderModel.srd != null)
                    {
                        instrumentId = request.OrderModel.srd.instrumentId;
                    }

                    if (!string.IsNullOrEmpty(instrumentId))
                    {
                        RefreshPosition(instrumentId, e.Request.BrokerParameters.Account);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Each pass either drains the whole queue or, when it is empty, checks the five-minute
        /// full reload and sleeps 10 ms. An exception is logged and the next pass starts, so the
        /// loop ends only when stopRequested turns true.
        /// </summary>
        private static void SyncLoop()
        {
            while (!stopRequested.Value)
            {
                try
                {
                    if (!keepSyncing.Value)
                    {
                        Thread.Sleep(10);

                        continue;
                    }

                    if (pendingOrders.Count > 0)
                    {
                        Dictionary<string, OrderModel> snapshot;

                        // Copy and Clear run under the same lock that OnOrderUpdate takes to add,
                        // so a push arriving meanwhile goes into this snapshot or waits for the
                        // next pass instead of being cleared unseen.
                        lock (pendingOrders)
                        {
                            snapshot = new Dictionary<string, OrderModel>(pendingOrders);
                            pendingOrders.Clear();
                        }

                        // Position refreshes wait until every order in the snapshot has been
                        // re-queried; duplicates are kept, so two filled orders on one instrument
                        // and account refresh it twice.
                        var refreshes = new List<Tuple<string, string>>();

                        foreach (var pair in snapshot)
                        {
                            if (pair.Value == null)
                            {
                                continue;
                            }

                            var positionsChanged = false;

                            RefreshOrder(pair.Value, ref positionsChanged);

                            if (!positionsChanged)
                            {
                                continue;
                            }

                            // A position request needs both instrument id and account; an update
                            // lacking either still has its order refreshed but gets no position
                            // request.
                            if ((pair.Value.Instrument == null) || string.IsNullOrEmpty(pair.Value.Instrument.Id) || string.IsNullOrEmpty(pair.Value.AccountNumber))
                            {
                                continue;
                            }

                            refreshes.Add(new Tuple<string, string>(pair.Value.Instrument.Id, pair.Value.AccountNumber));
                        }

                        foreach (var refresh in refreshes)
                        {
                            RefreshPosition(refresh.Item1, refresh.Item2);
                        }
                    }
                    else
                    {
                        // Uses local time; StartSync's initial load has already stamped
                        // lastPositionsRefresh, so the first idle reload comes about five minutes
                        // later.
                        if ((DateTime.Now - lastPositionsRefresh).TotalMinutes > 5)
                        {
                            RefreshPositions();
                        }

                        Thread.Sleep(10);
                    }
                }
                catch (Exception ex)
                {
                    Logger.DFRalvezo.Error(ex);
                }
            }
        }

        /// <summary>
        /// Joins account number and order number through a format string, so repeated pushes for
        /// one order share a single pendingOrders slot. A null model gives an empty key, which
        /// OnOrderUpdate rejects.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static string GetOrderKey(OrderModel e)
        {
            if (e == null)
            {
                return string.Empty;
            }

            return string.Format(AssemblyResolverAttribute.DecodeString(612440157, '~', 7), e.AccountNumber, e.Number.ToString());
        }

        /// <summary>
        /// Runs on the hub client's callback thread and only filters and queues; all broker calls
        /// happen later on the sync thread.
        /// </summary>
        private static void OnOrderUpdate(OrderModel e)
        {
            if (stopRequested.Value)
            {
                return;
            }

            if (e == null)
            {
                Logger.DFRalvezo.Warn(AssemblyResolverAttribute.DecodeStringFromKey(null, 573628290, null, 6));

                return;
            }

            // Pushes whose status equals this value are ignored and never reach the broker query.
            if (e.Status == NewOrderRequest.LookupString(2061515723, 'Î', 2, 5L))
            {
                return;
            }

            var key = GetOrderKey(e);

            if (string.IsNullOrEmpty(key))
            {
                Logger.DFRalvezo.Warn(AssemblyResolverAttribute.DecodeStringFromKey(null, 573628236, null, 5));

                return;
            }

            // DescribeOrder's multi-line text is passed to the debug log as an argument.
            Logger.DFRalvezo.DebugFormat(NewOrderRequest.LookupString(2061515730, 'Ã', 0, 2L), Environment.NewLine, DescribeOrder(e));

            // AddOrUpdate is atomic by itself; the lock keeps an insert from landing between
            // SyncLoop's copy and its Clear.
            lock (pendingOrders)
            {
                pendingOrders.AddOrUpdate(key, e, (k, existing) => e);
            }
        }

        /// <summary>
        /// Passes only the pushed account and order number to RefreshOrders; the pushed status and
        /// prices are not applied, since the broker's reply supplies them.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static bool RefreshOrder(OrderModel e, ref bool m)
        {
            m = false;

            if (e == null)
            {
                Logger.DFRalvezo.Warn(StringDecoder.DecodeString(1830014086, 5, 1));

                return false;
            }

            return RefreshOrders(e.AccountNumber, e.Number, ref m);
        }

        /// <summary>
        /// Sends one request built from the account and order number, parses the reply as an
        /// OrderResponse and hands each non-null order to UpdateOrder. Returns true if any order
        /// reported a change; the ref flag is the OR of their fill flags.
        /// </summary>
        private static bool RefreshOrders(string e, long m, ref bool u)
        {
            u = false;

            // With a broker but no account, each number/account pair in a copy of orderIdsByNumber
            // is queried instead, and this call still returns false; the copy lets UpdateOrder
            // remove entries while the loop runs.
            if ((broker == null) || string.IsNullOrEmpty(e))
            {
                Logger.DFRalvezo.Warn(NewOrderRequest.LookupString(2061515545, 'Q', 1, 10L));

                if (broker != null)
                {
                    foreach (var pair in new Dictionary<long, string>(orderIdsByNumber))
                    {
                        RefreshOrders(pair.Value, pair.Key, ref u);
                    }
                }

                return false;
            }

            var changed = false;

            var request = string.Format(AssemblyResolverAttribute.DecodeString(612440106, '|', 3), AssemblyResolverAttribute.DecodeStringFromKey(null, 573628175, e, 8), e, m);
            var response = broker.SendWithDefaults(request);

            Logger.DFRalvezo.DebugFormat(BririRioParametersPanel.ResolveString(6, 997148246, 2), Environment.NewLine, response);

            try
            {
                OrderResponse orderResponse = null;

                // A parse failure is logged and treated like an empty reply, so the method returns
                // false with the flag unset.
                try
                {
                    orderResponse = JsonConvert.DeserializeObject<OrderResponse>(response);
                }
                catch (Exception ex)
                {
                    orderResponse = null;
                    Logger.DFRalvezo.Error(ex);
                }

                // A missing or empty order list is logged and leaves changed false.
                if ((orderResponse == null) || (orderResponse.ordersCollection == null)
                    || (orderResponse.ordersCollection.orders == null)
                    || (orderResponse.ordersCollection.orders.Length == 0))
                {
                    Logger.DFRalvezo.Error(AssemblyResolverAttribute.DecodeString(612440292, ';', 4));
                }
                else
                {
                    foreach (var order in orderResponse.ordersCollection.orders)
                    {
                        if (order == null)
                        {
                            continue;
                        }

                        var orderPositionsChanged = false;

                        // Both flags are ORed across orders, so one changed or filled order is
                        // enough for the caller.
                        changed |= UpdateOrder(order, e, ref orderPositionsChanged);
                        u |= orderPositionsChanged;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.DFRalvezo.Error(ex);
            }

            return changed;
        }

        /// <summary>
        /// TelvaLio.OrderModel is spelled out because the nested OrderModel below shadows it; this
        /// is the broker's reply model. Merges one order into ordersByNumber, updates fill price,
        /// filled quantity and status, and passes the order to broker.OnOrderStatus. Returns true
        /// when something differed; the ref flag is set only for partial fill and fill statuses.
        /// </summary>
        private static bool UpdateOrder(TelvaLio.OrderModel e, string m, ref bool u)
        {
            u = false;

            if (e == null)
            {
                Logger.DFRalvezo.Warn(AssemblyResolverAttribute.DecodeString(612440268, 'Ð', 3));

                return false;
            }

            // The number is the ordersByNumber key; an order without it cannot be matched and is
            // dropped with a warning.
            if (!e.number.HasValue)
            {
                Logger.DFRalvezo.Warn(AssemblyResolverAttribute.DecodeString(612440268, 'Ð', 3));

                return false;
            }

            if (broker == null)
            {
                Logger.DFRalvezo.Warn(AssemblyResolverAttribute.DecodeString(612440268, 'Ð', 3));

                return false;
            }

            Logger.DFRalvezo.DebugFormat(AssemblyResolverAttribute.DecodeStringFromKey(null, 573628195, null, 4), Environment.NewLine, e.ToString());

            var changed = false;
            var now = DateTime.Now;

            try
            {
                SingleRealMarketOrder realOrder;

                // An existing entry is reused, so later updates change the object already passed
                // to OnOrderStatus.
                if (!ordersByNumber.TryGetValue(e.number.Value, out realOrder))
                {
                    realOrder = null;
                }

                if (realOrder == null)
                {
                    // A newly seen order always counts as changed.
                    changed = true;

                    BrokerOrderParameters parameters;

                    // The account may have no stored parameters; null is then passed to
                    // CopyBrokerOrderParameters for both the order and its request.
                    if (!broker.OrderParameters.TryGetValue(m, out parameters))
                    {
                        parameters = null;
                    }

                    realOrder = new SingleRealMarketOrder();
                    realOrder.BrokerParameters = DataBlobAttribute.CopyBrokerOrderParameters(parameters, 783, '\u0323');
                    realOrder.OrderID = e.number.ToString();
                    // New orders start as PendingNew; the status block below moves them on only
                    // when lastStatus matches one of its values.
                    realOrder.Status = OrderStatus.PendingNew;
                    realOrder.OrderDateTime = now;

                    // Ids recorded as unresolvable skip the lookup and leave Symbol unset; a first
                    // failed lookup records the id so later orders and positions on it skip it
                    // too.
                    if ((e.instrument != null) && !IsKnownInstrument(e.instrument.id))
                    {
                        realOrder.Symbol = broker.GetSymbolSelection(e.instrument.id, m);

                        if (realOrder.Symbol == null)
                        {
                            AddKnownInstrument(e.instrument.id);
                        }
                    }

                    // Either reason part being non-empty produces the combined text; when both are
                    // empty, RejectedReason stays unset at creation.
                    if (!string.IsNullOrEmpty(e.rejectionReason) || !string.IsNullOrEmpty(e.rejectionReasonDetail))
                    {
                        realOrder.RejectedReason = string.Format(BririRioParametersPanel.ResolveString(7, 997148275, 12), e.rejectionReason, e.rejectionReasonDetail);
                    }

                    var request = new OrderRequest()
                    {
                        BrokerParameters = DataBlobAttribute.CopyBrokerOrderParameters(parameters, 987, '\u03F7'), BrokerOrderType = e.type
                    };

                    request.Symbol = realOrder.Symbol;
                    // Side is Buy only when the side string equals this value; any other value,
                    // null included, becomes Sell.
                    request.Side = e.side == AssemblyResolverAttribute.DecodeStringKeyed(8, '¢', 197283804, m)
                        ? Side.Buy
                        : Side.Sell;
                    realOrder.Request = request;

                    if (e.quantity.HasValue)
                    {
                        // The quantity is stored unsigned and truncated to int: −150 and 150 both
                        // give 150, and 2.7 gives 2.
                        realOrder.Request.Quantity = (int) Math.Abs(Math.Abs(e.quantity.Value));
                    }

                    if (e.limitPrice.HasValue)
                    {
                        realOrder.Request.LimitPrice = e.limitPrice.Value;
                    }

                    if (e.stopPrice.HasValue)
                    {
                        realOrder.Request.StopPrice = e.stopPrice.Value;
                    }

                    DateTime expirationDate;

                    // A missing or unparsable expiration date becomes DateTime.MinValue; parsing
                    // uses the current culture.
                    if (!DateTime.TryParse(e.expirationDate, out expirationDate))
                    {
                        expirationDate = DateTime.MinValue;
                    }

                    realOrder.Request.ExpirationDate = expirationDate;
                    realOrder.OrderDateTime = now;
                    // The Request* fields are copied only after every request field has its final
                    // value.
                    realOrder.RequestSide = realOrder.Request.Side;
                    realOrder.RequestQuantity = realOrder.Request.Quantity;
                    realOrder.RequestPrice = realOrder.Request.LimitPrice;
                    realOrder.RequestTrigger = realOrder.Request.StopPrice;

                    // If the number was inserted meanwhile, the stored entry is kept, but this
                    // method goes on with its own object, which is the one passed to
                    // OnOrderStatus.
                    ordersByNumber.AddOrUpdate(e.number.Value, realOrder, (key, existing) => existing);
                }

                // A missing averagePrice or executedQuantity forces changed to true; a present
                // value counts as a change only when it differs, for the price by more than
                // double.Epsilon.
                if (e.averagePrice.HasValue)
                {
                    changed |= Math.Abs(realOrder.FilledPrice - e.averagePrice.Value) > double.Epsilon;
                    realOrder.FilledPrice = e.averagePrice.Value;
                }
                else
                {
                    changed = true;
                }

                if (e.executedQuantity.HasValue)
                {
                    // The comparison uses the absolute quantity truncated to int, and the absolute
                    // value is stored: executedQuantity −40 compares 40 with the current
                    // FilledQuantity and stores 40.
                    changed |= realOrder.FilledQuantity != Math.Abs((int) Math.Abs(e.executedQuantity.Value));
                    realOrder.FilledQuantity = Math.Abs(e.executedQuantity.Value);
                }
                else
                {
                    changed = true;
                }

                // The status time falls back to now when the text is empty or unparsable, so the
                // fill branches below stamp either the broker time or the local time.
                var lastStatusTime = DateTime.MinValue;

                if (!string.IsNullOrEmpty(e.lastStatusDateTime) && !DateTime.TryParse(e.lastStatusDateTime, out lastStatusTime))
                {
                    lastStatusTime = DateTime.MinValue;
                }

                if (lastStatusTime == DateTime.MinValue)
                {
                    lastStatusTime = now;
                }

                // Of the status values matched here, four map to New, one to PartiallyFilled, two
                // to Filled, two to Cancelled, one to Rejected and three to Expired. Any other
                // value, or null, leaves Status as it was, so a new order stays PendingNew.
                var status = e.lastStatus;

                if (status != null)
                {
                    if ((status == StringDecoder.DecodeString(1830014197, 2, 31))
                        || (status == AssemblyResolverAttribute.DecodeString(612440194, '\u001B', 6))
                        || (status == NewOrderRequest.LookupString(2061515432, '>', 2, 0L))
                        || (status == AssemblyResolverAttribute.DecodeStringFromKey(m, 573628059, null, 5)))
                    {
                        changed |= realOrder.Status != OrderStatus.New;
                        realOrder.Status = OrderStatus.New;
                    }
                    else if (status == AssemblyResolverAttribute.DecodeString(612440447, 'A', 6))
                    {
                        // When the status time differs from the stored FilledDateTime, it replaces
                        // it and the order counts as changed.
                        if ((lastStatusTime != DateTime.MinValue) && (realOrder.FilledDateTime != lastStatusTime))
                        {
                            changed = true;
                            realOrder.FilledDateTime = lastStatusTime;
                        }
                        else if (realOrder.FilledDateTime == DateTime.MinValue)
                        {
                            changed = true;
                            realOrder.FilledDateTime = now;
                        }

                        changed |= realOrder.Status != OrderStatus.PartiallyFilled;
                        // Only partial fills and fills set the ref flag, which makes callers
                        // request the instrument's position.
                        u = true;
                        realOrder.Status = OrderStatus.PartiallyFilled;
                    }
                    else if ((status == BririRioParametersPanel.ResolveString(6, 997148317, 3))
                        || (status == AssemblyResolverAttribute.DecodeStringKeyed(1, '`', 197283755, m)))
                    {
                        if ((lastStatusTime != DateTime.MinValue) && (realOrder.FilledDateTime != lastStatusTime))
                        {
                            changed = true;
                            realOrder.FilledDateTime = lastStatusTime;
                        }
                        else if (realOrder.FilledDateTime == DateTime.MinValue)
                        {
                            changed = true;
                            realOrder.FilledDateTime = now;
                        }

                        changed |= realOrder.Status != OrderStatus.Filled;
                        u = true;
                        realOrder.Status = OrderStatus.Filled;
                    }
                    else if ((status == AssemblyResolverAttribute.DecodeStringFromKey(m, 573628153, m, 1))
                        || (status == NewOrderRequest.LookupString(2061515425, '$', 6, 8L)))
                    {
                        changed |= realOrder.Status != OrderStatus.Cancelled;
                        realOrder.Status = OrderStatus.Cancelled;
                    }
                    else if (status == AssemblyResolverAttribute.DecodeStringKeyed(3, '\u0082', 197283750, m))
                    {
                        // A rejection replaces RejectedReason with the detail text alone,
                        // overwriting the combined text set at creation.
                        changed |= realOrder.RejectedReason != e.rejectionReasonDetail;
                        changed |= realOrder.Status != OrderStatus.Rejected;
                        realOrder.RejectedReason = e.rejectionReasonDetail;
                        realOrder.Status = OrderStatus.Rejected;
                    }
                    else if ((status == NewOrderRequest.LookupString(2061515591, '\u0091', 1, 0L))
                        || (status == AssemblyResolverAttribute.DecodeStringFromKey(null, 573628140, m, 1))
                        || (status == AssemblyResolverAttribute.DecodeStringKeyed(1, '¨', 197283774, null)))
                    {
                        // Expiry stamps FilledDateTime just as the fill branches do but leaves the
                        // ref flag false, so no position refresh follows.
                        if ((lastStatusTime != DateTime.MinValue) && (realOrder.FilledDateTime != lastStatusTime))
                        {
                            changed = true;
                            realOrder.FilledDateTime = lastStatusTime;
                        }
                        else if (realOrder.FilledDateTime == DateTime.MinValue)
                        {
                            changed = true;
                            realOrder.FilledDateTime = now;
                        }

                        changed |= realOrder.Status != OrderStatus.Expired;
                        realOrder.Status = OrderStatus.Expired;
                    }
                }

                // When IsPending is false, the order number is removed from orderIdsByNumber so
                // the no-account path in RefreshOrders stops querying it; an OrderID that does not
                // parse, or parses negative, removes nothing.
                if (!realOrder.IsPending)
                {
                    long orderId;

                    if (!long.TryParse(realOrder.OrderID, NumberStyles.Any, CultureInfo.InvariantCulture, out orderId))
                    {
                        orderId = -1L;
                    }

                    if (orderId >= 0L)
                    {
                        string removed;

                        orderIdsByNumber.TryRemove(orderId, out removed);
                    }
                }

                // With a usable main form, OnOrderStatus runs on its thread through Invoke, which
                // blocks this thread until the handler returns; without one, it is called directly
                // here.
                var mainForm = beeUI.Globals.MainFormInstance;

                try
                {
                    // broker is checked again because the callback needs it; when it is null the
                    // error is logged, no callback is made, and the order stays cached.
                    if (broker == null)
                    {
                        Logger.DFRalvezo.Error(AssemblyResolverAttribute.DecodeStringKeyed(8, '³', 197283725, null));
                    }
                    else if ((mainForm == null) || mainForm.Disposing || mainForm.IsDisposed)
                    {
                        broker.OnOrderStatus(realOrder);
                    }
                    else
                    {
                        mainForm.Invoke(new MethodInvoker(() => broker.OnOrderStatus(realOrder)));
                    }
                }
                catch (Exception ex)
                {
                    Logger.DFRalvezo.Error(ex);
                }
            }
            catch (Exception ex)
            {
                Logger.DFRalvezo.Error(ex);
            }

            return changed;
        }

        /// <summary>
        /// Builds a label-per-line text of a pushed model for the debug log; absent optional values
        /// print as empty, a missing instrument prints a fixed text, and a null model returns null.
        /// </summary>
        private static string DescribeOrder(OrderModel e)
        {
            if (e == null)
            {
                return null;
            }

            var builder = new StringBuilder();

            builder.Append(AssemblyResolverAttribute.DecodeStringFromKey(null, 573628050, null, 4)).Append(e.AccountNumber).AppendLine();
            builder.Append(NewOrderRequest.LookupString(2061515405, '\u0081', 2, 3L)).Append(e.Condition).AppendLine();
            builder.Append(AssemblyResolverAttribute.DecodeStringKeyed(5, 'ê', 197283697, null))
                .Append(e.ExpirationDate.HasValue ? e.ExpirationDate.Value.ToString(NewOrderRequest.LookupString(2061515421, 'Á', 8, 8L)) : string.Empty)
                .AppendLine();
            builder.Append(AssemblyResolverAttribute.DecodeStringKeyed(6, '´', 197283672, null))
                .Append(e.Instrument != null ? e.Instrument.Id : AssemblyResolverAttribute.DecodeStringKeyed(2, '\u000C', 197283642, null))
                .AppendLine();
            builder.Append(AssemblyResolverAttribute.DecodeStringKeyed(8, '¼', 197283639, null))
                .Append(e.LimitPrice.HasValue ? e.LimitPrice.Value.ToString(NewOrderRequest.LookupString(2061515494, '¸', 6, 9L), CultureInfo.InvariantCulture) : string.Empty)
                .AppendLine();
            builder.Append(AssemblyResolverAttribute.DecodeString(612440427, 'z', 6)).Append(e.Number).AppendLine();

            builder
                .Append(BririRioParametersPanel.ResolveString(0, 997148303, 6)).Append(e.OrderType)
                .AppendLine();

            builder
                .Append(StringDecoder.DecodeString(1830014173, 4, 18)).Append(e.ReferenceId)
                .AppendLine();

            builder
                .Append(AssemblyResolverAttribute.DecodeString(612440385, 'ö', 6)).Append(e.Status)
                .AppendLine();

            builder
                .Append(BririRioParametersPanel.ResolveString(8, 997148333, 5)).Append(e.TransactionDateTime.ToString(AssemblyResolverAttribute.DecodeStringFromKey(null, 573628092, null, 4)))
                .AppendLine();

            return builder.ToString();
        }

        /// <summary>
        /// Turns one broker position into a cache entry and returns its key. Returns an empty
        /// string when the model, instrument, account, broker or its parameter map is missing, or
        /// the id is recorded as unresolvable. Callers use the key both to mark the position as
        /// seen and to look it up again.
        /// </summary>
        private static string UpdatePosition(PositionModel e, string m)
        {
            if (e == null)
            {
                return string.Empty;
            }

            if (e.instrument == null)
            {
                return string.Empty;
            }

            if (string.IsNullOrEmpty(m))
            {
                return string.Empty;
            }

            if (broker == null)
            {
                return string.Empty;
            }

            if (broker.OrderParameters == null)
            {
                return string.Empty;
            }

            // An id recorded after an earlier failed lookup returns empty at once; a first failure
            // is logged and recorded below.
            if (IsKnownInstrument(e.instrument.id))
            {
                return string.Empty;
            }

            SymbolSelection symbol = broker.GetSymbolSelection(e.instrument.id, m);

            if (symbol == null)
            {
                Logger.DFRalvezo.DebugFormat(NewOrderRequest.LookupString(2061515515, '1', 8, 4L), e.instrument.id, m);

                AddKnownInstrument(e.instrument.id);

                return string.Empty;
            }

            BrokerOrderParameters parameters;

            if (!broker.OrderParameters.TryGetValue(m, out parameters))
            {
                parameters = null;
            }

            // With no stored parameters for the account, a fresh object is created and given the
            // account string.
            if (parameters == null)
            {
                parameters = new BrokerOrderParameters();
                StringDecoder.SetAccountFields(parameters, m, 219, 128);
            }

            // The same object, the stored one when the account had an entry, is passed to
            // SetAccountFields with the broker's account string, then attached to the symbol and
            // the position.
            StringDecoder.SetAccountFields(parameters, broker.GetAccountString(parameters), 448, 412);
            symbol.BrokerOrderParameters = parameters;

            var openPosition = new OpenPosition()
            {
                AveragePrice = e.averageHistoricalPrice.GetValueOrDefault()
            };

            var quantity = e.quantity;

            // A missing quantity becomes 0, and a missing average price becomes 0 through
            // GetValueOrDefault.
            openPosition.Quantity = quantity.HasValue ? quantity.GetValueOrDefault() : 0d;
            openPosition.BrokerParameters = parameters;

            if (e.result != null)
            {
                openPosition.ProfitLoss = e.result.unrealized;
            }

            var key = FormatPositionKey(symbol, m);

            Tuple<SymbolSelection, OpenPosition> existing;

            if (!positionsBySymbol.TryGetValue(key, out existing))
            {
                existing = null;
            }

            // When quantity and average price are unchanged, the key is returned with no
            // replacement and no OnSymbolSelected call; a profit/loss change alone does not count.
            // Example: stored 100 at 12.5 and reply 100 at 12.5 gives no update; reply 100 at 12.6
            // replaces the entry and notifies the broker.
            if ((existing != null) && (existing.Item2 != null)
                && (Math.Abs(existing.Item2.Quantity - openPosition.Quantity) < double.Epsilon)
                && (Math.Abs(existing.Item2.AveragePrice - openPosition.AveragePrice) < double.Epsilon))
            {
                return key;
            }

            var entry = new Tuple<SymbolSelection, OpenPosition>(symbol, openPosition);

            // Any entry for the key is replaced by the new tuple.
            positionsBySymbol.AddOrUpdate(key, entry, (k, old) => entry);

            broker.OnSymbolSelected(symbol);

            return key;
        }

        /// <summary>
        /// HashSet is not safe for concurrent use, so both helpers lock on the set itself.
        /// </summary>
        private static bool IsKnownInstrument(string id)
        {
            lock (knownInstruments)
            {
                return knownInstruments.Contains(id);
            }
        }

        private static void AddKnownInstrument(string id)
        {
            lock (knownInstruments)
            {
                knownInstruments.Add(id);
            }
        }

        /// <summary>
        /// Resolves the symbol for the instrument and account through the broker, then builds its
        /// key; broker must not be null here, and an unresolved symbol yields an empty key.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static string GetPositionKey(string e, string m)
        {
            return FormatPositionKey(broker.GetSymbolSelection(e, m), m);
        }

        /// <summary>
        /// Joins the account and the symbol Id through a format string, the same key UpdatePosition
        /// stores under; a null selection gives an empty key.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static string FormatPositionKey(SymbolSelection e, string m)
        {
            if (e == null)
            {
                return string.Empty;
            }

            return string.Format(AssemblyResolverAttribute.DecodeString(612440159, 'F', 5), m, e.Id);
        }

        /// <summary>
        /// Reads every account's positions in pages of 90, updates the cache through
        /// UpdatePosition, then removes cached entries no page returned. An exception outside the
        /// per-page catch ends the refresh without logging, and lastPositionsRefresh is stamped
        /// either way.
        /// </summary>
        private static void RefreshPositions()
        {
            try
            {
                var seenKeys = new HashSet<string>();

                foreach (var pair in broker.OrderParameters)
                {
                    var start = 0;

                    while (true)
                    {
                        // The range is inclusive: the first page is 0–89, the next 90–179, and so
                        // on.
                        var end = start + 90 - 1;
                        var range = string.Format(StringDecoder.DecodeString(1830014008, 7, 0), start, end);

                        var request = string.Format(BririRioParametersPanel.ResolveString(4, 997148359, 2), AssemblyResolverAttribute.DecodeStringFromKey(null, 573628160, null, 7), pair.Key, range);
                        // An empty reply ends paging for this account.
                        var json = broker?.SendWithDefaults(request);

                        if (string.IsNullOrEmpty(json))
                        {
                            break;
                        }

                        try
                        {
                            PositionsResponse response = null;

                            try
                            {
                                response = JsonConvert.DeserializeObject<PositionsResponse>(json);
                            }
                            catch (Exception ex)
                            {
                                response = null;
                                Logger.DFRalvezo.Error(ex);
                            }

                            // A missing or malformed reply ends paging for this account; keys
                            // already read stay in seenKeys.
                            if ((response == null) || (response.positionsCollection == null)
                                || (response.positionsCollection.positions == null))
                            {
                                break;
                            }

                            if (response.positionsCollection.positions.Length < 1)
                            {
                                break;
                            }

                            foreach (var position in response.positionsCollection.positions)
                            {
                                if (position == null)
                                {
                                    continue;
                                }

                                // UpdatePosition returns the key for unchanged positions too, so
                                // they count as seen and survive the sweep below.
                                seenKeys.Add(UpdatePosition(position, pair.Key));
                            }

                            // A page with fewer than 90 entries is the last one; after a full
                            // page, or after an exception in this page, start moves on by 90 and
                            // the next range is requested.
                            if (response.positionsCollection.positions.Length < 90)
                            {
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.DFRalvezo.Error(ex);
                        }

                        start += 90;
                    }
                }

                // Keys that no page returned count as closed and are removed, so an account whose
                // paging ended early also loses its unseen cached positions.
                var staleKeys = new HashSet<string>();

                foreach (var key in positionsBySymbol.Keys)
                {
                    if (seenKeys.Contains(key))
                    {
                        continue;
                    }

                    staleKeys.Add(key);
                }

                foreach (var key in staleKeys)
                {
                    Tuple<SymbolSelection, OpenPosition> removed;

                    positionsBySymbol.TryRemove(key, out removed);
                }
            }
            catch
            {
            }
            finally
            {
                lastPositionsRefresh = DateTime.Now;
            }
        }

        /// <summary>
        /// Queries one instrument's position for one account. An empty reply with a particular
        /// error code, or a reply with an empty list, removes the cached entry; returned positions
        /// are applied and removed again if their quantity is zero.
        /// </summary>
        private static void RefreshPosition(string e, string m)
        {
            if (broker == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(e))
            {
                return;
            }

            if (string.IsNullOrEmpty(m))
            {
                return;
            }

            var request = string.Format(AssemblyResolverAttribute.DecodeStringFromKey(e, 573628071, e, 1), AssemblyResolverAttribute.DecodeStringFromKey(e, 573628160, m, 7), m, e);

            // LastError is static and cleared before the call, so a value read afterwards is set
            // no earlier than this request.
            BririRio.LastError = null;

            string response = broker.SendWithDefaults(request);

            Tuple<SymbolSelection, OpenPosition> removed;

            if (string.IsNullOrEmpty(response))
            {
                // Only this error code removes the cached entry; any other empty reply is logged
                // and the cache is left as it is.
                if ((BririRio.LastError != null) && (BririRio.LastError.errorCode == AssemblyResolverAttribute.DecodeString(612440352, '\'', 1)))
                {
                    var key = GetPositionKey(e, m);

                    if (!string.IsNullOrEmpty(key))
                    {
                        positionsBySymbol.TryRemove(key, out removed);
                    }

                    return;
                }

                Logger.DFRalvezo.Warn(AssemblyResolverAttribute.DecodeString(612440362, 'ñ', 6));

                return;
            }

            try
            {
                PositionResponse positionResponse = null;

                try
                {
                    positionResponse = JsonConvert.DeserializeObject<PositionResponse>(response);
                }
                catch (Exception ex)
                {
                    positionResponse = null;
                    Logger.DFRalvezo.Error(ex);
                }

                // A malformed reply leaves the cache untouched, unlike the empty list handled
                // below.
                if ((positionResponse == null) || (positionResponse.positionsCollection == null)
                    || (positionResponse.positionsCollection.positions == null))
                {
                    Logger.DFRalvezo.Warn(StringDecoder.DecodeString(1830014013, 8, 20));

                    return;
                }

                if (positionResponse.positionsCollection.positions.Length < 1)
                {
                    var key = GetPositionKey(e, m);

                    if (!string.IsNullOrEmpty(key))
                    {
                        positionsBySymbol.TryRemove(key, out removed);
                    }

                    return;
                }

                var closedKeys = new List<string>();

                foreach (var position in positionResponse.positionsCollection.positions)
                {
                    if (position == null)
                    {
                        continue;
                    }

                    // UpdatePosition may return an empty key or return early for an unchanged
                    // position; either way the entry is read back from the cache to check its
                    // quantity.
                    var key = UpdatePosition(position, m);

                    Tuple<SymbolSelection, OpenPosition> entry;

                    if (!positionsBySymbol.TryGetValue(key, out entry))
                    {
                        entry = null;
                    }

                    if (entry == null)
                    {
                        continue;
                    }

                    // Zero-quantity entries are removed after the loop, so a flat position is
                    // first stored, with OnSymbolSelected called, and then deleted.
                    if ((entry.Item2 == null) || (entry.Item2.Quantity == 0d))
                    {
                        closedKeys.Add(key);
                    }
                }

                foreach (var key in closedKeys)
                {
                    positionsBySymbol.TryRemove(key, out removed);
                }
            }
            catch (Exception ex)
            {
                Logger.DFRalvezo.Error(ex);
            }
        }

        /// <summary>
        /// Pushed hub order model; inside this class it shadows TelvaLio.OrderModel. The Json.NET
        /// attributes map camelCase payload names, and when Json.NET reads the payload, the five
        /// Required.Always members must be present.
        /// </summary>
        private sealed class OrderModel
        {
            [JsonProperty(PropertyName = "accountNumber", Required = Required.Always)]
            public string AccountNumber { get; set; }

            [JsonProperty(PropertyName = "number", Required = Required.Always)]
            public long Number { get; set; }

            [JsonProperty(PropertyName = "instrument", Required = Required.Always)]
            public InstrumentModel Instrument { get; set; }

            [JsonProperty(PropertyName = "status", Required = Required.Always)]
            public string Status { get; set; }

            [JsonProperty(PropertyName = "limitPrice", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public decimal? LimitPrice { get; set; }

            [JsonProperty(PropertyName = "type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public string OrderType { get; set; }

            [JsonProperty(PropertyName = "expirationDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public DateTime? ExpirationDate { get; set; }

            /// <summary>
            /// dt is read only by DescribeOrder, for the debug log.
            /// </summary>
            [JsonProperty(PropertyName = "dt", Required = Required.Always)]
            public DateTime TransactionDateTime { get; set; }

            [JsonProperty(PropertyName = "combinationCondition", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public string Condition { get; set; }

            [JsonProperty(PropertyName = "referenceId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public string ReferenceId { get; set; }
        }

        /// <summary>
        /// Only the id is read; SyncLoop skips the position refresh when it is missing or empty.
        /// </summary>
        private sealed class InstrumentModel
        {
            [JsonProperty(PropertyName = "id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public string Id { get; set; }
        }
    }
}
