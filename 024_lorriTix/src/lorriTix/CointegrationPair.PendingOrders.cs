/*
 * Places the stored orders of cointegration pairs as market orders, and sizes a pair's two legs
 * from a capital amount. RefreshPendingOrders places nothing when any keyed symbol already has
 * pending orders. Otherwise it goes order by order: it records the current bar index, places the
 * order, hooks the order's status event and records it in the monitor's active calculations under
 * the market order ID. ComputeLegSizes splits capital evenly between the legs in whole contracts.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using App.Charting;
using zalneBex;
using DataFeed;

namespace lorriTix
{
	public partial class CointegrationPair
	{
		/// <summary>
		/// The dictionary is only read through the ref parameter and is never replaced.
		/// </summary>
		private static void RefreshPendingOrders(ref ConcurrentDictionary<SymbolSelection, List<Cointegration.PairOrder>> ordersBySymbol)
		{
			ConcurrentDictionary<SymbolSelection, List<Cointegration.PairOrder>> concurrentDictionary = ordersBySymbol;

			if (concurrentDictionary == null)
			{
				return;
			}
			if (concurrentDictionary.Count <= 0)
			{
				return;
			}
			// A single keyed symbol with pending orders in DataManager ends the whole refresh, so
			// orders are placed only when no key has any pending.
			foreach (KeyValuePair<SymbolSelection, List<Cointegration.PairOrder>> item2 in ordersBySymbol)
			{
				if (item2.Key == null)
				{
					continue;
				}
				if ((DataManager.GetPendingOrders(item2.Key)?.Count ?? 0) <= 0)
				{
					continue;
				}
				return;
			}
			foreach (KeyValuePair<SymbolSelection, List<Cointegration.PairOrder>> item3 in ordersBySymbol)
			{
				if (item3.Key == null)
				{
					continue;
				}
				if (item3.Value == null)
				{
					continue;
				}
				foreach (Cointegration.PairOrder order in item3.Value)
				{
					ActionHolder holder = new ActionHolder();
					holder.Symbol = order;
					// Each order has its own try, so a failure is logged and the loop goes on to
					// the next order.
					try
					{
						if (holder.Symbol == null)
						{
							continue;
						}
						// Accomplished is 038's Filled: an order Submit has already filled is not placed again.
						if (holder.Symbol.Status == OrderStatus.Filled)
						{
							continue;
						}
						ActionContext context = new ActionContext();
						context.PairAdder = holder;
						CointegrationPair cointegrationPair = context.PairAdder.Symbol.Pair;
						ChartFeedSubscriber subscriber;
						// An order matching AssetAOrdersSymbol takes its bar count from AssetA.
						// Any other order, or a null pair, uses Actions, which leaves the
						// subscriber null when the pair is null.
						if (cointegrationPair?.AssetAOrdersSymbol == context.PairAdder.Symbol.Symbol)
						{
							subscriber = cointegrationPair?.AssetA;
						}
						else
						{
							subscriber = cointegrationPair?.Actions;
						}
						if (subscriber != null)
						{
							// Attempts is set to the index of the last bar, for example 250 bars
							// give 249. Guess: Attempts is PairOrder.Sequence (the int saved with the order, -1 until set).
							context.PairAdder.Symbol.Sequence = subscriber.barSeries.Count - 1;
						}
						context.DataFeed = context.PairAdder.Symbol.Symbol.DataFeed;
						if (context.DataFeed == null)
						{
							continue;
						}
						// Guess: TryCreateOrder is PairOrder.PlaceOrder2 (it creates the order and says whether it did).
						if (!context.PairAdder.Symbol.PlaceOrder2())
						{
							continue;
						}
						object marketOrder = RealMarketOrder.GetByID(context.PairAdder.Symbol.OrderId);
						context.MarketOrder = marketOrder as SingleRealMarketOrder;
						if (context.MarketOrder == null)
						{
							continue;
						}
						// The status handler is attached before the order is tracked. AddTo is
						// applied instead of the new list when the market order ID is already in
						// ActiveCalculations.
						context.MarketOrder.Events.OnOrderStatusChanged += context.OnOrderStatus;
						ctlCointegrationMonitor.ActiveCalculations.AddOrUpdate(context.MarketOrder.ID, new List<Cointegration.PairOrder> { context.PairAdder.Symbol }, context.PairAdder.AddTo);
					}
					catch (Exception ex2)
					{
						Exception exception = ex2;
						Logger.Overspread.Error(exception);
					}
				}
			}
		}

		internal void ComputeLegSizes(double capital, out double sizeA, out double sizeB)
		{
			double zero;
			sizeB = (zero = 0.0);
			sizeA = zero;
			if (AssetsActions == null)
			{
				return;
			}
			if (Results == null)
			{
				return;
			}
			double priceA = AssetALastPrice;
			double priceB = AssetBLastPrice;
			// A contract's value per price point is PointValue times LotSize, or 1 when the symbol
			// is null.
			double num3 = ((AssetASymbol != null) ? (AssetASymbol.PointValue * AssetASymbol.LotSize) : 1.0);
			double num4 = ((AssetBSymbol != null) ? (AssetBSymbol.PointValue * AssetBSymbol.LotSize) : 1.0);
			double num5 = priceA * num3;
			double num6 = priceB * num4;
			// Each leg gets half the capital in whole contracts, then notional: capital 10000 and
			// contract value 30 give floor(5000/30) = 166 contracts, so the size is 4980. A zero
			// contract value gives 0.
			double num7 = (num5 != 0.0) ? Math.Floor(capital * 0.5 / num5) : 0.0;
			double num8 = (num6 != 0.0) ? Math.Floor(capital * 0.5 / num6) : 0.0;
			sizeA = num7 * num5;
			sizeB = num8 * num6;
		}
	}
}
