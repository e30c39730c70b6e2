/*
 * Runs a browser-based sign-in against the brokerage in two steps: TryReceiveAuthCallback opens an
 * authorization URL in the browser and waits on a local HttpListener for the redirect, then
 * TryExchangeToken posts the received code to the token endpoint in a signed request. The demo
 * flag picks both the endpoints and the credential pair in each step. The steps share state
 * through the authCode field, which only a successful callback sets. The redirectUri returned by
 * the first call should be passed to the second unchanged.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using Fendetix;
using Newtonsoft.Json;
using RestSharp;

namespace App.Trading
{
    internal sealed partial class FendetixClient
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool TryReceiveAuthCallback(bool demo, HttpListener listener, out FendetixError error, out string redirectUri, out bool reportLog)
        {
            // AuthFlowState holds what this method shares with the UI-thread callbacks and the
            // capture thread: the listener, cancellation source, heartbeat and captured request
            // context.
            var state = new AuthFlowState();
            state.Listener = listener;
            error = null;
            redirectUri = string.Empty;
            reportLog = false;

            // With no listener the method fails at once with code 5, leaving redirectUri empty and
            // reportLog false.
            if (state.Listener == null)
            {
                error = new FendetixError { Code = 5L, Message = ControlEventBinder.Ⴄ(typeof(ClientRelay), 7, 2059984712) };
                return false;
            }

            // The nonce goes into the authorization URL and is compared later with the value in
            // the callback, which ties the redirect to this request.
            string nonce = GenerateNonce(32u);
            string baseUrl = demo
                ? ControlEventBinder.Ⴄ(typeof(DataGetCurrenciesRequest), 8, 2059984671)
                : ControlEventBinder.Ⴄ(typeof(ScopeMarker), 5, 2059984759);

            var uriBuilder = new UriBuilder(ChannelNameBuilder.ႨႭ('Å', 1298077988, typeof(ႥႠႼ), 6));
            // The same redirectUri string is registered as the listener prefix, escaped into the
            // authorization URL and returned to the caller.
            uriBuilder.Port = GetAvailablePort();

            redirectUri = uriBuilder.ToString();
            state.Listener.Prefixes.Add(redirectUri);

            try
            {
                state.Listener.Start();
            }
            catch (Exception)
            {
                // Only a failed Start sets reportLog, together with error code 11.
                reportLog = true;
                error = new FendetixError { Code = 11L, Message = BookNativeMethods.Ⴗ(15L, '\u0085', 551953752, 7) };
                return false;
            }

            string clientId = demo ? PrimaryText : TertiaryText;
            string scope = FendetixOrderRequest.DecryptText(4, 1237255646, null);
            string authorizationUrl = string.Format(ChannelNameFormatter.Ⴅ(null, 1636927751, 8), new object[]
            {
                baseUrl + global::Fendetix.Resources.beeBook.Ⴅ(1, 27, 126856878),
                clientId,
                Uri.EscapeDataString(redirectUri),
                nonce,
                scope
            });

            // Cancelling this source ends the wait loop early, just as the timeout does.
            state.CancelSource = new CancellationTokenSource();
            state.Heartbeat = null;

            // Timer setup is marshalled to the UI thread through Invoke, and only when a form is
            // available.
            Form form = BookNativeMethods.ႨႭ('ǎ', 'Ǹ');
            if (form != null)
            {
                form.Invoke(new MethodInvoker(state.InitializeTimer));
            }

            // A null value means no request has arrived yet, and the wait loop polls for it.
            state.ContextValue = new ThreadSafeObject<HttpListenerContext>((HttpListenerContext)null);

            var thread = new Thread(new ThreadStart(state.CaptureContext));
            thread.Start();

            // The browser is opened only after the listener is started and the capture thread is
            // running, so an immediate redirect is not lost.
            Process.Start(authorizationUrl);

            int startTicks = Environment.TickCount;
            // TickCount subtraction survives wraparound: with a start of 2147480000 and a wrapped
            // reading of -2147427296, the int difference is 60000, which is not yet over the
            // limit. At 50 ms per poll the loop checks about 1200 times.
            while (state.ContextValue.Value == null)
            {
                if (Environment.TickCount - startTicks > 60000 || state.CancelSource.IsCancellationRequested)
                {
                    if (thread.IsAlive)
                    {
                        thread.Abort();
                    }
                    break;
                }

                Thread.Sleep(50);
            }

            // ActivateForm runs only if a heartbeat was created, which InitializeTimer may do on
            // the UI thread.
            if (form != null && state.Heartbeat != null)
            {
                form.Invoke(new MethodInvoker(state.ActivateForm));
            }

            // The source is released before the result is checked, so it is freed on the success
            // path and the timeout path alike.
            if (state.CancelSource != null)
            {
                state.CancelSource.Dispose();
                state.CancelSource = null;
            }

            // A timeout or cancellation leaves the context null, which gives code 6 and stops the
            // listener.
            if (state.ContextValue.Value == null)
            {
                error = new FendetixError { Code = 6L, Message = BookNativeMethods.Ⴗ(11L, '¾', 551953756, 3) };
                state.Listener.Stop();
                return false;
            }

            Form activeForm = global::Fendetix.Resources.Fendetix.ႤႼ(658, 737);
            if (activeForm != null)
            {
                ControlEventBinder.ႷႤ<Control>(activeForm, 731, 759);
            }

            global::Fendetix.Resources.Fendetix.ႤႭ('ɔ', 515);

            // The reply page is written before the query is examined, so the browser gets a page
            // even when a later check fails.
            HttpListenerResponse response = state.ContextValue.Value.Response;
            byte[] page = Encoding.UTF8.GetBytes(ChannelNameBuilder.Ⴗ(2, 455946577, 29, 17));
            response.ContentLength64 = page.Length;
            Stream output = response.OutputStream;
            output.Write(page, 0, page.Length);
            output.Flush();
            output.Close();

            global::Fendetix.Resources.Fendetix.ႤႭ('˲', 677);

            var query = state.ContextValue.Value.Request.QueryString;

            // If this parameter is present the flow fails with code 7, and the message is taken
            // from a second query parameter.
            if (query.Get(ChannelNameBuilder.Ⴃ(26, 940227907, 8)) != null)
            {
                error = new FendetixError { Code = 7L, Message = query.Get(ChannelNameBuilder.Ⴃ(6, 940227914, 1)) };
                return false;
            }

            // Both values must be present, otherwise the flow fails with code 8.
            if (query.Get(ChannelNameBuilder.Ⴗ(6, 455947497, 11, 7)) == null
                || query.Get(BookNativeMethods.Ⴗ(8L, 'X', 551953039, 0)) == null)
            {
                error = new FendetixError { Code = 8L, Message = global::Fendetix.Resources.beeBook.Ⴅ(5, 27, 126856862) };
                return false;
            }

            string code = query.Get(ChannelNameBuilder.Ⴗ(0, 455947503, 8, 24));
            string receivedState = query.Get(BookNativeMethods.Ⴗ(13L, 'p', 551953039, 0));

            // If the returned value differs from the nonce sent, the flow fails with code 9 and
            // the message includes the received value.
            if (receivedState != nonce)
            {
                error = new FendetixError { Code = 9L, Message = string.Format(BookNativeMethods.Ⴗ(15L, '\u0090', 551953026, 5), receivedState) };
                return false;
            }

            // authCode is set only here, and TryExchangeToken reads it.
            authCode = code;
            return true;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool TryExchangeToken(bool demo, string redirectUri, out FendetixError error)
        {
            error = null;

            string tokenUrl = demo
                ? ControlEventBinder.Ⴄ(typeof(ႥႠႣ), 8, 2059984671)
                : ControlEventBinder.Ⴄ(typeof(TradingGetMarginsResponse), 6, 2059984756);

            // The body is serialized once so that the exact string that is signed is also the one
            // sent.
            string body = JsonConvert.SerializeObject(new AuthLoginRequest
            {
                Parameters =
                {
                    Code = authCode,
                    GrantType = global::Fendetix.Resources.Fendetix.Ⴐ(6, 1023191035, 4L),
                    RedirectURI = redirectUri
                },
                MessageID = null
            });

            // Each exchange signs with a fresh millisecond Unix timestamp and a new 32-argument
            // nonce.
            ulong timestamp = ToUnixMilliseconds(DateTime.UtcNow);
            string nonce = GenerateNonce(32u);

            string clientId = demo ? PrimaryText : TertiaryText;
            // The demo flag selects SecondaryText as the secret, otherwise QuaternaryText,
            // matching the client id chosen above.
            string clientSecret = demo ? SecondaryText : QuaternaryText;

            string signature = CreateAuthSignature(
                FendetixOrderRequest.DecryptText(1, 1237255582, null),
                global::Fendetix.Resources.Fendetix.Ⴐ(0, 1023191008, 2L),
                clientSecret,
                timestamp,
                nonce,
                body,
                out _);

            // The header carries clientId, timestamp, signature and nonce in the order the format
            // string expects.
            string authorization = string.Format(ChannelNameFormatter.Ⴅ(null, 1636927958, 5), new object[] { clientId, timestamp, signature, nonce });

            var client = new RestClient(tokenUrl);
            ChannelNameBuilder.ႠႥ<RestClient>(client, true, 710, 757);
            // RestSharp picks a deserializer by the response content type, so each key string maps
            // one content type to a handler.
            client.AddHandler(ChannelNameBuilder.Ⴗ(2, 455946986, 14, 25), AuthHandlers.Instance.CreateJsonDeserializer);
            client.AddHandler(ChannelNameBuilder.Ⴗ(7, 455947489, 23, 27), AuthHandlers.Instance.CreateXmlDeserializer);
            client.AddHandler(ControlEventBinder.Ⴄ(typeof(SessionHelloRequest), 3, 2059984696), AuthHandlers.Instance.CreateRawDeserializer);
            client.AddHandler(ChannelNameBuilder.Ⴗ(8, 455947482, 8, 19), AuthHandlers.Instance.CreateDefaultDeserializer);
            client.AddHandler(ControlEventBinder.Ⴄ(typeof(FendetixSubAccountItem), 8, 2059984673), AuthHandlers.Instance.CreateCachedDeserializer);

            var request = new RestRequest(global::Fendetix.Resources.Fendetix.Ⴐ(7, 1023191015, 13L), Method.POST);
            request.AddJsonBody(body);
            request.AddHeader(global::Fendetix.Resources.beeBook.Ⴅ(0, 11, 126856951), authorization);
            request.RequestFormat = DataFormat.Json;

            // Execute blocks until the call finishes, and ProcessLoginResponse turns the response
            // into the result and the error.
            IRestResponse response = client.Execute(request);

            return ProcessLoginResponse(demo, response, out error);
        }
    }
}
