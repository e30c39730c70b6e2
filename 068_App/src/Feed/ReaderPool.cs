/*
 * Runs one background polling thread per MessageHub session, reading bytes from the session's
 * socket and passing each decoded chunk to the session's RaiseMessage. StartReader records a
 * thread in the shared readers dictionary before starting it, and StopReader only removes that
 * entry. Each loop checks for its own entry on every pass and exits once the entry is gone.
 * Setting Running to true ends every loop at its next check.
 */
using System;
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using zalneBex;
using calneVo;

namespace App.Feed
{
    internal static class ReaderPool
    {
        internal static readonly calneVo.ThreadSafeBool Running;
        /// <summary>
        /// Maps each session to its reader thread; an entry being present is what keeps that
        /// session's loop alive.
        /// </summary>
        private static System.Collections.Concurrent.ConcurrentDictionary<MessageHub, System.Threading.Thread> readers;

        static ReaderPool()
        {
            MessageHub.RegisterResourceResolver();
            Running = new calneVo.ThreadSafeBool(false);
            readers = new System.Collections.Concurrent.ConcurrentDictionary<MessageHub, System.Threading.Thread>();
        }

        internal static void StartReader(MessageHub session)
        {
            ReaderContext context = new ReaderContext();
            context.Session = session;
            if (context.Session == null)
            {
                return;
            }
            // A session that already has an entry is ignored, so this check allows one reader
            // thread per session.
            if (readers.ContainsKey(context.Session))
            {
                return;
            }
            context.Worker = new System.Threading.Thread(context.RunReader);

            // If another caller added the session after the check above, the update delegate
            // stores this context's new thread over the existing one.
            readers.AddOrUpdate(context.Session, context.Worker, context.KeepExistingThread);
            QuoteRecord.StartThread<System.Threading.Thread>(context.Worker, 398, 485);
        }
        internal static void StopReader(MessageHub session)
        {
            if (session == null)
            {
                return;
            }
            // The thread is not stopped here; its loop sees the missing key on its next pass and
            // returns.
            readers.TryRemove(session, out System.Threading.Thread worker);
        }
        private static void ReadLoop(MessageHub session)
        {
            if (session == null)
            {
                return;
            }
            // One 32 KB buffer is reused for every read of this session, and only the first count
            // bytes are decoded each time.
            byte[] buffer = new byte[32768];
            // The loop runs while Running is false, which is its initial value, so setting it to
            // true stops every reader.
            while (!Running.Value)
            { 
                try
                {
                    if (!readers.ContainsKey(session))
                    {
                        return;
                    }
                    bool received = false;
                    if (session != null)
                    {
                        Socket socket = session.ClientSocket;
                        int available = 0;
                        if (socket != null)
                        {
                            available = QuoteRecord.GetAvailableBytes<Socket>(socket, 'ʁ', 710);
                        }
                        if (available > 0)
                        {
                            int count = ChartDataCache.ReceiveInto<System.Net.Sockets.Socket>(socket, buffer, 506, 448);
                            if (count > 0)
                            {
                                received = true;
                                string text = IQFeed.Resources.IQFeed.DecodeBytes<System.Text.Encoding>(ChartDataCache.GetEncoding('\u009F', 247), buffer, 0, count, 333, 358) as string;
                                session.RaiseMessage(text);
                            }
                        }
                    }
                    if (!received)
                    {
                        // Sleeping 10 ms when no data arrived keeps the polling loop from spinning
                        // the CPU.
                        System.Threading.Thread.Sleep(10);
                    }
                }
                catch (ObjectDisposedException e)
                {
                    // A disposed socket is never read again, so the loop ends here instead of
                    // failing on every pass.
                    Logger.DFIQFeed.Error(e);
                    return;
                }
                catch (Exception e)
                {
                    Logger.DFIQFeed.Error(e);
                    // Other errors are logged, and the loop retries after the same 10 ms pause
                    // instead of ending.
                    System.Threading.Thread.Sleep(10);
                }
            }
        }

        /// <summary>
        /// Carries the session and its thread so the thread start delegate and the AddOrUpdate
        /// callback can reach them.
        /// </summary>
        private sealed class ReaderContext
        {
            public MessageHub Session;
            public System.Threading.Thread Worker;

            static ReaderContext()
            {
                MessageHub.RegisterResourceResolver();
            }

            internal void RunReader()
            {
                ReadLoop(Session);
            }

            internal System.Threading.Thread KeepExistingThread(MessageHub session, System.Threading.Thread existing)
            {
                // Ignores both arguments and returns this context's Worker, so the dictionary ends
                // up holding the newly created thread.
                return Worker;
            }
        }
    }
}
