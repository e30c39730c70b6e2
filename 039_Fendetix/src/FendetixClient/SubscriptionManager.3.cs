/*
 * Runs a WebSocket client session in which two background loops share the connection state: one
 * drains incomingMessages and hands each text reply to the callback registered under its
 * MessageID, or raises MessageReceived when none matches. The other sends OutgoingMessages only
 * while the socket is open. TryConnect authorizes through an HttpListener and then requests a
 * token. RequestServerTime registers a callback before queueing its request. Shutdown logs out
 * first, closes the socket, then sets StopRequested so both loops end.
 */
namespace FendetixClient {
	using System;
	using System.Net;
	using System.Threading;
	using Fendetix;
	using Newtonsoft.Json;
	using WebSocketSharp;

	internal sealed partial class SubscriptionManager : IDisposable {
		/// <summary>
		/// Declares the Windows SetSystemTime entry point; SetLastError lets a caller read the
		/// Win32 error code after a false return.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "SetSystemTime", SetLastError = true)]
		public static extern bool SetSystemTime(ref SubscriptionManager.SystemTime systemTime);

		/// <summary>
		/// The IsDisposed check turns repeat calls into no-ops; with disposing false only
		/// Currencies is cleared and the flag set.
		/// </summary>
		protected void Shutdown(bool disposing) {
			if (connection.IsDisposed) {
				return;
			}
			if (disposing) {
				// Logout sends directly on the socket, so it must run before the socket is closed
				// and nulled.
				Logout();
				if (connection.Socket != null) {
					if (connection.Socket.ReadyState == WebSocketState.Open) {
						connection.Socket.Close(CloseStatusCode.Normal);
					}
					connection.Socket = null;
				}
				// Both loops test StopRequested on every pass; each thread then gets up to 10000
				// ms to exit before it is aborted.
				connection.StopRequested.Value = true;
				if (connection.ProcessingThread != null) {
					if (!connection.ProcessingThread.Join(10000)) {
						connection.ProcessingThread.Abort();
					}
					connection.ProcessingThread = null;
				}
				if (connection.SendingThread != null) {
					if (!connection.SendingThread.Join(10000)) {
						connection.SendingThread.Abort();
					}
					connection.SendingThread = null;
				}
				connection.Socket = null;
				// Replies still pending after this point find no callback.
				pendingCallbacks.Clear();
			}
			connection.Currencies = null;
			connection.IsDisposed = true;
		}

		public void Dispose() {
			this.Shutdown(true);
		}

		/// <summary>
		/// Polls every 10 ms while the queue is empty; an exception is logged and the loop
		/// continues, so one bad message does not stop processing.
		/// </summary>
		private void ProcessIncoming() {
			while (!connection.StopRequested.Value) {
				try {
					MessageEventArgs message;
					if (!incomingMessages.TryDequeue(out message)) {
						message = null;
					}
					if (message == null) {
						Thread.Sleep(10);
						continue;
					}
					this.HandleMessage(message);
				} catch (Exception ex) {
					LogHelper.ReportError<Exception, zalneBex.Logger>(AssemblyResolveHandler.GetLogger('Ŏ', 276), ex, '̷', 807);
				}
			}
		}

		private void HandleMessage(MessageEventArgs e) {
			try {
				if (e == null) {
					return;
				}
				if (!e.IsText) {
					EventHandler<MessageEventArgs> binaryHandler = connection.MessageReceived;
					if (binaryHandler != null) {
						binaryHandler(connection.Socket, e);
					}
					return;
				}
				// If the string overload returns true, the message is treated as handled and
				// dispatch stops here.
				if (HandleMessage(e.Data)) {
					return;
				}
				BaseResponse response;
				try {
					response = JsonConvert.DeserializeObject<BaseResponseDecoder>(e.Data);
				} catch {
					response = null;
				}
				BaseResponseDecoder decoder = response as BaseResponseDecoder;
				if (decoder == null) {
					EventHandler<MessageEventArgs> unknownHandler = connection.MessageReceived;
					if (unknownHandler != null) {
						unknownHandler(connection.Socket, e);
					}
					return;
				}
				Action<string> callback;
				// TryRemove makes each registered callback fire at most once, even if the server
				// repeats a MessageID.
				if (!pendingCallbacks.TryRemove(decoder.MessageID, out callback)) {
					callback = null;
				}
				if (callback == null) {
					EventHandler<MessageEventArgs> unmatchedHandler = connection.MessageReceived;
					if (unmatchedHandler != null) {
						unmatchedHandler(connection.Socket, e);
					}
					return;
				}
				try {
					callback(e.Data);
				} catch (Exception callbackException) {
					zalneBex.Logger.DFFendetix.Error(callbackException);
				}
			} catch (Exception ex) {
				zalneBex.Logger.DFFendetix.Error(ex);
			}
		}

