/*
 * Implements the order part of the data-feed interface: it builds display labels for order
 * requests, places single orders, modifies orders and places linked take-profit and stop-loss
 * pairs. Placement always prepares an order first and then sends it by its ID, and the same
 * permission check guards every path that sends anything. A take-profit and stop-loss pair is
 * prepared in full before either half is sent, and if sending fails part-way, what was already
 * placed is cancelled.
 */
using SaxoBank.Resources.Forms;
using System;
using System.Globalization;
using System.Text;
using System.Threading.Tasks;
using App.Streaming;
using calneVo;
using zalneBex;
using DataFeed;
using SaxoBank.Resources;


namespace SaxoBank
{
	public partial class SaxoBank : IDataFeed
	{
		#region IDataFeed implementation

		/// <summary>
		/// Returns null, so no custom order-manager control is supplied.
		/// </summary>
		public ctlBaseOrderManager GetOrderManagerControl()
		{
			return null;
		}

		/// <summary>
		/// Builds a label from the broker order type, plus stop-loss and take-profit values when
		/// the request has brackets; a null request gives an empty string.
		/// </summary>
		public string GetOrderType(OrderRequest Request)
		{
			if (Request == null)
			{
				return string.Empty;
			}

			StringBuilder sb = new StringBuilder();
			// Any broker type not matched below keeps the IFD label, and only the buy constants
			// are compared.
			string orderType = StringsResEN.IfdOrderType;

			string s = Request.BrokerOrderType;

			if (s == SaxoBank.LmtBuy)
			{
				orderType = StringsResEN.LimitOrderType;
			}
			else if (s == SaxoBank.StpBuy)
			{
				orderType = StringsResEN.StopOrderType;
			}
			else if (s == SaxoBank.OcoBuy)
			{
				orderType = StringsResEN.OcoOrderType;
			}
			else if (s == SaxoBank.SniBuy)
			{
				orderType = StringsResEN.SniOrderType;
			}

			sb.Append(orderType);

			if (!ClientDetailsPanel.GetHasBrackets(Request))
			{
				return sb.ToString();
			}

			// Amount brackets are shown as currency, using the symbol's currency sign only when
			// one is found; otherwise the currency string is empty.
			if (Request.Brackets.Mode == BracketMode.Amount)
			{
				string currency = string.Empty;
				SymbolSelection symbol = FrmSymbolSelection.GetSymbolSelection(Request);

				if (symbol != null && !string.IsNullOrEmpty(AccountSelector.GetCurrencySymbol(symbol)))
					currency = AccountSelector.GetCurrencySymbol(symbol);

				sb.Append(StringsResEN.StopLoss).Append(Request.Brackets.StopLoss.ToCurrencyString(currency));
				sb.Append(StringsResEN.TakeProfit).Append(Request.Brackets.TakeProfit.ToCurrencyString(currency));
			}
			else
			{
				// Non-amount brackets use invariant culture so the separators do not depend on the
				// machine locale; a stop loss of 1.5 gives "1.5000", while the take profit shows
				// eight decimals.
				sb.Append(StringsResEN.StopLoss).Append(Request.Brackets.StopLoss.ToString("N4", CultureInfo.InvariantCulture));
				sb.Append(StringsResEN.TakeProfit).Append(Request.Brackets.TakeProfit.ToString("N8", CultureInfo.InvariantCulture));
			}

			return sb.ToString();
		}

		public string GetOrderType(Guid OrderID)
		{
			// Orders that are not single orders, or that have no request, give an empty label.
			RealMarketOrder order = RealMarketOrder.GetByID(OrderID) as SingleRealMarketOrder;

			if (order is SingleRealMarketOrder && (order as SingleRealMarketOrder).Request != null)
				return GetOrderType((order as SingleRealMarketOrder).Request);
			return string.Empty;
		}

		public SingleRealMarketOrder GetSingleRealMarketOrderFromID(Guid OrderID)
		{
			return (RealMarketOrder.GetByID(OrderID) as SingleRealMarketOrder);
		}

		public StrategyOrderParameters GetStrategyOrderParametersControl()
		{
			return new global::App.SymbolSelection.AccountSelector(this);
		}

