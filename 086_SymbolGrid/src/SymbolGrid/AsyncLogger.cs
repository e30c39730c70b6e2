using System.Collections.Concurrent;
using System.Security;
using System.Threading;
using calneVo;

namespace SymbolGrid
{
	internal static class AsyncLogger
	{
		public static int PendingCount()
		{
			return AsyncLogger._queue.Count;
		}

		public static void StartWorker()
		{
			Obbeno.Resources.Errors.SetValue<ThreadSafeBool>(AsyncLogger._stopped, false, 920, 'Ϋ');
			Thread thread = new Thread(new ThreadStart(AsyncLogger.ProcessEntries));
			Obbeno.Resources.Errors.SetName<string, Thread>(thread, SymbolSelectionDialog.GetCachedString(911227908, 3L, 1, 10), 26, 4);
			thread.Priority = ThreadPriority.BelowNormal;
			thread.IsBackground = true;
			AsyncLogger._workerThread = thread;
			AsyncLogger._workerThread.Start();
		}

		public static void StopWorker()
		{
			Obbeno.Resources.Errors.SetValue<ThreadSafeBool>(AsyncLogger._stopped, true, 529, 'Ȣ');
			if (AsyncLogger._workerThread != null)
			{
				ValueTriple.Join<Thread>(AsyncLogger._workerThread, 786, 794);
				AsyncLogger._workerThread = null;
			}
		}

		public static void ProcessEntries()
		{
			while (!AsyncLogger._stopped.Value)
			{
				LogEntry entry = null;
				// Drains every queued entry before checking the stop flag again, so a stop takes
				// effect only after the current backlog is handled.
				while (AsyncLogger._queue.Count > 0)
				{
					if (!AsyncLogger._queue.TryDequeue(out entry))
					{
						entry = null;
					}
					// A failed dequeue leaves entry null and ends the drain loop; the outer loop
					// retries on its next pass.
					if (entry == null)
					{
						break;
					}
					LogLevel level = entry.Level;
					if (level == LogLevel.Connect)
					{
						// Connect entries are dropped without opening anything while
						// FeedBridge.Client is null.
						if (FeedBridge.Client != null)
						{
							// Stores the new connection on the entry, so a later Disconnect entry
							// must carry that same FeedBridge as its target.
							entry.Target = new FeedBridge(CollectionChecks.Concat<string, object>(entry.Message, ValueTriple.GetUserDataPath(746, 701), 352, 369), entry.Category);
						}
					}
					else if (level == LogLevel.Disconnect)
					{
						if (entry.Target != null)
						{
							entry.Target.Disconnect();
							entry.Target = null;
						}
					}
					else
					{
						LiquiditySummary.SelectLogger(550, 622).Error(CollectionChecks.ႠႥ(20, 2, 1019075579, 6));
					}
					// Pauses 75 ms after each entry, so a backlog of 20 entries takes at least 1.5
					// seconds to drain.
					Thread.Sleep(75);
					entry = null;
				}
				Obbeno.Resources.Obbeno.Sleep(75, 122, '\u001D');
			}
		}

		public static void Enqueue(LogLevel level, string message, ConnectionState category, FeedBridge target)
		{
			// After a stop, only Connect requests are refused; Disconnect and other levels are
			// still queued.
			if (ValueTriple.GetBoolValue<ThreadSafeBool>(AsyncLogger._stopped, 990, 943) && level == LogLevel.Connect)
			{
				return;
			}
			LogEntry entry = new LogEntry
			{
				Level = level,
				Message = message,
				Category = category,
				Target = target
			};
			AsyncLogger._queue.Enqueue(entry);
		}

		[SecuritySafeCritical]
		static AsyncLogger()
		{
			Bootstrap.Ⴓ();
			AsyncLogger._queue = new ConcurrentQueue<LogEntry>();
			AsyncLogger._stopped = new ThreadSafeBool(false);
			AsyncLogger._workerThread = null;
		}

		private static ConcurrentQueue<LogEntry> _queue;

		private static readonly ThreadSafeBool _stopped;

		private static Thread _workerThread;
	}
}
