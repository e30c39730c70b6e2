/*
 * Maintains TCP connections to a feed server and reads incoming text from all of them on one
 * shared background thread. The constructor opens the socket, registers the instance in the static
 * ActiveConnections registry and calls the subclass's StartSession. StartWorker launches a loop
 * that repeatedly calls ReceiveLoop on each registered, open connection; ReceiveLoop splits the
 * received text into lines and hands each to the subclass's ProcessMessage. Socket reads and Close
 * synchronise on the lock object held in state.target, and state.isActive marks a connection as
 * closed. Call StopWorker to end the polling loop.
 */
using System;
using System.Text;
using System.Threading;
using System.Globalization;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Collections.Concurrent;
using DataFeed;
using Evdalor.Resources;
using calneVo;

namespace UiHelpers
{
    internal abstract class FeedConnection : IDisposable
    {
        /// <summary>
        /// Registry of live connections polled by the worker loop; only the keys are read, and the
        /// stored value is always 0.
        /// </summary>
        protected static readonly ConcurrentDictionary<FeedConnection, int> ActiveConnections;
        protected static readonly ThreadSafeBool StopRequested;

        protected static Thread WorkerThread;

        protected Socket ClientSocket;
        /// <summary>
        /// Holds received text after the last newline until the rest of that line arrives, so a
        /// line split across reads is rebuilt on the next call.
        /// </summary>
        protected string PendingText;
        int status;
        internal bool IsRunning;
        AccountTabsControl.StringEventHolder state;
        internal NewQuoteHandler QuoteHandler;
        internal bool IsConnected;

        internal static readonly char[] Separators;

        protected abstract void StartSession();

        protected abstract void ProcessMessage(ref string b);

        public virtual int GetStatus()
        {
            return status;
        }

        void SetStatus(int b)
        {
            status = b;
        }

        public virtual bool IsSocketConnected()
        {
            if (ClientSocket == null)
                return false;
            return ClientSocket.Connected;
        }

        /// <summary>
        /// Adds the handler without a lock: if another thread changes state.handler between the
        /// read and the CompareExchange, the exchange fails and the loop retries with the newer
        /// delegate, so no concurrent add or remove is lost.
        /// </summary>
        public void AddMessageHandler(EventHandler<string> b)
        {
            EventHandler<string> current = this.state.handler;
            EventHandler<string> original;
            EventHandler<string> combined;
            do
            {
                original = current;
                combined = (EventHandler<string>)Delegate.Combine(original, b);
                current = Interlocked.CompareExchange(ref state.handler, combined, original);
            } while (current != original);
        }

        /// <summary>
        /// Same compare-and-swap retry as AddMessageHandler; removing a handler that was never
        /// added leaves the delegate unchanged.
        /// </summary>
        public void RemoveMessageHandler(EventHandler<string> b)
        {
            EventHandler<string> current = this.state.handler;
            EventHandler<string> original;
            EventHandler<string> remaining;
            do
            {
                original = current;
                remaining = (EventHandler<string>)Delegate.Remove(original, b);
                current = Interlocked.CompareExchange(ref state.handler, remaining, original);
            } while (current != original);
        }

        /// <summary>
        /// The argument serves as both the initial status and the port to connect to. StartSession
        /// runs inside this base constructor, so a subclass override runs before the subclass
        /// constructor body.
        /// </summary>
        public FeedConnection(int b)
        {
            state = new AccountTabsControl.StringEventHolder();
            this.state.target = new object();
            PendingText = string.Empty;
            try
            {
                SetStatus(b);
                ClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                ClientSocket.LingerState = new LingerOption(false, 0);
                ClientSocket.NoDelay = true;
                // Connect errors are swallowed here; the Connected check below decides success.
                try
                {
                    ClientSocket.Connect("host.example", b);
                }
                catch
                {
                }
                // On failure ClientSocket is left null, so IsSocketConnected returns false and
                // ReceiveLoop skips this instance.
                if (!ClientSocket.Connected)
                {
                    ClientSocket.Shutdown(SocketShutdown.Both);
                    ClientSocket.Close();
                    ClientSocket = null;
                    this.state.handler?.Invoke(this, string.Format(ErrorMessages.ErrorFromInitAddr, b));
                    return;
                }

                // Registering the instance is what makes the worker loop start reading it;
                // re-adding an existing key resets its value to 0.
                ActiveConnections.AddOrUpdate(this, 0, (k, v) => v & 0);

                StartSession();
            }
            catch (Exception e)
            {
                zalneBex.Logger.DFEvdalor.Error(e);
                // Unregisters the instance so the worker does not poll a connection whose session
                // setup threw.
                ActiveConnections.TryRemove(this, out var _);
                this.state.handler?.Invoke(this, e.Message);
            }
        }

