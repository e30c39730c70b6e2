/*
 * Static helpers on the grid control each forward one call or property access to a logger, login
 * session, order, chart, symbol window, grid element, task, stream or the file system. Every
 * helper except GetAccountName passes its target to a single member, after any "as string" cast,
 * and returns that member's result. GetAccountName alone lets its two key arguments choose the
 * result, picking one of three account strings. The helpers keep no fields and share no state.
 */
using System;
using System.Windows.Forms;

namespace DataImport
{
	internal sealed partial class SymbolGridControl : UserControl
	{
		[System.Security.SecuritySafeCritical]
		internal static bool IsDisposingControl<T0>(T0 control, char keyA, char keyB) where T0 : Control
		{
			// Control.Disposing is true only while the control's Dispose is running, not before it
			// starts or after it finishes.
			return control.Disposing;
		}

		[System.Security.SecuritySafeCritical]
		internal static void LogError<T0, T1>(T0 logger, T1 exception, int keyA, short keyB) where T0 : zalneBex.Logger where T1 : Exception
		{
			logger.Error(exception);
		}

		[System.Security.SecuritySafeCritical]
		internal static string GetAccountName<T0>(T0 parameters, char keyA, short keyB) where T0 : DataFeed.BrokerOrderParameters
		{
			// XOR-ing the two keys and subtracting 105 gives the case index, so keyA 104 with keyB
			// 1 gives 105, then 0, and returns AccountString. Any other combination falls through
			// to null.
			switch ((keyA ^ keyB) - 105)
			{
			case 0:
				return parameters.AccountString;
			case 1:
				return parameters.ZenvirelCashAccountName;
			case 2:
				return parameters.ZenvirelDossierName;
			default:
				return null;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void InitializeSession(XRemoting.OrderExecutionMode mode, char keyA, short keyB)
		{
			XRemoting.Session.Init(mode);
		}

		[System.Security.SecuritySafeCritical]
		internal static void LoginSession<T0>(T0 loginBag, short keyA, short keyB) where T0 : XRemoting.Data.LoginBag
		{
			XRemoting.Session.Login(loginBag);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetTokenPassword<T0, T1>(T1 loginBag, T0 password, short keyA, short keyB) where T0 : class where T1 : XRemoting.Data.LoginBag
		{
			// A password argument that is not a string is stored as null because of the "as" cast.
			loginBag.TokenPassword = password as string;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetSupportMultiple<T0>(T0 window, bool value, short keyA, short keyB) where T0 : DataFeed.SymbolSelectionWindow
		{
			window.SupportMultiple = value;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetShowOnlyOptions<T0>(T0 window, bool value, short keyA, int keyB) where T0 : DataFeed.SymbolSelectionWindow
		{
			window.ShowOnlyOptions = value;
		}

		[System.Security.SecuritySafeCritical]
		internal static int GetChartPeriodicity<T0>(T0 chart, int keyA, short keyB) where T0 : DataFeed.ChartSelection
		{
			return chart.GetPeriodicity();
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetSeriesEndDate<T0>(T0 parameters, DateTime value, int keyA, short keyB) where T0 : XRemoting.Flow.AdditionalSubscriptionParameters
		{
			parameters.SeriesEndDate = value;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetSerieType<T0>(T0 parameters, XRemoting.Series.SeriesType value, int keyA, char keyB) where T0 : XRemoting.Flow.AdditionalSubscriptionParameters
		{
			parameters.SerieType = value;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetTickCount<T0>(T0 bar, long value, int keyA, int keyB) where T0 : DataFeed.BarInterface
		{
			bar.TickCount = value;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetQuantity<T0>(T0 order, double value, int keyA, char keyB) where T0 : XRemoting.Data.Order
		{
			order.Quantity = value;
		}

		[System.Security.SecuritySafeCritical]
		internal static void LogInfo<T0, T1>(T1 logger, T0 message, char keyA, char keyB) where T1 : zalneBex.Logger
		{
			logger.Info(message);
		}

		[System.Security.SecuritySafeCritical]
		internal static string FormatCurrency<T0>(double value, T0 format, short keyA, int keyB) where T0 : class
		{
			// A format argument that is not a string reaches ToCurrencyString as null.
			return calneVo.Extensions.ToCurrencyString(value, format as string);
		}

		[System.Security.SecuritySafeCritical]
		internal static bool WaitForTask<T0>(T0 task, int timeout, int keyA, short keyB) where T0 : System.Threading.Tasks.Task
		{
			// Task.Wait returns false if the timeout elapses first, and a timeout of -1 waits
			// without limit. A faulted task throws AggregateException instead of returning.
			return task.Wait(timeout);
		}

		[System.Security.SecuritySafeCritical]
		internal static string[] GetSubdirectories<T0, T1>(T1 path, T0 searchPattern, char keyA, short keyB) where T0 : class where T1 : class
		{
			// A path that is not a string becomes null, which Directory.GetDirectories rejects
			// with ArgumentNullException.
			return System.IO.Directory.GetDirectories(path as string, searchPattern as string);
		}

		[System.Security.SecuritySafeCritical]
		internal static bool IsElementVisible<T0>(T0 element, char keyA, short keyB) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement
		{
			return element.Visible;
		}

		[System.Security.SecuritySafeCritical]
		internal static int ReadBytes<T0>(T0 stream, byte[] buffer, int offset, int count, char keyA, short keyB) where T0 : System.IO.Stream
		{
			// Stream.Read may return fewer bytes than count, and it returns 0 only at the end of
			// the stream.
			return stream.Read(buffer, offset, count);
		}
	}
}
