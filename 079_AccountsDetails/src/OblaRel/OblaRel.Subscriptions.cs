/*
 * Keeps reference-counted feed subscriptions keyed by the selection's symbol string: position
 * updates in subscriptions, and book data in Sessions with matching MarketDepth state in
 * marketDepths. Subscribing adds an OrderEntry or raises its count, and a Session subscription
 * feeding orderCache.Queue is opened only while the entry has none. Unsubscribing lowers the count
 * and closes and removes the entry once it falls below 1. Restart methods close the current
 * Session subscription and reopen it on the same entry after a delay, and GetConnectedItems
 * reports both maps. Exceptions in the subscription methods are logged, not rethrown.
 */
using XRemoting.Data;
using XRemoting.Data.Trading;
using XRemoting.Flow;
using XRemoting;
using OblaRel.Resources;
using zalneBex;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;
using calneVo;

namespace OblaRel
{
	public partial class OblaRel : DataFeed.IDataFeed
	{
		/// <summary>
		/// Releases one user of a position-updates entry; a null selection, a blank symbol or a
		/// symbol not in subscriptions is ignored.
		/// </summary>
		public void UnSubscribe(DataFeed.SymbolSelection Selection)
		{
			try
			{
				if (Selection == null)
					return;

				if (string.IsNullOrWhiteSpace(Selection.Symbol))
					return;

				OrderEntry item;
				if (!subscriptions.TryGetValue(Selection.Symbol, out item))
					item = null;

				if (item == null)
					return;

				// Callers share one entry, so it closes only for the last user: a count of 2 drops
				// to 1 and returns, and the next call drops it to 0 and closes it.
				item.RefCount--;
				if (item.RefCount >= 1)
					return;

				Session.UnSubscribe(item.Subscription);
				subscriptions.TryRemove(Selection.Symbol, out item);

			}
			catch (Exception _ex)
			{
				Logger.DFZenvirel.Error(_ex);
			}
		}

		/// <summary>
		/// Invalid or unparsable symbols report NOT_CONNECTED through onComplete; otherwise
		/// CONNECTED is reported whether the subscription was just opened or already shared.
		/// </summary>
		public void SubscribeMarketDepth(DataFeed.SymbolSelection Selection, int numRows, DataFeed.OnSubscriptionCompletedDelegate onComplete = null)
		{
			try
			{
				if (Selection == null || string.IsNullOrWhiteSpace(Selection.Symbol))
				{
					if (onComplete != null)
						onComplete(Selection, DataFeed.SubscriptionConnectionResult.NOT_CONNECTED);
					return;
				}

				string filterId = string.Empty;
				string symbol = string.Empty;
				// ExtractSymbol splits the selection's symbol into a filter id and the bare symbol
				// that build the InstrumentKey; on failure nothing is added to Sessions.
				if (!ExtractSymbol(Selection.Symbol, out filterId, out symbol))
				{
					if (onComplete != null)
						onComplete(Selection, DataFeed.SubscriptionConnectionResult.NOT_CONNECTED);
					return;
				}

				// A new symbol inserts an entry with no subscription, while an existing one has
				// its RefCount raised and is returned, so only an entry without a subscription
				// goes on to open one.
				var subInfo = Sessions.AddOrUpdate(Selection.Symbol, new OrderEntry { Subscription = null }, (key, value) => { value.RefCount++; return value; });

				if (subInfo.Subscription != null)
				{
					if (onComplete != null)
						onComplete(Selection, DataFeed.SubscriptionConnectionResult.CONNECTED);
					return;
				}

				// An existing MarketDepth for the key is kept; otherwise a new one is built for
				// the selection with 5.
				marketDepths.AddOrUpdate(Selection.Symbol, new DataFeed.MarketDepth(Selection, 5)
					, (key, value) => value);

				var insKeyList = new List<InstrumentKey>();
				var insKey = new InstrumentKey(symbol, filterId);
				insKeyList.Add(insKey);

				// Stored so GetConnectedItems can show the selection's Name.
				subInfo.Selection = Selection;
				subInfo.Subscription = Session.SubscribeInfo(SubscriptionType.Book, (SubscribeUpdateModes.SubscribeStateUpdate | SubscribeUpdateModes.SubscribeInstrumentUpdate), orderCache.Queue, instruments: insKeyList);

				if (onComplete != null)
					onComplete(Selection, DataFeed.SubscriptionConnectionResult.CONNECTED);
			}
			catch (Exception _ex)
			{
				Logger.DFZenvirel.Error(_ex);
			}
		}

		public void UnSubscribeMarketDepth(DataFeed.SymbolSelection Selection)
		{
			try
			{
				if (Selection == null)
					return;

				if (string.IsNullOrWhiteSpace(Selection.Symbol))
					return;

				OrderEntry item = null;
				if (!Sessions.TryGetValue(Selection.Symbol, out item))
					item = null;

				if (item == null)
					return;

				// Counted as in UnSubscribe; when the last user leaves, the MarketDepth state for
				// the symbol is dropped along with the entry.
				item.RefCount--;

				if (item.RefCount >= 1)
					return;

				Session.UnSubscribe(item.Subscription);
				Sessions.TryRemove(Selection.Symbol, out item);
				DataFeed.MarketDepth wl = null;
				marketDepths.TryRemove(Selection.Symbol,out wl);

			}
			catch (Exception _ex)
			{
				Logger.DFZenvirel.Error(_ex);
			}
		}

