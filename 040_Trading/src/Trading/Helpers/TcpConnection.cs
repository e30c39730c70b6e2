/*
 * Maintains TCP connections, each polled by one shared static background thread and reporting
 * received text through a chained string handler. The constructor connects and, on success,
 * registers the instance in ActiveConnections and calls OnConnected. StartWorker must run before
 * any data is read: its thread loops over every registered connection, calling ReceiveMessages,
 * which reads available bytes under a lock, splits the accumulated text on newlines and passes
 * each line to the subclass's HandleMessage. Close unregisters the instance and disposes the
 * socket under the same lock, so the socket never disappears in the middle of a read.
 */
using Evdalor.Controls;
using Evdalor.Resources;
using zalneBex;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Sockets;
using System.Threading;
using calneVo;

namespace Trading.Helpers
{
    /// <summary>
    /// Classe base connessione a Sistema Evdalor
    /// </summary>
    internal abstract class TcpConnection : IDisposable
    {
        /// <summary> Carattere Separatore Trasmissioni Socket. </summary>
        internal static readonly char[] Delimiters = { ';' };

        /// <summary>
        /// Used as a set of live connections: only the keys matter, each value is always 0, and the
        /// worker thread iterates the keys to poll each connection.
        /// </summary>
        protected static readonly ConcurrentDictionary<TcpConnection, int> ActiveConnections = new ConcurrentDictionary<TcpConnection, int>();
        /// <summary>
        /// Despite the name, this acts as a stop flag: the worker loop keeps running while it is
        /// false, and StopWorker sets it to true.
        /// </summary>
        protected static readonly ThreadSafeBool IsRunning = new ThreadSafeBool(false);
        /// <summary> Thread lettura dati Socket da Sistema Evdalor. </summary>
        protected static Thread receiveThread = null;
        /// <summary> Socket connessione a Sistema Evdalor. </summary>
        protected Socket socket;
        /// <summary> Buffer accumula e scompone le stringhe ricevute da Evdalor. </summary>
        protected string pendingText = string.Empty;
        /// <summary> Porta della connessione. </summary>
        private int port;
        /// <summary> True se connessione già chiusa. </summary>
        private bool disposed;
        /// <summary>
        /// Handler holds the combined subscribers and is replaced atomically; Payload is the lock
        /// object shared by ReadSocket and Close around socket use.
        /// </summary>
        private readonly MarketDataFeed.EventContainer events = new MarketDataFeed.EventContainer { Payload = new object() };

        /// <summary>
        /// Operazioni su Socket per Connetterci a Server
        /// </summary>
        protected abstract void OnConnected();

        /// <summary>
        /// Logica di Lettura Socket
        /// </summary>
        protected abstract void HandleMessage(ref string message);

        /// <summary> Porta della connessione. </summary>
        public virtual int GetChannel() => port;

        /// <summary> Imposta la porta della connessione. </summary>
        private void SetChannel(int value) => port = value;

        /// <summary>
        /// Indica se socket connesso/aperto
        /// </summary>
        public virtual bool IsConnected()
        {
            if (socket == null) return false;
            return PriceSnapshot.IsConnected(socket, 783, '\u0326');
        }

        /// <summary>
        /// Evento Ricezione Trasmissioni 
        /// </summary>
        public void AddMessageHandler(EventHandler<string> handler)
        {
            // Lock-free update: the combined delegate is published only if Handler still equals
            // the value it was built from; if another thread changed it in between,
            // CompareExchange returns that newer value and the loop rebuilds from it.
            EventHandler<string> current = events.Handler;
            EventHandler<string> previous;
            do
            {
                previous = current;
                EventHandler<string> combined = (EventHandler<string>)MetricsSnapshot.CombineDelegates<Delegate, Delegate>(previous, handler, 234, 'û');
                current = Interlocked.CompareExchange(ref events.Handler, combined, previous);
            } while (current != previous);
        }

