/*
 * Turns raw JSON replies from the socket into an error value and counts each finished attempt,
 * through a set of small classes that all follow the same pattern. Each parser class holds three
 * things: a field for the parsed error, a counter and a stored string handler. Its parse method
 * fills the error field and then bumps the counter. Other helpers show and close a progress form
 * around a blocking HttpListener wait, start or stop that listener, and build and open the
 * WebSocket connection for the enclosing client.
 */
using System;
using System.Net;
using System.Security.Authentication;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using Fendetix;
using Newtonsoft.Json;
using WebSocketSharp;

namespace App.Trading
{
	internal sealed partial class FendetixSocketClient : IDisposable
	{
		internal sealed partial class ErrorHolder
		{
			/// <summary>
			/// Parses one reply string. The error field keeps its earlier value when
			/// deserialization yields null or throws, so readers cannot tell a missing error from a
			/// failed parse by this field alone.
			/// </summary>
			internal void ProcessResponse(string v)
			{
				try
				{
					// Json.NET returns null for a null-literal or empty payload rather than
					// throwing, which is why the null check below exists.
					BaseResponseDecoder response = JsonConvert.DeserializeObject<BaseResponseDecoder>(v);
					if (response != null)
					{
						// Stores whatever Error the reply carried, which may itself be null when
						// the JSON has no such member.
						Error2 = response.Error;
					}
				}
				catch (Exception ex)
				{
					// Parse failures are logged and swallowed, so a malformed message never
					// propagates to the socket's message callback.
					SymbolMapper2.LogException(ControlHelper.SelectLogger(901, 'Ω'), ex, 'ȡ', 'Ȏ');
				}
				finally
				{
					// Runs on success and on failure alike, and is atomic so concurrent callbacks
					// are each counted. For example, two good replies and one malformed reply
					// leave the counter at 3.
					Interlocked.Increment(ref CompletionCount);
				}
			}

			/// <summary>
			/// Both arguments are ignored; the result is whatever handler is stored on the
			/// instance, including null.
			/// </summary>
			internal Action<string> ResolveCallback(string v, Action<string> callback)
			{
				return Callback;
			}
		}

		/// <summary>
		/// Same parse-and-count pattern as the holder above, writing into ParsedError and
		/// ExitCount.
		/// </summary>
		internal sealed class ErrorResponseParser
		{
			public FendetixError ParsedError;
			public long ExitCount;
			public Action<string> Handler;

			internal void HandleResponse(string v)
			{
				try
				{
					BaseResponseDecoder response = JsonConvert.DeserializeObject<BaseResponseDecoder>(v);
					if (response != null)
					{
						ParsedError = response.Error;
					}
				}
				catch (Exception ex)
				{
					SymbolMapper2.LogException(ControlHelper.SelectLogger(682, 'ʆ'), ex, 'ͪ', 'ͅ');
				}
				finally
				{
					Interlocked.Increment(ref ExitCount);
				}
			}

			/// <summary>
			/// Returns the stored Handler unchanged; the string and delegate passed in play no
			/// part.
			/// </summary>
			internal Action<string> ResolveHandler(string v, Action<string> handler)
			{
				return Handler;
			}
		}

		/// <summary>
		/// Identical flow to the other parsers; only the field receiving the error differs.
		/// </summary>
		private sealed class ErrorResponseInspector
		{
			public FendetixError InspectedError;
			public long ExitCount;
			public Action<string> Handler;

			internal void InspectResponse(string v)
			{
				try
				{
					BaseResponseDecoder response = JsonConvert.DeserializeObject<BaseResponseDecoder>(v);
					if (response != null)
					{
						InspectedError = response.Error;
					}
				}
				catch (Exception ex)
				{
					SymbolMapper2.LogException(ControlHelper.SelectLogger(29, '1'), ex, 'Ƚ', 'Ȓ');
				}
				finally
				{
					Interlocked.Increment(ref ExitCount);
				}
			}

			internal Action<string> ResolveHandler(string v, Action<string> handler)
			{
				return Handler;
			}
		}

		/// <summary>
		/// Despite its name, this class performs the same reply parsing and counting as the parser
		/// classes.
		/// </summary>
		private sealed class BookState
		{
			public FendetixError CheckedError;
			public long ExitCount;
			public Action<string> Handler;

			internal void CheckResponse(string v)
			{
				try
				{
					BaseResponseDecoder response = JsonConvert.DeserializeObject<BaseResponseDecoder>(v);
					if (response != null)
					{
						CheckedError = response.Error;
					}
				}
				catch (Exception ex)
				{
					SymbolMapper2.LogException(ControlHelper.SelectLogger(323, 'ů'), ex, '˯', 'ˀ');
				}
				finally
				{
					Interlocked.Increment(ref ExitCount);
				}
			}

