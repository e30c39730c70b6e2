/*
 * Sends a multi-leg market, limit or stop order to the broker's REST trade endpoint and records
 * the outcome on the matching local order. SendPreparedOrder validates the request and builds one
 * leg per symbol ratio. Each leg's buy/sell side comes from the signs of the ratio and the
 * quantity, and its open/close flag from any current position in that symbol. It posts the legs
 * and parses the success or error JSON. On success the parent order, and each child order matched
 * to a leg, is stored in the shared orders map under its broker ID, set InBook and reported
 * through orderStatusHandler. isInitialized is held false for the duration of the request and
 * restored afterwards, followed by a drain of the connection's activity orders.
 */
using System;
using System.Collections.Generic;
using System.Net;
using App.Streaming;
using zalneBex;
using DataFeed;
using Newtonsoft.Json;
using RestSharp;

namespace SaxoBank
{
    public partial class SaxoBank : IDataFeed
    {
        /// <summary>
        /// Returns true only after the broker accepts the order and returns a multi-leg order ID.
        /// Error carries the reason for false, except when the outer catch handles an exception.
        /// Only failures after the HTTP call mark the order and its children NoExec through
        /// RejectOrder.
        /// </summary>
        public bool SendPreparedOrder(MultiLegOrderRequest Request, Guid OrderID, out string Error)
        {
			Error = string.Empty;
			if (restClient == null)
			{
				Error = Resources.SaxoBank.LocalizedText19();
				Logger.DFSaxo.ErrorFormat("{0}", Error);
				return false;
			}
			if (Request == null)
			{
				Error = Resources.SaxoBank.LocalizedText35();
				Logger.DFSaxo.ErrorFormat("{0}", Error);
				return false;
			}
			// A lookup result that is not a SingleRealMarketOrder counts as not found.
			SingleRealMarketOrder order = RealMarketOrder.GetByID(OrderID) as SingleRealMarketOrder;
			if (order == null)
			{
				Error = "Order not found.";
				Logger.DFSaxo.ErrorFormat("{0}", Error);
				return false;
			}
			// When this check returns true, the order is marked NoExec with the
			// GetPaperTradingMessage text and is never sent. Unlike RejectOrder, no status event
			// is raised here.
			if (AuthFlow.CheckPermission(324, 350))
			{
				Error = Resources.SaxoBank.GetPaperTradingMessage(241, 242);
				Logger.DFSaxo.Warn(Error);
				order.RejectedReason = Error;
				order.Status = DataFeed.OrderStatus.NoExec;
				return false;
			}
			if (Request.MultiLeg == null)
			{
				Error = Resources.SaxoBank.LocalizedText30();
				Logger.DFSaxo.ErrorFormat("{0}", Error);
				return false;
			}
			// A null or empty account key from GetDistinctBrokerParameter stops the order before
			// any leg is built.
			string accountKey = GetDistinctBrokerParameter(Request);
			if (string.IsNullOrEmpty(accountKey))
			{
				Error = Resources.SaxoBank.LocalizedText23();
				Logger.DFSaxo.ErrorFormat("{0} ({1})", Error, OrderID.ToString());
				return false;
			}
			// The quantity is signed by side: buy sides are positive and all other sides negative,
			// so a Sell of 3 gives -3 whatever sign Request.Quantity had.
			decimal quantity;
			if (Request.Side == Side.Buy || Request.Side == Side.BuyToOpen || Request.Side == Side.BuyToClose)
			{
				quantity = Convert.ToDecimal(Math.Abs(Request.Quantity));
			}
			else
			{
				quantity = Convert.ToDecimal(-Math.Abs(Request.Quantity));
			}
			List<OrderLeg> legs = new List<OrderLeg>();
			foreach (KeyValuePair<SymbolSelection, double> leg in Request.MultiLeg)
			{
				// Any invalid leg aborts the whole order, so no partial leg list is ever sent.
				if (leg.Key == null || !AccountDetailsPanel.IsValidPrice(leg.Value, 627, 588) || string.IsNullOrEmpty(leg.Key.SecurityType) || string.IsNullOrEmpty(leg.Key.LocalSymbol))
				{
					Error = Resources.SaxoBank.LocalizedText26();
					Logger.DFSaxo.ErrorFormat("{0} ({1})", Error, OrderID.ToString());
					return false;
				}
				// LocalSymbol must parse as a positive UIC. Non-numeric text maps to -1, so it
				// fails the same check as zero or negative values.
				AssetType? assetType = ComboBoxHelper.ConvertSecurityTypeToAssetType(leg.Key.SecurityType);
				long uic;
				if (!long.TryParse(leg.Key.LocalSymbol, out uic))
				{
					uic = -1L;
				}
				if (!assetType.HasValue || uic < 1L)
				{
					Error = Resources.SaxoBank.LocalizedText26();
					Logger.DFSaxo.ErrorFormat("{0} ({1})", Error, OrderID.ToString());
					return false;
				}
				// The leg ratio's magnitude scales the quantity's magnitude, while the signs of the
				// ratio and the quantity together pick buy or sell. For example, ratio -2 on a sell
				// of 3 gives Amount 6 and BuySell Buy.
				OrderLeg orderLeg = new OrderLeg
				{
					Amount = Convert.ToDecimal(Math.Abs(leg.Value)) * Math.Abs(quantity),
					BuySell = ((Math.Sign(leg.Value) * Math.Sign(quantity) > 0) ? BuySell.Buy : BuySell.Sell),
					AssetType = assetType,
					UIC = uic,
					ToOpenClose = ToOpenClose.ToOpen
				};
				// With a nonzero existing position, a leg that reduces the position is sent
				// ToClose and one that adds to it stays ToOpen. For example, long 5 with a Sell
				// leg gives ToClose, short -5 with a Buy leg gives ToClose, and short with a Sell
				// leg stays ToOpen.
				OpenPosition openPosition = GetOpenPositionBySymbol(leg.Key);
				if (openPosition != null && Math.Abs(openPosition.Quantity) > double.Epsilon && orderLeg.BuySell.HasValue)
				{
					if (openPosition.Quantity > 0.0)
					{
						orderLeg.ToOpenClose = ((orderLeg.BuySell.Value != BuySell.Buy) ? ToOpenClose.ToClose : ToOpenClose.ToOpen);
					}
					else
					{
						orderLeg.ToOpenClose = ((orderLeg.BuySell.Value == BuySell.Sell) ? ToOpenClose.ToOpen : ToOpenClose.ToClose);
					}
				}
				legs.Add(orderLeg);
			}

			// Marks the parent and every SingleRealMarketOrder child NoExec with the same reason
			// and raises a status event for each. It is called only for failures after the request
			// is built.
			void RejectOrder(string reason)
			{
				order.Status = DataFeed.OrderStatus.NoExec;
				order.RejectedReason = reason;
				orderStatusHandler?.Invoke(this, order);
				foreach (RealMarketOrder child in order.Childs)
				{
					SingleRealMarketOrder childOrder = child as SingleRealMarketOrder;
					if (childOrder == null)
					{
						continue;
					}
					childOrder.Status = DataFeed.OrderStatus.NoExec;
					childOrder.RejectedReason = reason;
					orderStatusHandler?.Invoke(this, childOrder);
				}
			}

			// Held false while the HTTP call and response handling run. The finally block restores
			// it and drains connection activity orders on every exit path, including exceptions.
			isInitialized.Value = false;
			try
			{
				PlaceMultiLegOrderRequestBody requestBody = new PlaceMultiLegOrderRequestBody
				{
					AccountKey = accountKey,
					Legs = legs.ToArray(),
					OrderType = PlaceableOrderType.Market
				};
				// Both MinValue and MaxValue mean no expiry and give a day order. Any other date
				// becomes good-till-date with its time part kept.
				if (Request.ExpirationDate != DateTime.MinValue && Request.ExpirationDate != DateTime.MaxValue)
				{
					requestBody.OrderDuration = new OrderDuration
					{
						DurationType = OrderDurationType.GoodTillDate,
						ExpirationDateContainsTime = true,
						ExpirationDateTime = Request.ExpirationDate
					};
				}
				else
				{
					requestBody.OrderDuration = new OrderDuration
					{
						DurationType = OrderDurationType.DayOrder
					};
				}
				// Limit and stop both write OrderPrice. With both set, the stop block runs last,
				// so the order goes out as Stop at the stop price.
				if (Request.LimitPrice.HasValue)
				{
					requestBody.OrderPrice = Convert.ToDecimal(Request.LimitPrice.Value);
					requestBody.OrderType = PlaceableOrderType.Limit;
				}
				if (Request.StopPrice.HasValue)
				{
					requestBody.OrderPrice = Convert.ToDecimal(Request.StopPrice.Value);
					requestBody.OrderType = PlaceableOrderType.Stop;
				}
				RestRequest restRequest = new RestRequest("/trade/v2/multilegorders", Method.POST);
				restRequest.RequestFormat = DataFormat.Json;
				restRequest.JsonSerializer = JsonRestSerializer.Create();
				restRequest.AddJsonBody(requestBody);
				// Execute is synchronous, so this method blocks until the response arrives or the
				// call fails.
				IRestResponse response = restClient.Execute(restRequest);
				if (response == null)
				{
					Error = Resources.SaxoBank.LocalizedText38();
					Logger.DFSaxo.ErrorFormat("{0} ({1})", Error, OrderID.ToString());
					RejectOrder(Error);
					return false;
				}
				// For a non-OK status the error body is parsed best-effort. A top-level ErrorInfo
				// is used first, then any per-order ErrorInfo overwrites it, so the last failing
				// order's message wins. If nothing yields a message, a generic text with the
				// status code is used.
				if (response.StatusCode != HttpStatusCode.OK)
				{
					PlaceMultiLegOrderResponse errorResponse = null;
					try
					{
						errorResponse = JsonConvert.DeserializeObject<PlaceMultiLegOrderResponse>(response.Content);
					}
					catch (Exception ex)
					{
						Logger.DFSaxo.Error(ex);
						errorResponse = null;
					}
					if (errorResponse != null)
					{
						if (errorResponse.ErrorInfo != null)
						{
							Error = string.Format("{0} - {1}: {2}", response.StatusCode.ToString(), errorResponse.ErrorInfo.ErrorCode, errorResponse.ErrorInfo.Message);
							Logger.DFSaxo.ErrorFormat("{0}", Error);
						}
						if (errorResponse.Orders != null && errorResponse.Orders.Length != 0)
						{
							foreach (Order orderResult in errorResponse.Orders)
							{
								if (orderResult != null && orderResult.ErrorInfo != null)
								{
									Error = string.Format("{0} - {1}: {2}", response.StatusCode.ToString(), orderResult.ErrorInfo.ErrorCode, orderResult.ErrorInfo.Message);
								}
							}
						}
					}
					if (string.IsNullOrEmpty(Error))
					{
						Error = string.Format(Resources.SaxoBank.LocalizedText22(), response.StatusCode.ToString());
					}
					Logger.DFSaxo.ErrorFormat("{0} ({1})", Error, response.StatusCode.ToString());
					RejectOrder(Error);
					return false;
				}
				// An OK status can still carry an ErrorInfo or lack a multi-leg order ID, and both
				// cases are treated as rejections.
				PlaceMultiLegOrderResponse placeResponse = null;
				try
				{
					placeResponse = JsonConvert.DeserializeObject<PlaceMultiLegOrderResponse>(response.Content);
				}
				catch (Exception ex)
				{
					Logger.DFSaxo.Error(ex);
					placeResponse = null;
				}
				if (placeResponse == null)
				{
					Error = string.Format(Resources.SaxoBank.LocalizedText20(), response.Content);
					Logger.DFSaxo.ErrorFormat("{0} ({1})", Error, response.StatusCode.ToString());
					RejectOrder(Error);
					return false;
				}
				if (placeResponse.ErrorInfo != null)
				{
					Error = string.Format("{0}: {1}", placeResponse.ErrorInfo.ErrorCode, placeResponse.ErrorInfo.Message);
					Logger.DFSaxo.ErrorFormat("{0} ({1})", Error, response.StatusCode.ToString());
					RejectOrder(Error);
					return false;
				}
				if (string.IsNullOrEmpty(placeResponse.MultiLegOrderID))
				{
					Error = Resources.SaxoBank.LocalizedText32();
					Logger.DFSaxo.ErrorFormat("{0} ({1})", Error, response.StatusCode.ToString());
					RejectOrder(Error);
					return false;
				}
				// The parent is keyed by the broker's multi-leg ID, replacing any entry already
				// stored under that key.
				orders.AddOrUpdate(placeResponse.MultiLegOrderID, order, (string key, RealMarketOrder existing) => order);
				order.OrderID = placeResponse.MultiLegOrderID;
				order.RequestDateTime = DateTime.Now;
				order.RequestSide = Request.Side;
				order.RequestQuantity = Request.Quantity;
				order.RequestPrice = Request.LimitPrice;
				order.RequestTrigger = Request.StopPrice;
				order.Status = DataFeed.OrderStatus.InBook;
				orderStatusHandler?.Invoke(this, order);
				// StartSmartMove and StartBrackets run only after the broker ID is set and the
				// status is InBook.
				order.StartSmartMove();
				order.StartBrackets();
				Logger.DFSaxo.DebugFormat("{0} {1}", order.ID.ToString(), order.OrderID);
				// Children are paired with response orders by index. A child takes
				// Orders[i].OrderID from the first leg i, within the first min(legs, response
				// orders) entries, whose asset type and UIC equal the child's. With 3 legs but 2
				// response orders, the third leg can never match.
				foreach (RealMarketOrder child in order.Childs)
				{
					SingleRealMarketOrder childOrder = child as SingleRealMarketOrder;
					if (childOrder == null || childOrder.Symbol == null)
					{
						continue;
					}
					AssetType? childAssetType = ComboBoxHelper.ConvertSecurityTypeToAssetType(childOrder.Symbol.SecurityType);
					long childUic;
					if (!long.TryParse(childOrder.Symbol.LocalSymbol, out childUic) || !childAssetType.HasValue)
					{
						continue;
					}
					// Children without a symbol, or whose symbol yields no asset type or numeric
					// UIC, are skipped and keep their previous state.
					int count = Math.Min(legs.Count, (placeResponse.Orders != null) ? placeResponse.Orders.Length : 0);
					for (int i = 0; i < count; i++)
					{
						OrderLeg orderLeg = legs[i];
						if (orderLeg == null || !orderLeg.AssetType.HasValue || !orderLeg.UIC.HasValue || orderLeg.AssetType.Value != childAssetType.Value || orderLeg.UIC.Value != childUic)
						{
							continue;
						}
						try
						{
							childOrder.OrderID = placeResponse.Orders[i].OrderID;
							orders.AddOrUpdate(childOrder.OrderID, childOrder, (string key, RealMarketOrder existing) => childOrder);
							childOrder.RequestDateTime = DateTime.Now;
							if (orderLeg.BuySell.HasValue)
							{
								childOrder.RequestSide = ((orderLeg.BuySell.Value == BuySell.Buy) ? Side.Buy : Side.Sell);
							}
							if (orderLeg.Amount.HasValue)
							{
								childOrder.RequestQuantity = (double)Math.Abs(orderLeg.Amount.Value);
							}
							childOrder.Status = DataFeed.OrderStatus.InBook;
							orderStatusHandler?.Invoke(this, childOrder);
							childOrder.StartSmartMove();
							childOrder.StartBrackets();
						}
						catch (Exception ex)
						{
							Logger.DFSaxo.Error(ex);
						}
						// Each child uses only its first matching leg, even if updating it threw.
						break;
					}
				}
				return true;
			}
			catch (Exception ex)
			{
				// An unexpected exception returns false without calling RejectOrder, leaving Error
				// as it was when the exception occurred.
				Logger.DFSaxo.Error(ex);
				return false;
			}
			finally
			{
				isInitialized.Value = true;
				connection?.DrainActivityOrders();
			}
		}
	}
}
