/*
 * Edits, places and prices multi-leg orders and answers tick-size queries for multi-leg symbols.
 * EditOrder opens a ctlBook editor on the UI thread, seeded from the previous order's request;
 * when the user executes, it places the new request, cancels the old order only if placing
 * succeeded, and reports through the callback. PlaceTakeProfitStopLoss prepares two orders, links
 * each to the other through OcoIDs, and sends the stop-loss first, then the take-profit.
 * GetMargins sends a what-if order and polls m_marginsRequests until a state appears or ten
 * seconds pass. GetDefaultMarketOrder builds the base request that GetDefaultOrder then prices.
 */
using calneVo;
using DataFeed;
using IBApi;
using OrderEntry;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Drawing;

namespace IB
{
    public partial class IBDataFeed : IDataFeed, EWrapper
    {
        #region Orders.

        /// <summary>
        /// Returns true as soon as the editor is shown, and the real outcome arrives later through
        /// OnComplete. Each early failure calls OnComplete with false, a null request, Guid.Empty
        /// and the error text, then returns false.
        /// </summary>
        public bool EditOrder(Guid PreviousOrderID, Action<bool, MultiLegOrderRequest, Guid, string> OnComplete, UserControl parentControl, Rectangle parentPosition)
        {
            bool Result = false;
            MultiLegOrderRequest Request = null;
            Guid OrderID = Guid.Empty;
            string Error = string.Empty;

            // This check runs first, so no editor opens in paper-trading-only mode; the message is
            // logged as well as passed to the callback.
            if (ctlBookSettings.IsPaperTradingOnly())
            {
                Error = DataFeed.DataFeedUtils.GetPaperTradingOnlyMessage();
                AccountDetailsView.LogError(MarketOrderForm.GetLogger(), Error);
                OnComplete?.Invoke(Result, Request, OrderID, Error);
                return false;
            }

            if (parentControl == null)
            {
                Error = Resources.ResourceBatch.Parent_control_cannot_be_null;
                OnComplete?.Invoke(Result, Request, OrderID, Error);
                return false;
            }

            // Because of the as casts, an ID that belongs to another kind of order is reported the
            // same way as a missing one.
            SingleRealMarketOrder oldNotify = RealMarketOrder.GetByID(PreviousOrderID) as SingleRealMarketOrder;

            if (oldNotify == null)
            {
                Error = Resources.ResourceBatch.Previous_order_not_found;
                OnComplete?.Invoke(Result, Request, OrderID, Error);
                return false;
            }

            MultiLegOrderRequest originalRequest = oldNotify.Request as MultiLegOrderRequest;

            if (originalRequest == null)
            {
                Error = Resources.ResourceBatch.Previous_order_not_found;
                OnComplete?.Invoke(Result, Request, OrderID, Error);
                return false;
            }

            // editComplete is shared by the UI handlers and the background wait task below. Either
            // closing the window or executing sets it.
            ThreadSafeBool editComplete = new(false);
            MultiLegOrderRequest editedRequest = null;
            ctlBook ctl = null;
            // Invoke runs the block synchronously on parentControl's UI thread, so the editor is
            // created and shown there.
            parentControl.Invoke(new MethodInvoker(() =>
            {

                BookSettings settings = new(originalRequest, 0);
                ctl = new ctlBook(this, settings.Settings, false);
                ctl.editMode = true;
                // Closing the window without executing only disposes the editor and flags
                // completion; OnComplete is not called on this path.
                ctl.ParentWindowClosed += new EventHandler(delegate (object s, EventArgs d)
                {
                    ctl.Dispose();
                    ctl = null;
                    editComplete.Value = true;
                });
                ctl.Execute += new EventHandler(delegate (object sender, EventArgs E)
                {
                    // The old order is cancelled only when the new one is placed, so a failed
                    // placement leaves the previous order in force. CancelError is not used.
                    if (PlaceOrder(ctl.Request, out Guid _, out string ExecutionError))
                    {
                        CancelOrder(PreviousOrderID, out string CancelError);
                    }

                    editedRequest = ctl.Request;

                    ctl.Dispose();
                    ctl = null;
                    editComplete.Value = true;

                    // The first argument is true whatever PlaceOrder returned, together with
                    // PreviousOrderID and PlaceOrder's error text.
                    OnComplete?.Invoke(true, editedRequest, PreviousOrderID, ExecutionError);
                });
                // Centres the editor horizontally and puts its middle a third of the way down the
                // parent. Example: X=100, Width=800, ctl.Width=400 gives 100+400-200=300; Y=50,
                // Height=600, ctl.Height=300 gives 50+200-150=100.
                ctl.Location = new System.Drawing.Point(parentPosition.X + parentPosition.Width / 2 - ctl.Width / 2,
                    parentPosition.Y + parentPosition.Height / 3 - ctl.Height / 2);
                ctl.Show();

            }));

            // Polls every 100 ms off the UI thread until the editor finishes, then clears ctl.
            // EditOrder does not wait for this task.
            Task.Run(() =>
            {
                while (!editComplete.Value) Thread.Sleep(100); //parent window has been openned and is waiting here
                
            }).ContinueWith(t =>
            {
                ctl = null;
            });

            return true;
        }