			internal Action<string> ResolveHandler(string v, Action<string> handler)
			{
				return Handler;
			}
		}

		/// <summary>
		/// Same parse-and-count pattern, storing into ScannedError.
		/// </summary>
		internal sealed class ErrorResponseScanner
		{
			public FendetixError ScannedError;
			public long ExitCount;
			public Action<string> Handler;

			internal void ScanResponse(string v)
			{
				try
				{
					BaseResponseDecoder response = JsonConvert.DeserializeObject<BaseResponseDecoder>(v);
					if (response != null)
					{
						ScannedError = response.Error;
					}
				}
				catch (Exception ex)
				{
					SymbolMapper2.LogException(ControlHelper.SelectLogger(506, 'ǖ'), ex, 'ɿ', 'ɐ');
				}
				finally
				{
					Interlocked.Increment(ref ExitCount);
				}
			}

			internal Action<string> ResolveHandler(string v, Action<string> handler)
			{
				return Handler;
			}
		}

		/// <summary>
		/// Same parse-and-count pattern, storing into WatchedError.
		/// </summary>
		private sealed class ErrorResponseMonitor
		{
			public FendetixError WatchedError;
			public long ExitCount;
			public Action<string> Handler;

			internal void MonitorResponse(string v)
			{
				try
				{
					BaseResponseDecoder response = JsonConvert.DeserializeObject<BaseResponseDecoder>(v);
					if (response != null)
					{
						WatchedError = response.Error;
					}
				}
				catch (Exception ex)
				{
					SymbolMapper2.LogException(ControlHelper.SelectLogger(801, '̍'), ex, 'Ŝ', 'ų');
				}
				finally
				{
					Interlocked.Increment(ref ExitCount);
				}
			}

			internal Action<string> ResolveHandler(string v, Action<string> handler)
			{
				return Handler;
			}
		}

		/// <summary>
		/// Same parse-and-count pattern, storing into DecodedError.
		/// </summary>
		private sealed class ErrorResponseDecoder
		{
			public FendetixError DecodedError;
			public long ExitCount;
			public Action<string> Handler;

			internal void DecodeResponse(string v)
			{
				try
				{
					BaseResponseDecoder response = JsonConvert.DeserializeObject<BaseResponseDecoder>(v);
					if (response != null)
					{
						DecodedError = response.Error;
					}
				}
				catch (Exception ex)
				{
					SymbolMapper2.LogException(ControlHelper.SelectLogger(748, 'ˀ'), ex, 'Ǯ', 'ǁ');
				}
				finally
				{
					Interlocked.Increment(ref ExitCount);
				}
			}

			internal Action<string> ResolveHandler(string v, Action<string> handler)
			{
				return Handler;
			}
		}

		/// <summary>
		/// Holds one boolean that GetFlag returns.
		/// </summary>
		private sealed class FlagProvider
		{
			public bool IsEnabled;

			/// <summary>
			/// Both parameters are ignored; the stored IsEnabled value is returned.
			/// </summary>
			internal bool GetFlag(string v, bool flag)
			{
				return IsEnabled;
			}
		}

		/// <summary>
		/// Same parse-and-count pattern, storing into ValidatedError.
		/// </summary>
		internal sealed class ErrorResponseValidator
		{
			public FendetixError ValidatedError;
			public long ExitCount;
			public Action<string> Handler;

			internal void ValidateResponse(string v)
			{
				try
				{
					BaseResponseDecoder response = JsonConvert.DeserializeObject<BaseResponseDecoder>(v);
					if (response != null)
					{
						ValidatedError = response.Error;
					}
				}
				catch (Exception ex)
				{
					SymbolMapper2.LogException(ControlHelper.SelectLogger(829, '̑'), ex, 'e', 'J');
				}
				finally
				{
					Interlocked.Increment(ref ExitCount);
				}
			}

			internal Action<string> ResolveHandler(string v, Action<string> handler)
			{
				return Handler;
			}
		}

		/// <summary>
		/// Same parse-and-count pattern, storing into WatchedError.
		/// </summary>
		internal sealed class ErrorResponseWatcher
		{
			public FendetixError WatchedError;
			public long ExitCount;
			public Action<string> Handler;

			internal void WatchResponse(string v)
			{
				try
				{
					BaseResponseDecoder response = JsonConvert.DeserializeObject<BaseResponseDecoder>(v);
					if (response != null)
					{
						WatchedError = response.Error;
					}
				}
				catch (Exception ex)
				{
					SymbolMapper2.LogException(ControlHelper.SelectLogger(866, '͎'), ex, '͵', '͚');
				}
				finally
				{
					Interlocked.Increment(ref ExitCount);
				}
			}