        /// <summary>
        /// Evento Ricezione Trasmissioni 
        /// </summary>
        public void RemoveMessageHandler(EventHandler<string> handler)
        {
            // Same compare-and-swap retry as AddMessageHandler, so concurrent add and remove calls
            // cannot lose each other's changes.
            EventHandler<string> current = events.Handler;
            EventHandler<string> previous;
            do
            {
                previous = current;
                EventHandler<string> remaining = (EventHandler<string>)ControlUtilities.RemoveDelegate<Delegate, Delegate>(previous, handler, 'ǡ', 503);
                current = Interlocked.CompareExchange(ref events.Handler, remaining, previous);
            } while (current != previous);
        }

        /// <summary>
        /// Crea connessione SOCKET sulla porta specificata.
        /// </summary>
        /// <param name="port">Porta della connessione.</param>
        public TcpConnection(int port)
        {
            // The constructor never throws; failures leave socket null or log the error, so
            // callers check IsConnected afterwards.
            pendingText = string.Empty;
            try
            {
                SetChannel(port);
                socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                ValueHelpers.SetLingerEnabled(ChartDataSource.GetLingerOption(socket, 'Ɩ', 485), false, 285, 274);
                UiHelpers.SetNoDelay(socket, true, 504, 'Ǎ');

                try
                {
                    // Connect exceptions are swallowed here; success is judged only by the
                    // connection check that follows.
                    CtlLogin.ConnectSocket(socket, QuoteSnapshot.DecodeString(port, 21, 1590637065, 1), port, 142, 'õ');
                }
                catch { }
                // On failure the socket is closed, disposed and set to null, the instance is never
                // registered, and the handlers receive a formatted message containing the port.
                if (!PriceSnapshot.IsConnected(socket, 300, 'ą'))
                {
                    ObjectAccessors.CloseSocket(socket, 'ɭ', 'ɥ');
                    ControlUtilities.DisposeSocket(socket, 717, 'ʷ');
                    socket = null;
                    events.Handler?.Invoke(this, QuoteSnapshot.FormatMessage(MarketDataFeed.LookupString(325514810, '®', 8), (object)port, 855, 849));
                    return;
                }

                // Registration comes before OnConnected, so a running worker thread may already
                // poll this socket while OnConnected is still executing.
                ActiveConnections.AddOrUpdate(this, 0, (_, __) => 0);
                OnConnected();
            }
            catch (Exception ex)
            {
                // Any other setup error is logged and reported to the handlers as text instead of
                // being thrown from the constructor.
                Logger.DFEvdalor.Error(ex);
                string msg = ex.Message;
                events.Handler?.Invoke(this, msg);
            }
        }

        /// <summary>
        /// Forza chiusura Socket ricezione dati Evdalor.
        /// </summary>
        protected virtual void Close(bool disposing)
        {
            // Repeated calls return here, so Dispose can be called more than once.
            if (disposed)
            {
                return;
            }

            // The connection is unregistered even when disposing is false, so the worker stops
            // polling it in both cases.
            ActiveConnections.TryRemove(this, out _);
            if (disposing)
            {
                // Taking the same lock as ReadSocket means the socket is not closed while a
                // Receive is under way.
                lock (events.Payload)
                {
                    if (socket != null)
                    {
                        if (PriceSnapshot.IsConnected(socket, 231, 'Î'))
                        {
                            ObjectAccessors.CloseSocket(socket, 'Ş', 'Ŗ');
                        }
                        ControlUtilities.DisposeSocket(socket, 249, '\u0083');
                        socket = null;
                    }
                }
            }

            disposed = true;
        }

        #region IDisposable Support

        public void Dispose() => Close(true);

        #endregion //IDisposable Support
        
        #region Threads Gestione

        /// <summary> Avvio Thread ascolto Socket Evdalor. </summary>
        public static void StartWorker()
        {
            // The flag is reset before the thread starts; otherwise a worker started after
            // StopWorker would exit its loop at once.
            ControlUtilities.SetThreadSafeValue(IsRunning, false, 322, 'Ť');
            receiveThread = new Thread(CloseAll)
            {
                Name = QuoteSnapshot.DecodeString(4, 24, 1590637080, 4),
                IsBackground = true,
                Priority = ThreadPriority.BelowNormal
            };

            receiveThread.Start();
        }

