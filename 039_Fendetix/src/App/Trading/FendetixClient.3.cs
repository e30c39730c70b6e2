/*
 * Manages the lifetime and message traffic of a WebSocket trading connection. Two background loops
 * share the connection: one drains incoming messages and routes each one either to a pending
 * request callback, matched by message ID, or to the MessageReceived event. The other sends queued
 * outgoing text while the socket is open. Connecting runs an HTTP-listener auth callback and then
 * a token exchange, and requests register a callback under their message ID before being queued.
 * Both loops run until isRunning.Value becomes true, which disposal sets before joining the
 * threads.
 */
using System;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using Fendetix;
using Fendetix.Properties;
using Newtonsoft.Json;
using WebSocketSharp;

namespace App.Trading
{
	internal sealed partial class FendetixClient : IDisposable
	{
		public void Dispose() { ReleaseResources( true ); }

		/// <summary>
		/// Runs once, since later calls return at the disposed check. Managed cleanup logs out
		/// before closing the socket, because TryLogout only sends while the socket is still open.
		/// </summary>
		protected void ReleaseResources( bool disposing )
		{
			if ( disposed ) return;

			if ( disposing )
			{
				TryLogout();
				if ( connection.Socket != null )
				{
					if ( connection.Socket.ReadyState == WebSocketState.Open ) connection.Socket.Close( CloseStatusCode.Normal );
					connection.Socket = null;
				}
			}

			// Both worker loops spin while this is false, so setting it true ends them and lets
			// the joins below finish.
			isRunning.Value = true;

			if ( receiveThread != null )
			{
				// Each thread gets up to 10000 ms to leave its loop before it is aborted.
				if ( !receiveThread.Join( 10000 ) ) receiveThread.Abort();
				receiveThread = null;
			}

			if ( dispatchThread != null )
			{
				if ( !dispatchThread.Join( 10000 ) ) dispatchThread.Abort();
				dispatchThread = null;
			}

			connection.Socket = null;
			pendingCallbacks.Clear();
			currencies.Clear();
			instrumentsByCurrency.Clear();
			instruments.Clear();
			disposed = true;
		}

		public bool IsConnected()
		{
			if ( connection.Socket != null && connection.Socket.ReadyState == WebSocketState.Open ) return true;
			return false;
		}

		/// <summary>
		/// Returns false with no error when the socket is not open, and turns any exception into
		/// error code 10 carrying the exception message.
		/// </summary>
		public bool TryConnect( out FendetixError fendetixError )
		{
			fendetixError = null;
			try
			{
				var listenerState = new AuthListenerState();
				if ( connection.Socket == null || connection.Socket.ReadyState != WebSocketState.Open ) return false;

				listenerState.Listener = new HttpListener();
				var success = TryReceiveAuthCallback( get_IsConnected(), listenerState.Listener, out fendetixError, out var authToken, out var reAuth );

				// The listener stop is scheduled 5000 ms later whether or not the auth callback
				// succeeded.
				DelayedActions.AddAction( 5000, listenerState.Stop );
				if ( !success )
				{
					// When reAuth is set the user is asked to reconnect, and in either case the
					// failure is reported only through the false result.
					if ( reAuth ) MessageBox.Show( Resources.ReconnectNeededText, Resources.ReconnectNeededTitle );
					return false;
				}

				if ( !TryExchangeToken( get_IsConnected(), authToken, out fendetixError ) ) return false;

				// Subscription happens only after both the auth callback and the token exchange
				// succeed.
				SubscribeUserChanges();
				return true;
			}
			catch ( Exception ex )
			{
				fendetixError = new FendetixError { Code = 10, Message = ex.Message };
				Logger.DFFendetix.Error( ex );
				return false;
			}
		}

		public bool TryLogout()
		{
			try
			{
				// A closed socket or a missing access token leaves nothing to log out, which
				// counts as success.
				if ( connection.Socket == null || connection.Socket.ReadyState != WebSocketState.Open ) return true;
				if ( string.IsNullOrEmpty( connection.AccessToken ) ) return true;

				var success = true;
				try
				{
					var response = ToSafeString( new AuthLogoutRequest { Parameters = { AccessToken = connection.AccessToken } } ) as string;
					if ( string.IsNullOrEmpty( response ) ) return false;

					// Only a failed send turns the result false, so true means the logout request
					// was written, not that the server accepted it.
					connection.Socket.Send( response );
				}
				catch
				{
					success = false;
				}

				return success;
			}
			catch ( Exception ex )
			{
				Logger.DFFendetix.Error( ex );
				return false;
			}
		}

