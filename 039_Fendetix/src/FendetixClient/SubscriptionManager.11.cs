/*
 * Holds small state objects nested in SubscriptionManager, each bundling the values that one
 * callback or background step needs. Most of them parse a JSON reply into a BaseResponseDecoder,
 * keep its Error in their own field, and bump a counter with Interlocked whether or not parsing
 * succeeded. Other holders carry what a background step needs: ReceiveLoopContext opens the
 * WebSocket, wires the owner's handlers and starts the session once the socket is open, and
 * ClientRunner hands RunSession its reconnect flag. ListenerHost and ListenerState wrap an
 * HttpListener, a ProgressForm window and a cancellation source.
 */
namespace FendetixClient
{
    using System;
    using System.Net;
    using System.Threading;
    using System.Runtime.CompilerServices;
    using System.Security.Authentication;
    using System.Collections.Concurrent;
    using System.IO;
    using System.Windows.Forms;
    using calneVo;
    using zalneBex;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using Newtonsoft.Json;
    using RestSharp;
    using WebSocketSharp;
    using CloseEventArgs = WebSocketSharp.CloseEventArgs;
    using ErrorEventArgs = WebSocketSharp.ErrorEventArgs;
    using Fendetix;

    internal sealed partial class SubscriptionManager : IDisposable
    {
        private sealed partial class ErrorCallbackState
        {
            /// <summary>
            /// Deserializes the reply and, only when the result is a BaseResponseDecoder, copies
            /// its Error into Error11. A null result or another type leaves Error11 as it was. Any
            /// exception from parsing is logged and swallowed, so the caller never sees it.
            /// </summary>
            internal void Parse(string json)
            {
              object response = default;
              try
              {
                // The result is held as object so that the type test below filters out a null
                // deserialization result.
                response = JsonConvert.DeserializeObject<BaseResponseDecoder>(json);
                if (response is BaseResponseDecoder)
                  this.Error11 = (response as BaseResponseDecoder).Error;
              }
              catch (Exception ex)
              {
                // Reports the parse failure through LogHelper and goes on; Error11 keeps whatever
                // value it held before.
                global::FendetixClient.LogHelper.ReportError<global::System.Exception, global::zalneBex.Logger>(AssemblyResolveHandler.GetLogger('\u0094', 206), ex, 'ǀ', 464);
              }
              finally
              {
                // Runs on both success and failure, so CompletedCount goes up by exactly one per
                // Parse call. Interlocked keeps the count exact if several threads parse at once.
                global::System.Threading.Interlocked.Increment(ref this.CompletedCount);
              }
            }

            /// <summary>
            /// Returns the stored Callback field; the json and callback arguments do not change the
            /// result.
            /// </summary>
            internal Action<string> GetCallback(string json, Action<string> callback)
            {
                return this.Callback;
            }
        }

        /// <summary>
        /// Same parse-and-count pattern as ErrorCallbackState, with the decoded error kept in
        /// Error13.
        /// </summary>
        private sealed class IndexUnsubscribeEntry
        {
            public Fendetix.FendetixError Error13;

            /// <summary>
            /// Number of finished Parse calls, counting failed ones; it only ever grows, and only
            /// through Interlocked.Increment.
            /// </summary>
            public long ProcessedCount;

            /// <summary>
            /// Handler that GetCallback returns as is.
            /// </summary>
            public Action<string> Callback;

            internal void Parse(string json)
            {
              object response = default;
              try
              {
                // For input that parses to null, the type test fails and Error13 is not assigned.
                response = JsonConvert.DeserializeObject<BaseResponseDecoder>(json);
                if (response is BaseResponseDecoder)
                  this.Error13 = (response as BaseResponseDecoder).Error;
              }
              catch (Exception ex)
              {
                // Deserialization errors end here and are not rethrown, so a bad reply only leaves
                // Error13 unchanged.
                global::FendetixClient.LogHelper.ReportError<global::System.Exception, global::zalneBex.Logger>(AssemblyResolveHandler.GetLogger('Ǳ', 427), ex, '˾', 750);
              }
              finally
              {
                global::System.Threading.Interlocked.Increment(ref this.ProcessedCount);
              }
            }

            internal Action<string> GetCallback(string json, Action<string> callback)
            {
                return this.Callback;
            }
        }

        /// <summary>
        /// Parse-and-count holder whose decoded error goes to Error6.
        /// </summary>
        private sealed class ResponseParser3
        {
            public Fendetix.FendetixError Error6;

            public long ProcessedCount;

