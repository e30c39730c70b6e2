/*
 * Sends book, historical-data and trade subscription changes through the socket client and blocks
 * each caller until a reply handler signals or a timeout passes. Each public method builds a
 * request with one channel string and serializes it with ConvertToString. It then registers a
 * per-call handler object in callbacks under the request's MessageID, enqueues the text on
 * outgoingMessages and waits in WaitForValue on that object's ExitCount. The error the handler
 * recorded comes back through the out parameter, and exceptions are logged rather than thrown.
 * SubscribeTrades records successful symbols in subscriptionState.ActiveSubscriptions, and
 * UnsubscribeTrades reads them back to choose its channel variant.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using calneVo;
using zalneBex;

using Fendetix;

namespace App.Trading
{
	internal sealed partial class FendetixSocketClient : IDisposable
	{
		/// <summary>
		/// Removes the book channel for v. It returns with a null error, sending nothing, when
		/// IsEmptyText reports true for v or for the serialized request.
		/// </summary>
		public void UnsubscribeBook(string v, out FendetixError by)
		{
			by = null;
			try
			{
				// Per-call state that holds the error seen by ScanResponse and the ExitCount that
				// WaitForValue polls, so concurrent requests never share a flag.
				FendetixSocketClient.ErrorResponseScanner scanner = new FendetixSocketClient.ErrorResponseScanner();
				scanner.ScannedError = null;
				if (KeyValueGridControl.IsEmptyText<string>(v, 197, 175))
				{
					return;
				}
				// ExitCount must start at 0 because WaitForValue keeps looping while the counter
				// it reads is zero or less.
				scanner.ExitCount = 0L;
				BookUnSubscriptionRequest request = new BookUnSubscriptionRequest();
				request.Parameters.Channels = new string[]
				{
					LoginPanel.FormatString<object, string>(ChartOrderPanel.ResolveCachedText(3, 466073321, 7, typeof(FendetixBookControl.DelayedPriceUpdate)), v, '\u008A', 234)
				};
				string text = ConvertToString(request);
				if (KeyValueGridControl.IsEmptyText<string>(text, 441, 467))
				{
					return;
				}
				scanner.Handler = new Action<string>(scanner.ScanResponse);
				// The handler is registered before the message is enqueued, so a reply that
				// arrives right after sending already finds it. If the MessageID is already
				// present, the entry is replaced with what ResolveHandler returns.
				callbacks.AddOrUpdate(request.MessageID, scanner.Handler, new Func<string, Action<string>, Action<string>>(scanner.ResolveHandler));
				outgoingMessages.Enqueue(text);
				// Blocks this thread until the handler moves ExitCount above zero or the wait
				// times out. After a timeout the error stays null unless the handler set it.
				FendetixSocketClient.WaitForValue(ref scanner.ExitCount);
				by = scanner.ScannedError;
				ControlHelper.SelectLogger(556, 'Ȁ').DebugFormat(StringResolver.DecodeString(null, null, 1434606115, 4), v, (scanner.ScannedError == null) ? ChartOrderPanel.ResolveCachedText(2, 466073343, 8, typeof(IndexPriceSubscriptionParams)) : ChartOrderPanel.ResolveCachedText(1, 466073332, 15, typeof(TradingGetOrdersParams)));
			}
			catch (Exception ex)
			{
				// The out error keeps its last value, which is null unless the wait had already
				// finished.
				Logger.DFFendetix.Error(ex);
			}
		}

		/// <summary>
		/// Subscribes to historical data for the pair v and str. Both must pass the emptiness
		/// check, and the channel text is formatted from both values.
		/// </summary>
		public void SubscribeHistoricalData(string v, string str, out FendetixError by)
		{
			by = null;
			try
			{
				FendetixSocketClient.ErrorResponseMonitor monitor = new FendetixSocketClient.ErrorResponseMonitor();
				monitor.WatchedError = null;
				if (KeyValueGridControl.IsEmptyText<string>(v, 975, 933) || KeyValueGridControl.IsEmptyText<string>(str, 999, 909))
				{
					return;
				}
				monitor.ExitCount = 0L;
				HistoricalDataSubscriptionRequest request = new HistoricalDataSubscriptionRequest();
				request.Parameters.Channels = new string[]
				{
					ChartOrderPanel.FormatText<object, object, string>(StringResolver.DecodeString(null, null, 1434606072, 2), v, str, '¶', 210)
				};
				string text = ConvertToString(request);
				if (KeyValueGridControl.IsEmptyText<string>(text, 570, 592))
				{
					return;
				}
				monitor.Handler = new Action<string>(monitor.MonitorResponse);
				callbacks.AddOrUpdate(request.MessageID, monitor.Handler, new Func<string, Action<string>, Action<string>>(monitor.ResolveHandler));
				outgoingMessages.Enqueue(text);
				FendetixSocketClient.WaitForValue(ref monitor.ExitCount);
				by = monitor.WatchedError;
				ControlHelper.SelectLogger(571, 'ȗ').DebugFormat(ControlHelper.DecodeString(11, 2, str, 706865392), v, str, (monitor.WatchedError == null) ? ChartOrderPanel.ResolveCachedText(6, 466073339, 7, typeof(IndexUnSubscriptionRequest)) : ChartOrderPanel.ResolveCachedText(3, 466073334, 14, typeof(HistoricalDataSubscriptionParams)));
			}
			catch (Exception ex)
			{
				Logger.DFFendetix.Error(ex);
			}
		}

		/// <summary>
		/// Mirrors SubscribeHistoricalData, using the same format lookup with v and str to build
		/// the channel it removes.
		/// </summary>
		public void UnsubscribeHistoricalData(string v, string str, out FendetixError by)
		{
			by = null;
			try
			{
				FendetixSocketClient.ErrorResponseDecoder decoder = new FendetixSocketClient.ErrorResponseDecoder();
				decoder.DecodedError = null;
				if (KeyValueGridControl.IsEmptyText<string>(v, 178, 216) || KeyValueGridControl.IsEmptyText<string>(str, 772, 878))
				{
					return;
				}
				decoder.ExitCount = 0L;
				HistoricalDataUnSubscriptionRequest request = new HistoricalDataUnSubscriptionRequest();
				request.Parameters.Channels = new string[]
				{
					ChartOrderPanel.FormatText<object, object, string>(StringResolver.DecodeString(null, null, 1434606072, 2), v, str, 'ȕ', 625)
				};
				string text = ConvertToString(request);
				if (KeyValueGridControl.IsEmptyText<string>(text, 379, 273))
				{
					return;
				}
				decoder.Handler = new Action<string>(decoder.DecodeResponse);
				callbacks.AddOrUpdate(request.MessageID, decoder.Handler, new Func<string, Action<string>, Action<string>>(decoder.ResolveHandler));
				outgoingMessages.Enqueue(text);
				FendetixSocketClient.WaitForValue(ref decoder.ExitCount);
				by = decoder.DecodedError;
				ControlHelper.SelectLogger(813, '́').DebugFormat(StringResolver.DecodeString(null, null, 1434605974, 5), v, str, (decoder.DecodedError == null) ? ChartOrderPanel.ResolveCachedText(1, 466073340, 14, typeof(GetFendetixTimeRequest)) : ChartOrderPanel.ResolveCachedText(8, 466073341, 11, typeof(FendetixSocketClient.IndexPriceParser)));
			}
			catch (Exception ex)
			{
				Logger.DFFendetix.Error(ex);
			}
		}

		/// <summary>
		/// The reconnect argument selects which of two suffix texts completes the trade channel,
		/// and it is stored per symbol on success.
		/// </summary>
		public void SubscribeTrades(string v, bool reconnect, out FendetixError by)
		{
			// Captures reconnect so that flags.GetFlag can serve as the update function for the
			// AddOrUpdate call below.
			FendetixSocketClient.FlagProvider flags = new FendetixSocketClient.FlagProvider();
			flags.IsEnabled = reconnect;
			by = null;
			try
			{
				FendetixSocketClient.ErrorResponseValidator validator = new FendetixSocketClient.ErrorResponseValidator();
				validator.ValidatedError = null;
				if (KeyValueGridControl.IsEmptyText<string>(v, 943, 965))
				{
					return;
				}
				validator.ExitCount = 0L;
				TradesSubscriptionRequest tradesSubscriptionRequest = new TradesSubscriptionRequest();
				// Method is set explicitly here, while the book and historical requests keep
				// whatever their types provide.
				tradesSubscriptionRequest.Method = ControlHelper.DecodeText(3, 'n', 544009561);
				tradesSubscriptionRequest.Parameters.Channels = new string[]
				{
					ChartOrderPanel.FormatText<object, object, string>(ChartOrderPanel.ResolveCachedText(5, 466073288, 2, typeof(global::Fendetix.Fendetix.PositionClosure)), v, flags.IsEnabled ? ControlHelper.DecodeText(7, '_', 544008286) : ControlHelper.DecodeText(7, 'ï', 544008230), 'm', 9)
				};
				string text = ConvertToString(tradesSubscriptionRequest);
				if (KeyValueGridControl.IsEmptyText<string>(text, 572, 598))
				{
					return;
				}
				validator.Handler = new Action<string>(validator.ValidateResponse);
				callbacks.AddOrUpdate(tradesSubscriptionRequest.MessageID, validator.Handler, new Func<string, Action<string>, Action<string>>(validator.ResolveHandler));
				outgoingMessages.Enqueue(text);
				FendetixSocketClient.WaitForValue(ref validator.ExitCount);
				by = validator.ValidatedError;
				TradingSessionSelection.LogDebug<object, object, string, object, Logger>(ControlHelper.SelectLogger(483, 'Ǐ'), KeyValueGridControl.ResolveString(4, 77298120, typeof(SymbolBuilder)), v, flags.IsEnabled.ToString(), (validator.ValidatedError == null) ? ChartOrderPanel.ResolveCachedText(2, 466073343, 5, typeof(BookSubscriptionResponse)) : ChartOrderPanel.ResolveCachedText(7, 466073330, 10, typeof(GetFendetixTimeResponse)), 725, '˜');
				// The call retries only when the reply code is 13778 and the flag was true. The
				// recursive call passes false, so it runs at most once. Example: with
				// reconnect=true and reply code 13778, SubscribeTrades(v, false) sends the other
				// channel variant, its result overwrites by, and on success it stores v→false.
				bool retry = validator.ValidatedError != null && validator.ValidatedError.Code == 13778L;
				if (retry & flags.IsEnabled)
				{
					this.SubscribeTrades(v, false, out by);
				}
				// This test uses only this call's own error. After a retry, the outer call
				// therefore stores nothing, and any entry comes from the inner call.
				if (validator.ValidatedError == null)
				{
					// A new symbol is stored with the flag value. For an existing symbol, the
					// stored value is whatever flags.GetFlag returns.
					subscriptionState.ActiveSubscriptions.AddOrUpdate(v, flags.IsEnabled, new Func<string, bool, bool>(flags.GetFlag));
				}
			}
			catch (Exception ex)
			{
				Logger.DFFendetix.Error(ex);
			}
		}

		/// <summary>
		/// Unsubscribes trades for v and chooses the channel suffix from the flag that
		/// SubscribeTrades stored.
		/// </summary>
		public void UnsubscribeTrades(string v, out FendetixError by)
		{
			by = null;
			try
			{
				FendetixSocketClient.ErrorResponseWatcher watcher = new FendetixSocketClient.ErrorResponseWatcher();
				watcher.WatchedError = null;
				if (KeyValueGridControl.IsEmptyText<string>(v, 56, 82))
				{
					return;
				}
				bool aggregated;
				// A symbol never recorded by a successful subscribe falls back to false and gets
				// the corresponding suffix.
				if (!subscriptionState.ActiveSubscriptions.TryGetValue(v, out aggregated))
				{
					aggregated = false;
				}
				watcher.ExitCount = 0L;
				TradesUnSubscriptionRequest tradesUnSubscriptionRequest = new TradesUnSubscriptionRequest();
				tradesUnSubscriptionRequest.Method = StringResolver.DecodeString(null, null, 1434605894, 4);
				tradesUnSubscriptionRequest.Parameters.Channels = new string[]
				{
					ChartOrderPanel.FormatText<object, object, string>(ChartOrderPanel.ResolveCachedText(8, 466073285, 14, typeof(StringResolver)), v, aggregated ? ControlHelper.DecodeText(0, '0', 544008281) : ControlHelper.DecodeText(3, 'K', 544008226), 'Ʊ', 469)
				};
				string text = ConvertToString(tradesUnSubscriptionRequest);
				if (KeyValueGridControl.IsEmptyText<string>(text, 600, 562))
				{
					return;
				}
				watcher.Handler = new Action<string>(watcher.WatchResponse);
				callbacks.AddOrUpdate(tradesUnSubscriptionRequest.MessageID, watcher.Handler, new Func<string, Action<string>, Action<string>>(watcher.ResolveHandler));
				outgoingMessages.Enqueue(text);
				FendetixSocketClient.WaitForValue(ref watcher.ExitCount);
				by = watcher.WatchedError;
				ControlHelper.SelectLogger(545, 'ȍ').DebugFormat(ChartOrderPanel.ResolveCachedText(8, 466072884, 3, typeof(FendetixPositionItem)), v, (watcher.WatchedError == null) ? ChartOrderPanel.ResolveCachedText(8, 466073333, 0, typeof(ControlHelper.HelperState)) : ChartOrderPanel.ResolveCachedText(4, 466073329, 6, typeof(FendetixBookControl.SelectionWrapper)));
			}
			catch (Exception ex)
			{
				Logger.DFFendetix.Error(ex);
			}
		}

		/// <summary>
		/// Serializes a request to JSON. Null input or any serialization failure yields
		/// string.Empty, and callers pass the result to IsEmptyText and return early when it
		/// reports true.
		/// </summary>
		private static string ConvertToString(object obj)
		{
			string text;
			try
			{
				if (obj == null)
				{
					text = string.Empty;
				}
				else
				{
					string json = string.Empty;
					try
					{
						json = KeyValueGridControl.SerializeToJson<object>(obj, 768, 870);
					}
					catch
					{
						json = string.Empty;
					}
					text = json;
				}
			}
			catch (Exception ex)
			{
				ControlHelper.SelectLogger(696, 'ʔ').Error(ex);
				text = string.Empty;
			}
			return text;
		}

		/// <summary>
		/// Polls the counter behind requestTime, waiting 10 ms through Task.Delay on each pass. It
		/// stops once the value read is above zero or once the tick count has moved more than 30000
		/// past its starting reading. An exception is logged and ends the wait, and the caller then
		/// continues as if it had returned.
		/// </summary>
		private static void WaitForValue(ref long requestTime)
		{
			try
			{
				int start = ChartOrderPanel.GetTickCount(148, 210);
				while (LoginPanel.IncrementOrReadCounter(ref requestTime, 'ȋ', 'Ȕ') <= 0L)
				{
					if (ChartOrderPanel.GetTickCount(157, 219) - start > 30000)
					{
						break;
					}
					StringResolver.WaitForSharedData(757, 'ˇ');
					Task.Delay(10).Wait();
				}
			}
			catch (Exception ex)
			{
				Logger.DFFendetix.Error(ex);
			}
		}

		/// <summary>
		/// Reads the executing assembly's company attribute and uses its text as the second
		/// argument to two DecryptString calls and as the key for two StringCipher.Decrypt calls,
		/// filling ResourceKeyOne through ResourceKeyFour in that order.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		internal static void InitializeKeys()
		{
			string text = string.Empty;
			object[] attributes = (object[])OrderAmountRequest.GetCustomAttributesOf<Type, Assembly>(SymbolMapper2.GetExecutingAssembly(930, 999), typeof(AssemblyCompanyAttribute), true, 861, 'ͤ');
			// Only the first attribute is read, and text stays string.Empty when the assembly
			// carries none.
			if (attributes.Length != 0)
			{
				text = TradingSessionSelection.GetCompanyName<AssemblyCompanyAttribute>((AssemblyCompanyAttribute)attributes[0], 813, 793);
			}
			FendetixSocketClient.ResourceKeyOne = LoginPanel.DecryptString<string, string>(PortfolioBook.LookupString(null, 2116113536, 7, null), text, 'Φ', 954);
			FendetixSocketClient.ResourceKeyTwo = LoginPanel.DecryptString<string, string>(StringResolver.DecodeString(null, null, 1434605944, 0), text, '÷', 235);
			FendetixSocketClient.ResourceKeyThree = StringCipher.Decrypt(ControlHelper.DecodeString(1, 2, null, 706865283), text);
			FendetixSocketClient.ResourceKeyFour = StringCipher.Decrypt(KeyValueGridControl.ResolveString(0, 77298036, typeof(OptionChainForm.SortSelectors)), text);
		}
	}
}
