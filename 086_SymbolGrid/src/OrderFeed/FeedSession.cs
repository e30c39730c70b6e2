using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using DataFeed;
using calneVo;
using renlaVel;
using beeHistoricalData;
using zalneBex;
using Obbeno.Properties;
using Obbeno.Resources;
using ThreadPriority = System.Threading.ThreadPriority;

namespace OrderFeed
{
    internal sealed partial class FeedSession
    {
        #region Fields & Properties

        internal static readonly ConcurrentDictionary<Socket, FeedSession>  ActiveConnections;
        internal static         AutoResetEvent ConnectGate;
        internal static readonly ThreadSafeBool IsRunning;
        internal static readonly ConcurrentQueue<string>PendingMessages;
        internal static          Obbeno.Obbeno         Session;
        private static          AutoResetEvent WakeSignal;
        private static          Thread        ReceiveThread;
        private static          Thread        SendThread;
        private static readonly char[] DashSeparator;
        private static          ConcurrentQueue<Tuple<FeedSession, string>>         PendingWrites;
        private static          ConcurrentQueue<Tuple<FeedSession, string, string[]>> ParseQueue;
        private static          ConcurrentQueue<Tuple<FeedSession, string, string[]>> CompletedRequests;
        private static          object SyncRoot;
        private static          List<FeedSession> ActiveSessions;
        private static          SymbolSelectionCache SymbolCache;
        private static readonly char[] PipeSeparator;
        private static          ConcurrentDictionary<string, double>                        LastPrices;
        private static readonly ThreadSafeLong                                              Sequence;
        private static readonly ConcurrentDictionary<string, Tick>                          LatestTicks;
        private readonly        string                                                      host;
        private readonly        ItemHandler                                                 owner;
        private                 string                                                      endpoint = string.Empty;
        public readonly         ThreadSafeBool                                              IsClosed = new ThreadSafeBool(false);
        private                 Socket                                                      socket;
        private readonly        byte[]                                                      receiveBuffer = new byte[1024];
        private                 LineSplitter                                                lookup;

        #endregion

        public static void AddConnectedHandler(ConnectedHandler handler)
        {
            object current = ConnectedHandlers;
            while (true)
            {
                Delegate previous = current as ConnectedHandler, combined;
                combined = Delegate.Combine(previous, handler);
                // Lock-free add: if another thread replaced the delegate between the read and the
                // exchange, CompareExchange returns that newer value and the loop retries the
                // combine against it, so no concurrent subscription is lost.
                current = Interlocked.CompareExchange(ref ConnectedHandlers, (ConnectedHandler) combined, (ConnectedHandler) previous);
                if (!ReferenceEquals(current, previous))
                {
                    continue;
                }

                break;
            }
        }

        private static  ConnectedHandler        ConnectedHandlers;
        /// <summary>
        /// Same retry pattern as the add methods. Removing a handler that was never added leaves
        /// the list unchanged, and the exchange still succeeds.
        /// </summary>
        public static void RemoveConnectedHandler(ConnectedHandler handler)
        {
            Delegate current = ConnectedHandlers;
            while (true)
            {
                Delegate previous = current as ConnectedHandler, remaining;

                remaining = Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref ConnectedHandlers, remaining as ConnectedHandler, (ConnectedHandler) previous);
                if (!ReferenceEquals(current as ConnectedHandler, previous as ConnectedHandler))
                {
                    continue;
                }

                break;
            }
        }