            public Action<string> Callback;

            internal void Parse(string json)
            {
                // Declared as BaseResponse, so the decoder result must be assignable to it; the is
                // test below then narrows it back to read Error.
                BaseResponse response = default(BaseResponse);
                try
                {
                    response = JsonConvert.DeserializeObject<BaseResponseDecoder>(json);
                    if (response is BaseResponseDecoder)
                        this.Error6 = (response as BaseResponseDecoder).Error;
                }
                catch (Exception ex)
                {
                    global::FendetixClient.LogHelper.ReportError<global::System.Exception, global::zalneBex.Logger>(AssemblyResolveHandler.GetLogger('ˤ', 702), ex, '˼', 748);
                }
                finally
                {
                    // Counts this call whatever happened above, for example two calls with one bad
                    // reply still give ProcessedCount 2.
                    global::System.Threading.Interlocked.Increment(ref this.ProcessedCount);
                }
            }

            internal Action<string> GetCallback(string json, Action<string> callback)
            {
                return this.Callback;
            }
        }

        /// <summary>
        /// Parse-and-count holder whose decoded error goes to Error10.
        /// </summary>
        private sealed class ResponseParser4
        {
            public Fendetix.FendetixError Error10;

            public long ProcessedCount;

            public Action<string> Callback;

            internal void Parse(string json)
            {
                BaseResponse response = default(BaseResponse);
                try
                {
                    response = JsonConvert.DeserializeObject<BaseResponseDecoder>(json);
                    if (response is BaseResponseDecoder)
                        this.Error10 = (response as BaseResponseDecoder).Error;
                }
                catch (Exception ex)
                {
                    // Logs and swallows the exception; Error10 stays as before.
                    global::FendetixClient.LogHelper.ReportError<global::System.Exception, global::zalneBex.Logger>(AssemblyResolveHandler.GetLogger('͓', 777), ex, 'λ', 939);
                }
                finally
                {
                    global::System.Threading.Interlocked.Increment(ref this.ProcessedCount);
                }
            }

            internal Action<string> GetCallback(string json, Action<string> callback)
            {
                return this.Callback;
            }
        }

        /// <summary>
        /// Parse-and-count holder whose decoded error goes to Error9.
        /// </summary>
        private sealed class BookSubscribeEntry
        {
            public Fendetix.FendetixError Error9;

            public long ProcessedCount;

            public Action<string> Callback;

            internal void Parse(string json)
            {
                object response = default;
                try
                {
                    // Error9 is only written when this yields a BaseResponseDecoder.
                    response = JsonConvert.DeserializeObject<BaseResponseDecoder>(json);
                    if (response is BaseResponseDecoder)
                        this.Error9 = (response as BaseResponseDecoder).Error;
                }
                catch (Exception ex)
                {
                    global::FendetixClient.LogHelper.ReportError<global::System.Exception, global::zalneBex.Logger>(AssemblyResolveHandler.GetLogger('˨', 690), ex, 'Ψ', 952);
                }
                finally
                {
                    global::System.Threading.Interlocked.Increment(ref this.ProcessedCount);
                }
            }

            internal Action<string> GetCallback(string json, Action<string> callback)
            {
                return this.Callback;
            }
        }

        /// <summary>
        /// Parse-and-count holder whose decoded error goes to Error7.
        /// </summary>
        private sealed class BookUnsubscribeEntry
        {
            public Fendetix.FendetixError Error7;

            public long ProcessedCount;

            public Action<string> Callback;

            internal void Parse(string json)
            {
                BaseResponse response = default(BaseResponse);
                try
                {
                    response = JsonConvert.DeserializeObject<BaseResponseDecoder>(json);
                    if (response is BaseResponseDecoder)
                        this.Error7 = (response as BaseResponseDecoder).Error;
                }
                catch (Exception ex)
                {
                    global::FendetixClient.LogHelper.ReportError<global::System.Exception, global::zalneBex.Logger>(AssemblyResolveHandler.GetLogger('ˉ', 659), ex, 'ʇ', 663);
                }
                finally
                {
                    // Incremented in finally, so failed parses are counted too.
                    global::System.Threading.Interlocked.Increment(ref this.ProcessedCount);
                }
            }

            internal Action<string> GetCallback(string json, Action<string> callback)
            {
                return this.Callback;
            }
        }

        /// <summary>
        /// Parse-and-count holder whose decoded error goes to Error8.
        /// </summary>
        private sealed class ResponseParser7
        {
            public Fendetix.FendetixError Error8;

