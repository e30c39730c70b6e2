/*
 * Two polling loops move text from client sockets to per-state handlers. ReceiveLoop reads
 * whatever bytes each session's socket has ready, splits them into lines with that session's
 * parser and queues each line with its session on IncomingMessages, then signals EnqueueSignal.
 * SendLoop waits on that signal, drains the queue and dispatches each line by the session's State
 * at dispatch time. It queues NewOrder and EditOrder lines on OutgoingBatches and FailedBatches,
 * which it drains later, when DataReady is set. Both loops run while IsRunning.Value is false.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

using calneVo;
using zalneBex;

namespace SymbolGrid
{
    internal sealed partial class ClientSession
    {
        /// <summary>
        /// Polls every session in turn rather than blocking on one socket, so one quiet connection
        /// does not stall the others.
        /// </summary>
        public static void ReceiveLoop()
        {
            // One 1024-byte buffer is reused for every socket, so each Receive call returns at
            // most 1024 bytes and the lines must be split out before the next socket is read.
            byte[] buffer = new byte[1024];
            int lastWarningTick = 0;

            while (!IsRunning.Value)
            {
                try
                {
                    // idle stays true only when no socket produced bytes in this pass; pingFlag
                    // records that a line was dropped because its session was in the Data or Ping
                    // state.
                    bool idle = true;
                    bool pingFlag = false;

                    foreach (KeyValuePair<Socket, ClientSession> e in Sessions)
                    {
                        Socket soc = e.Key;
                        ClientSession val = e.Value;
                        if (soc == null)
                            continue;

                        if (!soc.Connected)
                            continue;

                        if (val == null)
                            continue;

                        if (val.parser.options == null)
                            continue;

                        // Skips a socket that has left Sessions by the time the enumeration
                        // reaches it.
                        if (!Sessions.ContainsKey(soc))
                            continue;

                        try
                        {
                            // Receive is called only when bytes are already available, so the loop
                            // never blocks on a quiet socket.
                            if (soc.Available < 1)
                                continue;

                            int receivedCount = soc.Receive(buffer);
                            if (receivedCount <= 0)
                                continue;

                            idle = false;

                            foreach (string line in val.parser.options.SplitLines(buffer, receivedCount))
                            {
                                // Lines arriving while the session is in the Data or Ping state
                                // are not queued; they only raise pingFlag for the throttled
                                // warning below.
                                if (val.State == FeedListener.Data || val.State == FeedListener.Ping)
                                {
                                    pingFlag = true;
                                    continue;
                                }

                                Tuple<ClientSession, string> newMessage = new Tuple<ClientSession, string>(val, line);
                                IncomingMessages.Enqueue(newMessage);
                            }
                        }
                        catch (ObjectDisposedException ex)
                        {
                            // A failure on one socket is logged and the loop moves on to the next
                            // session.
                            Logger.DFObbeno.Error(ex);
                        }
                        catch (Exception ex)
                        {
                            Logger.DFObbeno.Error(ex);
                        }
                    }

                    // With no data from any socket, the loop sleeps 50 ms before polling again
                    // instead of spinning.
                    if (idle)
                    {
                        Thread.Sleep(50);
                        continue;
                    }

                    // Wakes SendLoop only when there is queued work.
                    if (IncomingMessages.Count > 0)
                    {
                        EnqueueSignal.Set();
                    }

                    // TickCount is in milliseconds, so this warns at most about every 10 s: with
                    // lastWarningTick 5000, a tick of 15001 gives 10001 > 10000 and logs the queue
                    // size.
                    if (pingFlag && Environment.TickCount - lastWarningTick > 10000)
                    {
                        Logger.DFObbeno.WarnFormat(Obbeno.Properties.Resources.DecodeString(null, 1123797957, 7), new object[]
                        {
                            IncomingMessages.Count
                        });

                        lastWarningTick = Environment.TickCount;
                    }
                }
                catch (Exception ex)
                {
                    Logger.DFObbeno.Error(ex);
                }
            }
        }

        private static void SendLoop()
        {
            while (!IsRunning.Value)
            {
                // WaitOne(0) checks DataReady without blocking, so queued batches are handled
                // before new incoming lines.
                if (DataReady.WaitOne(0))
                {
                    try
                    {
                        Tuple<ClientSession, string, string[]> batch = null;

                        // FailedBatches, filled by EditOrder lines, is drained through
                        // ApplyOrderMessage before OutgoingBatches is drained through
                        // ProcessMessage.
                        while (FailedBatches.TryDequeue(out batch))
                        {
                            if (batch == null)
                            {
                                continue;
                            }

                            ApplyOrderMessage(batch.Item1, batch.Item2, batch.Item3);
                        }

                        while (OutgoingBatches.TryDequeue(out batch))
                        {
                            if (batch == null)
                            {
                                continue;
                            }

                            ProcessMessage(batch.Item1, batch.Item2, batch.Item3);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.DFObbeno.Error(ex);
                    }
                    finally
                    {
                        // DataReady is set again even after an exception, so the batch queues are
                        // checked on the next pass.
                        DataReady.Set();
                    }
                }

                // Waits at most 50 ms for ReceiveLoop to signal new lines, then loops so the batch
                // queues are rechecked.
                if (!EnqueueSignal.WaitOne(50))
                {
                    continue;
                }

                while (IncomingMessages.Count > 0)
                {
                    try
                    {
                        Tuple<ClientSession, string> item = null;

                        // Count may have dropped since the loop condition was read; a failed
                        // TryDequeue leaves item null and the loop re-checks Count.
                        if (IncomingMessages.Count > 0)
                        {
                            IncomingMessages.TryDequeue(out item);
                        }

                        if (item == null)
                        {
                            continue;
                        }

                        ClientSession session = item.Item1;
                        string message = item.Item2;
                        // StringSplitOptions.None keeps empty fields, so field positions stay
                        // fixed when adjacent delimiters occur.
                        string[] fields = message.Split(Delimiters, StringSplitOptions.None);

                        // The session's current State, not its state when the line arrived,
                        // decides the handler.
                        switch (session.State)
                        {
                            case FeedListener.Data:
                                ParseTick(ref session, ref message, ref fields);
                                break;
                            case FeedListener.Ping:
                                ProcessPing(ref session, ref message, ref fields);
                                break;
                            case FeedListener.NewOrder:
                                // Order lines are deferred to the batch queues that are drained
                                // when DataReady is set.
                                OutgoingBatches.Enqueue(new Tuple<ClientSession, string, string[]>(session, message, fields));
                                break;
                            case FeedListener.EditOrder:
                                FailedBatches.Enqueue(new Tuple<ClientSession, string, string[]>(session, message, fields));
                                break;
                            case FeedListener.CancelOrder:
                                ResetState(ref session, ref message, ref fields);
                                break;
                            case FeedListener.CancelAllOrders:
                                ProcessMessage(ref session, ref message, ref fields);
                                break;
                            case FeedListener.HistoryOrders:
                                ApplyAccountDetails(ref session, ref message, fields);
                                break;
                            case FeedListener.Charts:
                                StoreTicks(ref session, ref message, fields);
                                break;
                            default:
                                // Lines for an unhandled state are logged with the message text
                                // and dropped.
                                Logger.DFObbeno.Error(string.Format(LineSplitter.DecodeString(1, typeof(ButtonResources), 1841839650), message));
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.DFObbeno.Error(ex);
                    }
                }
            }
        }
    }
}
