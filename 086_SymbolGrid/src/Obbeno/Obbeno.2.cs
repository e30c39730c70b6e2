/*
 * Nested helper classes of the Obbeno data feed that carry state into delegates and background
 * work for order edits, cancellations, position updates, option-chain loading and logging.
 * OrderEditContext.ApplyOrderEdit waits for an edit flag and hands RemoveEditControl to a helper
 * for the parent control. It then prepares the edited request through the broker and cancels the
 * previous order. When the old order has the status cast from 7, it shrinks the quantity by what
 * was filled, then sends the order either directly or as a REST request, and OnEditFinished passes
 * Result, Request, OrderID and Error to OnComplete. OrderCancelTask cancels an order and can poll
 * the old order notification afterwards. The smaller classes hold values that callers must assign
 * before their methods run, and every class calls the same resource hook from its static
 * constructor.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Security;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using DataFeed;
using RestSharp;

namespace Obbeno
{
    public partial class Obbeno : IDataFeed
    {
        internal sealed partial class OrderEditContext
        {
            /// <summary>
            /// Leaves its outcome in Result, Request, OrderID and Error for OnEditFinished; the
            /// early returns after a broker failure only set Error and leave Result as it was.
            /// </summary>
            internal void ApplyOrderEdit()
            {
                SingleRealMarketOrder preparedOrder;
                int filledQuantity;

                // Blocks the calling thread until editComplete reads true, waiting on a delay task
                // between reads, so nothing below runs before the edit is marked finished.
                while (!OrderFeed.SymbolEditor.GetBoolValue<ThreadSafeBool>(editComplete, 852, 850))
                {
                    OrderFeed.MarginSummary.WaitForTask<Task>(OrderFeed.MarginSummary.CreateDelayTask(50, 'ƕ', 'ƫ'), 733, 'ʍ');
                }

                // The removal is handed off only when both checks on parentControl return false
                // and an edit control exists; RemoveEditControl itself does not test EditControl
                // for null.
                if (!OrderFeed.ComparisonHelper.Ⴀ<Control>(parentControl, 502, 429)
                    && !OrderFeed.SharedHelpers.IsControlAvailable<Control>(parentControl, 106, 67)
                    && EditControl != null)
                {
                    // The invoker is created once and reused on later calls.
                    if (EditInvoker == null)
                    {
                        EditInvoker = new MethodInvoker(RemoveEditControl);
                    }
                    OrderFeed.ႨႨႷ.ႼႰ<Delegate, Control>(parentControl, EditInvoker, 326, 370);
                }

                // With no edited request, or when the check on oldNotify fails, the edit stops
                // with Result false before anything reaches the broker.
                if (editedRequest == null || !global::Obbeno.Resources.Obbeno.ႤႭ<RealMarketOrder>(oldNotify, 182, 230))
                {
                    Result = false;
                    return;
                }

                try
                {
                    // Request is assigned before PrepareOrder, so OnComplete reports the edited
                    // request even when a later step fails.
                    Request = editedRequest;
                    // When PrepareOrder returns false, its message is already in Error and is only
                    // logged here.
                    if (!Broker.PrepareOrder(Request, out preparedOrder, out Error))
                    {
                        OrderFeed.BrokerSymbolSelectionWindow.LogError<Logger, object>(OrderFeed.SymbolDetailsPanel.GetLogger(551, 'ȥ'), Error, 435, 'Ǘ');
                        return;
                    }

                    // A successful PrepareOrder can still yield a null order, and that case gets
                    // its own error text.
                    if (preparedOrder == null)
                    {
                        Error = OrderFeed.PriceQuote.DecodeString(1267797953, 5, 3);
                        OrderFeed.BrokerSymbolSelectionWindow.LogError<Logger, object>(OrderFeed.SymbolDetailsPanel.GetLogger(813, '̯'), Error, 667, '˿');
                        return;
                    }

                    // OrderID is taken from the prepared order here, so it is already set when a
                    // later step returns early.
                    OrderID = OrderFeed.SymbolEditor.GetOrderId<RealMarketOrder>(preparedOrder, 348, 320);
                    // If the broker call with the old and prepared orders returns false, the edit
                    // stops with a separately built error text.
                    if (!global::Obbeno.Resources.Obbeno.ႤႥ<IDataFeed, SingleRealMarketOrder, SingleRealMarketOrder>(Broker, oldNotify, preparedOrder, 'F', 'P'))
                    {
                        Error = Guard.Ⴅ(1704879111, typeof(Guard), null, 0);
                        OrderFeed.BrokerSymbolSelectionWindow.LogError<Logger, object>(OrderFeed.SymbolDetailsPanel.GetLogger(900, 'Ά'), Error, 772, '͠');
                        return;
                    }

                    // The previous order is cancelled before the new one is sent, and the
                    // filledQuantity returned here is used below to shrink the new request.
                    if (!Broker.INT_CancelAndWait(PreviousOrderID, out filledQuantity, out Error))
                    {
                        // When the cancel fails, the prepared order gets a reason string and the
                        // status cast from 5, and nothing is sent.
                        OrderFeed.BrokerSymbolSelectionWindow.SetRejectedReason<string, RealMarketOrder>(preparedOrder, OrderFeed.BrokerSymbolSelectionWindow.ResolveCachedStringB(0, '¥', 275942399), 'ϋ', 'ά');
                        OrderFeed.ControlBinder.SetRealMarketOrderStatus<RealMarketOrder>(preparedOrder, (OrderStatus)5, 'Ή', 992);
                        return;
                    }

                    // Only when the old order's status is the cast value 7 is the new quantity
                    // reduced by what was filled.
                    if (OrderFeed.ႨႨႷ.ႼႣ<RealMarketOrder>(oldNotify, 880, '̮') == (OrderStatus)7)
                    {
                        // Example: a rounded request quantity of 10 and a filled-derived value of
                        // 4 give remaining 6, which replaces Request.Quantity; a filled-derived
                        // value of 10 gives 0 and ends the edit with a dialog.
                        int remaining = (int)OrderFeed.SymbolEditor.RoundValue(Request.Quantity, '¶', 152) - OrderFeed.ႨႨႷ.ႼႭ(filledQuantity, '¶', 253);
                        if (remaining <= 0)
                        {
                            // For sides 1, 4, 5 and 6 the sign of remaining is flipped before it
                            // is shown, so -3 appears as 3; other sides show the non-positive
                            // value as it is.
                            if (Request.Side == (Side)1 || Request.Side == (Side)4 || Request.Side == (Side)5 || Request.Side == (Side)6)
                            {
                                remaining = -remaining;
                            }
                            global::Obbeno.Properties.Resources.ႣႥ<Logger, object>(OrderFeed.SymbolDetailsPanel.GetLogger(139, '\u0089'), OrderFeed.BrokerSymbolSelectionWindow.ResolveCachedStringB(4, 'þ', 275942172), '̆', 868);
                            // The dialog text is formatted from a value read from oldNotify
                            // together with remaining.
                            OrderFeed.SymbolDetailsPanel.ShowTaskDialog<IWin32Window, string, string>(global::Obbeno.Resources.Obbeno.ႭႤ(),
                                OrderFeed.MarginSummary.FormatMessage<string, object, object>(global::Obbeno.Resources.Obbeno.ႭႳ(), OrderFeed.ႨႨႷ.ႼႨ<RealMarketOrder>(oldNotify, 'ɢ', 'ȯ'), remaining, 655, 'ʔ'),
                                true, null, 758, 750);
                            // OrderID and Error are cleared so OnComplete reports neither a new
                            // order id nor an error text; Result is not assigned on this path.
                            OrderID = Guid.Empty;
                            Error = string.Empty;
                            return;
                        }
                        Request.Quantity = remaining;
                    }

                    // The prepared order's bracket type chooses how the request is sent; a value
                    // matching no case leaves Result unchanged.
                    BracketOrderType bracketType = OrderFeed.SymbolDetailsPanel.GetBracketOrderType<RealMarketOrder>(preparedOrder, 708, 656);
                    switch (bracketType)
                    {
                        case 0:
                            // Plain orders go through SendPreparedOrder with the id read from the
                            // prepared order.
                            Result = Broker.SendPreparedOrder(Request, OrderFeed.SymbolEditor.GetOrderId<RealMarketOrder>(preparedOrder, 682, 694), out Error);
                            break;

                        case BracketOrderType.SL_TP:
                        {
                            // The side string is computed from the request before its prices are
                            // adjusted.
                            string side = Obbeno.GetOrderSide(Request);
                            // A request with a limit price but no stop price becomes a stop
                            // request: the limit value is passed through RoundToTick for the
                            // request's symbol, stored in StopPrice, and LimitPrice is cleared.
                            if (!Request.StopPrice.HasValue && Request.LimitPrice.HasValue)
                            {
                                Request.StopPrice = OrderFeed.PriceQuote.RoundToTick<SymbolSelection>(OrderFeed.ႨႨႷ.ႼႼ<OrderRequest>(Request, 499, 424), Request.LimitPrice.Value, 218, 'ÿ');
                                Request.LimitPrice = null;
                            }

                            // The REST request uses a resolved path and carries the symbol, a
                            // value chosen by side, the stop price, the side string, the quantity,
                            // an empty entry and further fixed strings.
                            RestRequest request = new RestRequest(OrderFeed.BrokerSymbolSelectionWindow.ResolveCachedStringA(typeof(OrderFeed.SymbolCache.CacheValueHolder), 6, 548266840));
                            OrderFeed.MarginSummary.AddRequestParameter<RestRequest, string, string>(request, OrderFeed.SymbolDetailsPanel.DecodeString(null, 769081677, 8, 17), OrderFeed.ႨႨႷ.ႼႼ<OrderRequest>(Request, 39, 124).Symbol, 635, 565);
                            // Sides 0, 2 and 3 map to one string and every other side maps to
                            // another.
                            request.AddQueryParameter(OrderFeed.PriceQuote.DecodeString(1267797526, 4, 7),
                                (Request.Side == (Side)0 || Request.Side == (Side)2 || Request.Side == (Side)3)
                                    ? OrderFeed.SymbolDetailsPanel.DecodeString(null, 769081722, 0, 17)
                                    : OrderFeed.BrokerSymbolSelectionWindow.ResolveCachedStringB(7, '\u000C', 275941514));
                            // Invariant culture keeps the decimal separator independent of the
                            // machine's locale; with no stop price an empty string is sent.
                            string stopPrice = Request.StopPrice.HasValue
                                ? Request.StopPrice.Value.ToString(CultureInfo.InvariantCulture)
                                : string.Empty;
                            request.AddQueryParameter(OrderFeed.SymbolDetailsPanel.DecodeString(null, 769081713, 0, 5), stopPrice);
                            request.AddQueryParameter(OrderFeed.PriceQuote.DecodeString(1267797505, 1, 14), OrderFeed.BrokerSymbolSelectionWindow.ResolveCachedStringA(typeof(OrderFeed.SymbolSelectionForm.Handlers), 0, 548266793));
                            request.AddQueryParameter(OrderFeed.BrokerSymbolSelectionWindow.ResolveCachedStringB(0, 'Ü', 275941504), side);
                            // Quantity is formatted with a resolved format string under invariant
                            // culture.
                            request.AddQueryParameter(OrderFeed.BrokerSymbolSelectionWindow.ResolveCachedStringB(0, '¨', 275941520), Request.Quantity.ToString(Guard.Ⴅ(1704879137, typeof(OrderFeed.ComparisonHelper.a), null, 5), CultureInfo.InvariantCulture));
                            request.AddQueryParameter(OrderFeed.BrokerSymbolSelectionWindow.ResolveCachedStringA(typeof(Obbeno), 3, 548266825), string.Empty);
                            request.AddQueryParameter(OrderFeed.PriceQuote.DecodeString(1267797515, 1, 0), OrderFeed.PriceQuote.DecodeString(1267797628, 2, 9));

                            // SendOrderWithURL receives the REST request, the edited request and
                            // the prepared order, and its return value becomes Result.
                            Result = Broker.SendOrderWithURL(request, Request, preparedOrder, out Error);
                            break;
                        }

                        case BracketOrderType.OCO_SL_TP:
                        {
                            // Builds the same set of values as the SL_TP case, but from a
                            // different resolved path and through AddRequestParameter for each
                            // entry.
                            string side = Obbeno.GetOrderSide(Request);
                            if (!Request.StopPrice.HasValue && Request.LimitPrice.HasValue)
                            {
                                Request.StopPrice = OrderFeed.PriceQuote.RoundToTick<SymbolSelection>(OrderFeed.ႨႨႷ.ႼႼ<OrderRequest>(Request, 149, 206), Request.LimitPrice.Value, 893, '͘');
                                Request.LimitPrice = null;
                            }

                            RestRequest request = new RestRequest(OrderFeed.BrokerSymbolSelectionWindow.ResolveCachedStringA(typeof(Obbeno.MenuBoxMarker), 2, 548266844));
                            OrderFeed.MarginSummary.AddRequestParameter<RestRequest, string, string>(request, OrderFeed.SymbolDetailsPanel.DecodeString(null, 769081670, 3, 4), OrderFeed.ႨႨႷ.ႼႼ<OrderRequest>(Request, 961, 922).Symbol, 321, 271);
                            OrderFeed.MarginSummary.AddRequestParameter<RestRequest, string, string>(request, OrderFeed.PriceQuote.DecodeString(1267797522, 0, 0),
                                (Request.Side == (Side)0 || Request.Side == (Side)2 || Request.Side == (Side)3)
                                    ? OrderFeed.BrokerSymbolSelectionWindow.ResolveCachedStringB(0, '.', 275941517)
                                    : OrderFeed.SymbolDetailsPanel.DecodeString(null, 769081721, 3, 30),
                                418, 492);
                            // The invariant culture here comes from GetInvariantCulture rather
                            // than directly from CultureInfo.InvariantCulture.
                            string stopPrice = Request.StopPrice.HasValue
                                ? Request.StopPrice.Value.ToString((IFormatProvider)OrderFeed.SymbolEditor.GetInvariantCulture(67, 78))
                                : string.Empty;
                            OrderFeed.MarginSummary.AddRequestParameter<RestRequest, string, string>(request, OrderFeed.SymbolDetailsPanel.DecodeString(null, 769081714, 3, 9), stopPrice, 598, 536);
                            OrderFeed.MarginSummary.AddRequestParameter<RestRequest, string, string>(request, OrderFeed.PriceQuote.DecodeString(1267797506, 2, 14), OrderFeed.BrokerSymbolSelectionWindow.ResolveCachedStringA(typeof(OrderFeed.IntTable), 5, 548266796), 4, 74);
                            OrderFeed.MarginSummary.AddRequestParameter<RestRequest, string, string>(request, OrderFeed.BrokerSymbolSelectionWindow.ResolveCachedStringB(5, '\u0099', 275941509), side, 532, 602);
                            OrderFeed.MarginSummary.AddRequestParameter<RestRequest, string, string>(request, OrderFeed.BrokerSymbolSelectionWindow.ResolveCachedStringB(4, '\u0086', 275941524),
                                Request.Quantity.ToString(Guard.Ⴅ(1704879138, typeof(OrderFeed.SymbolEditor), null, 6), (IFormatProvider)OrderFeed.SymbolEditor.GetInvariantCulture(538, 535)),
                                483, 429);
                            OrderFeed.MarginSummary.AddRequestParameter<RestRequest, string, string>(request, OrderFeed.BrokerSymbolSelectionWindow.ResolveCachedStringA(typeof(OrderFeed.SymbolCache.SymbolIdMatcher), 6, 548266828), string.Empty, 439, 505);
                            OrderFeed.MarginSummary.AddRequestParameter<RestRequest, string, string>(request, OrderFeed.PriceQuote.DecodeString(1267797518, 4, 5), OrderFeed.PriceQuote.DecodeString(1267797631, 1, 5), 903, 969);

                            Result = Broker.SendOrderWithURL(request, Request, preparedOrder, out Error);
                            break;
                        }
                    }
                }
                catch (Exception db)
                {
                    // Any exception during preparation, cancel or send is logged, its message
                    // becomes Error and Result is forced to false.
                    Error = db.Message;
                    Result = false;
                    Logger.DFObbeno.Error(db);
                }
            }

            /// <summary>
            /// Calls Remove and Dispose on EditControl directly, so it must only run when
            /// EditControl is non-null, which ApplyOrderEdit checks before handing it off.
            /// </summary>
            internal void RemoveEditControl()
            {
                Guard.Ⴜ<Control>(parentControl, 998, 1010).Remove(EditControl);
                EditControl.Dispose();
            }

            /// <summary>
            /// The task argument is not read; the method only forwards the four fields set by
            /// ApplyOrderEdit and does nothing when OnComplete has no subscribers.
            /// </summary>
            internal void OnEditFinished(Task t)
            {
                OnComplete?.Invoke(Result, Request, OrderID, Error);
            }

            /// <summary>
            /// Runs the resource hook once before any member of this class is first used; each
            /// class below does the same.
            /// </summary>
            [SecuritySafeCritical]
            static OrderEditContext()
            {
                OrderFeed.SymbolDetailsPanel.HookResourceResolve();
            }
        }

        /// <summary>
        /// Holds one selection so that MatchesSecurity can serve as a one-argument predicate over
        /// futures symbols.
        /// </summary>
        internal sealed class SymbolFilter
        {
            public SymbolSelection Selection;

            public SymbolFilter()
            {
            }

            internal bool MatchesSecurity(FuturesSymbol f)
            {
                // A symbol matches when its SymbolManagerID equals the selection's SecurityID, so
                // Selection must be assigned first.
                return f.SymbolManagerID == Selection.SecurityID;
            }

            [SecuritySafeCritical]
            static SymbolFilter()
            {
                OrderFeed.SymbolDetailsPanel.HookResourceResolve();
            }
        }

        /// <summary>
        /// Carries a callback and the feed instance so that NotifyCompleted can report a result
        /// later.
        /// </summary>
        internal sealed class PositionCallbackRunner
        {
            public OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted;

            public Obbeno Broker;

            public PositionCallbackRunner()
            {
            }

            internal void NotifyCompleted()
            {
                // The delegate is copied to a local before the null check, so the test and the
                // call use the same reference; subscribers receive Guid.Empty and
                // OpenPosition.Empty as the result.
                OnGetOpenPositionBySymbolAsyncCompletedDelegate b = onCompleted; if (b == null) { return; } OrderFeed.SymbolSelectionForm.InvokeCompleted<OpenPosition, IDataFeed, OnGetOpenPositionBySymbolAsyncCompletedDelegate>(b, Broker, Guid.Empty, OpenPosition.Empty,
                912, 'ϔ');
            }

            [SecuritySafeCritical]
            static PositionCallbackRunner()
            {
                OrderFeed.SymbolDetailsPanel.HookResourceResolve();
            }
        }

        internal sealed class RequestSender
        {
            public global::SymbolGrid.FeedBridge Request;

            public RequestSender()
            {
            }

            /// <summary>
            /// Queues Request with the cast log level 1 and an empty text, passing the feed taken
            /// from the request alongside it; Request must be set first.
            /// </summary>
            internal void SendRequest()
            {
                global::SymbolGrid.AsyncLogger.Enqueue((global::SymbolGrid.LogLevel)1, string.Empty, Request.GetFeed(), Request);
            }

            [SecuritySafeCritical]
            static RequestSender()
            {
                OrderFeed.SymbolDetailsPanel.HookResourceResolve();
            }
        }

        /// <summary>
        /// ChoosePosition can clear changed but never sets it to true, so any true value has to be
        /// assigned from outside before the call.
        /// </summary>
        internal sealed class PositionDiffer
        {
            public OpenPosition item;

            public bool changed;

            public PositionDiffer()
            {
            }

            /// <summary>
            /// Shaped like a (key, old value) update factory: when there is no old value, the new
            /// item is used.
            /// </summary>
            internal OpenPosition ChoosePosition(string oldk, OpenPosition oldv)
            {
                if (oldv == null)
                {
                    return item;
                }
                // Quantity and average price are both compared; a difference below double.Epsilon,
                // the smallest positive double, counts as unchanged. Example: an old 5 at 100.25
                // against a new 5 at 100.25 keeps the old entry and clears changed, while a new 5
                // at 100.5 returns item.
                if (OrderFeed.MarginSummary.GetAbsoluteValue(oldv.Quantity - item.Quantity, 'ϰ', 991) < double.Epsilon
                    && OrderFeed.MarginSummary.GetAbsoluteValue(oldv.AveragePrice - item.AveragePrice, 'Ĺ', 278) < double.Epsilon)
                {
                    changed = false;
                    return oldv;
                }
                return item;
            }

            [SecuritySafeCritical]
            static PositionDiffer()
            {
                OrderFeed.SymbolDetailsPanel.HookResourceResolve();
            }
        }

        /// <summary>
        /// Holds the inputs for one cancel run; RunCancelTask reports its outcome only through
        /// taskResult and taskError.
        /// </summary>
        internal sealed class OrderCancelTask
        {
            public Obbeno Broker;

            public Guid OrderID;

            public string taskError;

            public SingleRealMarketOrder oldNotify;

            public ThreadSafeBool EXIT;

            public bool taskResult;

            public OrderCancelTask()
            {
            }

            internal void RunCancelTask()
            {
                try
                {
                    // A failed cancel is logged with its error appended to a prefix string and
                    // leaves taskResult unchanged.
                    if (!Broker.CancelOrder(OrderID, out taskError))
                    {
                        OrderFeed.BrokerSymbolSelectionWindow.LogError<Logger, object>(OrderFeed.SymbolDetailsPanel.GetLogger(978, 'ϐ'),
                            OrderFeed.SymbolEditor.ConcatStrings<string, string>(OrderFeed.BrokerSymbolSelectionWindow.ResolveCachedStringB(1, '3', 275941549), taskError, 426, 'Ɣ'), 421,
                            'ǁ');
                        return;
                    }

                    // With an old notification to watch, success is reported only once the check
                    // on oldNotify turns false; the loop pauses between checks and stops without
                    // setting taskResult if EXIT becomes true first.
                    if (oldNotify != null)
                    {
                        while (!OrderFeed.SymbolEditor.GetBoolValue<ThreadSafeBool>(EXIT, 375, 369))
                        {
                            if (!global::Obbeno.Resources.Obbeno.ႤႭ<RealMarketOrder>(oldNotify, 303, 383))
                            {
                                taskResult = true;
                                return;
                            }
                            OrderFeed.PriceQuote.PauseBriefly(25, 763, '˃');
                        }
                        return;
                    }

                    // With nothing to watch, a successful cancel is enough for a true result.
                    taskResult = true;
                }
                catch (Exception b)
                {
                    // Exceptions are logged and turned into a false result, with the exception
                    // message as the error.
                    Logger.DFObbeno.Error(b); taskError = b.Message; taskResult = false;
                }
            }

            [SecuritySafeCritical]
            static OrderCancelTask()
            {
                OrderFeed.SymbolDetailsPanel.HookResourceResolve();
            }
        }

        internal sealed class SymbolHolder
        {
            public string simbolo;
            public SymbolHolder()
            {
            }

            /// <summary>
            /// Ignores both arguments and returns simbolo, fitting a (key, value) factory that
            /// yields the stored symbol.
            /// </summary>
            internal string GetSymbol(string k, string v)
            {
                return simbolo;
            }

            [SecuritySafeCritical]
            static SymbolHolder()
            {
                OrderFeed.SymbolDetailsPanel.HookResourceResolve();
            }
        }

        internal sealed class OptionChainLoader
        {
            public Obbeno Broker;

            public OptionChain chain;

            public SymbolSelection selection;

            public ConcurrentDictionary<DateTime, DateTime> cacheScadenze;

            public OptionChainLoader()
            {
            }

            internal void LoadOptionChain(string nomeSottostante)
            {
                string underlyingCode = string.Empty;
                // Resolves the underlying's code from Broker.m_underlyingList; a name that is not
                // found leaves the code as an empty string.
                if (!Broker.m_underlyingList.TryGetValue(nomeSottostante, out underlyingCode))
                {
                    underlyingCode = string.Empty;
                }
                // The chain is loaded only when the check on underlyingCode returns false; chain
                // and cacheScadenze are passed by reference, so the call may replace or fill them.
                if (!OrderFeed.ComparisonHelper.Ⴈ<string>(underlyingCode, 906, 'ϸ'))
                {
                    Broker.INT_GetOptionChainNewProtocol_SingleUnderlying(ref chain, underlyingCode, nomeSottostante, selection, ref cacheScadenze);
                }
            }

            [SecuritySafeCritical]
            static OptionChainLoader()
            {
                OrderFeed.SymbolDetailsPanel.HookResourceResolve();
            }
        }

        /// <summary>
        /// Only holds a selection, a lock object and a result list; the class defines no instance
        /// methods.
        /// </summary>
        internal sealed class SelectionCollector
        {
            public SymbolSelection selection;
            public object locker;
            public List<SymbolSelection> result;
            public SelectionCollector()
            {
            }

            [SecuritySafeCritical]
            static SelectionCollector()
            {
                OrderFeed.SymbolDetailsPanel.HookResourceResolve();
            }
        }

        internal sealed class ExpiryCache
        {
            public Tuple<string, string> CurrentPair;

            public ConcurrentDictionary<DateTime, Tuple<string, string>> elems;
            public ExpiryCache()
            {
            }

            /// <summary>
            /// Ignores both arguments and returns CurrentPair, matching a factory keyed by
            /// DateTime.
            /// </summary>
            internal Tuple<string, string> GetTuple(DateTime k, Tuple<string, string> v)
            {
                return CurrentPair;
            }

            internal ConcurrentDictionary<DateTime, Tuple<string, string>> GetElements(string k, ConcurrentDictionary<DateTime, Tuple<string, string>> v)
            {
                // Ignores both arguments and returns elems, matching a factory keyed by string.
                return elems;
            }

            [SecuritySafeCritical]
            static ExpiryCache()
            {
                OrderFeed.SymbolDetailsPanel.HookResourceResolve();
            }
        }
    }
}
