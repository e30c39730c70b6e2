using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using zalneBex;

namespace App.SymbolSelection
{
    /// <summary>
    /// The feed's admin connection (written from its callers): a socket to the local feed service's admin port,
    /// read by the session worker; connected while the socket is.
    /// </summary>
    internal sealed partial class FeedSocketClient : IDisposable
    {
        private readonly ClientSession session = new ClientSession();

        public FeedSocketClient(ref bool success)
        {
            success = false;
            session.Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                session.Socket.Connect(new IPEndPoint(IPAddress.Parse(IQFeed.IQFeed.Host), IQFeed.IQFeed.GetInstalledVersion(FeedPort.Admin)));
                ThreadRegistry.StartWorker(session);
                success = true;
            }
            catch (Exception ex)
            {
                Logger.DFIQFeed.Error(ex);
            }
        }

        public bool IsConnected()
        {
            return session.Socket != null && session.Socket.Connected;
        }

        public void Dispose()
        {
            ThreadRegistry.StopWorker(session);
            Socket socket = session.Socket;
            session.Socket = null;
            socket?.Close();
        }

        /// <summary>The feed object's connection state: client, session, worker, wait handles and event handlers.</summary>
        internal sealed class SessionState
        {
            public FeedSocketClient Client;
            public FeedSession Session;
            public Thread Worker;
            public AutoResetEvent HistoryReady;
            public AutoResetEvent SymbolsReady;
            public AutoResetEvent OptionsReady;
            public DateTime LastQuoteTime;
            public EventHandler LoginHandlers;
            public EventHandler LogOutHandlers;
            public DataFeed.NewMultiLegQuoteHandler MultiLegQuoteHandlers;
            public DataFeed.UpdateMultiLegMarketDepthHandler MultiLegDepthHandlers;
        }

        /// <summary>The symbol selection window's state: feed, session, timers, search controls and filters.</summary>
        internal sealed class SelectionState
        {
            public bool Initialized;
            public bool Loaded;
            public string FilterText;
            public string Category;
            public string ListName;
            public IQFeed.IQFeed Feed;
            public FeedSession Session;
            public System.Threading.Timer RefreshTimer;
            public System.Threading.Timer SecondaryTimer;
            public Control SearchBox;
            public Control FilterBox;
            public ComboBoxEx ModeCombo;
            public ComboBoxEx SearchMode;
            public Control LoadingIndicator;
            public Control BusyIndicator;
        }
    }
}

namespace App.SymbolSelection
{
    // Obfuscation proxies the callers name on this class; the trailing key arguments are ignored.
    internal sealed partial class FeedSocketClient
    {
        internal static object ReadRegistryValue<T0, T1, T2>(T0 key, T1 name, T2 defaultValue, char key1, int key2) where T0 : class where T1 : class where T2 : class
        {
            return ((Microsoft.Win32.RegistryKey)(object)key).GetValue((string)(object)name, defaultValue);
        }

        internal static System.Text.StringBuilder AppendValue<T0, T1, T2>(T1 builder, T2 name, T2 value, int key1, int key2) where T0 : class where T1 : class where T2 : class
        {
            return ((System.Text.StringBuilder)(object)builder).Append(name).Append(' ').Append(value).Append(' ');
        }

        internal static Guid CreateGuid(int key1, int key2)
        {
            return Guid.NewGuid();
        }

        internal static bool TryParseInt64<T0>(T0 text, ref long value, char key1, int key2) where T0 : class
        {
            return long.TryParse((string)(object)text, out value);
        }

        internal static bool TryParseInt32<T0>(T0 text, ref int value, int key1, int key2) where T0 : class
        {
            return int.TryParse((string)(object)text, out value);
        }

        internal static string TrimText<T0>(T0 text, int key1, int key2) where T0 : class
        {
            return ((string)(object)text).Trim();
        }

        internal static void SetCancel<T0>(T0 args, bool cancel, int key1, int key2) where T0 : System.ComponentModel.CancelEventArgs
        {
            args.Cancel = cancel;
        }

        internal static void LogDebug(Logger logger, string format, object argument, int key1, int key2)
        {
            logger.DebugFormat(format, argument);
        }

        internal static object GetSelectedItem<T0>(T0 comboBox, int key1, int key2) where T0 : ComboBox
        {
            return comboBox.SelectedItem;
        }

        internal static Keys GetKeyCode<T0>(T0 args, int key1, int key2) where T0 : KeyEventArgs
        {
            return args.KeyCode;
        }

        internal static void ExitMonitor<T0>(T0 lockObject, int key1, int key2) where T0 : class
        {
            Monitor.Exit(lockObject);
        }

        internal static System.Data.ConnectionState GetConnectionState<T0>(T0 connection, char key1, int key2) where T0 : System.Data.Common.DbConnection
        {
            return connection.State;
        }
    }
}
