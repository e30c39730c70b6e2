/*
 * Static helpers that each forward to a single framework or feed call, a property read or a
 * property write, and return its result unchanged. None of them holds or shares state, so they can
 * be called in any order. Each one acts only on the object passed in, such as a tick, bar, order,
 * form, list control, stream or REST client.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace App.Trading {
	internal sealed partial class ControlHelper : DataFeed.LoginControl {

		[System.Security.SecuritySafeCritical]
		internal static double ReadTickValue<T0>(T0 tick, short key, char check) where T0 : DataFeed.Tick
		{
			// Returns whatever the tick's TryGetLast yields; no fallback value is applied here.
			return tick.TryGetLast();
		}

		[System.Security.SecuritySafeCritical]
		internal static zalneBex.Logger SelectLogger(int key, char check)
		{
			return zalneBex.Logger.DFFendetix;
		}

		[System.Security.SecuritySafeCritical]
		internal static Delegate CombineDelegates<T0, T1>(T1 first, T0 second, char key, char check) where T0 : Delegate where T1 : Delegate
		{
			// Delegate.Combine returns the other argument when one is null, and null when both
			// are. In the combined list, first's targets run before second's.
			return Delegate.Combine(first, second);
		}

		[System.Security.SecuritySafeCritical]
		internal static void PauseThread(int milliseconds, short key, char check)
		{
			// Blocks the calling thread. A value of zero gives up the rest of the time slice, and
			// a negative value other than -1 throws.
			Thread.Sleep(milliseconds);
		}

		[System.Security.SecuritySafeCritical]
		internal static object InvokeOnControl<T0, T1>(T0 control, T1 method, int key, int check) where T0 : Control where T1 : Delegate
		{
			// Control.Invoke runs the delegate on the thread that owns the control's handle and
			// blocks until it returns. It throws if the handle has not been created.
			return control.Invoke(method);
		}

		[System.Security.SecuritySafeCritical]
		internal static System.Text.Encoding ResolveEncoding(int key, int check)
		{
			return System.Text.Encoding.UTF8;
		}

		[System.Security.SecuritySafeCritical]
		internal static void FlushStream<T0>(T0 stream, int key, short check) where T0 : System.IO.Stream
		{
			stream.Flush();
		}

		[System.Security.SecuritySafeCritical]
		internal static void ConfigurePipelining<T0>(T0 client, bool pipelined, int key, int check) where T0 : RestSharp.RestClient
		{
			client.Pipelined = pipelined;
		}

		[System.Security.SecuritySafeCritical]
		internal static void ShowConnectionWarning<T0>(T0 feed, int first, int second, char key, char check) where T0 : DataFeed.IDataFeed
		{
			DataFeed.DataManager.DisplayRealTimeConnectionsWarning(feed, first, second);
		}

		[System.Security.SecuritySafeCritical]
		internal static void ApplyPredefinedOnly<T0>(T0 window, bool predefinedOnly, char key, int check) where T0 : DataFeed.SymbolSelectionWindow
		{
			window.ShowOnlyPredefined = predefinedOnly;
		}

		[System.Security.SecuritySafeCritical]
		internal static DialogResult ShowFormDialog<T0>(T0 form, short key, int check) where T0 : Form
		{
			// ShowDialog blocks until the form closes and returns the result the form was closed
			// with.
			return form.ShowDialog();
		}

		[System.Security.SecuritySafeCritical]
		internal static bool ReadHasBrackets<T0>(T0 request, short key, char check) where T0 : DataFeed.OrderRequest
		{
			return request.HasBrackets;
		}

		[System.Security.SecuritySafeCritical]
		internal static double RoundValue(double value, int digits, int key, char check)
		{
			// Math.Round rounds midpoints to even: 0.5 gives 0 and 1.5 gives 2 with digits 0.
			// Digits outside 0 to 15 throw.
			return Math.Round(value, digits);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetRequestTime<T0>(T0 order, DateTime requestTime, char key, short check) where T0 : DataFeed.RealMarketOrder
		{
			order.RequestDateTime = requestTime;
		}

		[System.Security.SecuritySafeCritical]
		internal static void AssignSymbol<T0, T1>(T0 order, T1 symbol, char key, char check) where T0 : DataFeed.SingleRealMarketOrder where T1 : DataFeed.SymbolSelection
		{
			order.Symbol = symbol;
		}

		[System.Security.SecuritySafeCritical]
		internal static DateTime AddYearsTo(ref DateTime date, int years, short key, int check)
		{
			// The date is passed by reference but left unmodified; the shifted value is returned.
			// A leap day shifted to a non-leap year becomes 28 February.
			return date.AddYears(years);
		}

		[System.Security.SecuritySafeCritical]
		internal static double ReadLowPrice<T0>(T0 bar, short key, short check) where T0 : DataFeed.BarInterface
		{
			return bar.Low;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetSelectedIndex<T0>(T0 list, int index, int key, short check) where T0 : ListControl
		{
			// An index of -1 clears the selection.
			list.SelectedIndex = index;
		}
	}
}
