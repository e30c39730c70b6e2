/*
 * Runs an OAuth authorization-code sign-in with PKCE for a desktop client. It fills a shared
 * InstrumentRecord with one of two sets of endpoint and key strings, opens the system browser at
 * an authorization URL, and waits up to 60 seconds on a loopback HttpListener for the redirect,
 * which a loading form can cancel. The redirect's query is checked for an error, a code and a
 * matching state, and the code plus verifier is then posted to a token endpoint. Tokens and expiry
 * land in the record, and failures leave text in its Comment, read through GetLogText.
 * RequestAccessToken reuses the CodeVerifier that Authenticate stored.
 */
using SaxoBank.Resources.Forms;
using calneVo;
using zalneBex;
using beeUI;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SymbolSelection
{
	sealed class OAuthAuthenticator
	{
		/// <summary>
		/// The only state the class keeps, shared by every method: configuration strings, the PKCE
		/// code verifier, the tokens, and the last error text in Comment.
		/// </summary>
		private readonly InstrumentRecord _record = new InstrumentRecord();

		public OAuthAuthenticator()
		{
		}

		public InstrumentRecord GetLogger
		{
			get { return _record; }
		}

		public string GetLogText
		{
			get { return _record.Comment; }
		}

		/// <summary>
		/// Returns true only when the browser round trip and the token exchange both succeed and
		/// the tokens have been stored.
		/// </summary>
		public bool Authenticate(bool setUp)
		{
			SetURLStrings(setUp);
			return rGetClientAccess();
		}

		/// <summary>
		/// Both branches assign the same eight properties, so every later read sees values from
		/// exactly one set, chosen by setUp.
		/// </summary>
		private void SetURLStrings(bool setUp)
		{
			if (setUp)
			{
				_record.OpenApiBaseUrl = ColumnHelpers.GetString(null, 6, typeof(SaxoBank.PriceRequest), 56603499);
				_record.AuthorizationEndpoint = FeedChecks.GetString(typeof(SaxoBank.TradeMessageStreamingData), 8, 1091098265);
				_record.TokenEndpoint = AccountSettingsControl.LookupText(8, 8, 7L, 1524628297);
				_record.AppKey = LoginForm.GetCachedString(1243749969, 2, 0);
				_record.AppSecret = ResourceLookup.GetTypedString(1, null, typeof(SaxoBank.TimeZoneDescription), 393606003);
				_record.RedirectUri = ColumnHelpers.GetString(null, 7, typeof(ColumnHelpers.KeyHolder), 56605831);
				_record.TokenReceiverUri = FeedChecks.GetString(typeof(SaxoBank.ToOpenClose), 0, 1091098250);
				_record.AuthorizationEndpointWithTokenReceiver = AccountSettingsControl.LookupText(8, 8, 15L, 1524628389);
			}
			else
			{
				_record.OpenApiBaseUrl = ColumnHelpers.GetString(null, 1, typeof(SaxoBank.PlaceOrderRequestBody), 56603500);
				_record.AuthorizationEndpoint = MarketOrderPanel.GetCachedText(typeof(SaxoBank.SaxoBank.KeyHolder), 350957216, 3);
				_record.TokenEndpoint = ResourceLookup.GetString(null, 5, 378717002);
				_record.AppKey = AccountDetailsControl.LookupString(null, 5, 12, 20552071);
				_record.RedirectUri = MarketOrderPanel.GetCachedTextAlt(3, '\u0091', null, 410856558);
				_record.AppSecret = ResourceLookup.GetTypedString(3, null, typeof(SaxoBank.DisplayAndFormat), 393606001);
				_record.TokenReceiverUri = MarketOrderPanel.GetCachedText(typeof(SaxoBank.OrderAmountType), 350957245, 7);
				_record.AuthorizationEndpointWithTokenReceiver = ResourceLookup.GetString(null, 0, 378717082);
			}
		}

		/// <summary>
		/// Posts a body built from the stored CodeVerifier and Exchange to the URL held in Ticker.
		/// It parses the response exactly as GetToken does, and on success it overwrites the stored
		/// tokens.
		/// </summary>
		public bool RequestAccessToken()
		{
			string tokenEndpoint = _record.Ticker;
			string content = string.Format(LoginForm.GetCachedString(1243750121, 14, 6), _record.CodeVerifier, _record.Exchange);

			HttpWebRequest webrequest = WebRequest.Create(tokenEndpoint) as HttpWebRequest;
			webrequest.Method = "POST";
			webrequest.ContentType = "application/json";
			webrequest.Accept = MarketOrderPanel.GetCachedText(typeof(SaxoBank.TickSizeSchemeElement), 350957293, 7);

			Byte[] bytes = Encoding.UTF8.GetBytes(content);

			// ContentLength is the UTF-8 byte count, not the character count, and the body must be
			// fully written before GetResponse is called.
			webrequest.ContentLength = bytes.Length;
			Stream dataStream = webrequest.GetRequestStream();
			dataStream.Write(bytes, 0, bytes.Length);
			dataStream.Close();

			try
			{
				using (TextReader txtResponse = new StreamReader(webrequest.GetResponse().GetResponseStream()))
				{
					var json = JsonConvert.DeserializeObject<Dictionary<string, string>>(txtResponse.ReadToEnd());
					// Also catches a null result, which the deserializer returns for a body of
					// "null".
					if (!(json is Dictionary<string, string>))
						return (false);

					if (!json.TryGetValue("access_token", out var access))
						return (false);

					if (!json.TryGetValue("refresh_token", out var refresh))
						return (false);

					if (!json.TryGetValue("expires_in", out var expires))
						return (false);

					// expires_in must parse as an integer; for example "1200" is stored as 1200
					// with no unit conversion.
					if (!long.TryParse(expires, out long exp))
						return (false);

					// Nothing is assigned until all four checks pass, so an incomplete response
					// leaves any earlier tokens untouched.
					_record.AccessToken = access;
					_record.RefreshToken = refresh;
					_record.OAuthExpiryTime = exp;
				}
				return (true);
			}
			catch (WebException exception)
			{
				// Only HTTP error responses record a status and body; other web failures return
				// false and leave Comment as it was.
				if (exception.Status == WebExceptionStatus.ProtocolError)
				{
					if (exception.Response is HttpWebResponse response)
					{
						_record.Comment = "Status Code : " + response.StatusCode;
						using (var stream = new StreamReader(((HttpWebResponse)exception.Response).GetResponseStream()))
						{
							var responseText = stream.ReadToEnd();
							_record.Comment = _record.Comment + "Status Description : " + responseText;
						}
					}
				}
				return (false);
			}
		}

		private bool rGetClientAccess()
		{
			// state and verifier are two independent 32-byte random values, each encoded as 43
			// base64url characters. The challenge is the same encoding of the verifier's SHA-256
			// hash, also 43 characters.
			var state = rGetCodeVerifier(32u);
			_record.CodeVerifier = rGetCodeVerifier(32u);
			var challenge = rBase64UrlEncodeNoPadding(rSHA256(_record.CodeVerifier));

			// The port is replaced with a currently free loopback port. This exact string is used
			// as the listener prefix, inside the authorization URL and again in GetToken, so all
			// three stay identical.
			var redirectUriBuilder = new UriBuilder(_record.Label);
			redirectUriBuilder.Port = rGetAvailablePort();
			var redirectUri = redirectUriBuilder.ToString();

			var httpListener = new HttpListener();
			httpListener.Prefixes.Add(redirectUri);
			httpListener.Start();

			var authorizationEndpoint = string.Format(
				MarketOrderPanel.GetCachedText(typeof(SymbolSelectionForm.SortState), 350957139, 7),
				_record.Isin,
				Uri.EscapeDataString(redirectUri),
				_record.Description,
				state,
				challenge,
				MarketOrderPanel.GetCachedTextAlt(2, '\u0019', null, 410856526));
			// Hands the URL to the shell, which normally opens it in the default browser.
			Process.Start(authorizationEndpoint);

			// The token is given to the loading form, letting the user cancel the wait below.
			var cts = new CancellationTokenSource();
			SymbolLoadingForm listener = null;
			var mainForm = FrmSymbolSelection.GetMainForm();
			if (mainForm is Form)
			{
				(mainForm as Form).Invoke(new MethodInvoker(() =>
				{
					listener = new SymbolLoadingForm(60000, cts);
					listener?.Show();
					listener?.BringToFront();
				}));
			}

			var httpListenerContext = new ThreadSafeObject<HttpListenerContext>(null);

			// GetContext blocks until one request arrives, so it runs on its own thread and hands
			// the context back through the ThreadSafeObject polled below.
			var tokenReceiver = new Thread(() =>
			{
				var receivedHttpListenerContext = httpListener.GetContext();
				httpListenerContext.Value = receivedHttpListenerContext as HttpListenerContext;
			});
			tokenReceiver.Start();

			// TickCount is in milliseconds, and the int subtraction still gives the elapsed time
			// across a wraparound. DoEvents pumps the calling thread's messages so windows stay
			// responsive during the 50 ms polls.
			int timeout = Environment.TickCount;
			while (httpListenerContext.Value == null
				&& (Environment.TickCount - timeout) <= 60000
				&& !cts.IsCancellationRequested)
			{
				Application.DoEvents();
				Thread.Sleep(50);
			}

			// After a timeout or cancel, the receiver is still blocked in GetContext and is
			// aborted here.
			if (tokenReceiver != null && tokenReceiver.IsAlive)
				tokenReceiver.Abort();

			if (mainForm is Form)
			{
				if (listener != null)
					(mainForm as Form).Invoke(new MethodInvoker(() => listener?.Close()));
			}

			if (cts != null)
			{
				cts.Dispose();
				cts = null;
			}

			// A null context at this point means the wait timed out or was cancelled.
			if (httpListenerContext.Value == null)
			{
				_record.Comment = AccountDetailsControl.LookupString(null, 3, 7, 20552024);
				return false;
			}

			var activeForm = Form.ActiveForm;
			if (activeForm != null)
				activeForm.BringToFront();

			Application.DoEvents();
			var response = httpListenerContext.Value.Response;
			// The browser gets its reply before the query is validated, so the user sees a page
			// even when sign-in fails.
			var responseString = string.Format(FeedChecks.GetString(typeof(SaxoBank.GetAllFXOptionExpiriesResponse), 7, 1091098333), _record.Currency);
			var buffer = Encoding.UTF8.GetBytes(responseString);
			response.ContentLength64 = buffer.Length;
			var responseOutput = response.OutputStream;
			responseOutput.Write(buffer, 0, buffer.Length);
			responseOutput.Flush();
			responseOutput.Close();

			Application.DoEvents();
			// The listener is stopped 15 seconds later on a continuation, and this method does not
			// wait for it.
			Task.Delay(15000).ContinueWith(task => httpListener.Stop());

			// If the redirect carries the parameter looked up here, sign-in failed, and the text
			// from a second parameter becomes Comment.
			if (httpListenerContext.Value.Request.QueryString.Get(ResourceLookup.GetString(null, 3, 378717101)) != null)
			{
				_record.Comment = httpListenerContext.Value.Request.QueryString.Get(ResourceLookup.GetString(null, 7, 378717097));
				return false;
			}
			if (httpListenerContext.Value.Request.QueryString.Get("code") == null)
			{
				_record.Comment = "Error: No code parameter received";
				return false;
			}
			if (httpListenerContext.Value.Request.QueryString.Get("state") == null)
			{
				_record.Comment = "Error: No code parameter received";
				return false;
			}

			var code = httpListenerContext.Value.Request.QueryString.Get("code");
			var receivedState = httpListenerContext.Value.Request.QueryString.Get("state");
			// The returned state must equal the random value generated at the start, which rejects
			// redirects that did not come from this attempt.
			if (receivedState != state)
			{
				_record.Comment = string.Format(MarketOrderPanel.GetCachedTextAlt(6, '\u0011', null, 410856517), receivedState);
				return false;
			}

			// The code is exchanged together with the verifier whose hash was sent as the
			// challenge.
			return GetToken(code, _record.CodeVerifier, redirectUri);
		}

		/// <summary>
		/// Posts the code, the escaped redirect URI, Description, the verifier and Symbol to the
		/// URL in Ticker, then stores the returned tokens.
		/// </summary>
		private bool GetToken(string code, string codeVerifier, string redirectUri)
		{
			string tokenEndpoint = _record.Ticker;
			string content = string.Format(
				AccountSettingsControl.LookupText(1, 13, 15L, 1524628452),
				code,
				Uri.EscapeDataString(redirectUri),
				_record.Description,
				codeVerifier,
				_record.Symbol);

			HttpWebRequest webrequest = WebRequest.Create(tokenEndpoint) as HttpWebRequest;
			webrequest.Method = "POST";
			webrequest.ContentType = "application/json";
			webrequest.Accept = MarketOrderPanel.GetCachedText(typeof(ColumnHelpers), 350957294, 4);

			Byte[] bytes = Encoding.UTF8.GetBytes(content);

			webrequest.ContentLength = bytes.Length;
			Stream dataStream = webrequest.GetRequestStream();
			dataStream.Write(bytes, 0, bytes.Length);
			dataStream.Close();

			try
			{
				using (TextReader txtResponse = new StreamReader(webrequest.GetResponse().GetResponseStream()))
				{
					var json = JsonConvert.DeserializeObject<Dictionary<string, string>>(txtResponse.ReadToEnd());
					if (!(json is Dictionary<string, string>))
						return (false);

					if (!json.TryGetValue("access_token", out var access))
						return (false);

					if (!json.TryGetValue("refresh_token", out var refresh))
						return (false);

					if (!json.TryGetValue("expires_in", out var expires))
						return (false);

					if (!long.TryParse(expires, out long exp))
						return (false);

					_record.AccessToken = access;
					_record.RefreshToken = refresh;
					_record.OAuthExpiryTime = exp;
				}
				return (true);
			}
			catch (WebException exception)
			{
				if (exception.Status == WebExceptionStatus.ProtocolError)
				{
					if (exception.Response is HttpWebResponse response)
					{
						_record.Comment = "Status Code : " + response.StatusCode;
						using (var stream = new StreamReader(response.GetResponseStream()))
						{
							var responseText = stream.ReadToEnd();
							_record.Comment = _record.Comment + "Status Description : " + responseText;
						}
					}
				}
				return (false);
			}
		}

		private static int rGetAvailablePort()
		{
			// Port 0 asks the OS for a free port. The TcpListener is stopped at once so
			// HttpListener can bind that port afterwards.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			var port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		/// <summary>
		/// Encodes length random bytes as base64url; for example 32 bytes become 44 base64
		/// characters with one '=', which leaves 43 after padding is removed.
		/// </summary>
		private static string rGetCodeVerifier(uint length)
		{
			var bytes = new byte[length];
			using (var random = new RNGCryptoServiceProvider())
				random.GetBytes(bytes);
			return rBase64UrlEncodeNoPadding(bytes);
		}
		private static byte[] rSHA256(string input)
		{
			// ASCII encoding is enough because base64url output contains only ASCII characters.
			using (var alg = new SHA256Managed())
				return alg.ComputeHash(Encoding.ASCII.GetBytes(input));
		}
		/// <summary>
		/// Makes the value URL-safe; for example "ab+/cd==" becomes "ab-_cd".
		/// </summary>
		private static string rBase64UrlEncodeNoPadding(byte[] buffer)
		{
			string base64 = Convert.ToBase64String(buffer);
			base64 = base64.Replace("+", "-");
			base64 = base64.Replace("/", "_");
			return base64.Replace("=", "");
		}
	}
}