		public void RequestServerTime()
		{
			try
			{
				var pendingRequest = new PendingRequest();
				if ( connection.Socket == null || connection.Socket.ReadyState != WebSocketState.Open ) return;

				pendingRequest.IsSuccess = false;
				pendingRequest.ElapsedTicks = 0L;

				var timeRequest = new GetFendetixTimeRequest();
				var response = ToSafeString( timeRequest ) as string;
				if ( string.IsNullOrEmpty( response ) ) return;

				pendingRequest.Attempts = 0;
				pendingRequest.OnComplete = pendingRequest.ApplyTimeResponse;

				// The callback is registered under the request's MessageID before the request is
				// queued, so HandleMessage can match a reply that arrives at once.
				pendingCallbacks.AddOrUpdate( timeRequest.MessageID, pendingRequest.OnComplete, pendingRequest.GetCompletionCallback );

				pendingRequest.Attempts = Environment.TickCount;
				// The send loop writes this to the socket; nothing is sent directly here.
				pendingMessages.Enqueue( response );

				WaitForResponse( ref pendingRequest.ElapsedTicks );
				Resources.LogResponse( Resources.RequestTimeOutSet, $"({pendingRequest.IsSuccess})", Logger.DFFendetix, 20, 0 );
			}
			catch ( Exception ex )
			{
				Logger.DFFendetix.Error( ex );
			}
			finally
			{
				// Runs even after an early return or an exception, scheduling StartReceiving
				// 900000 ms later.
				DelayedActions.AddAction( 900000, StartReceiving );
			}
		}

		// Message Handling
		private void ProcessIncomingMessages()
		{
			while ( !isRunning.Value )
			{
				try
				{
					connection.IncomingMessages.TryDequeue( out var messageEventArgs );

					// A null entry means nothing was dequeued, so the loop sleeps 10 ms instead of
					// spinning.
					if ( messageEventArgs == null )
					{
						Thread.Sleep( 10 );
						continue;
					}

					HandleMessage( messageEventArgs );
				}
				catch ( Exception ex )
				{
					Logger.DFFendetix.Error( ex );
				}
			}
		}

		private void SendQueuedMessages()
		{
			while ( !isRunning.Value )
			{
				try
				{
					// While the socket is not open, messages stay queued and go out once it opens.
					if ( connection.Socket == null || connection.Socket.ReadyState != WebSocketState.Open )
					{
						Thread.Sleep( 10 );
						continue;
					}

					pendingMessages.TryDequeue( out var message );

					if ( string.IsNullOrEmpty( message ) )
					{
						Thread.Sleep( 10 );
						continue;
					}

					connection.Socket.Send( message );
				}
				catch ( Exception ex )
				{
					Logger.DFFendetix.Error( ex );
				}
			}
		}

		private void HandleMessage( MessageEventArgs messageEventArgs )
		{
			try
			{
				if ( messageEventArgs == null ) return;
				// Non-text frames skip routing and go straight to MessageReceived subscribers.
				if ( !messageEventArgs.IsText )
				{
					connection.MessageReceived?.Invoke( connection.Socket, messageEventArgs );
					return;
				}

				// ProcessMessage gets the first chance at text, and true means it handled the
				// message.
				if ( ProcessMessage( messageEventArgs.Data ) ) return;

				BaseResponseDecoder messageResponse;
				try
				{
					messageResponse = JsonConvert.DeserializeObject<BaseResponseDecoder>( messageEventArgs.Data );
				}
				catch
				{
					messageResponse = null;
				}

				// TryRemove takes the callback out, so each registered reply runs at most once.
				// Unparsable text, unknown IDs and null callbacks fall through to MessageReceived.
				if ( messageResponse == null || !pendingCallbacks.TryRemove( messageResponse.MessageID, out var onResponseAction ) || onResponseAction == null )
				{
					connection.MessageReceived?.Invoke( connection.Socket, messageEventArgs );
					return;
				}

				try
				{
					// A throwing callback is logged here so the receive loop keeps going.
					onResponseAction.Invoke( messageEventArgs.Data );
				}
				catch ( Exception ex )
				{
					Logger.DFFendetix.Error( ex );
				}
			}
			catch ( Exception ex )
			{
				Logger.DFFendetix.Error( ex );
			}
		}
	}
}
