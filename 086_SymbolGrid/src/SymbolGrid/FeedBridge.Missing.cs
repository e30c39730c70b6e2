using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Net.Sockets;
using System.Threading;
using calneVo;
using DataFeed;
using zalneBex;

// Members the feed bridge (FeedBridge) and its request queue (AsyncLogger) name and no file holds, written
// from their calls and from the same statements in the other versions of the session (OrderFeed.FeedSession,
// SymbolGrid.ClientSession); the trailing arguments are obfuscation and are ignored. The string tables the
// decoders read are not in the source: the decoders return no text.

namespace SymbolGrid
{
    internal sealed partial class FeedBridge
    {
        // The server the bridge connects to: the code names it by a hidden text (FeedSession names a fixed host);
        // where that gives no text, the ObbenoHost setting (default 127.0.0.1, this machine) is used.
        internal static string ResolveHost(string host) => string.IsNullOrEmpty(host) ? ConfigurationManager.AppSettings["ObbenoHost"] ?? "127.0.0.1" : host;

        /// <summary>The price a quote line carries and its move from the cached last price (ClientSession's
        /// OrderKeyCallback): the update delegate of LastPrices.</summary>
        private sealed class PriceHolder
        {
            public double Price;
            public double Change;

            internal double ComputeChange(string symbol, double existing)
            {
                Change = Price - existing;
                return Price;
            }
        }

        /// <summary>The fields of an account line (ClientSession's ConfigMarker): the update delegate of the
        /// feed's account summaries; an empty field keeps the summary's value.</summary>
        private sealed class AccountUpdateContext
        {
            public string[] Fields;
            public bool IsComplete;

            internal LiquiditySummary ParseFields(string account, LiquiditySummary summary)
            {
                if (!string.IsNullOrEmpty(Fields[1])) summary.StockInvestableCash = ParseDouble(Fields[1]);
                if (!string.IsNullOrEmpty(Fields[2])) summary.DerivativesInvestableCash = ParseDouble(Fields[2]);
                if (!string.IsNullOrEmpty(Fields[3])) summary.TransferableForDerivatives = ParseDouble(Fields[3]);
                if (!string.IsNullOrEmpty(Fields[4])) summary.PendingOrdersCash = ParseDouble(Fields[4]);
                if (!string.IsNullOrEmpty(Fields[5])) summary.ShortSaleBlockedCash = ParseDouble(Fields[5]);
                if (!string.IsNullOrEmpty(Fields[6])) summary.LongOvernightCredit = ParseDouble(Fields[6]);
                if (!string.IsNullOrEmpty(Fields[7])) summary.ShortMarginBlocked = ParseDouble(Fields[7]);
                if (!string.IsNullOrEmpty(Fields[8])) summary.IntradayBlockedCash = ParseDouble(Fields[8]);
                if (!string.IsNullOrEmpty(Fields[9])) summary.ShortOvernightPnlBlocked = ParseDouble(Fields[9]);
                if (!string.IsNullOrEmpty(Fields[10])) summary.InitialMarginIdem = ParseDouble(Fields[10]);
                if (!string.IsNullOrEmpty(Fields[11])) summary.InitialMarginEurex = ParseDouble(Fields[11]);
                if (!string.IsNullOrEmpty(Fields[12])) summary.InitialMarginCme = ParseDouble(Fields[12]);
                if (!string.IsNullOrEmpty(Fields[13])) summary.InitialMarginLiffe = ParseDouble(Fields[13]);
                if (!string.IsNullOrEmpty(Fields[14])) summary.IntradayMarginIdem = ParseDouble(Fields[14]);
                if (!string.IsNullOrEmpty(Fields[15])) summary.IntradayMarginEurex = ParseDouble(Fields[15]);
                if (!string.IsNullOrEmpty(Fields[16])) summary.IntradayMarginCme = ParseDouble(Fields[16]);
                if (!string.IsNullOrEmpty(Fields[17])) summary.IntradayMarginLiffe = ParseDouble(Fields[17]);
                if (!string.IsNullOrEmpty(Fields[18])) summary.PortfolioMarketValue = ParseDouble(Fields[18]);
                if (!string.IsNullOrEmpty(Fields[19])) summary.RealizedPnlToday = ParseDouble(Fields[19]);
                if (!string.IsNullOrEmpty(Fields[20])) summary.PotentialPnlLast = ParseDouble(Fields[20]);
                if (!string.IsNullOrEmpty(Fields[21])) summary.PotentialPnlMidBidAsk = ParseDouble(Fields[21]);
                if (!string.IsNullOrEmpty(Fields[22])) summary.PotentialPnlBestBidAsk = ParseDouble(Fields[22]);
                IsComplete = true;
                return summary;
            }
        }

