/*
 * Runs a browser sign-in with an authorization code and PKCE, then stores the tokens it gets back
 * in one shared SymbolSearchModel instance. Authenticate first picks one of two sets of endpoint
 * and client values. It then opens the browser and waits up to a minute for a single redirect on a
 * loopback HttpListener, checks that the returned state matches, and posts the code to the token
 * endpoint. ExchangeCodeForToken reuses the stored refresh token, so it only works after a
 * successful Authenticate. Each failure path writes a message to Sector, which GetOutput returns.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using Newtonsoft.Json;

namespace App.Streaming
{
    internal sealed partial class AuthFlow
    {
        #region private members
        /// <summary>
        /// Shared by every step: it holds the configuration, the code verifier (Note), the tokens
        /// (Ticker, Market, RecordId) and the last failure message (Sector).
        /// </summary>
        private readonly SymbolSearchModel _saxo = new SymbolSearchModel();
        #endregion

        #region public methods
        public SymbolSearchModel GetLogger()
        {
            return _saxo;
        }

        public string GetOutput()
        {
            // Sector is written only on failure paths, so after a successful call it still holds
            // whatever message was there before.
            return _saxo.Sector;
        }

        /// <summary>
        /// Select the environment settings, then log in through the browser and request an access token.
        /// </summary>
        /// <param name="live"></param>
        public Boolean Authenticate(Boolean live)
        {
            ConfigureEnvironment(live);
            return AcquireAccessTokenFromAuthorizationCode();
        }

        /// <summary>
        /// Request new tokens with the stored refresh token.
        /// </summary>
        public Boolean ExchangeCodeForToken()
        {
            // Label is the token endpoint chosen by ConfigureEnvironment, and Market is the
            // refresh token stored by GetAccessTokenHelper, so both are empty until Authenticate
            // has run.
            string accessTokenEndpoint = _saxo.Label;
            string content = string.Format("REFRESH_REQUEST_FORMAT {0} {1}", _saxo.Note, _saxo.Market);
            return GetAccessTokenHelper(accessTokenEndpoint, content);
        }
        #endregion

        #region private API methods
        /// <summary>
        /// Sets the same eight values in both branches: Board is the authorize base URL, Label the
        /// token endpoint, Exchange the redirect base, Code the client_id, Name an extra
        /// token-request field and Currency the text sent back to the browser.
        /// </summary>
        private void ConfigureEnvironment(Boolean live)
        {
            if (live)
            {
                _saxo.Code = "LIVE_CODE";
                _saxo.Name = "LIVE_NAME";
                _saxo.Board = "LIVE_BOARD";
                _saxo.Label = "LIVE_LABEL";
                _saxo.Exchange = "LIVE_EXCHANGE";
                _saxo.Category = "LIVE_CATEGORY";
                _saxo.Currency = "LIVE_CURRENCY";
                _saxo.Alias = "LIVE_ALIAS";
            }
            else
            {
                _saxo.Code = "TEST_CODE";
                _saxo.Name = "TEST_NAME";
                _saxo.Board = "TEST_BOARD";
                _saxo.Label = "TEST_LABEL";
                _saxo.Category = "TEST_CATEGORY";
                _saxo.Exchange = "TEST_EXCHANGE";
                _saxo.Currency = "TEST_CURRENCY";
                _saxo.Alias = "TEST_ALIAS";
            }
        }

        /// <summary>
        /// Log in through the browser, receive the authorization code on a local port and request an access token with it.
        /// </summary>
        private Boolean AcquireAccessTokenFromAuthorizationCode()
        {
            var session = new ListenerState();

            // Generate the cryptographic values
            string state = GenerateRandomDataBase64Url(32);
            // The verifier is kept in Note because the token request made after the redirect needs
            // it. 32 random bytes become 43 base64url characters.
            _saxo.Note = GenerateRandomDataBase64Url(32);
            // S256 challenge: the verifier's ASCII bytes are hashed to 32 bytes, which also encode
            // to 43 characters.
            string codeChallenge = Base64UrlEncode(Sha256(_saxo.Note));

            // Build the callback URL on a free port
            var redirectBuilder = new UriBuilder(_saxo.Exchange);
            // The listener must bind the exact port placed in redirect_uri, because the token
            // request later sends the same redirectUri string.
            redirectBuilder.Port = GetFreePort();
            string redirectUri = redirectBuilder.ToString();

            session.listener = new HttpListener();
            session.listener.Prefixes.Add(redirectUri);
            session.listener.Start();

            // Create url and open browser to log in
            string url = string.Format("{0}/authorize?response_type=code&redirect_uri={1}&response_mode=query&client_id={2}&state={3}&code_challenge={4}&code_challenge_method={5}&nonce={3}",
                _saxo.Board, WebUtility.UrlEncode(redirectUri), _saxo.Code, state, codeChallenge, "S256");
            // The state value is also sent as the nonce. Process.Start opens the URL in the
            // default browser.
            Process.Start(url);

            session.cancellation = new CancellationTokenSource();
            session.form = null;

            var form = Form.ActiveForm;
            if (form != null)
            {
                // The progress form is created on the active form's UI thread. With no active
                // form, only the one-minute timeout can end the wait.
                form.Invoke(new MethodInvoker(session.EnsureForm));
            }

            session.pendingContext = new ThreadSafeObject<HttpListenerContext>(null);

            // GetContext blocks, so it runs on its own thread while this thread polls for the
            // result.
            var t = new Thread(session.WaitForRequest);
            t.Start();

            var i = Environment.TickCount;
            // Polls every 50 ms and pumps messages so the UI and progress form stay responsive. It
            // stops after 60,000 ms or when the cancellation source is cancelled.
            while (session.pendingContext.Value == null)
            {
                if (Environment.TickCount - i > 1000 * 60 || session.cancellation.IsCancellationRequested)
                {
                    if (t.IsAlive)
                        t.Abort();
                    break;
                }
                Application.DoEvents();
                Thread.Sleep(50);
            }

            if (form != null && session.form != null)
            {
                form.Invoke(new MethodInvoker(session.CloseForm));
            }

            if (session.cancellation != null)
            {
                session.cancellation.Dispose();
                session.cancellation = null;
            }

            // A null value here means a timeout or a cancellation, not an error reply from the
            // server.
            if (session.pendingContext.Value == null)
            {
                _saxo.Sector = "No authorization response was received.";
                return false;
            }

            Form owner = GridRowBuilder.GetOwnerForm();
            if (owner != null)
                owner.Show();

            Application.DoEvents();

            // The browser gets a reply before the query is checked, so it shows the same text
            // whether or not the checks below pass.
            var response = session.pendingContext.Value.Response;
            var buffer = Encoding.UTF8.GetBytes(string.Format("Successfully received code and obtained access token {0}", _saxo.Currency));
            response.ContentLength64 = buffer.Length;
            var output = response.OutputStream;
            output.Write(buffer, 0, buffer.Length);
            output.Flush();
            output.Close();

            Application.DoEvents();
            // The listener is stopped on a thread-pool thread 15 seconds after the reply is
            // written, not at once.
            Task.Delay(15000).ContinueWith(task => session.StopListener());

            var query = session.pendingContext.Value.Request.QueryString;
            // An error parameter is checked before code and state, so a provider error is reported
            // as it is, even if other parameters are present.
            if (query.Get("error") != null)
            {
                _saxo.Sector = query.Get("error");
                return false;
            }

            if (query.Get("code") == null || query.Get("state") == null)
            {
                _saxo.Sector = "The authorization response is incomplete.";
                return false;
            }

            var code = query.Get("code");
            var returnedState = query.Get("state");
            // Rejects any redirect whose state differs from the one generated for this attempt, so
            // a code from a different request is never exchanged.
            if (returnedState != state)
            {
                _saxo.Sector = string.Format("Unexpected state in the authorization response: {0}", returnedState);
                return false;
            }

            return GetAccessTokenAuthorizationCode(code, _saxo.Note, redirectUri);
        }

        #region B2B Authentication Helpers

        private static string GenerateRandomDataBase64Url(uint length = 32)
        {
            var rng = new RNGCryptoServiceProvider();
            var bytes = new byte[length];
            rng.GetBytes(bytes);
            return Base64UrlEncode(bytes);
        }

        private static byte[] Sha256(string inputStirng)
        {
            var bytes = Encoding.ASCII.GetBytes(inputStirng);
            var sha256 = new SHA256Managed();
            return sha256.ComputeHash(bytes);
        }

        private static string Base64UrlEncode(byte[] input)
        {
            // Removes the padding and swaps in URL-safe characters. For example, 32 bytes give 44
            // base64 characters ending in one '=', which leaves 43.
            return Convert.ToBase64String(input).Split('=')[0].Replace('+', '-').Replace('/', '_');
        }

        /// <summary>
        /// The process of retrieving an access token consists of a call to the Authentication module's standard /token endpoint.
        /// </summary>
        /// <param name="code">Authorization code</param>
        /// <param name="verifier">Code verifier</param>
        /// <param name="redirectUri">Callback URL</param>
        /// <returns>True when the tokens were stored</returns>
        private Boolean GetAccessTokenAuthorizationCode(string code, string verifier, string redirectUri)
        {
            string accessTokenEndpoint = _saxo.Label;
            string content = string.Format("TOKEN_REQUEST_FORMAT {0} {1} {2} {3} {4}",
                code, WebUtility.UrlEncode(redirectUri), _saxo.Code, verifier, _saxo.Name);

            return GetAccessTokenHelper(accessTokenEndpoint, content);
        }

        /// <summary>
        /// Post the form content to the token endpoint and store the returned tokens.
        /// </summary>
        /// <param name="accessTokenEndpoint">Access token endpoint</param>
        /// <param name="content">Form content for the access token endpoint</param>
        /// <returns>True when the tokens were stored</returns>
        private Boolean GetAccessTokenHelper(string accessTokenEndpoint, string content)
        {
            HttpWebRequest myHttpWebRequest = (HttpWebRequest)WebRequest.Create(accessTokenEndpoint);
            myHttpWebRequest.Method = "POST";
            myHttpWebRequest.ContentType = "application/x-www-form-urlencoded";
            myHttpWebRequest.Accept = "ACCEPT_TYPE";
            // The body is sent before the try block, so a failure while connecting or writing the
            // request reaches the caller as an exception instead of false.
            var postData = Encoding.ASCII.GetBytes(content);
            myHttpWebRequest.ContentLength = postData.Length;
            Stream requestStream = myHttpWebRequest.GetRequestStream();
            requestStream.Write(postData, 0, postData.Length);
            requestStream.Close();

            try
            {
                using (var responseStream = new StreamReader(myHttpWebRequest.GetResponse().GetResponseStream()))
                {
                    var json = responseStream.ReadToEnd();
                    // Expects a flat JSON object. Newtonsoft turns a numeric expires_in into its
                    // string form, which is parsed below.
                    var token = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
                    if (token == null)
                        return false;

                    string accessToken;
                    if (!token.TryGetValue("access_token", out accessToken))
                        return false;

                    string refreshToken;
                    if (!token.TryGetValue("refresh_token", out refreshToken))
                        return false;

                    string expiresIn;
                    if (!token.TryGetValue("expires_in", out expiresIn))
                        return false;

                    long expires;
                    if (!long.TryParse(expiresIn, out expires))
                        return false;

                    // The three values are stored together only after all keys are present and
                    // expires_in parses. For example, "1200" gives RecordId 1200. Any missing key
                    // returns false and leaves the earlier tokens in place.
                    _saxo.Ticker = accessToken;
                    _saxo.Market = refreshToken;
                    _saxo.RecordId = expires;
                }

                return true;
            }
            catch (WebException ex1)
            {
                // Only a protocol error (the server answered with an error status) records a
                // message, such as "StatusCode: BadRequest - " followed by the body. Other
                // failures return false and leave Sector as it was.
                if (ex1.Status == WebExceptionStatus.ProtocolError)
                {
                    var res = ex1.Response as HttpWebResponse;
                    if (res != null)
                    {
                        _saxo.Sector = "StatusCode: " + res.StatusCode;

                        using (var read = new StreamReader(res.GetResponseStream()))
                        {
                            var body = read.ReadToEnd();
                            _saxo.Sector = _saxo.Sector + " - " + body;
                        }
                    }
                }
                return false;
            }
        }
        #endregion

        #region HTTP server

        /// <summary>
        /// Port 0 makes the OS pick a free loopback port. The listener is stopped right away so
        /// that HttpListener can bind that port number next.
        /// </summary>
        private static int GetFreePort()
        {
            // Start a TCP listener on the loopback address using any free port
            var tcpListener = new TcpListener(IPAddress.Loopback, 0);
            tcpListener.Start();
            // Retrieve the port that was assigned
            var port = ((IPEndPoint)tcpListener.LocalEndpoint).Port;
            // Stop the TCP listener
            tcpListener.Stop();
            return port;
        }

        /// <summary>
        /// State shared by the UI thread, the polling loop and the worker thread for a single
        /// sign-in attempt.
        /// </summary>
        private sealed class ListenerState
        {
            public ProgressForm form;
            public CancellationTokenSource cancellation;
            public HttpListener listener;
            public ThreadSafeObject<HttpListenerContext> pendingContext;

            internal void EnsureForm()
            {
                // The form gets the same 60-second span as the polling loop, plus the cancellation
                // source the loop watches.
                form = new ProgressForm(60 * 1000, cancellation);
                form.Show();
                form.BringToFront();
            }

            internal void WaitForRequest()
            {
                // Only the first request to the prefix is captured. Any later browser request gets
                // no context.
                var context = listener.GetContext();
                pendingContext.Value = context;
            }

            internal void CloseForm()
            {
                if (form != null)
                    form.Close();
            }

            internal void StopListener()
            {
                listener.Stop();
            }
        }

        #endregion

        #endregion
    }
}