        /// <summary>
        /// Runs once: state.isActive is set at the end and any later call returns at once. Only
        /// when b is true is the socket shut down and closed, under the same lock ReadAvailable
        /// holds, so a read is never in progress on the socket while it closes.
        /// </summary>
        protected virtual void Close(bool b)
        {
            if (state.isActive)
                return;
            ActiveConnections.TryRemove(this, out var _);
            if (b == true)
            {
                object s = this.state.target;
                bool lockWasTaken = false;
                try
                {
                    Monitor.Enter(s, ref lockWasTaken);
                    if (ClientSocket != null)
                    {
                        if (ClientSocket.Connected == true)
                            ClientSocket.Shutdown(SocketShutdown.Both);
                        ClientSocket.Close();
                        ClientSocket = null;
                    }
                }
                finally
                {
                    if (lockWasTaken)
                        Monitor.Exit(s);
                }
            }
            this.state.isActive = true;
        }

        public void Dispose()
        {
            Close(true);
        }

        static FeedConnection()
        {
            Separators = new char[] { ';' };
            ActiveConnections = new ConcurrentDictionary<FeedConnection, int>();
            StopRequested = new ThreadSafeBool(false);
            WorkerThread = null;
        }

        /// <summary>
        /// Clears the stop flag before starting, so the loop also runs after an earlier StopWorker.
        /// The thread is a background thread, so it does not keep the process alive.
        /// </summary>
        public static void StartWorker()
        {
            StopRequested.Value = false;
            WorkerThread = new Thread(CloseAllConnections) { Name = $"Evdalor{nameof(FeedConnection.GetStatus)}", IsBackground = true, Priority = ThreadPriority.BelowNormal };
            WorkerThread.Start();
        }

        /// <summary>
        /// Waits up to 10 seconds for the loop to see the flag and exit, and aborts the thread only
        /// if it has not finished by then.
        /// </summary>
        public static void StopWorker()
        {
            StopRequested.Value = true;
            if (WorkerThread != null)
                if (!WorkerThread.Join(10 * 1000))
                    WorkerThread.Abort();
            WorkerThread = null;
        }

        /// <summary>
        /// Sleeps 20 ms only when no connection delivered data in a pass, so busy feeds are drained
        /// without delay and idle ones do not spin. An exception is logged and the loop continues.
        /// </summary>
        protected static void CloseAllConnections()
        {
            zalneBex.Logger logger = zalneBex.Logger.DFEvdalor;
            bool received;
            object keys;

            while (StopRequested.Value == false)
            {
                try
                {
                    received = false;
                    // Keys returns a snapshot collection, so connections added or removed during
                    // the pass do not disturb the foreach.
                    keys = FeedConnection.ActiveConnections.Keys;

                    if (keys is ICollection<FeedConnection> connections)
                        foreach (FeedConnection connection in connections)
                            if (connection != null && connection.state.isActive == false)
                                received |= connection.ReceiveLoop();

                    if (!received)
                        System.Threading.Thread.Sleep(20);
                }
                catch (Exception e)
                {
                    logger.Error((Exception)e);
                }
            }
        }

        protected virtual void RaiseError(string b)
        {
            this.state.handler?.Invoke(this, b);
        }