			internal Action<string> ResolveHandler(string v, Action<string> handler)
			{
				return Handler;
			}
		}

		/// <summary>
		/// Groups a progress form, the cancellation source it is given, the listener and a
		/// thread-safe slot for the request context, so the wait for a request and the form's
		/// lifetime can be driven from separate calls.
		/// </summary>
		internal sealed class HttpListenerHost
		{
			public ProgressForm Heartbeat;
			public CancellationTokenSource CancellationSource;
			public HttpListener Listener;
			public ThreadSafeObject<HttpListenerContext> Context;

			/// <summary>
			/// Call before SetContext so the form is visible while the listener blocks.
			/// CancellationSource must already be set, since it is handed to the form.
			/// </summary>
			internal void StartHeartbeat()
			{
				Heartbeat = new ProgressForm(60000, CancellationSource);
				if (Heartbeat != null)
				{
					KeyValueGridControl.ShowControl<Control>(Heartbeat, 'ˍ', 'ʟ');
				}
				Heartbeat?.BringToFront();
			}

			/// <summary>
			/// HttpListener.GetContext blocks until a request arrives or the listener is stopped.
			/// Wrapping the result in ThreadSafeObject lets another thread read it once set.
			/// </summary>
			internal void SetContext()
			{
				Context.Value = Listener.GetContext();
			}

			/// <summary>
			/// Does nothing if StartHeartbeat never created the form, so it can be called
			/// unconditionally in cleanup.
			/// </summary>
			internal void StopHeartbeat()
			{
				ProgressForm heartbeat = Heartbeat;
				if (heartbeat == null)
				{
					return;
				}
				HistoryParametersControl.CloseForm<Form>(heartbeat, 301, 302);
			}
		}

		/// <summary>
		/// Passes the stored IsActive flag to RunConnection on the stored client, letting the call
		/// be queued as a parameterless method.
		/// </summary>
		private sealed class ConnectionStarter
		{
			public FendetixSocketClient Connection;
			public bool IsActive;

			internal void StartConnection()
			{
				Connection.RunConnection(IsActive);
			}
		}

		private sealed class InitializerStub
		{
		}

		/// <summary>
		/// Carries the URL and owning client into ConnectSocket, which replaces the client's socket
		/// field.
		/// </summary>
		private sealed class ReceiveContext
		{
			public string Url;
			public FendetixSocketClient Socket;

			internal void ConnectSocket()
			{
				Socket.socket = new WebSocket(Url, Array.Empty<string>());
				if (Socket.socket == null)
				{
					return;
				}
				// Routes websocket-sharp logging at Info level before any traffic starts.
				PortfolioBook.SetLogLevel(OptionChainForm.GetWebSocketLogger(Socket.socket, 253, 187), WebSocketSharp.LogLevel.Info, 81, 'p');
				// TLS 1.1 through 1.3 are allowed. On .NET Framework 4.8, Tls13 also needs
				// operating system support. (websocket-sharp-netstandard's SslConfiguration throws for a ws:// address.)
				if (Socket.socket.IsSecure)
					PortfolioBook.SetSslProtocols(SymbolMapper2.GetSslConfiguration(Socket.socket, 566, 'Ɍ'), SslProtocols.Tls11 | SslProtocols.Tls12 | SslProtocols.Tls13, 269, 319);
				// Requests per-message deflate, which has to be configured before Connect to be
				// negotiated in the handshake.
				PortfolioBook.SetCompression(Socket.socket, CompressionMethod.Deflate, 'ù', 216);
				// All four events are subscribed before Connect, so an open, error or close raised
				// during the handshake reaches the client.
				Socket.socket.OnOpen += Socket.OnStatusChanged;
				Socket.socket.OnClose += Socket.OnClosed;
				Socket.socket.OnError += Socket.OnError;
				Socket.socket.OnMessage += Socket.OnMessageReceived;
				// In websocket-sharp, Connect is synchronous. When it returns, ReadyState reflects
				// whether the handshake succeeded.
				Socket.socket.Connect();
				// The session hello is sent only on a successful open; after a failed connect,
				// only the OnError/OnClose handlers run.
				if (Socket.socket.ReadyState == WebSocketState.Open)
				{
					Socket.SendSessionHello();
				}
			}
		}

		/// <summary>
		/// Stopping the listener also makes a GetContext call that is blocking on another thread
		/// return with an exception.
		/// </summary>
		private sealed class HttpListenerStopper
		{
			public HttpListener Listener;

			internal void StopListener()
			{
				Listener.Stop();
			}
		}
	}
}
