/*
 * Two steps of a login against the Fendetix service. StartListener opens a local HttpListener on a
 * chosen port, builds an authorization URL that carries a client id, the escaped listener address,
 * a random state token and a scope, and hands that URL to LoginPanel.StartProcess. It then waits
 * up to 60 seconds for a request to reach the listener, writes a fixed reply, checks the request's
 * query string and stores the returned code in subscriptionState.LastMessage. SendLoginRequest
 * reads that stored code, so it only has something to send after StartListener has returned true,
 * and it posts the code in a signed JSON request.
 */
using System;
using System.Text;
using Fendetix;
using calneVo;
using System.Windows.Forms;
using RestSharp;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading;

namespace App.Trading
{
    sealed partial class FendetixSocketClient : IDisposable
    {
        #region public methods
        /// <summary>
        /// Returns true only when a request arrived, carried the required query values and echoed
        /// the same state token. Each failure sets outError with a distinct code: 5 for no
        /// listener, 11 when Start throws (outException is then true), 6 on timeout or
        /// cancellation, 7 when the query has an error key, 8 when a required value is missing, and
        /// 9 when the state differs.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool StartListener(bool bTest, HttpListener listener, out FendetixError outError, out string outPrefix, out bool outException)
        {
            HttpListenerHost host = new HttpListenerHost();
            host.Listener = listener;
            outError = null;
            outPrefix = string.Empty;
            outException = false;
            if (host.Listener == null)
            {
                outError = new FendetixError() { Code = 5L, Message = ChartOrderPanel.ResolveCachedText(4, 466072953, 9, typeof(GetFendetixTimeRequest)) };
                return false;
            }
            // A fresh 32-character token per call; it is compared with the state in the incoming
            // request to tie that request to this attempt.
            string state = CreateRandomToken(32u);
            string baseUrl = bTest
                ? ChartOrderPanel.ResolveCachedText(1, 466073012, 12, typeof(CancelOrderState))
                : ChartOrderPanel.ResolveCachedText(2, 466072914, 13, typeof(FendetixGetSupportedIndexesParams));
            UriBuilder uriBuilder = new UriBuilder(HistoryParametersControl.ResolveResourceString(5, typeof(SymbolMapper), 1528077333));
            // The port comes from ResolveTcpPortOwner, and the full address, port included, is
            // returned as outPrefix and registered as the listener prefix.
            uriBuilder.Port = ResolveTcpPortOwner();
            outPrefix = uriBuilder.ToString();
            host.Listener.Prefixes.Add(outPrefix);
            try
            {
                host.Listener.Start();
            }
            catch (Exception)
            {
                outException = true;
                outError = new FendetixError() { Code = 11L, Message = KeyValueGridControl.ResolveString(6, 77297857, typeof(Fendetix.Fendetix.CurrencyFilter)) };
                return false;
            }

            // Test and live modes use different client ids; SendLoginRequest picks the same pair,
            // so both calls need the same bTest.
            string clientId = bTest ? ResourceKeyOne : ResourceKeyThree;
            string scope = PortfolioBook.LookupString(null, 2116113410, 8, null);
            // The listener address is escaped before it goes into the query.
            string authUrl = string.Format(StringResolver.DecodeString(null, null, 1434605708, 5), new object[]
            {
                baseUrl + StringResolver.DecodeStringAlt(560868603, '"', 0),
                clientId,
                TradingSessionSelection.EscapeUri<string>(outPrefix, 702, 663),
                state,
                scope
            });

            // Heartbeat is cleared so the check after the wait shows whether StartHeartbeat ran
            // and set it on the main form's thread.
            host.CancellationSource = new CancellationTokenSource();
            host.Heartbeat = null;
            Form mainForm = OptionChainForm.GetMainForm(718, 671) as Form;
            if (mainForm != null)
            {
                ControlHelper.InvokeOnControl<Control, Delegate>(mainForm, new MethodInvoker(host.StartHeartbeat), 590, 606);
            }
            host.Context = new ThreadSafeObject<HttpListenerContext>(null);
            // The request is taken on a separate thread while this thread polls Context.Value; a
            // non-null value means a request has arrived.
            Thread listenerThread = new Thread(new ThreadStart(host.SetContext));
            listenerThread.Start();
            LoginPanel.StartProcess<string>(authUrl, 629, '\u0242');

            // The loop checks every 50 ms and stops after 60000 ms (about 1200 checks) or once
            // cancellation is requested. The int subtraction still gives the right elapsed time
            // across a TickCount wrap in an unchecked context.
            int startTicks = Environment.TickCount;
            while (host.Context.Value == null)
            {
                if (Environment.TickCount - startTicks > 60000)
                {
                    if (listenerThread.IsAlive)
                        listenerThread.Abort();
                    break;
                }
                if (host.CancellationSource.IsCancellationRequested)
                {
                    if (listenerThread.IsAlive)
                        listenerThread.Abort();
                    break;
                }
                Thread.Sleep(50);
            }

            if (mainForm != null && host.Heartbeat != null)
            {
                ControlHelper.InvokeOnControl<Control, Delegate>(mainForm, new MethodInvoker(host.StopHeartbeat), 920, 904);
            }
            // The token source is cancelled, disposed and cleared on both the success and failure
            // paths before the result is examined.
            if (host.CancellationSource != null)
            {
                StringResolver.CancelAndDispose<CancellationTokenSource>(host.CancellationSource, 72, 115);
                host.CancellationSource = null;
            }
            // Timeout and cancellation both end here. Only on this path is the listener stopped
            // before returning.
            if (host.Context.Value == null)
            {
                outError = new FendetixError() { Code = 6L, Message = KeyValueGridControl.ResolveString(4, 77297859, typeof(AuthMessages)) };
                host.Listener.Stop();
                return false;
            }

            // The active window is brought to the front again once the request has arrived.
            Form activeForm = Form.ActiveForm;
            if (activeForm != null)
            {
                StringResolver.BringControlToFront<Control>(activeForm, 157, '\u00D4');
            }
            StringResolver.WaitForSharedData(90, 'h');
            HttpListenerResponse response = host.Context.Value.Response;
            // The same fixed reply is written before the query is checked, so every request that
            // arrives gets a response. ContentLength64 has to be set before the first write to
            // OutputStream.
            byte[] buffer = ControlHelper.ResolveEncoding(968, 1001).GetBytes(ControlHelper.DecodeString(8, 2, null, 706865182));
            response.ContentLength64 = buffer.Length;
            Stream output = response.OutputStream;
            output.Write(buffer, 0, buffer.Length);
            output.Flush();
            output.Close();

            StringResolver.WaitForSharedData(685, '\u029F');
            // If this key is present, the login is rejected with code 7, and the message is read
            // from the query string.
            if (host.Context.Value.Request.QueryString.Get(LoginPanel.DecodeResourceString(285623244, typeof(FendetixSocketClient), 2)) != null)
            {
                outError = new FendetixError() { Code = 7L, Message = host.Context.Value.Request.QueryString.Get(LoginPanel.DecodeResourceString(285623238, typeof(ErrorResponseParser), 8)) };
                return false;
            }
            if (host.Context.Value.Request.QueryString.Get(ControlHelper.DecodeString(12, 8, null, 706866616)) == null
                || host.Context.Value.Request.QueryString.Get(KeyValueGridControl.ResolveString(4, 77297683, typeof(GetLastTradesByInstrumentNameResponse))) == null)
            {
                outError = new FendetixError() { Code = 8L, Message = StringResolver.DecodeStringAlt(560868582, '\u000B', 1) };
                return false;
            }
            string code = host.Context.Value.Request.QueryString.Get(ControlHelper.DecodeString(8, 6, null, 706866614));
            string returnedState = host.Context.Value.Request.QueryString.Get(KeyValueGridControl.ResolveString(0, 77297687, typeof(CurrencyOnlyRequestParams)));
            // If the state does not match, the code is discarded and the returned state is put
            // into the error text.
            if (returnedState != state)
            {
                outError = new FendetixError() { Code = 9L, Message = string.Format(KeyValueGridControl.ResolveString(2, 77297693, typeof(TradesSubscriptionParams)), returnedState) };
                return false;
            }
            // The code is handed to SendLoginRequest through shared state, not through a return
            // value.
            subscriptionState.LastMessage = code;
            return true;
        }
        /// <summary>
        /// Sends the code stored by StartListener together with inRedirectUri. The redirect address
        /// StartListener put in the authorization URL is its outPrefix. HandleLoginResponse
        /// interprets the reply and sets the result and outError.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool SendLoginRequest(bool bTest, string inRedirectUri, out FendetixError outError)
        {
            outError = null;
            string baseUrl = bTest
                ? ChartOrderPanel.ResolveCachedText(7, 466073010, 7, typeof(InstrumentMessages))
                : ChartOrderPanel.ResolveCachedText(8, 466072920, 4, typeof(DataGetInstrumentsResponse));
            string body = KeyValueGridControl.SerializeToJson<object>(new AuthLoginRequest()
            {
                Parameters =
                {
                    Code = subscriptionState.LastMessage,
                    GrantType = LoginPanel.DecodeResourceString(285623262, typeof(AuthLoginResponseResult), 8),
                    RedirectURI = inRedirectUri
                },
                MessageID = null
            }, 378, 284);
            // The timestamp and the 32-character nonce are new for each call. Both go into the
            // signature and into the authorization header.
            ulong timestamp = ThreadNamer(ControlHelper.GetUtcStamp(519, 607));
            string nonce = CreateRandomToken(32u);
            string clientId = bTest ? ResourceKeyOne : ResourceKeyThree;
            // The client secret is used only to compute the signature and is not placed in the
            // header.
            string clientSecret = bTest ? ResourceKeyTwo : ResourceKeyFour;
            string payload;
            // The signature covers the two fixed strings, the timestamp, the nonce and the
            // serialized body. The body must therefore be sent exactly as serialized here.
            string signature = CreateSignatureAndPayload(ControlHelper.DecodeText(3, '\u00BF', 544008276), LoginPanel.DecodeResourceString(285623267, typeof(SessionHelloResponseResult), 0), clientSecret, timestamp, nonce, body, out payload);
            // The header value is formatted from the client id, timestamp, signature and nonce, in
            // that order.
            string authorization = string.Format(LoginPanel.DecodeResourceStringWithForm(788259249, null, null, 7), new object[] { clientId, timestamp, signature, nonce });

            RestClient client = new RestClient(baseUrl);
            ControlHelper.ConfigurePipelining<RestClient>(client, true, 966, 920);
            // A deserializer is registered for each of several content types, so the response is
            // parsed according to the type it declares.
            client.AddHandler(ControlHelper.DecodeString(12, 8, inRedirectUri, 706866164), Comparers.Instance.CreateJsonDeserializer);
            client.AddHandler(StringResolver.DecodeStringAlt(560868549, ']', 6), Comparers.Instance.CreateXmlDeserializer);
            client.AddHandler(StringResolver.DecodeString(null, null, 1434605692, 1), Comparers.Instance.CreateCsvDeserializer);
            client.AddHandler(StringResolver.DecodeStringAlt(560868533, '\u008B', 2), Comparers.Instance.CreateTextDeserializer);
            client.AddHandler(StringResolver.DecodeString(null, null, 1434605675, 8), Comparers.Instance.CreateBinaryDeserializer);
            RestRequest request = new RestRequest(LoginPanel.DecodeResourceString(285623268, typeof(TickerSubscriptionDataStats), 7), Method.POST);
            StringResolver.AddJsonBodyRequest<object, RestRequest>(request, body, '\u0300', '\u033A');
            request.AddHeader(PortfolioBook.LookupString(null, 2116113868, 5, null), authorization);
            request.RequestFormat = DataFormat.Json;
            // Execute runs synchronously, so this call blocks until the server replies or the
            // request fails.
            IRestResponse response = client.Execute(request);
            return HandleLoginResponse(bTest, response, out outError);
        }
        #endregion
    }
}
