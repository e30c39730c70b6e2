/*
 * Refreshes the session by posting a refresh-token grant to the auth endpoint, then stores the
 * access and refresh tokens that come back. The request is signed with HMAC-SHA256 over timestamp,
 * nonce, method, path and body. Login builds and sends the signed request, and
 * ProcessLoginResponse turns the reply into stored tokens or a FendetixError. On success it
 * schedules another Login shortly before the access token expires, so refreshes chain themselves.
 * Once a request has been attempted, Login raises OnStopped, drains the connection's six pending
 * queues and clears m_isRunning.
 */
using zalneBex;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Deserializers;
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using calneVo;
using Fendetix;

namespace App.Trading
{
    internal sealed partial class FendetixClient : IDisposable
    {
        /// <summary>
        /// Returns false without any request when disposed, when there is no current access token,
        /// or when connectionId holds no refresh token. These early exits come before the try
        /// block, so m_isRunning is neither set nor cleared and no queue is drained.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private bool Login(bool useTestServer)
        {
            if (disposed)
            {
                return false;
            }
            Logger.DFFendetix.Debug(nameof(AccountGetPositionsParams));
            if (string.IsNullOrEmpty(connection.m_accessToken))
            {
                return false;
            }
            if (string.IsNullOrEmpty(connectionId))
            {
                return false;
            }

            bool result = false;
            try
            {
                // Marked running before the request; the finally block resets it to false even
                // when the request or the queue drain throws.
                connection.m_isRunning.Value = true;

                string origin = Fendetix.Resources.Fendetix.v2_public_auth;
                if (useTestServer)
                {
                    origin = origin.Replace("www.", "test.");
                }
                Uri authUri = new Uri(origin);

                // connectionId holds the refresh token, which is exchanged here for a new token
                // pair.
                string body = JsonConvert.SerializeObject(new AuthLoginRequest()
                {
                    Parameters =
                    {
                        GrantType = AuthLoginGrantType.RefreshToken.ToApiString(),
                        RefreshToken = connectionId
                    }
                });
                // The timestamp and nonce go into both the signed string and the header, so each
                // must carry the same values.
                ulong timestamp = ToUnixMilliseconds(DateTime.UtcNow);
                string nonce = GenerateNonce(32u);
                // Each server has its own client id and secret; the secret only keys the HMAC and
                // is not placed in the request.
                string clientId = useTestServer ? PrimaryText : TertiaryText;
                string clientSecret = useTestServer ? SecondaryText : QuaternaryText;
                // Only the path and query are signed, not the host. The body string signed here is
                // the same string attached to the request below.
                string signature = CreateAuthSignature(authUri.PathAndQuery, "POST", clientSecret, timestamp, nonce, body, out string signedData);
                // Produces a header such as "id=X,ts=1000,sig=<64 lowercase hex>,nonce=<nonce>"
                // after the scheme word.
                string authorization = string.Format("deri-hmac-sha256 id={0},ts={1},sig={2},nonce={3}", clientId, timestamp, signature, nonce);

                // A new client for each call, rooted at scheme, host and port, so the path-only
                // request below resolves against it.
                var tmpca = new RestClient(authUri.GetLeftPart(UriPartial.Authority));

                // Maps content types to decoders; ProcessLoginResponse reads response.Content
                // itself with JsonConvert.
                tmpca.AddHandler(nameof(IRestResponse), () => new BaseResponseDecoder(new JsonDeserializer()));
                tmpca.AddHandler("application/json", () => new BaseResponseDecoder(new JsonDeserializer()));
                tmpca.AddHandler(nameof(BaseResponseDecoder), () => new BaseResponseDecoder());
                tmpca.AddHandler("text/json", () => new BaseResponseDecoder(new JsonDeserializer()));
                tmpca.AddHandler(nameof(XmlResponseDecoder), () => new XmlResponseDecoder());

                var request_instance = new RestRequest(authUri.PathAndQuery, Method.POST);
                request_instance.AddJsonBody(body);
                request_instance.AddHeader("Authorization", authorization);
                request_instance.RequestFormat = DataFormat.Json;
                var response = tmpca.Execute(request_instance);

                // ProcessLoginResponse stores the tokens and schedules the next refresh; here only
                // the outcome is logged.
                result = ProcessLoginResponse(useTestServer, response, out var fendetixError);
                if (result)
                {
                    Logger.DFFendetix.Debug("Login refreshed.");
                }
                else if (fendetixError == null)
                {
                    Logger.DFFendetix.Debug("Login failed.");
                }
                else
                {
                    Logger.DFFendetix.Debug($"{fendetixError.Code} {fendetixError.Message}");
                }
            }
            catch (Exception ex)
            {
                // Any exception from building or sending is logged and leaves result false.
                Logger.DFFendetix.Error(ex);
            }
            finally
            {
                try
                {
                    // Raised on every attempted login, whether or not it succeeded, and before the
                    // queues are drained.
                    connection.OnStopped?.Invoke(this, EventArgs.Empty);

                    // queuesEmpty starts false, so the loop always makes at least two passes. It
                    // exits only after a full pass in which no queue yielded an item, which also
                    // picks up items enqueued while another queue was being drained. For example,
                    // 3 quotes are drained in pass one, the flag is set true at its end, pass two
                    // finds nothing and the loop breaks.
                    bool queuesEmpty = false;
                    while (true)
                    {
                        while (connection.m_quoteQueue.TryDequeue(out var quote))
                        {
                            OnQuote(quote, true);
                            queuesEmpty = false;
                        }
                        while (connection.m_tickerQueue.TryDequeue(out var ticker))
                        {
                            OnTicker(ticker, true);
                            queuesEmpty = false;
                        }
                        while (connection.m_indexQueue.TryDequeue(out var index))
                        {
                            ProcessIndexSubscription(index, true);
                            queuesEmpty = false;
                        }
                        while (connection.m_bookQueue.TryDequeue(out var book))
                        {
                            OnBook(book, true);
                            queuesEmpty = false;
                        }
                        while (connection.m_tradesQueue.TryDequeue(out var trades))
                        {
                            ProcessTradesSubscription(trades, true);
                            queuesEmpty = false;
                        }
                        while (connection.m_historicalQueue.TryDequeue(out var historical))
                        {
                            ProcessHistoricalSubscription(historical, true);
                            queuesEmpty = false;
                        }

                        if (queuesEmpty)
                        {
                            break;
                        }
                        queuesEmpty = true;
                    }
                }
                catch (Exception ex)
                {
                    Logger.DFFendetix.Error(ex);
                }
                finally
                {
                    connection.m_isRunning.Value = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns true only when both tokens were stored. Otherwise fendetixError says why: 1 means
        /// no response, 2 means a transport or HTTP failure with no server error body, 10 means
        /// unparseable JSON, 3 means the content deserialized to null, and 4 means there was no
        /// result. A server-reported error is passed through unchanged.
        /// </summary>
        private bool ProcessLoginResponse(bool useTestServer, IRestResponse response, out FendetixError fendetixError)
        {
            fendetixError = null;
            if (response == null)
            {
                fendetixError = new FendetixError()
                {
                    Code = 1,
                    Message = "Empty response."
                };
                return false;
            }
            if (!response.IsSuccessful)
            {
                // A failed HTTP call may still carry a server error object in its body. A parse
                // failure here is swallowed, so the code 2 fallback applies instead.
                if (!string.IsNullOrEmpty(response.Content))
                {
                    AuthLoginResponse authLoginResponse = null;
                    try
                    {
                        authLoginResponse = JsonConvert.DeserializeObject<AuthLoginResponse>(response.Content);
                    }
                    catch { authLoginResponse = null; }
                    if (authLoginResponse != null && authLoginResponse.Error != null)
                    {
                        fendetixError = authLoginResponse.Error;
                    }
                }
                if (fendetixError == null)
                {
                    fendetixError = new FendetixError()
                    {
                        Code = 2,
                        Message = response.ErrorMessage
                    };
                }
                return false;
            }

            AuthLoginResponse authLoginResponse2 = null;
            try
            {
                // A parse failure on a successful response becomes code 10 and is logged.
                authLoginResponse2 = JsonConvert.DeserializeObject<AuthLoginResponse>(response.Content);
            }
            catch (Exception ex)
            { 
                fendetixError = new FendetixError()
                {
                    Code = 10,
                    Message = ex.ProcessException()
                };
                Logger.DFFendetix.ErrorNeutral(ex);
                authLoginResponse2 = null;
                return false;
            }
            // authLoginResponse2 is typed AuthLoginResponse, so this test is a null check, true
            // for a body of "null".
            if ((authLoginResponse2 is AuthLoginResponse) == false)
            {
                fendetixError = new FendetixError()
                {
                    Code = 3,
                    Message = nameof(AuthLoginResponse)
                };
                return false;
            }
            else if (authLoginResponse2.Error != null)
            {
                fendetixError = authLoginResponse2.Error;
                return false;
            }
            else if (authLoginResponse2.Result == null)
            {
                fendetixError = new FendetixError()
                {
                    Code = 4,
                    Message = nameof(AccountGetPositionsParams)
                };
                return false;
            }

            // The connection and BaseParameters both receive the new access token. connectionId
            // takes the returned refresh token, which the next Login sends.
            connection.m_accessToken = authLoginResponse2.Result.AccessToken;
            connectionId = authLoginResponse2.Result.RefreshToken;
            BaseParameters.m_accessToken = authLoginResponse2.Result.AccessToken;

            if (authLoginResponse2.Result.ExpiresIn.HasValue
                && authLoginResponse2.Result.ExpiresIn.Value > 0)
            {
                // The next refresh runs 300 seconds before expiry, in milliseconds: ExpiresIn 900
                // gives (900 - 300) * 1000 = 600000. A missing or non-positive ExpiresIn schedules
                // nothing.
                DelayedActions.AddAction((int)((authLoginResponse2.Result.ExpiresIn.Value - 300) * 1000), () => Login(useTestServer));
            }
            return true;
        }

        /// <summary>
        /// Returns null for a null key or data; otherwise returns the 32-byte HMAC-SHA256 of data
        /// under key and disposes the hasher.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static byte[] ComputeHmacSha256(byte[] key, byte[] data)
        {
            if (key == null || data == null)
            {
                return null;
            }
            using (var hmacsha256 = new HMACSHA256(key))
            {
                return hmacsha256.ComputeHash(data) as byte[];
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static byte[] ToUtf8Bytes(string value)
        {
            return Encoding.UTF8.GetBytes(value);
        }

        /// <summary>
        /// BitConverter gives "0A-FF"; removing the dashes and lowering case gives "0aff". That is
        /// two hex digits per byte, so 64 characters for an HMAC-SHA256.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static string ToHexString(byte[] data)
        {
            return BitConverter.ToString(data).Replace("-", string.Empty).ToLower();
        }

        /// <summary>
        /// Signs timestamp, nonce, method, uri and data in that order, each followed by a newline.
        /// Timestamp 1000, nonce "n1", "POST", "/a" and data "{}" give "1000\nn1\nPOST\n/a\n{}\n".
        /// Empty data still adds its trailing newline, and any change to this order or the
        /// separators changes every signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string CreateRequestSignature(string uri, string method, string secret, ulong timestamp, string nonce, string data)
        {
            var requestData = $"{method + "\n"}{uri + "\n"}{data}{"\n"}";
            var clear = $"{timestamp + "\n"}{nonce + "\n"}{requestData}";

            return ToHexString(ComputeHmacSha256(ToUtf8Bytes(secret), ToUtf8Bytes(clear)));
        }

        /// <summary>
        /// Builds the same string and signature as CreateRequestSignature and also hands back the
        /// signed string through clear.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string CreateAuthSignature(string uri, string method, string secret, ulong timestamp, string nonce, string data, out string clear)
        {
            var requestData = $"{method + "\n"}{uri + "\n"}{data}{"\n"}";
            clear = $"{timestamp + "\n"}{nonce + "\n"}{requestData}";

            return ToHexString(ComputeHmacSha256(ToUtf8Bytes(secret), ToUtf8Bytes(clear)));
        }
    }
}
