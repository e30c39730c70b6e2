/*
 * Nested holder classes give FendetixClient's asynchronous work a place to keep state between the
 * code that starts an operation and the callback that finishes it. Most of them take a raw JSON
 * reply, decode it into BaseResponseDecoder, keep its Error and raise a counter with Interlocked
 * once per handled message, so a waiting caller can watch the count and then read the error.
 * Others drive the login flow: AuthFlowState shows a progress form, captures an HttpListener
 * context and closes the form, AuthListenerState hands its listener to a helper, and ClientRelay
 * forwards a flag to Login. SessionWorker builds and configures the WebSocket, registers the
 * client's handlers, connects and sends the first hello only once the socket is open.
 */
using calneVo;
using Fendetix;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Security.Authentication;
using System.Threading;
using System.Windows.Forms;
using WebSocketSharp;
using Logger = zalneBex.Logger;

namespace App.Trading
{
  internal sealed partial class FendetixClient : IDisposable
  {
    private sealed partial class ErrorCaptureA
    {
      /// <summary>
      /// Handles one raw message. The JSON text null decodes to null and leaves Error5 untouched,
      /// and a parse failure is logged rather than rethrown.
      /// </summary>
      internal void HandleMessage(string message)
      {
        try
        {
          BaseResponseDecoder response = JsonConvert.DeserializeObject<BaseResponseDecoder>(message);
          if (response == null)
            return;
          // Each message overwrites the previous value, so only the most recent reply's error is
          // kept.
          this.Error5 = response.Error;
        }
        catch (Exception ex)
        {
          HelperMethods.LogError<Logger, Exception>(FendetixOrderRequest.GetFendetixLogger(490, 385), ex, 'Į', 'Ď');
        }
        finally
        {
          // Runs on every path, including the early return for a null response and the logged
          // exception, so the count rises by one per message: three messages, one of them
          // malformed, still give a count of 3. Interlocked keeps the increment atomic while
          // another thread reads the counter.
          Interlocked.Increment(ref this.CompletionCount);
        }
      }

      /// <summary>
      /// Both arguments are ignored. The stored Callback is returned for any key, and it is null if
      /// none was assigned.
      /// </summary>
      internal Action<string> GetCallback(string key, Action<string> fallback)
      {
        return this.Callback;
      }
    }

    /// <summary>
    /// Same decode, store and count steps as ErrorCaptureA, with the result kept in Error3 and the
    /// count in FinallyCount.
    /// </summary>
    private sealed class ErrorCaptureB
    {
      public FendetixError Error3;
      public long FinallyCount;
      public Action<string> Callback;

      internal void HandleMessage(string message)
      {
        try
        {
          BaseResponseDecoder response = JsonConvert.DeserializeObject<BaseResponseDecoder>(message);
          if (response == null)
            return;
          this.Error3 = response.Error;
        }
        catch (Exception ex)
        {
          HelperMethods.LogError<Logger, Exception>(FendetixOrderRequest.GetFendetixLogger(396, 487), ex, 'ʺ', 'ʚ');
        }
        finally
        {
          Interlocked.Increment(ref this.FinallyCount);
        }
      }

      /// <summary>
      /// Key and fallback are ignored here as well.
      /// </summary>
      internal Action<string> GetCallback(string key, Action<string> fallback)
      {
        return this.Callback;
      }
    }

    /// <summary>
    /// Keeps the decoded error in Error4. FinallyCount rises even when decoding fails.
    /// </summary>
    private sealed class ErrorCaptureC
    {
      public FendetixError Error4;
      public long FinallyCount;
      public Action<string> Callback;

      internal void HandleMessage(string message)
      {
        try
        {
          BaseResponseDecoder response = JsonConvert.DeserializeObject<BaseResponseDecoder>(message);
          if (response == null)
            return;
          this.Error4 = response.Error;
        }
        catch (Exception ex)
        {
          HelperMethods.LogError<Logger, Exception>(FendetixOrderRequest.GetFendetixLogger(845, 806), ex, 'ɳ', 'ɓ');
        }
        finally
        {
          Interlocked.Increment(ref this.FinallyCount);
        }
      }

      internal Action<string> GetCallback(string key, Action<string> fallback)
      {
        return this.Callback;
      }
    }

    /// <summary>
    /// Holds the state shared with the book subscribe reply handler. A caller can tell the reply
    /// was handled when FinallyCount changes, then read Error8.
    /// </summary>
    private sealed class BookSubscribeContext
    {
      public FendetixError Error8;
      public long FinallyCount;
      public Action<string> Callback;

      internal void HandleMessage(string message)
      {
        try
        {
          BaseResponseDecoder response = JsonConvert.DeserializeObject<BaseResponseDecoder>(message);
          if (response == null)
            return;
          this.Error8 = response.Error;
        }
        catch (Exception ex)
        {
          HelperMethods.LogError<Logger, Exception>(FendetixOrderRequest.GetFendetixLogger(113, 26), ex, 'χ', 'ϧ');
        }
        finally
        {
          Interlocked.Increment(ref this.FinallyCount);
        }
      }

