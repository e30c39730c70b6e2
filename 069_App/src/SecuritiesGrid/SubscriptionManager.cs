/*
 * Keeps a reference count for each symbol and sends subscribe and unsubscribe commands over a
 * socket from one background thread. Callers add requests with QueueSubscription. After Start
 * supplies the feed and socket, the worker takes them in FIFO order, updates subscriptionCounts
 * and writes commands through SendCommand. FlushSubscriptions queues a RelinQuish request for each
 * non-null symbol whose count is positive, but only when a feed is set. StopWorker ends the loop,
 * which keeps taking requests as long as each pass finds one.
 */
using calneVo;
using zalneBex;
using DataFeed;
using LannoVia;
using LannoVia.Resources;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SecuritiesGrid
{
	internal static class SubscriptionManager
	{
		/// <summary>
		/// Callers of QueueSubscription and the worker thread share this list, and every access to
		/// it holds syncRoot.
		/// </summary>
		private static readonly List<SubscriptionRequest> pendingRequests = new List<SubscriptionRequest>();
		private static readonly object syncRoot = new object();
		private static readonly ThreadSafeBool stopRequested = new ThreadSafeBool(false);
		/// <summary>
		/// A symbol stays subscribed on the feed while its count is positive, and its entry is
		/// removed when an unload brings the count to zero.
		/// </summary>
		private static readonly ConcurrentDictionary<string, int> subscriptionCounts = new ConcurrentDictionary<string, int>();
		private static readonly ConcurrentDictionary<string, string> aliases = new ConcurrentDictionary<string, string>();
		private static readonly ConcurrentDictionary<string, string> fallbackKeys = new ConcurrentDictionary<string, string>();
		private static Socket socket;
		private static Thread workerThread;
		private static LannoVia.LannoVia bank;
		public static int ActiveSymbolCount()
		{
			// Counts only entries with a positive value, while IsSubscribed checks only that the
			// key is present.
			return subscriptionCounts.Count((KeyValuePair<string, int> b) => b.Value > 0);
		}

		public static ConcurrentDictionary<string, int> GetActiveSymbols()
		{
			// Returns the live dictionary rather than a copy, so callers see and can change the
			// worker's counts.
			return subscriptionCounts;
		}

		public static bool IsSubscribed(SymbolSelection selection)
		{
			if (selection == null)
			{
				return false;
			}
			return subscriptionCounts.ContainsKey(selection.Symbol);
		}

		public static string ResolveAlias(string symbol)
		{
			string result;
			if (aliases.TryGetValue(symbol, out result))
			{
				return result;
			}
			return symbol;
		}

		public static void Start(LannoVia.LannoVia dataFeed, Socket connection)
		{
			bank = dataFeed;
			socket = connection;
			// Reset before the thread starts so that an earlier StopWorker does not end the new
			// loop at once.
			stopRequested.Value = false;
			workerThread = new Thread(ProcessQueue);
			workerThread.Name = SocketExtensions.Ⴗ(null, 1862384420, 6, 16);
			workerThread.Priority = ThreadPriority.BelowNormal;
			workerThread.Start();
		}

		public static void StopWorker()
		{
			stopRequested.Value = true;
			if (workerThread != null)
			{
				// Waits at most two seconds and clears the field even if the thread is still
				// working through requests.
				workerThread.Join(2000);
			}
			workerThread = null;
		}

		public static bool FlushSubscriptions()
		{
			try
			{
				if (bank != null)
				{
					// Copies the counts first so the loop walks a fixed snapshot while the worker
					// keeps changing them.
					foreach (KeyValuePair<string, int> entry in new Dictionary<string, int>(subscriptionCounts))
					{
						if (entry.Key == null || entry.Value <= 0)
						{
							continue;
						}
						string alias = ResolveAlias(entry.Key);
						SymbolSelection selection = bank?.CreateSymbolSelection(entry.Key, Utils.Ⴈ(13, 7, 15L, 669574804));
						QueueSubscription(RequestKind.RelinQuish, entry.Key, alias, ErrCodes.ႤႤ(selection, 504, 503), selection, null);
					}

					return true;
				}

				return false;
			}
			catch (Exception ex)
			{
				Logger.DFIWBank.Error(ex);
				return false;
			}
		}

		public static void QueueSubscription(RequestKind kind, string key, string alias, string fallbackKey, SymbolSelection selection, OnSubscriptionCompletedDelegate completed = null)
		{
			if (!string.IsNullOrEmpty(alias))
			{
				// An existing alias is replaced only when it equals key or fallbackKey, and any
				// other existing alias is kept.
				aliases.AddOrUpdate(key, alias, (string g, string h) => (h == key || h == fallbackKey) ? alias : h);
			}
			if (!string.IsNullOrEmpty(fallbackKey))
			{
				// The first fallback key recorded for a key is kept, and later values are ignored.
				fallbackKeys.AddOrUpdate(key, fallbackKey, (string g, string h) => h);
			}
			var request = new SubscriptionRequest
			{
				Kind = kind,
				Name = key,
				Selection = selection,
				Completed = completed
			};
			lock (syncRoot)
			{
				pendingRequests.Add(request);
			}
		}

		private static void ProcessQueue()
		{
			bool processed = false;
			// After a stop request the loop keeps running while each pass finds a request, so it
			// ends on the first empty pass.
			while (processed || !stopRequested.Value)
			{
				SubscriptionRequest request = null;
				lock (syncRoot)
				{
					if (pendingRequests.Count > 0)
					{
						request = pendingRequests[0];
						pendingRequests.RemoveAt(0);
					}
				}
				processed = request != null;
				if (request != null)
				{
					switch (request.Kind)
					{
					case RequestKind.Load:
					{
						bool isNew = true;
						// isNew becomes false only when the symbol already has an entry; for
						// example, a count of 1 becomes 2 and no command is sent.
						subscriptionCounts.AddOrUpdate(request.Selection.Symbol, 1, (string g, int h) =>
						{
							isNew = false;
							return h + 1;
						});
						if (isNew)
						{
							string command = string.Format(ControlHelper.Ⴜ(2L, 985249849, null, 0), request.Name);
							Logger.DFIWBank.Debug(SocketExtensions.Ⴍ(571640836, 1, null, 7), command);
							SendCommand(command);
							bank.SubscribeTraceCallback(subscriptionCounts.Count);
						}
						if (request.Completed != null)
						{
							// Success is reported whether or not a command was sent.
							request.Completed(request.Selection, SubscriptionConnectionResult.Success);
						}
						break;
					}
					case RequestKind.Unload:
					{
						bool done = false;
						// Decrements an existing count; for example, 2 becomes 1 and nothing is
						// sent, while 1 becomes 0 and sets done. An absent symbol is added with 0
						// without running the lambda.
						int remaining = subscriptionCounts.AddOrUpdate(request.Selection.Symbol, 0, (string g, int h) =>
						{
							h--;
							if (h <= 0)
							{
								done = true;
							}
							return h;
						});
						// Removes that placeholder 0 entry, and this key-value remove succeeds
						// only if the stored value is still 0.
						if (!done && remaining <= 0)
						{
							((ICollection<KeyValuePair<string, int>>)subscriptionCounts).Remove(new KeyValuePair<string, int>(request.Selection.Symbol, remaining));
						}
						if (done)
						{
							int removed;
							subscriptionCounts.TryRemove(request.Selection.Symbol, out removed);
							string command = string.Format(ControlHelper.Ⴜ(10L, 985249805, null, 0), request.Name);
							Logger.DFIWBank.Debug(SocketExtensions.Ⴍ(571640929, 13, null, 1), command);
							SendCommand(command);
						}
						break;
					}
					case RequestKind.RelinQuish:
						// Sends two commands for the name without changing its count.
						SendCommand(string.Format(ControlHelper.Ⴜ(4L, 985249852, null, 5), request.Name));
						SendCommand(string.Format(ControlHelper.Ⴜ(11L, 985249800, null, 5), request.Name));
						break;
					}
				}
				// Pauses on every pass, even after handling a request, which limits the worker to
				// about ten requests a second.
				Thread.Sleep(100);
			}
		}

		private static void SendCommand(string command)
		{
			if (string.IsNullOrEmpty(command))
			{
				return;
			}
			// Appends a suffix before ASCII encoding. Send failures are logged and not rethrown,
			// and nothing is sent when there is no socket.
			byte[] data = Encoding.ASCII.GetBytes(command + Checks.Ⴈ(1L, 6, 1816932912, 13));
			try
			{
				if (data != null && socket != null)
				{
					socket.Send(data);
				}
			}
			catch (Exception ex)
			{
				Logger.DFIWBank.Error(ex);
			}
		}
	}
}