        /// <summary>
        /// Both requests are prepared before either is sent, so a preparation failure returns false
        /// with nothing sent.
        /// </summary>
        public bool PlaceTakeProfitStopLoss(MultiLegOrderRequest tpRequest, MultiLegOrderRequest slRequest, out Guid tpOrderID, out Guid slOrderID, out string Error)
        {
            Error = string.Empty;
            slOrderID = tpOrderID = Guid.Empty;
            
            if (ctlBookSettings.IsPaperTradingOnly())
            {
                Error = DataFeed.DataFeedUtils.GetPaperTradingOnlyMessage();
                AccountDetailsView.LogError(MarketOrderForm.GetLogger(), Error);
                return false;
            }

            if (tpRequest == null)
            {
                Error = Resources.ResourceBatch.tpRequest_cannot_be_null;
                return false;
            }

            if (slRequest == null)
            {
                Error = Resources.ResourceBatch.slRequest_cannot_be_null;
                return false;
            }

            if (!PrepareOrder(slRequest, out SingleRealMarketOrder RegularSlOrder, out Error))
                return false;

            if (!PrepareOrder(tpRequest, out SingleRealMarketOrder RegularTpOrder, out Error))
                return false;

            RegularSlOrder.BracketOrderType = BracketOrderType.StopLoss;
            RegularTpOrder.BracketOrderType = BracketOrderType.TakeProfit;

            // Each order stores the other's ID, making the link mutual; AddOrUpdate just
            // overwrites an existing entry for the same ID.
            RegularSlOrder.OcoIDs.AddOrUpdate(RegularTpOrder.ID, this, (key, oldValue) => this);
            RegularTpOrder.OcoIDs.AddOrUpdate(RegularSlOrder.ID, this, (key, oldValue) => this);

            // The stop-loss goes first. If the take-profit send then fails, the stop-loss is
            // cancelled and the take-profit marked cancelled, so no single leg is left open; Error
            // then holds the take-profit send error.
            if (SendPreparedOrder(slRequest, RegularSlOrder.ID, out Error))
            {
                slOrderID = RegularSlOrder.ID;
                if (SendPreparedOrder(tpRequest, RegularTpOrder.ID, out Error))
                {
                    tpOrderID = RegularTpOrder.ID;
                    return true;
                }
                else //if failed cancel this order
                {
                    string CancelError = string.Empty;
                    CancelOrder(RegularSlOrder.ID, out CancelError);
                    RegularTpOrder.Status = OrderStatus.Cancelled;
                    return false; //it won't leave hanging
                }
            }
            else
            {
                // Nothing was sent, so both orders are only marked cancelled locally.
                RegularSlOrder.Status = OrderStatus.Cancelled;
                RegularTpOrder.Status = OrderStatus.Cancelled;
                return false;
            }
        }

