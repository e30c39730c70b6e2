/*
 * Runs a static background worker that drains a concurrent queue of StringTable requests. Enqueue
 * adds requests, Start launches a below-normal-priority background thread running ProcessQueue,
 * and Stop sets a shared flag and joins that thread. The worker takes one item per pass and sleeps
 * 75 ms between passes. A HistoricalData item stores a new ClientSession in its Cache when
 * ClientSession.ActiveClient is set, and otherwise logs an error. A Usage item closes and clears
 * its Cache.
 */
using System.Collections.Concurrent;
using System.Threading;
using calneVo;
using Obbeno.Properties;

namespace SymbolGrid
{
    internal static class AsyncLogger
    {
        private static ConcurrentQueue<StringTable> queue;

        /// <summary>
        /// Shared by callers and the worker: it is checked at the top of each loop pass, and once
        /// set, Enqueue rejects HistoricalData requests.
        /// </summary>
        private static readonly ThreadSafeBool stopRequested;

        private static Thread workerThread;

        public static int PendingCount
        {
            get
            {
                return queue.Count;
            }
        }

        public static void Start()
        {
            stopRequested.Value = false;
            var thread = new Thread(ProcessQueue);
            thread.Name = SymbolSelectionForm.DecodeString(6, 10, null, 1413243615);
            thread.Priority = ThreadPriority.BelowNormal;
            // A background thread does not keep the process alive if Stop is never called.
            thread.IsBackground = true;
            workerThread = thread;

            workerThread.Start();
        }

        public static void Stop()
        {
            stopRequested.Value = true;

            // Calling Stop before Start, or calling it twice, only sets the flag.
            if (workerThread == null)
            {
                return;
            }

            // The flag is read only at the top of the loop, so Join can wait for one item and one
            // 75 ms sleep.
            workerThread.Join();

            workerThread = null;
        }

        public static void ProcessQueue()
        {
            StringTable result;

            while (true)
            {
                if (stopRequested.Value)
                {
                    return;
                }

                result = null;

                if (queue.Count > 0)
                {
                    if (!queue.TryDequeue(out result))
                    {
                        result = null;
                    }
                }

                if (result == null)
                {
                    Thread.Sleep(75);
                    continue;
                }

                // Items with any other level are dequeued and dropped.
                switch (result.Options)
                {
                    case LogLevel.HistoricalData:
                        if (ClientSession.ActiveClient != null)
                        {
                            result.Cache = new ClientSession(result.Title + Resources.GetString(556, 'ɖ'), result.Handler);
                        }
                        else
                        {
                            OrderRecord.GetObbenoLogger(231, 200).Error(ComboBoxExtensions.DecodeText(8, 25, 361907228, 2));
                        }
                        break;
                    case LogLevel.Usage:
                        if (result.Cache != null)
                        {
                            result.Cache.Close();
                            result.Cache = null;
                        }
                        break;
                }

                Thread.Sleep(75);
            }
        }

        public static void Enqueue(LogLevel level, string title, ExtraData handler, ClientSession session)
        {
            // Usage requests are still queued after a stop, so cleanup work is not refused.
            if (stopRequested.Value && level == LogLevel.HistoricalData)
            {
                return;
            }

            queue.Enqueue(new StringTable
            {
                Options = level,
                Title = title,
                Handler = handler,
                Cache = session
            });
        }

        static AsyncLogger()
        {
            Resources.Initialize();
            queue = new ConcurrentQueue<StringTable>();
            stopRequested = new ThreadSafeBool(false);
            workerThread = null;
        }
    }
}
