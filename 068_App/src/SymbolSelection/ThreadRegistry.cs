/*
 * Keeps at most one receive thread per FeedSession2 in a concurrent dictionary. StartWorker
 * registers a session and starts its thread. ReceiveLoop polls the session's socket, decodes each
 * received chunk and passes the text to HandleMessage, sleeping 10 ms when idle. A loop ends when
 * StopRequested is set, when StopWorker removes its session, or when the socket is disposed.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using calneVo;
using zalneBex;

namespace App.SymbolSelection
{
    internal static class ThreadRegistry
    {
        /// <summary>
        /// Shared by every worker. Setting it ends all loops at their next pass.
        /// </summary>
        internal static readonly ThreadSafeBool StopRequested = new ThreadSafeBool(false);

        private static ConcurrentDictionary<FeedSession2, Thread> workers = new ConcurrentDictionary<FeedSession2, Thread>();

        internal static void StartWorker(FeedSession2 session)
        {
            WorkerState state = new WorkerState { Session = session };
            // ContainsKey is only a quick reject; TryAdd below is what stops two racing callers
            // from registering the same session.
            if (state.Session == null || workers.ContainsKey(state.Session)) return;

            state.WorkerThread = new Thread(state.RunReceiveLoop);
            // If another caller registered the session first, this thread is never started.
            if (!workers.TryAdd(state.Session, state.WorkerThread)) return;
            state.WorkerThread.Start();
        }

        internal static void StopWorker(FeedSession2 session)
        {
            if (session == null) return;

            Thread thread;
            // Removing the entry is the per-session stop signal. The loop sees it at its next
            // pass, but the thread is not joined here.
            workers.TryRemove(session, out thread);
        }

        private static void ReceiveLoop(FeedSession2 session)
        {
            if (session == null) return;
            // Each Receive reads at most 32768 bytes, so longer data reaches HandleMessage across
            // several calls.
            byte[] buffer = new byte[32768];

            while (!StopRequested.Value)
            {
                try
                {
                    if (!workers.ContainsKey(session)) return;

                    bool received = false;
                    // Receive is called only when Available is positive, so it does not block; a
                    // null socket counts as nothing available.
                    int available = session.Socket != null ? session.Socket.Available : 0;
                    if (available > 0)
                    {
                        int count = session.Socket.Receive(buffer);
                        if (count > 0)
                        {
                            received = true;
                            string message = FeedSession.GetEncoding(414, 412).GetString(buffer, 0, count);
                            session.HandleMessage(message);
                        }
                    }

                    if (!received)
                    {
                        // The short sleep keeps an idle loop from spinning a CPU core.
                        Thread.Sleep(10);
                    }
                }
                catch (ObjectDisposedException ex)
                {
                    // A disposed socket is never read again, so the loop ends here instead of
                    // failing on every pass.
                    Logger.DFIQFeed.Error(ex);
                    return;
                }
                catch (Exception ex)
                {
                    Logger.DFIQFeed.Error(ex);
                    // Other errors are logged and the loop keeps running after a pause.
                    Thread.Sleep(10);
                }
            }
        }

        private sealed class WorkerState
        {
            public FeedSession2 Session;
            public Thread WorkerThread;

            internal void RunReceiveLoop()
            {
                ReceiveLoop(Session);
            }

            internal Thread GetOrUpdateThread(FeedSession2 session, Thread existing)
            {
                // Both arguments are ignored and the thread stored in this state is returned.
                return WorkerThread;
            }
        }
    }
}