        /// <summary>
        /// Blocks the calling thread for up to about ten seconds while it waits for the what-if
        /// reply. It returns null on null input, on a missing contract or order, and on timeout.
        /// </summary>
        public MarginsItem GetMargins(MultiLegOrderRequest Request)
        {
            if (Request == null)
                return null;

            // Increment returns the new value, so subtracting one yields the pre-increment ID:
            // with m_OrderID at 41, requestID is 41 and m_OrderID becomes 42. This keeps the ID
            // unique across threads.
            int requestID = System.Threading.Interlocked.Increment(ref m_OrderID) - 1;

            Contract multilegContract = GetMultiLegContract(Request.MultiLeg);
            if (multilegContract == null)
                return null;

            Order ibOrder = GetOrder(Request);
            if (ibOrder == null)
                return null;

            // WhatIf asks the IB API for a margin and commission preview rather than an execution.
            ibOrder.WhatIf = true; //margin request

            // Seeding a null entry resets any earlier value for this ID, so the loop waits until a
            // real state replaces it.
            m_marginsRequests.AddOrUpdate(requestID, (OrderState)null, (key, oldValue) => null);

            // If m_clientSender is null nothing is sent, and the loop runs until the timeout and
            // then returns null.
            m_clientSender?.EnqueuePlaceOrder(requestID, multilegContract, ibOrder);

            OrderState orderMarginState = null;
            var startedWaiting = Environment.TickCount;
            while (true)
            {
                if (!m_marginsRequests.TryGetValue(requestID, out orderMarginState))
                    orderMarginState = null;

                if (orderMarginState != null)
                    break;

                // TickCount is an int; the subtraction keeps giving the right elapsed time even if
                // the counter wraps during the wait.
                if ((Environment.TickCount - startedWaiting) > 10000) //10 sec
                    break;

                Thread.Sleep(10);
            }

            if (orderMarginState == null)
                return null;

            //                                Name || Value
            MarginsItem output = new MarginsItem();

            // Only the three commission figures go through PrettyDoubleToString; the other values
            // are added as the state holds them.
            string commission = PrettyDoubleToString(orderMarginState.CommissionAndFees);
            string maxCommission = PrettyDoubleToString(orderMarginState.MaxCommissionAndFees);
            string minCommission = PrettyDoubleToString(orderMarginState.MinCommissionAndFees);

            output.Items.Add(Resources.ResourceBatch.Commission, commission);
            output.Items.Add(Resources.ResourceBatch.InitialMarginBefore, orderMarginState.InitMarginBefore);
            output.Items.Add(Resources.ResourceBatch.EquityBefore, orderMarginState.EquityWithLoanBefore);
            output.Items.Add(Resources.ResourceBatch.InitialMarginChange, orderMarginState.InitMarginChange);
            output.Items.Add(Resources.ResourceBatch.EquityChange, orderMarginState.EquityWithLoanChange);
            output.Items.Add(Resources.ResourceBatch.EquityAfter, orderMarginState.EquityWithLoanAfter);
            output.Items.Add(Resources.ResourceBatch.InitialMarginAfter, orderMarginState.InitMarginAfter);
            output.Items.Add(Resources.ResourceBatch.MaintenanceMarginBefore, orderMarginState.MaintMarginBefore);
            output.Items.Add(Resources.ResourceBatch.MaintenanceMarginAfter, orderMarginState.MaintMarginAfter);
            output.Items.Add(Resources.ResourceBatch.CommissionCurrency, orderMarginState.CommissionAndFeesCurrency);
            output.Items.Add(Resources.ResourceBatch.MaintenanceMarginChange, orderMarginState.MaintMarginChange);
            output.Items.Add(Resources.ResourceBatch.MaxCommission, maxCommission);
            output.Items.Add(Resources.ResourceBatch.MinCommission, minCommission);

            output.Items.Add(Resources.ResourceBatch.Status, orderMarginState.Status);
            output.Items.Add(Resources.ResourceBatch.WarningText, orderMarginState.WarningText);

            return output;
        }

