/*
 * Handles the data-feed side of the class: history and implied-volatility requests, the unused
 * feed hooks, and order placement. History and implied-volatility requests load a helper object
 * with this feed, the callback and a new Guid, start its work method on a thread-pool task, and
 * return that Guid at once. StopHistory, the history parameter control, the filtered-data warning,
 * CreateDOM and PreviewOrder return fixed values and do no work. PlaceOrder checks the session,
 * has PrepareOrder build a SingleRealMarketOrder from the request, then passes that order's ID to
 * SendPreparedOrder, and reports the ID only when both steps succeed.
 */
using AccountsDetails;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace OblaRel
{
    public partial class OblaRel : IDataFeed
    {
        /// <summary>
        /// The Guid returned is the fetcher's new CallbackToken, not HistoryContextID, which is
        /// kept on the fetcher as RequestId. All fields are set before Task.Run, so Fetch sees them
        /// when it starts.
        /// </summary>
        public Guid GetHistoryAsync(ChartSelection Selection, Guid HistoryContextID, OnGetHistoryAsyncCompletedDelegate onCompleted)
        {
            HistoryFetcher fetcher = new HistoryFetcher();
            fetcher.Feed = this;
            fetcher.Chart = Selection;
            fetcher.RequestId = HistoryContextID;
            fetcher.Callback = onCompleted;
            fetcher.CallbackToken = AccountTabsControl.CreateNewGuid(646, 682);
            // Task.Run does not wait, so the caller gets the token before Fetch runs. The callback
            // may run on a thread-pool thread.
            Task.Run(new Action(fetcher.Fetch));
            return fetcher.CallbackToken;
        }

        /// <summary>
        /// Does nothing, so a fetch already running cannot be cancelled here.
        /// </summary>
        public void StopHistory(Guid id)
        {
            return;
        }

        public CtlHistoryParameters GetHistoryParametersControl()
        {

            return null;
        }

        public string GetHistoricalDataFilteredWarningMessage()
        {
            return string.Empty;
        }

        /// <summary>
        /// The same Guid is stored on the completion and returned, so the caller can match it to
        /// the result.
        /// </summary>
        public Guid GetImpliedVolatilityHistory(SymbolSelection underlyingSymbol, OnGetImpliedVolatilityHistoryDelegate onComplete)
        {
            ImpliedVolatilityCompletion completion = new ImpliedVolatilityCompletion();
            completion.Callback = onComplete;
            completion.Feed = this;
            completion.RequestId = AccountTabsControl.CreateNewGuid(641, 685);
            Task.Run(new Action(completion.Complete));
            return completion.RequestId;
        }

        public CtlBaseBook CreateDOM(SymbolSelection symbol)
        {
            return null;
        }

        #region TradingData methods
        /// <summary>
        /// OrderID stays Guid.Empty on every failing path, and Error comes from whichever step
        /// failed.
        /// </summary>
        public bool PlaceOrder(OrderRequest Request, out Guid OrderID, out string Error)
        {
            OrderID = Guid.Empty;

            // When IsSessionLoggedIn returns true, the order is refused before anything is built,
            // and the error text is logged.
            if (NamedEntry.IsSessionLoggedIn(802, '\u030E'))
            {
                Error = BrokerOrderForm.GetUserSettingText(247, '\u00CA');
                SymbolGridPanel.LogError<object, zalneBex.Logger>(AccountTabsControl.GetDfZenvirelLogger(940, 918), Error, 488, 448);
                return false;
            }

            if (PrepareOrder(Request, out SingleRealMarketOrder notification, out Error))
            {
                // Sends the ID of the order just built by PrepareOrder.
                if (SendPreparedOrder(Request, notification.ID, out Error))
                {
                    OrderID = notification.ID;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Always succeeds with an empty Error and leaves Messages unchanged.
        /// </summary>
        public bool PreviewOrder(OrderRequest Request, out string Error, bool DisplayMessages, ref List<string> Messages)
        {
            Error = string.Empty;

            return true;
        }

        /// <summary>
        /// Returns false only when Request is null. Any other request yields an order and an empty
        /// Error.
        /// </summary>
        public bool PrepareOrder(OrderRequest Request, out SingleRealMarketOrder notification, out string Error)
        {
            bool retVal = false;
            notification = null;

            if (Request == null)
            {
                Error = "OrderRequest non può essere null";
                return retVal;
            }

            // The caller's Request.Quantity is changed in place, so SendPreparedOrder sees the
            // rounded value. With no SymbolSelection, 0 decimal digits are used.
            Request.Quantity = LoginPanel.RoundValue(Request.Quantity, Request.SymbolSelection == null ? 0 : Request.SymbolSelection.OrdersQuantityDecimalDigits, '\u0173', 315);

            SingleRealMarketOrder newOrder = new SingleRealMarketOrder();
            ComponentHelpers.SetOrderTag<object, RealMarketOrder>(newOrder, Request.Tag, 789, 878);
            ComponentHelpers.SetFilledPrice<RealMarketOrder>(newOrder, 0d, '\u03E9', 953);
            frmMIFID2.SetFilledQuantity<RealMarketOrder>(newOrder, 0d, 283, 371);
            ChartMarketOrderPanel.SetRequestTime<RealMarketOrder>(newOrder, StrategyParametersForm.GetCurrentTime(323, '\u0105'), 893, 841);
            ComponentHelpers.SetRequestQuantity<RealMarketOrder>(newOrder, Request.Quantity, '\u00B9', 182);
            global::OblaRel.Properties.Resources.SetRequestSide<RealMarketOrder>(newOrder, Request.Side, '\u036C', 847);
            NamedEntry.SetOrderRequest<OrderRequest, SingleRealMarketOrder>(newOrder, Request, '\u0339', '\u032B');
            ChartMarketOrderPanel.SetOrderSymbol<SingleRealMarketOrder, SymbolSelection>(newOrder, Request.SymbolSelection, 360, 328);
            notification = newOrder;

            // A limit price set together with a stop replaces this setup. For example, with
            // StopPrice 10 and LimitPrice 9.5, the order ends with RequestPrice 9.5,
            // RequestTrigger null and TriggerID still set.
            if (Request.StopPrice != null)
            {
                newOrder.RequestPrice = null;
                newOrder.RequestTrigger = Request.StopPrice;
                newOrder.TriggerID = ComponentHelpers.ResolveCachedString(1714044622, 5, null);
            }
            else
            {
                newOrder.OrderID = ComponentHelpers.ResolveCachedString(1714044611, 8, null);
            }

            if (Request.LimitPrice != null)
            {
                newOrder.RequestPrice = Request.LimitPrice;
                newOrder.RequestTrigger = null;
            }

            // The default OrderStatus is the enum's zero value.
            newOrder.Status = default(OrderStatus);
            // Called after every field is set, so it receives the finished order.
            NotifyOrderFilled(newOrder);

            Error = string.Empty;
            retVal = true;

            return retVal;
        }


        #endregion
    }
}
