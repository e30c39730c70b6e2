/*
 * Keeps a reference count per symbol and sends subscribe, unsubscribe, resubscribe and remove
 * commands over a socket from one background worker thread. Callers enqueue SubscriptionState
 * items through QueueSubscription, which also records the symbol's value and alias. ProcessQueue,
 * started by Start, takes items in arrival order under queueLock, updates subscriptionCounts and
 * calls Send. Start must run first because it sets the feed and socket, and Stop sets the flag and
 * joins the worker.
 */
using calneVo;
using zalneBex;
using DataFeed;
using LannoVia;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace App.OrderEntry
{
	internal static class SubscriptionManager
	{
		/// <summary>
		/// Only symbols with a count above zero are counted. An unsubscribe leaves its key in the
		/// dictionary at zero, so this can be smaller than the dictionary's Count.
		/// </summary>
		public static int ActiveSymbolCount()
		{
			return Enumerable.Count<KeyValuePair<string, int>>(subscriptionCounts, delegate(KeyValuePair<string, int> x)
			{
				return x.Value > 0;
			});
		}

		/// <summary>
		/// Returns the live field itself, so callers read and can change the same counts the worker
		/// updates.
		/// </summary>
		public static ConcurrentDictionary<string, int> GetSubscriptionCounts()
		{
			return subscriptionCounts;
		}

		public static bool IsSubscribed(SymbolSelection selection)
		{
			// The count is not checked, only whether the key exists. A symbol whose count fell to
			// 0 still reports true until a Remove item deletes its key.
			return !ctlLogin.Ⴃ<SymbolSelection, SymbolSelection>(selection, null, 197, 247) && subscriptionCounts.ContainsKey(selection.Symbol);
		}

		/// <summary>
		/// Falls back to the symbol itself when QueueSubscription has stored no value for it.
		/// </summary>
		public static string ResolveAlias(string symbol)
		{
			string result;
			if (symbolValues.TryGetValue(symbol, out result))
			{
				return result;
			}
			return symbol;
		}

		/// <summary>
		/// Clearing the stop flag before starting the thread keeps the new worker from leaving its
		/// loop at once. Stop joins only the thread stored last, so call Stop before calling Start
		/// again.
		/// </summary>
		public static void Start(LannoVia.LannoVia bank, Socket connection)
		{
			feed = bank;
			socket = connection;
			stopRequested.Value = false;
			Thread thread = new Thread(new ThreadStart(ProcessQueue));
			PropertyGridView.ႷႭ<Thread, string>(thread, SocketExtensions.Ⴍ(809263239, 7, null, null), 'ʤ', 708);
			thread.Priority = ThreadPriority.BelowNormal;
			workerThread = thread;
			workerThread.Start();
		}

		/// <summary>
		/// The worker checks the flag only after the queue is empty, so Join waits until every
		/// queued item is handled, each followed by a 100 ms pause.
		/// </summary>
		public static void Stop()
		{
			stopRequested.Value = true;
			if (workerThread != null)
			{
				workerThread.Join();
				workerThread = null;
			}
		}

		public static bool ResubscribeAll()
		{
			bool result;
			try
			{
				if (feed == null)
				{
					result = false;
				}
				else
				{
					// Iterating a copy fixes the set of symbols while the worker keeps changing
					// the live counts.
					foreach (KeyValuePair<string, int> keyValuePair in new Dictionary<string, int>(subscriptionCounts))
					{
						if (keyValuePair.Key != null && keyValuePair.Value > 0)
						{
							string value = ResolveAlias(keyValuePair.Key);
							object selection = feed?.CreateSymbolSelection(keyValuePair.Key, ComboHelpers.Ⴓ(13L, 440754918, 1));
							// Resubscribe items leave the counts as they are. The worker only
							// sends the command, and no completion handler is passed.
							QueueSubscription(SubscriptionAction.Resubscribe, keyValuePair.Key, value, SocketExtensions.ႷႣ<SymbolSelection>(selection as SymbolSelection, 579, 544), (SymbolSelection)selection, null);
						}
					}
					result = true;
				}
			}
			catch (Exception s)
			{
				// Items queued before the exception stay queued, even though false is returned.
				PropertyGridView.GetLogger(85, 117).Error(s);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Only records the value and alias and enqueues the item. Counting and sending happen
		/// later on the worker, in FIFO order.
		/// </summary>
		public static void QueueSubscription(SubscriptionAction action, string symbol, string value, string alias, SymbolSelection selection, OnSubscriptionCompletedDelegate onCompleted = null)
		{
			if (!LannoVia.Resources.ErrCodes.ႨႨ<string>(value, 935, 930))
			{
				// An existing value is kept only when both MatchString checks pass. Otherwise the
				// new value replaces it.
				symbolValues.AddOrUpdate(symbol, value, delegate(string key, string existing)
				{
					if (!SubscriptionState.MatchString<string, string>(existing, symbol, 'Ç', 'È'))
					{
						return value;
					}
					if (SubscriptionState.MatchString<string, string>(existing, alias, '\t', '\u0006'))
					{
						return existing;
					}
					return value;
				});
			}
			if (!LannoVia.Resources.ErrCodes.ႨႨ<string>(alias, 932, 929))
			{
				// Only the first alias for a symbol is stored, and later aliases are ignored.
				symbolAliases.AddOrUpdate(symbol, alias, (string key, string existing) => existing);
			}
			var data = new SubscriptionState
			{
				Owner = action,
				Text = symbol,
				go = selection,
				SubscriptionHandler = onCompleted
			};
			object lockObject = queueLock;
			bool lockTaken = false;
			try
			{
				SocketExtensions.ႷႨ<object>(lockObject, ref lockTaken, 163, '\u008C');
				queue.Add(data);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(lockObject);
				}
			}
		}

		/// <summary>
		/// The lock is held only while the head item is taken, so QueueSubscription is not blocked
		/// during Send. The inner loop drains the queue, and the stop flag is checked only once it
		/// is empty.
		/// </summary>
		private static void ProcessQueue()
		{
			while (!stopRequested.Value)
			{
				SubscriptionState state;
				do
				{
					state = null;
					object lockObject = queueLock;
					bool lockTaken = false;
					try
					{
						SocketExtensions.ႷႨ<object>(lockObject, ref lockTaken, 551, 'Ȉ');
						if (queue.Count > 0)
						{
							state = queue[0];
							queue.RemoveAt(0);
						}
					}
					finally
					{
						if (lockTaken)
						{
							AccountSummary.ReleaseLock<object>(lockObject, 840, '̼');
						}
					}

					if (state != null)
					{
						switch (state.Owner)
						{
						case SubscriptionAction.Subscribe:
						{
							bool isFirst = true;
							// The add value 1 is used only when the symbol is new; the update
							// delegate runs only for an existing key and clears isFirst unless the
							// stored count was 0 or below, so the command goes out once per active
							// symbol. Example: subscribe, subscribe gives count 2 and one send.
							subscriptionCounts.AddOrUpdate(state.go.Symbol, 1, delegate(string key, int count)
							{
								isFirst = count <= 0;
								if (isFirst)
								{
									count = 0;
								}
								count++;
								return count;
							});
							if (isFirst)
							{
								object message = SymbolSelectionForm.ႣႰ<string, object>(SubscriptionState.DecodeString(1606637066, 3L, null, 1), state.Text, 415, 394);
								AccountParametersPanel.LogDebug<object, Logger, string>(PropertyGridView.GetLogger(731, 763), LannoVia.Properties.Resources.Ⴄ(0, 5L, 435264827), (string)message, 692, 767);
								Send(message as string);
								AccountParametersPanel.ShowRealTimeWarning<IDataFeed>(feed, subscriptionCounts.Count, 50, 538, 639);
							}
							OnSubscriptionCompletedDelegate handler = state.SubscriptionHandler;
							if (handler != null)
							{
								SocketExtensions.ႷႥ<OnSubscriptionCompletedDelegate, SymbolSelection>(handler, state.go, SubscriptionConnectionResult.Connected, 773, '̄');
							}
							break;
						}
						case SubscriptionAction.Unsubscribe:
						{
							bool released = false;
							// The update path counts down and sends when the count reaches 0 or
							// below. Example: 2 becomes 1 and nothing is sent, then 1 becomes 0
							// and the command is sent. An unknown symbol gets an entry of 0 and no
							// command.
							subscriptionCounts.AddOrUpdate(state.go.Symbol, 0, delegate(string key, int count)
							{
								count--;
								if (count <= 0)
								{
									released = true;
								}
								return count;
							});
							if (released)
							{
								Send(string.Format(SubscriptionState.DecodeString(1606637086, 6L, null, 1), state.Text));
							}
							break;
						}
						case SubscriptionAction.Resubscribe:
							// Sent for every Resubscribe item, whatever the symbol's count.
							Send(string.Format(SubscriptionState.DecodeString(1606637070, 7L, null, 5), state.Text));
							break;
						case SubscriptionAction.Remove:
						{
							int removedCount;
							// Deletes the entry whatever its count and always sends the command,
							// even when the symbol was not present.
							subscriptionCounts.TryRemove(state.go.Symbol, out removedCount);
							object message = SymbolSelectionForm.ႣႰ<string, object>(SubscriptionState.DecodeString(1606637086, 2L, null, 1), state.Text, 785, 772);
							AccountParametersPanel.LogDebug<object, Logger, string>(PropertyGridView.GetLogger(913, 945), LannoVia.Properties.Resources.Ⴄ(1, 0L, 435264857), (string)message, 765, 694);
							Send(message as string);
							break;
						}
						}
						Thread.Sleep(100);
					}
				}
				while (state != null);

				SocketExtensions.Ⴈ(100, 699, 738);
			}
		}

		/// <summary>
		/// Empty messages are dropped. Nothing is written when no socket is set, and socket
		/// exceptions are logged rather than thrown, so the worker loop keeps running.
		/// </summary>
		private static void Send(string message)
		{
			if (LannoVia.Resources.ErrCodes.ႨႨ<string>(message, 610, 615))
			{
				return;
			}
			Array array = SymbolSelectionDialog.ႣႰ<Encoding, string>(LannoVia.Properties.Resources.ႷႼ('ș', 'Ȯ'), PropertyGridView.CombinePath<string, string>(message, LannoVia.Resources.ErrCodes.Ⴈ(message, 8, 1275629531), '͐', 'ͱ'), 295, 'ſ');
			try
			{
				if (array is byte[] && socket != null)
				{
					socket.Send((byte[])array);
				}
			}
			catch (Exception ex)
			{
				Logger.DFIWBank.Error(ex);
			}
		}

		/// <summary>
		/// Guarded by queueLock and used as a FIFO, adding at the end and removing at index 0.
		/// </summary>
		private static readonly List<SubscriptionState> queue = new List<SubscriptionState>();

		private static readonly object queueLock = new object();

		private static readonly ThreadSafeBool stopRequested = new ThreadSafeBool(false);

		/// <summary>
		/// Keyed by SymbolSelection.Symbol and written only by the worker, apart from callers that
		/// change the dictionary returned by GetSubscriptionCounts.
		/// </summary>
		private static readonly ConcurrentDictionary<string, int> subscriptionCounts = new ConcurrentDictionary<string, int>();

		private static readonly ConcurrentDictionary<string, string> symbolValues = new ConcurrentDictionary<string, string>();

		private static readonly ConcurrentDictionary<string, string> symbolAliases = new ConcurrentDictionary<string, string>();

		private static Socket socket;

		private static Thread workerThread;

		private static LannoVia.LannoVia feed;
	}
}
