/*
 * Handles a server-time response. It parses the JSON and records in IsEnabled whether the response
 * carried a usable result. If it did, it converts the Unix-millisecond result, shifts it by an
 * offset reduced by RetryCount, writes it to the system clock through SetSystemTime, and logs the
 * old and new times. CallCount is incremented on every exit.
 */
using System;
using System.Threading;
using Fendetix;
using Newtonsoft.Json;

namespace FendetixClient
{
	internal sealed partial class SubscriptionManager : IDisposable
	{
		internal sealed partial class ClientOptions
		{
			internal void FetchServerTime(string e)
			{
				try
				{
					// Offset passed to AddMillisecondsValue below, lowered by one for each unit of
					// RetryCount.
					int num = ControlHelperB.GetClockOffset('ʅ', 'ʉ') - this.RetryCount;
					GetFendetixTimeResponse getFendetixTimeResponse;
					// Malformed JSON is caught and treated like a null response, which returns
					// without changing IsEnabled.
					try
					{
						getFendetixTimeResponse = JsonConvert.DeserializeObject<GetFendetixTimeResponse>(e);
					}
					catch
					{
						getFendetixTimeResponse = null;
					}
					if (getFendetixTimeResponse == null)
					{
						return;
					}
					// True when there is no error, or an error with code 0, and a Result is
					// present; otherwise the clock is left unchanged.
					this.IsEnabled = (getFendetixTimeResponse.Error == null || getFendetixTimeResponse.Error.Code == 0L) && getFendetixTimeResponse.Result.HasValue;
					if (!this.IsEnabled)
					{
						return;
					}
					DateTime dt = SubscriptionManager.FromUnixMilliseconds(getFendetixTimeResponse.Result.Value);
					dt = InstrumentBuilder.AddMillisecondsValue(ref dt, num, 'Ⱦ', 519);
					// The clock is read before it is set, so the log can show both the previous
					// and the new time.
					DateTime previousTime = AssemblyResolveHandler.GetCurrentTime('˨', 'ʇ');
					// The shifted DateTime is split field by field into SystemTime, with each
					// field narrowed to short for SetSystemTime.
					SystemTime systemTime = default(SystemTime);
					systemTime.Year = (short)InstrumentMapper.GetYear(ref dt, '×', 202);
					systemTime.Month = (short)OrderAmountCalculator.GetDateField(ref dt, 983, 'φ');
					systemTime.Day = (short)AssemblyAccess.GetTimeComponent(ref dt, 'ϑ', 'ϛ');
					systemTime.Hour = (short)SymbolTreeDialog.GetHour(ref dt, 'ȏ', 517);
					systemTime.Minute = (short)OrderAmountCalculator.GetDateField(ref dt, 749, '˿');
					systemTime.Second = (short)AssemblyAccess.GetTimeComponent(ref dt, 'Ƿ', 'Ǽ');
					systemTime.Milliseconds = (short)OrderAmountCalculator.GetDateField(ref dt, 812, '̿');
					SubscriptionManager.SetSystemTime(ref systemTime);
					zalneBex.Logger logger = AssemblyResolveHandler.GetLogger('ʤ', 766);
					string format = AssemblyAccess.GetString(487253884, 13, 1, typeof(SubscriptionManager.ResponseParser9));
					string previous = previousTime.ToString(OrderAmountCalculator.DecodeString(10L, e, 3, 351902486));
					DateTime localTime = dt.ToLocalTime();
					logger.DebugFormat(format, previous, localTime.ToString(OrderAmountCalculator.DecodeString(14L, e, 7, 351902482)));
				}
				catch (Exception err)
				{
					// Any failure, including one from SetSystemTime, is logged instead of
					// rethrown.
					zalneBex.Logger.DFFendetix.Error(err);
				}
				finally
				{
					// Runs on every path, including early returns and exceptions; Interlocked
					// keeps the count exact if responses are handled on several threads.
					Interlocked.Increment(ref this.CallCount);
				}
			}

			/// <summary>
			/// Ignores both arguments and returns the stored Callback.
			/// </summary>
			internal Action<string> GetCallback(string e, Action<string> m)
			{
				return this.Callback;
			}
		}

		private sealed class ConstantsHolderA
		{
			public ConstantsHolderA()
			{
			}
		}

		private sealed class ConstantsHolderB
		{
			public ConstantsHolderB()
			{
			}
		}

		private sealed class ConstantsHolderC
		{
			public ConstantsHolderC()
			{
			}
		}
	}
}