        /// <summary> Interrompo Thread ascolto Socket Evdalor. </summary>
        public static void StopWorker()
        {
            ControlUtilities.SetThreadSafeValue(IsRunning, true, 322, 'Ť');

            if (receiveThread != null)
            {
                // Waits up to 10000 ms (10 seconds) for the loop to notice the flag, then aborts
                // the thread.
                if (!receiveThread.Join(10000))
                {
                    receiveThread.Abort();
                }
                receiveThread = null;
            }
        }

        /// <summary>
        /// Ciclo di lettura dati su tutte le connessioni attive, fino a richiesta di arresto.
        /// </summary>
        protected static void CloseAll()
        {
            // Polls every registered connection in turn on this one thread until StopWorker sets
            // the flag.
            while (!IsRunning.Value)
            {
                try
                {
                    bool b = false;
                    ICollection<TcpConnection> v = ActiveConnections.Keys;

                    if (v != null)
                    {
                        foreach (TcpConnection Connessione in v)
                        {
                            // Disposed instances still present in the key snapshot are skipped.
                            if (Connessione is TcpConnection u && !u.disposed)
                            {
                                b |= u.ReceiveMessages();
                            }
                        }
                    }

                    // The worker sleeps only when no connection returned data in this pass, so
                    // while data is flowing it keeps polling without pausing.
                    if (!b)
                    {
                        UiHelpers.SleepFor(20, 1018, 'Ϊ');
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and the loop continues, so one failing pass does not stop
                    // the worker.
                    ConfigLoader.GetLogger(681, '˿').Error(ex);
                }
            }
        }

        #endregion //Threads Gestione

        /// <summary>Logica per fare scattare evento di Lettura Trasmissioni ricevute.</summary>
        protected virtual void RaiseMessageReceived(string message) => events.Handler?.Invoke(this, message);
        
        /// <summary>
        /// Ciclo Ricezione dati.
        /// </summary>
        /// <returns>True se ricevuti dati, False altrimenti.</returns>
        protected virtual bool ReceiveMessages()
        {
            // Returns true whenever bytes were read, even if splitting them later failed.
            var got = false;
            if (socket == null || disposed)
            {
                return false;
            }

            // A fresh buffer of 1,048,576 bytes is allocated on every call.
            byte[] b = new byte[1024 * 1024];
            var queue = new Queue<string>();
            try
            {
                ReadSocket(ref b, out int i);
                if (i > 0)
                {
                    got = true;
                    try
                    {
                        #region Gestisco risposta

                        // New bytes are decoded and appended to the text left over from earlier
                        // reads, so a message split across reads is joined before splitting.
                        pendingText = ErrorMessages.JoinStrings(pendingText, MarketDataFeed.DecodeBytes(BracketOrderForm.GetTextEncoding(866, 879), b, 0, i, '˼', 763), 208, 156);

                        while (true)
                        {
                            // Each newline ends one complete message; text after the last newline
                            // stays in pendingText for the next call.
                            int idx = AccountTabsControl.IndexOfText(pendingText, '\n', 838, '\u0351');
                            if (idx < 0)
                            {
                                break;
                            }

                            string line = ValueHelpers.SliceText(pendingText, 0, idx - 1, 620, 'ɢ');
                            // The remainder starts just past the newline, so the newline is
                            // removed from pendingText.
                            pendingText = AccountTabsControl.SubstringFrom(pendingText, idx + 1, 82, 90);
                            queue.Enqueue(line);
                        }

                        #endregion //Gestisco risposta
                    }
                    catch (Exception ex)
                    {
                        InstrumentRecord.LogError(ConfigLoader.GetLogger(787, '\u0345'), ex, 'Ȑ', 590);
                    }
                }

                // Only for the connection whose channel is 10003, and only when the pending text
                // passes the CtlLogin check, that leftover text is logged at debug level.
                if (GetChannel() == 10003 && !CtlLogin.IsEmptyOrDirectory(pendingText, 334, 279))
                {
                    ConfigLoader.GetLogger(1015, 'Ρ').Debug(MarketDataFeed.LookupString(325514787, 'á', 8) + pendingText);
                }

                // Lines are dispatched after all splitting is done; if HandleMessage throws, the
                // outer catch logs the error and the remaining queued lines of this read are
                // dropped.
                while (queue.Count > 0)
                {
                    string entry = queue.Dequeue();
                    HandleMessage(ref entry);
                }
            }
            catch (Exception ex)
            {
                Logger.DFEvdalor.Error(ex);
            }
            return got;
        }

        /// <summary>
        /// Gestisco messaggio di errore ricevuto da Socket
        /// </summary>
        protected virtual void HandleCommand(ref string message, ref string[] parts)
        {
            // Needs at least three fields: parts[1] is the message text and parts[2] the integer
            // code; for example, a two-field array is only logged and ignored.
            if (parts == null || parts.Length < 3)
            {
                ValueHelpers.LogFormatted<object, Logger, string>(ConfigLoader.GetLogger(77, '\u001B'), MarketDataFeed.LookupString(325514781, '\u001D', 6), message, '\u0318', 806);
                return;
            }

            string err_msg = parts[1];
            int err_code = 0;
            if (!ChartDataSource.TryParseInt(parts[2], ref err_code, 567, 589))
            {
                ValueHelpers.LogFormatted<object, Logger, string>(ConfigLoader.GetLogger(537, 'ɏ'), MarketDataFeed.LookupString(325514781, '*', 6), message, 'ɤ', 602);
                return;
            }

            // Codes missing from ErrorCatalog.ErrorEntries are logged and otherwise ignored.
            if (!ErrorCatalog.ErrorEntries.TryGetValue(err_code, out Tuple<string, string> matched))
            {
                ValueHelpers.LogFormatted<object, Logger, string>(ConfigLoader.GetLogger(513, 'ɗ'), MarketDataFeed.LookupString(325514782, 'P', 5), message, '\u007F', 65);
                return;
            }

            string text = ValueHelpers.FormatText(QuoteSnapshot.DecodeString(3, 12, 1590637540, 2), (object)matched.Item1, (object)matched.Item2, '=', 'o');

            // The received text is prefixed to the catalog text only when it is non-empty and
            // differs from the looked-up string.
            if (!string.IsNullOrEmpty(err_msg) && err_msg != MarketDataFeed.LookupString(325514988, '\u009E', 4))
            {
                text = string.Format(QuoteSnapshot.DecodeString(9, 11, 1590637537, 7), err_msg, text);
            }

            Logger.DFEvdalor.Error(text);
        }

        /// <summary>
        /// Legge valore numerico dalla trasmissione, con valore di default se assente o non valido
        /// </summary>
        protected static void ParseArgument(ref string[] parts, int index, out double value, double defaultValue = 0d)
        {
            // Every early return leaves value at defaultValue; for example, index 5 on a
            // three-element array returns the default.
            value = defaultValue;
            if (parts == null || index < 0 || index >= parts.Length)
            {
                return;
            }

            if (CtlLogin.IsEmptyOrDirectory(parts[index], 700, 741))
            {
                return;
            }

            if (!double.TryParse(parts[index], NumberStyles.Any, BracketOrderForm.GetCultureInfo(79, 122), out value))
            {
                // A failed TryParse sets value to 0, so the default is restored here; for example,
                // "abc" yields defaultValue, not 0.
                value = defaultValue;
            }
        }

        /// <summary>
        /// Ricezione dati Messaggio Socket
        /// </summary>
        private void ReadSocket(ref byte[] b, out int i)
        {
            // Returns a count of zero for a null or empty buffer or a disposed instance.
            i = 0;
            if (b == null || b.Length < 1 || disposed)
            {
                return;
            }

            lock (events.Payload)
            {
                // The socket is read inside the lock so Close cannot null or dispose it between
                // the availability check and Receive.
                Socket current = socket;
                i = current == null ? 0 : ErrorMessages.GetAvailableBytes(current, 484, 'ǝ');
                if (i > 0)
                {
                    i = ConfigLoader.PickBound(i, b.Length, ',', 'R');
                    // The final count is what Receive returns, at most the buffer length; a socket
                    // set to null in the meantime yields 0.
                    i = socket?.Receive(b) ?? 0;
                }
            }
        }
    }
}