        private static MessageHandler                MessageCallback;
        public static void AddMessageReceivedHandler(MessageHandler handler)
        {
            object current = MessageCallback;
            while (true)
            {
                Delegate previous = current as MessageHandler, combined;
                combined = Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref MessageCallback, (MessageHandler) combined, (MessageHandler) previous);
                if (!ReferenceEquals(current as MessageHandler, previous as MessageHandler))
                {
                    continue;
                }

                break;
            }
        }

        /// <summary>
        /// Removal retries until no other thread has swapped MessageCallback in the meantime.
        /// Removing the last handler leaves the field null.
        /// </summary>
        public static void RemoveMessageReceivedHandler(MessageHandler handler)
        {
            object current = MessageCallback;
            while (true)
            {
                var previous = current as Delegate;
                object remaining;

                remaining = Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref MessageCallback, remaining as MessageHandler, previous as MessageHandler);
                if (!ReferenceEquals(current as MessageHandler, previous as MessageHandler))
                {
                    continue;
                }

                break;
            }
        }

        private static DisconnectedHandler                   DisconnectedHandlers;
        public static void AddDisconnectedHandler(DisconnectedHandler handler)
        {
            Delegate current = DisconnectedHandlers;
            while (true)
            {
                Delegate previous = current as DisconnectedHandler, combined;
                combined = Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref DisconnectedHandlers, combined as DisconnectedHandler, previous as DisconnectedHandler);
                if (!ReferenceEquals(current as DisconnectedHandler, previous))
                {
                    continue;
                }

                break;
            }
        }

        public static void RemoveDisconnectedHandler(DisconnectedHandler handler)
        {
            Delegate current = DisconnectedHandlers;
            while (true)
            {
                Delegate previous = current as DisconnectedHandler, remaining;

                remaining = Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref DisconnectedHandlers, remaining as DisconnectedHandler, previous as DisconnectedHandler);
                if (!ReferenceEquals(current as DisconnectedHandler, previous as DisconnectedHandler))
                {
                    continue;
                }

                break;
            }
        }
        #region Constructor

        /// <summary>
        /// The session joins ActiveSessions under SyncRoot before Connect runs. A session whose
        /// connect fails therefore stays listed until Close removes it.
        /// </summary>
        public FeedSession(string host, ItemHandler owner)
        {
            var syncRoot = SyncRoot;
            var lockTaken = false;
            try
            {
                Monitor.Enter(syncRoot, ref lockTaken);
                ActiveSessions.Add(this);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(syncRoot);
                }
            }

            this.owner = owner;
            this.host = host;
            Connect();
        }
        #endregion
        #region Close

        public void Close()
        {
            Socket closing;

            // A null socket means the session is already closed or never connected. Returning here
            // makes repeated Close calls log only.
            if (socket == null)
            {
                Logger.DFObbeno.Error(PriceQuote.DecodeString(1267796551, 4, 9));
                return;
            }

            try
            {
                // ActiveConnections is keyed by the socket, so the entry must be removed while the
                // field still holds it. The field is cleared right after.
                if (ActiveConnections.TryRemove(socket, out var _))
                {
                    Logger.DFObbeno.Info(BrokerSymbolSelectionWindow.ResolveCachedStringA(typeof(Obbeno.Obbeno.OptionChainLoader), 4, 548267994));
                }

                closing = socket;
                socket  = null;
                // Shutdown is attempted only on a connected socket, since it fails on an
                // unconnected one.
                if (closing.Connected)
                {
                    closing.Shutdown(SocketShutdown.Both);
                }

                closing.Disconnect(false);
                closing.Close();
                closing.Close();
                closing = null;
            }
            catch (Exception ex)
            {
                Logger.DFObbeno.Error(ex);
            }
            finally
            {
                // The session is removed from ActiveSessions in finally, so it is dropped from the
                // list even if shutting down the socket throws.
                var syncRoot = SyncRoot;
                var lockTaken = false;
                try
                {
                    Monitor.Enter(syncRoot, ref lockTaken);
                    ActiveSessions.Remove(this);
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(syncRoot);
                    }
                }
            }
        }
        #endregion
        #region Connect

        private void Connect()
        {
            try
            {
                socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // The socket is registered before the connect attempt. On failure it is closed but
                // stays in ActiveConnections.
                ActiveConnections.TryAdd(socket, this);
                // With lingering off, Close returns at once and unsent data is discarded.
                socket.LingerState = new LingerOption(false, 0);
                // Disables Nagle batching so small requests go out immediately.
                socket.NoDelay = true;
                socket.SendTimeout = 1000;
                // A 10 ms receive timeout keeps reads short, so a blocking receive returns quickly
                // when no data is waiting.
                socket.ReceiveTimeout = 10;
                try
                {
                    // Connect errors are swallowed here. Success is judged only by
                    // socket.Connected below.
                    socket.Connect(@"FIN", 5333);
                }
                catch
                {
                    // ignored
                }

                // On failure the session is marked closed and the status text is both queued in
                // PendingMessages and raised to MessageCallback listeners.
                if (!socket.Connected)
                {
                    IsClosed.Value = true;
                    socket.Close();
                    socket.Close();
                    socket = null;

                    var message = BrokerSymbolSelectionWindow.ResolveCachedStringB(6, '*', 275942479) + host;
                    PendingMessages.Enqueue(message);
                    MessageCallback?.Invoke(this, message);
                }
                else
                {
                    lookup = new LineSplitter();
                    // The first bytes sent on a new connection are the host string, encoded as
                    // ASCII.
                    socket.Send(Encoding.ASCII.GetBytes(host));
                }
            }
            catch (Exception ex)
            {
                var message = ex.Message;
                // Appends the CallQueue pending count to the exception text so the reported
                // message carries it.
                message += @"     " + CallQueue.PendingCount();
                // Any exception while setting up marks the session closed. Only listeners are
                // notified; nothing is queued in PendingMessages.
                IsClosed.Value = true;
                MessageCallback?.Invoke(this, message);
            }
        }
        #endregion
        #region GetLastResponse

        public string GetLastResponse()
        {
            var response = endpoint;
            return response;
        }
        #endregion
        #region GetOwner

        public ItemHandler GetOwner()
        {
            return owner;
        }
        #endregion
        #region Host

        public string Host()
        {
            return host;
        }
        #endregion
        #region Start & Stop

        public static void Start()
        {
            IsRunning.Value = false;
            WakeSignal = new AutoResetEvent(false);
            // The gate starts signaled, so the first waiter passes without waiting. Each Set then
            // releases exactly one waiter.
            ConnectGate = new AutoResetEvent(true);
            ReceiveThread = new Thread(ReceiveLoop)
            {
                Name         = @"Obbeno Connection Pool",
                IsBackground = true
            };
            ReceiveThread.Start();
            // The send thread runs above normal priority. Both threads are background threads, so
            // they never keep the process alive on exit.
            SendThread    = new Thread(SendLoop) {Name = "Manager Event Pool", Priority = ThreadPriority.AboveNormal, IsBackground = true};
            SendThread.Start();
        }

        public static void Stop()
        {
            IsRunning.Value = true;
            if (ReceiveThread != null)
            {
                // Each thread gets up to 10 s (10000 ms) to end on its own before it is aborted.
                // Stopping can therefore block for as long as 20 s in total.
                var joined = ReceiveThread.Join(10000);
                if (!joined)
                {
                    ReceiveThread.Abort();
                }

                ReceiveThread = null;
            }

            if (SendThread != null)
            {
                if (!SendThread.Join(10000))
                {
                    SendThread.Abort();
                }

                SendThread = null;
            }

            // The wait handles are disposed only after both threads have ended, so neither loop
            // waits on a disposed handle. They are nulled so a later Stop skips them.
            if (WakeSignal != null)
            {
                WakeSignal.Dispose();
                WakeSignal = null;
            }

            if (ConnectGate != null)
            {
                ConnectGate.Dispose();
                ConnectGate = null;
            }
        }
        #endregion
    }
}
