// Stand-in for the Barchart ddfplus client library (not served by any registry): only the members
// 001_SymbolSelection calls. Its quote server is not here: Connection opens a TCP connection to
// Server:Port (a setting points it at this machine) and reports the status; no quotes are made up.
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace ddfplus
{
    public enum ConnectionMode { StreamingAndHistorical }

    public enum Sessions { Combined }

    public class Session
    {
        public float Last;
        public long Volume;
        public long OpenInterest;
    }

    public class Quote
    {
        public string Symbol;
        public float Bid;
        public float Ask;
        public int BidSize;
        public int AskSize;
        public Dictionary<Sessions, Session> Sessions = new Dictionary<Sessions, Session>();
    }

    public class Client
    {
        public class NewQuoteEventArgs : EventArgs
        {
            public Quote Quote;
        }

        public class ErrorEventArgs : EventArgs
        {
            public string Description;
        }

        public class NewMessageEventArgs : EventArgs
        {
            public byte[] Message;
        }

        public delegate void NewQuoteEventHandler(object sender, NewQuoteEventArgs e);
        public delegate void ErrorEventHandler(object sender, ErrorEventArgs e);
        public delegate void NewMessageEventHandler(object sender, NewMessageEventArgs e);

        public event NewQuoteEventHandler NewQuote;
        public event ErrorEventHandler Error;
        public event NewMessageEventHandler NewMessage;

        // The comma-separated symbols the client streams.
        public string Symbols { get; set; } = string.Empty;

        public void SetSymbols(string symbols)
        {
            Symbols = symbols;
            Connection.Open();
        }
    }

    public static class Connection
    {
        public static string Username = string.Empty;
        public static string Password = string.Empty;
        public static string Server = string.Empty;
        public static int Port;
        public static bool AutoClose;
        public static bool Changed;
        public static ConnectionMode Mode;
        public static readonly Dictionary<string, string> Properties = new Dictionary<string, string>();

        public static event EventHandler<Net.StatusChangeEventArgs> StatusChange;

        private static TcpClient socket;
        private static Net.Status status = Net.Status.Disconnected;

        // Reads the user's data again: here it opens the connection.
        public static void RefreshUserInfo()
        {
            Open();
        }

        internal static void Open()
        {
            Close();
            try
            {
                socket = new TcpClient();
                socket.Connect(Server, Port);
                SetStatus(Net.Status.CONNECTED);
            }
            catch (Exception)
            {
                socket = null;
                SetStatus(Net.Status.Disconnected);
            }
        }

        public static void Close()
        {
            if (socket != null)
            {
                socket.Close();
                socket = null;
            }
            SetStatus(Net.Status.Disconnected);
        }

        private static void SetStatus(Net.Status value)
        {
            if (status == value)
                return;
            status = value;
            EventHandler<Net.StatusChangeEventArgs> handler = StatusChange;
            if (handler != null)
                handler(null, new Net.StatusChangeEventArgs { Status = value });
        }
    }
}

namespace ddfplus.Net
{
    public enum Status { Disconnected, CONNECTED }

    public class StatusChangeEventArgs : EventArgs
    {
        public Status Status;
    }
}
