using System;
using System.Collections.Generic;
using System.Windows.Forms;
using calneVo;
using renlaVel;
using zalneBex;
using beeUI;
using SingleAssetResources = DataFeed.Resources.ChartSources.SingleAsset;

namespace DataFeed.ChartSources
{
	/// <summary>
	/// The class is used for the chart for single asset.
	/// </summary>
	public partial class SingleAsset : IChartSource
	{
		#region Public Methods
		/// <summary>
		/// Create new combo order. 
		/// </summary>
		/// <param name="quantity">
		/// Quantity of future sell or buy order.
		/// </param>
		/// <param name="stopLimitPrice">
		/// The limit price or NaN for MARKET order
		/// </param>
		/// <param name="smartMove">
		/// Parameters of smart move.
		/// </param>
		/// <returns>
		/// Return created order or null if failed.
		/// </returns>
		public override ComboRealMarketOrder CreateNewComboOrder(double quantity, double stopLimitPrice = double.NaN, OrderSmartMove smartMove = null)
		{
			try
			{
				// A quantity of zero, or one too small to tell from zero, never yields an order;
				// its sign alone decides buy or sell below.
				if (Math.Abs(quantity) < double.Epsilon)
				{
					return null;
				}

				object symbol = GetSymbolSelection();
				if (symbol == null)
				{
					return null;
				}

				object dataFeed = AvailableDataFeeds.GetBySymbolSelection((SymbolSelection)symbol);
				if (!(dataFeed is IDataFeed))
				{
					return null;
				}

				OrderRequest order = null;
				double lastPrice = 0;
				object tick = TickCache.GetCurrentSnapshot(symbol as SymbolSelection);

				if (tick is Tick)
				{
					lastPrice = ((Tick)tick).TryGetLast();
					// When there is no last trade the price falls back to the bid/ask average, so
					// stop-versus-limit is still decided against a market price.
					if (lastPrice == ((Tick)tick).NA)
					{
						lastPrice = ((Tick)tick).TryGetBidAskAverage();
					}
				}

				// NaN or infinity means no price was given, so the default market order is built
				// instead of a priced one.
				if (double.IsNaN(stopLimitPrice) || double.IsInfinity(stopLimitPrice))
				{
					order = ((dataFeed)as IDataFeed).GetDefaultMarketOrder((SymbolSelection)symbol, quantity);
				}
				else
				{
					OrderType orderType = OrderType.LIMIT;
					// A buy priced above the last price or a sell priced below it can only fill
					// once the market moves through that price, so it becomes a STOP; every other
					// priced order stays LIMIT. With last 100, a buy at 105 is STOP and a buy at
					// 95 is LIMIT. When no tick was available lastPrice stays 0, so any positive
					// buy price becomes STOP.
					if (quantity > 0 && stopLimitPrice > lastPrice)
					{
						orderType = OrderType.STOP;
					}
					else
					{
						if (quantity < 0 && stopLimitPrice < lastPrice)
						{
							orderType = OrderType.STOP;
						}
					}

					order = ((dataFeed)as IDataFeed).GetDefaultOrder((SymbolSelection)symbol, quantity, stopLimitPrice, lastPrice, orderType);
				}

				if (order == null)
				{
					return null;
				}

				// An order without smart move parameters gets an explicitly disabled one rather
				// than none; a supplied one is copied so later changes by the caller do not reach
				// the order.
				if (smartMove == null)
				{
					order.SmartMove = new OrderSmartMove()
					{
						Enabled = false
					};
				}
				else
				{
					order.SmartMove = new OrderSmartMove(smartMove);
				}

				ComboRealMarketOrder comboOrder = new ComboRealMarketOrder(this)
				{
					RequestQuantity = quantity,
					RequestPrice = stopLimitPrice
				};

				// The leg is accepted only if AddLeg answers with the order's own ID; any other
				// answer means the combo was not built and null is returned.
				if (comboOrder.AddLeg(order) != order.ID)
				{
					return null;
				}

				return (object)comboOrder as ComboRealMarketOrder;
			}
			catch (Exception exc)
			{
				Logger.Main.Error(exc);
				return null;
			}
		}
/// <summary>
/// Cancel pending orders for this chart.
/// </summary>
/// <returns>Result of cancelling.</returns>
public override bool CancelPendingOrders()
{
	try
	{
		object symbol = GetSymbolSelection();

		if (symbol == null)
		{
			return false;
		}

		object pendingOrders = SingleRealMarketOrder.GetPendingOrdersForSymbol(symbol as SymbolSelection);

		if (!(pendingOrders is List<SingleRealMarketOrder>))
		{
			return false;
		}

		bool result = true;
		var errorMessages = new List<string>();
		foreach (var pendingOrder in pendingOrders as List<SingleRealMarketOrder>)
		{
			if (pendingOrder is SingleRealMarketOrder)
			{
				object dataFeed = AvailableDataFeeds.GetBySymbolSelection(pendingOrder.Symbol);

				// A missing data feed for one order marks the whole result as failed but does not
				// stop the loop; the remaining orders are still cancelled.
				if (dataFeed == null)
				{
					string noFeedMessage = SingleAssetResources.GetStrikeText();
					errorMessages.Add(noFeedMessage);
					Logger.Main.ErrorFormat("{0}", noFeedMessage);
					result = false;
					continue;
				}

				string message;
				if (!(dataFeed as IDataFeed).CancelOrder(pendingOrder.ID, out message))
				{
					// An empty server message is replaced by a generic text so every failure has a
					// readable line.
					message = string.IsNullOrEmpty(message) ? SingleAssetResources.GetDatafeedMultipleText() : message;
					errorMessages.Add(message);
					Logger.Main.ErrorFormat("{0}", message);
					result = false;
				}
			}
		}

		if (!result)
		{
			// A failure without any collected text still gets one generic message, so the error
			// dialog is never shown empty.
			while (errorMessages.Count < 1)
			{
				errorMessages.Add(SingleAssetResources.GetDatafeedMultipleText());
			}
			beeDialogs.ShowTaskError(SingleAssetResources.GetCaptionText(), string.Join(Environment.NewLine, errorMessages), true);
		}

		return result;
	}
	catch (Exception exc)
	{
		Logger.Main.Error(exc);
		return false;
	}
}

/// <summary>
/// Cancel the order by the ID. If the server refuses, the user may drop the order from the chart.
/// </summary>
/// <param name="id">ID of the order.</param>
/// <param name="removeOrderFromChart">Set when the order should be removed from the chart.</param>
/// <returns>Result of cancelling.</returns>
public override bool CancelOrder(Guid id, out bool removeOrderFromChart)
{
	removeOrderFromChart = false;
	try
	{
		object order = RealMarketOrder.GetByID(id) as SingleRealMarketOrder;

		if (order == null)
		{
			return false;
		}

		if ((order as SingleRealMarketOrder).Symbol == null)
		{
			return false;
		}

		// An order that is no longer pending needs no cancel and counts as success.
		if (!((SingleRealMarketOrder)order).IsPending)
		{
			return true;
		}

		object dataFeed = AvailableDataFeeds.GetBySymbolSelection(((SingleRealMarketOrder)order).Symbol);

		if (dataFeed == null)
		{
			return false;
		}

		string errorMessage;
		if (((IDataFeed)dataFeed).CancelOrder(id, out errorMessage))
		{
			return true;
		}

		object instrument = BuildChartTitle();
		var message = string.Format(SingleAssetResources.GetChartDataItemText(), errorMessage, instrument);
		// Only a dialog answer of 100 lets the user drop the order the server refused to cancel;
		// any other answer leaves it untouched.
		if (FrmConfirmCancelOrders.ShowConfirmTaskDialog(SingleAssetResources.GetCaptionText(), message,
			new string[] { SingleAssetResources.GetSingleAssetChartText(), SingleAssetResources.GetSerializationText() },
			(IWin32Window)null, 0, 3, false, 5, 506, 485) != 100)
		{
			return false;
		}

		// The order is marked not executed with the server's reason and flagged for removal from
		// the chart, yet the call still returns false because the server cancel itself failed.
		removeOrderFromChart = true;
		((SingleRealMarketOrder)order).Status = OrderStatus.NoExec;
		(order as SingleRealMarketOrder).RejectedReason = errorMessage;
		return false;
	}
	catch (Exception exc)
	{
		Logger.Main.Error(exc);
		return false;
	}
}

/// <summary>
/// Handle the change of symbol of orders and positions of this chart.
/// </summary>
/// <param name="ordersSymbol">
/// New orders symbol.
/// </param>
/// <returns>
/// Return true if successfully.
/// </returns>
public override bool ChangeOrdersSymbol(SymbolSelection ordersSymbol)
{
	try
	{
		object dataFeed = null;
		object currentSymbol = GetSymbolSelection();

		// Handlers are taken off the old feed before the symbol changes; otherwise events of the
		// previous instrument would keep reaching this chart.
		if (currentSymbol as SymbolSelection != null)
		{
			dataFeed = AvailableDataFeeds.GetBySymbolSelection(currentSymbol as SymbolSelection);
			if (dataFeed is IDataFeed)
			{
				(dataFeed as IDataFeed).OnUpdateMarketDepth -= new
					UpdateMarketDepthHandler(OnUpdateMarketDepthHandler);

				(dataFeed as IDataFeed).OnOrderStatusNotification -= new
					OrderStatusNotificationHandler(HandleOrderStatus);

				(dataFeed as IDataFeed).OnPortfolioChanged -= new
					PortfolioChangedDelegate(UpdatePortfolio);
			}
		}

		// The new symbol must be set before the lookup, since GetSymbolSelection reads it. If no
		// symbol or feed results, false is returned and this chart stays unsubscribed from every
		// feed.
		Symbols = ordersSymbol;
		currentSymbol = GetSymbolSelection();

		if (currentSymbol == null)
		{
			return false;
		}

		dataFeed = AvailableDataFeeds.GetBySymbolSelection(currentSymbol as SymbolSelection);

		if (dataFeed == null)
		{
			return false;
		}

		(dataFeed as IDataFeed).OnUpdateMarketDepth += new
			UpdateMarketDepthHandler(OnUpdateMarketDepthHandler);

		(dataFeed as IDataFeed).OnOrderStatusNotification += new
			OrderStatusNotificationHandler(HandleOrderStatus);

		(dataFeed as IDataFeed).OnPortfolioChanged += new
			PortfolioChangedDelegate(UpdatePortfolio);

		return true;
	}
	catch (Exception exc)
	{
		Logger.Main.Error(exc);
		return false;
	}
}

/// <summary>
/// Get information about open position for this chart.
/// </summary>
/// <returns>Return an instance of OpenPosition or null if not exists.</returns>
public override OpenPosition GetOpenPosition()
{
	try
	{
		object symbol = GetSymbolSelection();

		if (symbol == null)
		{
			return null;
		}

		object dataFeed = AvailableDataFeeds.GetBySymbolSelection(symbol as SymbolSelection);

		if (!(dataFeed is IDataFeed))
		{
			return null;
		}

		object position = (dataFeed as IDataFeed).GetOpenPositionBySymbol((SymbolSelection)symbol);

		if (!(position is OpenPosition))
		{
			return null;
		}

		(position as OpenPosition).AveragePrice = (position as OpenPosition).GetRealAveragePrice((SymbolSelection)symbol);
		return position as OpenPosition;
	}
	catch (Exception exc)
	{
		Logger.Main.Error(exc);
		return null;
	}
}

/// <summary>
/// Get pendings quantity of future orders for the chart.
/// </summary>
/// <returns>Return pendigs quentity.</returns>
public override double GetPendingQuantity()
{
	try
	{
		object symbol = GetSymbolSelection();

		if (symbol == null)
		{
			// With no symbol the pending quantity is reported as zero rather than as a failure.
			return 0;
		}

		return DataManager.GetPendingQty(symbol as SymbolSelection);
	}
	catch (Exception exc)
	{
		Logger.Main.Error(exc);
		return 0;
	}
}

/// <summary>
/// Get pending orders for this chart.
/// </summary>
/// <returns>
/// Return a list of pending orders or null if failed.
/// </returns>
public override List<RealMarketOrder> GetPendingOrders()
{
	try
	{
		object symbol = GetSymbolSelection();

		if (symbol as SymbolSelection == null)
		{
			return null;
		}

		// A symbol without pending orders gives an empty list; null is kept for a missing symbol
		// or an exception.
		object result = new List<RealMarketOrder>();

		object pendingOrders = SingleRealMarketOrder.GetPendingOrdersForSymbol((SymbolSelection)symbol);

		if (pendingOrders as List<SingleRealMarketOrder> == null)
		{
			return result as List<RealMarketOrder>;
		}

		(result as List<RealMarketOrder>).AddRange(pendingOrders as List<SingleRealMarketOrder>);

		return result as List<RealMarketOrder>;
	}
	catch (Exception exc)
	{
		Logger.Main.Error(exc);
		return null;
	}
}

/// <summary>
/// Show market order dialog for this chart.
/// </summary>
/// <param name="orderSide">Side of the order.</param>
/// <param name="parentControl">Parent control of the dialog.</param>
/// <param name="location">Location of the dialog.</param>
/// <param name="OnOrderCreated">Callback action.</param>
public override void ShowMarketOrderDialog(Side orderSide, Control parentControl,
												System.Drawing.Point location, Action<RealMarketOrder> OnOrderCreated)
{
	AddMarketOrderControl(orderSide, parentControl, location, OnOrderCreated);
}

/// <summary>
/// Show stop (limit) order dialog for this chart.
/// </summary>
/// <param name="orderSide">Side of the order.</param>
/// <param name="price">Limit price of the order.</param>
/// <param name="withBrackets">Flag which show with creating brackets or not.</param>
/// <param name="lastPrice">Last price of the instrument.</param>
/// <param name="parentControl">Parent control of the dialog.</param>
/// <param name="location">Location of the dialog.</param>
/// <param name="OnOrderCreated">Callback action.</param>
public override void ShowStopLimitOrderDialog(Side orderSide, double price,
											bool withBrackets, double lastPrice, Control parentControl,
										System.Drawing.Point location, Action<RealMarketOrder> OnOrderCreated)
{
	CreateOrderParametersControl(orderSide, price, withBrackets, lastPrice,
										parentControl, location, OnOrderCreated);
}
		#endregion
	}
}