		/// <summary>
		/// Queued messages wait while the socket is null or not open; a null or empty entry is
		/// dequeued and dropped.
		/// </summary>
		private void SendQueued() {
			while (!connection.StopRequested.Value) {
				try {
					if (connection.Socket == null || connection.Socket.ReadyState != WebSocketState.Open) {
						Thread.Sleep(10);
						continue;
					}
					string message;
					if (!connection.OutgoingMessages.TryDequeue(out message)) {
						message = null;
					}
					if (string.IsNullOrEmpty(message)) {
						Thread.Sleep(10);
						continue;
					}
					connection.Socket.Send(message);
				} catch (Exception ex) {
					zalneBex.Logger.DFFendetix.Error(ex);
				}
			}
		}

		public bool IsConnected2() {
			if (connection.Socket == null) {
				return false;
			}
			return connection.Socket.ReadyState == WebSocketState.Open;
		}

		/// <summary>
		/// Returns false with no error when the socket is not open; any exception becomes error
		/// code 10 carrying the exception text.
		/// </summary>
		public bool TryConnect(out FendetixError error) {
			error = null;
			try {
				ListenerState listenerState = new ListenerState();
				if (connection.Socket == null || connection.Socket.ReadyState != WebSocketState.Open) {
					return false;
				}
				listenerState.Listener = new HttpListener();
				string code;
				bool apiKeyMissing;
				bool authorized = TryReceiveAuthorization(IsConnected(), listenerState.Listener, out error, out code, out apiKeyMissing);
				// The listener stop is scheduled 5000 ms later whether or not authorization
				// succeeded.
				calneVo.DelayedActions.AddAction(5000, new Action(listenerState.Stop));
				if (!authorized) {
					if (apiKeyMissing) {
						SessionHelper.ShowMessage<System.Windows.Forms.IWin32Window, string, string>(global::Fendetix.Resources.Fendetix.ApiKeyMessage(), global::Fendetix.Resources.Fendetix.ApiKeyCaption(), true, null, 159, '\u009E');
					}
					return false;
				}
				if (!TryRequestToken(IsConnected(), code, out error)) {
					return false;
				}
				// Runs only after both authorization and token request succeed.
				this.OnAuthorized();
				return true;
			} catch (Exception ex) {
				error = new FendetixError { Code = 10L, Message = ex.Message };
				zalneBex.Logger.DFFendetix.Error(ex);
				return false;
			}
		}

		/// <summary>
		/// Returns true when there is nothing to revoke (no open socket or no token), and false
		/// when the request serializes to empty or Send throws.
		/// </summary>
		public bool Logout() {
			try {
				if (connection.Socket == null || connection.Socket.ReadyState != WebSocketState.Open) {
					return true;
				}
				if (string.IsNullOrEmpty(accessToken)) {
					return true;
				}
				bool result = true;
				try {
					string request = ToSafeString(new AuthLogoutRequest { Parameters = { AccessToken = accessToken } });
					if (string.IsNullOrEmpty(request)) {
						return false;
					}
					connection.Socket.Send(request);
				} catch {
					result = false;
				}
				return result;
			} catch (Exception ex) {
				zalneBex.Logger.DFFendetix.Error(ex);
				return false;
			}
		}

		public void RequestServerTime() {
			try {
				ClientOptions options = new ClientOptions();
				if (connection.Socket == null || connection.Socket.ReadyState != WebSocketState.Open) {
					return;
				}
				options.IsEnabled = false;
				options.CallCount = 0L;
				GetFendetixTimeRequest request = new GetFendetixTimeRequest();
				string message = ToSafeString(request);
				if (string.IsNullOrEmpty(message)) {
					return;
				}
				options.RetryCount = 0;
				options.Callback = new Action<string>(options.FetchServerTime);
				// Registering before enqueueing means even a fast reply finds its callback; an
				// existing entry for the same ID is resolved through GetCallback.
				pendingCallbacks.AddOrUpdate(request.MessageID, options.Callback, new Func<string, Action<string>, Action<string>>(options.GetCallback));
				options.RetryCount = SessionHelper.GetRetryCount('=', '1');
				connection.OutgoingMessages.Enqueue(message);
				WaitForResponse(ref options.CallCount);
				JsonRestSerializer.LogDebug<object, string, zalneBex.Logger>(AssemblyResolveHandler.GetLogger('ʚ', 704), GenericHelper.GetString(15393992, 15, 4, 2), (object)options.IsEnabled, 88, 'b');
			} catch (Exception ex) {
				zalneBex.Logger.DFFendetix.Error(ex);
			} finally {
				// The finally block reschedules Subscribe after 900000 ms (15 minutes) even after
				// an early return or an exception.
				calneVo.DelayedActions.AddAction(900000, new Action(Subscribe));
			}
		}
	}
}
