/*
 * Keeps a process-wide registry of bar loaders keyed by a historical request key, so that chart
 * requests for the same key share one loader. ProcessRequest finds or creates the loader for a
 * request and waits while it is busy. It then either serves the loader's bars, widens the loaded
 * range and reloads, or records the request with what is already there. StopRequest removes a
 * request entry from the loader that holds it. When that loader has no entries left, StopRequest
 * detaches it from its data feed and drops it from the registry.
 */
using System;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using System.Collections.Concurrent;

using calneVo;
using zalneBex;

namespace App.Charting
{
	internal sealed partial class BarBuilder
	{
		/// <summary>
		/// Shared by all threads; an entry is removed by StopRequest only after its loader's last
		/// request is stopped.
		/// </summary>
		internal static readonly ConcurrentDictionary<string, BarBuilder> Sessions = new ConcurrentDictionary<string, BarBuilder>();
		private int pendingCount;

		private DataFeed.BarSerie barSerie;
		/// <summary>
		/// Set false by StopRequest once handlers are detached and the feed is unsubscribed.
		/// </summary>
		private bool isSubscribed;

		/// <summary>
		/// Requests served by this loader, keyed by the HistoryEntry's GetId() value, which is also
		/// the ID passed to FireOnDataAvailable.
		/// </summary>
		private readonly ConcurrentDictionary<Guid, HistoryEntry> entries;

		/// <summary>
		/// Polled by ProcessRequest, which waits while it is true.
		/// </summary>
		private readonly ThreadSafeBool isActive;

		/// <summary>
		/// Copied into every HistoryEntry created for this loader.
		/// </summary>
		private readonly ThreadSafeObject<DateTime> lastUpdate;

		private DataFeed.CtlHistoryParameters.HistoryParameters parameters;

		public string Identifier
		{
			get { return parameters.Ⴗ; }
			set { parameters.Ⴗ = value; }
		}

		public string Key
		{
			get { return parameters.Ⴐ; }
		}

		public DateTime LastUpdate
		{
			get { return lastUpdate.Value; }
		}