            public long ProcessedCount;

            public Action<string> Callback;

            internal void Parse(string json)
            {
                BaseResponse response = default(BaseResponse);
                try
                {
                    response = JsonConvert.DeserializeObject<BaseResponseDecoder>(json);
                    if (response is BaseResponseDecoder)
                        this.Error8 = (response as BaseResponseDecoder).Error;
                }
                catch (Exception ex)
                {
                    global::FendetixClient.LogHelper.ReportError<global::System.Exception, global::zalneBex.Logger>(AssemblyResolveHandler.GetLogger('ȿ', 613), ex, '̇', 791);
                }
                finally
                {
                    global::System.Threading.Interlocked.Increment(ref this.ProcessedCount);
                }
            }

            internal Action<string> GetCallback(string json, Action<string> callback)
            {
                return this.Callback;
            }
        }

        /// <summary>
        /// Parse-and-count holder whose decoded error goes to Error12.
        /// </summary>
        private sealed class ResponseParser8
        {
            public Fendetix.FendetixError Error12;

            public long ProcessedCount;

            public Action<string> Callback;

            internal void Parse(string json)
            {
                BaseResponse response = default(BaseResponse);
                try
                {
                    response = JsonConvert.DeserializeObject<BaseResponseDecoder>(json);
                    if (response is BaseResponseDecoder)
                        this.Error12 = (response as BaseResponseDecoder).Error;
                }
                catch (Exception ex)
                {
                    global::FendetixClient.LogHelper.ReportError<global::System.Exception, global::zalneBex.Logger>(AssemblyResolveHandler.GetLogger('Ȃ', 600), ex, '˲', 738);
                }
                finally
                {
                    global::System.Threading.Interlocked.Increment(ref this.ProcessedCount);
                }
            }

            internal Action<string> GetCallback(string json, Action<string> callback)
            {
                return this.Callback;
            }
        }

        /// <summary>
        /// Holds one preset bool that Matches hands back.
        /// </summary>
        private sealed class ResponseFlagChecker
        {
            public bool IsMatch;

            /// <summary>
            /// The result is IsMatch alone; neither the json nor the flag argument is read.
            /// </summary>
            internal bool Matches(string json, bool flag)
            {
                return this.IsMatch;
            }
        }

        /// <summary>
        /// Parse-and-count holder whose decoded error goes to Error14.
        /// </summary>
        private sealed class ResponseParser9
        {
            public Fendetix.FendetixError Error14;

            public long ProcessedCount;

            public Action<string> Callback;

            internal void Parse(string json)
            {
                BaseResponse response = default(BaseResponse);
                try
                {
                    response = JsonConvert.DeserializeObject<BaseResponseDecoder>(json);
                    if (response is BaseResponseDecoder)
                        this.Error14 = (response as BaseResponseDecoder).Error;
                }
                catch (Exception ex)
                {
                    global::FendetixClient.LogHelper.ReportError<global::System.Exception, global::zalneBex.Logger>(AssemblyResolveHandler.GetLogger('đ', 331), ex, 'Ŏ', 350);
                }
                finally
                {
                    global::System.Threading.Interlocked.Increment(ref this.ProcessedCount);
                }
            }

            internal Action<string> GetCallback(string json, Action<string> callback)
            {
                return this.Callback;
            }
        }

        /// <summary>
        /// Parse-and-count holder whose decoded error goes to Error2.
        /// </summary>
        private sealed class ResponseParser10
        {
            public Fendetix.FendetixError Error2;

            public long ProcessedCount;

            public Action<string> Callback;

            internal void Parse(string json)
            {
              object response = default;
              try
              {
                response = JsonConvert.DeserializeObject<BaseResponseDecoder>(json);
                if (response is BaseResponseDecoder)
                  this.Error2 = (response as BaseResponseDecoder).Error;
              }
              catch (global::System.Exception ex)
              {
                // Logs and swallows the exception, so Error2 keeps its prior value.
                global::FendetixClient.LogHelper.ReportError<global::System.Exception, global::zalneBex.Logger>(AssemblyResolveHandler.GetLogger('̗', 845), ex, 'ü', 236);
              }
              finally
              {
                global::System.Threading.Interlocked.Increment(ref this.ProcessedCount);
              }
            }

            internal Action<string> GetCallback(string json, Action<string> callback)
            {
                return this.Callback;
            }
        }

        /// <summary>
        /// Shares one HttpListener, its captured request, a ProgressForm window and a cancellation
        /// source between the steps below.
        /// </summary>
        private sealed class ListenerHost
        {
            public ProgressForm Timer;

