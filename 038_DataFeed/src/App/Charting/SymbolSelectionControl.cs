/*
 * Lets the user pick a chart symbol, an optional underlying symbol and an optional daily time
 * window, and shows the trading-hours status of the chosen symbol. Choosing a symbol, by button or
 * through SetSymbols or LoadSelection, stores it and asks it for trading hours. The reply arrives
 * through OnTradingHours, which stores a SettingsSnapshot in a shared holder and posts
 * WM_UPDATE_HOURS to the control's own handle. WndProc then takes the snapshot, and
 * ShowTradingHours updates the labels and time inputs. Callers read the choice back through
 * PendingSymbol, SelectedSymbol, StartTime and EndTime.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using calneVo;
using beeUI;

using DataFeed;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;

namespace App.Charting
{
	internal sealed partial class SymbolSelectionControl :
		UserControl
	{
		/// <summary>
		/// Application-defined window message, one above WM_USER (1024), posted by OnTradingHours
		/// and caught in WndProc.
		/// </summary>
		private const int WM_UPDATE_HOURS = 1025;

		/// <summary>
		/// Holds the latest trading-hours result between the OnTradingHours callback and the posted
		/// message; ProcessPendingHours reads whatever is stored when the message is handled.
		/// </summary>
		private readonly ThreadSafeObject<SettingsSnapshot> pendingSnapshot;
		/// <summary>
		/// Wraps the window handle created in the constructor; messages are posted to it, so the
		/// handle must exist before any trading-hours request.
		/// </summary>
		private readonly HandleRef handleRef;
		/// <summary>
		/// Status colours; InitializeState replaces them with variants chosen from the canvas
		/// luminance.
		/// </summary>
		private Color openColor;
		private Color closedColor;
		private Color infoColor;
		private bool isEnabled;
		/// <summary>
		/// Main chart symbol; HasSymbol and the trading-hours request depend on it.
		/// </summary>
		private SymbolSelection pendingSymbol;
		/// <summary>
		/// Underlying symbol; set to null whenever the underlying check box is cleared.
		/// </summary>
		private SymbolSelection selectedSymbol;
		private System.ComponentModel.IContainer components;
		private beeUI.beeTableLayoutPanel mainLayout;
		private beeUI.beeTableLayoutPanel symbolLayout;
		private Label symbolCaptionLabel;
		private ButtonX selectSymbolButton;
		private Label symbolNameCaptionLabel;
		private Label symbolNameLabel;
		private StyleManagerAmbient styleManagerAmbient;
		private GroupPanel symbolGroup;
		private GroupPanel underlyingGroup;
		private beeUI.beeTableLayoutPanel underlyingLayout;
		private Label useUnderlyingLabel;
		private Label underlyingButtonLabel;
		private Label underlyingCaptionLabel;
		private Label underlyingNameLabel;
		private CheckBoxX useUnderlyingCheckBox;
		private ButtonX selectUnderlyingButton;
		private GroupPanel timeGroup;
		private beeUI.beeTableLayoutPanel timeLayout;
		private Label useTimeLabel;
		private CheckBoxX useTimeCheckBox;
		private Label startLabel;
		private DateTimeInput startInput;
		private Label endLabel;
		private DateTimeInput endInput;
		private GroupPanel hoursGroup;
		private beeUI.beeTableLayoutPanel hoursLayout;
		private Label statusLabel;
		private Label currentTimeCaptionLabel;
		private Label currentTimeLabel;
		private Label sessionCaptionLabel;
		private Label sessionLabel;

		public event EventHandler SettingsChanged;
		public event EventHandler StatusChanged;

		public SymbolSelection PendingSymbol
		{
			get
			{
				return pendingSymbol;
			}
			private set
			{
				pendingSymbol = value;
			}
		}

		public SymbolSelection SelectedSymbol
		{
			get
			{
				return selectedSymbol;
			}
			private set
			{
				selectedSymbol = value;
			}
		}

		/// <summary>
		/// Time of day from the start input, or TimeSpan.Zero when the time window is not in use.
		/// LoadSelection treats zero as no window, so an unchecked window saved from here loads
		/// back unchecked.
		/// </summary>
		public TimeSpan StartTime
		{
			get
			{
				if (!useTimeCheckBox.Checked)
					return TimeSpan.Zero;

				DateTime start =
					startInput.Value;
				return start.TimeOfDay;
			}
		}

		/// <summary>
		/// Same rule as StartTime, read from the end input.
		/// </summary>
		public TimeSpan EndTime
		{
			get
			{
				if (!useTimeCheckBox.Checked)
					return TimeSpan.Zero;

				DateTime end =
					endInput.Value;
				return end.TimeOfDay;
			}
		}

		/// <summary>
		/// Only the main symbol counts; an underlying alone does not make this true.
		/// </summary>
		public bool HasSymbol
		{
			get
			{
				return PendingSymbol != null;
			}
		}

		/// <summary>
		/// Constant true in this control.
		/// </summary>
		public bool IsAvailable
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gates the time check box. Calling OnTimeCheckedChanged makes the start and end inputs
		/// follow, since they need the box to be both Checked and Enabled.
		/// </summary>
		public bool IsEnabled
		{
			set
			{
				isEnabled = value;
				useTimeLabel.Enabled = value;
				useTimeCheckBox.Enabled = value;
				OnTimeCheckedChanged(null, null);
			}
		}

		/// <summary>
		/// The colours set here are defaults until InitializeState reads the style manager.
		/// </summary>
		public SymbolSelectionControl()
		{
			pendingSnapshot =
				new ThreadSafeObject<SettingsSnapshot>(null);

			openColor = Color.LightGreen;
			closedColor =
				ChartSourceAssetsSettingsPanel.ResolveStatusColor(260, '\u0169');
			infoColor =
				Color.FromArgb(255, 223, 127);
			isEnabled = true;

			InitializeComponent();
			PerformLayout();

			// Forces the handle now so that handleRef below holds a real handle and PostMessage
			// has a target even before the control is shown.
			if (!IsHandleCreated)
				CreateHandle();

			handleRef =
				new HandleRef(this, Handle);

			InitializeState();
		}

		/// <summary>
		/// Handlers are attached before the check boxes are set, so the assignments below may raise
		/// them; the direct calls at the end sync enabled state whether or not a change event
		/// fired.
		/// </summary>
		private void InitializeState()
		{
			useUnderlyingCheckBox.CheckedChanged +=
				new EventHandler(OnUnderlyingCheckedChanged);
			useTimeCheckBox.CheckedChanged +=
				new EventHandler(OnTimeCheckedChanged);

			selectSymbolButton.Click +=
				new EventHandler(OnSelectSymbolClick);
			selectUnderlyingButton.Click +=
				new EventHandler(OnSelectUnderlyingClick);

			PendingSymbol = null;
			SelectedSymbol = null;

			timeGroup.BackColor =
				ChartSourceAssetsSettingsPanel.ResolveStatusColor(795, '\u0375');
			timeGroup.CanvasColor =
				ChartSourceAssetsSettingsPanel.ResolveStatusColor(737, '\u028F');

			underlyingGroup.BackColor =
				ChartSourceAssetsSettingsPanel.ResolveStatusColor(570, '\u0254');
			underlyingGroup.CanvasColor =
				ChartSourceAssetsSettingsPanel.ResolveStatusColor(364, '\u0102');

			symbolGroup.BackColor =
				ChartSourceAssetsSettingsPanel.ResolveStatusColor(895, '\u0311');
			symbolGroup.CanvasColor =
				ChartSourceAssetsSettingsPanel.ResolveStatusColor(126, '\u0010');

			hoursGroup.BackColor =
				ChartSourceAssetsSettingsPanel.ResolveStatusColor(631, '\u0219');
			hoursGroup.CanvasColor =
				ChartSourceAssetsSettingsPanel.ResolveStatusColor(220, '\u00B2');

			mainLayout.BackColor =
				ChartSourceAssetsSettingsPanel.ResolveStatusColor(927, '\u03F1');
			underlyingLayout.BackColor =
				ChartSourceAssetsSettingsPanel.ResolveStatusColor(661, '\u02FB');
			symbolLayout.BackColor =
				ChartSourceAssetsSettingsPanel.ResolveStatusColor(34, 'L');
			timeLayout.BackColor =
				ChartSourceAssetsSettingsPanel.ResolveStatusColor(520, '\u0266');
			hoursLayout.BackColor =
				ChartSourceAssetsSettingsPanel.ResolveStatusColor(678, '\u02C8');

			MetroColorGeneratorParameters parameters =
				StyleManager.MetroColorGeneratorParameters;
			// A luminance above 127 means a light canvas, so darker text colours are picked. For
			// example, 200 gives DarkBlue info text, Green for open and Red for closed, while 100
			// gives the light yellow, LightGreen and the resolved colour.
			int luminance =
				OrderTicketControl.GetColorLuminance(parameters.CanvasColor, 41, 74);

			infoColor = luminance > 127
				? Color.DarkBlue
				: Color.FromArgb(255, 255, 192);
			symbolNameLabel.ForeColor = infoColor;
			underlyingNameLabel.ForeColor = infoColor;

			openColor = luminance > 127
				? Color.Green
				: Color.LightGreen;
			closedColor = luminance > 127
				? Color.Red
				: ChartSourceAssetsSettingsPanel.ResolveStatusColor(766, '\u0293');

			// Both inputs start at today's midnight, replacing the values set by
			// InitializeComponent.
			DateTime now = DateTime.Now;
			startInput.Value =
				new DateTime(now.Year, now.Month, now.Day, 0, 0, 0, 0);
			endInput.Value = startInput.Value;

			useTimeLabel.Enabled = true;
			useTimeCheckBox.Enabled = true;
			useTimeCheckBox.Checked = false;

			statusLabel.Text = string.Empty;
			currentTimeLabel.Text = string.Empty;
			sessionLabel.Text = string.Empty;

			symbolNameLabel.Text =
				global::DataFeed.Resources.Forms.frmSelectChart.NoSymbol;
			underlyingNameLabel.Text =
				global::DataFeed.Resources.Forms.frmSelectChart.NoSymbol;

			useUnderlyingCheckBox.Checked = false;
			OnUnderlyingCheckedChanged(null, null);
			OnTimeCheckedChanged(null, null);

			// Passes the input controls and both event raisers to the shared navigation setup;
			// this is the only place in the control where the raisers are handed out.
			beeUI.Globals.SetupNavigationKeys(
				new Control[]
				{
					selectSymbolButton,
					useUnderlyingCheckBox,
					selectUnderlyingButton,
					useTimeCheckBox,
					startInput,
					endInput
				},
				new EventHandler(RaiseStatusChanged),
				new EventHandler(RaiseSettingsChanged));
		}

		/// <summary>
		/// The custom message is consumed here and not passed to the base procedure; all other
		/// messages go through normally.
		/// </summary>
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			if (m.Msg == WM_UPDATE_HOURS)
			{
				ProcessPendingHours();
				return;
			}

			base.WndProc(ref m);
		}

		/// <summary>
		/// Opens the data feed's symbol picker seeded with the current main symbol. A null feed, or
		/// a null, empty or null-first result, leaves everything unchanged; only the first returned
		/// symbol is used.
		/// </summary>
		private void OnSelectSymbolClick(object sender, EventArgs e)
		{
			SymbolSelection current = PendingSymbol;

			IDataFeed dataFeed =
				DataManager.SelectDataFeed(current);
			if (dataFeed == null)
				return;

			var symbols =
				dataFeed.SelectSymbols(SymbolSelectionFlags.None, current, null);
			if (symbols == null ||
				symbols.Count < 1 ||
				symbols[0] == null)
				return;

			PendingSymbol = symbols[0];
			symbolNameLabel.Text = symbols[0].Name;

			RequestTradingHours(PendingSymbol);

			// While no underlying is in use, the underlying label mirrors the main symbol's name,
			// though SelectedSymbol stays null.
			if (useUnderlyingCheckBox.Checked &&
				SelectedSymbol != null)
				return;

			underlyingNameLabel.Text = PendingSymbol.Name;
		}

		/// <summary>
		/// Same picker flow as OnSelectSymbolClick, but it stores the underlying and requests no
		/// trading hours.
		/// </summary>
		private void OnSelectUnderlyingClick(object sender, EventArgs e)
		{
			SymbolSelection current = SelectedSymbol;

			IDataFeed dataFeed =
				DataManager.SelectDataFeed(current);
			if (dataFeed == null)
				return;

			var symbols =
				dataFeed.SelectSymbols(SymbolSelectionFlags.None, current, null);
			if (symbols == null ||
				symbols.Count < 1 ||
				symbols[0] == null)
				return;

			SelectedSymbol = symbols[0];
			underlyingNameLabel.Text = symbols[0].Name;
		}

		private void OnUnderlyingCheckedChanged(object sender, EventArgs e)
		{
			underlyingCaptionLabel.Enabled = useUnderlyingCheckBox.Checked;
			underlyingButtonLabel.Enabled = useUnderlyingCheckBox.Checked;
			selectUnderlyingButton.Enabled = useUnderlyingCheckBox.Checked;

			if (useUnderlyingCheckBox.Checked)
				return;

			// Clearing the box drops the underlying; the name label keeps its last text.
			SelectedSymbol = null;
		}

		/// <summary>
		/// Also called with null arguments from IsEnabled and the loaders, so it reads only control
		/// state.
		/// </summary>
		private void OnTimeCheckedChanged(object sender, EventArgs e)
		{
			startLabel.Enabled =
				useTimeCheckBox.Checked && useTimeCheckBox.Enabled;
			endLabel.Enabled =
				useTimeCheckBox.Checked && useTimeCheckBox.Enabled;
			startInput.Enabled =
				useTimeCheckBox.Checked && useTimeCheckBox.Enabled;
			endInput.Enabled =
				useTimeCheckBox.Checked && useTimeCheckBox.Enabled;
		}

		/// <summary>
		/// Runs on the message loop after OnTradingHours posts WM_UPDATE_HOURS.
		/// </summary>
		private void ProcessPendingHours()
		{
			SettingsSnapshot snapshot = null;

			// The predicate accepts any stored value; the second lambda copies the snapshot out
			// and returns null.
			pendingSnapshot.TestAndSet(
				s => true,
				s =>
				{
					snapshot = s;
					return null;
				});

			if (snapshot == null)
				return;

			// HasStart goes in as available and HasEnd as isOpen. Snapshots from OnTradingHours
			// always set HasStart, so this path never shows the no-hours message.
			ShowTradingHours(
				snapshot.HasStart,
				snapshot.HasEnd,
				snapshot.Label,
				snapshot.Start,
				snapshot.End);
		}

		private void ShowTradingHours(
			bool available,
			bool isOpen,
			string session,
			DateTime start,
			DateTime end)
		{
			// When hours are unavailable, the detail rows are hidden and only the no-trading-hours
			// message shows, in the info colour.
			if (!available)
			{
				sessionLabel.Visible = false;
				currentTimeCaptionLabel.Visible = false;
				currentTimeLabel.Visible = false;
				sessionCaptionLabel.Visible = false;
				statusLabel.ForeColor = infoColor;
				statusLabel.Text =
					global::DataFeed.Resources.Forms.Common.NoTradingHours;
				statusLabel.Visible = true;
				return;
			}

			if (string.IsNullOrEmpty(session))
				sessionLabel.Text =
					global::DataFeed.Resources.Forms.Common.NotAvailable;
			else
				sessionLabel.Text = session;

			// An open market with no session text uses the info colour instead of the open colour;
			// the caption and value labels below copy whatever colour the status label ends with.
			if (isOpen)
			{
				statusLabel.Text =
					global::DataFeed.Resources.Forms.Common.MarketOpen;

				if (string.IsNullOrEmpty(session))
					statusLabel.ForeColor = infoColor;
				else
					statusLabel.ForeColor = openColor;
			}
			else
			{
				statusLabel.ForeColor = closedColor;
				statusLabel.Text =
					global::DataFeed.Resources.Forms.Common.MarketClosed;
			}

			DateTime now = DateTime.Now;
			currentTimeLabel.Text = now.ToString("");

			currentTimeCaptionLabel.ForeColor = statusLabel.ForeColor;
			currentTimeLabel.ForeColor = statusLabel.ForeColor;
			sessionCaptionLabel.ForeColor = statusLabel.ForeColor;
			sessionLabel.ForeColor = statusLabel.ForeColor;

			sessionLabel.Visible = true;
			currentTimeCaptionLabel.Visible = true;

			currentTimeLabel.Visible = true;
			sessionCaptionLabel.Visible = true;
			statusLabel.Visible = true;

			// MinValue means no time was supplied, so the user's start and end inputs are left as
			// they are, as on the null-symbol path in RequestTradingHours.
			if (start != DateTime.MinValue)
				startInput.Value = start;

			if (end != DateTime.MinValue)
				endInput.Value = end;
		}

		/// <summary>
		/// A null symbol shows the unavailable state at once; otherwise the symbol is asked for
		/// today's hours and answers through OnTradingHours.
		/// </summary>
		private void RequestTradingHours(SymbolSelection symbol)
		{
			if (symbol == null)
			{
				ShowTradingHours(
					false,
					false,
					string.Empty,
					DateTime.MinValue,
					DateTime.MinValue);
				return;
			}

			symbol.GetTradingHours(
				DateTime.Now,
				new Action<TimeSpan, TimeSpan, bool>(OnTradingHours));
		}

		/// <summary>
		/// Never clears the underlying check box, so if underlying is null while the box is already
		/// checked, the box stays checked with SelectedSymbol null. The final call syncs enabled
		/// state and drops the underlying when the box is unchecked.
		/// </summary>
		public void SetSymbols(SymbolSelection symbol, SymbolSelection underlying)
		{
			PendingSymbol = symbol;
			SelectedSymbol = underlying;

			if (PendingSymbol != null)
			{
				symbolNameLabel.Text = PendingSymbol.Name;
				RequestTradingHours(PendingSymbol);
			}

			if (SelectedSymbol != null)
			{
				useUnderlyingCheckBox.Checked = true;
				underlyingNameLabel.Text = SelectedSymbol.Name;
			}

			OnUnderlyingCheckedChanged(null, null);
		}

		/// <summary>
		/// Works like SetSymbols, and also restores a saved time window.
		/// </summary>
		public void LoadSelection(
			SymbolSelection symbol,
			SymbolSelection underlying,
			TimeSpan start,
			TimeSpan end)
		{
			PendingSymbol = symbol;
			SelectedSymbol = underlying;

			if (PendingSymbol != null)
			{
				symbolNameLabel.Text = PendingSymbol.Name;
				RequestTradingHours(PendingSymbol);
			}

			if (SelectedSymbol != null)
			{
				useUnderlyingCheckBox.Checked = true;
				underlyingNameLabel.Text = SelectedSymbol.Name;
			}

			// The window is applied only when both times are real values. For example, start 09:30
			// with end zero leaves the check box and inputs untouched; this method never unchecks
			// the box.
			if (start != TimeSpan.MinValue &&
				start != TimeSpan.MaxValue &&
				start != TimeSpan.Zero &&
				end != TimeSpan.MinValue &&
				end != TimeSpan.MaxValue &&
				end != TimeSpan.Zero)
			{
				DateTime now = DateTime.Now;
				// Saved times are put on today's date because the inputs hold full DateTime
				// values, while StartTime and EndTime read only the time of day.
				startInput.Value = now.Date.Add(start);
				endInput.Value = now.Date.Add(end);
				useTimeCheckBox.Checked = true;
			}

			OnUnderlyingCheckedChanged(null, null);
			OnTimeCheckedChanged(null, null);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the four group rows (symbol, underlying, time window, hours) inside mainLayout
		/// and applies resource-based layout and text.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolSelectionControl));
			this.mainLayout = new beeUI.beeTableLayoutPanel();
			this.hoursGroup = new GroupPanel();
			this.hoursLayout = new beeUI.beeTableLayoutPanel();
			this.sessionLabel = new Label();
			this.sessionCaptionLabel = new Label();
			this.currentTimeLabel = new Label();
			this.currentTimeCaptionLabel = new Label();
			this.statusLabel = new Label();
			this.timeGroup = new GroupPanel();
			this.timeLayout = new beeUI.beeTableLayoutPanel();
			this.endInput = new DateTimeInput();
			this.endLabel = new Label();
			this.startLabel = new Label();
			this.useTimeLabel = new Label();
			this.useTimeCheckBox = new CheckBoxX();
			this.startInput = new DateTimeInput();
			this.underlyingGroup = new GroupPanel();
			this.underlyingLayout = new beeUI.beeTableLayoutPanel();
			this.useUnderlyingLabel = new Label();
			this.underlyingButtonLabel = new Label();
			this.underlyingCaptionLabel = new Label();
			this.underlyingNameLabel = new Label();
			this.useUnderlyingCheckBox = new CheckBoxX();
			this.selectUnderlyingButton = new ButtonX();
			this.symbolGroup = new GroupPanel();
			this.symbolLayout = new beeUI.beeTableLayoutPanel();
			this.symbolCaptionLabel = new Label();
			this.selectSymbolButton = new ButtonX();
			this.symbolNameCaptionLabel = new Label();
			this.symbolNameLabel = new Label();
			this.styleManagerAmbient = new StyleManagerAmbient(this.components);
			this.mainLayout.SuspendLayout();
			this.hoursGroup.SuspendLayout();
			this.hoursLayout.SuspendLayout();
			this.timeGroup.SuspendLayout();
			this.timeLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.endInput)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.startInput)).BeginInit();
			this.underlyingGroup.SuspendLayout();
			this.underlyingLayout.SuspendLayout();
			this.symbolGroup.SuspendLayout();
			this.symbolLayout.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainLayout
			// 
			resources.ApplyResources(this.mainLayout, "");
			this.mainLayout.Controls.Add(this.hoursGroup, 0, 3);
			this.mainLayout.Controls.Add(this.timeGroup, 0, 2);
			this.mainLayout.Controls.Add(this.underlyingGroup, 0, 1);
			this.mainLayout.Controls.Add(this.symbolGroup, 0, 0);
			this.mainLayout.Name = "";
			// 
			// hoursGroup
			// 
			this.hoursGroup.CanvasColor = Color.Empty;
			this.hoursGroup.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.hoursGroup.Controls.Add(this.hoursLayout);
			this.hoursGroup.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.hoursGroup, "");
			this.hoursGroup.Name = "";
			this.hoursGroup.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.hoursGroup.Style.BackColorGradientAngle = 90;
			this.hoursGroup.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.hoursGroup.Style.BorderBottom = eStyleBorderType.Solid;
			this.hoursGroup.Style.BorderBottomWidth = 1;
			this.hoursGroup.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.hoursGroup.Style.BorderLeft = eStyleBorderType.Solid;
			this.hoursGroup.Style.BorderLeftWidth = 1;
			this.hoursGroup.Style.BorderRight = eStyleBorderType.Solid;
			this.hoursGroup.Style.BorderRightWidth = 1;
			this.hoursGroup.Style.BorderTop = eStyleBorderType.Solid;
			this.hoursGroup.Style.BorderTopWidth = 1;
			this.hoursGroup.Style.CornerDiameter = 4;
			this.hoursGroup.Style.CornerType = eCornerType.Rounded;
			this.hoursGroup.Style.TextAlignment = eStyleTextAlignment.Center;
			this.hoursGroup.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.hoursGroup.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.hoursGroup.StyleMouseDown.CornerType = eCornerType.Square;
			this.hoursGroup.StyleMouseOver.CornerType = eCornerType.Square;
			// 
			// hoursLayout
			// 
			this.hoursLayout.BackColor = ChartSourceAssetsSettingsPanel.ResolveStatusColor(206, '\u00A0');
			resources.ApplyResources(this.hoursLayout, "");
			this.hoursLayout.Controls.Add(this.sessionLabel, 1, 2);
			this.hoursLayout.Controls.Add(this.sessionCaptionLabel, 0, 2);
			this.hoursLayout.Controls.Add(this.currentTimeLabel, 1, 1);
			this.hoursLayout.Controls.Add(this.currentTimeCaptionLabel, 0, 1);
			this.hoursLayout.Controls.Add(this.statusLabel, 0, 0);
			this.hoursLayout.Name = "";
			// 
			// sessionLabel
			// 
			resources.ApplyResources(this.sessionLabel, "");
			this.sessionLabel.Name = "";
			// 
			// sessionCaptionLabel
			// 
			resources.ApplyResources(this.sessionCaptionLabel, "");
			this.sessionCaptionLabel.Name = "";
			// 
			// currentTimeLabel
			// 
			resources.ApplyResources(this.currentTimeLabel, "");
			this.currentTimeLabel.Name = "";
			// 
			// currentTimeCaptionLabel
			// 
			resources.ApplyResources(this.currentTimeCaptionLabel, "");
			this.currentTimeCaptionLabel.Name = "";
			// 
			// statusLabel
			// 
			resources.ApplyResources(this.statusLabel, "");
			this.hoursLayout.SetColumnSpan(this.statusLabel, 2);
			this.styleManagerAmbient.SetEnableAmbientSettings(this.statusLabel, eAmbientSettings.BackColor | eAmbientSettings.ForeColor);
			this.statusLabel.ForeColor = Color.LightGreen;
			this.statusLabel.Name = "";
			// 
			// timeGroup
			// 
			this.timeGroup.CanvasColor = Color.Empty;
			this.timeGroup.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.timeGroup.Controls.Add(this.timeLayout);
			this.timeGroup.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.timeGroup, "");
			this.timeGroup.Name = "";
			this.timeGroup.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.timeGroup.Style.BackColorGradientAngle = 90;
			this.timeGroup.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.timeGroup.Style.BorderBottom = eStyleBorderType.Solid;
			this.timeGroup.Style.BorderBottomWidth = 1;
			this.timeGroup.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.timeGroup.Style.BorderLeft = eStyleBorderType.Solid;
			this.timeGroup.Style.BorderLeftWidth = 1;
			this.timeGroup.Style.BorderRight = eStyleBorderType.Solid;
			this.timeGroup.Style.BorderRightWidth = 1;
			this.timeGroup.Style.BorderTop = eStyleBorderType.Solid;
			this.timeGroup.Style.BorderTopWidth = 1;
			this.timeGroup.Style.CornerDiameter = 4;
			this.timeGroup.Style.CornerType = eCornerType.Rounded;
			this.timeGroup.Style.TextAlignment = eStyleTextAlignment.Center;
			this.timeGroup.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.timeGroup.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.timeGroup.StyleMouseDown.CornerType = eCornerType.Square;
			this.timeGroup.StyleMouseOver.CornerType = eCornerType.Square;
			// 
			// timeLayout
			// 
			this.timeLayout.BackColor = ChartSourceAssetsSettingsPanel.ResolveStatusColor(247, '\u0099');
			resources.ApplyResources(this.timeLayout, "");
			this.timeLayout.Controls.Add(this.endInput, 1, 2);
			this.timeLayout.Controls.Add(this.endLabel, 0, 2);
			this.timeLayout.Controls.Add(this.startLabel, 0, 1);
			this.timeLayout.Controls.Add(this.useTimeLabel, 0, 0);
			this.timeLayout.Controls.Add(this.useTimeCheckBox, 1, 0);
			this.timeLayout.Controls.Add(this.startInput, 1, 1);
			this.timeLayout.Name = "";
			// 
			// endInput
			// 
			this.endInput.BackgroundStyle.Class = "";
			this.endInput.BackgroundStyle.CornerType = eCornerType.Square;
			this.endInput.ButtonDropDown.Shortcut = eShortcut.AltDown;
			resources.ApplyResources(this.endInput, "");
			this.endInput.Format = eDateTimePickerFormat.Time;
			this.endInput.IsPopupCalendarOpen = false;
			this.endInput.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
			this.endInput.MonthCalendar.CalendarDimensions = new Size(1, 1);
			this.endInput.MonthCalendar.ClearButtonVisible = true;
			this.endInput.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.BarBackground2;
			this.endInput.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
			this.endInput.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.BarBackground;
			this.endInput.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Solid;
			this.endInput.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.BarDockedBorder;
			this.endInput.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
			this.endInput.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
			this.endInput.MonthCalendar.DisplayMonth = new DateTime(2018, 1, 1, 0, 0, 0, 0);
			this.endInput.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
			this.endInput.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.endInput.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
			this.endInput.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.endInput.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
			this.endInput.MonthCalendar.TodayButtonVisible = true;
			this.endInput.MonthCalendar.Visible = false;
			this.endInput.Name = "";
			this.endInput.ShowUpDown = true;
			this.endInput.Style = eDotNetBarStyle.StyleManagerControlled;
			this.endInput.Value = new DateTime(2018, 1, 23, 17, 30, 8, 0);
			// 
			// endLabel
			// 
			resources.ApplyResources(this.endLabel, "");
			this.endLabel.Name = "";
			// 
			// startLabel
			// 
			resources.ApplyResources(this.startLabel, "");
			this.startLabel.Name = "";
			// 
			// useTimeLabel
			// 
			resources.ApplyResources(this.useTimeLabel, "");
			this.useTimeLabel.Name = "";
			// 
			// useTimeCheckBox
			// 
			this.useTimeCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
			resources.ApplyResources(this.useTimeCheckBox, "");
			this.useTimeCheckBox.Name = "";
			this.useTimeCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// startInput
			// 
			this.startInput.BackgroundStyle.Class = "";
			this.startInput.BackgroundStyle.CornerType = eCornerType.Square;
			this.startInput.ButtonDropDown.Shortcut = eShortcut.AltDown;
			resources.ApplyResources(this.startInput, "");
			this.startInput.Format = eDateTimePickerFormat.Time;
			this.startInput.IsPopupCalendarOpen = false;
			this.startInput.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
			this.startInput.MonthCalendar.CalendarDimensions = new Size(1, 1);
			this.startInput.MonthCalendar.ClearButtonVisible = true;
			this.startInput.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.BarBackground2;
			this.startInput.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
			this.startInput.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.BarBackground;
			this.startInput.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Solid;
			this.startInput.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.BarDockedBorder;
			this.startInput.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
			this.startInput.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
			this.startInput.MonthCalendar.DisplayMonth = new DateTime(2018, 1, 1, 0, 0, 0, 0);
			this.startInput.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
			this.startInput.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.startInput.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
			this.startInput.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.startInput.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
			this.startInput.MonthCalendar.TodayButtonVisible = true;
			this.startInput.MonthCalendar.Visible = false;
			this.startInput.Name = "";
			this.startInput.ShowUpDown = true;
			this.startInput.Style = eDotNetBarStyle.StyleManagerControlled;
			this.startInput.Value = new DateTime(2018, 1, 23, 17, 30, 8, 0);
			// 
			// underlyingGroup
			// 
			this.underlyingGroup.CanvasColor = Color.Empty;
			this.underlyingGroup.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.underlyingGroup.Controls.Add(this.underlyingLayout);
			this.underlyingGroup.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.underlyingGroup, "");
			this.underlyingGroup.Name = "";
			this.underlyingGroup.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.underlyingGroup.Style.BackColorGradientAngle = 90;
			this.underlyingGroup.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.underlyingGroup.Style.BorderBottom = eStyleBorderType.Solid;
			this.underlyingGroup.Style.BorderBottomWidth = 1;
			this.underlyingGroup.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.underlyingGroup.Style.BorderLeft = eStyleBorderType.Solid;
			this.underlyingGroup.Style.BorderLeftWidth = 1;
			this.underlyingGroup.Style.BorderRight = eStyleBorderType.Solid;
			this.underlyingGroup.Style.BorderRightWidth = 1;
			this.underlyingGroup.Style.BorderTop = eStyleBorderType.Solid;
			this.underlyingGroup.Style.BorderTopWidth = 1;
			this.underlyingGroup.Style.CornerDiameter = 4;
			this.underlyingGroup.Style.CornerType = eCornerType.Rounded;
			this.underlyingGroup.Style.TextAlignment = eStyleTextAlignment.Center;
			this.underlyingGroup.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.underlyingGroup.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.underlyingGroup.StyleMouseDown.CornerType = eCornerType.Square;
			this.underlyingGroup.StyleMouseOver.CornerType = eCornerType.Square;
			// 
			// underlyingLayout
			// 
			this.underlyingLayout.BackColor = Color.Transparent;
			resources.ApplyResources(this.underlyingLayout, "");
			this.underlyingLayout.Controls.Add(this.useUnderlyingLabel, 0, 0);
			this.underlyingLayout.Controls.Add(this.underlyingButtonLabel, 0, 1);
			this.underlyingLayout.Controls.Add(this.underlyingCaptionLabel, 0, 2);
			this.underlyingLayout.Controls.Add(this.underlyingNameLabel, 1, 2);
			this.underlyingLayout.Controls.Add(this.useUnderlyingCheckBox, 1, 0);
			this.underlyingLayout.Controls.Add(this.selectUnderlyingButton, 1, 1);
			this.underlyingLayout.Name = "";
			// 
			// useUnderlyingLabel
			// 
			resources.ApplyResources(this.useUnderlyingLabel, "");
			this.useUnderlyingLabel.Name = "";
			// 
			// underlyingButtonLabel
			// 
			resources.ApplyResources(this.underlyingButtonLabel, "");
			this.underlyingButtonLabel.Name = "";
			// 
			// underlyingCaptionLabel
			// 
			resources.ApplyResources(this.underlyingCaptionLabel, "");
			this.underlyingCaptionLabel.Name = "";
			// 
			// underlyingNameLabel
			// 
			resources.ApplyResources(this.underlyingNameLabel, "");
			this.styleManagerAmbient.SetEnableAmbientSettings(this.underlyingNameLabel, eAmbientSettings.BackColor | eAmbientSettings.ForeColor);
			this.underlyingNameLabel.Name = "";
			// 
			// useUnderlyingCheckBox
			// 
			this.useUnderlyingCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
			resources.ApplyResources(this.useUnderlyingCheckBox, "");
			this.useUnderlyingCheckBox.Name = "";
			this.useUnderlyingCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// selectUnderlyingButton
			// 
			this.selectUnderlyingButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.selectUnderlyingButton, "");
			this.selectUnderlyingButton.Name = "";
			this.selectUnderlyingButton.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// symbolGroup
			// 
			this.symbolGroup.CanvasColor = Color.Empty;
			this.symbolGroup.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.symbolGroup.Controls.Add(this.symbolLayout);
			this.symbolGroup.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.symbolGroup, "");
			this.symbolGroup.Name = "";
			this.symbolGroup.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.symbolGroup.Style.BackColorGradientAngle = 90;
			this.symbolGroup.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.symbolGroup.Style.BorderBottom = eStyleBorderType.Solid;
			this.symbolGroup.Style.BorderBottomWidth = 1;
			this.symbolGroup.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.symbolGroup.Style.BorderLeft = eStyleBorderType.Solid;
			this.symbolGroup.Style.BorderLeftWidth = 1;
			this.symbolGroup.Style.BorderRight = eStyleBorderType.Solid;
			this.symbolGroup.Style.BorderRightWidth = 1;
			this.symbolGroup.Style.BorderTop = eStyleBorderType.Solid;
			this.symbolGroup.Style.BorderTopWidth = 1;
			this.symbolGroup.Style.CornerDiameter = 4;
			this.symbolGroup.Style.CornerType = eCornerType.Rounded;
			this.symbolGroup.Style.TextAlignment = eStyleTextAlignment.Center;
			this.symbolGroup.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.symbolGroup.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.symbolGroup.StyleMouseDown.CornerType = eCornerType.Square;
			this.symbolGroup.StyleMouseOver.CornerType = eCornerType.Square;
			// 
			// symbolLayout
			// 
			resources.ApplyResources(this.symbolLayout, "");
			this.symbolLayout.Controls.Add(this.symbolCaptionLabel, 1, 0);
			this.symbolLayout.Controls.Add(this.selectSymbolButton, 2, 0);
			this.symbolLayout.Controls.Add(this.symbolNameCaptionLabel, 1, 1);
			this.symbolLayout.Controls.Add(this.symbolNameLabel, 2, 1);
			this.symbolLayout.Name = "";
			// 
			// symbolCaptionLabel
			// 
			resources.ApplyResources(this.symbolCaptionLabel, "");
			this.symbolCaptionLabel.Name = "";
			// 
			// selectSymbolButton
			// 
			this.selectSymbolButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.selectSymbolButton, "");
			this.selectSymbolButton.Name = "";
			this.selectSymbolButton.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// symbolNameCaptionLabel
			// 
			resources.ApplyResources(this.symbolNameCaptionLabel, "");
			this.symbolNameCaptionLabel.Name = "";
			// 
			// symbolNameLabel
			// 
			resources.ApplyResources(this.symbolNameLabel, "");
			this.styleManagerAmbient.SetEnableAmbientSettings(this.symbolNameLabel, eAmbientSettings.BackColor | eAmbientSettings.ForeColor);
			this.symbolNameLabel.Name = "";
			// 
			// SymbolSelectionControl
			// 
			resources.ApplyResources(this, "");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.mainLayout);
			this.DoubleBuffered = true;
			this.Name = "";
			this.mainLayout.ResumeLayout(false);
			this.hoursGroup.ResumeLayout(false);
			this.hoursLayout.ResumeLayout(false);
			this.hoursLayout.PerformLayout();
			this.timeGroup.ResumeLayout(false);
			this.timeLayout.ResumeLayout(false);
			this.timeLayout.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.endInput)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.startInput)).EndInit();
			this.underlyingGroup.ResumeLayout(false);
			this.underlyingLayout.ResumeLayout(false);
			this.underlyingLayout.PerformLayout();
			this.symbolGroup.ResumeLayout(false);
			this.symbolLayout.ResumeLayout(false);
			this.symbolLayout.PerformLayout();
			this.ResumeLayout(false);
		}

		private void RaiseStatusChanged(object sender, EventArgs e)
		{
			// Copying the delegate first means a handler removed after the null check cannot make
			// the call fail.
			EventHandler handler = StatusChanged;
			if (handler == null)
				return;

			handler(this, EventArgs.Empty);
		}

		private void RaiseSettingsChanged(object sender, EventArgs e)
		{
			EventHandler handler = SettingsChanged;
			if (handler == null)
				return;

			handler(this, EventArgs.Empty);
		}

		/// <summary>
		/// Builds a snapshot and hands it to the UI through the message queue; nothing is built
		/// once the control is disposed.
		/// </summary>
		private void OnTradingHours(TimeSpan begin, TimeSpan end, bool isOpen)
		{
			if (IsDisposed)
				return;

			DateTime now = DateTime.Now;

			SettingsSnapshot snapshot = new SettingsSnapshot();
			snapshot.HasStart = true;
			snapshot.HasEnd = isOpen;
			// Uses only the hour and minute components on today's date. For example, a begin of
			// 09:30:45 becomes 09:30:00 today, and any days part of the TimeSpan is ignored.
			snapshot.Start = new DateTime(now.Year, now.Month, now.Day, begin.Hours, begin.Minutes, 0, 0);
			snapshot.End = new DateTime(now.Year, now.Month, now.Day, end.Hours, end.Minutes, 0, 0);
			snapshot.Label = string.Format(
				"",
				snapshot.Start.ToString(""),
				snapshot.End.ToString(""));

			// Stores first and posts second, so the message handler finds the snapshot when it
			// runs.
			pendingSnapshot.Value = snapshot;
			UIExtensions.PostMessage(handleRef, WM_UPDATE_HOURS, IntPtr.Zero, IntPtr.Zero);
		}

		/// <summary>
		/// Plain carrier for one trading-hours result from OnTradingHours to ProcessPendingHours.
		/// </summary>
		private sealed class SettingsSnapshot
		{
			public bool HasStart;
			public bool HasEnd;
			public string Label;
			public DateTime Start;
			public DateTime End;
		}
	}
}