		/// <summary>
		/// Every failure is logged and swallowed, and the early exits for a missing selection or
		/// key send no callback.
		/// </summary>
		public static void ProcessRequest(Guid requestId, DataFeed.ChartSelection selection, DataFeed.HistoryContextEvents events)
		{
			IComparable requestKey;

			try
			{
				if (selection == null)
				{
					Logger.Main.Debug(string.Format("While requesting historical data for {0}. Exception details:", requestId));
					return;
				}

				if (selection.SymbolSelection == null)
				{
					Logger.Main.Debug(string.Format("While requesting historical data for {0}. Exception details:", requestId));
					return;
				}

				requestKey = selection.GetHistoricalRequestID();

				if (string.IsNullOrEmpty((string)requestKey))
				{
					Logger.Main.Debug(string.Format("Will request historical data from datafeed for {0}", requestId));
					return;
				}

				Logger.Main.Info(string.Format("Processing historical data request {0} for {1}", requestId, (string)requestKey));

				BarBuilder host;

				if (Sessions.TryGetValue((string)requestKey, out host) == false)
				{
					host = null;
				}

				// No loader for this instrument yet: create one and start loading.
				if (host == null)
				{
					var created = new BarBuilder(selection, events) { Identifier = (string)requestKey };

					// Another thread may have added a loader for this key after the lookup; that
					// loader is then used instead of this request's one.
					host = Sessions.GetOrAdd((string)requestKey, created);

					// Only the thread whose instance was stored starts the load; any other thread
					// falls through to wait on the stored loader.
					if (ReferenceEquals(host, created))
					{
						host.LoadHistory(requestId, selection, events, HistoryFlags.None);
						return;
					}
				}

				// Wait while the existing loader is still busy.
				var attempts = 0;

				// Polls every 100 ms and gives up after the 1001st sleep, about 100 seconds,
				// reporting a null serie.
				while (host.isActive)
				{
					Thread.Sleep(100);
					attempts++;

					if (attempts > 1000)
					{
						Logger.Main.Debug(string.Format("Will use existing historical data for {0}", requestId));

						if (events != null)
						{
							events.FireOnDataAvailable(requestId, null);
						}

						return;
					}
				}

				var serie = (DataFeed.BarSerie)host.BuildBarSerie(selection);

				if (serie != null && ((DataFeed.BarSerieInterface)serie).BarsCount >= selection.BarsCount)
				{
					var entry = new HistoryEntry(requestId, selection, serie, events, host.lastUpdate.Value);
					// From here on, requestId is the entry's ID, so it is the value to pass to
					// StopRequest.
					requestId = entry.GetId();

					// A second request with the same ID replaces the earlier entry.
					host.entries.AddOrUpdate(requestId, entry, (id, existing) => entry);

					if (events != null)
					{
						events.FireOnDataAvailable(requestId, serie);
					}

					return;
				}

				// Not enough bars loaded: widen the range and reload.
				if (host.parameters.Ⴍ.BarsCount < selection.BarsCount * 3)
				{
					// For example, with 500 bars requested and fewer than 1500 loaded, the range
					// is raised to 1500 and reloaded.
					host.parameters.Ⴍ.BarsCount = selection.BarsCount * 3;

					host.LoadHistory(requestId, selection, events, HistoryFlags.Reload);
					return;
				}

				// The range is already at least triple the request, so the request is recorded
				// with whatever serie exists, which may be short or null.
				var pending = new HistoryEntry(requestId, selection, serie, events, host.lastUpdate.Value);
				requestId = pending.GetId();

				host.entries.AddOrUpdate(requestId, pending, (id, existing) => pending);

				if (events != null)
				{
					events.FireOnDataAvailable(requestId, serie);
				}
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
		}

		public static void StopRequest(Guid requestId)
		{
			try
			{
				if (requestId == Guid.Empty)
				{
					Logger.Main.Warn("While trying to remove historical data request from dictionary, requestID was empty.");

					return;
				}

				var keyToRemove = string.Empty;
				var found = false;

				// Only the first loader that holds the ID is changed, because the loop breaks
				// after a match.
				foreach (KeyValuePair<string, BarBuilder> item in Sessions)
				{
					if (item.Value == null)
					{
						continue;
					}

					HistoryEntry removed;
					item.Value.entries.TryRemove(requestId, out removed);

					if (removed == null)
					{
						continue;
					}

					found = true;

					// Last request of this loader: release the feed.
					if (item.Value.entries.Count < 1)
					{
						keyToRemove = item.Key;

						if (item.Value.isSubscribed)
						{
							// If no feed is found, the flag stays true, but the loader is still
							// removed from the registry below.
							var feed = DataFeed.AvailableDataFeeds.GetByChartSelection(item.Value.parameters.Ⴍ) as DataFeed.IDataFeed;

							if (feed != null)
							{
								Logger.Main.Info(string.Format("Will close feed - dataFeedID: {0} - requestID: {1}", requestId, item.Value.parameters.Ⴍ.SymbolSelection.Identifier));

								feed.OnNewQuote -= item.Value.ProcessTick2;
								feed.OnUpdateHistoricalData -= item.Value.ApplyBarUpdate;

								feed.UnSubscribe(item.Value.parameters.Ⴍ.SymbolSelection);

								// Guid.Empty means there is no history request to stop.
								if (item.Value.parameters.Ⴃ != Guid.Empty)
								{
									feed.StopHistory(item.Value.parameters.Ⴃ);
								}

								item.Value.isSubscribed = false;
							}

							break;
						}
					}

					Logger.Main.Debug(string.Format("Unsubscribe. Count: {0}", item.Value.entries.Count));

					break;
				}

				if (found == false)
				{
					Logger.Main.Warn(string.Format("While trying to remove historical data request from dictionary, request not found. RequestID: {0}", requestId));

					var knownIds = new List<Guid>();

					foreach (KeyValuePair<string, BarBuilder> item in Sessions)
					{
						if (item.Value == null)
						{
							continue;
						}

						knownIds.AddRange(item.Value.entries.Keys);
					}

					var text = new StringBuilder();

					text.Append("Other IDs:").AppendLine();

					foreach (Guid id in knownIds)
					{
						// Each known ID is logged on its own line, indented by 28 spaces.
						text.Append(new string(' ', 28)).AppendLine(id.ToString());
					}

					Logger.Main.Debug(text.ToString());
				}

				// Removal waits until the loop is done; an empty key means the loader still has
				// entries or the ID was not found.
				if (!string.IsNullOrEmpty(keyToRemove))
				{
					BarBuilder session;
					Sessions.TryRemove(keyToRemove, out session);
				}
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
		}
	}
}
