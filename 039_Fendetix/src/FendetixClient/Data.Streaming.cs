/*
 * Renews a login session by sending a signed refresh-token request and then flushing queued
 * subscription work. RunSession builds a JSON body and an HMAC-SHA256 signature over the
 * timestamp, nonce and request text, posts it with RestSharp, and hands the response to
 * ParseLoginResponse. On success ParseLoginResponse stores the new access and refresh tokens and
 * schedules the next RunSession shortly before expiry, so renewals chain themselves. Whatever the
 * outcome, RunSession raises SessionEnded and drains the six pending queues while
 * connection.IsRefreshing is held true, clearing it only at the very end.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using zalneBex;
using beeSettings;
using Fendetix;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Deserializers;
using calneVo;
using System.Collections.Concurrent;

namespace FendetixClient
{
    sealed partial class SubscriptionManager : IDisposable
    {
        #region Private - Methods
        /// <summary>
        /// Returns true only when the login response is parsed successfully; every early exit and
        /// any exception returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private bool RunSession(bool useTestNet)
        {
            // Checks run before IsRefreshing is set, so these early returns skip the finally
            // block: no SessionEnded event fires and no queue is drained.
            if (connection.IsStopping)
                return false;
            // Both tokens must be present: accessToken marks an existing session and ApiKey is
            // sent as the refresh token.
            Logger.DFFendetix.Info(HashProvider.GetString(1108905569, 9, 7));
            if (string.IsNullOrEmpty(accessToken))
                return false;
            if (string.IsNullOrEmpty(ApiKey))
                return false;

            // Stays false if anything below throws, because the catch only logs.
            bool r = false;
            try
            {
                // Held true until the inner finally at the end, which resets it even if
                // dispatching throws.
                connection.IsRefreshing.Value = true;

                string url;
                // The test-net flag picks the endpoint here and, below, the client id and the
                // secret that keys the signature.
                url = useTestNet ? OrderAmountCalculator.DecodeString(4L, null, 5, 351901848) : OrderAmountCalculator.DecodeString(13L, null, 0, 351901858);
                string body;
                // The body is serialized once and the same string is both signed and sent, so the
                // signature covers the exact payload bytes.
                body = JsonConvert.SerializeObject(new AuthLoginRequest() { Parameters = { GrantType = AssemblyAccess.GetString(typeof(TradingSymbolSelection.TradingSymbolSerializer), 0, 4, 832775346), RefreshToken = ApiKey } });
                ulong timestamp;
                // The same timestamp and nonce go into both the signature and the authorization
                // header, so they must not be regenerated between the two.
                timestamp = ToUnixTimestamp(DateTime.UtcNow);
                string nonce;
                nonce = GenerateRandomString(32u);
                string clientId;
                clientId = useTestNet ? ApiKey2 : ClientIdValue;
                string clientSecret;
                clientSecret = useTestNet ? AltChannelName : RedirectPathValue;
                string sourceString;
                string signature;
                // sourceString receives the exact text that was signed but is not used later in
                // this method.
                signature = BuildSignatureWithNonce(AssemblyAccess.GetString(487253965, 10, 7, typeof(CallContextKeys)), Fendetix.Properties.Resources.GetString(30, 5, 1312691927), clientSecret, timestamp, nonce, body, out sourceString);
                string authorization;
                // The header combines client id, timestamp, signature and nonce through a
                // looked-up format string.
                authorization = string.Format(InstrumentMapper.DecodeString(null, null, 1197920154, 3), clientId, timestamp, signature, nonce);

                RestClient restClient;
                restClient = new RestClient(url);
                // The same NewtonsoftJsonDeserializer instance is registered for each content type
                // listed below.
                restClient.Pipelined = true;
                #region Serializers/Deserializers
                restClient.AddHandler(HashProvider.GetString(1108905314, 18, 5), () => NewtonsoftJsonDeserializer.Default);
                restClient.AddHandler(InstrumentBuilder.LookupString(6, 787915969, 7, typeof(DataGetHistoricalDataRequest)), () => NewtonsoftJsonDeserializer.Default);
                restClient.AddHandler(AssemblyAccess.GetString(typeof(DataGetIndexResult), 3, 3, 832775384), () => NewtonsoftJsonDeserializer.Default);
                restClient.AddHandler(InstrumentBuilder.LookupString(1, 787915986, 8, typeof(Fendetix.Fendetix.KeyHolder)), () => NewtonsoftJsonDeserializer.Default);
                restClient.AddHandler(AssemblyAccess.GetString(typeof(AuthLoginRequestParams), 7, 3, 832775330), () => NewtonsoftJsonDeserializer.Default);
                #endregion
                RestRequest restRequest;
                restRequest = new RestRequest(Fendetix.Properties.Resources.GetString(30, 3, 1312691921), Method.POST);
                restRequest.AddJsonBody(body);
                restRequest.AddHeader(ControlHelperB.GetString(typeof(Fendetix.Fendetix.KeyHolder), 243690452, 4, 6), authorization);
                restRequest.RequestFormat = DataFormat.Json;
                IRestResponse restResponse;
                // Execute is synchronous, so the refresh blocks this thread until the server
                // answers.
                restResponse = restClient.Execute(restRequest);
                FendetixError authError;
                // Three outcomes are logged: success, a structured error from ParseLoginResponse,
                // or a failure that produced no error object.
                if (r = ParseLoginResponse(useTestNet, restResponse, out authError))
                    Logger.DFFendetix.Info(AssemblyAccess.GetString(typeof(Fendetix.CtlFutureDOM.KeyHolder), 3, 14, 832775535));
                else if (authError != null)
                    Logger.DFFendetix.ErrorFormat("Error: {0} {1}", authError.Code, authError.Message);
                else
                    Logger.DFFendetix.Info(AssemblyAccess.GetString(typeof(Fendetix.CtlOptionDOM.KeyHolder), 6, 5, 832775300));
            }
            catch (Exception exc)
            {
                Logger.DFFendetix.Error(exc);
            }
            finally
            {
                // The cleanup runs on success and on failure alike, so subscribers always hear
                // SessionEnded once the flag was set.
                try
                {
                    EventHandler handler;
                    handler = connection.SessionEnded;
                    if (handler != null)
                        handler(this, EventArgs.Empty);

                    QuoteSubscriptionData quote;
                    TickerSubscriptionData ticker;
                    IndexSubscriptionData index;
                    BookSubscriptionData book;
                    TradesSubscriptionData trades;
                    HistoricalDataSubscriptionParams historical;
                    bool idle;
                    // The loop repeats until one full pass finds all six queues empty, so items
                    // added to an earlier queue while a later one was draining still get
                    // dispatched before the flag is cleared.
                    do
                    {
                        idle = true;
                        while (connection.QuoteQueue.TryDequeue(out quote))
                        {
                            DispatchQuote(quote, true);
                            idle = false;
                        }
                        while (connection.TickerQueue.TryDequeue(out ticker))
                        {
                            DispatchTicker(ticker, true);
                            idle = false;
                        }
                        while (IndexQueue.TryDequeue(out index))
                        {
                            DispatchIndex(index, true);
                            idle = false;
                        }
                        while (connection.BookQueue.TryDequeue(out book))
                        {
                            DispatchBook(book, true);
                            idle = false;
                        }
                        while (connection.TradesQueue.TryDequeue(out trades))
                        {
                            DispatchTrades(trades, true);
                            idle = false;
                        }
                        while (PendingHistoricalRequests.TryDequeue(out historical))
                        {
                            DispatchHistoricalData(historical, true);
                            idle = false;
                        }
                    } while (!idle);
                }
                catch (Exception z)
                {
                    Logger.DFFendetix.Error(z);
                }
                finally
                {
                    // Cleared last, after the event and the draining, whether or not either of
                    // them threw.
                    connection.IsRefreshing.Value = false;
                }
            }
            return r;
        }
        /// <summary>
        /// Error codes: 1 no response, 2 HTTP failure, 10 JSON exception, 3 body deserialized to
        /// null, 4 no result; a server-supplied error object replaces codes 2 and 3.
        /// </summary>
        private bool ParseLoginResponse(bool useTestNet, IRestResponse m, out FendetixError v)
        {
            v = null;
            if (m == null)
            {
                v = new FendetixError() { Code = 1, Message = InstrumentBuilder.LookupString(2, 787916007, 14, typeof(AccountSummaryHandler)) };
                return false;
            }
            // For a failed HTTP status the body is still parsed so a server error object can be
            // reported instead of the transport message.
            if (!m.IsSuccessful)
            {
                if (!string.IsNullOrEmpty(m.Content))
                {
                    AuthLoginResponse _authResponse = null;
                    try
                    {
                        _authResponse = JsonConvert.DeserializeObject<AuthLoginResponse>(m.Content);
                    }
                    catch
                    {
                        // A body that is not valid JSON is ignored here and falls through to code
                        // 2 with m.ErrorMessage.
                        _authResponse = null;
                    }

                    if (_authResponse != null)
                    {
                        if (_authResponse.Error != null)
                            v = _authResponse.Error;
                    }
                }

                if (v == null)
                    v = new FendetixError() { Code = 2, Message = m.ErrorMessage };
                return false;
            }

            AuthLoginResponse authResponse;
            authResponse = null;
            try
            {
                authResponse = JsonConvert.DeserializeObject<AuthLoginResponse>(m.Content);
            }
            catch (Exception exc)
            {
                v = new FendetixError() { Code = 10, Message = exc.Message };
                Logger.DFFendetix.Error(exc);
                authResponse = null;
                return false;
            }
            // The type test fails only on null, for example when the content is empty or the JSON
            // literal null.
            if (!(authResponse is AuthLoginResponse))
            {
                v = new FendetixError() { Code = 3, Message = AssemblyAccess.GetString(487253041, 9, 1, typeof(Fendetix.CtlOptionDOM.NewSelectionData)) };
                return false;
            }

            // A successful HTTP status can still carry an error object, which takes precedence
            // over the result.
            if (authResponse.Error != null)
            {
                v = authResponse.Error;
                return false;
            }
            if (authResponse.Result == null)
            {
                v = new FendetixError() { Code = 4, Message = AssemblyAccess.GetString(487253047, 7, 7, typeof(ByteBlock)) };
                return false;
            }

            // The returned refresh token overwrites ApiKey, so the next RunSession sends the
            // newest one.
            accessToken = authResponse.Result.AccessToken;
            ApiKey = authResponse.Result.RefreshToken;

            BaseParameters.m_accessToken = authResponse.Result.AccessToken;
            // The refresh is scheduled 300 seconds before expiry, converted to milliseconds:
            // ExpiresIn 3600 gives (3600 - 300) * 1000 = 3300000 ms. A missing or zero ExpiresIn
            // schedules nothing.
            if (authResponse.Result.ExpiresIn.HasValue)
            {
                if (authResponse.Result.ExpiresIn.Value > 0ul)
                    DelayedActions.AddAction((int)((authResponse.Result.ExpiresIn.Value - 300ul) * 1000ul), () => RunSession(useTestNet));
            }
            return true;
        }
        /// <summary>
        /// Computes HMAC-SHA256 of data keyed by key, returning null if either argument is null.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static byte[] ComputeHmac(byte[] key, byte[] data)
        {
            if (key == null)
                return null;
            if (data == null)
                return null;
            using (var hmacSHA512 = new HMACSHA256(key))
            {
                return hmacSHA512.ComputeHash(data);
            }
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static byte[] ToUtf8Bytes(string source)
        {
            return Encoding.UTF8.GetBytes(source);
        }
        /// <summary>
        /// Turns bytes into lowercase hex with no separators: {0xAB, 0x01} gives "AB-01" from
        /// BitConverter and then "ab01".
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static string ToLowerHexString(byte[] source)
        {
            return BitConverter.ToString(source).Replace("-", string.Empty).ToLower();
        }
        #endregion

        #region Public - Methods
        /// <summary>
        /// The signed text is the decimal timestamp, a newline, the nonce, a newline, then the
        /// method (upper-cased), URI and payload combined by a looked-up format. The secret key is
        /// UTF-8 encoded and the digest is returned as lowercase hex.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string BuildSignature(string _httpMethod, string _uri, string _clientKey, ulong _unixTimeStamp, string _nonce, string _payloadString)
        {
            var requestData = string.Format(AssemblyAccess.GetString(487253031, 1, 2, typeof(CallContextKeys)), _httpMethod.ToUpper(), _uri, _payloadString);
            var bytes = ToUtf8Bytes(_clientKey);
            // A ulong concatenated to a string gives its decimal digits, so timestamp 1000 starts
            // the text with "1000\n".
            var bytes2 = ToUtf8Bytes(_unixTimeStamp + "\n" + _nonce + "\n" + requestData);
            var signature = ToLowerHexString(ComputeHmac(bytes, bytes2));
            return signature;
        }
        /// <summary>
        /// Does the same as BuildSignature but uses its own format lookup for the request part and
        /// also returns the exact signed text through _sourceString.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string BuildSignatureWithNonce(string _httpMethod, string _uri, string _clientKey, ulong _unixTimeStamp, string _nonce, string _payloadString, out string _sourceString)
        {
            var requestData = string.Format(AssemblyAccess.GetString(487253024, 10, 5, typeof(TradingSymbolSelection.TradingSymbolSerializer)), _httpMethod.ToUpper(), _uri, _payloadString);
            var bytes = ToUtf8Bytes(_clientKey);
            // Keeping this text lets a caller see what was signed when the server rejects the
            // signature.
            _sourceString = _unixTimeStamp + "\n" + _nonce + "\n" + requestData;
            var bytes2 = ToUtf8Bytes(_sourceString);
            var signature = ToLowerHexString(ComputeHmac(bytes, bytes2));
            return signature;
        }
        #endregion
    }
}