        /// <summary>
        /// Returns null for a null or empty selection, a zero quantity, or no known accounts. The
        /// sign of Quantity chooses the side: -5 gives a Sell of 5.
        /// </summary>
        public MultiLegOrderRequest GetDefaultMarketOrder(MultiLegSymbol Selection, double Quantity)
        {
            if (Selection == null)
                return null;

            if (Selection.Count < 1)
                return null;

            // Only zero or subnormal values are rejected; a quantity such as 1e-10 passes.
            if (Math.Abs(Quantity) < double.Epsilon) //does not allow zero quantities
                return null;

            if (m_accounts == null)
                return null;

            if (m_accounts.Count < 1)
                return null;

            // Starts with the first account key; the first leg whose broker parameters name a
            // known account overrides it.
            string account = m_accounts.Keys.FirstOrDefault();
            foreach (var leg in Selection)
            {
                if (leg.Key.BrokerOrderParameters != null)
                {
                    if (m_accounts.ContainsKey(leg.Key.BrokerOrderParameters.Account))
                    {
                        account = leg.Key.BrokerOrderParameters.Account;
                        break;
                    }
                }
            }

            MultiLegOrderRequest Request = new();
            MultiLegSelectionToResult(Request, Selection);
            Request.Side = Quantity > 0? Side.Buy : Side.Sell;
            Request.Quantity = Math.Abs(Quantity);
            Request.BrokerOrderType = Resources.ResourceBatch.Market;
            Request.ExpirationDate = DateTime.Now;
            Request.BrokerParameters.Account = account;

            return Request;
        }

        /// <summary>
        /// Returns whatever GetDefaultMarketOrder built, after SetOrderPrice applies the prices and
        /// order type.
        /// </summary>
        public MultiLegOrderRequest GetDefaultOrder(MultiLegSymbol Selection, double Quantity, double LimitPrice, double currentPrice, OrderType OrderType)
        {
            MultiLegOrderRequest Request;
            Request = GetDefaultMarketOrder(Selection, Quantity);

            SetOrderPrice(Request, currentPrice, LimitPrice, OrderType);

            return Request;
        }
        #endregion

        #region Symbol Data.
        /// <summary>
        /// Rounds to the smallest tick among the legs, taken from GetMinTick below.
        /// </summary>
        public double RoundTick(MultiLegSymbol Selection, double Price)
        {
            double tick = GetMinTick(Selection, Price);
            return Price.RoundTick(tick);
        }

        /// <summary>
        /// Takes the smallest per-leg tick, queried with the absolute price; for example, legs with
        /// ticks 0.01 and 0.05 give 0.01. A null or empty selection gives 0.001.
        /// </summary>
        public double GetMinTick(MultiLegSymbol Selection, double Price)
        {
            if (Selection == null)
                return 0.001; //default tick value

            if (Selection.Count < 1)
                return 0.001; //default tick value

            double MinTick = double.PositiveInfinity;
            foreach (var Leg in Selection)
            {
                MinTick = Math.Min(MinTick, GetMinTick(Leg.Key, Math.Abs(Price)));
            }

            return MinTick;
        }
        /// <summary>
        /// Always returns null: no extra DOM control is offered for multi-leg symbols.
        /// </summary>
        public BookSettingsControl GetAdditionalDOMControl(MultiLegSymbol symbol)
        {
            return null;
        }

        /// <summary>
        /// Always returns null for any request.
        /// </summary>
        public List<string> GetKIDs(MultiLegOrderRequest Request)
        {
            return null;
        }

        #endregion
    }
}
