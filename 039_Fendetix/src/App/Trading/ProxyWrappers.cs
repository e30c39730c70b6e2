// Missing string decoders and proxy wrappers called by the socket client (FendetixSocketClient) and the symbol mappers: the
// decoders' tables are not in the source, so each returns no text; each proxy does what its name says, its trailing keys are ignored.
using System;
using System.Diagnostics;
using calneVo;
using System.Net;
using System.Text;
using System.Windows.Forms;
using WebSocketSharp;

namespace App.Trading
{
    /// <summary>String decoder (its table is not in the source) and proxy wrappers.</summary>
    internal sealed partial class LoginPanel
    {
        internal static string DecodeResourceString(int key, Type owner, int index) => "";

        internal static string DecodeResourceStringWithForm(int key, object first, object second, int index) => "";

        internal static string DecryptString<T0, T1>(T0 cipherText, T1 key, char salt, int check) where T0 : class where T1 : class =>
            StringCipher.Decrypt(cipherText as string, key as string);

        internal static Encoding GetAsciiEncoding(int key, int check) => Encoding.ASCII;

        internal static int GetMonth(ref DateTime value, int key, int check) => value.Month;

        internal static int GetPort<T0>(T0 endPoint, int key, char check) where T0 : IPEndPoint => endPoint.Port;

        internal static WebSocketState GetSocketState(WebSocket socket, int key, char check) => socket.ReadyState;

        internal static long IncrementOrReadCounter(ref long value, char key, char check) => System.Threading.Interlocked.Read(ref value);

        internal static Process StartProcess<T0>(T0 fileName, int key, char check) where T0 : class => Process.Start(fileName as string);
    }

    /// <summary>String decoder (its table is not in the source) and proxy wrappers.</summary>
    internal sealed partial class PortfolioBook
    {
        internal static string LookupString(object first, int key, int index, object second) => "";

        internal static bool AreStringsEqual<T0, T1>(T0 first, T1 second, int key, char check) where T0 : class where T1 : class =>
            string.Equals(first as string, second as string);

        internal static bool IsValidPriceValue(double value, int key, int check) => !double.IsNaN(value) && !double.IsInfinity(value);

        internal static void LogDebug<T0, T1, T2, T3>(T0 logger, T3 format, T1 first, T2 second, int key, char check)
            where T0 : zalneBex.Logger where T3 : class => logger.DebugFormat(format as string, first, second);

        internal static void RaiseEvent<T0, T1, T2>(T1 handler, T0 sender, T2 e, char key, int check) where T1 : Delegate where T2 : EventArgs =>
            ((EventHandler)(object)handler)(sender, e);

        internal static void SetCompression(WebSocket socket, CompressionMethod method, char key, int check) => socket.Compression = method;

        internal static void SetLogLevel(Logger logger, LogLevel level, int key, char check) => logger.Level = level;

        internal static void SetSslProtocols(WebSocketSharp.Net.ClientSslConfiguration configuration, System.Security.Authentication.SslProtocols protocols, int key, int check) =>
            configuration.EnabledSslProtocols = protocols;
    }

    /// <summary>String decoder (its table is not in the source) and proxy wrappers.</summary>
    internal sealed partial class HistoryParametersControl
    {
        internal static string ResolveResourceString(int index, Type owner, int key) => "";

        internal static void CloseForm<T0>(T0 form, int key, int check) where T0 : Form => form.Close();

        internal static int GetMillisecond(ref DateTime value, int key, char check) => value.Millisecond;

        internal static bool IsStringMatch<T0, T1>(T0 first, T1 second, char key, int check) where T0 : class where T1 : class =>
            string.Equals(first as string, second as string);

        internal static void LogDebug<T0, T1>(T0 logger, T1 message, int key, char check) where T0 : zalneBex.Logger => logger.Debug(message);

        /// <summary>Index and currency names are keyed trimmed and in lower case.</summary>
        internal static string NormalizeString(string text, int key, int check) => text.Trim().ToLowerInvariant();
    }

    internal sealed partial class ChartOrderPanel
    {
        /// <summary>String decoder; its table is not in the source.</summary>
        internal static string ResolveCachedText(int index, int key, int salt, Type owner) => "";

        internal static string FormatText<T0, T1, T2>(T2 format, T0 first, T1 second, char key, int check) where T2 : class =>
            string.Format(format as string, first, second);

        internal static int GetTickCount(int key, int check) => Environment.TickCount;
    }

    internal sealed partial class StringResolver
    {
        /// <summary>String decoder; its table is not in the source.</summary>
        internal static string DecodeString(object first, object second, int key, int index) => "";
    }

    internal sealed partial class KeyValueGridControl
    {
        /// <summary>String decoder; its table is not in the source.</summary>
        internal static string ResolveString(int index, int key, Type owner) => "";

        internal static bool IsEmptyText<T0>(T0 text, int key, int check) where T0 : class => string.IsNullOrEmpty(text as string);
    }
}
