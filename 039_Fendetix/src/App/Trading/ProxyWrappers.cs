// Missing string decoders and proxy wrappers called by the socket client (FendetixSocketClient) and the symbol mappers: the
// decoders' tables are not in the source, so each returns no text; each proxy does what its name says, its trailing keys are ignored.
using System;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using Newtonsoft.Json;
using RestSharp;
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

        internal static string FormatString<T0, T1>(T1 format, T0 arg, char key, int check) where T1 : class => string.Format(format as string, arg);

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

        internal static Form ShowTaskErrorDialog<T0, T1, T2>(T1 title, T2 message, bool modal, T0 owner, int key, int check)
            where T0 : IWin32Window where T1 : class where T2 : class => beeUI.beeDialogs.ShowTaskError(title as string, message as string, modal, owner);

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

        /// <summary>A resource resolver: this part embeds no resources, so nothing is resolved.</summary>
        internal static Assembly ResolveAssembly(object sender, ResolveEventArgs e) => null;
    }

    internal sealed partial class StringResolver
    {
        /// <summary>String decoder; its table is not in the source.</summary>
        internal static string DecodeString(object first, object second, int key, int index) => "";

        /// <summary>Lets the waiting UI thread handle its messages.</summary>
        internal static void WaitForSharedData(int key, char check) => Application.DoEvents();

        internal static string ToUpperText(string text, int key, int check) => text.ToUpperInvariant();

        internal static void LogDebugMessage<T0, T1, T2>(T2 logger, T1 format, T0 arg, int key, int check) where T2 : zalneBex.Logger where T1 : class =>
            logger.DebugFormat(format as string, arg);

        internal static void AddJsonBodyRequest<T0, T1>(T1 request, T0 body, char key, char check) where T1 : IRestRequest => request.AddJsonBody(body);

        internal static void CancelAndDispose<T0>(T0 source, int key, int check) where T0 : CancellationTokenSource
        {
            source.Cancel();
            source.Dispose();
        }

        internal static void BringControlToFront<T0>(T0 control, int key, char check) where T0 : Control => control.BringToFront();
    }

    internal sealed partial class KeyValueGridControl
    {
        /// <summary>String decoder; its table is not in the source.</summary>
        internal static string ResolveString(int index, int key, Type owner) => "";

        internal static bool IsEmptyText<T0>(T0 text, int key, int check) where T0 : class => string.IsNullOrEmpty(text as string);

        internal static string SerializeToJson<T0>(T0 value, int key, int check) => JsonConvert.SerializeObject(value);

        internal static CultureInfo GetCulture(int key, int check) => CultureInfo.InvariantCulture;

        internal static DateTime GetCurrentTime(int key, char check) => DateTime.Now;

        internal static string ReplaceText<T0, T1, T2>(T0 text, T1 oldValue, T2 newValue, int key, char check) where T0 : class where T1 : class where T2 : class =>
            (text as string).Replace(oldValue as string, newValue as string);

        internal static string BytesToBase64(byte[] bytes, char key, int check) => Convert.ToBase64String(bytes);

        internal static void ShowControl<T0>(T0 control, char key, char check) where T0 : Control => control.Show();
    }

    internal sealed partial class TradingSessionSelection
    {
        internal static void LogDebug<T0, T1, T2, T3, T4>(T4 logger, T2 format, T0 first, T1 second, T3 third, int key, char check)
            where T4 : zalneBex.Logger where T2 : class => logger.DebugFormat(format as string, first, second, third);

        internal static string GetCompanyName<T0>(T0 attribute, int key, int check) where T0 : Attribute => (attribute as AssemblyCompanyAttribute).Company;

        internal static string EscapeUri<T0>(T0 text, int key, int check) where T0 : class => Uri.EscapeDataString(text as string);
    }

    internal sealed partial class OptionChainForm
    {
        internal static object GetMainForm(int key, int check) => Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;

        internal static IRestResponse ExecuteRequest<T0, T1>(T1 client, T0 request, char key, int check) where T0 : IRestRequest where T1 : RestClient =>
            client.Execute(request);

        internal static void SetSimpleExchange(DataFeed.SymbolSelection selection, bool value, int key, int check) => selection.IsSimpleCurrencyExchange = value;

        internal static Logger GetWebSocketLogger(WebSocket socket, int key, int check) => socket.Log;
    }

    internal sealed partial class OrderAmountRequest
    {
        internal static object GetCustomAttributesOf<T0, T1>(T1 assembly, T0 type, bool inherit, int key, char check) where T0 : Type where T1 : Assembly =>
            assembly.GetCustomAttributes(type, inherit);

        internal static void SetQuoteCurrencyId(DataFeed.SymbolSelection selection, int id, char key, int check) => selection.QuoteCurrencyID = id;

        internal static void SetThreadSafeBool(ThreadSafeBool flag, bool value, int key, char check) => flag.Value = value;

        internal static void AddRequestHeader<T0, T1, T2>(T0 request, T1 name, T2 value, int key, int check) where T0 : IRestRequest where T1 : class where T2 : class =>
            request.AddHeader(name as string, value as string);

        internal static IPGlobalProperties GetGlobalIPProperties(int key, int check) => IPGlobalProperties.GetIPGlobalProperties();

        internal static object GetTcpConnections<T0>(T0 properties, int key, int check) where T0 : IPGlobalProperties => properties.GetActiveTcpConnections();
    }

    internal sealed partial class ScopeMarkerAttribute
    {
        internal static void SetRequestFormat(RestRequest request, DataFormat format, int key, char check) => request.RequestFormat = format;

        internal static IPEndPoint GetLocalEndPoint<T0>(T0 connection, char key, int check) where T0 : TcpConnectionInformation => connection.LocalEndPoint;
    }
}

namespace Fendetix.Resources
{
    /// <summary>GetStringS/GetStringR read the part's string resources, which are not in the source: no text.</summary>
    internal sealed partial class Fendetix
    {
        internal static string GetStringS() => "";

        internal static string GetStringR() => "";

        internal static bool IsBlank(string text, int key, int check) => string.IsNullOrWhiteSpace(text);

        internal static int GetHour(ref System.DateTime value, int key, int check) => value.Hour;

        internal static System.DateTime ToLocalDateTime(ref System.DateTime value, int key, char check) => value.ToLocalTime();

        internal static void FillRandomBytes<T0>(T0 generator, byte[] bytes, int key, char check) where T0 : System.Security.Cryptography.RandomNumberGenerator =>
            generator.GetBytes(bytes);
    }
}
