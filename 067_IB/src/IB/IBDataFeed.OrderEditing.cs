/*
 * Edits existing orders, places linked take-profit/stop-loss pairs, builds default order requests
 * and rounds prices to the tick size for the IB feed. Both EditOrder overloads first get the
 * edited request from the user, either through a modal form or through an edit control hosted in a
 * caller-supplied parent. They then pass the old order and that request to the two-argument
 * EditOrder on a background task and report the outcome through OnComplete. GetDefaultOrder builds
 * on GetDefaultMarketOrder and then applies prices.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using IBApi;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using System.Collections.Concurrent;
using DataFeed;
using calneVo;
using zalneBex;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using beeSettings;
using OrderEntry;

namespace IB
{
    public partial class IBDataFeed : IDataFeed, EWrapper
    {
        private const int MAX_ITEMS_PER_INSERT = 30;
        /// <summary>
        /// Modal variant: lookup failures and a dismissed dialog call OnComplete synchronously and
        /// return false. A true return only means the edit was dispatched; success or failure
        /// arrives later from the task continuation.
        /// </summary>
        public bool EditOrder(Guid PreviousOrderID, Action<bool, OrderRequest, Guid, string> OnComplete)
        {
            SingleRealMarketOrder oldNotify = RealMarketOrder.GetByID(PreviousOrderID) as SingleRealMarketOrder;
            if (oldNotify == null) { OnComplete?.Invoke(false, null, Guid.Empty, "A Market order with the specified ID could not be found for editing."); return false; }
            OrderRequest originalRequest = oldNotify.Request;

            if (originalRequest == null) { OnComplete?.Invoke(false, null, Guid.Empty, "The Original Order Request could not be found"); return false; }
            using (FrmGenericEditOrder frm = new FrmGenericEditOrder(originalRequest, this))
            {
                if (frm == null)
                {
                    OnComplete?.Invoke(false, null, Guid.Empty, "There was an error accessing the Modification form.");
                    return false;
                }
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    if (oldNotify is RealMarketOrder)
                        originalRequest = frm.Result;
                    else
                    {
                        OnComplete?.Invoke(false, null, Guid.Empty, string.Empty);
                        return false;
                    }
                }
                else
                {
                    // The dialog was not confirmed with OK, so this is reported as a failure with
                    // an empty message, unlike the lookup errors above, which carry text.
                    OnComplete?.Invoke(false, null, Guid.Empty, string.Empty);
                    return false;
                }
            }
            if (originalRequest == null)
            {
                OnComplete?.Invoke(false, null, Guid.Empty, string.Empty);
                return false;
            }
            // The edit runs off the UI thread. The task result's Key is the success flag and its
            // Value is the order ID, which is what OnComplete receives here rather than
            // PreviousOrderID.
            Task.Run(() =>
                EditOrder(oldNotify, originalRequest)).ContinueWith((task) =>
                 {
                     bool Result = task.Result.Key;
                     Guid OrderID = task.Result.Value;
                     if (Result)
                         OnComplete?.Invoke(true, null, OrderID, null);
                     else
                         OnComplete?.Invoke(false, null, OrderID, $"The Order {PreviousOrderID} could not be edited via the Data Feed.");

                 });
            return true;
        }
        /// <summary>
        /// Embedded variant. The while(true) runs at most once: any failed check breaks out to the
        /// shared OnComplete call with Error set, while a successful dispatch returns true from
        /// inside the loop.
        /// </summary>
        public bool EditOrder(Guid PreviousOrderID, Action<bool, OrderRequest, Guid, string> OnComplete, UserControl parentControl, Rectangle parentPosition)
        {
            SingleRealMarketOrder oldNotify = null;
            bool Result = false;
            OrderRequest Request = null;
            Guid OrderID = Guid.Empty;
            string Error = string.Empty;

            while (true)
            {
                if (parentControl == null) { Error = "The Edit Window Parent Control has not been set."; break; }
                oldNotify = RealMarketOrder.GetByID(PreviousOrderID) as SingleRealMarketOrder;
                if (oldNotify == null) { Error = "A Market order with the specified ID could not be found for editing."; break; }
                OrderRequest originalRequest = oldNotify.Request;
                if (originalRequest == null) { Error = "The Original Order Request could not be found"; break; }
                // These locals are shared between the control's completion callback, which runs on
                // the UI side, and the polling task below.
                calneVo.ThreadSafeBool editComplete = new calneVo.ThreadSafeBool(false);
                OrderRequest editedRequest = null;
                Control editControl = null;
                if (parentControl != null)
                {

                    // Invoke runs control creation on the parent's UI thread and blocks until it
                    // finishes, so editControl and its callback are set before the task starts.
                    parentControl.Invoke(new MethodInvoker(() =>
                    {
                        editControl = parentControl.CreateControlWithPosition(parentPosition, this);
                        editControl.OrderPropertiesPopulated();
                        (editControl as dynamic).OnModifyOrderComplete = new Action<OrderRequest>((modifiedRequest) =>
                        {
                            editedRequest = modifiedRequest;
                            editComplete.Value = true;
                        });
                    }));
                }

                // The task hands the original request to the control and then checks every 100 ms.
                // It only moves on once the callback has both set the flag and supplied a non-null
                // request.
                Task.Run(() =>
                {
                    (editControl as dynamic).GetOrderParameters(originalRequest);
                    while (editComplete.Value == false || editedRequest == null)
                        Thread.Sleep(100);
                    Result = EditOrder(oldNotify, editedRequest).Key;
                    return Result;
                }).ContinueWith((task) =>
                {
                    Result = task.Result;
                    // Unlike the modal variant, this reports PreviousOrderID whether the edit
                    // succeeded or not.
                    OrderID = PreviousOrderID;
                    if (Result)
                        OnComplete?.Invoke(true, null, OrderID, null);
                    else
                        OnComplete?.Invoke(false, null, OrderID, $"The Order {PreviousOrderID} could not be edited via the Data Feed.");
                });
                    
                return true;
            }
            OnComplete?.Invoke(Result, Request, OrderID, Error);
            return false;
        }
        /// <summary>
        /// Both legs are prepared before either is sent, so if either fails validation nothing
        /// reaches the broker. Each Error path returns false with Error describing the failed step.
        /// </summary>
        public bool PlaceTakeProfitStopLoss(OrderRequest tpRequest, OrderRequest slRequest, out Guid tpOrderID, out Guid slOrderID, out string Error)
        {
            SingleRealMarketOrder tpOrder = null, slOrder = null;
            slOrderID = tpOrderID = Guid.Empty;
            Error = string.Empty;
            while (true)
            {
                if (slRequest == null || tpRequest == null) { Error = "Both Target Profit and Stop Loss Orders are required in order to place an OCO order."; break; }
                if (!PrepareOrder(slRequest, out slOrder, out Error)) { Logger.DFIB.Error(nameof(PlaceTakeProfitStopLoss) + ": " + Error); break; }
                if (!PrepareOrder(tpRequest, out tpOrder, out Error)) { Logger.DFIB.Error(nameof(PlaceTakeProfitStopLoss) + ": " + Error); break; }

                slOrder.BracketOrderType = BracketOrderType.StopLoss;
                tpOrder.BracketOrderType = BracketOrderType.TakeProfit;

                // Each leg records the other's ID, mapped to this feed, which links the pair as
                // one-cancels-other. The update delegate keeps any existing value.
                slOrder.OcoIDs.AddOrUpdate(tpOrder.ID, this, (id, df) => df);
                tpOrder.OcoIDs.AddOrUpdate(slOrder.ID, this, (id, df) => df);

                // The stop loss is sent first. If it fails, nothing is live yet, so both prepared
                // orders are only marked Cancelled locally.
                if (!SendPreparedOrder(slRequest, slOrder.ID, out Error))
                {
                    slOrder.Status = OrderStatus.Cancelled;
                    tpOrder.Status = OrderStatus.Cancelled;
                    break;
                }
                // If the stop loss is already live and the take profit fails, the stop loss is
                // cancelled at the broker. That cancel's message goes to err, so Error keeps the
                // take-profit send error.
                if (!SendPreparedOrder(tpRequest, tpOrder.ID, out Error))
                {
                    string err;
                    CancelOrder(slOrder.ID, out err);
                    tpOrder.Status = OrderStatus.Cancelled;
                    break;
                }
                return true;
            }
            return false;
        }

        public ChartMarketOrderParameters GetChartMarketOrderParametersControl() => new MarketOrderForm(this);

        public ChartOrderParameters GetChartOrderParametersControl() => new ChartOrderForm(this);

        public StrategyOrderParameters GetStrategyOrderParametersControl() => new IBAccountParametersPanel(this);

        /// <summary>
        /// Returns null for a null selection, a zero quantity or no known accounts. The sign of
        /// Quantity picks the side and its magnitude becomes the order size, so -5 gives Sell 5.
        /// The first account key is used unless the selection's broker parameters name an account
        /// that is present in m_accounts.
        /// </summary>
        public OrderRequest GetDefaultMarketOrder(SymbolSelection Selection, double Quantity)
        {
            if (Selection is null)
                return null;
            // These calls can modify the caller's Selection: the contract ID is looked up and
            // stored when it is below 1.
            AdjustFTMIBFutures(Selection);
            if (Selection.ContractID < 1)
                Selection.ContractID = GetContractIdFromSymbol(Selection);
            // Quantities smaller in magnitude than double.Epsilon are treated as zero, so no order
            // is built.
            if (Math.Abs(Quantity) < double.Epsilon)
                return null;
            if (m_accounts == null || m_accounts.Count < 1)
                return null;
            string account = m_accounts.Keys.FirstOrDefault();
            if (Selection.BrokerOrderParameters != null && m_accounts.ContainsKey(Selection.BrokerOrderParameters.Account))
                account = Selection.BrokerOrderParameters.Account;
            OrderRequest Request = new OrderRequest();
            DriverFactory.AssignMinimumPropertiesToOrderRequest(Request, Selection);
            Request.Quantity = Math.Abs(Quantity);
            Request.BrokerOrderType = Resources.ResourceBatch.Market;
            // A market order gets the current local time as its expiration.
            Request.ExpirationDate = DateTime.Now;

            Request.GenericOrderType = OrderType.MARKET;
            if (Quantity > 0)
                Request.Side = Side.Buy; 
            else
                Request.Side = Side.Sell;
            Request.BrokerParameters.Account = account;
            return Request;
        }        

        /// <summary>
        /// Builds the market template first and then lets SetOrderPrice apply the limit/stop price,
        /// the current price and the order type.
        /// </summary>
        public OrderRequest GetDefaultOrder(SymbolSelection Selection, double Quantity, double LimitStopPrice, double currentPrice, OrderType OrderType)
        {
            OrderRequest Request = GetDefaultMarketOrder(Selection, Quantity);
            SetOrderPrice(Request, currentPrice, LimitStopPrice, OrderType);
            return Request;
        }

        /// <summary>
        /// Non-positive prices and a null symbol are returned unchanged. The minimum tick is looked
        /// up with the price itself, so the tick used can depend on the price level.
        /// </summary>
        public double RoundTick(SymbolSelection symbol, double price)
        {
            if (price <= 0.0)
                return price;
            if (symbol == null)
                return price;
            AdjustFTMIBFutures(symbol);
            double MinTick = GetMinTick(symbol, price);
            return price.RoundTick(MinTick);
        }
    }
}