      internal Action<string> GetCallback(string key, Action<string> fallback)
      {
        return this.Callback;
      }
    }

    /// <summary>
    /// Same pattern for the unsubscribe reply, with the result kept in Error7.
    /// </summary>
    private sealed class BookUnsubscribeState
    {
      public FendetixError Error7;
      public long FinallyCount;
      public Action<string> Callback;

      internal void HandleMessage(string message)
      {
        try
        {
          BaseResponseDecoder response = JsonConvert.DeserializeObject<BaseResponseDecoder>(message);
          if (response == null)
            return;
          this.Error7 = response.Error;
        }
        catch (Exception ex)
        {
          HelperMethods.LogError<Logger, Exception>(FendetixOrderRequest.GetFendetixLogger(69, 46), ex, 'ȋ', 'ȫ');
        }
        finally
        {
          Interlocked.Increment(ref this.FinallyCount);
        }
      }

      internal Action<string> GetCallback(string key, Action<string> fallback)
      {
        return this.Callback;
      }
    }

    /// <summary>
    /// LastError holds the error of the latest message only. Earlier errors are overwritten.
    /// </summary>
    private sealed class ErrorCaptureF
    {
      public FendetixError LastError;
      public long FinallyCount;
      public Action<string> Callback;

      internal void HandleMessage(string message)
      {
        try
        {
          BaseResponseDecoder response = JsonConvert.DeserializeObject<BaseResponseDecoder>(message);
          if (response == null)
            return;
          this.LastError = response.Error;
        }
        catch (Exception ex)
        {
          HelperMethods.LogError<Logger, Exception>(FendetixOrderRequest.GetFendetixLogger(166, 205), ex, 'Μ', 'μ');
        }
        finally
        {
          Interlocked.Increment(ref this.FinallyCount);
        }
      }

      internal Action<string> GetCallback(string key, Action<string> fallback)
      {
        return this.Callback;
      }
    }

    /// <summary>
    /// Keeps the decoded error in Error6 and counts handled messages in FinallyCount.
    /// </summary>
    private sealed class ErrorCaptureG
    {
      public FendetixError Error6;
      public long FinallyCount;
      public Action<string> Callback;

      internal void HandleMessage(string message)
      {
        try
        {
          BaseResponseDecoder response = JsonConvert.DeserializeObject<BaseResponseDecoder>(message);
          if (response == null)
            return;
          this.Error6 = response.Error;
        }
        catch (Exception ex)
        {
          HelperMethods.LogError<Logger, Exception>(FendetixOrderRequest.GetFendetixLogger(293, 334), ex, 'ñ', 'Ñ');
        }
        finally
        {
          Interlocked.Increment(ref this.FinallyCount);
        }
      }

      internal Action<string> GetCallback(string key, Action<string> fallback)
      {
        return this.Callback;
      }
    }

    /// <summary>
    /// IsEnabled ignores its key and fallback and answers with the stored Enabled flag.
    /// </summary>
    private sealed class FlagCapture
    {
      public bool Enabled;

      internal bool IsEnabled(string key, bool fallback)
      {
        return this.Enabled;
      }
    }

    /// <summary>
    /// Same pattern with the counter named CompletedCount, which a waiter reads instead of
    /// FinallyCount.
    /// </summary>
    private sealed class ErrorCaptureH
    {
      public FendetixError Error10;
      public long CompletedCount;
      public Action<string> Callback;

      internal void HandleMessage(string message)
      {
        try
        {
          BaseResponseDecoder response = JsonConvert.DeserializeObject<BaseResponseDecoder>(message);
          if (response == null)
            return;
          this.Error10 = response.Error;
        }
        catch (Exception ex)
        {
          HelperMethods.LogError<Logger, Exception>(FendetixOrderRequest.GetFendetixLogger(809, 834), ex, 'ŀ', 'Š');
        }
        finally
        {
          Interlocked.Increment(ref this.CompletedCount);
        }
      }

      internal Action<string> GetCallback(string key, Action<string> fallback)
      {
        return this.Callback;
      }
    }

    /// <summary>
    /// Keeps the decoded error in Error2.
    /// </summary>
    private sealed class ErrorCaptureI
    {
      public FendetixError Error2;
      public long FinallyCount;
      public Action<string> Callback;

      internal void HandleMessage(string message)
      {
        try
        {
          BaseResponseDecoder response = JsonConvert.DeserializeObject<BaseResponseDecoder>(message);
          if (response == null)
            return;
          this.Error2 = response.Error;
        }
        catch (Exception ex)
        {
          HelperMethods.LogError<Logger, Exception>(FendetixOrderRequest.GetFendetixLogger(282, 369), ex, 'Ȃ', 'Ȣ');
        }
        finally
        {
          Interlocked.Increment(ref this.FinallyCount);
        }
      }