        internal sealed partial class SelectionHolder
        {
            internal static string DecodeString(int key, int index, object table) => string.Empty;
        }
    }

    /// <summary>A typeof() key of the decoders (FeedBridge.Disconnect).</summary>
    internal sealed class ConnectionDetails { }

    /// <summary>The feed's message texts; the resource table is not in the source.</summary>
    internal static class ApplicationMessages
    {
        internal static string DF_OBBENO_QUOTE_INVALID_PARAMETERS_COUNT => string.Empty;
    }

    internal static partial class DelegateHelper
    {
        internal sealed class StringKey { }
    }

    internal static partial class CollectionChecks
    {
        internal static string GetString(int key1, int key2, int index, int salt) => string.Empty;

        internal static string GetText(int key1, int key2, int index, int salt) => string.Empty;

        internal static string ႠႥ(int key1, int key2, int index, int salt) => string.Empty;
    }

    internal static partial class StringSearch
    {
        // The two calls on an order line's account type (FeedBridge.ProcessOrder) as ClientSession reads the
        // same field: trimmed (105), then upper-cased (106).
        internal static string Normalize(string text, int key1, int key2)
        {
            switch (key1 ^ key2)
            {
                case 105:
                    return text.Trim();
                case 106:
                    return text.ToUpper();
                default:
                    return text;
            }
        }
    }

    internal sealed partial class ValueTriple
    {
        internal static bool GetBoolValue<T>(T flag, int key1, int key2) where T : ThreadSafeBool => flag.Value;

        internal static void Join<T>(T thread, int key1, int key2) where T : class => ((Thread)(object)thread).Join();
    }

    internal sealed partial class SymbolGridPanel
    {
        internal static void WriteLog<T0, T1>(T0 logger, T1 message, char key1, char key2) where T0 : Logger => logger.Info(message);
    }

    internal sealed partial class SymbolEditor
    {
        // The bridge's two timeouts as FeedSession.Connect sets them: send 1000 ms (34), receive 10 ms (35).
        internal static void SetSocketTimeout(Socket socket, int milliseconds, char key1, int key2)
        {
            switch (key1 ^ key2)
            {
                case 34:
                    socket.SendTimeout = milliseconds;
                    break;
                case 35:
                    socket.ReceiveTimeout = milliseconds;
                    break;
            }
        }
    }
}

internal static partial class Bootstrap
{
    // The queue's type initializer hook (as Bootstrap.Initialize).
    internal static void Ⴓ() => Obbeno.Properties.Resources.Ⴀ();

    internal static string GetString(int index, Type key, int salt) => string.Empty;
}

namespace Obbeno
{
    public partial class Obbeno
    {
        internal sealed class Helper { }

        // The feed's state the bridge fills (FeedBridge): depth per symbol, account summaries per account,
        // the bands per symbol (from, to, value) and the time of the last quote.
        internal readonly ConcurrentDictionary<string, MarketDepth> m_SymbolMarketDepths = new ConcurrentDictionary<string, MarketDepth>();
        internal readonly ConcurrentDictionary<string, global::SymbolGrid.LiquiditySummary> m_accountDetails = new ConcurrentDictionary<string, global::SymbolGrid.LiquiditySummary>();
        internal readonly ConcurrentDictionary<string, List<global::SymbolGrid.ValueTriple>> m_ticks = new ConcurrentDictionary<string, List<global::SymbolGrid.ValueTriple>>();
        internal DateTime m_lastQuoteDateTime;
        internal readonly ThreadSafeBool RealTimeNotifications = new ThreadSafeBool(true);

        internal void FireOnUpdateMarketDepth(MarketDepth marketDepth) => OnUpdateMarketDepth?.Invoke(marketDepth);
    }
}

namespace Obbeno.Properties
{
    internal static partial class Resources
    {
        internal static void WriteLog(Logger logger, string message, int key1, int key2) => logger.Info(message);
    }
}

namespace Obbeno.Resources
{
    internal static partial class Obbeno
    {
        internal static string Ⴄ(int index, int key1, char key2, int salt) => string.Empty;

        internal static IFormatProvider GetCulture(char key1, int key2) => CultureInfo.InvariantCulture;

        internal static void SetNoDelay(Socket socket, bool noDelay, char key1, char key2) => socket.NoDelay = noDelay;

        internal static void Sleep(int milliseconds, int key1, char key2) => Thread.Sleep(milliseconds);
    }

    internal static partial class Errors
    {
        internal static void SetValue<T>(T flag, bool value, int key1, char key2) where T : ThreadSafeBool => flag.Value = value;

        internal static void SetName<T0, T1>(T1 thread, T0 name, int key1, int key2) where T0 : class where T1 : class => ((Thread)(object)thread).Name = name as string;
    }
}
