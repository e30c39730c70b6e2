/*
 * Defines helper types and static utilities for the subscription manager. A fixed-layout time
 * struct and a singleton of JSON deserializer factories sit beside three response handlers (hello,
 * historical data, last trades) that each parse one JSON reply. Each handler records its outcome
 * in public fields and raises a counter with Interlocked once the reply is processed. Further
 * members pick a free local port from three candidates, build random Base64-based strings, and set
 * static defaults. Socket events are either forwarded to attached handlers or, for messages,
 * queued.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Threading;
using zalneBex;
using DataFeed;
using Fendetix;
using Newtonsoft.Json;
using RestSharp.Deserializers;
using WebSocketSharp;
using Bar = DataFeed.Bar;
using ErrorEventArgs = WebSocketSharp.ErrorEventArgs;

namespace FendetixClient;

internal sealed partial class SubscriptionManager : IDisposable
{
	/// <summary>
	/// Eight 16-bit fields in the same order as the Windows SYSTEMTIME structure, so the layout
	/// matches it field for field.
	/// </summary>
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

	/// <summary>
	/// Each CreateDeserializerN returns a new default JSON serializer from
	/// JsonRestSerializer.CreateDefault. The ten static Func fields are public and can be replaced
	/// independently.
	/// </summary>
	[Serializable]
	internal sealed class DeserializerFactories
	{
		public static readonly DeserializerFactories Instance;

		public static Func<IDeserializer> DeserializerFactory1;

		public static Func<IDeserializer> DeserializerFactory2;

		public static Func<IDeserializer> DeserializerFactory3;

		public static Func<IDeserializer> DeserializerFactory4;

		public static Func<IDeserializer> DeserializerFactory5;

		public static Func<IDeserializer> DeserializerFactory6;

		public static Func<IDeserializer> DeserializerFactory7;

		public static Func<IDeserializer> DeserializerFactory8;

		public static Func<IDeserializer> DeserializerFactory9;

		public static Func<IDeserializer> DeserializerFactory10;

		internal IDeserializer CreateDeserializer1()
		{
			return JsonRestSerializer.CreateDefault();
		}

		internal IDeserializer CreateDeserializer2()
		{
			return JsonRestSerializer.CreateDefault();
		}

		internal IDeserializer CreateDeserializer3()
		{
			return JsonRestSerializer.CreateDefault();
		}

		internal IDeserializer CreateDeserializer4()
		{
			return JsonRestSerializer.CreateDefault();
		}

		internal IDeserializer CreateDeserializer5()
		{
			return JsonRestSerializer.CreateDefault();
		}

		internal IDeserializer CreateDeserializer6()
		{
			return JsonRestSerializer.CreateDefault();
		}

		internal IDeserializer CreateDeserializer7()
		{
			JsonRestSerializer jsonDeserializer = JsonRestSerializer.CreateDefault();
			return jsonDeserializer;
		}

		internal IDeserializer CreateDeserializer8()
		{
			return JsonRestSerializer.CreateDefault();
		}

		internal IDeserializer CreateDeserializer9()
		{
			return JsonRestSerializer.CreateDefault();
		}

		internal IDeserializer CreateDeserializer10()
		{
			return JsonRestSerializer.CreateDefault();
		}

		/// <summary>
		/// Creates the single shared Instance before any static member of the class is first used.
		/// </summary>
		static DeserializerFactories()
		{
			Instance = new DeserializerFactories();
		}
	}

	private sealed class HelloHandler
	{
		public bool succeeded;

		public long completionCount;

		public Action<string> onComplete;

		public SubscriptionManager owner;

		/// <summary>
		/// An unparsable or JSON-null reply returns with succeeded unchanged, but completionCount
		/// is still raised. Success means there is no error, or the error code is 0, and Result is
		/// non-null. For example, {"error":{"code":0},"result":{...}} counts as success. On
		/// success, subscribers get a formatted text containing the server version.
		/// </summary>
		internal void HandleHelloResponse(string e)
		{
			try
			{
				SessionHelloResponse sessionHelloResponse = null;
				try
				{
					sessionHelloResponse = JsonConvert.DeserializeObject<SessionHelloResponse>(e);
				}
				catch
				{
					sessionHelloResponse = null;
				}
				if (sessionHelloResponse == null)
				{
					return;
				}
				succeeded = (sessionHelloResponse.Error == null || sessionHelloResponse.Error.Code == 0L) && sessionHelloResponse.Result != null;
				if (!succeeded)
				{
					return;
				}
				// Copying the delegate to a local first means a subscriber leaving between the
				// null check and the call cannot cause a null invoke.
				EventHandler<string> handler = owner.notificationHandlers;
				if (handler != null)
				{
					handler.Invoke(owner, string.Format(InstrumentMapper.DecodeString(null, e, 1197920095, 3), sessionHelloResponse.Result.Version));
				}
			}
			catch (Exception ex)
			{
				// Exceptions from parsing, formatting or subscribers are logged, not rethrown, so
				// the finally block still runs.
				LogHelper.ReportError(AssemblyResolveHandler.GetLogger('ʷ', 749), ex, 's', 99);
			}
			finally
			{
				// Runs on every path, including the early returns, so each call raises the counter
				// exactly once.
				Interlocked.Increment(ref completionCount);
			}
		}

		/// <summary>
		/// Both arguments are ignored; the result is always the stored onComplete delegate.
		/// </summary>
		internal Action<string> GetCallback(string _, Action<string> existing)
		{
			return onComplete;
		}
	}

	private sealed class HistoricalDataHandler
	{
		public bool hasData;

		public SubscriptionManager owner;

		public Periodicity period;

		public int limit;

		public string instrumentName;

		public string requestId;

		public FendetixError error;

		public bool isValid;

		public List<Bar> bars;

		public long completedCount;

		public Action<string> onComplete;

		internal void HandleResponse(string e)
		{
			try
			{
				DataGetHistoricalDataResponse response = null;
				try
				{
					response = JsonConvert.DeserializeObject<DataGetHistoricalDataResponse>(e);
				}
				catch
				{
					response = null;
				}
				// A parse failure records error code 10001 and adds no bars; completedCount still
				// rises in finally.
				if (response == null)
				{
					error = new FendetixError
					{
						Code = 10001L,
						Message = HashProvider.Ⴜ(1108905817, 24, 0)
					};
					return;
				}
				error = response.Error;
				// The reply is valid only if it has no error (or code 0) and a non-null Result.
				// DateTime and Close must also be non-empty and of equal length. For example, 3
				// timestamps with 2 closes is rejected: it is logged with instrumentName and
				// requestId, and no bars are added.
				isValid = (response.Error == null || response.Error.Code == 0L) && response.Result != null;
				if (isValid)
				{
					isValid &= response.Result.DateTime != null && response.Result.Close != null;
				}
				if (isValid)
				{
					isValid &= response.Result.DateTime.Length != 0 && response.Result.DateTime.Length == response.Result.Close.Length;
				}
				if (!isValid)
				{
					OrderAmountCalculator.LogError(AssemblyResolveHandler.GetLogger('˅', 671), ControlHelperB.ႰႥ(typeof(GetMarginsState), 243689930, 30, 3), instrumentName, requestId, error?.Message, 967, 1022);
					return;
				}
				int count = response.Result.DateTime.Length;
				for (int i = 0; i < count; i++)
				{
					long volume = 0L;
					DateTime time = SubscriptionManager.ႤႷ(response.Result.DateTime[i]);
					// When hasData is false, each timestamp is moved through ToPeriodEnd using
					// period and limit. When it is true, the converted time is used as-is.
					if (!hasData)
					{
						time = owner.ToPeriodEnd(AssemblyAccess.ႤႭ(ref time, 586, 595), period, limit);
					}
					double close = response.Result.Close[i];
					// Open, high and low default to close when their arrays are missing or too
					// short. With 3 closes and an Open array of length 2, the third bar's open
					// equals its close.
					double open = close;
					double high = close;
					double low = close;
					if (response.Result.Open != null && response.Result.Open.Length > i)
					{
						open = response.Result.Open[i];
					}
					if (response.Result.High != null && response.Result.High.Length > i)
					{
						high = response.Result.High[i];
					}
					if (response.Result.Low != null && response.Result.Low.Length > i)
					{
						low = response.Result.Low[i];
					}
					if (response.Result.Volume != null && response.Result.Volume.Length > i)
					{
						// Volume is rounded and cast to long; it stays 0 when the array is missing
						// or shorter than i.
						volume = (long)SymbolTreeDialog.RoundValue(response.Result.Volume[i], 724, 655);
					}
					// Bars are appended to the existing list, so bars must be set beforehand. A
					// null list throws, and the exception is caught and logged.
					bars.Add(new Bar(time, open, high, low, close, volume));
				}
			}
			catch (Exception ex)
			{
				Logger.DFFendetix.Error(ex);
			}
			finally
			{
				Interlocked.Increment(ref completedCount);
			}
		}

		internal Action<string> GetCallback(string _, Action<string> existing)
		{
			return onComplete;
		}
	}

	private sealed class LastTradesHandler
	{
		public long completionCount;

		public FendetixError error;

		public bool hasResult;

		public List<GetLastTradesByInstrumentNameResultItem> trades;

		public Action<string> onComplete;

		internal void HandleLastTradesResponse(string e)
		{
			try
			{
				GetLastTradesByInstrumentNameResponse response = null;
				try
				{
					response = JsonConvert.DeserializeObject<GetLastTradesByInstrumentNameResponse>(e);
				}
				catch
				{
					response = null;
				}
				if (response == null)
				{
					// Parse failure, server error and a null result with no error each bump the
					// counter once and stop.
					Interlocked.Increment(ref completionCount);
					return;
				}
				// An error object with code 0 counts as success; only a non-zero code is stored in
				// error.
				if (response.Error != null && response.Error.Code != 0L)
				{
					error = response.Error;
					Interlocked.Increment(ref completionCount);
				}
				else
				{
					hasResult = response.Result != null;
					if (!hasResult)
					{
						Interlocked.Increment(ref completionCount);
					}
				}
				if (!hasResult)
				{
					return;
				}
				// A result with a null Trades list adds nothing but still completes the call.
				if (response.Result.Trades != null)
				{
					trades.AddRange(response.Result.Trades);
				}
				Interlocked.Increment(ref completionCount);
			}
			catch (Exception ex)
			{
				// An exception here is logged and still raises completionCount.
				Logger.DFFendetix.Error(ex);
				Interlocked.Increment(ref completionCount);
			}
		}

		internal Action<string> GetCallback(string _, Action<string> existing)
		{
			return onComplete;
		}
	}

	private sealed partial class AccountSummaryHandler
	{
		public bool Succeeded;

		/// <summary>
		/// Being a SortedDictionary, Details enumerates its keys in the default string comparer's
		/// order.
		/// </summary>
		public SortedDictionary<string, string> Details;

		public long CompletedCount;

		public Action<string> Callback;
	}

	/// <summary>
	/// Returns the first of three fixed ports not used as a local endpoint by an active TCP
	/// connection or listener, or 0 when all three are taken.
	/// </summary>
	private static int FindAvailablePort()
	{
		int[] candidatePorts = new int[3] { 63444, 63445, 63446 };
		// The connection and listener lists are read once, before the loop. A port taken after
		// this snapshot can still be returned.
		TcpConnectionInformation[] activeTcpConnections = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpConnections();
		System.Net.IPEndPoint[] activeTcpListeners = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners();
		for (int i = 0; i < candidatePorts.Length; i++)
		{
			int port = candidatePorts[i];
			bool isAvailable = true;
			for (int j = 0; j < activeTcpConnections.Length; j++)
			{
				if (activeTcpConnections[j].LocalEndPoint.Port == port)
				{
					isAvailable = false;
					break;
				}
			}
			// Listeners are checked only while the port is still free. For example, if 63444 is
			// listening and 63445 appears in neither list, the result is 63445.
			for (int j = 0; isAvailable && j < activeTcpListeners.Length; j++)
			{
				if (activeTcpListeners[j].Port == port)
				{
					isAvailable = false;
				}
			}
			if (isAvailable)
			{
				return port;
			}
		}
		// A result of 0 means all three candidates were in use, so callers must check for it.
		return 0;
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static string GenerateRandomString(uint length)
	{
		// Fills length bytes from the cryptographic generator and encodes them. For example, 32
		// bytes give 44 Base64 characters before substitution; a length of 0 gives an empty
		// string.
		RNGCryptoServiceProvider rNGCryptoServiceProvider = new RNGCryptoServiceProvider();
		byte[] bytes = new byte[length];
		rNGCryptoServiceProvider.GetBytes(bytes);
		return ConvertBytesToString(bytes);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static string ConvertBytesToString(byte[] bytes)
	{
		// Three character substitutions are applied in sequence to the Base64 text. A later
		// Replace also sees characters produced by an earlier one.
		return Convert.ToBase64String(bytes)
			.Replace(AssemblyAccess.ႥႼ(typeof(AccountGetSubAccountsParams), 4, 2, 832775517), InstrumentBuilder.LookupString(5, 787916016, 13, typeof(GetLastTradesByInstrumentNameAndTimeParams)))
			.Replace(InstrumentBuilder.LookupString(0, 787915913, 3, typeof(HistoricalDataHandler)), AssemblyAccess.ႥႼ(typeof(AssemblyResolveHandler.Ⴍ), 6, 3, 832775515))
			.Replace(AssemblyAccess.ႥႼ(typeof(Fendetix.CtlOptionDOM.ႣႼႠ), 2, 2, 832775459), InstrumentBuilder.LookupString(3, 787916784, 6, typeof(ResourceStrings.ႼႼႠ)));
	}

	static SubscriptionManager()
	{
		// StartedAt is the Unix epoch in UTC. IndexPrices is a concurrent dictionary shared by all
		// instances, so it can be updated from several threads.
		StartedAt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		IndexPrices = new ConcurrentDictionary<string, double>();
		// These string fields start empty rather than null, so reading them before assignment does
		// not throw.
		ApiKey2 = string.Empty;
		AltChannelName = string.Empty;
		ClientIdValue = string.Empty;
		RedirectPathValue = string.Empty;
	}

	private void Disconnect()
	{
		this.ProcessIncoming();
	}

	private void Connect()
	{
		SendQueued();
	}

	private void OnConnectionOpened(object _, EventArgs e)
	{
		// Passes the open event through unchanged, sender included; nothing happens when no
		// handler is attached.
		connection.ႣႳ?.Invoke(_, e);
	}

	private void OnClosed(object _, CloseEventArgs e)
	{
		// Uses a local copy, like the hello handler, so a handler removed concurrently cannot
		// cause a null invoke.
		EventHandler<CloseEventArgs> eventHandler = this.closedHandler;
		if (eventHandler != null)
		{
			eventHandler(_, e);
		}
	}

	private void OnError(object _, ErrorEventArgs e)
	{
		// Forwards socket errors unchanged; they are dropped when no handler is attached.
		connection.ႣႷ?.Invoke(_, e);
	}

	private void OnMessageReceived(object _, MessageEventArgs e)
	{
		// Only queues the message; no parsing happens in this receive callback.
		this.incomingMessages.Enqueue(e);
	}

	private void Subscribe()
	{
		RequestServerTime();
	}

	private void Unsubscribe()
	{
		StartSession();
	}
}
