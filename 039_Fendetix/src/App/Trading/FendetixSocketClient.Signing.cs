/*
 * Logs in to the exchange's REST auth endpoint, re-logs in before the token expires, and on every
 * attempt that gets past the early checks, flushes queued subscription work. RunConnection builds
 * a login body that carries the stored refresh token. It signs the request with HMAC-SHA256 over
 * the timestamp, nonce, upper-cased method, path and body, and posts it. HandleLoginResponse turns
 * the reply into a success flag or a FendetixError, stores the new tokens and schedules the next
 * login. Whatever the outcome, RunConnection then raises the connected event, drains the six
 * pending subscription queues and clears the running flag.
 */
using calneVo;
using zalneBex;
using Fendetix;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Deserializers;
using RestSharp.Serialization.Json;
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace App.Trading
{
  internal sealed partial class FendetixSocketClient : IDisposable
  {
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private bool RunConnection(bool v)
    {
      // A closed client never logs in again, including when a scheduled re-login fires after
      // closing.
      if (this.closed)
        return false;
      HistoryParametersControl.LogDebug<Logger, object>(ControlHelper.SelectLogger(234, 'Æ'), ControlHelper.DecodeText(1, '-', 544008271), 833, '͠');
      // Both tokens must be non-empty; these early returns happen before the try, so the connected
      // event is not raised, the queues are not drained and IsRunning is left untouched.
      if (KeyValueGridControl.IsEmptyText(this.accessToken, 484, 398))
        return false;
      if (KeyValueGridControl.IsEmptyText(this.clientSecret, 252, 150))
        return false;

      bool success = false;
      try
      {
        // Marks the subscription state as running for the whole login; the innermost finally below
        // resets it whatever happens.
        OrderAmountRequest.SetThreadSafeBool(this.subscriptionState.IsRunning, true, 316, 'ō');
        string url = v ? Fendetixsetting.FendetixRestUrl_Test.Value : Fendetixsetting.FendetixRestUrl_Real.Value;
        // The current clientSecret is sent as the refresh token, so each successful login rotates
        // it to the value returned by the server.
        string body = KeyValueGridControl.SerializeToJson<object>(new AuthLoginRequest()
        {
          Parameters = {
            GrantType = ChartOrderPanel.ResolveCachedText(2, 466073003, 2, typeof(Fendetix.Fendetix.OpenPositionHolder)),
            RefreshToken = this.clientSecret
          }
        }, 807, 833);
        ulong timestamp = ThreadNamer(ControlHelper.GetUtcStamp(282, 322));
        string nonce = CreateRandomToken(32u);
        // The signing key pair also follows the test/real flag, and the secret used for the HMAC
        // is this resource key, not clientSecret.
        string clientId = v ? ResourceKeyOne : ResourceKeyThree;
        string secret = v ? ResourceKeyTwo : ResourceKeyFour;
        string payload;
        // The payload out value is not used afterwards; only the hex signature goes into the
        // authorization header.
        string signature = CreateSignatureAndPayload(ControlHelper.DecodeText(3, '\u007F', 544008276), LoginPanel.DecodeResourceString(285623267, typeof(ProgressForm), 0), secret, timestamp, nonce, body, out payload);
        // The header text is built from the client id, the same timestamp and nonce used for
        // signing, and the signature, so all three must match what was hashed.
        string authorization = SymbolMapper2.FormatString<string>(LoginPanel.DecodeResourceStringWithForm(788259253, null, null, 3), new object[] { clientId, timestamp, signature, nonce }, 'ƿ', 499);

        RestClient restClient = new RestClient(url);
        ControlHelper.ConfigurePipelining(restClient, true, 287, 321);
        // Registers deserializers for five content-type keys, three with JSON and two with XML,
        // keyed by whatever the resolver calls return.
        restClient.AddHandler(ControlHelper.DecodeString(0, 4, null, 706866168), () => new JsonDeserializer());
        restClient.AddHandler(StringResolver.DecodeStringAlt(560868546, 'Ã', 1), () => new XmlDeserializer());
        restClient.AddHandler(StringResolver.DecodeString(null, null, 1434605685, 8), () => new XmlDeserializer());
        restClient.AddHandler(StringResolver.DecodeStringAlt(560868528, '5', 7), () => new JsonDeserializer());
        restClient.AddHandler(StringResolver.DecodeString(null, null, 1434605665, 2), () => new JsonDeserializer());
        RestRequest restRequest = new RestRequest("/public/auth", Method.POST);
        StringResolver.AddJsonBodyRequest<object, RestRequest>(restRequest, body, 'ʛ', 'ˡ');
        OrderAmountRequest.AddRequestHeader<RestRequest, string, string>(restRequest, PortfolioBook.LookupString(null, 2116113871, 6, null), authorization, 662, 698);
        ScopeMarkerAttribute.SetRequestFormat(restRequest, DataFormat.Json, 304, 'ļ');
        IRestResponse restResponse = OptionChainForm.ExecuteRequest<IRestRequest, RestClient>(restClient, restRequest, 'ú', 237);

        FendetixError error;
        // The error out value is null on success, and is always set on failure, so the third
        // logging branch below is not reached by the code shown.
        success = this.HandleLoginResponse(v, restResponse, out error);
        if (success)
          HistoryParametersControl.LogDebug<Logger, object>(ControlHelper.SelectLogger(434, 'ƞ'), ChartOrderPanel.ResolveCachedText(3, 466073068, 12, typeof(FendetixBookControl.OpenPositionRequest)), 214, '÷');
        else if (error != null)
          PortfolioBook.LogDebug<Logger, object, object, string>(ControlHelper.SelectLogger(968, 'Ϥ'), PortfolioBook.LookupString(null, 2116113883, 2, null), error.Code, error.Message, 851, 'ʹ');
        else
          HistoryParametersControl.LogDebug<Logger, object>(ControlHelper.SelectLogger(604, 'ɰ'), ChartOrderPanel.ResolveCachedText(0, 466072985, 4, typeof(FendetixOrderTicket)), 13, ',');
      }
      catch (Exception ex)
      {
        // Exceptions from building, sending or parsing are logged and swallowed; success stays
        // false.
        SymbolMapper2.LogException<Logger, Exception>(ControlHelper.SelectLogger(902, 'Ϊ'), ex, 'ˠ', 'ˏ');
      }
      finally
      {
        try
        {
          // The handler is copied to a local before the null check so a concurrent unsubscribe
          // cannot null it between check and call.
          EventHandler connectedEvent = this.connectedHandler;
          if (connectedEvent != null)
            connectedEvent(this, EventArgs.Empty);
          bool drained = false;
          // Repeats full passes until one pass finds all six queues empty, so items queued while
          // another queue was being published are still handled before returning.
          while (!drained)
          {
            drained = true;
            QuoteSubscriptionData quote;
            while (this.subscriptionState.QuoteQueue.TryDequeue(out quote))
            {
              this.PublishQuotes(quote, true);
              drained = false;
            }
            TickerSubscriptionData ticker;
            while (this.subscriptionState.TickerQueue.TryDequeue(out ticker))
            {
              this.PublishTickers(ticker, true);
              drained = false;
            }
            IndexSubscriptionData index;
            while (this.subscriptionState.IndexQueue.TryDequeue(out index))
            {
              this.PublishIndexes(index, true);
              drained = false;
            }
            BookSubscriptionData book;
            // The book queue is a field of the client itself, unlike the other five, which live on
            // subscriptionState.
            while (this.bookQueue.TryDequeue(out book))
            {
              this.PublishBooks(book, true);
              drained = false;
            }
            TradesSubscriptionData trades;
            while (this.subscriptionState.TradesQueue.TryDequeue(out trades))
            {
              this.DispatchTrades(trades, true);
              drained = false;
            }
            HistoricalDataSubscriptionParams historical;
            while (this.subscriptionState.HistoricalQueue.TryDequeue(out historical))
            {
              this.DispatchHistoricalData(historical, true);
              drained = false;
            }
          }
        }
        catch (Exception ex)
        {
          Logger.DFFendetix.Error(ex);
        }
        finally
        {
          this.subscriptionState.IsRunning.Value = false;
        }
      }
      return success;
    }

    /// <summary>
    /// Error codes produced here are 1 for no response, 2 for a failed HTTP call without a parsable
    /// error body, 10 for a JSON exception, 3 for a null parse result and 4 for a missing result;
    /// server errors are passed through unchanged.
    /// </summary>
    private bool HandleLoginResponse(bool v, IRestResponse response, out FendetixError error)
    {
      // The starter is prepared up front with this client and the same test/real flag, so a
      // scheduled re-login repeats against the same environment.
      ConnectionStarter starter = new ConnectionStarter();
      starter.Connection = this;
      starter.IsActive = v;
      error = null;
      if (response == null)
      {
        error = new FendetixError()
        {
          Code = 1L,
          Message = "Login request failed"
        };
        return false;
      }

      if (!response.IsSuccessful)
      {
        // On an HTTP failure the body is still parsed in case the server sent a structured error;
        // a parse failure falls back to code 2 with the transport's error message.
        if (!KeyValueGridControl.IsEmptyText(response.Content, 48, 90))
        {
          AuthLoginResponse failedResponse = null;
          try
          {
            failedResponse = JsonConvert.DeserializeObject<AuthLoginResponse>(response.Content);
          }
          catch
          {
            failedResponse = null;
          }
          if (failedResponse != null && failedResponse.Error != null)
            error = failedResponse.Error;
        }
        if (error == null)
        {
          error = new FendetixError()
          {
            Code = 2L,
            Message = response.ErrorMessage
          };
        }
        return false;
      }

      AuthLoginResponse authLoginResponse;
      try
      {
        authLoginResponse = JsonConvert.DeserializeObject<AuthLoginResponse>(response.Content);
      }
      catch (Exception ex)
      {
        error = new FendetixError()
        {
          Code = 10L,
          Message = SymbolMapper2.GetExceptionMessage(ex, 429, 'Ʀ')
        };
        SymbolMapper2.LogException<Logger, Exception>(ControlHelper.SelectLogger(379, 'ŗ'), ex, 'Þ', 'ñ');
        return false;
      }

      if (authLoginResponse == null)
      {
        error = new FendetixError()
        {
          Code = 3L,
          Message = "Login response parsing failed: unable to convert response"
        };
        return false;
      }
      if (authLoginResponse.Error != null)
      {
        error = authLoginResponse.Error;
        return false;
      }
      if (authLoginResponse.Result == null)
      {
        error = new FendetixError()
        {
          Code = 4L,
          Message = "Login response result is null."
        };
        return false;
      }

      // Both the instance and the static BaseParameters copy of the access token are replaced.
      this.accessToken = authLoginResponse.Result.AccessToken;
      this.clientSecret = authLoginResponse.Result.RefreshToken;
      BaseParameters.m_accessToken = authLoginResponse.Result.AccessToken;
      // Schedules the next login 300 seconds before expiry, converted to milliseconds: ExpiresIn
      // 3600 gives (3600 - 300) * 1000 = 3300000. No re-login is scheduled when ExpiresIn is
      // missing or zero.
      if (authLoginResponse.Result.ExpiresIn.HasValue && authLoginResponse.Result.ExpiresIn.Value > 0UL)
        DelayedActions.AddAction((int) ((authLoginResponse.Result.ExpiresIn.Value - 300UL) * 1000UL), new Action(starter.StartConnection));
      return true;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static byte[] ComputeHmacSha256(byte[] key, byte[] data)
    {
      // Returns null rather than throwing when either input is null.
      if (key == null || data == null)
        return null;
      using (HMAC hmac = new HMACSHA256(key))
      {
        return hmac.ComputeHash(data);
      }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static byte[] GetUtf8Bytes(string text) => LoginPanel.GetAsciiEncoding(897, 1001).GetBytes(text);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static string ToLowerHexString(byte[] bytes)
    {
      // BitConverter gives upper-case pairs joined by dashes, for example bytes 0xAB, 0x01 give
      // "AB-01", which becomes "ab01".
      return BitConverter.ToString(bytes).Replace("-", string.Empty).ToLower();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string CreateRequestSignature(
      string method,
      string uri,
      string clientSecret,
      ulong timestamp,
      string nonce,
      string body)
    {
      // The method is upper-cased before it joins the path and body, so "post" and "POST" sign
      // identically.
      string requestData = StringResolver.FormatMessage<object, object, object, string>(ControlHelper.DecodeText(4, 'Î', 544009108), StringResolver.ToUpperText(method, 577, 589), uri, body, 'ɡ', 'ȷ');
      // The timestamp is written as a decimal string ahead of the nonce and the request data; the
      // server must rebuild this same string to verify the signature.
      string stringToSign = StringResolver.FormatMessage<object, object, object, string>(KeyValueGridControl.ResolveString(5, 77297766, typeof(TradingSellRequest)), timestamp.ToString(), nonce, requestData, 'ɗ', 'ȁ');
      return ToLowerHexString(ComputeHmacSha256(GetUtf8Bytes(clientSecret), GetUtf8Bytes(stringToSign)));
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string CreateSignatureAndPayload(
      string method,
      string uri,
      string clientSecret,
      ulong timestamp,
      string nonce,
      string body,
      out string payloaddata)
    {
      // Same steps as CreateRequestSignature, but the string that is hashed is also returned to
      // the caller through payloaddata.
      string requestData = StringResolver.FormatMessage<object, object, object, string>(ControlHelper.DecodeText(2, 'E', 544009106), StringResolver.ToUpperText(method, 696, 692), uri, body, 'ę', 'ŏ');
      payloaddata = StringResolver.FormatMessage<object, object, object, string>(KeyValueGridControl.ResolveString(2, 77297761, typeof(Fendetix.Resources.beeBook)), timestamp.ToString(), nonce, requestData, 'ͪ', '̼');
      return ToLowerHexString(ComputeHmacSha256(GetUtf8Bytes(clientSecret), GetUtf8Bytes(payloaddata)));
    }
  }
}
