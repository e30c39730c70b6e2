/*
 * Helpers and nested state types for the Fendetix client. GetAvailablePort picks a local TCP port,
 * and GenerateNonce makes random URL-safe strings. The private On* handlers pass connection events
 * on to the client's own events; incoming websocket messages are only queued on the connection.
 * PendingRequest and HelloContext each parse one JSON reply. The first sets the system clock from
 * the server time, and the second reports the server version through the connection's
 * StatusMessage event. Both count every call in a finally block with Interlocked.Increment,
 * whether parsing succeeds or not.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading;
using DataFeed;
using Fendetix;
using Newtonsoft.Json;
using RestSharp.Deserializers;
using WebSocketSharp;

namespace App.Trading
{
	internal sealed partial class FendetixClient : IDisposable
	{
		/// <summary>
		/// Returns the first of three fixed ports that no active TCP connection or listener uses as
		/// its local end, or 0 when all three are taken. Callers must treat 0 as no port found.
		/// </summary>
		private static int GetAvailablePort()
		{
			int[] ports = new int[]
			{
				63444,
				63445,
				63446
			};
			// Active connections and listeners are both checked, so a port that has a listener but
			// no connection counts as taken.
			TcpConnectionInformation[] connections = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpConnections();
			System.Net.IPEndPoint[] listeners = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners();
			foreach (int port in ports)
			{
				bool available = true;
				for (int j = 0; j < connections.Length; j++)
				{
					if (connections[j].LocalEndPoint.Port == port)
					{
						available = false;
						break;
					}
				}
				// The available condition skips this scan when a connection already holds the
				// port, and it ends the loop on the pass after a listener match, since this loop
				// has no break.
				for (int j = 0; available && j < listeners.Length; j++)
				{
					if (listeners[j].Port == port)
					{
						available = false;
					}
				}
				if (available)
				{
					return port;
				}
			}
			return 0;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private static string GenerateNonce(uint length)
		{
			// Fills length random bytes and encodes them URL-safe, so the returned string is
			// shorter than 2 × length characters and never contains '+', '/' or '='.
			RNGCryptoServiceProvider generator = new RNGCryptoServiceProvider();
			byte[] array = new byte[length];
			generator.GetBytes(array);
			return ToUrlSafeBase64(array);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private static string ToUrlSafeBase64(byte[] data)
		{
			// Standard Base64 is made URL-safe by dropping the padding and swapping '+' for '-'
			// and '/' for '_'. For example, 16 bytes encode to 24 characters ending in "==", which
			// trims to 22.
			return Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');
		}

		static FendetixClient()
		{
			// StartTime is the Unix epoch in UTC, the base for millisecond timestamps such as the
			// one FromUnixMilliseconds converts.
			FendetixClient.StartTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			FendetixClient.indexPrices = new ConcurrentDictionary<string, double>();
			FendetixClient.PrimaryText = string.Empty;
			FendetixClient.SecondaryText = string.Empty;
			FendetixClient.TertiaryText = string.Empty;
			FendetixClient.QuaternaryText = string.Empty;
		}

		private void StartHeartbeat()
		{
			this.ProcessIncomingMessages();
		}

		private void StopHeartbeat()
		{
			this.SendQueuedMessages();
		}

		private void OnSessionEvent(object sender, EventArgs e)
		{
			// The handler is copied into a local, so the null check and the call use the same
			// delegate even if subscribers change in between.
			EventHandler handler = this.connection.SessionEvent;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		private void OnConnectionClosed(object sender, CloseEventArgs e)
		{
			EventHandler<CloseEventArgs> eventHandler = this.ConnectionClosed;
			if (eventHandler == null)
			{
				return;
			}
			eventHandler(sender, e);
		}

		private void OnErrorRaised(object sender, ErrorEventArgs e)
		{
			EventHandler<ErrorEventArgs> eventHandler = this.ErrorRaised;
			if (eventHandler == null)
			{
				return;
			}
			eventHandler(sender, e);
		}

		private void OnMessageReceived(object sender, MessageEventArgs e)
		{
			// No parsing happens here. The event args are only added to the connection's Messages
			// queue, and whoever drains that queue handles them later.
			this.connection.Messages.Enqueue(e);
		}

		private void StartReceiving()
		{
			this.RequestServerTime();
		}

		private void StopReceiving()
		{
			this.SendSessionHello();
		}

		/// <summary>
		/// The sequential layout keeps the eight 16-bit fields in declared order, because the
		/// struct is passed by ref to SetSystemTime. ApplyTimeResponse never sets DayOfWeek, so it
		/// stays 0.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct SystemTime
		{
			public short Year;

			public short Month;

			public short DayOfWeek;

			public short Day;

			public short Hour;

			public short Minute;

			public short Second;

			public short Milliseconds;
		}

		[Serializable]
		private sealed class AuthHandlers
		{
			public AuthHandlers()
			{
			}

			internal bool IsSpotKind(FendetixInstrument instrument)
			{
				// Compares Kind with a string built by Converter.GetString. NormalizeSymbol and
				// ScaleAmount below return their input unchanged.
				return instrument.Kind == Converter.GetString(2L, '\n', 551953550, 1);
			}

			internal bool IsFutureKind(FendetixInstrument instrument)
			{
				return instrument.Kind == ChannelNameFormatter.GetString(null, 1636928115, 8);
			}

			internal string NormalizeSymbol(string symbol)
			{
				return symbol;
			}

			internal double ScaleAmount(string currency, double amount)
			{
				return amount;
			}

			internal IDeserializer CreateJsonDeserializer()
			{
				return JsonRestSerializer.Create();
			}

			internal IDeserializer CreateXmlDeserializer()
			{
				return JsonRestSerializer.Create();
			}

			internal IDeserializer CreateRawDeserializer()
			{
				return JsonRestSerializer.Create();
			}

			internal IDeserializer CreateDefaultDeserializer()
			{
				return JsonRestSerializer.Create();
			}

			internal IDeserializer CreateCachedDeserializer()
			{
				return JsonRestSerializer.Create();
			}

			internal IDeserializer CreatePooledDeserializer()
			{
				return JsonRestSerializer.Create();
			}

			internal IDeserializer CreateStreamDeserializer()
			{
				return JsonRestSerializer.Create();
			}

			internal IDeserializer CreateBufferedDeserializer()
			{
				return JsonRestSerializer.Create();
			}

			internal IDeserializer CreateTextDeserializer()
			{
				return JsonRestSerializer.Create();
			}

			internal IDeserializer CreateBinaryDeserializer()
			{
				return JsonRestSerializer.Create();
			}

			/// <summary>
			/// A single shared instance, whose methods can be bound to the static Func fields that
			/// follow.
			/// </summary>
			public static readonly FendetixClient.AuthHandlers Instance = new FendetixClient.AuthHandlers();

			public static Func<FendetixInstrument, bool> IsFutureInstrument;

			public static Func<FendetixInstrument, bool> IsOptionInstrument;

			public static Func<string, string> NormalizeName;

			public static Func<string, double, double> ScaleValue;

			public static Func<IDeserializer> JsonFactory;

			public static Func<IDeserializer> XmlFactory;

			public static Func<IDeserializer> RawFactory;

			public static Func<IDeserializer> DefaultFactory;

			public static Func<IDeserializer> CachedFactory;

			public static Func<IDeserializer> PooledFactory;

			public static Func<IDeserializer> StreamFactory;

			public static Func<IDeserializer> BufferedFactory;

			public static Func<IDeserializer> TextFactory;

			public static Func<IDeserializer> BinaryFactory;
		}

		private sealed class PendingRequest
		{
			public PendingRequest()
			{
			}

			internal void ApplyTimeResponse(string json)
			{
				try
				{
					// The offset is worked out before parsing, from a clock value minus Attempts,
					// and is later passed to AdjustTime to shift the server time.
					int offset = AssemblyAccessor.GetClockValue(599, 'ȿ') - this.Attempts;
					GetFendetixTimeResponse response = null;
					try
					{
						response = JsonConvert.DeserializeObject<GetFendetixTimeResponse>(json);
					}
					catch
					{
						response = null;
					}
					if (response == null)
					{
						return;
					}
					// A reply counts as a success when it has a Result and either no Error or an
					// Error with Code 0. A nonzero Error.Code fails even when a Result is present.
					this.IsSuccess = (response.Error == null || response.Error.Code == 0L) && response.Result.HasValue;
					if (!this.IsSuccess)
					{
						return;
					}
					DateTime serverTime = FendetixClient.FromUnixMilliseconds(response.Result.Value);
					serverTime = ChannelNameFormatter.AdjustTime(ref serverTime, offset, 939, 1010);
					// The current time is read before the clock is changed, so the log line below
					// can show both the old time and the new one.
					DateTime previousTime = CollectionHelpers.GetCurrentTime('ˮ', 758);
					FendetixClient.SystemTime systemTime = default(FendetixClient.SystemTime);
					systemTime.Year = (short)serverTime.Year;
					systemTime.Month = (short)serverTime.Month;
					systemTime.Day = (short)serverTime.Day;
					systemTime.Hour = (short)serverTime.Hour;
					systemTime.Minute = (short)serverTime.Minute;
					systemTime.Second = (short)serverTime.Second;
					systemTime.Milliseconds = (short)serverTime.Millisecond;
					// Only fields from Year to Milliseconds are copied from the adjusted UTC
					// server time. The local time is only used for the log text.
					FendetixClient.SetSystemTime(ref systemTime);
					zalneBex.Logger.DFFendetix.DebugFormat(AssemblyAccessor.GetString('\u001D', 1298078456, typeof(BookFeedControl.PredicateCache), 2), previousTime.ToString(ChannelNameFormatter.GetString(json, 1636928273, 0)), serverTime.ToLocalTime().ToString(ChannelNameFormatter.GetString(json, 1636928277, 4)));
				}
				catch (Exception ex)
				{
					zalneBex.Logger.DFFendetix.Error(ex);
				}
				finally
				{
					// This runs on every path, including early returns and caught exceptions.
					// ElapsedTicks therefore counts attempts rather than successes, and the atomic
					// increment keeps concurrent calls from losing counts.
					Interlocked.Increment(ref this.ElapsedTicks);
				}
			}

			internal Action<string> GetCompletionCallback(string message, Action<string> fallback)
			{
				// Both arguments are ignored. The stored OnComplete delegate is returned as is,
				// and it can be null.
				return this.OnComplete;
			}

			public int Attempts;

			public bool IsSuccess;

			public long ElapsedTicks;

			public Action<string> OnComplete;
		}

		private sealed class HelloContext
		{
			public HelloContext()
			{
			}

			internal Action<string> GetHelloCallback(string message, Action<string> fallback)
			{
				return this.Callback;
			}

			internal void ProcessHelloResponse(string json)
			{
				try
				{
					SessionHelloResponse sessionHelloResponse = null;
					try
					{
						sessionHelloResponse = JsonConvert.DeserializeObject<SessionHelloResponse>(json);
					}
					catch
					{
						sessionHelloResponse = null;
					}
					// The type test also fails on null, which covers both a failed parse and the
					// JSON literal null.
					if (!(sessionHelloResponse is SessionHelloResponse))
					{
						return;
					}
					// This uses the same success rule as ApplyTimeResponse, except that Result
					// must be non-null rather than have a value.
					this.IsValid = (sessionHelloResponse.Error == null || sessionHelloResponse.Error.Code == 0L) && sessionHelloResponse.Result != null;
					if (!this.IsValid)
					{
						return;
					}
					// The event is read from the owning client's connection, so Owner must be set
					// before a reply arrives, or the catch block logs the resulting exception.
					EventHandler<string> handler = this.Owner.connection.StatusMessage;
					if (handler != null)
					{
						handler(this.Owner, string.Format(AssemblyAccessor.GetString(16, 940228087, 6), sessionHelloResponse.Result.Version));
					}
				}
				catch (Exception exception)
				{
					zalneBex.Logger.DFFendetix.Error(exception);
				}
				finally
				{
					// Counts each call, whether it succeeds, fails or throws. The increment is
					// atomic, so concurrent reply handlers don't lose counts.
					Interlocked.Increment(ref this.CallCount);
				}
			}

			public bool IsValid;

			public long CallCount;

			public Action<string> Callback;

			public FendetixClient Owner;
		}

		private sealed partial class BarHistoryRequest
		{
			/// <summary>
			/// Holds the state of one bar-history request: the owning client, Period, BarCount,
			/// Channel and Instrument. It also collects the Bars received and records completion
			/// flags, an error and a call counter.
			/// </summary>
			public BarHistoryRequest()
			{
			}

			public bool IsFinal;

			public FendetixClient Owner;

			public DataFeed.Periodicity Period;

			public int BarCount;

			public string Channel;

			public string Instrument;

			public FendetixError Error11;

			public bool IsComplete;

			public List<DataFeed.Bar> Bars;

			public long CompletedCalls;

			public Action<string> Handler;
		}
	}
}
