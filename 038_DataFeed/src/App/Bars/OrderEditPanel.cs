/*
 * A panel for choosing a primary and an optional secondary symbol, an optional daily time range,
 * and for showing the primary symbol's trading hours. Picking a primary symbol asks it for trading
 * hours; that answer arrives through OnTradingHours, possibly on another thread, is parked in a
 * thread-safe slot, and a posted window message brings control back to the UI thread, where
 * ShowPendingSchedules renders it. Callers read the chosen values through the getter methods and
 * subscribe to selection and confirm notifications through the Add/Remove methods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using calneVo;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace App.Bars
{
	internal sealed partial class OrderEditPanel : UserControl
	{
		#region class TimeRangeState

		/// <summary>
		/// Snapshot of one trading-hours answer, built on the callback thread and read on the UI
		/// thread.
		/// </summary>
		private sealed class TimeRangeState
		{
			public bool isActive;
			public bool isEnabled;
			public string displayText;
			public DateTime startTime;
			public DateTime endTime;
		}

		#endregion

		/// <summary>
		/// Field defaults come first because SetDefaultSettings recomputes the colors from the
		/// theme and reads the controls that InitializeComponent creates.
		/// </summary>
		public OrderEditPanel()
		{
			#region Initialize component

			_fThreadSafeArgs = new ThreadSafeObject<TimeRangeState>(null);

			_openColor = Color.LimeGreen;
			_closedColor = Color.Tomato;
			_unknownColor = Color.FromArgb(255, 223, 127);
			_isEnabled = true;

			InitializeComponent();
			#endregion

			#region Get windows handle
			// The window handle must exist before _fHandleRef captures it, so that PostMessage
			// from a callback has a valid target even if the panel has not been shown yet.
			CreateControl();
			if (!IsHandleCreated)
			{
				CreateHandle();
			}
			_fHandleRef = new HandleRef(this, Handle);
			#endregion
			SetDefaultSettings();
		}

		private void SetDefaultSettings()
		{
			// Handlers are attached before the checkboxes are reset below.
			chkSecondary.CheckedChanged += OnSecondaryCheckedChanged;
			chkTimeRange.CheckedChanged += OnCheckedChanged;
			btnSymbol.Click += OnSymbolClick;
			btnSecondarySymbol.Click += OnSecondarySymbolClick;
			SetPrimarySymbol(null);
			SetSecondarySymbol(null);

			gpTimeRange.BackColor = Color.Transparent;
			gpTimeRange.CanvasColor = Color.Transparent;
			gpSecondarySymbol.BackColor = Color.Transparent;
			gpSecondarySymbol.CanvasColor = Color.Transparent;
			gpSymbol.BackColor = Color.Transparent;
			gpSymbol.CanvasColor = Color.Transparent;
			gpTradingHours.BackColor = Color.Transparent;
			gpTradingHours.CanvasColor = Color.Transparent;
			tableLayoutPanel.BackColor = Color.Transparent;
			tlpSecondarySymbol.BackColor = Color.Transparent;
			tlpSymbol.BackColor = Color.Transparent;
			tlpTimeRange.BackColor = Color.Transparent;
			tlpTradingHours.BackColor = Color.Transparent;

			#region Colors for the current theme

			MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
			int brightness = parameters.CanvasColor.R;

			// The red channel of the theme canvas stands in for brightness. For example, R = 240
			// selects DarkGoldenrod, Green and Firebrick for a light canvas, and R = 30 selects
			// pale yellow, LimeGreen and Tomato for a dark one.
			_unknownColor = brightness > 127 ? Color.DarkGoldenrod : Color.FromArgb(255, 255, 192);
			lblSymbol.ForeColor = _unknownColor;
			lblSecondarySymbol.ForeColor = _unknownColor;
			_openColor = brightness > 127 ? Color.Green : Color.LimeGreen;
			_closedColor = brightness > 127 ? Color.Firebrick : Color.Tomato;

			#endregion

			#region Set time range

			DateTime date = DateTime.Now;
			// Both pickers start at midnight today, which GetStartTimeOfDay and GetEndTimeOfDay
			// report as zero.
			dtStartTime.Value = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0, 0);
			dtEndTime.Value = dtStartTime.Value;
			lblTimeRange.Enabled = true;
			chkTimeRange.Enabled = true;
			chkTimeRange.Checked = false;

			#endregion

			lblStatus.Text = string.Empty;
			lblCurrentTime.Text = string.Empty;
			lblTradingHours.Text = string.Empty;
			lblSymbol.Text = DataFeed.Resources.Forms.frmSelectChart.SelectSymbol;
			lblSecondarySymbol.Text = DataFeed.Resources.Forms.frmSelectChart.SelectSymbol;
			chkSecondary.Checked = false;

			// Setting Checked to a value it already has raises no event, so both handlers are run
			// directly to bring the dependent controls in line.
			OnSecondaryCheckedChanged(null, null);
			OnCheckedChanged(null, null);
			// The two private raise methods are handed over here as the navigation callbacks for
			// selection change and confirm.
			beeUI.Globals.SetupNavigationKeys(new Control[] { btnSymbol, chkSecondary, btnSecondarySymbol, chkTimeRange, dtStartTime, dtEndTime },
				RaiseSelectionChanged, RaiseConfirmRequested);
		}

		#region public properties

		public SymbolSelection GetPrimarySymbol()
		{
			return _primarySymbol;
		}

		private void SetPrimarySymbol(SymbolSelection value)
		{
			_primarySymbol = value;
		}

		public SymbolSelection GetSecondarySymbol()
		{
			return _secondarySymbol;
		}

		private void SetSecondarySymbol(SymbolSelection value)
		{
			_secondarySymbol = value;
		}

		/// <summary>
		/// Returns TimeSpan.Zero when the range box is unchecked; SetSymbolsAndTimes treats zero as
		/// having no range, so an unchecked state survives a round trip.
		/// </summary>
		public TimeSpan GetStartTimeOfDay()
		{
			return chkTimeRange.Checked ? dtStartTime.Value.TimeOfDay : TimeSpan.Zero;
		}

		public TimeSpan GetEndTimeOfDay()
		{
			return chkTimeRange.Checked ? dtEndTime.Value.TimeOfDay : TimeSpan.Zero;
		}

		public bool HasPrimarySymbol()
		{
			return GetPrimarySymbol() != null;
		}

		public bool CanSelectSymbol()
		{
			return true;
		}

		/// <summary>
		/// Re-running OnCheckedChanged disables the start and end inputs even when the range box
		/// stays checked.
		/// </summary>
		public void ApplyEnabledState(bool value)
		{
			_isEnabled = value;
			lblTimeRange.Enabled = value;
			chkTimeRange.Enabled = value;
			OnCheckedChanged(null, null);
		}

		#endregion

		#region events

		public void AddConfirmRequested(EventHandler handler)
		{
			_confirmRequested += handler;
		}

		public void RemoveConfirmRequested(EventHandler handler)
		{
			_confirmRequested -= handler;
		}

		public void AddSelectionChanged(EventHandler handler)
		{
			_selectionChanged += handler;
		}

		public void RemoveSelectionChanged(EventHandler handler)
		{
			_selectionChanged -= handler;
		}

		/// <summary>
		/// The delegate is copied to a local first so a concurrent unsubscribe cannot null it
		/// between the check and the call. The sender is always this panel, not the control that
		/// triggered it.
		/// </summary>
		private void RaiseSelectionChanged(object sender, EventArgs e)
		{
			EventHandler handler = _selectionChanged;
			if (handler == null)
			{
				return;
			}
			handler(this, EventArgs.Empty);
		}

		private void RaiseConfirmRequested(object sender, EventArgs e)
		{
			EventHandler handler = _confirmRequested;
			if (handler == null)
			{
				return;
			}
			handler(this, EventArgs.Empty);
		}

		#endregion

		#region event handlers

		/// <summary>
		/// The custom message is consumed here and not passed to the base handler; all other
		/// messages go through unchanged.
		/// </summary>
		protected override void WndProc(ref Message pMessage)
		{
			if (pMessage.Msg == USER_MESSAGE_CYCLE)
			{
				ShowPendingSchedules();
				return;
			}
			base.WndProc(ref pMessage);
		}

		private void OnSymbolClick(object sender, EventArgs e)
		{
			SymbolSelection current = GetPrimarySymbol();
			// If no data feed is chosen, or the selection comes back empty, non-list or with a
			// null first item, the method returns and nothing changes.
			if (!(DataManager.SelectDataFeed(current) is IDataFeed dataFeed))
			{
				return;
			}

			object symbolSelections = dataFeed.SelectSymbols(SymbolSelectionFlags.None, current, null);
			if (!(symbolSelections is List<SymbolSelection> query2) || query2.Count < 1 || query2[0] == null)
			{
				return;
			}

			SetPrimarySymbol(query2[0]);
			lblSymbol.Text = query2[0].Name;
			RequestTradingHours(GetPrimarySymbol());

			// The secondary label mirrors the primary name unless a secondary symbol is explicitly
			// chosen and enabled.
			if (!chkSecondary.Checked || GetSecondarySymbol() == null)
			{
				lblSecondarySymbol.Text = GetPrimarySymbol().Name;
			}
		}

		/// <summary>
		/// Unlike the primary handler, this one does not request trading hours.
		/// </summary>
		private void OnSecondarySymbolClick(object sender, EventArgs e)
		{
			SymbolSelection current = GetSecondarySymbol();
			if (!(DataManager.SelectDataFeed(current) is IDataFeed dataFeed))
			{
				return;
			}

			object symbolSelections = dataFeed.SelectSymbols(SymbolSelectionFlags.None, current, null);
			if (!(symbolSelections is List<SymbolSelection> query2) || query2.Count < 1)
			{
				return;
			}
			if (query2[0] == null)
			{
				return;
			}

			SetSecondarySymbol(query2[0]);
			lblSecondarySymbol.Text = query2[0].Name;
		}

		private void OnSecondaryCheckedChanged(object sender, EventArgs e)
		{
			lblSecondary2.Enabled = chkSecondary.Checked;
			lblSecondary1.Enabled = chkSecondary.Checked;
			btnSecondarySymbol.Enabled = chkSecondary.Checked;
			// Unchecking discards the secondary symbol, but its label keeps the last name shown.
			if (!chkSecondary.Checked)
			{
				SetSecondarySymbol(null);
			}
		}

		private void OnCheckedChanged(object sender, EventArgs e)
		{
			// Each input needs both conditions, so disabling the checkbox through
			// ApplyEnabledState also disables the inputs.
			lblStartTime.Enabled = chkTimeRange.Checked && chkTimeRange.Enabled;
			lblEndTime.Enabled = chkTimeRange.Checked && chkTimeRange.Enabled;
			dtStartTime.Enabled = chkTimeRange.Checked && chkTimeRange.Enabled;
			dtEndTime.Enabled = chkTimeRange.Checked && chkTimeRange.Enabled;
		}

		private void OnTradingHours(TimeSpan start, TimeSpan end, bool isOpen)
		{
			if (IsDisposed)
			{
				return;
			}

			// Only hours and minutes are kept, placed on today's date. For example, a start of
			// 9:30:45 becomes today at 09:30:00.
			DateTime date = DateTime.Now;
			TimeRangeState param = new TimeRangeState
			{
				isActive = true,
				isEnabled = isOpen,
				startTime = new DateTime(date.Year, date.Month, date.Day, start.Hours, start.Minutes, 0, 0),
				endTime = new DateTime(date.Year, date.Month, date.Day, end.Hours, end.Minutes, 0, 0)
			};
			param.displayText = string.Format("{0} - {1}",
				param.startTime.ToString(AssetsSettingsPanel.ResolveString(412780349, 8, 1L)),
				param.endTime.ToString(AssetsSettingsPanel.ResolveString(412780341, 0, 0L)));
			// The slot holds one state, so if two answers arrive before the UI thread runs, only
			// the later one is shown.
			_fThreadSafeArgs.Value = param;

			// The handle reference is used because this callback may arrive on another thread.
			UIExtensions.PostMessage(_fHandleRef, USER_MESSAGE_CYCLE, IntPtr.Zero, IntPtr.Zero);
		}

		#endregion

		#region schedule functions

		/// <summary>
		/// The second delegate copies the pending state out and returns null. A null capture means
		/// no answer is waiting, so nothing is redrawn.
		/// </summary>
		private void ShowPendingSchedules()
		{
			TimeRangeState captured = null;
			_fThreadSafeArgs.TestAndSet(state => true, state =>
			{
				captured = state;
				return null;
			});

			if (captured != null)
			{
				ShowSchedules(captured.isActive, captured.isEnabled, captured.displayText, captured.startTime, captured.endTime);
			}
		}

		private void ShowSchedules(bool active, bool isOpen, string hoursText, DateTime startTime, DateTime endTime)
		{
			// An inactive state hides the detail labels and shows only the no-trading-hours text
			// in the unknown color.
			if (!active)
			{
				lblTradingHours.Visible = false;
				lblCurrentTime0.Visible = false;
				lblCurrentTime.Visible = false;
				lblTradingHours0.Visible = false;
				lblStatus.ForeColor = _unknownColor;
				lblStatus.Text = DataFeed.Resources.Forms.Common.NoTradingHours;
				lblStatus.Visible = true;
				return;
			}

			lblTradingHours.Text = string.IsNullOrEmpty(hoursText) ? DataFeed.Resources.Forms.Common.NotAvailable : hoursText;

			if (isOpen)
			{
				lblStatus.Text = DataFeed.Resources.Forms.Common.MarketOpen;
				// An open market with no hours text is shown in the unknown color instead of the
				// open color.
				lblStatus.ForeColor = string.IsNullOrEmpty(hoursText) ? _unknownColor : _openColor;
			}
			else
			{
				lblStatus.ForeColor = _closedColor;
				lblStatus.Text = DataFeed.Resources.Forms.Common.MarketClosed;
			}

			lblCurrentTime.Text = DateTime.Now.ToString(AssetsSettingsPanel.ResolveString(412780342, 3, 0L));
			// All detail labels follow the status color so the block reads as one state.
			lblCurrentTime.ForeColor = lblStatus.ForeColor;
			lblTradingHours0.ForeColor = lblStatus.ForeColor;
			lblCurrentTime0.ForeColor = lblStatus.ForeColor;
			lblTradingHours.ForeColor = lblStatus.ForeColor;

			lblTradingHours.Visible = true;
			lblCurrentTime0.Visible = true;
			lblCurrentTime.Visible = true;
			lblTradingHours0.Visible = true;
			lblStatus.Visible = true;

			// DateTime.MinValue means no time is supplied, so that picker is left as it was.
			if (startTime != DateTime.MinValue)
			{
				dtStartTime.Value = startTime;
			}
			if (endTime != DateTime.MinValue)
			{
				dtEndTime.Value = endTime;
			}
		}

		private void RequestTradingHours(SymbolSelection symbol)
		{
			if (symbol == null)
			{
				// With no symbol, the panel shows the inactive state immediately on this thread,
				// without going through the posted message.
				ShowSchedules(false, false, string.Empty, DateTime.MinValue, DateTime.MinValue);
				return;
			}
			symbol.GetTradingHours(DateTime.Now, OnTradingHours);
		}

		#endregion

		#region public methods

		/// <summary>
		/// A null primary leaves the primary label and trading hours untouched. A non-null
		/// secondary checks the box, and the explicit call afterwards updates the dependent
		/// controls even if it was already checked.
		/// </summary>
		public void SetSymbols(SymbolSelection primary, SymbolSelection secondary)
		{
			SetPrimarySymbol(primary);
			SetSecondarySymbol(secondary);
			if (GetPrimarySymbol() != null)
			{
				lblSymbol.Text = GetPrimarySymbol().Name;
				RequestTradingHours(GetPrimarySymbol());
			}
			if (GetSecondarySymbol() != null)
			{
				chkSecondary.Checked = true;
				lblSecondarySymbol.Text = GetSecondarySymbol().Name;
			}
			OnSecondaryCheckedChanged(null, null);
		}

		public void SetSymbolsAndTimes(SymbolSelection primary, SymbolSelection secondary, TimeSpan startTime, TimeSpan endTime)
		{
			SetPrimarySymbol(primary);
			SetSecondarySymbol(secondary);
			if (GetPrimarySymbol() != null)
			{
				lblSymbol.Text = GetPrimarySymbol().Name;
				RequestTradingHours(GetPrimarySymbol());
			}
			if (GetSecondarySymbol() != null)
			{
				chkSecondary.Checked = true;
				lblSecondarySymbol.Text = GetSecondarySymbol().Name;
			}

			// The range is applied only when both values are real times of day other than zero;
			// otherwise the pickers and checkbox stay as they were. For example, a start of 08:00
			// with an end of zero leaves the range unchanged.
			if (startTime != TimeSpan.MinValue && startTime != TimeSpan.MaxValue && startTime != TimeSpan.Zero
				&& endTime != TimeSpan.MinValue && endTime != TimeSpan.MaxValue && endTime != TimeSpan.Zero)
			{
				DateTime date = DateTime.Now;
				dtStartTime.Value = date.Date.Add(startTime);
				dtEndTime.Value = date.Date.Add(endTime);
				chkTimeRange.Checked = true;
			}

			OnSecondaryCheckedChanged(null, null);
			OnCheckedChanged(null, null);
		}

		#endregion

		#region private fields

		private readonly ThreadSafeObject<TimeRangeState> _fThreadSafeArgs;
		private Color _openColor;
		private Color _unknownColor;
		private Color _closedColor;
		private bool _isEnabled;
		private SymbolSelection _primarySymbol;
		private SymbolSelection _secondarySymbol;
		private EventHandler _confirmRequested;
		private EventHandler _selectionChanged;

		#endregion

		#region private constants

		/// <summary>
		/// Posted by OnTradingHours and handled in WndProc on the UI thread.
		/// </summary>
		private const uint USER_MESSAGE_CYCLE = 0x0401; // WM_USER + 1

		#endregion

		#region private native buffers

		/// <summary>
		/// handle to the control
		/// </summary>
		private readonly HandleRef _fHandleRef;

		#endregion
	}
}
