/*
 * Streams quotes from a SignalR hub into a data feed and keeps server-side instrument
 * subscriptions in step with reference-counted local subscriptions. Subscribe and Unsubscribe
 * change counts per symbol-and-account key, add keys to pending subscribe and unsubscribe sets,
 * and raise a flag. StartStreaming registers a hub handler that queues incoming quote lists, then
 * starts two worker threads. One thread drains the queue through PushQuote and, when the queue is
 * empty, sends the pending sets to the hub in batches; the other passes newly subscribed symbols
 * to the data feed. StopStreaming sets the stop flag, joins both threads and releases the hub
 * handler.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.SignalR.Client;
using calneVo;
using zalneBex;
using DataFeed;
using TelvaLio;

namespace App.InstrumentSearch {
	internal static class MarketStreamer {
		/// <summary>
		/// Largest number of symbols sent in one hub request; 250 pending keys go out as requests
		/// of 100, 100 and 50.
		/// </summary>
		const int INSTRUMENTS_PER_REQUEST = 100;

		/// <summary>
		/// Maps the composite key (local symbol plus account or connection id) to the stored key
		/// object and its subscriber count. Later Subscribe calls keep this stored object, so the
		/// same object reaches both pending sets. That matters because SubscriptionKey does not
		/// override Equals and those sets match keys by reference.
		/// </summary>
		static ConcurrentDictionary<string, Tuple<SubscriptionKey, int>> s_symbolSelections = new ConcurrentDictionary<string, Tuple<SubscriptionKey, int>>();
		/// <summary>
		/// Pending server subscribe requests; only the keys matter, and every value written is 0.
		/// PushQuotes drains this set.
		/// </summary>
		static ConcurrentDictionary<SubscriptionKey, int> s_instrumentsToBeSubscribed = new ConcurrentDictionary<SubscriptionKey, int>();
		/// <summary>
		/// Pending server unsubscribe requests, filled by Unsubscribe's sweep; values are always 0.
		/// </summary>
		static ConcurrentDictionary<SubscriptionKey, int> s_instrumentsToBeUnsubscribed = new ConcurrentDictionary<SubscriptionKey, int>();
		/// <summary>
		/// Local symbol to the first SymbolSelection seen for it; later subscribes keep the
		/// existing entry. PushQuote uses it to match a quote list's id to a selection.
		/// </summary>
		static ConcurrentDictionary<string, SymbolSelection> s_selectionsBySymbol = new ConcurrentDictionary<string, SymbolSelection>();
		/// <summary>
		/// Local symbol to the depth book that PushQuote fills from quote lists above level 1; it
		/// is created on a key's first subscribe and kept if one already exists.
		/// </summary>
		static ConcurrentDictionary<string, MarketDepth> s_marketDepths = new ConcurrentDictionary<string, MarketDepth>();

		/// <summary>
		/// Counts distinct symbol-and-account keys, not the sum of their subscriber counts.
		/// </summary>
		public static int GetSubscriptionCount()
		{ return s_symbolSelections.Count; }

		static BririRio s_dataFeed = null;
		/// <summary>
		/// First key of the data feed's Ⴀ map. It is used as the account name when a selection has
		/// none, and as the id sent with the stop request.
		/// </summary>
		static string s_marketDepthConnectionId = string.Empty;
		static HubConnection s_hubConnection = null;
		static IDisposable s_quoteUpdatesHandler = null;
		
		/// <summary>
		/// Filled by the hub handler and drained by PushQuotes.
		/// </summary>
		static ConcurrentQueue<QuoteListModel> s_queue = new ConcurrentQueue<QuoteListModel>();
		
		/// <summary>
		/// Runs PushQuotes; s_pushQuotesThread below runs NotifySubscribedInstruments.
		/// </summary>
		static Thread s_connectionThread = null;
		static Thread s_pushQuotesThread = null;

		/// <summary>
		/// Local symbols marked by PushQuotes when a subscribe request is built.
		/// NotifySubscribedInstruments takes them off; the value is always 1 and is not used beyond
		/// being copied.
		/// </summary>
		static ConcurrentDictionary<string, int> s_instruments = new ConcurrentDictionary<string, int>();
		
		static readonly ThreadSafeObject<DateTime> m_lastTimeReceivedData = 
			new ThreadSafeObject<DateTime>(DateTime.MinValue);
		
		//Set to 'true' when streaming stops; the worker threads exit and incoming quotes are dropped
		static readonly ThreadSafeBool s_threadSafeListHasItemsToActivate = 
			new ThreadSafeBool(false);
		//Set to 'true' when there are pending subscribe or unsubscribe requests for the server
		static readonly ThreadSafeBool s_threadSafeListHasInitialItems = 
			new ThreadSafeBool(false);

		//Returns the last time a quote was received
		public static DateTime GetLastUpdate()
		{
			return m_lastTimeReceivedData.Value;
		}
		
		public static void StartStreaming(BririRio df, HubConnection hub) 
		{
			// Cleared before the threads start so their loops run; left true, both threads would
			// exit at once.
			s_threadSafeListHasItemsToActivate.Value = false;

			s_dataFeed = df;

			if (df != null && df.Ⴀ != null && df.Ⴀ.Count > 0)
			{
				// Only the first key is used. When the map is null or empty the previous id stays,
				// which is empty after StopStreaming.
				s_marketDepthConnectionId = df.Ⴀ.Keys.FirstOrDefault();
			}

			s_hubConnection = hub;
			if (s_hubConnection != null)
			{
				// The returned registration is kept so StopStreaming can dispose it. Quotes that
				// arrive after the stop flag is set are dropped instead of queued.
				s_quoteUpdatesHandler = s_hubConnection.On<QuoteListModel>(Constants.QUOTE_UPDATES, quoteList => 
				{
					if (s_threadSafeListHasItemsToActivate.Value)
					{
						return;
					}

					s_queue.Enqueue(quoteList);
				});
			}
			// Both threads start even when the hub is null; PushQuotes then drains the queue and
			// keeps putting back the pending flag on each idle pass.
			s_connectionThread = new Thread(PushQuotes);
			s_connectionThread.Name = "Thread for updating instrument models";
			s_connectionThread.Priority = ThreadPriority.BelowNormal;
			s_connectionThread.Start();

			s_pushQuotesThread = new Thread(NotifySubscribedInstruments);
			s_pushQuotesThread.Name = "Thread responsible for putting quotes in the streaming queue";
			s_pushQuotesThread.Priority = ThreadPriority.Lowest;
			s_pushQuotesThread.Start();
		}
		public static void StopStreaming() 
		{
			// The stop request is sent while the hub reference is still held, before the stop flag
			// is set. SendAsync is not awaited, so the method does not wait for the server.
			if (s_hubConnection != null && s_hubConnection.State == HubConnectionState.Connected && !string.IsNullOrEmpty(s_marketDepthConnectionId))
			{
				s_hubConnection.SendAsync(Constants.SERVER_UNSUBSCRIBE_TO_INSTRUMENT_LIST, s_marketDepthConnectionId, Constants.STOP_STREAMING_ARGUMENT, Constants.STOP_STREAMING_OPTION);
			}

			// Ends both worker loops and makes the hub handler drop further quotes.
			s_threadSafeListHasItemsToActivate.Value = true;

			if (s_connectionThread != null)
			{
				// Waits up to 10 seconds for the thread to finish its current pass before aborting
				// it.
				if (!s_connectionThread.Join(TimeSpan.FromSeconds(10)))
				{
					s_connectionThread.Abort();
				}
				s_connectionThread = null;
			}
			
			if (s_pushQuotesThread != null)
			{
				if (!s_pushQuotesThread.Join(TimeSpan.FromSeconds(10)))
				{
					s_pushQuotesThread.Abort();
				}
				s_pushQuotesThread = null;
			}

			// Subscription maps and pending sets are not cleared here, so they carry over to the
			// next StartStreaming.
			s_marketDepthConnectionId = string.Empty;
			s_dataFeed = null;
			if (s_quoteUpdatesHandler != null)
			{
				s_quoteUpdatesHandler.Dispose();
				s_quoteUpdatesHandler = null;
			}
			s_hubConnection = null;
		}
		public static void Subscribe(SymbolSelection ss, OnSubscriptionCompletedDelegate callback = null) 
		{
			// Without a data feed nothing is recorded and the callback gets BadSymbolType, the
			// same as for a null selection.
			if (ss == null || s_dataFeed == null)
			{
				if (callback != null)
				{
					callback.Invoke(ss, SubscriptionConnectionResult.BadSymbolType);

				}
				return;
			}

			var key = new SubscriptionKey();
			key.SetLocalSymbol(ss.LocalSymbol);
			key.SetName(ss.BrokerOrderParameters?.Account);
			key.Selection = ss;
			// Selections without an account fall back to the market depth connection id, so all of
			// them share one key per symbol.
			if (string.IsNullOrEmpty(key.GetName()))
			{
				key.SetName(s_marketDepthConnectionId);
			}

			var newEntry = new Tuple<SubscriptionKey, int>(key, 1);
			// A new key starts at count 1; an existing key is incremented and keeps its original
			// key object. For example, two subscribes for the same symbol and account give count
			// 2, and only the first one queues a server request.
			var entry = s_symbolSelections.AddOrUpdate(key.GetCompositeKey(), newEntry,
				(k, existing) => existing == null ? newEntry : new Tuple<SubscriptionKey, int>(existing.Item1, existing.Item2 + 1));
			s_selectionsBySymbol.AddOrUpdate(key.GetLocalSymbol(), ss, (k, existing) => existing);
			
			// Only the first subscriber creates the depth book and queues the server subscribe.
			if (entry.Item2 == 1)
			{
				var marketDepth = new MarketDepth();
				CellAppenders.ႤႭ(marketDepth, ss, 'ɩ', 'ɟ');
				ConditionChecks.Ⴗ(marketDepth, 61, 'E');
				ConditionChecks.Ⴍ(marketDepth, 5, 'ļ', 306);
				// An existing book for the symbol, for instance one made for another account, is
				// kept and the new one is discarded.
				s_marketDepths.AddOrUpdate(key.GetLocalSymbol(), marketDepth, (k, existing) => existing);
				s_instrumentsToBeSubscribed.AddOrUpdate(key, 0, (k, v) => 0);
				// Wakes PushQuotes to send the request on its next idle pass.
				s_threadSafeListHasInitialItems.Value = true;
			}
			
			if (callback != null)
			{
				// Success means the subscription was recorded locally. PushQuotes sends the server
				// request later, and a failure there is not reported through this callback.
				callback.Invoke(ss, SubscriptionConnectionResult.Success);
			}
		}
		public static void Unsubscribe(SymbolSelection ss) 
		{
			if (ss == null)
			{
				return;
			}

			var key = new SubscriptionKey();
			key.SetLocalSymbol(ss.LocalSymbol);
			key.SetName(ss.BrokerOrderParameters?.Account);
			// Uses the same fallback as Subscribe so both build the same composite key.
			if (string.IsNullOrEmpty(key.GetName()))
			{
				key.SetName(s_marketDepthConnectionId);
			}

			var emptyEntry = new Tuple<SubscriptionKey, int>(key, 0);
			// Decrements the count. A key that was never subscribed is added with count 0 and then
			// removed by the sweep below, which still queues an unsubscribe for it.
			s_symbolSelections.AddOrUpdate(key.GetCompositeKey(), emptyEntry,
				(k, existing) => existing == null ? emptyEntry : new Tuple<SubscriptionKey, int>(existing.Item1, existing.Item2 - 1));

			bool wasRemoved = false;
			// Sweeps every entry whose count is below 1, not just this key, and moves each removed
			// key object into the pending unsubscribe set. The symbol's selection and depth book
			// stay in their maps.
			foreach (var symbolKey in s_symbolSelections.Where(x => x.Value.Item2 < 1).Select(x => x.Key).ToList())
			{
				Tuple<SubscriptionKey, int> removedEntry;
				if (s_symbolSelections.TryRemove(symbolKey, out removedEntry) && removedEntry != null)
				{
					s_instrumentsToBeUnsubscribed.AddOrUpdate(removedEntry.Item1, 0, (k, v) => 0);
					wasRemoved = true;
				}
			}

			// The flag is raised only when an entry was removed; a decrement that leaves the count
			// at 1 or more sends nothing.
			if (wasRemoved)
			{
				s_threadSafeListHasInitialItems.Value = true;
			}
		}
		public static List<ConnectedItemInfo> GetConnectedItems() 
		{
			var items = new List<ConnectedItemInfo>();
		
			// Lists keys with at least one subscriber. Name and Symbol come from the first
			// selection stored for the local symbol, while SymbolSelection is the selection held
			// on the key.
			foreach (var x in s_symbolSelections)
			{
				if (x.Value == null)
				{
					continue;
				}

				if (x.Value.Item1 == null)
				{
					continue;
				}

				if (x.Value.Item2 < 1)
				{
					continue;
				}

				SymbolSelection ss;
				s_selectionsBySymbol.TryGetValue(x.Value.Item1.GetLocalSymbol(), out ss);

				var item = new ConnectedItemInfo
										{
										Key = "BririRio: " + x.Value.Item1.GetLocalSymbol(),
										Function = ConnectedItemFunction.Symbol,
										NumSubscriptions = x.Value.Item2,
										DataFeed = s_dataFeed,
										SymbolSelection = x.Value.Item1.Selection
									};
				if (ss != null)
				{
					item.Name = ss.ToString();
					item.Symbol = ss.Symbol;
				}

				items.Add(item);
			}
			return items;
		}

		private static void PushQuotes() 
		{
			// Quote lists come first: while the queue has items the loop continues without
			// sleeping. Pending subscriptions are handled only once the queue is empty.
			while (!s_threadSafeListHasItemsToActivate.Value)
			{
				QuoteListModel quoteList;
				if (s_queue.TryDequeue(out quoteList))
				{
					if (quoteList != null)
					{
						try
						{
							PushQuote(quoteList);
						}
						catch (Exception ex)
						{
							Logger.DFRalvezo.Error(ex);
						}
					}
					continue;
				}

				Thread.Sleep(20);

				if (!s_threadSafeListHasInitialItems.Value)
				{
					continue;
				}
				// Cleared before the work is done, so a Subscribe or Unsubscribe that arrives
				// meanwhile sets it again and is picked up on the next pass.
				s_threadSafeListHasInitialItems.Value = false;

				try
				{
					// When the hub is not connected, the pending sets stay as they are and the
					// flag is set again, so they are retried on a later pass.
					if (s_hubConnection == null || s_hubConnection.State != HubConnectionState.Connected || string.IsNullOrEmpty(s_marketDepthConnectionId))
					{
						s_threadSafeListHasInitialItems.Value = true;
						continue;
					}

					// Snapshots of both sets. Only the snapshotted keys are removed from the live
					// sets, so keys added after the copy stay pending.
					var toUnsubscribe = new Dictionary<SubscriptionKey, int>(s_instrumentsToBeUnsubscribed);
					var toSubscribe = new Dictionary<SubscriptionKey, int>(s_instrumentsToBeSubscribed);
					int removedValue;
					foreach (var pendingKey in toSubscribe.Keys)
					{
						s_instrumentsToBeSubscribed.TryRemove(pendingKey, out removedValue);
					}
					foreach (var pendingKey in toUnsubscribe.Keys)
					{
						s_instrumentsToBeUnsubscribed.TryRemove(pendingKey, out removedValue);
					}
					// A key that was subscribed and unsubscribed again within this pass is not sent
					// as a subscribe.
					foreach (var pendingKey in toUnsubscribe.Keys)
					{
						// Matching by reference works because Unsubscribe queues the same key
						// object that Subscribe queued.
						toSubscribe.Remove(pendingKey);
					}

					// Sends the unsubscribe set in batches of up to INSTRUMENTS_PER_REQUEST local
					// symbols; each pass removes the sent keys, so the loop ends. These sends are
					// not awaited, and their failures are not retried.
					while (toUnsubscribe.Count > 0)
					{
						var instruments = toUnsubscribe.Keys.Take(INSTRUMENTS_PER_REQUEST).ToArray();
						s_hubConnection.SendAsync(Constants.SERVER_DEACTIVATE_INSTRUMENT_STREAM_LIST, instruments.Select(x => x.GetLocalSymbol()));

						foreach (var instrument in instruments)
						{
							toUnsubscribe.Remove(instrument);
						}
					}

					// Each subscribe batch is grouped by account name before sending, so one batch
					// may produce several requests.
					while (toSubscribe.Count > 0)
					{
						var instruments = toSubscribe.Keys.Take(INSTRUMENTS_PER_REQUEST).ToArray();

						foreach (var instrument in instruments)
						{
							// Marks each symbol for NotifySubscribedInstruments before the request
							// is sent.
							s_instruments.AddOrUpdate(instrument.GetLocalSymbol(), 1, (key, value) => 1);
						}

						var symbolsByName = new Dictionary<string, List<string>>();
						foreach (var instrument in instruments)
						{
							var name = instrument.GetName();
							if (string.IsNullOrEmpty(name))
							{
								name = s_marketDepthConnectionId;
							}

							var localSymbol = instrument.GetLocalSymbol();
							List<string> symbols;
							if (symbolsByName.TryGetValue(name, out symbols) && symbols != null)
							{
								symbols.Add(localSymbol);
							}
							else
							{
								symbolsByName.Add(name, new List<string> { localSymbol });
							}
						}

						foreach (var pair in symbolsByName)
						{
							// Keys of this group, kept for the failure handler below; they are
							// chosen with the same name fallback as the grouping.
							var requested = instruments.Where(x => (string.IsNullOrEmpty(x.GetName()) ? s_marketDepthConnectionId : x.GetName()) == pair.Key).ToList();
							// The continuation runs only when the send faults. It logs the error
							// and queues again each requested key that is still the object stored
							// in s_symbolSelections, so keys unsubscribed or replaced since the
							// request are not retried.
							s_hubConnection.SendAsync(Constants.SERVER_SUBSCRIBE_TO_INSTRUMENT_LIST_PROGRESSIVELY, pair.Key, pair.Value.ToArray(), Constants.QUOTE_SUBSCRIPTION_LEVEL).ContinueWith(t =>
							{
								Logger.DFRalvezo.Error(t.Exception);
								foreach (var requestedKey in requested)
								{
									Tuple<SubscriptionKey, int> current;
									if (s_symbolSelections.TryGetValue(requestedKey.GetCompositeKey(), out current) && current != null && current.Item1 == requestedKey)
									{
										s_instrumentsToBeSubscribed.AddOrUpdate(requestedKey, 0, (k, v) => 0);
										s_threadSafeListHasInitialItems.Value = true;
									}
								}
							}, TaskContinuationOptions.OnlyOnFaulted);
						}

						foreach (var instrument in instruments)
						{
							toSubscribe.Remove(instrument);
						}
					}
				}
				catch (Exception ex)
				{
					Logger.DFRalvezo.Error(ex);
				}
			}
		}

		private static void NotifySubscribedInstruments() 
		{
			while (!s_threadSafeListHasItemsToActivate.Value)
			{
				try
				{
					// Removes each marked symbol as it is taken, so each marked symbol is passed to
					// ႥႳ once per mark.
					var instruments = new Dictionary<string, int>();
					foreach (var symbol in s_instruments.Keys)
					{
						int mark;
						if (s_instruments.TryRemove(symbol, out mark))
						{
							instruments[symbol] = mark;
						}
					}

					// Waits 100 ms when no symbol is marked.
					if (instruments.Count < 1)
					{
						Thread.Sleep(100);
						continue;
					}

					foreach (var instrument in instruments)
					{
						// Read into a local because StopStreaming may set the field to null
						// between the check and the call.
						var dataFeed = s_dataFeed;
						if (dataFeed != null)
						{
							dataFeed.ႥႳ(instrument.Key);
						}

						// Stops partway through when streaming stops; the symbols already taken
						// but not yet passed on are dropped.
						if (s_threadSafeListHasItemsToActivate.Value)
						{
							break;
						}
					}
				}
				catch (Exception ex)
				{
					Logger.DFRalvezo.Error(ex);
				}
			}
		}

		private static void PushQuote(QuoteListModel quoteList) 
		{
			// These checks run before the receive time is recorded. Lists with an unknown symbol,
			// no id, no level or no quotes do not count as received data.
			if (s_dataFeed == null)
			{
				return;
			}

			if (quoteList == null || string.IsNullOrEmpty(quoteList.id) || !quoteList.lvl.HasValue)
			{
				return;
			}

			if (quoteList.qt == null || quoteList.qt.Count() < 1)
			{
				return;
			}

			SymbolSelection instrumentSymbolSelection;
			if (!s_selectionsBySymbol.TryGetValue(quoteList.id, out instrumentSymbolSelection) || instrumentSymbolSelection == null)
			{
				return;
			}

			DateTime quoteTime = DateTime.Now;
			m_lastTimeReceivedData.Value = quoteTime;
			bool hasUpdate = false;

			// Levels 0 and 1 carry top-of-book quotes and produce one Tick; lists above level 1
			// skip this block and update the depth book instead.
			if (quoteList.lvl == 0 || quoteList.lvl == 1)
			{
				// Values missing from this list stay 0 in the tick. For example, a list with only
				// an ask quote gives a tick with price 0, bid 0 and the ask price set.
				double quoteCurrentPrice = 0d;
				double quoteBestBid = 0d;
				double quoteBestAsk = 0d;
				long quoteBestAskSize = 0;
				long quoteBestBidSize = 0;
				long quoteVolume = 0;

				foreach (var quote in quoteList.qt)
				{
					if (quote == null)
					{
						continue;
					}

					switch (quote.typ)
					{
						case Constants.OPERATION_LAST:
							if (quote.prc.HasValue)
							{
								quoteCurrentPrice = (double)quote.prc.Value;
								hasUpdate = true;
							}

							if (quote.vol.HasValue)
							{
								quoteVolume = quote.vol.Value;
								hasUpdate = true;
							}
							break;

						case Constants.OPERATION_ASK:
							if (quote.prc.HasValue)
							{
								quoteBestAsk = (double)quote.prc.Value;
								hasUpdate = true;
							}

							// Sizes are taken only when positive; a null or zero volume leaves the
							// size at 0.
							if (quote.vol > 0)
							{
								quoteBestAskSize = quote.vol.Value;
								hasUpdate = true;
							}
							break;

						case Constants.OPERATION_BID:
							if (quote.prc.HasValue)
							{
								quoteBestBid = (double)quote.prc.Value;
								hasUpdate = true;
							}

							if (quote.vol > 0)
							{
								quoteBestBidSize = quote.vol.Value;
								hasUpdate = true;
							}
							break;

						default:
							continue;
					}
				}

				// A list whose quotes are all of other types, or have no price or volume, sends no
				// tick.
				if (hasUpdate)
				{
					InstrumentModel instrument;
					// The instrument is looked up in BririRio.s by local symbol; for type
					// CURRENCY, the volume becomes 1 when ControlLayout.ႠႷ holds for the price.
					if (BririRio.s.TryGetValue(instrumentSymbolSelection.LocalSymbol, out instrument) && instrument != null
						&& instrument.type == Constants.CURRENCY && ControlLayout.ႠႷ(quoteCurrentPrice, 41, 42))
					{
						quoteVolume = 1;
					}

					DataFeed.Tick tickData = new DataFeed.Tick(instrumentSymbolSelection, quoteCurrentPrice, quoteTime, quoteVolume, quoteBestBid, quoteBestAsk, quoteBestBidSize, quoteBestAskSize)
					{
						DailyVolume = double.NaN
					};

					StreamingSerializers.ProcessTick(tickData, 566, 601);
					s_dataFeed.ႥႰ(tickData);
				}
			}

			// Levels 0 and 1 end here with no depth update.
			if (quoteList.lvl <= 1)
			{
				return;
			}

			hasUpdate = false;
			MarketDepth marketDepth;
			// A list for a symbol without a depth book, or whose book lacks AskOrders or
			// BidOrders, is ignored.
			if (!s_marketDepths.TryGetValue(quoteList.id, out marketDepth) || marketDepth == null)
			{
				return;
			}

			if (marketDepth.AskOrders == null || marketDepth.BidOrders == null)
			{
				return;
			}

			foreach (var quote in quoteList.qt)
			{
				if (quote == null)
				{
					continue;
				}

				// The characters from index 3 on are parsed as a 1-based level, so level n updates
				// the entry at key n - 1. Quotes whose level is not a number, or has no entry, are
				// skipped.
				if (quote.typ.StartsWith(Constants.MARKET_DEPTH_ASK_PREFIX))
				{
					int level;
					MarketDepthItem askOrder;
					if (!int.TryParse(quote.typ.Substring(3), out level) || !marketDepth.AskOrders.TryGetValue(level - 1, out askOrder))
					{
						continue;
					}

					if (quote.prc.HasValue)
					{
						askOrder.Price = (double)quote.prc.Value;
						hasUpdate = true;
					}

					if (quote.vol.HasValue)
					{
						askOrder.Size = (int)quote.vol.Value;
						hasUpdate = true;
					}
				}
				else if (quote.typ.StartsWith(Constants.MARKET_DEPTH_BID_PREFIX))
				{
					int level;
					MarketDepthItem bidOrder;
					if (!int.TryParse(quote.typ.Substring(3), out level) || !marketDepth.BidOrders.TryGetValue(level - 1, out bidOrder))
					{
						continue;
					}

					if (quote.prc.HasValue)
					{
						bidOrder.Price = (double)quote.prc.Value;
						hasUpdate = true;
					}

					if (quote.vol.HasValue)
					{
						bidOrder.Size = (int)quote.vol.Value;
						hasUpdate = true;
					}
				}
			}

			// The same book object for the symbol is passed on every depth update.
			if (hasUpdate)
			{
				s_dataFeed.ႥႭ(marketDepth);
			}
		}

		/// <summary>
		/// Identifies a subscription by local symbol and account name. It does not override Equals
		/// or GetHashCode, so dictionaries keyed by it match by reference; s_symbolSelections uses
		/// the composite string for matching by value.
		/// </summary>
		private sealed class SubscriptionKey : IComparable
		{
			private string m_name;
			public SymbolSelection Selection;
			private string m_localSymbol;
			private string m_compositeKey;

			public SubscriptionKey()
			{
				m_localSymbol = string.Empty;
				m_name = string.Empty;
			}

			public string GetLocalSymbol()
			{
				return m_localSymbol;
			}

			public void SetLocalSymbol(string value)
			{
				m_localSymbol = value;
				m_compositeKey = null;
			}

			public string GetName()
			{
				return m_name;
			}

			public void SetName(string value)
			{
				m_name = value;
				m_compositeKey = null;
			}

			/// <summary>
			/// Built lazily from SUBSCRIPTION_KEY_FORMAT and cached; both setters clear the cache
			/// so the next call rebuilds it.
			/// </summary>
			public string GetCompositeKey()
			{
				if (string.IsNullOrEmpty(m_compositeKey))
				{
					m_compositeKey = string.Format(Constants.SUBSCRIPTION_KEY_FORMAT, m_localSymbol, m_name);
				}
				return m_compositeKey;
			}

			/// <summary>
			/// Orders keys by composite key; this instance sorts before any object that is not a
			/// SubscriptionKey, null included.
			/// </summary>
			public int CompareTo(object obj)
			{
				var other = obj as SubscriptionKey;
				if (other == null)
				{
					return -1;
				}
				return string.Compare(GetCompositeKey(), other.GetCompositeKey());
			}
		}
	}
}
