/*
 * Picks a free local TCP port, builds random tokens, and routes WebSocket events into the client's
 * own handlers and message queue. Incoming socket messages are only queued here; status, close and
 * error events are forwarded to the handlers stored on the client. The nested state classes parse
 * time-sync and session-hello replies. Each one records whether the reply was valid and increments
 * its StartTicks counter in a finally block, even when parsing fails. Every type declared here
 * calls SymbolMapper2.EnsureResourceResolver first in its static constructor, before any other
 * static setup runs.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Cryptography;
using System.Threading;
using DataFeed;
using Fendetix;
using Newtonsoft.Json;
using RestSharp.Deserializers;
using WebSocketSharp;

namespace App.Trading
{
    internal sealed partial class FendetixSocketClient : IDisposable
    {
        private static int ResolveTcpPortOwner()
        {
            // Candidate ports are tried in this order and the first one with no active TCP
            // connection or listener bound to it locally wins. Only these three are ever checked.
            int[] ports = new int[3] { 63444, 63445, 63446 };
            object connections = OrderAmountRequest.GetTcpConnections<IPGlobalProperties>(OrderAmountRequest.GetGlobalIPProperties(868, 817), 801, 882);
            // The helper's result is cast with as, so anything other than a
            // TcpConnectionInformation array leaves this null, and the loop below dereferences it
            // without a check.
            TcpConnectionInformation[] activeConnections = connections as TcpConnectionInformation[];
            IPEndPoint[] listeners = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners();
            for (int index = 0; index < ports.Length; index++)
            {
                int port = ports[index];
                bool isFree = true;
                // A port counts as taken if any active connection uses it as its local port. For
                // example, if a connection's local endpoint is 63444, then 63444 is skipped and
                // 63445 is tested next.
                for (int connectionIndex = 0; connectionIndex < activeConnections.Length; connectionIndex++)
                {
                    if (LoginPanel.GetPort<IPEndPoint>(ScopeMarkerAttribute.GetLocalEndPoint<TcpConnectionInformation>(activeConnections[connectionIndex], '\u0087', 184), 966, 'ϩ') == port)
                    {
                        isFree = false;
                        break;
                    }
                }

                // The isFree condition ends this scan at the first listener bound to the port, and
                // skips the scan entirely when a connection already claimed it.
                for (int listenerIndex = 0; isFree && listenerIndex < listeners.Length; listenerIndex++)
                {
                    if (listeners[listenerIndex].Port == port)
                    {
                        isFree = false;
                    }
                }

                // Ports are tried strictly in array order, so the lowest free candidate is
                // returned even if a later one is also free.
                if (isFree)
                {
                    return port;
                }
            }

            return 0;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static string CreateRandomToken(uint length)
        {
            var generator = new RNGCryptoServiceProvider();
            byte[] bytes = new byte[(int)length];
            global::Fendetix.Resources.Fendetix.FillRandomBytes<RandomNumberGenerator>(generator, bytes, 180, '\u009A');
            return BytesToHexString(bytes);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static string BytesToHexString(byte[] bytes)
        {
            return KeyValueGridControl.ReplaceText<string, string, string>(
                KeyValueGridControl.ReplaceText<string, string, string>(
                    KeyValueGridControl.BytesToBase64(bytes, 'ż', 330),
                    StringResolver.DecodeString(null, null, 1434605674, 0),
                    StringResolver.DecodeStringAlt(560868505, '©', 8),
                    344,
                    'Ū'),
                StringResolver.DecodeStringAlt(560868493, '»', 0),
                StringResolver.DecodeString(null, null, 1434605588, 2),
                675,
                'ʑ').Replace(StringResolver.DecodeString(null, null, 1434605594, 8), HistoryParametersControl.ResolveResourceString(3, typeof(SessionSetHeartbeatRequestParams), 1528077991));
        }

        [SecuritySafeCritical]
        static FendetixSocketClient()
        {
            // The resource resolver is set up before any other static field, because later
            // initialisation in this class and its nested types may resolve strings through it.
            SymbolMapper2.EnsureResourceResolver();
            // Unix epoch in UTC, the reference point for converting epoch-based timestamps into
            // DateTime values.
            Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Shared by every instance because the field is static. A concurrent dictionary allows
            // index prices to be written and read from socket and caller threads at the same time.
            indexPrices = new ConcurrentDictionary<string, double>();
            ResourceKeyOne = "touch_usage";
            ResourceKeyTwo = "mark_price.options.";
            ResourceKeyThree = "mark_iv";
            ResourceKeyFour = "quote";
        }

        private void Reconnect()
        {
            // Reconnect does nothing beyond this call, so it relies entirely on that method's
            // behaviour.
            DrainIncomingMessages();
        }

        private void Disconnect()
        {
            // Disconnect does nothing beyond this call.
            SendQueuedMessages();
        }

        private void OnStatusChanged(object sender, EventArgs e)
        {
            // The delegate is copied to a local so that an unsubscribe on another thread between
            // the null check and the call cannot make the call run on null.
            EventHandler handler = this.subscriptionState.Connected;
            if (handler == null)
            {
                return;
            }

            PortfolioBook.RaiseEvent<object, EventHandler, EventArgs>(handler, sender, e, 'ϟ', 956);
        }

        private void OnClosed(object sender, CloseEventArgs e)
        {
            // Same copy-then-check pattern as above. With no subscriber, the close event is
            // dropped silently.
            EventHandler<CloseEventArgs> handler = closeHandler;
            if (handler == null)
            {
                return;
            }

            handler.Invoke(sender, e);
        }

        private void OnError(object sender, ErrorEventArgs e)
        {
            // Errors are routed to the handler stored on subscriptionState, not to a field on this
            // class.
            EventHandler<ErrorEventArgs> handler = this.subscriptionState.Error;
            if (handler == null)
            {
                return;
            }

            handler.Invoke(sender, e);
        }

        private void OnMessageReceived(object sender, MessageEventArgs e)
        {
            // No parsing happens on the socket's event thread. The message is only queued, and it
            // is handled later by whatever drains incomingMessages.
            incomingMessages.Enqueue(e);
        }

        private void OnOpenRequested()
        {
            // Opening triggers a server-time request, whose reply is handled by
            // CallbackState.ParseTimeResponse.
            RequestFendetixTime();
        }

        private void OnCloseRequested()
        {
            // The close path sends a session hello, whose reply is handled by
            // HelloState.ParseHelloResponse.
            SendSessionHello();
        }

        /// <summary>
        /// The fields are all shorts in the field order of the Win32 SYSTEMTIME layout, so
        /// reordering them changes the struct's layout. DayOfWeek is never set by ParseTimeResponse
        /// and stays 0.
        /// </summary>
        public struct SystemTime
        {
            public short Year;

            public short Month;

            public short DayOfWeek;

            public short Day;

            public short Hour;

            public short Minute;

            public short Second;

            public short Milliseconds;

            [SecuritySafeCritical]
            static SystemTime()
            {
                SymbolMapper2.EnsureResourceResolver();
            }
        }

        [Serializable]
        internal sealed class Comparers
        {
            /// <summary>
            /// Single shared instance, created in the static constructor after the resolver is
            /// ready. Its instance methods can back the static delegate fields below.
            /// </summary>
            public static readonly FendetixSocketClient.Comparers Instance;

            public static Func<FendetixInstrument, bool> isFutureInstrument;

            public static Func<FendetixInstrument, bool> isOptionInstrument;

            public static Func<string, string> identityString;

            public static Func<string, double, double> passThroughRate;

            public static Func<IDeserializer> JsonDeserializerFactory;

            public static Func<IDeserializer> XmlDeserializerFactory;

            public static Func<IDeserializer> CsvDeserializerFactory;

            public static Func<IDeserializer> TextDeserializerFactory;

            public static Func<IDeserializer> BinaryDeserializerFactory;

            public static Func<IDeserializer> RawDeserializerFactory;

            public static Func<IDeserializer> FormDeserializerFactory;

            public static Func<IDeserializer> YamlDeserializerFactory;

            public static Func<IDeserializer> ProtoDeserializerFactory;

            public static Func<IDeserializer> TabDeserializerFactory;

            [SecuritySafeCritical]
            static Comparers()
            {
                SymbolMapper2.EnsureResourceResolver();
                Instance = new FendetixSocketClient.Comparers();
            }

            public Comparers()
            {
            }

            internal bool KindEquals(FendetixInstrument instrument)
            {
                // True only when the instrument's Kind equals the resolved string. KindMatches
                // uses the same comparison against a different resolved string.
                return PortfolioBook.AreStringsEqual<string, string>(instrument.Kind, KeyValueGridControl.ResolveString(5, 77298102, typeof(FendetixSocketClient.PairHolder)), 746, 'ˊ');
            }

            internal bool KindMatches(FendetixInstrument instrument)
            {
                return PortfolioBook.AreStringsEqual<string, string>(instrument.Kind, StringResolver.DecodeString(null, null, 1434606582, 3), 672, 'ʀ');
            }

            /// <summary>
            /// Identity and PassThroughRate return their input unchanged. PassThroughRate ignores
            /// name entirely.
            /// </summary>
            internal string Identity(string value)
            {
                return value;
            }

            internal double PassThroughRate(string name, double rate)
            {
                return rate;
            }

            /// <summary>
            /// Every Create method in this class returns JsonRestSerializer.Create(), whatever
            /// format its name suggests, so each deserializer factory yields the same kind of
            /// deserializer.
            /// </summary>
            internal IDeserializer CreateJsonDeserializer()
            {
                return JsonRestSerializer.Create();
            }

            internal IDeserializer CreateXmlDeserializer()
            {
                return JsonRestSerializer.Create();
            }

            internal IDeserializer CreateCsvDeserializer()
            {
                return JsonRestSerializer.Create();
            }

            internal IDeserializer CreateTextDeserializer()
            {
                return JsonRestSerializer.Create();
            }

            internal IDeserializer CreateBinaryDeserializer()
            {
                return JsonRestSerializer.Create();
            }

            internal IDeserializer CreateRawDeserializer()
            {
                return JsonRestSerializer.Create();
            }

            internal IDeserializer CreateFormDeserializer()
            {
                return JsonRestSerializer.Create();
            }

            internal IDeserializer CreateYamlDeserializer()
            {
                return JsonRestSerializer.Create();
            }

            internal IDeserializer CreateProtoDeserializer()
            {
                return JsonRestSerializer.Create();
            }

            internal IDeserializer CreateTabDeserializer()
            {
                return JsonRestSerializer.Create();
            }
        }

        private sealed class CallbackState
        {
            /// <summary>
            /// Read by ParseTimeResponse as a tick-count baseline: the current tick count minus
            /// this value gives the round-trip delay.
            /// </summary>
            public int Attempts;

            /// <summary>
            /// Set only after a reply deserializes. It stays at its previous value when the message
            /// cannot be parsed.
            /// </summary>
            public bool IsResultValid;

            /// <summary>
            /// Incremented once per ParseTimeResponse call in the finally block, whether the reply
            /// was valid, invalid or threw, so it counts completed replies rather than holding a
            /// tick value.
            /// </summary>
            public long StartTicks;

            public Action<string> Callback;

            public CallbackState()
            {
            }

            internal void ParseTimeResponse(string message)
            {
                try
                {
                    // Taken before deserialising, so parse time is not added to the delay. For
                    // example, a baseline of 10000 and a tick count of 10250 give 250, which is
                    // passed to the offset helper below.
                    int elapsed = ChartOrderPanel.GetTickCount(399, 457) - Attempts;
                    GetFendetixTimeResponse response = null;
                    try
                    {
                        response = JsonConvert.DeserializeObject<GetFendetixTimeResponse>(message);
                    }
                    catch
                    {
                        response = null;
                    }

                    if (response == null)
                    {
                        return;
                    }

                    // A reply is valid when it carries no error or an error with code 0, and also
                    // has a result. An error code of 0 is therefore treated as success.
                    IsResultValid = (response.Error == null || response.Error.Code == 0L) && response.Result.HasValue;
                    if (!IsResultValid)
                    {
                        return;
                    }

                    DateTime serverTime = CharBuffers(response.Result.Value);
                    // The server time is shifted by the measured delay so that it is set as the
                    // time when the reply arrived, not when it was sent.
                    serverTime = SymbolMapper2.OffsetDateTimeMilliseconds(ref serverTime, elapsed, '˚', 725);

                    // Local time is read before the clock is changed, so the log line below shows
                    // the time as it was before the change.
                    DateTime localNow = KeyValueGridControl.GetCurrentTime(208, 'í');
                    SystemTime systemTime = default(SystemTime);
                    systemTime.Year = (short)serverTime.Year;
                    systemTime.Month = (short)LoginPanel.GetMonth(ref serverTime, 155, 207);
                    systemTime.Day = (short)serverTime.Day;
                    systemTime.Hour = (short)global::Fendetix.Resources.Fendetix.GetHour(ref serverTime, 991, 987);
                    systemTime.Minute = (short)serverTime.Minute;
                    systemTime.Second = (short)serverTime.Second;
                    systemTime.Milliseconds = (short)HistoryParametersControl.GetMillisecond(ref serverTime, 487, 'ǖ');

                    // The struct is filled from serverTime's own components, so the clock receives
                    // whatever DateTimeKind that value carries.
                    SetSystemTime(ref systemTime);

                    zalneBex.Logger logger = ControlHelper.SelectLogger(823, '̛');
                    string format = HistoryParametersControl.ResolveResourceString(5, typeof(global::Fendetix.Resources.beeBook), 1528078309);
                    string localText = localNow.ToString(StringResolver.DecodeString(null, null, 1434606253, 2));
                    DateTime serverLocal = serverTime.ToLocalTime();
                    // Logs the previous local time alongside the server time converted to local
                    // time, each in its own resolved format.
                    logger.DebugFormat(format, localText, serverLocal.ToString(StringResolver.DecodeString(null, null, 1434606250, 5)));
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.DFFendetix.Error(ex);
                }
                finally
                {
                    Interlocked.Increment(ref StartTicks);
                }
            }

            internal Action<string> SelectCallback(string message, Action<string> fallback)
            {
                // Both arguments are ignored. The stored Callback is always returned, and it is
                // null if it was never assigned.
                return Callback;
            }

            [SecuritySafeCritical]
            static CallbackState()
            {
                SymbolMapper2.EnsureResourceResolver();
            }
        }

        internal sealed class IdleScope
        {
            public IdleScope()
            {
            }

            [SecuritySafeCritical]
            static IdleScope()
            {
                SymbolMapper2.EnsureResourceResolver();
            }
        }

        private sealed class ReserveScope
        {
            public ReserveScope()
            {
            }

            [SecuritySafeCritical]
            static ReserveScope()
            {
                SymbolMapper2.EnsureResourceResolver();
            }
        }

        internal sealed class StandbyScope
        {
            public StandbyScope()
            {
            }

            [SecuritySafeCritical]
            static StandbyScope()
            {
                SymbolMapper2.EnsureResourceResolver();
            }
        }

        private sealed class HelloState
        {
            /// <summary>
            /// True only when the hello reply has no error, or an error with code 0, and a non-null
            /// Result.
            /// </summary>
            public bool IsHelloValid;

            public long StartTicks;

            public Action<string> Handler;

            /// <summary>
            /// Must be set before ParseHelloResponse runs. A null Owner throws inside the try
            /// block, and that exception is logged rather than propagated.
            /// </summary>
            public FendetixSocketClient Owner;

            public HelloState()
            {
            }

            internal void ParseHelloResponse(string message)
            {
                try
                {
                    SessionHelloResponse response = null;
                    try
                    {
                        response = JsonConvert.DeserializeObject<SessionHelloResponse>(message);
                    }
                    catch
                    {
                        response = null;
                    }

                    if (response == null)
                    {
                        return;
                    }

                    IsHelloValid = (response.Error == null || response.Error.Code == 0L) && response.Result != null;
                    if (!IsHelloValid)
                    {
                        return;
                    }

                    // A valid reply with no status subscriber is accepted silently, and only
                    // StartTicks changes.
                    EventHandler<string> handler = Owner.statusHandler;
                    if (handler == null)
                    {
                        return;
                    }

                    // Subscribers receive the owning client as sender and a resolved format string
                    // filled with the server's reported Version.
                    handler.Invoke(Owner, LoginPanel.FormatString<object, string>(LoginPanel.DecodeResourceString(285623117, typeof(ChartOrderPanel.ResourceAnchor), 4), response.Result.Version, '˜', 700));
                }
                catch (Exception ex)
                {
                    SymbolMapper2.LogException<zalneBex.Logger, Exception>(ControlHelper.SelectLogger(234, 'Æ'), ex, 'ʔ', 'ʻ');
                }
                finally
                {
                    // As in CallbackState, this counts every completed parse attempt, including
                    // failed and invalid ones.
                    Interlocked.Increment(ref StartTicks);
                }
            }

            internal Action<string> SelectHandler(string message, Action<string> fallback)
            {
                // Both arguments are ignored, and the stored Handler is always returned.
                return Handler;
            }

            [SecuritySafeCritical]
            static HelloState()
            {
                SymbolMapper2.EnsureResourceResolver();
            }
        }

        private sealed partial class HistoricalBarsParser
        {
            public bool IsEnabled;

            public FendetixSocketClient Client;

            public Periodicity Resolution;

            public int Count;

            public string Instrument;

            public string Label;

            public FendetixError LastError;

            /// <summary>
            /// Declared alongside Bars, LastError and Continuation. This part of the class only
            /// declares them, so it shows no code that reads or sets them.
            /// </summary>
            public bool IsComplete;

            public List<Bar> Bars;

            public long EndTicks;

            public Action<string> Continuation;

            public HistoricalBarsParser()
            {
            }
        }
    }
}