        /// <summary>
        /// Allocates a 1 MiB buffer on each call and returns true only if bytes were read. Complete
        /// lines are collected first and handed to ProcessMessage afterwards, so parsing errors in
        /// the split step do not stop delivery of lines already found.
        /// </summary>
        protected virtual bool ReceiveLoop()
        {
            if ((ClientSocket == null) || state.isActive)
                return false;

            zalneBex.Logger logger = zalneBex.Logger.DFEvdalor;
            byte[] buffer = new byte[1048576];
            bool received = false;
            Queue<string> messages = new Queue<string>();

            try
            {
                ReadAvailable(ref buffer, out int count);
                if (count > 0)
                {
                    received = true;
                    try
                    {
                        PendingText = $"{PendingText}{Encoding.Default.GetString(buffer, 0, count)}";
                        int index;

                        // Example: PendingText "A;1\r\nB;" yields the message "A;1" with the
                        // trailing \r dropped, and "B;" remains for the next read.
                        while ((index = PendingText.IndexOf("\n", StringComparison.Ordinal)) >= 0)
                        {
                            string msg = PendingText.Substring(0, (index > 0 && PendingText[index - 1] == '\r') ? index - 1 : index);
                            PendingText = PendingText.Substring(index + 1);
                            messages.Enqueue(msg);
                        }
                    }
                    catch (Exception e)
                    {
                        logger.Error(e);
                    }
                }

                // When the status is not 10003 and an incomplete line remains after splitting, the
                // leftover text is logged at debug level.
                if (GetStatus() != 10003 && !string.IsNullOrEmpty(PendingText))
                    logger.Debug($"reconected {PendingText}");

                while (messages.Count > 0)
                {
                    string message = messages.Dequeue();
                    ProcessMessage(ref message);
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
            return received;
        }

        /// <summary>
        /// Expects at least three fields: i[1] is a code and i[2] is an error number looked up in
        /// ErrorCatalog. With fields {"x","Q","12"} and a catalog entry ("A","B"), the logged text
        /// is "Q - A: B"; an empty code or "C" drops the prefix. Too few fields or a non-numeric
        /// number logs the raw message instead.
        /// </summary>
        protected static void ParseMessage(ref string b, ref string[] i)
        {
            zalneBex.Logger logger = zalneBex.Logger.DFEvdalor;
            if ((i == null) || (i.Length < 3))
            {
                logger.Error(string.Format("{0}", b));
                return;
            }
            string code = i[1];
            if (!int.TryParse(i[2], out int errorNumber))
            {
                logger.Error(string.Format("{0}", b));
                return;
            }
            if (!ErrorCatalog.ErrorDescriptions.TryGetValue(errorNumber, out Tuple<string, string> item))
            {
                logger.Error(string.Format("CODICE", b));
                return;
            }
            string message = string.Format("{0}: {1}", item.Item1, item.Item2);
            if (!string.IsNullOrEmpty(code) && code != "C")
                message = string.Format("{0} - {1}", code, message);
            logger.Error(message);
        }

        /// <summary>
        /// Returns the default v for a null array, an out-of-range index, an empty field or
        /// unparsable text. The invariant culture with NumberStyles.Any turns "1,234.5" into
        /// 1234.5.
        /// </summary>
        protected static void TryParseValue(ref string[] b, int i, out double t, double v = 0)
        {
            t = v;
            if (b == null || i < 0 || i >= b.Length)
                return;
            if (string.IsNullOrEmpty(b[i]))
                return;
            if (!double.TryParse(b[i], NumberStyles.Any, NumberFormatInfo.InvariantInfo, out t))
                t = v;
        }

        /// <summary>
        /// Reads only when the socket reports available bytes, so Receive does not block the shared
        /// worker thread. The lock keeps Close from disposing the socket during the read; count
        /// stays 0 for a closed or null socket.
        /// </summary>
        private void ReadAvailable(ref byte[] b, out int i)
        {
            i = 0;
            if (b == null || b.Length < 1 || state.isActive)
                return;

            object s = this.state.target;
            var lockWasTaken = default(bool);
            try
            {
                Monitor.Enter(s, ref lockWasTaken);
                i = ClientSocket?.Available ?? 0;
                if (i > 0)
                {
                    i = Math.Min(i, b.Length);
                    i = ClientSocket?.Receive(b) ?? 0;
                }
            }
            finally
            {
                if (lockWasTaken)
                    Monitor.Exit(s);
            }
        }
    }
}
