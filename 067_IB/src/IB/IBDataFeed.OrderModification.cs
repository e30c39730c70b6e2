/*
 * Places, edits, describes and cancels broker orders for the data feed. SendPreparedOrder looks up
 * the order registered under the guid and gives it a numeric broker id. It records the order and
 * its request in the feed's maps, builds the contract and order objects, queues them on the client
 * sender and raises a status notification. ModifyOrder delegates to INT_EditOrder, either directly
 * or on a pool thread through a runner. CancelOrder finishes unsent bracket orders locally,
 * otherwise queues a cancel for the numeric id, then recurses into child orders.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Media;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;

using zalneBex;
using renlaVel;
using IBApi;
using Newtonsoft.Json;
using DataFeed;
using IB.Resources;
using OrderEntry;

namespace IB
{
    public partial class IBDataFeed : IDataFeed, IBApi.EWrapper
    {
        #region SendOrder
        /// <summary>
		/// Sends orders to IB.
		/// </summary>
		/// <param name="Request">The order request.</param>
		/// <param name="OrderID">The guid identifying the order.</param>
		/// <param name="Error">The error message, if any.</param>
		/// <returns>True if the order is sent. False if it fails.</returns>
        public bool SendPreparedOrder(OrderRequest Request, Guid OrderID, out string Error)
        {
            Error = string.Empty;
			if (Request == null)
            {
                Error = "ERROR - Order request is null.";
                Logger.DFIB.Error(Error);
				return false;
            }

			// The guid must resolve to an order already registered as a SingleRealMarketOrder; the
			// request alone is not enough to place anything.
			if (!(RealMarketOrder.GetByID(OrderID) is SingleRealMarketOrder sMO))
            {
                Error = "ERROR - Order request is not of type SingleRealMarketOrder.";
				Logger.DFIB.Error(Error);
                return false;
            }

			if (ctlBookSettings.IsPaperTradingOnly(435, 441))
            {
                Error = $"IBDataFeed: {OrderID} - trading is currently disabled.";
                Logger.DFIB.Error(Error);
                sMO.RejectedReason = Error;
                sMO.Status = OrderStatus.NoExec;
                return false;
            }

			// A symbol already on the registered order takes precedence; the request's selection
			// only fills a missing one.
			if (sMO.Symbol == null)
				sMO.Symbol = Request.SymbolSelection;

			if (sMO.Symbol == null)
            {
                Error = "ERROR - Order has no symbol selection.";
                Logger.DFIB.Error(Error);
                return false;
            }

			// Reuse the id of an edited order
			int orderID = 0;
			// When the stored id ends with the returned suffix, the last six characters are cut
			// off and the rest parsed; a failed parse leaves orderID at 0, so a fresh id is drawn
			// below.
			if (sMO.OrderID.EndsWith(ctlBookSettings.DecryptString(3, 1650087690, null)))
				int.TryParse(sMO.OrderID.Substring(0, sMO.OrderID.Length - 6).Trim(), out orderID);

			// Interlocked.Increment returns the new value, so subtracting one hands out the value
			// before the increment: with m_OrderID at 7 this order gets 7 and the counter becomes
			// 8, without two concurrent senders sharing an id.
			if (orderID < 1)
				orderID = System.Threading.Interlocked.Increment(ref m_OrderID) - 1;

			// The numeric id replaces the stored string and keys both maps, so CancelOrder can
			// later parse it back and remove the request by it.
			sMO.OrderID = orderID.ToString();
			m_orderMap.TryAdd(orderID, sMO);

			// Add Request
			m_orderRequests.TryAdd(orderID, Request);

			// Create contract object
			Contract contract = null;

			// A known contract id is enough to identify the instrument; otherwise GetContract
			// builds the contract from the symbol selection.
			if (Request.SymbolSelection.ContractID > 0)
			{
				contract = new IBApi.Contract
				{
					ConId = Request.SymbolSelection.ContractID,
					Exchange = Request.SymbolSelection.Exchange,
					PrimaryExch = Request.SymbolSelection.PrimaryExchange
				};
			}
			else
				contract = GetContract(Request.SymbolSelection, false);

			// Create order object
			IBApi.Order order = GetOrder(Request);
			Logger.DFIB.Info($"TWS: {orderID} - send PLACE ORDER {Request.SymbolSelection.Identifier} - {JsonConvert.SerializeObject(order)} - {ContractToString(contract, false, true)}");

			// The requested side, quantity and prices are stored before the connection check, so
			// an order rejected for lack of a connection still carries what was asked for.
			Error = string.Empty;
			sMO.RequestDateTime = DateTime.Now;
			sMO.RequestSide = Request.Side;
			sMO.RequestQuantity = Request.Quantity;
			sMO.RequestPrice = Request.LimitPrice;
			sMO.RequestTrigger = Request.StopPrice;
			// The sender field is read once into a local so the null check and the enqueue use the
			// same instance even if the field is changed concurrently.
			var clientSender = m_clientSender;
			if (clientSender == null)
			{
				Error = $"IBDataFeed: {OrderID} - not connected.";
				Logger.DFIB.Error(Error);
				sMO.RejectedReason = Error;
				sMO.Status = OrderStatus.NoExec;
				return false;
			}
			// Placement is only queued here, so a true result means the order was handed to the
			// sender, not that the broker accepted it.
			clientSender.EnqueuePlaceOrder(orderID, contract, order);
			FireOrderStatusNotification(this, sMO);

            // Start SmartMove possibly
            sMO.StartSmartMove();

            // Start brackets possibly
            sMO.StartBrackets();

			return true;
        }

        #region ModifyOrder

        public bool ModifyOrder(Guid PreviousOrderID, OrderRequest Request, out Guid OrderID, out string Error)
        {
            OrderID = Guid.Empty;
            if (ctlBookSettings.IsPaperTradingOnly(410, 400))
            {
                Error = "ERROR - DataFeed IB is not capable of editing / modifying / fixing orders. This must be done via TWS.";
                Logger.DFIB.Error(Error);
                return false;
            }

            return INT_EditOrder(PreviousOrderID, Request, out OrderID, out Error);
        }

        public Guid ModifyOrderAsync(Guid PreviousOrderID, OrderRequest Request, OnModifyOrderCompleteDelegate OnComplete)
        {
            ModifyOrderRunner runner = new ModifyOrderRunner
            {
                Feed = this,
                PreviousOrderID = PreviousOrderID,
                Request = Request,
                OnComplete = OnComplete,
                asyncID = Guid.NewGuid()
            };
            // The caller gets the async id immediately while RunModifyOrder runs on a pool thread;
            // the same id is stored on the runner so its completion can be matched to this call.
            Task.Run(new Action(runner.RunModifyOrder));
            return runner.asyncID;
        }

        #endregion

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void SetOrderPrice(OrderRequest Request, double Price, double OrderPrice, OrderType OrderType)
        {
            INT_SetOrderPrice(Request, Price, OrderPrice, OrderType);
        }

        public string GetOrderType(OrderRequest Request)
        {
            if (Request == null)
                return string.Empty;

            StringBuilder sb = new StringBuilder();
            sb.Append(Request.BrokerOrderType);

            // Without the bracket flag only the broker order type is returned.
            if (!SymbolSelectionPanel.ReadBracketFlag(Request, 483, 'ƈ'))
                return sb.ToString();

            // In FixedStep mode the distances are labelled as pips and formatted with the
            // currency's symbol, which stays empty if the currency id is unknown or maps to null.
            if (Request.Brackets.Mode == BracketMode.FixedStep)
            {
                string symbol = string.Empty;
                if (SymbolManagerConnector.Connection.currencies.TryGetValue(Request.SymbolSelection.CurrencyID, out SymbolManagerConnector.CurrencyDescription currency) && currency != null)
                    symbol = currency.Symbol;

                sb.Append(" / SL pip: ").Append(ResourceBatch.FormatCurrency(Request.Brackets.StopLoss, symbol, 267, 361));
                sb.Append(" / TP pip: ").Append(ResourceBatch.FormatCurrency(Request.Brackets.TakeProfit, symbol, 509, 415));
            }
            else
            {
                // Other modes print the raw values with two decimals under the invariant culture,
                // so a stop loss of 1.5 reads 1.50 with a dot on any machine.
                sb.Append(" / SL: ").Append(Request.Brackets.StopLoss.ToString("F2", CultureInfo.InvariantCulture));
                sb.Append(" / TP: ").Append(Request.Brackets.TakeProfit.ToString("F2", CultureInfo.InvariantCulture));
            }

            return sb.ToString();
        }

        public string GetOrderType(Guid OrderID)
        {
            if (!(RealMarketOrder.GetByID(OrderID) is SingleRealMarketOrder single))
                return string.Empty;
            return single.Request != null ? GetOrderType(single.Request) : string.Empty;
        }

        #endregion


        #region CancelOrder

        public bool CancelOrder(Guid OrderID, out string Error)
        {
			Logger.DFIB.Debug($"IBDataFeed.CancelOrder - OrderID: {OrderID}");

            Error = string.Empty;
			if (ctlBookSettings.IsPaperTradingOnly(545, 555))
            {
                Error = "IBDataFeed.CancelOrder: trading is currently disabled.";
                Logger.DFIB.Error(Error);
				return false;
            }

            if (!(RealMarketOrder.GetByID(OrderID) is SingleRealMarketOrder single))
            {
				Error = $"IBDataFeed.CancelOrder: ordergather find error - {OrderID}";
				Logger.DFIB.Debug("CancelOrder failed: " + Error);
                return false;
			}

			Logger.DFIB.Debug("IBDataFeed.CancelOrder - " + (single as RealMarketOrder)?.ToString());

			// A repeated cancel for an order already in PendingCancel is refused rather than
			// queued twice.
			if (SymbolSelectionFile.IsOrderPending<RealMarketOrder>(single, 351, 287) && single.Status == OrderStatus.PendingCancel)
            {
				Error = "IBDataFeed.CancelOrder: cancel already requested.";
				Logger.DFIB.Debug("CancelOrder failed: " + Error);
				return false;
            }

			// Bracket orders that were not sent yet are cancelled locally
			if (Properties.Resources.GetBracketOrderType<RealMarketOrder>(single, 523, 'ɛ') != BracketOrderType.None
				&& (single.Status == OrderStatus.New || single.Status == OrderStatus.Waiting))
            {
				Logger.DFIB.Debug($"IBDataFeed.CancelOrder - cancel bracket order locally: {single.ID}");
				single.Status = OrderStatus.Cancelled;
				FireOrderStatusNotification(this, single);
				RealMarketOrder.Notifications.TryRemove(single.ID, out RealMarketOrder removedOrder);
				return true;
            }

			// An order without a positive numeric broker id cannot be cancelled at the broker, so
			// it is marked NoExec with the reason and listeners are notified.
			if (!int.TryParse(single.OrderID, out int systemId) || systemId <= 0)
            {
				Error = "IBDataFeed.CancelOrder: single no systemid";
				Logger.DFIB.DebugFormat("IBDataFeed.CancelOrder - {0}", Error);
				single.RejectedReason = Error;
				single.Status = OrderStatus.NoExec;
				FireOrderStatusNotification(this, single);
				return false;
			}

			Logger.DFIB.DebugFormat("IBDataFeed.CancelOrder - send CANCEL ORDER {0}", systemId);
			// Setting PendingCancel before queueing lets a repeated call hit the already-requested
			// check above; the stored request is then dropped from m_orderRequests by its numeric
			// id.
			single.Status = OrderStatus.PendingCancel;
			m_clientSender?.EnqueueCancelOrder(systemId);
			m_orderRequests.TryRemove(systemId, out OrderRequest removedRequest);

			if (single.Childs != null)
            {
				// Children are iterated over a copy so the loop is not disturbed if cancelling
				// changes the Childs list; each child's error is discarded and does not affect the
				// parent's true result.
				foreach (RealMarketOrder child in new List<RealMarketOrder>(single.Childs))
					CancelOrder(child.ID, out string childError);
            }

            return true;
		}

		#endregion // CancelOrder
	}
}