		/// <summary>
		/// Reopens the position-updates subscription for a symbol already in subscriptions, leaving
		/// its RefCount unchanged.
		/// </summary>
		public void RestartSubscription(DataFeed.SymbolSelection Selection)
		{
			try
			{
				if (Selection == null)
					return;
				if (string.IsNullOrWhiteSpace(Selection.Symbol))
					return;
				OrderEntry item;
				if (!subscriptions.TryGetValue(Selection.Symbol, out item))
					item = null;
				if (item == null)
					return; //что рестартить, если подписки не было

				string filterId = string.Empty;
				string symbol = string.Empty;
				if (!ExtractSymbol(Selection.Symbol, out filterId, out symbol))
					return;
				// The old subscription closes now, but the new one is created only when
				// DelayedActions runs the action 250 later, so until then item.Subscription still
				// holds the closed one.
				Session.UnSubscribe(item.Subscription);

				DelayedActions.AddAction(250, () =>
				{
					var insKeyList = new List<InstrumentKey>();
					var insKey = new InstrumentKey(symbol, filterId);
					insKeyList.Add(insKey);
					// Type and modes come from RestartSubscriptionType and GetSubscribeModes
					// rather than fixed values.
					item.Subscription = Session.SubscribeInfo(RestartSubscriptionType(), GetSubscribeModes(), orderCache.Queue, instruments: insKeyList);
				});
			}
			catch (Exception _ex)
			{
				Logger.DFZenvirel.Error(_ex);
			}
		}

		/// <summary>
		/// Same restart sequence for a Sessions entry, reopening with the Book type and modes that
		/// SubscribeMarketDepth uses.
		/// </summary>
		public void RestartMarketDepth(DataFeed.SymbolSelection Selection)
		{
			try
			{
				if (Selection == null)
					return;

				if (string.IsNullOrWhiteSpace(Selection.Symbol))
					return;

				OrderEntry item;
				if (!Sessions.TryGetValue(Selection.Symbol, out item))
					item = null;

				if (item == null)
					return; //что рестартить, если подписки не было

				string filterId = string.Empty;
				string symbol = string.Empty;
				if (!ExtractSymbol(Selection.Symbol, out filterId, out symbol))
					return; 

				Session.UnSubscribe(item.Subscription);

				DelayedActions.AddAction(250, () =>
				{
					var insKeyList = new List<InstrumentKey>();
					var insKey = new InstrumentKey(symbol, filterId);
					insKeyList.Add(insKey);

					item.Subscription = Session.SubscribeInfo(SubscriptionType.Book, (SubscribeUpdateModes.SubscribeStateUpdate | SubscribeUpdateModes.SubscribeInstrumentUpdate), orderCache.Queue, instruments: insKeyList);

				});
			}
			catch (Exception _ex)
			{
				Logger.DFZenvirel.Error(_ex);
			}
		}
		/// <summary>
		/// Each symbol in subscriptions yields a PositionsUpdates item and each in Sessions a DOM
		/// item, so symbol ABC in Sessions gets key "market_depth_ABC"; Name falls back to the
		/// symbol when no Selection is stored.
		/// </summary>
		public List<DataFeed.ConnectedItemInfo> GetConnectedItems()
		{
			var res = new List<DataFeed.ConnectedItemInfo>();
			foreach(var item in subscriptions)
			{
				if (item.Value == null)
					continue;
				var name = item.Value.Selection != null ? item.Value.Selection.Name : item.Key;
				res.Add(new DataFeed.ConnectedItemInfo()
				{
					Function = DataFeed.ConnectedItemFunction.PositionsUpdates,
					NumSubscriptions = item.Value.RefCount,
					Key = "positions_updates" + "_" + item.Key,
					Name = name,
					Symbol = item.Key,
					DataFeed = this,
					SymbolSelection = item.Value.Selection,
				});
			}

			foreach (var item in Sessions)
			{
				if (item.Value == null)
					continue;
				var name = item.Value.Selection != null ? item.Value.Selection.Name : item.Key;
				res.Add(new DataFeed.ConnectedItemInfo()
				{
					Function = DataFeed.ConnectedItemFunction.DOM,
					NumSubscriptions = item.Value.RefCount,
					Key = "market_depth" + "_" + item.Key,
					Name = name,
					Symbol = item.Key,
					DataFeed = this,
					SymbolSelection = item.Value.Selection,
				});
			}

			return res;
		}

		/// <summary>
		/// A zero or negative price or a null selection returns the price unchanged; otherwise the
		/// connection steps up from price using the calculator's ComputeMinTick.
		/// </summary>
		public double GetNextTick(DataFeed.SymbolSelection selection, double price)
		{
			var calculator = new MinTickCalculator { Feed = this, Symbol = selection };

			if (price <= 0)
				return price;

			if (selection == null)
				return price;

			return SymbolManagerConnector.Connection.GetNextTick(calculator.ComputeMinTick, price);
		}

		/// <summary>
		/// Counterpart of GetNextTick that steps down, using MinTickQuery.Query for the tick size.
		/// </summary>
		public double GetPrevTick(DataFeed.SymbolSelection selection, double price)
		{
			var query = new MinTickQuery { Feed = this, Symbol = selection };

			if (price <= 0)
				return price;

			if (selection == null)
				return price;

			return SymbolManagerConnector.Connection.GetPrevTick(query.Query, price);
		}
		
		/// <summary>
		/// Returns at once, so a quote request has no effect here.
		/// </summary>
		public void QuoteRequest(DataFeed.SymbolSelection Selection)
		{
			return;
		}
	}
}
