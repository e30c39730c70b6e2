using System.Net.Sockets;
using DataFeed;
using SymbolGrid;

/// <summary>The kind of line a bridge connection carries; the receive loop dispatches on it (global, as
/// SymbolGridPanel names it: global::ConnectionState).</summary>
internal enum ConnectionState
{
    Quotes,
    MarketDepth,
    Incoming,
    Outgoing,
    Trades,
    Orders,
    Account,
    Messages,
}

namespace SymbolGrid
{
    // Types the feed bridge and its request queue name and no file declares, written from their uses.

    /// <summary>A queued request of AsyncLogger: open a bridge connection or close one.</summary>
    internal enum LogLevel
    {
        Connect,
        Disconnect,
    }

    /// <summary>A quote or trade line parsed on a connection of the given kind.</summary>
    internal delegate void ConnectedHandler(ConnectionState feed, Tick tick);

    /// <summary>A status or message line of a bridge connection.</summary>
    internal delegate void MessageHandler(FeedBridge bridge, string message);

    /// <summary>A position line: the symbol and its open position.</summary>
    internal delegate void ErrorHandler(SymbolSelection selection, OpenPosition position);
}

namespace Obbeno.Resources
{
    internal static partial class Errors
    {
        /// <summary>The state of one bridge connection.</summary>
        internal sealed class ErrorSource
        {
            /// <summary>The connection's last response (FeedBridge.GetName).</summary>
            internal string Ⴃ;
            /// <summary>The receive buffer.</summary>
            internal byte[] Ⴄ;
            /// <summary>The socket.</summary>
            internal Socket Ⴈ;
            /// <summary>The symbol or request the connection was opened for (FeedBridge.GetSymbol).</summary>
            internal string Ⴍ;
            /// <summary>Splits received bytes into lines; set once connected.</summary>
            internal ControlHelpers Reader;
            internal string Message;
            internal string Deposit;
        }
    }
}