      internal Action<string> GetCallback(string key, Action<string> fallback)
      {
        return this.Callback;
      }
    }

    /// <summary>
    /// Shares the progress form, cancellation source, listener and captured context between the UI
    /// steps and the listener step of the login flow.
    /// </summary>
    private sealed class AuthFlowState
    {
      public ProgressForm Heartbeat;
      public CancellationTokenSource CancelSource;
      public HttpListener Listener;
      public ThreadSafeObject<HttpListenerContext> ContextValue;

      internal void InitializeTimer()
      {
        // The form is given the same CancelSource the flow holds, so the form and the listener
        // logic share one cancellation source.
        this.Heartbeat = new ProgressForm(60000, this.CancelSource);
        ProgressForm form = this.Heartbeat;
        if (form != null)
          Fendetix.Resources.beeBook.ShowControl<Control>(form, '&', 91);
        // Heartbeat is read again rather than the local, so a change to the field made while the
        // form was being shown is seen before BringToFront.
        if (this.Heartbeat == null)
          return;
        this.Heartbeat.BringToFront();
      }

      internal void CaptureContext()
      {
        // The helper returns object. The as cast below stores null for anything that is not an
        // HttpListenerContext.
        object context = BookNativeMethods.GetContext<HttpListener>(this.Listener, 127, 45);
        // The ThreadSafeObject wrapper lets another thread read the captured request.
        this.ContextValue.Value = context as HttpListenerContext;
      }

      internal void ActivateForm()
      {
        // Reads the field once into a local, so the null check and the close act on the same form.
        ProgressForm form = this.Heartbeat;
        if (form == null)
          return;
        EmbeddedAssemblyResolver.ResourceAssemblyLoader.CloseForm<Form>(form, 972, 977);
      }
    }

    private sealed class ClientRelay
    {
      public FendetixClient Owner;
      public bool IsActive;

      internal void ApplyState()
      {
        // Owner must be set before this runs, or it throws a NullReferenceException.
        this.Owner.Login(this.IsActive);
      }
    }

    private sealed class InitGuard
    {
    }

    private sealed class SessionWorker
    {
      public string Url;
      public FendetixClient Client;

      internal void Connect()
      {
        // The socket is stored on the shared connection before configuration, so the handlers and
        // later sends use this instance. No subprotocols are requested.
        this.Client.connection.Socket = new WebSocket(this.Url, Array.Empty<string>());
        if (this.Client.connection.Socket == null)
          return;
        FendetixOrderRequest.SetLogLevel<WebSocketSharp.Logger>(HelperMethods.GetLogger<WebSocket>(this.Client.connection.Socket, 179, '¢'), WebSocketSharp.LogLevel.Info, ']', 73);
        // Limits the TLS versions offered to 1.1, 1.2 and 1.3.
        ControlEventBinder.SetEnabledSslProtocols<WebSocketSharp.Net.SslConfiguration>(ProgressForm.GetClientSslConfiguration<WebSocket>(this.Client.connection.Socket, '\u0097', 199), SslProtocols.Tls11 | SslProtocols.Tls12 | SslProtocols.Tls13, 'ͷ', '̹');
        // Asks for per-message deflate compression.
        LoginForm2.SetCompression<WebSocket>(this.Client.connection.Socket, CompressionMethod.Deflate, 1, 35);
        // All handlers are attached before Connect, so the open event and any early message, error
        // or close reach the client.
        BookNativeMethods.AddOpenHandler<WebSocket, EventHandler>(this.Client.connection.Socket, new EventHandler(this.Client.OnSessionEvent), 'Δ', 'ϣ');
        this.Client.connection.Socket.OnClose += new EventHandler<CloseEventArgs>(this.Client.OnConnectionClosed);
        this.Client.connection.Socket.OnError += new EventHandler<ErrorEventArgs>(this.Client.OnErrorRaised);
        this.Client.connection.Socket.OnMessage += new EventHandler<MessageEventArgs>(this.Client.OnMessageReceived);
        // Connect in WebSocketSharp blocks until the handshake ends, so ReadyState can be checked
        // right after. If the socket did not open, the method returns quietly and the hello is not
        // sent.
        this.Client.connection.Socket.Connect();
        if (this.Client.connection.Socket.ReadyState != WebSocketState.Open)
          return;
        this.Client.SendSessionHello();
      }
    }

    /// <summary>
    /// Holds the listener so the login flow can hand it to the helper from a callback.
    /// </summary>
    private sealed class AuthListenerState
    {
      public HttpListener Listener;

      internal void Stop()
      {
        EmbeddedAssemblyResolver.ResourceAssemblyLoader.RunListener<HttpListener>(this.Listener, 205, '½');
      }
    }
  }
}
