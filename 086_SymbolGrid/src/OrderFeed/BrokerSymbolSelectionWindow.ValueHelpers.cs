/*
 * Static helpers that each forward one call to a control, string, date, order, logger, socket or
 * chart object and return its result. They keep no state of their own, so they can be called in
 * any order; the order objects given to the setters are changed in place. Two helpers choose their
 * action from the XOR of two small integer arguments minus a base value, so callers must pass
 * matching pairs.
 */
using System;
using System.Diagnostics;
using System.Net.Sockets;
using System.Windows.Forms;
using calneVo;
using DataFeed;

namespace OrderFeed
{
	internal sealed partial class BrokerSymbolSelectionWindow : DataFeed.SymbolSelectionWindow
	{
		[System.Security.SecuritySafeCritical]
		internal static void ApplyColumnSpan<T0, T1>(T1 b, T0 f, int k, char p, char r)
			where T0 : Control
			where T1 : TableLayoutPanel
		{
			b.SetColumnSpan(f, k);
		}

		[System.Security.SecuritySafeCritical]
		internal static object GetSelectedItem<T0>(T0 b, short f, char k) where T0 : ComboBox
		{
			return b.SelectedItem;
		}

		[System.Security.SecuritySafeCritical]
		internal static double GetBarValue<T0>(T0 b, char f, short k) where T0 : BarInterface
		{
			// The two selector arguments are combined by XOR; for example f ^ k = 86 gives case 0
			// (Volume) and 87 gives case 1 (Open).
			switch ((f ^ k) - 86)
			{
				case 0:
					return b.Volume;
				case 1:
					return b.Open;
				default:
					// Any other selector value returns this fixed constant instead of a bar field.
					return 18.69484166824953;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static bool AreDatesDifferent(DateTime b, DateTime f, int k, int p)
		{
			return b != f;
		}

		[System.Security.SecuritySafeCritical]
		internal static void LogError<T0, T1>(T0 b, T1 f, int k, char p) where T0 : zalneBex.Logger
		{
			b.Error(f);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetRejectedReason<T0, T1>(T1 b, T0 f, char k, char p) where T0 : class where T1 : RealMarketOrder
		{
			// The cast is checked at run time, so a non-string argument throws
			// InvalidCastException even though the class constraint accepts it.
			b.RejectedReason = (string)(object)f;
		}

		[System.Security.SecuritySafeCritical]
		internal static string SubstringFrom<T0>(T0 b, int f, int k, char p) where T0 : class
		{
			// Substring throws ArgumentOutOfRangeException when f is negative or past the string
			// length; f equal to the length gives an empty string.
			return ((string)(object)b).Substring(f);
		}

		[System.Security.SecuritySafeCritical]
		internal static string FormatMessage<T0, T1, T2, T3>(T0 b, T3 f, T1 k, T2 p, char r, short s)
			where T0 : class
		{
			// Only three format arguments are supplied, so a placeholder above {2} in the format
			// string makes string.Format throw FormatException.
			return string.Format((string)(object)b, f, k, p);
		}

		[System.Security.SecuritySafeCritical]
		internal static string ReplaceText<T0, T1, T2>(T1 b, T0 f, T2 k, int p, int r) where T0 : class where T1 : class where T2 : class
		{
			return ((string)(object)b).Replace((string)(object)f, (string)(object)k);
		}

		[System.Security.SecuritySafeCritical]
		internal static int ReadPeriodicity<T0>(T0 b, int f, short k) where T0 : ChartSelection
		{
			return b.GetPeriodicity();
		}

		[System.Security.SecuritySafeCritical]
		internal static DateTime AddDaysTo(ref DateTime b, double f, char k, int p)
		{
			// The date is passed by reference but not modified; the shifted date is returned.
			return b.AddDays(f);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetFilledPrice<T0>(T0 b, double f, char k, short p) where T0 : RealMarketOrder
		{
			b.FilledPrice = f;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetFilledQuantity<T0>(T0 b, double f, char k, char p) where T0 : RealMarketOrder
		{
			b.FilledQuantity = f;
		}

		[System.Security.SecuritySafeCritical]
		internal static string FormatCurrency<T0>(double b, T0 f, short k, int p) where T0 : class
		{
			return b.ToCurrencyString((string)(object)f);
		}

		[System.Security.SecuritySafeCritical]
		internal static void RunTimer<T0>(T0 b, short f, short k) where T0 : Stopwatch
		{
			// An XOR of 115 starts the stopwatch and 116 restarts it from zero; any other value
			// leaves it untouched.
			switch ((k ^ f) - 115)
			{
				case 0:
					b.Start();
					break;
				case 1:
					b.Restart();
					break;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static string GetAccountString<T0>(T0 b, int f, char k) where T0 : BrokerOrderParameters
		{
			return b.AccountString;
		}

		[System.Security.SecuritySafeCritical]
		internal static void EndSocketConnect<T0, T1>(T1 b, T0 f, short k, int p) where T0 : IAsyncResult where T1 : Socket
		{
			// EndConnect needs the IAsyncResult from the matching BeginConnect and throws
			// SocketException if the connection failed.
			b.EndConnect(f);
		}

		[System.Security.SecuritySafeCritical]
		internal static int ResolvePeriodicity(Periodicity b, int f, char k, short p)
		{
			// Unlike ReadPeriodicity, which asks an existing selection, this calls the static
			// overload with an enum value and an integer.
			return ChartSelection.GetPeriodicity(b, f);
		}
	}
}
