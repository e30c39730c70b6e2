/*
 * Builds a Windows Forms panel for choosing a primary chart symbol, an optional secondary symbol
 * and an optional daily time range, and shows today's trading hours for the primary symbol. Both
 * symbol buttons use the same path: ask DataManager for a data feed, ask that feed to pick
 * symbols, and keep only the first one returned. Choosing a primary symbol starts an asynchronous
 * trading hours request. Its callback stores the result in m_PendingTradingHours and posts a
 * private window message, and WndProc then applies the result on the UI thread through
 * ProcessPendingTradingHours and UpdateTradingHours. The window handle is created in the
 * constructor so that this message path works before the control is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DataFeed;
using DataFeed.Resources.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;

namespace AssetChartSettings
{
    internal sealed class SymbolSelectionController : UserControl
    {
        // Posted by the trading hours callback so the result is shown on the UI thread.
        private const int WmTradingHoursReceived = 0x0401;

        /// <summary>
        /// Hands results from the trading hours callback to the UI thread. The callback writes it
        /// and ProcessPendingTradingHours reads it after the posted message arrives.
        /// </summary>
        private readonly calneVo.ThreadSafeObject<TradingHoursInfo> m_PendingTradingHours;
        /// <summary>
        /// The three status colours get placeholder values in the constructor, and
        /// InitializeControls replaces them based on how bright the theme canvas is.
        /// </summary>
        private Color m_WarningColor;
        private Color m_OpenColor;
        private Color m_ClosedColor;
        private SymbolSelection m_SelectedSymbol;
        private SymbolSelection m_SecondarySymbol;
        private bool m_TimeRangeEnabled;
        /// <summary>
        /// Captured once in the constructor so that the trading hours callback can post to this
        /// window without reading Handle itself.
        /// </summary>
        private HandleRef m_HandleRef;

        private IContainer components;
        private beeUI.beeTableLayoutPanel tblMain;
        private GroupPanel grpSymbol;
        private beeUI.beeTableLayoutPanel tblSymbol;
        private Label lblSymbolCaption;
        private ButtonX btnSelectSymbol;
        private Label lblSelectedSymbolCaption;
        private Label lblSelectedSymbol;
        private GroupPanel grpSecondarySymbol;
        private beeUI.beeTableLayoutPanel tblSecondarySymbol;
        private Label lblSecondarySymbolCaption;
        private CheckBoxX chkSecondarySymbol;
        private Label lblSelectSecondaryCaption;
        private ButtonX btnSelectSecondarySymbol;
        private Label lblSelectedSecondaryCaption;
        private Label lblSelectedSecondarySymbol;
        private GroupPanel grpTimeRange;
        private beeUI.beeTableLayoutPanel tblTimeRange;
        private Label lblTimeRange;
        private CheckBoxX chkTimeRange;
        private Label lblStartTime;
        private DateTimeInput dtStartTime;
        private Label lblEndTime;
        private DateTimeInput dtEndTime;
        private GroupPanel grpTradingHours;
        private beeUI.beeTableLayoutPanel tblTradingHours;
        private Label lblTradingStatus;
        private Label lblTradingDateCaption;
        private Label lblTradingDateValue;
        private Label lblTradingHoursCaption;
        private Label lblTradingHoursValue;
        private StyleManagerAmbient styleManagerAmbient;

        /// <summary>
        /// Raised when the navigation helper reports the accept key on any of the input controls
        /// registered in InitializeControls.
        /// </summary>
        public event EventHandler AcceptRequested;

        /// <summary>
        /// Raised when the navigation helper reports the cancel key on those same controls.
        /// </summary>
        public event EventHandler CancelRequested;

        public SymbolSelection SelectedSymbol
        {
            get
            {
                return this.m_SelectedSymbol;
            }
            private set
            {
                this.m_SelectedSymbol = value;
            }
        }

        public SymbolSelection SecondarySymbol
        {
            get
            {
                return this.m_SecondarySymbol;
            }
            private set
            {
                this.m_SecondarySymbol = value;
            }
        }

        /// <summary>
        /// Returns only the time of day from the picker. When the range is unchecked it returns
        /// TimeSpan.Zero, which the four-argument SetSymbols also reads as "no range".
        /// </summary>
        public TimeSpan StartTime
        {
            get
            {
                if (this.chkTimeRange.Checked)
                    return this.dtStartTime.Value.TimeOfDay;
                return TimeSpan.Zero;
            }
        }

        public TimeSpan EndTime
        {
            get
            {
                if (this.chkTimeRange.Checked)
                    return this.dtEndTime.Value.TimeOfDay;
                return TimeSpan.Zero;
            }
        }

        /// <summary>
        /// True once a primary symbol is set, either by the select button or by SetSymbols with a
        /// non-null symbol.
        /// </summary>
        public bool HasSelection
        {
            get
            {
                return this.SelectedSymbol != null;
            }
        }

        public bool TimeRangeEnabled
        {
            get
            {
                return true;
            }
            // Also enables or disables the range check box, then reruns the range handler. Because
            // that handler requires the check box to be enabled, disabling the range greys out the
            // time pickers even when the box is still checked.
            set
            {
                this.m_TimeRangeEnabled = value;
                this.lblTimeRange.Enabled = value;
                this.chkTimeRange.Enabled = value;
                this.OnTimeRangeCheckedChanged(null, null);
            }
        }

        /// <summary>
        /// The handle must exist before m_HandleRef is taken, and InitializeControls runs last
        /// because it reads the theme and sets control state that the designer code has just
        /// created.
        /// </summary>
        public SymbolSelectionController()
        {
            this.m_PendingTradingHours = new calneVo.ThreadSafeObject<TradingHoursInfo>(null);
            this.m_OpenColor = Color.LimeGreen;
            this.m_ClosedColor = Color.Red;
            this.m_WarningColor = Color.FromArgb(255, 223, 127);
            this.m_TimeRangeEnabled = true;
            this.InitializeComponent();
            if (!this.IsHandleCreated)
                this.CreateHandle();
            this.m_HandleRef = new HandleRef(this, this.Handle);
            this.InitializeControls();
        }

        /// <summary>
        /// Wires the event handlers, makes the group and table backgrounds transparent, and picks
        /// colours to suit the theme. It then resets every input to the "nothing chosen" state.
        /// </summary>
        private void InitializeControls()
        {
            this.chkSecondarySymbol.CheckedChanged += this.OnSecondarySymbolCheckedChanged;
            this.chkTimeRange.CheckedChanged += this.OnTimeRangeCheckedChanged;
            this.btnSelectSymbol.Click += this.OnSelectSymbolClick;
            this.btnSelectSecondarySymbol.Click += this.OnSelectSecondarySymbolClick;

            this.SelectedSymbol = null;
            this.SecondarySymbol = null;

            this.grpTimeRange.BackColor = Color.Transparent;
            this.grpTimeRange.CanvasColor = Color.Transparent;
            this.grpSecondarySymbol.BackColor = Color.Transparent;
            this.grpSecondarySymbol.CanvasColor = Color.Transparent;
            this.grpSymbol.BackColor = Color.Transparent;
            this.grpSymbol.CanvasColor = Color.Transparent;
            this.grpTradingHours.BackColor = Color.Transparent;
            this.grpTradingHours.CanvasColor = Color.Transparent;
            this.tblMain.BackColor = Color.Transparent;
            this.tblSecondarySymbol.BackColor = Color.Transparent;
            this.tblSymbol.BackColor = Color.Transparent;
            this.tblTimeRange.BackColor = Color.Transparent;
            this.tblTradingHours.BackColor = Color.Transparent;

            MetroColorGeneratorParameters colorParameters = StyleManager.MetroColorGeneratorParameters;
            Color canvasColor = ColorScheme.GetColor(colorParameters.CanvasColor);
            // GetBrightness returns a value from 0 to 1, so this scales it to 0..255. For example,
            // a brightness of 0.8 gives 204, which is above 127 and counts as a light canvas, so
            // the darker DarkOrange and Green are used. A dark canvas gets pale yellow and
            // LimeGreen instead.
            int canvasBrightness = (int)(canvasColor.GetBrightness() * 255f);

            this.m_WarningColor = canvasBrightness > 127 ? Color.DarkOrange : Color.FromArgb(255, 255, 192);
            this.lblSelectedSymbol.ForeColor = this.m_WarningColor;
            this.lblSelectedSecondarySymbol.ForeColor = this.m_WarningColor;
            this.m_OpenColor = canvasBrightness > 127 ? Color.Green : Color.LimeGreen;
            this.m_ClosedColor = Color.Red;

            DateTime now = DateTime.Now;
            // Both pickers start at midnight today, which replaces the design-time values set in
            // InitializeComponent.
            this.dtStartTime.Value = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0, 0);
            this.dtEndTime.Value = this.dtStartTime.Value;
            this.lblTimeRange.Enabled = true;
            this.chkTimeRange.Enabled = true;
            this.chkTimeRange.Checked = false;
            this.lblTradingStatus.Text = string.Empty;
            this.lblTradingDateValue.Text = string.Empty;
            this.lblTradingHoursValue.Text = string.Empty;
            this.lblSelectedSymbol.Text = frmSelectChart.NoSymbolSelected;
            this.lblSelectedSecondarySymbol.Text = frmSelectChart.NoSymbolSelected;
            this.chkSecondarySymbol.Checked = false;
            // The handlers are called directly because setting Checked to false when it is already
            // false raises no CheckedChanged event. Without these calls the dependent controls
            // could stay enabled.
            this.OnSecondarySymbolCheckedChanged(null, null);
            this.OnTimeRangeCheckedChanged(null, null);

            // Registers the six input controls with the shared navigation helper so that the
            // accept and cancel keys on any of them reach OnAcceptKey and OnCancelKey.
            beeUI.Globals.SetupNavigationKeys(
                new Control[] { this.btnSelectSymbol, this.chkSecondarySymbol, this.btnSelectSecondarySymbol, this.chkTimeRange, this.dtStartTime, this.dtEndTime },
                new EventHandler(this.OnAcceptKey),
                new EventHandler(this.OnCancelKey));
        }

        protected override void WndProc(ref Message message)
        {
            // The private message is handled here and not passed to the base class.
            if (message.Msg == WmTradingHoursReceived)
            {
                this.ProcessPendingTradingHours();
                return;
            }
            base.WndProc(ref message);
        }

        /// <summary>
        /// If no feed is chosen, or the feed returns null, an empty list or a null first entry,
        /// nothing changes. Otherwise only the first symbol is kept, and trading hours are
        /// requested for it.
        /// </summary>
        private void OnSelectSymbolClick(object sender, EventArgs e)
        {
            SymbolSelection current = this.SelectedSymbol;
            IDataFeed dataFeed = DataManager.SelectDataFeed(current) as IDataFeed;
            if (dataFeed == null)
                return;
            List<SymbolSelection> symbols = dataFeed.SelectSymbols(SymbolSelectionFlags.None, current, null) as List<SymbolSelection>;
            if (symbols == null || symbols.Count < 1 || symbols[0] == null)
                return;
            this.SelectedSymbol = symbols[0];
            this.lblSelectedSymbol.Text = symbols[0].Name;
            this.RequestTradingHours(this.SelectedSymbol);
            // While no secondary symbol is in use, the secondary label repeats the primary name,
            // but SecondarySymbol itself stays null.
            if (!this.chkSecondarySymbol.Checked || this.SecondarySymbol == null)
                this.lblSelectedSecondarySymbol.Text = this.SelectedSymbol.Name;
        }

        /// <summary>
        /// Works like the primary selection, except that no trading hours are requested for the
        /// secondary symbol.
        /// </summary>
        private void OnSelectSecondarySymbolClick(object sender, EventArgs e)
        {
            SymbolSelection current = this.SecondarySymbol;
            IDataFeed dataFeed = DataManager.SelectDataFeed(current) as IDataFeed;
            if (dataFeed == null)
                return;
            List<SymbolSelection> symbols = dataFeed.SelectSymbols(SymbolSelectionFlags.None, current, null) as List<SymbolSelection>;
            if (symbols == null || symbols.Count < 1 || symbols[0] == null)
                return;
            this.SecondarySymbol = symbols[0];
            this.lblSelectedSecondarySymbol.Text = symbols[0].Name;
        }

        private void OnSecondarySymbolCheckedChanged(object sender, EventArgs e)
        {
            this.lblSelectedSecondaryCaption.Enabled = this.chkSecondarySymbol.Checked;
            this.lblSelectSecondaryCaption.Enabled = this.chkSecondarySymbol.Checked;
            this.btnSelectSecondarySymbol.Enabled = this.chkSecondarySymbol.Checked;
            // Unchecking discards the secondary symbol, but the label keeps the last name it
            // showed.
            if (!this.chkSecondarySymbol.Checked)
                this.SecondarySymbol = null;
        }

        private void OnTimeRangeCheckedChanged(object sender, EventArgs e)
        {
            bool enabled = this.chkTimeRange.Checked && this.chkTimeRange.Enabled;
            this.lblStartTime.Enabled = enabled;
            this.lblEndTime.Enabled = enabled;
            this.dtStartTime.Enabled = enabled;
            this.dtEndTime.Enabled = enabled;
        }

        private void ProcessPendingTradingHours()
        {
            TradingHoursInfo info = null;
            // The condition delegate always returns true. The update delegate copies the stored
            // value into info and returns null. If info is still null afterwards, for example
            // because an earlier message already used the value, nothing is redrawn.
            this.m_PendingTradingHours.TestAndSet(pending => true, pending =>
            {
                info = pending;
                return null;
            });
            if (info == null)
                return;
            this.UpdateTradingHours(info.HasTradingHours, info.IsTradingDay, info.Text, info.Start, info.End);
        }

        /// <summary>
        /// With no hours available, only a warning status line is shown. Otherwise the status,
        /// today's date and the hours text are shown, all in one colour: green on a trading day
        /// with hours text, warning colour on a trading day with empty text, and red on a
        /// non-trading day.
        /// </summary>
        private void UpdateTradingHours(bool hasTradingHours, bool isTradingDay, string hoursText, DateTime start, DateTime end)
        {
            if (!hasTradingHours)
            {
                this.lblTradingHoursValue.Visible = false;
                this.lblTradingDateCaption.Visible = false;
                this.lblTradingDateValue.Visible = false;
                this.lblTradingHoursCaption.Visible = false;
                this.lblTradingStatus.ForeColor = this.m_WarningColor;
                this.lblTradingStatus.Text = Common.TradingHoursUnavailable;
                this.lblTradingStatus.Visible = true;
                return;
            }

            if (string.IsNullOrEmpty(hoursText))
                this.lblTradingHoursValue.Text = Common.NotAvailable;
            else
                this.lblTradingHoursValue.Text = hoursText;

            if (isTradingDay)
            {
                this.lblTradingStatus.Text = Common.TradingDay;
                this.lblTradingStatus.ForeColor = string.IsNullOrEmpty(hoursText) ? this.m_WarningColor : this.m_OpenColor;
            }
            else
            {
                this.lblTradingStatus.ForeColor = this.m_ClosedColor;
                this.lblTradingStatus.Text = Common.NoTradingDay;
            }

            DateTime today = DateTime.Now;
            // The date label always shows the current local date, formatted with a pattern looked
            // up from SymbolSelectionForm.
            this.lblTradingDateValue.Text = today.ToString(SymbolSelectionForm.LookupString(101543369, 8, null));
            this.lblTradingDateCaption.ForeColor = this.lblTradingStatus.ForeColor;
            this.lblTradingDateValue.ForeColor = this.lblTradingStatus.ForeColor;
            this.lblTradingHoursCaption.ForeColor = this.lblTradingStatus.ForeColor;
            this.lblTradingHoursValue.ForeColor = this.lblTradingStatus.ForeColor;
            this.lblTradingHoursValue.Visible = true;
            this.lblTradingDateCaption.Visible = true;
            this.lblTradingDateValue.Visible = true;
            this.lblTradingHoursCaption.Visible = true;
            this.lblTradingStatus.Visible = true;

            // DateTime.MinValue means "no time given". Any other value overwrites whatever time
            // the user has entered in the pickers.
            if (start != DateTime.MinValue)
                this.dtStartTime.Value = start;
            if (end != DateTime.MinValue)
                this.dtEndTime.Value = end;
        }

        /// <summary>
        /// A null symbol shows the "unavailable" state straight away. Otherwise the result arrives
        /// later through OnTradingHoursReceived.
        /// </summary>
        private void RequestTradingHours(SymbolSelection symbol)
        {
            if (symbol == null)
            {
                this.UpdateTradingHours(false, false, string.Empty, DateTime.MinValue, DateTime.MinValue);
                return;
            }
            symbol.GetTradingHours(DateTime.Now, new Action<TimeSpan, TimeSpan, bool>(this.OnTradingHoursReceived));
        }

        /// <summary>
        /// A null primary leaves the primary label and the trading hours panel as they were. A null
        /// secondary does not uncheck the box, so the final handler call keeps SecondarySymbol null
        /// only if the box was already unchecked.
        /// </summary>
        public void SetSymbols(SymbolSelection symbol, SymbolSelection secondarySymbol)
        {
            this.SelectedSymbol = symbol;
            this.SecondarySymbol = secondarySymbol;
            if (this.SelectedSymbol != null)
            {
                this.lblSelectedSymbol.Text = this.SelectedSymbol.Name;
                this.RequestTradingHours(this.SelectedSymbol);
            }
            if (this.SecondarySymbol != null)
            {
                this.chkSecondarySymbol.Checked = true;
                this.lblSelectedSecondarySymbol.Text = this.SecondarySymbol.Name;
            }
            this.OnSecondarySymbolCheckedChanged(null, null);
        }

        public void SetSymbols(SymbolSelection symbol, SymbolSelection secondarySymbol, TimeSpan startTime, TimeSpan endTime)
        {
            this.SelectedSymbol = symbol;
            this.SecondarySymbol = secondarySymbol;
            if (this.SelectedSymbol != null)
            {
                this.lblSelectedSymbol.Text = this.SelectedSymbol.Name;
                this.RequestTradingHours(this.SelectedSymbol);
            }
            if (this.SecondarySymbol != null)
            {
                this.chkSecondarySymbol.Checked = true;
                this.lblSelectedSecondarySymbol.Text = this.SecondarySymbol.Name;
            }
            // A range is applied only when neither bound is zero, MinValue or MaxValue. For
            // example, 09:30 and 16:00 set the pickers to today at 09:30 and 16:00 and check the
            // box. A real midnight start counts as "no range" and is ignored.
            if (startTime != TimeSpan.MinValue && startTime != TimeSpan.MaxValue && startTime != TimeSpan.Zero
                && endTime != TimeSpan.MinValue && endTime != TimeSpan.MaxValue && endTime != TimeSpan.Zero)
            {
                DateTime now = DateTime.Now;
                this.dtStartTime.Value = now.Date.Add(startTime);
                this.dtEndTime.Value = now.Date.Add(endTime);
                this.chkTimeRange.Checked = true;
            }
            this.OnSecondarySymbolCheckedChanged(null, null);
            this.OnTimeRangeCheckedChanged(null, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out four group panels down tblMain: primary symbol in row 0, secondary symbol in
        /// row 1, time range in row 2 and trading hours in row 3. Each has its own inner table, and
        /// the time pickers show only the time.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SymbolSelectionController));
            this.tblMain = new beeUI.beeTableLayoutPanel();
            this.grpTradingHours = new GroupPanel();
            this.tblTradingHours = new beeUI.beeTableLayoutPanel();
            this.lblTradingHoursValue = new Label();
            this.lblTradingHoursCaption = new Label();
            this.lblTradingDateValue = new Label();
            this.lblTradingDateCaption = new Label();
            this.lblTradingStatus = new Label();
            this.grpTimeRange = new GroupPanel();
            this.tblTimeRange = new beeUI.beeTableLayoutPanel();
            this.dtEndTime = new DateTimeInput();
            this.lblEndTime = new Label();
            this.lblStartTime = new Label();
            this.lblTimeRange = new Label();
            this.chkTimeRange = new CheckBoxX();
            this.dtStartTime = new DateTimeInput();
            this.grpSecondarySymbol = new GroupPanel();
            this.tblSecondarySymbol = new beeUI.beeTableLayoutPanel();
            this.lblSecondarySymbolCaption = new Label();
            this.lblSelectSecondaryCaption = new Label();
            this.lblSelectedSecondaryCaption = new Label();
            this.lblSelectedSecondarySymbol = new Label();
            this.chkSecondarySymbol = new CheckBoxX();
            this.btnSelectSecondarySymbol = new ButtonX();
            this.grpSymbol = new GroupPanel();
            this.tblSymbol = new beeUI.beeTableLayoutPanel();
            this.lblSymbolCaption = new Label();
            this.btnSelectSymbol = new ButtonX();
            this.lblSelectedSymbolCaption = new Label();
            this.lblSelectedSymbol = new Label();
            this.styleManagerAmbient = new StyleManagerAmbient(this.components);
            this.tblMain.SuspendLayout();
            this.grpTradingHours.SuspendLayout();
            this.tblTradingHours.SuspendLayout();
            this.grpTimeRange.SuspendLayout();
            this.tblTimeRange.SuspendLayout();
            ((ISupportInitialize)this.dtEndTime).BeginInit();
            ((ISupportInitialize)this.dtStartTime).BeginInit();
            this.grpSecondarySymbol.SuspendLayout();
            this.tblSecondarySymbol.SuspendLayout();
            this.grpSymbol.SuspendLayout();
            this.tblSymbol.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblMain
            // 
            resources.ApplyResources(this.tblMain, "tblMain");
            this.tblMain.Controls.Add(this.grpTradingHours, 0, 3);
            this.tblMain.Controls.Add(this.grpTimeRange, 0, 2);
            this.tblMain.Controls.Add(this.grpSecondarySymbol, 0, 1);
            this.tblMain.Controls.Add(this.grpSymbol, 0, 0);
            this.tblMain.Name = "tblMain";
            // 
            // grpTradingHours
            // 
            this.grpTradingHours.CanvasColor = Color.Empty;
            this.grpTradingHours.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.grpTradingHours.Controls.Add(this.tblTradingHours);
            this.grpTradingHours.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.grpTradingHours, "grpTradingHours");
            this.grpTradingHours.Name = "grpTradingHours";
            this.grpTradingHours.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.grpTradingHours.Style.BackColorGradientAngle = 90;
            this.grpTradingHours.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.grpTradingHours.Style.BorderBottom = eStyleBorderType.Solid;
            this.grpTradingHours.Style.BorderBottomWidth = 1;
            this.grpTradingHours.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.grpTradingHours.Style.BorderLeft = eStyleBorderType.Solid;
            this.grpTradingHours.Style.BorderLeftWidth = 1;
            this.grpTradingHours.Style.BorderRight = eStyleBorderType.Solid;
            this.grpTradingHours.Style.BorderRightWidth = 1;
            this.grpTradingHours.Style.BorderTop = eStyleBorderType.Solid;
            this.grpTradingHours.Style.BorderTopWidth = 1;
            this.grpTradingHours.Style.CornerDiameter = 4;
            this.grpTradingHours.Style.CornerType = eCornerType.Rounded;
            this.grpTradingHours.Style.TextAlignment = eStyleTextAlignment.Center;
            this.grpTradingHours.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.grpTradingHours.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.grpTradingHours.StyleMouseDown.CornerType = eCornerType.Square;
            this.grpTradingHours.StyleMouseOver.CornerType = eCornerType.Square;
            // 
            // tblTradingHours
            // 
            this.tblTradingHours.BackColor = Color.Transparent;
            resources.ApplyResources(this.tblTradingHours, "tblTradingHours");
            this.tblTradingHours.Controls.Add(this.lblTradingHoursValue, 1, 2);
            this.tblTradingHours.Controls.Add(this.lblTradingHoursCaption, 0, 2);
            this.tblTradingHours.Controls.Add(this.lblTradingDateValue, 1, 1);
            this.tblTradingHours.Controls.Add(this.lblTradingDateCaption, 0, 1);
            this.tblTradingHours.Controls.Add(this.lblTradingStatus, 0, 0);
            this.tblTradingHours.Name = "tblTradingHours";
            // 
            // lblTradingHoursValue
            // 
            resources.ApplyResources(this.lblTradingHoursValue, "lblTradingHoursValue");
            this.lblTradingHoursValue.Name = "lblTradingHoursValue";
            // 
            // lblTradingHoursCaption
            // 
            resources.ApplyResources(this.lblTradingHoursCaption, "lblTradingHoursCaption");
            this.lblTradingHoursCaption.Name = "lblTradingHoursCaption";
            // 
            // lblTradingDateValue
            // 
            resources.ApplyResources(this.lblTradingDateValue, "lblTradingDateValue");
            this.lblTradingDateValue.Name = "lblTradingDateValue";
            // 
            // lblTradingDateCaption
            // 
            resources.ApplyResources(this.lblTradingDateCaption, "lblTradingDateCaption");
            this.lblTradingDateCaption.Name = "lblTradingDateCaption";
            // 
            // lblTradingStatus
            // 
            resources.ApplyResources(this.lblTradingStatus, "lblTradingStatus");
            this.tblTradingHours.SetColumnSpan(this.lblTradingStatus, 2);
            this.styleManagerAmbient.SetEnableAmbientSettings(this.lblTradingStatus, eAmbientSettings.All);
            this.lblTradingStatus.ForeColor = Color.LimeGreen;
            this.lblTradingStatus.Name = "lblTradingStatus";
            // 
            // grpTimeRange
            // 
            this.grpTimeRange.CanvasColor = Color.Empty;
            this.grpTimeRange.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.grpTimeRange.Controls.Add(this.tblTimeRange);
            this.grpTimeRange.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.grpTimeRange, "grpTimeRange");
            this.grpTimeRange.Name = "grpTimeRange";
            this.grpTimeRange.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.grpTimeRange.Style.BackColorGradientAngle = 90;
            this.grpTimeRange.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.grpTimeRange.Style.BorderBottom = eStyleBorderType.Solid;
            this.grpTimeRange.Style.BorderBottomWidth = 1;
            this.grpTimeRange.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.grpTimeRange.Style.BorderLeft = eStyleBorderType.Solid;
            this.grpTimeRange.Style.BorderLeftWidth = 1;
            this.grpTimeRange.Style.BorderRight = eStyleBorderType.Solid;
            this.grpTimeRange.Style.BorderRightWidth = 1;
            this.grpTimeRange.Style.BorderTop = eStyleBorderType.Solid;
            this.grpTimeRange.Style.BorderTopWidth = 1;
            this.grpTimeRange.Style.CornerDiameter = 4;
            this.grpTimeRange.Style.CornerType = eCornerType.Rounded;
            this.grpTimeRange.Style.TextAlignment = eStyleTextAlignment.Center;
            this.grpTimeRange.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.grpTimeRange.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.grpTimeRange.StyleMouseDown.CornerType = eCornerType.Square;
            this.grpTimeRange.StyleMouseOver.CornerType = eCornerType.Square;
            // 
            // tblTimeRange
            // 
            this.tblTimeRange.BackColor = Color.Transparent;
            resources.ApplyResources(this.tblTimeRange, "tblTimeRange");
            this.tblTimeRange.Controls.Add(this.dtEndTime, 1, 2);
            this.tblTimeRange.Controls.Add(this.lblEndTime, 0, 2);
            this.tblTimeRange.Controls.Add(this.lblStartTime, 0, 1);
            this.tblTimeRange.Controls.Add(this.lblTimeRange, 0, 0);
            this.tblTimeRange.Controls.Add(this.chkTimeRange, 1, 0);
            this.tblTimeRange.Controls.Add(this.dtStartTime, 1, 1);
            this.tblTimeRange.Name = "tblTimeRange";
            // 
            // dtEndTime
            // 
            this.dtEndTime.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtEndTime.BackgroundStyle.CornerType = eCornerType.Square;
            this.dtEndTime.ButtonDropDown.Shortcut = eShortcut.AltDown;
            resources.ApplyResources(this.dtEndTime, "dtEndTime");
            this.dtEndTime.Format = eDateTimePickerFormat.Time;
            this.dtEndTime.IsPopupCalendarOpen = false;
            this.dtEndTime.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
            this.dtEndTime.MonthCalendar.CalendarDimensions = new Size(1, 1);
            this.dtEndTime.MonthCalendar.ClearButtonVisible = true;
            this.dtEndTime.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.BarBackground2;
            this.dtEndTime.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtEndTime.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.BarBackground;
            this.dtEndTime.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Solid;
            this.dtEndTime.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.dtEndTime.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtEndTime.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
            this.dtEndTime.MonthCalendar.DisplayMonth = new DateTime(2018, 1, 1, 0, 0, 0, 0);
            this.dtEndTime.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
            this.dtEndTime.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.dtEndTime.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtEndTime.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.dtEndTime.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
            this.dtEndTime.MonthCalendar.TodayButtonVisible = true;
            this.dtEndTime.MonthCalendar.Visible = false;
            this.dtEndTime.Name = "dtEndTime";
            this.dtEndTime.ShowUpDown = true;
            this.dtEndTime.Style = eDotNetBarStyle.StyleManagerControlled;
            this.dtEndTime.Value = new DateTime(2018, 1, 23, 17, 30, 8, 0);
            // 
            // lblEndTime
            // 
            resources.ApplyResources(this.lblEndTime, "lblEndTime");
            this.lblEndTime.Name = "lblEndTime";
            // 
            // lblStartTime
            // 
            resources.ApplyResources(this.lblStartTime, "lblStartTime");
            this.lblStartTime.Name = "lblStartTime";
            // 
            // lblTimeRange
            // 
            resources.ApplyResources(this.lblTimeRange, "lblTimeRange");
            this.lblTimeRange.Name = "lblTimeRange";
            // 
            // chkTimeRange
            // 
            this.chkTimeRange.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.chkTimeRange, "chkTimeRange");
            this.chkTimeRange.Name = "chkTimeRange";
            this.chkTimeRange.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // dtStartTime
            // 
            this.dtStartTime.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtStartTime.BackgroundStyle.CornerType = eCornerType.Square;
            this.dtStartTime.ButtonDropDown.Shortcut = eShortcut.AltDown;
            resources.ApplyResources(this.dtStartTime, "dtStartTime");
            this.dtStartTime.Format = eDateTimePickerFormat.Time;
            this.dtStartTime.IsPopupCalendarOpen = false;
            this.dtStartTime.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
            this.dtStartTime.MonthCalendar.CalendarDimensions = new Size(1, 1);
            this.dtStartTime.MonthCalendar.ClearButtonVisible = true;
            this.dtStartTime.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.BarBackground2;
            this.dtStartTime.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtStartTime.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.BarBackground;
            this.dtStartTime.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Solid;
            this.dtStartTime.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.dtStartTime.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtStartTime.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
            this.dtStartTime.MonthCalendar.DisplayMonth = new DateTime(2018, 1, 1, 0, 0, 0, 0);
            this.dtStartTime.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
            this.dtStartTime.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.dtStartTime.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtStartTime.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.dtStartTime.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
            this.dtStartTime.MonthCalendar.TodayButtonVisible = true;
            this.dtStartTime.MonthCalendar.Visible = false;
            this.dtStartTime.Name = "dtStartTime";
            this.dtStartTime.ShowUpDown = true;
            this.dtStartTime.Style = eDotNetBarStyle.StyleManagerControlled;
            this.dtStartTime.Value = new DateTime(2018, 1, 23, 17, 30, 8, 0);
            // 
            // grpSecondarySymbol
            // 
            this.grpSecondarySymbol.CanvasColor = Color.Empty;
            this.grpSecondarySymbol.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.grpSecondarySymbol.Controls.Add(this.tblSecondarySymbol);
            this.grpSecondarySymbol.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.grpSecondarySymbol, "grpSecondarySymbol");
            this.grpSecondarySymbol.Name = "grpSecondarySymbol";
            this.grpSecondarySymbol.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.grpSecondarySymbol.Style.BackColorGradientAngle = 90;
            this.grpSecondarySymbol.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.grpSecondarySymbol.Style.BorderBottom = eStyleBorderType.Solid;
            this.grpSecondarySymbol.Style.BorderBottomWidth = 1;
            this.grpSecondarySymbol.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.grpSecondarySymbol.Style.BorderLeft = eStyleBorderType.Solid;
            this.grpSecondarySymbol.Style.BorderLeftWidth = 1;
            this.grpSecondarySymbol.Style.BorderRight = eStyleBorderType.Solid;
            this.grpSecondarySymbol.Style.BorderRightWidth = 1;
            this.grpSecondarySymbol.Style.BorderTop = eStyleBorderType.Solid;
            this.grpSecondarySymbol.Style.BorderTopWidth = 1;
            this.grpSecondarySymbol.Style.CornerDiameter = 4;
            this.grpSecondarySymbol.Style.CornerType = eCornerType.Rounded;
            this.grpSecondarySymbol.Style.TextAlignment = eStyleTextAlignment.Center;
            this.grpSecondarySymbol.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.grpSecondarySymbol.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.grpSecondarySymbol.StyleMouseDown.CornerType = eCornerType.Square;
            this.grpSecondarySymbol.StyleMouseOver.CornerType = eCornerType.Square;
            // 
            // tblSecondarySymbol
            // 
            this.tblSecondarySymbol.BackColor = Color.Transparent;
            resources.ApplyResources(this.tblSecondarySymbol, "tblSecondarySymbol");
            this.tblSecondarySymbol.Controls.Add(this.lblSecondarySymbolCaption, 0, 0);
            this.tblSecondarySymbol.Controls.Add(this.lblSelectSecondaryCaption, 0, 1);
            this.tblSecondarySymbol.Controls.Add(this.lblSelectedSecondaryCaption, 0, 2);
            this.tblSecondarySymbol.Controls.Add(this.lblSelectedSecondarySymbol, 1, 2);
            this.tblSecondarySymbol.Controls.Add(this.chkSecondarySymbol, 1, 0);
            this.tblSecondarySymbol.Controls.Add(this.btnSelectSecondarySymbol, 1, 1);
            this.tblSecondarySymbol.Name = "tblSecondarySymbol";
            // 
            // lblSecondarySymbolCaption
            // 
            resources.ApplyResources(this.lblSecondarySymbolCaption, "lblSecondarySymbolCaption");
            this.lblSecondarySymbolCaption.Name = "lblSecondarySymbolCaption";
            // 
            // lblSelectSecondaryCaption
            // 
            resources.ApplyResources(this.lblSelectSecondaryCaption, "lblSelectSecondaryCaption");
            this.lblSelectSecondaryCaption.Name = "lblSelectSecondaryCaption";
            // 
            // lblSelectedSecondaryCaption
            // 
            resources.ApplyResources(this.lblSelectedSecondaryCaption, "lblSelectedSecondaryCaption");
            this.lblSelectedSecondaryCaption.Name = "lblSelectedSecondaryCaption";
            // 
            // lblSelectedSecondarySymbol
            // 
            resources.ApplyResources(this.lblSelectedSecondarySymbol, "lblSelectedSecondarySymbol");
            this.styleManagerAmbient.SetEnableAmbientSettings(this.lblSelectedSecondarySymbol, eAmbientSettings.All);
            this.lblSelectedSecondarySymbol.Name = "lblSelectedSecondarySymbol";
            // 
            // chkSecondarySymbol
            // 
            this.chkSecondarySymbol.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.chkSecondarySymbol, "chkSecondarySymbol");
            this.chkSecondarySymbol.Name = "chkSecondarySymbol";
            this.chkSecondarySymbol.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnSelectSecondarySymbol
            // 
            this.btnSelectSecondarySymbol.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnSelectSecondarySymbol, "btnSelectSecondarySymbol");
            this.btnSelectSecondarySymbol.Name = "btnSelectSecondarySymbol";
            this.btnSelectSecondarySymbol.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // grpSymbol
            // 
            this.grpSymbol.CanvasColor = Color.Empty;
            this.grpSymbol.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.grpSymbol.Controls.Add(this.tblSymbol);
            this.grpSymbol.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.grpSymbol, "grpSymbol");
            this.grpSymbol.Name = "grpSymbol";
            this.grpSymbol.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.grpSymbol.Style.BackColorGradientAngle = 90;
            this.grpSymbol.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.grpSymbol.Style.BorderBottom = eStyleBorderType.Solid;
            this.grpSymbol.Style.BorderBottomWidth = 1;
            this.grpSymbol.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.grpSymbol.Style.BorderLeft = eStyleBorderType.Solid;
            this.grpSymbol.Style.BorderLeftWidth = 1;
            this.grpSymbol.Style.BorderRight = eStyleBorderType.Solid;
            this.grpSymbol.Style.BorderRightWidth = 1;
            this.grpSymbol.Style.BorderTop = eStyleBorderType.Solid;
            this.grpSymbol.Style.BorderTopWidth = 1;
            this.grpSymbol.Style.CornerDiameter = 4;
            this.grpSymbol.Style.CornerType = eCornerType.Rounded;
            this.grpSymbol.Style.TextAlignment = eStyleTextAlignment.Center;
            this.grpSymbol.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.grpSymbol.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.grpSymbol.StyleMouseDown.CornerType = eCornerType.Square;
            this.grpSymbol.StyleMouseOver.CornerType = eCornerType.Square;
            // 
            // tblSymbol
            // 
            resources.ApplyResources(this.tblSymbol, "tblSymbol");
            this.tblSymbol.Controls.Add(this.lblSymbolCaption, 1, 0);
            this.tblSymbol.Controls.Add(this.btnSelectSymbol, 2, 0);
            this.tblSymbol.Controls.Add(this.lblSelectedSymbolCaption, 1, 1);
            this.tblSymbol.Controls.Add(this.lblSelectedSymbol, 2, 1);
            this.tblSymbol.Name = "tblSymbol";
            // 
            // lblSymbolCaption
            // 
            resources.ApplyResources(this.lblSymbolCaption, "lblSymbolCaption");
            this.lblSymbolCaption.Name = "lblSymbolCaption";
            // 
            // btnSelectSymbol
            // 
            this.btnSelectSymbol.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnSelectSymbol, "btnSelectSymbol");
            this.btnSelectSymbol.Name = "btnSelectSymbol";
            this.btnSelectSymbol.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblSelectedSymbolCaption
            // 
            resources.ApplyResources(this.lblSelectedSymbolCaption, "lblSelectedSymbolCaption");
            this.lblSelectedSymbolCaption.Name = "lblSelectedSymbolCaption";
            // 
            // lblSelectedSymbol
            // 
            resources.ApplyResources(this.lblSelectedSymbol, "lblSelectedSymbol");
            this.styleManagerAmbient.SetEnableAmbientSettings(this.lblSelectedSymbol, eAmbientSettings.All);
            this.lblSelectedSymbol.Name = "lblSelectedSymbol";
            // 
            // SymbolSelectionController
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tblMain);
            this.DoubleBuffered = true;
            this.Name = "SymbolSelectionController";
            this.tblMain.ResumeLayout(false);
            this.grpTradingHours.ResumeLayout(false);
            this.tblTradingHours.ResumeLayout(false);
            this.tblTradingHours.PerformLayout();
            this.grpTimeRange.ResumeLayout(false);
            this.tblTimeRange.ResumeLayout(false);
            this.tblTimeRange.PerformLayout();
            ((ISupportInitialize)this.dtEndTime).EndInit();
            ((ISupportInitialize)this.dtStartTime).EndInit();
            this.grpSecondarySymbol.ResumeLayout(false);
            this.tblSecondarySymbol.ResumeLayout(false);
            this.tblSecondarySymbol.PerformLayout();
            this.grpSymbol.ResumeLayout(false);
            this.tblSymbol.ResumeLayout(false);
            this.tblSymbol.PerformLayout();
            this.ResumeLayout(false);
        }

        private void OnAcceptKey(object sender, EventArgs e)
        {
            // The handler is copied to a local first so that a subscriber removed between the null
            // check and the call cannot cause a null call.
            EventHandler handler = this.AcceptRequested;
            if (handler == null)
                return;
            handler(this, EventArgs.Empty);
        }

        private void OnCancelKey(object sender, EventArgs e)
        {
            EventHandler handler = this.CancelRequested;
            if (handler == null)
                return;
            handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// May run on another thread, so it only builds a result object, stores it and posts a
        /// message. It returns early if the control has been disposed, so nothing is posted to a
        /// destroyed window.
        /// </summary>
        private void OnTradingHoursReceived(TimeSpan start, TimeSpan end, bool isTradingDay)
        {
            if (this.IsDisposed)
                return;
            DateTime now = DateTime.Now;
            TradingHoursInfo info = new TradingHoursInfo();
            info.HasTradingHours = true;
            info.IsTradingDay = isTradingDay;
            // Only the hour and minute parts of the spans are used, on today's date. For example,
            // 09:30:45 becomes 09:30:00, and a span of 25 hours yields hour 1.
            info.Start = new DateTime(now.Year, now.Month, now.Day, start.Hours, start.Minutes, 0, 0);
            info.End = new DateTime(now.Year, now.Month, now.Day, end.Hours, end.Minutes, 0, 0);
            // The display text fills a decoded composite format with the start and end times, each
            // formatted with its own looked-up pattern.
            info.Text = string.Format(
                PriceEntryControl.DecodeString(1138732444, 'e', 7),
                info.Start.ToString(SymbolSelectionForm.LookupString(101543360, 1, null)),
                info.End.ToString(SymbolSelectionForm.LookupString(101543364, 5, null)));
            // If a second callback arrives before the message is handled, it replaces this value,
            // so only the later result gets shown.
            this.m_PendingTradingHours.Value = info;
            beeUI.UIExtensions.PostMessage(this.m_HandleRef, WmTradingHoursReceived, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Carries one trading hours result from the callback to the UI thread. HasTradingHours is
        /// always true on that path.
        /// </summary>
        private sealed class TradingHoursInfo
        {
            public bool HasTradingHours;
            public bool IsTradingDay;
            public string Text;
            public DateTime Start;
            public DateTime End;
        }
    }
}