            public CancellationTokenSource CancelSource;

            public HttpListener Listener;

            public ThreadSafeObject<HttpListenerContext> ContextHolder;

            /// <summary>
            /// Must run before ShowForm, which does nothing while Timer is still null.
            /// </summary>
            internal void ActivateView()
            {
                // The form gets the shared CancelSource, so the form and the listener side work
                // with the same token source.
                this.Timer = new ProgressForm(60000, this.CancelSource);
                if (this.Timer != null)
                    OrderAmountCalculator.ShowControl<Control>(this.Timer, 756, 725);
                if (this.Timer == null)
                    return;
                // Raises the window above the others after it has been shown.
                this.Timer.BringToFront();
            }

            internal void CaptureContext()
            {
                // HttpListener.GetContext blocks until a request arrives and needs a started
                // listener. The context goes into ContextHolder so another thread can pick it up.
                this.ContextHolder.Value = this.Listener.GetContext();
            }

            internal void ShowForm()
            {
              if (this.Timer == null)
                return;
              // Shows the form created in ActivateView; the numeric arguments pass through
              // unchanged.
              global::FendetixClient.GenericComparer.ShowForm<Form>(this.Timer, 104, 14);
            }
        }

        /// <summary>
        /// Stores a client and a reconnect flag, so that a call with no parameters can start
        /// RunSession.
        /// </summary>
        private sealed class ClientRunner
        {
            public SubscriptionManager Client;

            public bool Reconnect;

            internal void Run()
            {
                // Passes the stored flag through unchanged, so RunSession receives it as it was
                // when this holder was filled.
                this.Client.RunSession(this.Reconnect);
            }
        }

        private sealed class EmptyHolder
        {
        }

        /// <summary>
        /// Holds the target URL and the owning manager for a call with no parameters that builds
        /// and opens the socket.
        /// </summary>
        private sealed class ReceiveLoopContext
        {
          public string Url;

          public SubscriptionManager Owner;

          internal void Connect()
          {
            // Overwrites the owner's connection.Socket, so later handlers and sends use this new
            // socket.
            this.Owner.connection.Socket = new WebSocket(this.Url);
            if (this.Owner.connection.Socket == null)
              return;
            this.Owner.connection.Socket.Log.Level = WebSocketSharp.LogLevel.Info;
            // Allows TLS 1.1, 1.2 and 1.3 for secure URLs; other protocol versions are not
            // offered.
            this.Owner.connection.Socket.SslConfiguration.EnabledSslProtocols = SslProtocols.Tls11 | SslProtocols.Tls12 | SslProtocols.Tls13;
            this.Owner.connection.Socket.Compression = CompressionMethod.Deflate;
            // All four handlers are attached before Connect, so open, close, error and message
            // events raised during or after the handshake reach the owner.
            this.Owner.connection.Socket.OnOpen += new EventHandler(this.Owner.OnConnectionOpened);
            this.Owner.connection.Socket.OnClose += new EventHandler<CloseEventArgs>(this.Owner.OnClosed);
            this.Owner.connection.Socket.OnError += new EventHandler<ErrorEventArgs>(this.Owner.OnError);
            this.Owner.connection.Socket.OnMessage += new EventHandler<MessageEventArgs>(this.Owner.OnMessageReceived);
            // Blocks until the handshake finishes or fails.
            this.Owner.connection.Socket.Connect();
            // A failed handshake leaves the state other than Open, and StartSession is then
            // skipped.
            if (this.Owner.connection.Socket.ReadyState != WebSocketState.Open)
              return;
            this.Owner.StartSession();
          }
        }

        /// <summary>
        /// Keeps a listener reference so it can be stopped later from a call with no parameters.
        /// </summary>
        private sealed class ListenerState
        {
          public HttpListener Listener;

            internal void Stop()
            {
              // Stops the stored listener through ControlHelperB; the two char arguments pass
              // through unchanged.
              ControlHelperB.StopListener<HttpListener>(this.Listener, 'Ό', 'ϝ');
            }
        }

        private sealed partial class ClientOptions
        {
            /// <summary>
            /// Retry count stored with the options. The shown code never reads it.
            /// </summary>
            public int RetryCount;

            public bool IsEnabled;

            /// <summary>
            /// Call counter stored next to the callback; the shown code only declares it.
            /// </summary>
            public long CallCount;

            /// <summary>
            /// Handler kept with these options.
            /// </summary>
            public Action<string> Callback;
        }
    }
}
