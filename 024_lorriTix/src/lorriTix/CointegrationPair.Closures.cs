// The two closure classes RefreshPendingOrders (CointegrationPair.PendingOrders.cs) names and no file holds, written from their uses there.
using System;
using System.Collections.Generic;
using DataFeed;

namespace lorriTix
{
	public partial class CointegrationPair
	{
		private sealed class ActionHolder
		{
			public Cointegration.PairOrder Symbol;

			internal List<Cointegration.PairOrder> AddTo(Guid key, List<Cointegration.PairOrder> list)
			{
				list.Add(Symbol);
				return list;
			}
		}

		private sealed class ActionContext
		{
			public ActionHolder PairAdder;
			public string DataFeed;
			public SingleRealMarketOrder MarketOrder;

			// Guess: the order update goes to the order with the feed the closure holds (PairOrder.Process matches its broker id).
			internal void OnOrderStatus(RealMarketOrderEvents sender, RealMarketOrder order, OrderStatus status)
			{
				PairAdder.Symbol.Process(AvailableDataFeeds.GetByName(DataFeed), order as SingleRealMarketOrder);
			}
		}
	}
}
