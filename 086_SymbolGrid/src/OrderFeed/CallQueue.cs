/*
 * A static background worker drains a concurrent queue of items and, for each, opens or closes a
 * feed session. Enqueue packs a state, label, handler and session into a SharedHelpers item.
 * StartWorker launches a below-normal-priority background thread that runs ProcessQueue, which
 * polls the queue until stopRequested reads true. StopWorker sets that flag and then stops and
 * forgets the thread.
 */
using System.Collections.Concurrent;
using System.Threading;
using calneVo;

namespace OrderFeed
{
    static internal class CallQueue
    {
        private static ConcurrentQueue<SharedHelpers> queue = new ConcurrentQueue<SharedHelpers>();

        private static readonly ThreadSafeBool stopRequested = new ThreadSafeBool(false);

        /// <summary>
        /// This is null until StartWorker runs, and StopWorker resets it to null.
        /// </summary>
        private static Thread worker = null;

        public static int PendingCount
        {
            get
            {
                return queue.Count;
            }
        }

        public static void StartWorker()
        {
            ComparisonHelper.SetFlag(stopRequested, false, 797, '\u0301');
            Thread pr = new Thread(ProcessQueue);
            SymbolDetailsPanel.SetName(pr, BrokerSymbolSelectionWindow.ResolveCachedStringA(typeof(SymbolBrowserControl.SelectedIdsContext), 6, 548267963), '\u0008', 'W');
            ComparisonHelper.SetPriority(pr, ThreadPriority.BelowNormal, '\u0012', 31);
            pr.IsBackground = true;
            worker = pr;
            worker.Start();
        }

        public static void StopWorker()
        {
            ComparisonHelper.SetFlag(stopRequested, true, 129, '\u00DD');
            if (worker != null)
            {
                ComparisonHelper.StopThread(worker, 403, '\u01F2');
                worker = null;
            }
        }

        public static void ProcessQueue()
        {
            // The flag is checked once per pass, so a stop takes effect only after the current
            // item and its sleep finish.
            while (!stopRequested.Value)
            {
                SharedHelpers elem = null;
                // If TryDequeue fails, elem stays null and the loop falls through to the pause
                // below.
                if (queue.Count > 0)
                {
                    queue.TryDequeue(out elem);
                }

                if (elem == null)
                {
                    // On an empty queue the loop pauses briefly and polls again.
                    PriceQuote.PauseBriefly(75, 558, '\u0216');
                    continue;
                }

                ItemState state = elem.Primary;
                if (state == ItemState.Open)
                {
                    if (FeedSession.Session != null)
                    {
                        // The session is created only while FeedSession.Session is non-null;
                        // otherwise the Open item is dropped.
                        elem.Context = new FeedSession(SymbolEditor.ConcatStrings(elem.Label, MarginSummary.GetNewLine('\u0361', 836), 787, '\u032D'), elem.Secondary);
                    }
                }
                else if (state == ItemState.Close)
                {
                    // A Close for an item with no session does nothing.
                    if (elem.Context != null)
                    {
                        elem.Context.Close();
                        elem.Context = null;
                    }
                }
                else
                {
                    SymbolDetailsPanel.GetLogger(791, '\u0315').Error(Loader.GetString(1704878198, typeof(Obbeno.Obbeno.PositionCallbackRunner), null, 2));
                }

                // This fixed 75 ms sleep after each handled item caps the processing rate.
                Thread.Sleep(75);
            }
        }

        public static void Enqueue(ItemState state, string label, ItemHandler handler, FeedSession session)
        {
            // Only Open requests are refused by this check, so Close requests are always queued.
            if (SymbolEditor.GetBoolValue(stopRequested, 47, 41) && state == ItemState.Open)
            {
                return;
            }

            SharedHelpers item = new SharedHelpers();
            item.Primary = state;
            item.Label = label;
            item.Secondary = handler;
            item.Context = session;
            queue.Enqueue(item);
        }
    }
}