		public bool ModifyOrder(Guid PreviousOrderID, OrderRequest Request, out Guid OrderID, out string Error)
		{
			OrderID = Guid.Empty;

			// When the check returns true, the call is refused with the paper-trading message and
			// no order is processed.
			if (AuthFlow.CheckPermission())
			{
				Error = Resources.SaxoBank.GetPaperTradingMessage();
				Logger.DFSaxo.Error(Error);
				return false;
			}

			return ProcessOrderRequest(PreviousOrderID, Request, out OrderID, out Error);
		}

		public Guid ModifyOrderAsync(Guid PreviousOrderID, OrderRequest Request, OnModifyOrderCompleteDelegate OnComplete)
		{
			Guid g = Guid.NewGuid();

			// Runs the modification on a background task and reports the result, new ID and error
			// through the callback.
			Task.Factory.StartNew(() =>
			{
				OnComplete(PreviousOrderID, ModifyOrder(PreviousOrderID, Request, out g, out var Error), g, Error);
			});

			return g; 
		}

		public bool PlaceOrder(OrderRequest Request, out Guid OrderID, out string Error)
		{
			OrderID = Guid.Empty;

			if (AuthFlow.CheckPermission())
			{
				Error = Resources.SaxoBank.GetPaperTradingMessage();
				Logger.DFSaxo.Error(Error);
				return false;
			}

			// The returned ID is set only after both preparation and sending succeed; otherwise it
			// stays empty.
			if (PrepareOrder(Request, out var rMarketOrder, out Error))
			{
				if (SendPreparedOrder(Request, rMarketOrder.ID, out Error))
				{
					OrderID = rMarketOrder.ID;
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

		public bool PlaceTakeProfitStopLoss(OrderRequest tpRequest, OrderRequest slRequest,
			out Guid tpOrderID, out Guid slOrderID, out string Error)
		{
			Error = string.Empty;
			slOrderID = tpOrderID = Guid.Empty;

			if (AuthFlow.CheckPermission())
			{
				Error = Resources.SaxoBank.GetPaperTradingMessage();
				Logger.DFSaxo.Error(Error);
				return false;
			}

			if (tpRequest == null || slRequest == null)
			{
				Error = Resources.SaxoBank.LocalizedText35();
				return false;
			}

			// Both requests are prepared before either is sent, so a preparation failure sends
			// nothing.
			if (!PrepareOrder(slRequest, out var slOrderR, out Error))
			{
				return false;
			}
			if (!PrepareOrder(tpRequest, out var tpOrderR, out Error))
			{
				return false;
			}

			slOrderR.BracketOrderType = BracketOrderType.StopLoss;
			tpOrderR.BracketOrderType = BracketOrderType.TakeProfit;
			
			// Each order records the other as its one-cancels-other partner, each with a different
			// lookup-slot handler.
			slOrderR.OcoIDs.AddOrUpdate(tpOrderR.ID, this, OffsetLookupSlot);
			tpOrderR.OcoIDs.AddOrUpdate(slOrderR.ID, this, ClearLookupSlot);


			// The stop loss goes first; if it fails, both prepared orders are marked cancelled
			// locally.
			if (!SendPreparedOrder(slRequest, slOrderR.ID, out Error))
			{
				slOrderR.Status = DataFeed.OrderStatus.Cancelled;
				tpOrderR.Status = DataFeed.OrderStatus.Cancelled;
				return false;
			}

			if (!SendPreparedOrder(tpRequest, tpOrderR.ID, out Error))
			{
				string cancelError = string.Empty;
				// If the take profit fails, the stop loss already sent is cancelled through the
				// normal cancel path.
				CancelOrder(slOrderR.ID, out cancelError);
				tpOrderR.Status = DataFeed.OrderStatus.Cancelled;
				return false;
			}

			Logger.DFSaxo.DebugFormat(
				StringsResEN.InfoMessage,
				tpOrderR.ID.ToString(),
				slOrderR.ID.ToString());

			slOrderID = slOrderR.ID;
			tpOrderID = tpOrderR.ID;

			return true;
		}
		#endregion
	}
}
