/*
 * Runs one below-normal-priority background thread that, until a shared stop flag is set,
 * repeatedly dispatches delayed quotes and then invokes expired multi-leg handlers. Initialize
 * clears the flag and starts the thread, and Terminate sets the flag and waits for the thread to
 * finish.
 */
namespace DataFeed
{
    using calneVo;

    public static class TickCaches
    {
        private static System.Threading.Thread workerThread;
        private static readonly ThreadSafeBool stopRequested = new ThreadSafeBool(false);

        public static void Initialize()
        {
            // Clearing the flag lets Initialize start a working loop again after an earlier
            // Terminate.
            stopRequested.Value = false;
            workerThread = new System.Threading.Thread((System.Threading.ThreadStart) delegate {
                ProcessLoop();
            }) {
                Priority = System.Threading.ThreadPriority.BelowNormal,
                Name = "TickCaches"
            };
            workerThread.Start();
        }

        public static void Terminate()
        {
            stopRequested.Value = true;
            if (workerThread != null)
            {
                // Waits up to 10000 ms for the current pass to end before forcing the thread down.
                if (!workerThread.Join(10000))
                {
                    workerThread.Abort();
                }
            }
        }

        private static void ProcessLoop()
        {
            // The flag is read once per pass, so a stop takes effect only after both calls return.
            while (!stopRequested.Value)
            {
                TickCache.DispatchDelayedQuotes();
                MultiLegTickCache.InvokeExpiredHandlers();
            }
        }
    }
}
