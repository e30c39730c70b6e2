/*
 * Fetches historical price bars for a chart over a TCP connection and reports when the download
 * has finished. RequestBars builds a request text from the selection's periodicity, sends it, and
 * queues RefreshRequest.Run as a timeout path. HandleMessage routes each incoming line, by prefix
 * or by its first field, to ParseTickBar or ParseBar, which append to the shared bar list.
 * Completion markers, the completion command, an unusable request and the timeout all reach
 * onBarsReady, which sets the shared completion flag and raises Loaded. The remaining static
 * members are one-line wrappers around framework and UI library calls, and all but
 * ConfigureNumericInput ignore their key parameters.
 */
using DataFeed;
using calneVo;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Trading.Helpers
{
	/// <summary>
	/// A connection holds one bar list and one completion flag, so they are shared by every request
	/// made on the same instance.
	/// </summary>
	internal sealed class ChartDataSource : TcpConnection
	{
		/// <summary>
		/// Parsed bars are appended in arrival order. Bars returns this same list instance, not a
		/// copy.
		/// </summary>
		private readonly List<Bar> _bars;
		/// <summary>
		/// Backing delegate for Loaded. The event accessors update it with a compare-exchange loop
		/// instead of a lock.
		/// </summary>
		private EventHandler _barsReadyEvent;
		/// <summary>
		/// Set by Close and read by RefreshRequest.Run, so a timeout that fires after the
		/// connection is closed does nothing.
		/// </summary>
		private bool _closed;
		/// <summary>
		/// Holds the ThreadSafeBool completion flag. It is false at construction, onBarsReady
		/// passes true for it, and RefreshRequest.Run checks it before reporting a timeout.
		/// </summary>
		private readonly AccountTabsControl.SafeFlagHolder _barsDownloadCompletedObject;

		public List<Bar> Bars
		{
			get { return _bars; }
		}

		public event EventHandler Loaded
		{
			// Reads the current delegate, combines it with the handler, and swaps the result in
			// only if the field still holds the value that was read. If another thread changed the
			// field first, the loop retries with the newer value, so concurrent subscriptions are
			// not lost.
			add
			{
				EventHandler tmp;
				EventHandler obj = _barsReadyEvent;
				do
				{
					tmp = obj;
					EventHandler value2 = (EventHandler)Delegate.Combine(tmp, value);
					obj = System.Threading.Interlocked.CompareExchange(ref _barsReadyEvent, value2, tmp);
				}
				while (obj != tmp);
			}
			// Uses the same retry loop with Delegate.Remove. Removing a handler that was never
			// added leaves the delegate unchanged, and the loop ends on the first pass.
			remove
			{
				EventHandler tmp;
				EventHandler obj = _barsReadyEvent;
				do
				{
					tmp = obj;
					EventHandler value2 = (EventHandler)Delegate.Remove(tmp, value);
					obj = System.Threading.Interlocked.CompareExchange(ref _barsReadyEvent, value2, tmp);
				}
				while (obj != tmp);
			}
		}

		/// <summary>
		/// Reached from the receive path, from the early exits in RequestBars and from the timeout.
		/// Handlers run on whichever thread calls it.
		/// </summary>
		private void onBarsReady()
		{
			// Passes true for the shared flag before the handlers run, so a timeout check made
			// afterwards sees the download as complete.
			ControlUtilities.SetThreadSafeValue(_barsDownloadCompletedObject.flag, true, 324, 'Ţ');
			_barsReadyEvent?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// The index is passed to the TcpConnection base. The completion flag starts false, so the
		/// first timeout can still report.
		/// </summary>
		public ChartDataSource(int index)
			: base(index)
		{
			_barsDownloadCompletedObject = new AccountTabsControl.SafeFlagHolder();
			_bars = new List<Bar>();
			ThreadSafeBool val = new ThreadSafeBool(false);
			_barsDownloadCompletedObject.flag = val;
		}

		[SecuritySafeCritical]
		static ChartDataSource()
		{
			ValueHelpers.RegisterResourceResolver();
		}

		/// <summary>
		/// _closed is set before the base close, so any queued RefreshRequest.Run that fires later
		/// returns at once.
		/// </summary>
		protected override void Close(bool force)
		{
			_closed = true;
			base.Close(force);
		}

		/// <summary>
		/// Sends a fixed greeting as soon as the socket connects, before any bar request is made.
		/// </summary>
		protected override void OnConnected()
		{
			string text = QuoteSnapshot.DecodeString(13, 14, 1590637563, 3);
			socket.Send(AccountTabsControl.GetEncodedBytes(BracketOrderForm.GetTextEncoding(395, 391), text, 51, 113));
		}

		/// <summary>
		/// The order of the checks matters. Prefix tests run on the raw line before it is split,
		/// and only lines that pass them are dispatched on their first field.
		/// </summary>
		protected override void HandleMessage(ref string s)
		{
			if (Evdalor.Controls.CtlLogin.IsEmptyOrDirectory(s, 549, 636))
			{
				return;
			}
			if (PriceSnapshot.StartsWithText(s, ConfigLoader.DecodeString(null, 6, 5, 939903337), 'ɐ', 600)
				|| PriceSnapshot.StartsWithText(s, QuoteSnapshot.DecodeString(6, 24, 1590637509, 2), 'α', 953))
			{
				// A line starting with either of these two prefixes ends the download, even when
				// no bars were parsed.
				onBarsReady();
				return;
			}
			if (PriceSnapshot.StartsWithText(s, QuoteSnapshot.DecodeString(15, 13, 1590637522, 7), 'ʠ', 680)
				|| PriceSnapshot.StartsWithText(s, MarketDataFeed.LookupString(325514915, '«', 0), 'ϣ', 1003))
			{
				return;
			}
			// StringSplitOptions.None keeps empty fields, so the fixed positions read by
			// ParseTickBar and ParseBar stay aligned.
			string[] array = SplitText(s, Delimiters, StringSplitOptions.None, 915, 'θ');
			if (array == null || array.Length < 1)
			{
				return;
			}
			string command = array[0];
			if (BracketOrderForm.IsStringEqual(command, MarketDataFeed.LookupString(325514899, 'K', 0), 950, 980))
			{
				ParseTickBar(ref array);
				return;
			}
			if (BracketOrderForm.IsStringEqual(command, QuoteSnapshot.DecodeString(13, 19, 1590637480, 1), 263, 357))
			{
				ParseBar(ref array);
				return;
			}
			if (BracketOrderForm.IsStringEqual(command, MarketDataFeed.LookupString(325513689, '>', 3), 298, 328)
				|| BracketOrderForm.IsStringEqual(command, MarketDataFeed.LookupString(325514908, '3', 1), 218, 184))
			{
				return;
			}
			// This command is passed to the base HandleCommand and then also counts as completion.
			if (BracketOrderForm.IsStringEqual(command, QuoteSnapshot.DecodeString(5, 29, 1590637478, 6), 518, 612)
				|| command == MarketDataFeed.LookupString(325513640, '~', 7))
			{
				HandleCommand(ref s, ref array);
				onBarsReady();
				return;
			}
			// Any line that no branch matched is logged at debug level together with its raw text.
			zalneBex.Logger.DFEvdalor.DebugFormat(QuoteSnapshot.DecodeString(6, 2, 1590637490, 3), s);
		}

		/// <summary>
		/// A request with a null selection, a null symbol selection or an empty symbol raises
		/// Loaded at once, so waiters are not left hanging and Bars stays unchanged.
		/// </summary>
		public void RequestBars(ChartSelection chartSelection)
		{
			RefreshRequest request = new RefreshRequest();
			request.Owner = this;
			if (ChartSelectionsEqual(chartSelection, null, 108, '\u000F')
				|| ObjectAccessors.SymbolSelectionsMatch<SymbolSelection, SymbolSelection>(chartSelection.SymbolSelection, null, 992, 969)
				|| Evdalor.Controls.CtlLogin.IsEmptyOrDirectory(chartSelection.SymbolSelection.Symbol, 621, 564))
			{
				onBarsReady();
				return;
			}
			request.Message = string.Empty;
			// A periodicity other than these four leaves Message empty, which the check after the
			// switch treats as nothing to send.
			switch (chartSelection.Periodicity)
			{
				case Periodicity.Ticks:
					request.Message = QuoteSnapshot.FormatMessage(MarketDataFeed.LookupString(325514890, ' ', 6), chartSelection.SymbolSelection.Symbol, 189, 187);
					break;
				case Periodicity.Minutely:
				case Periodicity.Hourly:
				{
					int timeframe = PriceSnapshot.GetPeriodicity(chartSelection, 288, 'Ą');
					int days = GetDaysToRequest(chartSelection);
					// Only the minute and hour requests pass the day count through PickBound with
					// 100. Daily and weekly requests send it as computed.
					days = ConfigLoader.PickBound(days, 100, 'ǲ', 'ƌ');
					request.Message = ValueHelpers.FormatMessage<object, object, object, string>(QuoteSnapshot.DecodeString(11, 11, 1590637419, 4), chartSelection.SymbolSelection.Symbol, days.ToString(), timeframe, 517, 563);
					break;
				}
				case Periodicity.Daily:
				case Periodicity.Weekly:
				{
					int timeframe = PriceSnapshot.GetPeriodicity(chartSelection, 79, 'k');
					int days = GetDaysToRequest(chartSelection);
					request.Message = string.Format(QuoteSnapshot.DecodeString(4, 29, 1590637421, 2), chartSelection.SymbolSelection.Symbol, days.ToString(), timeframe);
					break;
				}
			}
			if (string.IsNullOrEmpty(request.Message))
			{
				onBarsReady();
				return;
			}
			// The request is encoded as UTF-8, while OnConnected encodes its greeting through
			// GetEncodedBytes.
			socket.Send(Encoding.UTF8.GetBytes(request.Message));
			// Queues the timeout with the value 30000. It only reports if no completion has been
			// signalled by the time it runs.
			DelayedActions.AddAction(30000, new Action(request.Run));
		}

		/// <summary>
		/// A tick line needs at least six fields: date and time at 2 and 3, price at 4 and volume
		/// at 5. For example, price "101.5" and volume "20" yield Bar(time, 101.5, 101.5, 101.5,
		/// 101.5, 20). Lines that are too short or cannot be parsed are dropped without a message.
		/// </summary>
		private void ParseTickBar(ref string[] s)
		{
			if (s == null || s.Length < 6)
			{
				return;
			}
			DateTime time = default(DateTime);
			string text = ValueHelpers.FormatText(ConfigLoader.DecodeString(null, 1, 3, 939903345), PriceSnapshot.NormalizeText(s[2], 'Ͻ', 1001), PriceSnapshot.NormalizeText(s[3], 'ɣ', 631), 'ϲ', 'Π');
			if (!ControlUtilities.TryParseDateExact(text, ConfigLoader.DecodeString(null, 11, 0, 939903352), BracketOrderForm.GetCultureInfo(820, 769), DateTimeStyles.None, ref time, 538, 562))
			{
				return;
			}
			double price;
			double volume;
			// NaN is given as the fallback, so a missing or unreadable field is caught by the NaN
			// check below.
			ParseArgument(ref s, 4, out price, double.NaN);
			ParseArgument(ref s, 5, out volume, double.NaN);
			if (ValueHelpers.IsNotANumber(price, 598, 566) || double.IsNaN(volume))
			{
				return;
			}
			Bar bar = new Bar(time, price, price, price, price, volume);
			_bars.Add(bar);
		}

		/// <summary>
		/// A bar line needs at least nine fields. Fields 4 to 8 arrive as close, low, high, open,
		/// volume, and Bar takes open, high, low, close. For example, "10,9,12,9.5,300" yields
		/// Bar(time, 9.5, 12, 9, 10, 300).
		/// </summary>
		private void ParseBar(ref string[] s)
		{
			if (s == null || s.Length < 9)
			{
				return;
			}
			DateTime time = default(DateTime);
			string text = ValueHelpers.FormatText(ConfigLoader.DecodeString(null, 5, 4, 939903350), PriceSnapshot.NormalizeText(s[2], 'ő', 325), PriceSnapshot.NormalizeText(s[3], 'ɸ', 620), 'ɖ', 'Ȅ');
			if (!ControlUtilities.TryParseDateExact(text, ConfigLoader.DecodeString(null, 15, 5, 939903357), BracketOrderForm.GetCultureInfo(942, 923), DateTimeStyles.None, ref time, 321, 361))
			{
				return;
			}
			double close;
			double low;
			double high;
			double open;
			double volume;
			ParseArgument(ref s, 4, out close, double.NaN);
			ParseArgument(ref s, 5, out low, double.NaN);
			ParseArgument(ref s, 6, out high, double.NaN);
			ParseArgument(ref s, 7, out open, double.NaN);
			ParseArgument(ref s, 8, out volume, double.NaN);
			if (ValueHelpers.IsNotANumber(close, 260, 356)
				|| ValueHelpers.IsNotANumber(low, 200, 168)
				|| ValueHelpers.IsNotANumber(high, 660, 756)
				|| double.IsNaN(open)
				|| double.IsNaN(volume))
			{
				return;
			}
			Bar bar = new Bar(time, open, high, low, close, volume);
			_bars.Add(bar);
		}

		/// <summary>
		/// Converts the wanted bar count into a day count, with some spare days added. Any other
		/// periodicity returns 1.
		/// </summary>
		private static int GetDaysToRequest(ChartSelection chartSelection)
		{
			int days = 1;
			switch (chartSelection.Periodicity)
			{
				case Periodicity.Minutely:
					// The selection's Interval is in minutes here. For example, Interval 5 with
					// 288 bars gives 5/1440*288+1 = 2. Math.Round rounds midpoints to even, so 2.5
					// becomes 2.
					days = (int)RoundValue(chartSelection.Interval / 1440d * chartSelection.BarsCount + 1d, 'ϥ', 957);
					break;
				case Periodicity.Hourly:
					// The selection's Interval is in hours here. For example, Interval 1 with 48
					// bars gives 48/24+3 = 5 days.
					days = (int)RoundValue(chartSelection.Interval / 24d * chartSelection.BarsCount + 3d, '\u0304', 860);
					break;
				case Periodicity.Daily:
					days = chartSelection.BarsCount + 5;
					break;
				case Periodicity.Weekly:
					// For example, 52 weekly bars give (52+3)*7 = 385 days.
					days = (chartSelection.BarsCount + 3) * 7;
					break;
			}
			return days;
		}

		/// <summary>
		/// Used only by RefreshRequest.Run, to strip a decoded substring from the request text
		/// before reporting it.
		/// </summary>
		private static string CleanMessage(string message)
		{
			return BracketOrderForm.ReplaceTextValue(message, ConfigLoader.DecodeString(null, 12, 6, 939903314), string.Empty, 'ʓ', '˜');
		}

		[SecuritySafeCritical]
		internal static string ResolveFolderPath(Environment.SpecialFolder folder, int key1, short key2)
		{
			return Environment.GetFolderPath(folder);
		}

		[SecuritySafeCritical]
		internal static string[] SplitText(string text, char[] separator, StringSplitOptions options, short key1, char key2)
		{
			return text.Split(separator, options);
		}

		[SecuritySafeCritical]
		internal static bool TryParseInt(string text, ref int value, int key1, short key2)
		{
			return int.TryParse(text, out value);
		}

		[SecuritySafeCritical]
		internal static bool IsValidPriceValue(double value, short key1 = 0, char key2 = default)
		{
			return calneVo.Extensions.IsValidPrice(value);
		}

		[SecuritySafeCritical]
		internal static double RoundValue(double value, char key1, short key2)
		{
			return Math.Round(value);
		}

		[SecuritySafeCritical]
		internal static int GetControlHeight(Control control, int key1, char key2)
		{
			return control.Height;
		}

		[SecuritySafeCritical]
		internal static void ConfigureNumericInput(DevComponents.Editors.NumericInputBase input, bool value, short key1, short key2)
		{
			// The two keys pick the property. For example, key1 0 with key2 43 gives 0, which sets
			// ShowUpDown, and key2 44 gives 1, which sets AllowEmptyState. Any other result
			// changes nothing.
			int selector = (key2 ^ key1) - 43;
			if (selector == 0)
			{
				input.ShowUpDown = value;
			}
			else if (selector == 1)
			{
				input.AllowEmptyState = value;
			}
		}

		[SecuritySafeCritical]
		internal static void ApplyDisabledColor(DevComponents.DotNetBar.PanelEx panel, Color color, short key1, short key2)
		{
			panel.DisabledBackColor = color;
		}

		[SecuritySafeCritical]
		internal static DevComponents.DotNetBar.ItemStyle GetPanelStyle(DevComponents.DotNetBar.PanelEx panel, char key1, short key2)
		{
			return panel.Style;
		}

		[SecuritySafeCritical]
		internal static void ApplyDock(Control control, DockStyle dock, short key1, int key2)
		{
			control.Dock = dock;
		}

		[SecuritySafeCritical]
		internal static void ApplyForeColor(Control control, Color color, int key1, short key2)
		{
			control.ForeColor = color;
		}

		[SecuritySafeCritical]
		internal static void ApplyBoxImage(DevComponents.DotNetBar.Rendering.SuperTabControlBoxStateColorTable table, Color color, int key1, int key2)
		{
			table.Image = color;
		}

		[SecuritySafeCritical]
		internal static void SetItemTag(DevComponents.DotNetBar.BaseItem item, object tag, int key1, int key2)
		{
			item.Tag = tag;
		}

		[SecuritySafeCritical]
		internal static void SetSelectionGranularity(DevComponents.DotNetBar.SuperGrid.GridPanel panel, DevComponents.DotNetBar.SuperGrid.SelectionGranularity granularity, char key1, char key2)
		{
			panel.SelectionGranularity = granularity;
		}

		[SecuritySafeCritical]
		internal static void SetNoRowsText(DevComponents.DotNetBar.SuperGrid.GridPanel panel, string text, int key1, char key2)
		{
			panel.NoRowsText = text;
		}

		[SecuritySafeCritical]
		internal static void SetCellValue(DevComponents.DotNetBar.SuperGrid.GridCell cell, object value, int key1, char key2)
		{
			cell.Value = value;
		}

		[SecuritySafeCritical]
		internal static ScrollEventArgs GetScrollEventArgs(DevComponents.DotNetBar.SuperGrid.GridScrollEventArgs e, char key1, int key2)
		{
			return e.ScrollEventArgs;
		}

		[SecuritySafeCritical]
		internal static void SetColumnReadOnly(DevComponents.DotNetBar.SuperGrid.GridColumn column, bool readOnly, int key1, char key2)
		{
			column.ReadOnly = readOnly;
		}

		[SecuritySafeCritical]
		internal static DevComponents.DotNetBar.SuperGrid.GridContainer GetRowContainer(DevComponents.DotNetBar.SuperGrid.GridRowEventArgs e, int key1, int key2)
		{
			return e.GridRow;
		}

		[SecuritySafeCritical]
		internal static int GetStringLength(string text, char key1, short key2)
		{
			return text.Length;
		}

		/// <summary>
		/// An index outside the string throws IndexOutOfRangeException.
		/// </summary>
		[SecuritySafeCritical]
		internal static char GetCharAt(string text, int index, short key1, short key2)
		{
			return text[index];
		}

		[SecuritySafeCritical]
		internal static void PrepareMarketOrder(RealMarketOrder order, int key1, short key2)
		{
			order.StartSmartMove();
		}

		[SecuritySafeCritical]
		internal static bool IsInfiniteValue(double value, short key1, char key2)
		{
			return double.IsInfinity(value);
		}

		[SecuritySafeCritical]
		internal static LingerOption GetLingerOption(Socket socket, char key1, short key2)
		{
			return socket.LingerState;
		}

		/// <summary>
		/// Uses the == operator on ChartSelection. RequestBars calls it with null to reject a
		/// missing selection.
		/// </summary>
		[SecuritySafeCritical]
		internal static bool ChartSelectionsEqual(ChartSelection first, ChartSelection second, short key1, char key2)
		{
			return first == second;
		}

		[SecuritySafeCritical]
		internal static System.Reflection.Assembly LoadAssembly(byte[] rawAssembly, byte[] rawSymbolStore, SecurityContextSource source, char key1, int key2)
		{
			return System.Reflection.Assembly.Load(rawAssembly, rawSymbolStore, source);
		}

		[SecuritySafeCritical]
		internal static int GetTickCount(char key1, char key2)
		{
			return Environment.TickCount;
		}

		[SecuritySafeCritical]
		internal static void SetLongValue(ThreadSafeLong target, long value, char key1, short key2)
		{
			target.Value = value;
		}

		/// <summary>
		/// Blocks the calling thread until the task ends. A faulted task rethrows wrapped in
		/// AggregateException.
		/// </summary>
		[SecuritySafeCritical]
		internal static void WaitForTask(Task task, int key1, char key2)
		{
			task.Wait();
		}

		[SecuritySafeCritical]
		internal static void SetRejectedReason(RealMarketOrder order, string reason, short key1 = 0, int key2 = 0)
		{
			order.RejectedReason = reason;
		}

		[SecuritySafeCritical]
		internal static void InvokeSubscriptionCompleted(OnSubscriptionCompletedDelegate callback, SymbolSelection symbol, SubscriptionConnectionResult result, short key1, short key2)
		{
			callback(symbol, result);
		}

		[SecuritySafeCritical]
		internal static Tick ProcessTickValue(Tick tick, short key1, int key2)
		{
			return TickCache.ProcessTick(tick);
		}

		/// <summary>
		/// Captures the owning connection and the exact text that was sent, so the timeout can
		/// report which request went unanswered.
		/// </summary>
		private sealed class RefreshRequest
		{
			public ChartDataSource Owner;
			public string Message;

			[SecuritySafeCritical]
			static RefreshRequest()
			{
				ValueHelpers.RegisterResourceResolver();
			}

			internal void Run()
			{
				if (Owner._closed)
				{
					return;
				}
				// Run reports only when this call on the shared flag returns true. Otherwise it
				// ends without raising Loaded again.
				if (QuoteSnapshot.TestAndSetFlag(Owner._barsDownloadCompletedObject.flag, false, true, 832, 795))
				{
					// The timeout is surfaced through the base message event, with the cleaned
					// request text included, before Loaded is raised.
					Owner.RaiseMessageReceived(QuoteSnapshot.FormatMessage(MarketDataFeed.LookupString(325514964, '(', 6), CleanMessage(Message), 708, 706));
					Owner.onBarsReady();
				}
			}
		}
	}
}
