/*
 * A modal dialog for choosing a symbol, periodicity, interval, bar count and an optional orders
 * symbol and time-of-day filter for a historical chart; the caller reads Selection and
 * OrdersSymbol once DialogResult is OK. Both constructors seed the controls, either from a bare
 * symbol or from a whole ChartSelection. Choosing a symbol asks it for trading hours through a
 * callback. OnTradingHours does not touch the controls: it stores a ChartRangeState in
 * pendingRange and posts WM_RANGE_READY, and WndProc then runs ProcessFilterRange, which fills the
 * info panel. SetCurrentDataFeed and RemoveHistoryParameters swap the feed's history control into
 * the history table and grow or shrink the form by its height.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using App.Charting;
using calneVo;
using zalneBex;
using beeUI;
using DataFeed.ChartSources;
using DataFeed.Selections;
using DataFeedUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using FormTexts = DataFeed.Resources.Forms.frmSelectChart;
using CommonTexts = DataFeed.Resources.Forms.Common;

namespace DataFeed
{
    public partial class FrmSelectChart : MetroForm
    {
        /// <summary>
        /// Private window message number, one above WM_USER (0x400), that WndProc intercepts to
        /// apply a pending trading-hours result.
        /// </summary>
        private const int WM_RANGE_READY = 0x401;

        /// <summary>
        /// Carries the latest trading-hours result from OnTradingHours to ProcessFilterRange, where
        /// null means nothing is pending. A new result replaces an unread one, so only the most
        /// recent is shown.
        /// </summary>
        private readonly ThreadSafeObject<ChartRangeState> pendingRange = new ThreadSafeObject<ChartRangeState>(null);
        /// <summary>
        /// Text colors for symbol names and the info panel. Each constructor picks a first set,
        /// then replaces all three when the palette color's luminance is above 127.
        /// </summary>
        private readonly Color highlightColor;
        private Color infoColor;
        private Color alertColor;
        /// <summary>
        /// Captured once in the constructor after the handle is forced, so OnTradingHours can post
        /// to this window without reading Handle later.
        /// </summary>
        private HandleRef windowHandle;
        /// <summary>
        /// Makes DisableOrderSelection run only once, so the client area shrinks by 0x70 no more
        /// than once.
        /// </summary>
        private bool orderSelectionDisabled;

        private ChartSelection selection;
        private SymbolSelection ordersSymbol;

        private IContainer components = null;
        /// <summary>
        /// History-parameter control supplied by the current data feed, or null when the feed gives
        /// none. The form removes and disposes it in RemoveHistoryParameters, when
        /// SetCurrentDataFeed replaces it, and in Dispose.
        /// </summary>
        private CtlHistoryParameters sharedDatafeedSettingsControl;

        internal Label lblFromDate;
        internal Label lblNote;
        private Label lblInfoTitle;
        private Label lblTimeCaption;
        private Label lblTime;
        private Label lblFilterData;
        private Label lblFilterFrom;
        private Label lblFilterTo;
        private beeTableLayoutPanel tlpHistory;
        private beeTableLayoutPanel tlpOrders;
        private Label lblOrderSymbolNameCaption;
        private Label txtDataFeedName;
        public Label lblInterval;
        public Label lblPeriodicity;
        private GroupPanel grpOrders;
        private CheckBoxX chkOrdersValidationMode;
        private GroupPanel grpHistory;
        private CheckBoxX chkFilterInputData;
        private DateTimeInput nudHistoricalTo;
        private ButtonX btnCancel;
        public ComboBoxEx cboPeriodicity;
        public IntegerInput numInterval;

        private Label txtSymbol;
        private Label lblSymbolCaption;
        private beeTableLayoutPanel tlpMain;
        private GroupPanel grpSymbol;
        private beeTableLayoutPanel tlpSymbol;
        private ButtonX cboSelectSymbol;
        private IntegerInput nudHistoricalDefaultBarsCount;
        private Label lblOrdersMode;
        private Label lblOrderSymbolCaption;
        private ButtonX lnkSelectOrderSymbol;
        private DateTimeInput nudHistoricalFrom;
        private GroupPanel grpInfo;
        private beeTableLayoutPanel tlpInfo;
        private Label lblDescription;
        private Label lblDescriptionCaption;
        private ButtonX btnOk;
        private PanelEx pnlMain;

        /// <summary>
        /// Chart selection done.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChartSelection Selection
        {
            get { return selection; }
            // Replaced by each constructor and again in lnkAccept_Click, so after OK it reflects
            // only what the controls held at that moment.
            private set 
            {
                selection = value;
            }
        }
        /// <summary>
        /// Orders selection done.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SymbolSelection OrdersSymbol
        {
            get { return ordersSymbol; }
            private set { ordersSymbol = value; }
        }

        /// <summary>
        /// Seeds the dialog from a bare symbol. The parameter named Selection hides the property,
        /// so the property is reached only as this.Selection. Defaults are Daily, interval 1 and
        /// 250 bars, and a found feed's HistoryDefaultBarsCount replaces the 250. Because both
        /// constructors take only optional parameters, a call with no arguments or with an untyped
        /// null matches both, so callers pass a typed argument.
        /// </summary>
        public FrmSelectChart(SymbolSelection Selection = null, SymbolSelection OrdersSelection = null)
        {
            infoColor = ChartSourceAssetsSettingsPanel.PickColor(749, 'ˮ');
            alertColor = FrmSymbolsCreation.GetStatusColor('ƿ', 474);
            highlightColor = Color.FromArgb(255, 223, 127);

            InitializeComponent();
            global::DataFeed.Resources.CtlBaseBook.InitializeControl(this, 48, 66);

            // Forced here so windowHandle is valid before ShowSymbolHistoryOption, called below,
            // can lead to a posted message.
            if (!this.IsHandleCreated)
            {
                CreateHandle();
            }

            windowHandle = new HandleRef(this, Handle);

            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                OpenInterestByExpiry.ChartDataItem.ResolveString(21, 1632378512, null, 0),
                OpenInterestExport.ChartDataItem.LookupString(4, 241597971, 30));
            if (File.Exists(iconPath))
            {
                this.Icon = new Icon(iconPath);
            }

            this.Selection = new ChartSelection
            {
                Periodicity = Periodicity.Daily,
                Interval = 1,
                SymbolSelection = Selection,
                BarsCount = 250
            };
            OrdersSymbol = OrdersSelection != null ? OrdersSelection.CreateCopy() : null;

            MetroColorGeneratorParameters colorParameters = global::DataFeed.Resources.Images.GetMetroColorParameters(57, 92);
            if (BookSettingsControl.GetLuminance(OpenInterestDistribution.GetPaletteColor(ref colorParameters, 803, '͚'), 158, '\u0087') > 127)
            {
                alertColor = FrmSymbolsCreation.GetStatusColor('Ø', 187);
                infoColor = TextBoxPriceControl.SelectColor('ʫ', 751);
                highlightColor = OrderSideStringConverter.GetSideColor('ɠ', 550);
            }

            txtSymbol.ForeColor = highlightColor;
            txtDataFeedName.ForeColor = highlightColor;

            // These handlers are attached after InitializeComponent has already set the designer
            // values, so those initial values do not trigger them.
            numInterval.ValueChanged += (sender, e) => SymbolSelectionWindow.ResetVisualControl(numInterval, '¿', 'æ');
            nudHistoricalDefaultBarsCount.ValueChanged += (sender, e) => SymbolSelectionWindow.ResetVisualControl(nudHistoricalDefaultBarsCount, 'Ơ', 'ǹ');

            // Placeholder shown in both name labels until a symbol is known.
            txtSymbol.Text = FormTexts.ChartOkButton;
            txtDataFeedName.Text = FormTexts.ChartOkButton;

            if (Selection != null)
            {
                txtSymbol.Text = Selection.Name;
                // Starts the trading-hours request, whose result arrives later through
                // OnTradingHours and WM_RANGE_READY.
                ShowSymbolHistoryOption(Selection);
            }

            if (OrdersSelection != null)
            {
                chkOrdersValidationMode.Checked = true;
                txtDataFeedName.Text = OrdersSelection.Name;
            }

            // Called directly because setting Checked raises CheckedChanged only when the value
            // changes. With no orders symbol the box stays unchecked, no event fires, and this
            // call is what disables the orders controls.
            chkOrdersValidationMode_CheckedChanged(null, null);
            // The Tags hold the current chart and orders symbols. lnkAccept_Click reads them
            // instead of the label texts.
            cboSelectSymbol.Tag = Selection;
            lnkSelectOrderSymbol.Tag = OrdersSelection;

            cboPeriodicity.Items.Clear();
            // The number given to each item is later cast to Periodicity. Values 3 to 5 lock the
            // interval to 1, while -3, -2 and 0 count as tick-like in lnkAccept_Click.
            FrmSelectMultiAssetChart.AddComboItem(cboPeriodicity, FormTexts.ChartStyleLabel, 0, 'ɝ', 'Ȑ');
            FrmSelectMultiAssetChart.AddComboItem(cboPeriodicity, FormTexts.ChartDataLabel, -2, 'Π', 'ϭ');
            FrmSelectMultiAssetChart.AddComboItem(cboPeriodicity, FormTexts.ChartSeriesLabel, -3, 'Ś', 'ė');
            FrmSelectMultiAssetChart.AddComboItem(cboPeriodicity, FormTexts.ChartIntervalLabel, 1, '«', 'æ');
            FrmSelectMultiAssetChart.AddComboItem(cboPeriodicity, FormTexts.ChartPeriodLabel, 2, 'ǻ', 'ƶ');
            FrmSelectMultiAssetChart.AddComboItem(cboPeriodicity, FormTexts.ChartSymbolLabel, 3, 'ɹ', 'ȴ');
            FrmSelectMultiAssetChart.AddComboItem(cboPeriodicity, FormTexts.ChartAxisLabel, 4, 'υ', 'Έ');
            FrmSelectMultiAssetChart.AddComboItem(cboPeriodicity, FormTexts.ChartColorLabel, 5, 'ǀ', 'ƍ');

            // After Clear the index is -1, so this raises SelectedIndexChanged and selects the
            // item whose value is 1.
            cboPeriodicity.SelectedIndex = 3;

            // Only the date part is kept, so both pickers start at midnight today. The pickers
            // show short time, and lnkAccept_Click uses only their hours and minutes.
            DateTime today = OpenInterestDistribution.BuildTimestamp(103, 96);

            nudHistoricalFrom.Value = new DateTime(today.Year, today.Month, today.Day, 0, 0, 0, 0);
            nudHistoricalTo.Value = nudHistoricalFrom.Value;
            lblFilterData.Enabled = true;
            chkFilterInputData.Enabled = true;

            RemoveHistoryParameters();

            if (Selection != null)
            {
                IDataFeed dataFeed = AvailableDataFeeds.GetBySymbolSelection(Selection);
                if (dataFeed != null)
                {
                    nudHistoricalDefaultBarsCount.Value = dataFeed.CONFIG.HistoryDefaultBarsCount;
                    // The explicit this. is needed here because the bare name is the
                    // SymbolSelection parameter.
                    if (this.Selection != null) this.Selection.BarsCount = nudHistoricalDefaultBarsCount.Value;
                    SetCurrentDataFeed(dataFeed);
                }
            }
            else
            {
                // Without a symbol, only the default feed's bar count is used, and no history
                // control is added.
                if (DataManager.GetDefaultDataFeed() is IDataFeed defaultFeed)
                {
                    nudHistoricalDefaultBarsCount.Value = defaultFeed.CONFIG.HistoryDefaultBarsCount;
                    if (this.Selection != null) this.Selection.BarsCount = nudHistoricalDefaultBarsCount.Value;
                }
            }

            lblInfoTitle.Text = string.Empty;
            lblTime.Text = string.Empty;
            lblDescription.Text = string.Empty;
            grpHistory.BackColor = Color.Transparent;
            grpSymbol.BackColor = Color.Transparent;
            grpOrders.BackColor = Color.Transparent;
            grpInfo.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Seeds the dialog from an existing ChartSelection, restoring bar count, interval,
        /// periodicity and the filter flag. It uses the feed matched to that selection for the
        /// history control.
        /// </summary>
        public FrmSelectChart(ChartSelection Selection = null, SymbolSelection OrdersSelection = null)
        {
            infoColor = ChartSourceAssetsSettingsPanel.PickColor(360, 'ū');
            alertColor = FrmSymbolsCreation.GetStatusColor('ƛ', 510);
            highlightColor = Color.FromArgb(255, 223, 127);

            InitializeComponent();
            global::DataFeed.Resources.CtlBaseBook.InitializeControl(this, 909, 1023);

            if (!this.IsHandleCreated)
            {
                CreateHandle();
            }

            windowHandle = new HandleRef(this, Handle);

            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                OpenInterestByExpiry.ChartDataItem.ResolveString(3, 1632378518, null, 6),
                OpenInterestExport.ChartDataItem.LookupString(0, 241597975, 24));
            if (File.Exists(iconPath))
            {
                this.Icon = new Icon(iconPath);
            }

            this.Selection = new ChartSelection(Selection);

            OrdersSymbol = OrdersSelection != null ? OrdersSelection.CreateCopy() : null;

            MetroColorGeneratorParameters colorParameters = global::DataFeed.Resources.Images.GetMetroColorParameters(39, 66);
            if (BookSettingsControl.GetLuminance(OpenInterestDistribution.GetPaletteColor(ref colorParameters, 800, '͙'), 186, '£') > 127)
            {
                alertColor = FrmSymbolsCreation.GetStatusColor('ΐ', 1011);
                infoColor = TextBoxPriceControl.SelectColor('ţ', 295);
                highlightColor = OrderSideStringConverter.GetSideColor('Õ', 147);
            }

            txtSymbol.ForeColor = highlightColor;
            txtDataFeedName.ForeColor = highlightColor;

            numInterval.ValueChanged += (sender, e) => SymbolSelectionWindow.ResetVisualControl(numInterval, 'ň', 'đ');
            nudHistoricalDefaultBarsCount.ValueChanged += (sender, e) => SymbolSelectionWindow.ResetVisualControl(nudHistoricalDefaultBarsCount, '-', 't');

            txtSymbol.Text = FormTexts.ChartOkButton;
            txtDataFeedName.Text = FormTexts.ChartOkButton;

            if (Selection != null)
            {
                if (Selection.SymbolSelection != null)
                {
                    txtSymbol.Text = Selection.SymbolSelection.Name;
                    ShowSymbolHistoryOption(Selection.SymbolSelection);
                }
                // Set even when SymbolSelection is null, in which case lnkAccept_Click reports the
                // missing symbol.
                cboSelectSymbol.Tag = Selection.SymbolSelection;
            }

            if (OrdersSelection != null)
            {
                chkOrdersValidationMode.Checked = true;
                txtDataFeedName.Text = OrdersSelection.Name;
            }

            // Same reason as in the other constructor: it syncs the enabled state when no
            // CheckedChanged event fires.
            chkOrdersValidationMode_CheckedChanged(null, null);
            lnkSelectOrderSymbol.Tag = OrdersSelection;

            cboPeriodicity.Items.Clear();
            FrmSelectMultiAssetChart.AddComboItem(cboPeriodicity, FormTexts.ChartStyleLabel, 0, 'Ψ', 'ϥ');
            FrmSelectMultiAssetChart.AddComboItem(cboPeriodicity, FormTexts.ChartDataLabel, -2, '͇', '̊');
            FrmSelectMultiAssetChart.AddComboItem(cboPeriodicity, FormTexts.ChartSeriesLabel, -3, '̡', 'ͬ');
            FrmSelectMultiAssetChart.AddComboItem(cboPeriodicity, FormTexts.ChartIntervalLabel, 1, 'Η', 'Ϛ');
            FrmSelectMultiAssetChart.AddComboItem(cboPeriodicity, FormTexts.ChartPeriodLabel, 2, 'Ǝ', 'ǃ');
            FrmSelectMultiAssetChart.AddComboItem(cboPeriodicity, FormTexts.ChartSymbolLabel, 3, '̞', '͓');
            FrmSelectMultiAssetChart.AddComboItem(cboPeriodicity, FormTexts.ChartAxisLabel, 4, 'κ', 'Ϸ');
            FrmSelectMultiAssetChart.AddComboItem(cboPeriodicity, FormTexts.ChartColorLabel, 5, 'Ɵ', 'ǒ');

            DateTime today = OpenInterestDistribution.BuildTimestamp(501, 498);

            nudHistoricalFrom.Value = new DateTime(today.Year, today.Month, today.Day, 0, 0, 0, 0);
            nudHistoricalTo.Value = nudHistoricalFrom.Value;
            lblFilterData.Enabled = true;
            chkFilterInputData.Enabled = true;
            RemoveHistoryParameters();

            if (Selection != null)
            {
                nudHistoricalDefaultBarsCount.Value = Selection.BarsCount;
                // The interval is set before the periodicity on purpose. SetComboItem raises
                // SelectedIndexChanged, which for values 3 to 5 forces the interval back to 1 and
                // unchecks the filter. Example: Interval 5 with value 4 ends as interval 1.
                numInterval.Value = Selection.Interval;
                beeUI.ComboItem.SetComboItem(cboPeriodicity, (int)Selection.Periodicity);
                // Re-applies the saved filter flag after the periodicity handler may have cleared
                // it.
                chkFilterInputData.Checked = Selection.FilterData;

                // If no feed matches, SetCurrentDataFeed receives null and adds no history
                // control.
                SetCurrentDataFeed(AvailableDataFeeds.GetByChartSelection(Selection));
            }
            else
            {
                object defaultFeed = DataManager.GetDefaultDataFeed();
                if ((IDataFeed)defaultFeed != null)
                {
                    nudHistoricalDefaultBarsCount.Value = (defaultFeed as IDataFeed).CONFIG.HistoryDefaultBarsCount;
                }
            }

            lblInfoTitle.Text = string.Empty;
            lblTime.Text = string.Empty;
            lblDescription.Text = string.Empty;
            grpHistory.BackColor = Color.Transparent;
            grpSymbol.BackColor = Color.Transparent;
            grpOrders.BackColor = Color.Transparent;
            grpInfo.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Detaches the feed's history control from its parent before disposing it, the same steps
        /// RemoveHistoryParameters takes, and then disposes the designer container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (sharedDatafeedSettingsControl != null)
                {
                    if (sharedDatafeedSettingsControl.Parent != null)
                    {
                        sharedDatafeedSettingsControl.Parent.Controls.Remove(sharedDatafeedSettingsControl);
                    }
                    sharedDatafeedSettingsControl.Dispose();
                    sharedDatafeedSettingsControl = null;
                }
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// WM_RANGE_READY is consumed here and not passed to base. Because messages are dispatched
        /// on the window's own thread, ProcessFilterRange can update controls directly.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_RANGE_READY)
            {
                ProcessFilterRange();
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// The user first picks a feed, seeded with the current symbol, and then a symbol from that
        /// feed. Only the first returned symbol is used. A symbol that cannot have a historical
        /// chart is rejected with a dialog, and the previous choice stays.
        /// </summary>
        private void cboSelectSymbol_Click(object sender, EventArgs e)
        {
            object dataFeed = DataManager.SelectDataFeed(cboSelectSymbol.Tag as SymbolSelection);
            if (!(dataFeed is IDataFeed)) return;

            SymbolSelection currentSelection = cboSelectSymbol.Tag as SymbolSelection;
            List<SymbolSelection> symbols = (dataFeed as IDataFeed).SelectSymbols(SymbolSelectionFlags.None, currentSelection, null);
            if (symbols == null || symbols.Count < 1) return;

            SymbolSelection symbol = symbols[0];
            if (symbol == null) return;

            if (!symbol.CanHaveHistoricalChart)
            {
                ChartMarketOrderParameters.ShowTaskDialog<IWin32Window, string, string>(FormTexts.ChartNameLabel,
                    FormTexts.ChartSourceLabel, true, null, 640, 644);
                return;
            }

            cboSelectSymbol.Tag = symbol;
            txtSymbol.Text = symbol.Name;
            ShowSymbolHistoryOption(symbol);
            // With validation on and no orders symbol chosen, only the orders label mirrors the
            // chart symbol. The orders Tag stays null, so OrdersSymbol is null after OK.
            if (chkOrdersValidationMode.Checked && lnkSelectOrderSymbol.Tag as SymbolSelection == null)
            {
                txtDataFeedName.Text = symbol.Name;
            }
            // Swaps the history control for the one belonging to the newly picked feed.
            SetCurrentDataFeed((IDataFeed)dataFeed);
        }

        /// <summary>
        /// Validates in order: first that a symbol and its feed exist, then that a historical chart
        /// is possible, then that the feed supports the periodicity. It then builds a fresh
        /// ChartSelection from the controls. The feed is looked up again from the symbol through
        /// AvailableDataFeeds.
        /// </summary>
        private void lnkAccept_Click(object sender, EventArgs e)
        {
            try
            {
                SymbolSelection symbol = cboSelectSymbol.Tag as SymbolSelection;
                object dataFeed = AvailableDataFeeds.GetBySymbolSelection(symbol);

                if (symbol == null || !(dataFeed is IDataFeed))
                {
                    cboSelectSymbol.Focus();
                    ChartMarketOrderParameters.ShowTaskDialog<IWin32Window, string, string>(FormTexts.ChartTitleText,
                        FormTexts.ChartCancelButton, true, null, 115, 118);
                    return;
                }

                if (symbol.CanHaveHistoricalChart == false)
                {
                    cboSelectSymbol.Focus();
                    ChartMarketOrderParameters.ShowTaskDialog<IWin32Window, string, string>(FormTexts.ChartNameLabel,
                        FormTexts.ChartSourceLabel, true, null, 680, 684);
                    return;
                }

                int periodicityValue = DataFeedUtils.GetComboBoxValue(cboPeriodicity, 3, 1005, 896);
                Periodicity periodicity = (Periodicity)periodicityValue;
                DatafeedFeatures features = ((IDataFeed)dataFeed).CONFIG.Features;
                // Value 0, Contracts and ContractsDays need TickHistoricalData, and Monthly needs
                // MonthlyHistoricalData. Every other periodicity passes without a feature check.
                if (periodicityValue == 0 || periodicity == Periodicity.Contracts || periodicity == Periodicity.ContractsDays)
                {
                    if (features.HasFlag(DatafeedFeatures.TickHistoricalData) == false)
                    {
                        cboPeriodicity.Focus();
                        ChartMarketOrderParameters.ShowTaskDialog<IWin32Window, string, string>(FormTexts.ChartGridLabel,
                            FormTexts.ChartLegendLabel, true, null, 473, 476);
                        return;
                    }
                }
                else if (periodicity == Periodicity.Monthly)
                {
                    if (features.HasFlag(DatafeedFeatures.MonthlyHistoricalData) == false)
                    {
                        cboPeriodicity.Focus();
                        ChartMarketOrderParameters.ShowTaskDialog<IWin32Window, string, string>(FormTexts.ChartGridLabel,
                            FormTexts.ChartLegendLabel, true, null, 209, 212);
                        return;
                    }
                }

                // Built only from the controls, so fields of the constructor's selection are not
                // carried over. Keep-up-to-date and trading hours start false, and only the
                // history control can turn them on.
                Selection =
                    new ChartSelection()
                    {
                        SymbolSelection = symbol,
                        Interval = numInterval.Value,
                        BarsCount = nudHistoricalDefaultBarsCount.Value,
                        UseVolume = false,
                        Periodicity = periodicity,
                        DatafeedKeepUpToDate = false,
                        DatafeedTradingHours = false
                    };

                if (periodicityValue == -3 || periodicityValue == -2 || periodicityValue == 0)
                {
                    Selection.DatafeedKeepUpToDate = false;
                    Selection.DatafeedTradingHours = false;
                }

                // The history control writes its own settings into the new selection. Without a
                // control, the defaults above remain.
                sharedDatafeedSettingsControl?.ApplyParameters(Selection);

                // Keep-up-to-date always clears FilterData whatever the checkbox shows, which
                // matches the filter controls being disabled in that state.
                if (Selection.DatafeedKeepUpToDate)
                {
                    Selection.FilterData = false;
                }
                else
                {
                    Selection.FilterData = chkFilterInputData.Checked;
                    if (chkFilterInputData.Checked)
                    {
                        // Only the pickers' hours and minutes are used, placed on today's date.
                        // Example: from 22:00 and to 06:00 gives To earlier than From, so To moves
                        // to tomorrow 06:00, an eight-hour overnight window. Equal times are not
                        // shifted and give a zero-length range.
                        DateTime today = OpenInterestDistribution.BuildTimestamp(192, 199);
                        Selection.FilterDataFrom = new DateTime(today.Year, today.Month, today.Day,
                            nudHistoricalFrom.Value.Hour, nudHistoricalFrom.Value.Minute, 0, 0);
                        Selection.FilterDataTo = new DateTime(today.Year, today.Month, today.Day,
                            nudHistoricalTo.Value.Hour, nudHistoricalTo.Value.Minute, 0, 0);

                        if (Selection.FilterDataTo < Selection.FilterDataFrom)
                        {
                            Selection.FilterDataTo = Selection.FilterDataTo.AddDays(1);
                        }
                    }
                }

                // When validation is off, no orders symbol is returned.
                if (chkOrdersValidationMode.Checked)
                {
                    OrdersSymbol = lnkSelectOrderSymbol.Tag as SymbolSelection;
                }
                else
                {
                    OrdersSymbol = null;
                }

                // Close is queued so it runs after this click handler returns. Under ShowDialog,
                // setting DialogResult alone already ends the dialog.
                this.DialogResult = DialogResult.OK;
                this.BeginInvoke((MethodInvoker) delegate { Close(); });
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the dialog stays open and Selection may
                // already hold the partly built value.
                Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// Values 3 to 5 force the interval to 1, uncheck the filter and disable both pickers,
        /// while leaving the checkbox usable. Other values re-enable only the interval. The pickers
        /// then follow the checkbox through chkFilterInputData_CheckedChanged. The history control
        /// is told the periodicity with the interval as adjusted here.
        /// </summary>
        private void cboPeriodicity_SelectedIndexChanged(object sender, EventArgs e)
        {
            int periodicityValue = DataFeedUtils.GetComboBoxValue(cboPeriodicity, 3, 58, 87);
            Periodicity periodicity = (Periodicity)periodicityValue;

            if (periodicityValue >= 3 && periodicityValue <= 5)
            {
                numInterval.Value = 1;
                numInterval.Enabled = false;
                lblFilterFrom.Enabled = false;
                lblFilterTo.Enabled = false;
                chkFilterInputData.Checked = false;
                nudHistoricalFrom.Enabled = false;
                nudHistoricalTo.Enabled = false;
                lblFilterData.Enabled = true;
                chkFilterInputData.Enabled = true;
            }
            else
            {
                numInterval.Enabled = true;
                lblFilterData.Enabled = true;
                chkFilterInputData.Enabled = true;
            }

            sharedDatafeedSettingsControl?.OnTimeframeChanged(periodicity, numInterval.Value);
        }

        private void chkFilterInputData_CheckedChanged(object sender, EventArgs e)
        {
            // While the history control is usable and set to keep up to date, the pickers keep
            // their current enabled state.
            if (sharedDatafeedSettingsControl != null
                && IChartSource.IsControlUsable(sharedDatafeedSettingsControl, 206, 254)
                && sharedDatafeedSettingsControl.KeepUpToDate)
            {
                return;
            }

            lblFilterFrom.Enabled = chkFilterInputData.Checked;
            lblFilterTo.Enabled = chkFilterInputData.Checked;
            nudHistoricalFrom.Enabled = chkFilterInputData.Checked;
            nudHistoricalTo.Enabled = chkFilterInputData.Checked;
        }

        /// <summary>
        /// Keep-up-to-date disables the filter checkbox and its label. The checked handler is then
        /// rerun so the pickers follow any change.
        /// </summary>
        private void sharedDatafeedSettingsControl_OnSettingsChanged(object sender, EventArgs e)
        {
            bool filterAvailable = !sharedDatafeedSettingsControl.KeepUpToDate;

            lblFilterData.Enabled = filterAvailable;
            chkFilterInputData.Enabled = filterAvailable;
            chkFilterInputData_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Applies a minimum size of 380 by 560, or 380 by 448 when the orders group has no handle,
        /// and never shrinks the form. Example: a 400 by 500 form with an orders handle becomes 400
        /// by 560.
        /// </summary>
        private void FrmSelectChart_Shown(object sender, EventArgs e)
        {
            int width = 380;
            int height = 560;

            if (!grpOrders.IsHandleCreated)
            {
                height = 448;
            }

            if (Size.Width > width)
            {
                width = Size.Width;
            }
            if (Size.Height > height)
            {
                height = Size.Height;
            }

            base.Size = new Size(width, height);
        }

        /// <summary>
        /// Unchecking leaves the orders Tag in place, so checking again restores the earlier
        /// choice. lnkAccept_Click ignores the Tag while the box is unchecked.
        /// </summary>
        private void chkOrdersValidationMode_CheckedChanged(object sender, EventArgs e)
        {
            lblOrderSymbolNameCaption.Enabled = chkOrdersValidationMode.Checked;
            lblOrderSymbolCaption.Enabled = chkOrdersValidationMode.Checked;
            lnkSelectOrderSymbol.Enabled = chkOrdersValidationMode.Checked;
        }

        /// <summary>
        /// Uses the same feed-then-symbol picking as cboSelectSymbol_Click. There is no
        /// historical-chart check here, and the history control is not changed.
        /// </summary>
        private void lnkSelectOrderSymbol_Click(object sender, EventArgs e)
        {
            SymbolSelection currentSelection = lnkSelectOrderSymbol.Tag as SymbolSelection;
            object dataFeed = DataManager.SelectDataFeed(currentSelection);
            if (!(dataFeed is IDataFeed)) return;

            List<SymbolSelection> symbols = ((IDataFeed)dataFeed).SelectSymbols(SymbolSelectionFlags.None, currentSelection, null);
            if (symbols == null || symbols.Count < 1) return;
            if (symbols[0] == null) return;

            lnkSelectOrderSymbol.Tag = symbols[0];
            txtDataFeedName.Text = symbols[0].Name;
        }

        /// <summary>
        /// Hides the orders group, collapses its tlpMain row (index 2) and shrinks the client area
        /// by 0x70, which is 112 pixels. Unchecking first ensures OrdersSymbol is null after OK.
        /// </summary>
        public void DisableOrderSelection()
        {
            if (orderSelectionDisabled) return;

            orderSelectionDisabled = true;
            chkOrdersValidationMode.Checked = false;
            lnkSelectOrderSymbol.Tag = null;
            grpOrders.Visible = false;
            tlpMain.RowStyles[2].Height = 0f;
            base.ClientSize = new Size(base.ClientSize.Width, base.ClientSize.Height - 0x70);
        }

        private void ProcessFilterRange()
        {
            ChartRangeState state = null;
            // The first lambda accepts whatever is pending. The second captures it and returns
            // null as the new stored value, so each result is consumed once and a second posted
            // message finds nothing.
            pendingRange.TestAndSet(pending => true, pending =>
            {
                state = pending;
                return null;
            });

            if (state == null) return;

            ArrangeFilterHistory(state.UseFilter, state.FilterData, state.Text, state.FromDate, state.ToDate);
        }

        /// <summary>
        /// Unavailable shows only the title in the highlight color. Otherwise the title color is
        /// chosen: filtered with no description uses highlight, filtered with a description uses
        /// alert, and unfiltered uses info. Every info label then copies that color.
        /// </summary>
        private void ArrangeFilterHistory(bool available, bool filterData, string description, DateTime fromDate, DateTime toDate)
        {
            if (!available)
            {
                lblDescription.Visible = false;
                lblTimeCaption.Visible = false;
                lblTime.Visible = false;
                lblDescriptionCaption.Visible = false;
                lblInfoTitle.ForeColor = highlightColor;
                lblInfoTitle.Text = CommonTexts.ResourceTextC3();
                lblInfoTitle.Visible = true;
                return;
            }

            if (string.IsNullOrEmpty(description))
            {
                lblDescription.Text = CommonTexts.ResourceTextC4();
            }
            else
            {
                lblDescription.Text = description;
            }

            if (filterData)
            {
                lblInfoTitle.Text = CommonTexts.ResourceTextC5();
                lblInfoTitle.ForeColor = string.IsNullOrEmpty(description) ? highlightColor : alertColor;
            }
            else
            {
                lblInfoTitle.ForeColor = infoColor;
                lblInfoTitle.Text = CommonTexts.ResourceTextC6();
            }

            DateTime now = OpenInterestDistribution.BuildTimestamp(401, 406);
            // The time shown is when the result was applied, not a time from the trading-hours
            // data.
            lblTime.Text = now.ToString(OpenInterestExport.ChartDataItem.LookupString(6, 241597999, 0));

            lblTimeCaption.ForeColor = lblInfoTitle.ForeColor;
            lblTime.ForeColor = lblInfoTitle.ForeColor;
            lblDescriptionCaption.ForeColor = lblInfoTitle.ForeColor;
            lblDescription.ForeColor = lblInfoTitle.ForeColor;

            lblDescription.Visible = true;
            lblTimeCaption.Visible = true;
            lblTime.Visible = true;
            lblDescriptionCaption.Visible = true;
            lblInfoTitle.Visible = true;

            // DateTime.MinValue means the picker is left unchanged, as
            // ShowSymbolHistoryOption(null) passes for both dates.
            if (fromDate != DateTime.MinValue)
            {
                nudHistoricalFrom.Value = fromDate;
            }

            if (toDate != DateTime.MinValue)
            {
                nudHistoricalTo.Value = toDate;
            }
        }

        /// <summary>
        /// A null symbol resets the info panel at once to its unavailable state. Otherwise the
        /// result comes asynchronously through OnTradingHours.
        /// </summary>
        private void ShowSymbolHistoryOption(SymbolSelection symbol)
        {
            if (symbol == null)
            {
                ArrangeFilterHistory(false, false, string.Empty, DateTime.MinValue, DateTime.MinValue);
                return;
            }

            symbol.GetTradingHours(OpenInterestDistribution.BuildTimestamp(670, 665), OnTradingHours);
        }

        private void OnTradingHours(TimeSpan start, TimeSpan end, bool filterData)
        {
            // The callback can arrive after the dialog has been closed and disposed, and then it
            // does nothing.
            if (IsDisposed) return;

            // Only hours and minutes of the span are kept, placed on today's date. Example: 09:30
            // to 16:00 gives today 09:30 and today 16:00. No next-day shift happens here, since
            // that is done only in lnkAccept_Click.
            DateTime today = OpenInterestDistribution.BuildTimestamp(794, 797);
            ChartRangeState state = new ChartRangeState()
            {
                UseFilter = true,
                FilterData = filterData,
                FromDate = new DateTime(today.Year, today.Month, today.Day, start.Hours, start.Minutes, 0, 0),
                ToDate = new DateTime(today.Year, today.Month, today.Day, end.Hours, end.Minutes, 0, 0)
            };

            state.Text = string.Format(OpenInterestByExpiry.ChartDataItem.ResolveString(9, 1632378827, null, 6),
                state.FromDate.ToString(OpenInterestExport.ChartDataItem.LookupString(4, 241597997, 5)),
                state.ToDate.ToString(OpenInterestExport.ChartDataItem.LookupString(6, 241597999, 6)));

            // The state must be stored before posting, so that ProcessFilterRange finds it when
            // the message arrives.
            pendingRange.Value = state;
            UIExtensions.PostMessage(windowHandle, (uint)WM_RANGE_READY, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Removes the history control, restores the group title, and gives back the height that
        /// SetCurrentDataFeed added.
        /// </summary>
        private void RemoveHistoryParameters()
        {
            if (sharedDatafeedSettingsControl == null) return;

            tlpHistory.Controls.Remove(sharedDatafeedSettingsControl);
            sharedDatafeedSettingsControl.Dispose();
            sharedDatafeedSettingsControl = null;

            grpHistory.Text = FormTexts.ChartTypeLabel;
            // The tables' row styles come from the form's resource set, which is not in the source: without them the rows
            // size to their controls, and neither they nor the form change height here or in SetCurrentDataFeed.
            if (tlpMain.RowStyles.Count < 4) return;
            // Read before zeroing, because it is the amount the form shrinks. Example: a 90-pixel
            // control had made row 0 90 and the main row 200; removal sets 0 and 110 and takes 90
            // pixels off the client height.
            float removedHeight = tlpHistory.RowStyles[0].Height;
            tlpHistory.RowStyles[0].Height = 0f;
            tlpMain.RowStyles[3].Height = 110f;

            base.ClientSize = new Size(base.ClientSize.Width, base.ClientSize.Height - (int)Math.Round((double)removedHeight));
        }

        /// <summary>
        /// Any existing control is removed first, so at most one control sits in row 0 of
        /// tlpHistory. A null feed, or a feed returning no control, leaves the group with only the
        /// filter controls.
        /// </summary>
        private void SetCurrentDataFeed(IDataFeed dataFeed)
        {
            if (sharedDatafeedSettingsControl != null)
            {
                RemoveHistoryParameters();
            }

            sharedDatafeedSettingsControl = dataFeed != null ? dataFeed.GetHistoryParametersControl() : null;
            if (sharedDatafeedSettingsControl == null) return;

            sharedDatafeedSettingsControl.OnSettingsChanged += sharedDatafeedSettingsControl_OnSettingsChanged;
            grpHistory.Text = FormTexts.ChartNoteText;

            // Captured before docking, since filling the table cell changes the control's size.
            // This value sets the row height and how much the form grows.
            float addedHeight = sharedDatafeedSettingsControl.Height;
            sharedDatafeedSettingsControl.Dock = DockStyle.Fill;
            tlpHistory.Controls.Add(sharedDatafeedSettingsControl, 0, 0);
            tlpHistory.SetColumnSpan(sharedDatafeedSettingsControl, 2);

            // The control is given the form's current Selection to display, which for the first
            // constructor holds the defaults.
            sharedDatafeedSettingsControl.DisplayParameters(Selection);
            if (tlpMain.RowStyles.Count < 4) return;
            tlpHistory.RowStyles[0].Height = addedHeight;
            tlpMain.RowStyles[3].Height = 110f + addedHeight;

            base.ClientSize = new Size(base.ClientSize.Width, base.ClientSize.Height + (int)Math.Round((double)addedHeight));
        }

        /// <summary>
        /// Builds the controls and their table cells. tlpMain rows 1 to 4 hold the symbol, orders,
        /// history and info groups, and row 6 holds OK and Cancel. btnOk runs lnkAccept_Click,
        /// while btnCancel closes through its DialogResult. The interval cannot go below 1 and the
        /// bar count below 5.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmSelectChart));
            this.lblInterval = new Label();
            this.lblPeriodicity = new Label();
            this.lblFromDate = new Label();
            this.lblNote = new Label();
            this.txtSymbol = new Label();
            this.lblSymbolCaption = new Label();
            this.tlpMain = new beeTableLayoutPanel();
            this.grpSymbol = new GroupPanel();
            this.tlpSymbol = new beeTableLayoutPanel();
            this.cboSelectSymbol = new ButtonX();
            this.cboPeriodicity = new ComboBoxEx();
            this.numInterval = new IntegerInput();
            this.nudHistoricalDefaultBarsCount = new IntegerInput();
            this.grpOrders = new GroupPanel();
            this.tlpOrders = new beeTableLayoutPanel();
            this.lblOrdersMode = new Label();
            this.lblOrderSymbolCaption = new Label();
            this.lblOrderSymbolNameCaption = new Label();
            this.txtDataFeedName = new Label();
            this.chkOrdersValidationMode = new CheckBoxX();
            this.lnkSelectOrderSymbol = new ButtonX();
            this.grpHistory = new GroupPanel();
            this.tlpHistory = new beeTableLayoutPanel();
            this.nudHistoricalTo = new DateTimeInput();
            this.lblFilterTo = new Label();
            this.lblFilterFrom = new Label();
            this.lblFilterData = new Label();
            this.chkFilterInputData = new CheckBoxX();
            this.nudHistoricalFrom = new DateTimeInput();
            this.grpInfo = new GroupPanel();
            this.tlpInfo = new beeTableLayoutPanel();
            this.lblDescription = new Label();
            this.lblDescriptionCaption = new Label();
            this.lblTime = new Label();
            this.lblTimeCaption = new Label();
            this.lblInfoTitle = new Label();
            this.btnOk = new ButtonX();
            this.btnCancel = new ButtonX();
            this.pnlMain = new PanelEx();
            this.tlpMain.SuspendLayout();
            this.grpSymbol.SuspendLayout();
            this.tlpSymbol.SuspendLayout();
            ((ISupportInitialize)(this.numInterval)).BeginInit();
            ((ISupportInitialize)(this.nudHistoricalDefaultBarsCount)).BeginInit();
            this.grpOrders.SuspendLayout();
            this.tlpOrders.SuspendLayout();
            this.grpHistory.SuspendLayout();
            this.tlpHistory.SuspendLayout();
            ((ISupportInitialize)(this.nudHistoricalTo)).BeginInit();
            ((ISupportInitialize)(this.nudHistoricalFrom)).BeginInit();
            this.grpInfo.SuspendLayout();
            this.tlpInfo.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblInterval
            // 
            resources.ApplyResources(this.lblInterval, OrderSideStringConverter.LookupString(9, 1357626201, 5, typeof(DataManager.AsyncMarginsRequest)));
            this.lblInterval.Name = OrderSideStringConverter.LookupString(5, 1357626206, 2, typeof(OptionsSymbol));
            // 
            // lblPeriodicity
            // 
            resources.ApplyResources(this.lblPeriodicity, ChartPriceEditor.ResolveResourceString(22, 989108817, 1));
            this.lblPeriodicity.Name = ChartPriceEditor.ResolveResourceString(29, 989108822, 6);
            // 
            // lblFromDate
            // 
            resources.ApplyResources(this.lblFromDate, SingleAssetSettingsControl.DecodeString(1176216134, 7, 'P', 4));
            this.lblFromDate.Name = SingleAssetSettingsControl.DecodeString(1176216132, 5, '¼', 8);
            // 
            // lblNote
            // 
            resources.ApplyResources(this.lblNote, SingleAssetChartSource.DecodeString(7, 495258744, null));
            this.lblNote.Name = SingleAssetChartSource.DecodeString(3, 495258748, null);
            // 
            // txtSymbol
            // 
            resources.ApplyResources(this.txtSymbol, ctlInfoFutureBlock.DecryptString(null, 8, 11L, 594685018));
            this.txtSymbol.ForeColor = Color.FromArgb(255, 223, 127);
            this.txtSymbol.Name = ctlInfoFutureBlock.DecryptString(null, 2, 15L, 594685008);
            // 
            // lblSymbolCaption
            // 
            resources.ApplyResources(this.lblSymbolCaption, SingleAssetSettingsControl.DecodeString(1176216163, 7, 'l', 11));
            this.lblSymbolCaption.Name = SingleAssetSettingsControl.DecodeString(1176216162, 6, 'ð', 14);
            // 
            // tlpMain
            // 
            this.tlpMain.BackColor = OpenInterestExport.ChartDataItem.GetColor('ɍ', 536);
            resources.ApplyResources(this.tlpMain, ChartPriceEditor.ResolveResourceString(2, 989108777, 8));
            this.tlpMain.Controls.Add(this.grpSymbol, 0, 1);
            this.tlpMain.Controls.Add(this.grpOrders, 0, 2);
            this.tlpMain.Controls.Add(this.grpHistory, 0, 3);
            this.tlpMain.Controls.Add(this.grpInfo, 0, 4);
            this.tlpMain.Controls.Add(this.btnOk, 0, 6);
            this.tlpMain.Controls.Add(this.btnCancel, 1, 6);
            this.tlpMain.Name = ChartPriceEditor.ResolveResourceString(20, 989108768, 1);
            // 
            // grpSymbol
            // 
            this.grpSymbol.BackColor = FrmSymbolsCreation.GetStatusColor('«', 207);
            this.grpSymbol.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.tlpMain.SetColumnSpan(this.grpSymbol, 2);
            this.grpSymbol.Controls.Add(this.tlpSymbol);
            this.grpSymbol.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.grpSymbol, SingleAssetSettingsControl.DecodeString(1176216056, 2, 'Ò', 4));
            this.grpSymbol.Name = SingleAssetSettingsControl.DecodeString(1176216062, 4, ':', 8);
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
            // tlpSymbol
            // 
            this.tlpSymbol.BackColor = OpenInterestExport.ChartDataItem.GetColor('\u0381', 980);
            resources.ApplyResources(this.tlpSymbol, SingleAssetChartSource.DecodeString(2, 495257833, null));
            this.tlpSymbol.Controls.Add(this.lblFromDate, 0, 4);
            this.tlpSymbol.Controls.Add(this.lblInterval, 0, 3);
            this.tlpSymbol.Controls.Add(this.lblPeriodicity, 0, 2);
            this.tlpSymbol.Controls.Add(this.txtSymbol, 1, 1);
            this.tlpSymbol.Controls.Add(this.lblSymbolCaption, 0, 1);
            this.tlpSymbol.Controls.Add(this.lblNote, 0, 0);
            this.tlpSymbol.Controls.Add(this.cboSelectSymbol, 1, 0);
            this.tlpSymbol.Controls.Add(this.cboPeriodicity, 1, 2);
            this.tlpSymbol.Controls.Add(this.numInterval, 1, 3);
            this.tlpSymbol.Controls.Add(this.nudHistoricalDefaultBarsCount, 1, 4);
            this.tlpSymbol.Name = SingleAssetChartSource.DecodeString(3, 495257832, null);
            // 
            // cboSelectSymbol
            // 
            this.cboSelectSymbol.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.cboSelectSymbol, SingleAssetChartSource.DecodeString(0, 495257805, null));
            this.cboSelectSymbol.Name = SingleAssetChartSource.DecodeString(6, 495257803, null);
            this.cboSelectSymbol.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cboSelectSymbol.Click += new EventHandler(this.cboSelectSymbol_Click);
            // 
            // cboPeriodicity
            // 
            this.cboPeriodicity.DisplayMember = OpenInterestByExpiry.ChartDataItem.ResolveString(3, 1632378840, null, 1);
            resources.ApplyResources(this.cboPeriodicity, SingleAssetChartSource.DecodeString(7, 495258739, null));
            this.cboPeriodicity.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboPeriodicity.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboPeriodicity.FormattingEnabled = true;
            this.cboPeriodicity.Name = SingleAssetChartSource.DecodeString(6, 495258738, null);
            this.cboPeriodicity.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cboPeriodicity.SelectedIndexChanged += new EventHandler(this.cboPeriodicity_SelectedIndexChanged);
            // 
            // numInterval
            // 
            this.numInterval.BackgroundStyle.Class = OpenInterestByExpiry.ChartDataItem.ResolveString(27, 1632378589, null, 3);
            this.numInterval.BackgroundStyle.CornerType = eCornerType.Square;
            this.numInterval.ButtonFreeText.Shortcut = eShortcut.F2;
            resources.ApplyResources(this.numInterval, SingleAssetSettingsControl.DecodeString(1176216168, 1, '+', 5));
            this.numInterval.MinValue = 1;
            this.numInterval.Name = SingleAssetSettingsControl.DecodeString(1176216172, 5, 'Í', 0);
            this.numInterval.ShowUpDown = true;
            this.numInterval.Value = 1;
            global::DataFeed.Properties.Resources.SetValueChangedTrigger(this.numInterval, eTriggerType.ValueChanged, 861, 833);
            // 
            // nudHistoricalDefaultBarsCount
            // 
            this.nudHistoricalDefaultBarsCount.BackgroundStyle.Class = OpenInterestByExpiry.ChartDataItem.ResolveString(20, 1632378585, null, 7);
            this.nudHistoricalDefaultBarsCount.BackgroundStyle.CornerType = eCornerType.Square;
            this.nudHistoricalDefaultBarsCount.ButtonFreeText.Shortcut = eShortcut.F2;
            resources.ApplyResources(this.nudHistoricalDefaultBarsCount, OpenInterestByStrike.ChartDataItem.ResolveLookupString(6, 14, 2081051065, 8));
            this.nudHistoricalDefaultBarsCount.MinValue = 5;
            this.nudHistoricalDefaultBarsCount.Name = OpenInterestByStrike.ChartDataItem.ResolveLookupString(5, 12, 2081051066, 5);
            this.nudHistoricalDefaultBarsCount.ShowUpDown = true;
            this.nudHistoricalDefaultBarsCount.Value = 250;
            global::DataFeed.Properties.Resources.SetValueChangedTrigger(this.nudHistoricalDefaultBarsCount, eTriggerType.ValueChanged, 390, 410);
            // 
            // grpOrders
            // 
            this.grpOrders.BackColor = FrmSymbolsCreation.GetStatusColor('Ë', 175);
            this.grpOrders.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.tlpMain.SetColumnSpan(this.grpOrders, 2);
            this.grpOrders.Controls.Add(this.tlpOrders);
            this.grpOrders.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.grpOrders, ChartPriceEditor.ResolveResourceString(19, 989108549, 6));
            this.grpOrders.Name = ChartPriceEditor.ResolveResourceString(5, 989108549, 6);
            this.grpOrders.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.grpOrders.Style.BackColorGradientAngle = 90;
            this.grpOrders.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.grpOrders.Style.BorderBottom = eStyleBorderType.Solid;
            this.grpOrders.Style.BorderBottomWidth = 1;
            this.grpOrders.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.grpOrders.Style.BorderLeft = eStyleBorderType.Solid;
            this.grpOrders.Style.BorderLeftWidth = 1;
            this.grpOrders.Style.BorderRight = eStyleBorderType.Solid;
            this.grpOrders.Style.BorderRightWidth = 1;
            this.grpOrders.Style.BorderTop = eStyleBorderType.Solid;
            this.grpOrders.Style.BorderTopWidth = 1;
            this.grpOrders.Style.CornerDiameter = 4;
            this.grpOrders.Style.CornerType = eCornerType.Rounded;
            this.grpOrders.Style.TextAlignment = eStyleTextAlignment.Center;
            this.grpOrders.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.grpOrders.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.grpOrders.StyleMouseDown.CornerType = eCornerType.Square;
            this.grpOrders.StyleMouseOver.CornerType = eCornerType.Square;
            // 
            // tlpOrders
            // 
            this.tlpOrders.BackColor = OpenInterestExport.ChartDataItem.GetColor('Ͱ', 805);
            resources.ApplyResources(this.tlpOrders, FrmSelectDatafeedMultiple.ResolveString(2139519069, typeof(FrmOrderConfirmation.FormSizeUpdater), 0, null));
            this.tlpOrders.Controls.Add(this.lblOrdersMode, 0, 0);
            this.tlpOrders.Controls.Add(this.lblOrderSymbolCaption, 0, 1);
            this.tlpOrders.Controls.Add(this.lblOrderSymbolNameCaption, 0, 2);
            this.tlpOrders.Controls.Add(this.txtDataFeedName, 1, 2);
            this.tlpOrders.Controls.Add(this.chkOrdersValidationMode, 1, 0);
            this.tlpOrders.Controls.Add(this.lnkSelectOrderSymbol, 1, 1);
            this.tlpOrders.Name = FrmSelectDatafeedMultiple.ResolveString(2139519071, typeof(OrderStatusStringConverter), 2, null);
            // 
            // lblOrdersMode
            // 
            resources.ApplyResources(this.lblOrdersMode, OpenInterestByExpiry.ChartDataItem.ResolveString(7, 1632378534, null, 2));
            this.lblOrdersMode.Name = OpenInterestByExpiry.ChartDataItem.ResolveString(17, 1632378533, null, 1);
            // 
            // lblOrderSymbolCaption
            // 
            resources.ApplyResources(this.lblOrderSymbolCaption, OpenInterestExport.ChartDataItem.LookupString(5, 241598192, 14));
            this.lblOrderSymbolCaption.Name = OpenInterestExport.ChartDataItem.LookupString(7, 241598194, 24);
            // 
            // lblOrderSymbolNameCaption
            // 
            resources.ApplyResources(this.lblOrderSymbolNameCaption, OpenInterestExport.ChartDataItem.LookupString(5, 241598203, 31));
            this.lblOrderSymbolNameCaption.Name = OpenInterestExport.ChartDataItem.LookupString(2, 241598204, 2);
            // 
            // txtDataFeedName
            // 
            resources.ApplyResources(this.txtDataFeedName, OrderSideStringConverter.LookupString(12, 1357625427, 5, typeof(SymbolSelectionWindow.ShowOnlyCustomState)));
            this.txtDataFeedName.ForeColor = Color.FromArgb(255, 223, 127);
            this.txtDataFeedName.Name = OrderSideStringConverter.LookupString(13, 1357625426, 4, typeof(RealMarketOrderEvents.OnOrderStatusChangedDelegate));
            // 
            // chkOrdersValidationMode
            // 
            this.chkOrdersValidationMode.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.chkOrdersValidationMode, OrderSideStringConverter.LookupString(10, 1357625437, 0, typeof(MarketDepth.EmptyLevelPair)));
            this.chkOrdersValidationMode.Name = OrderSideStringConverter.LookupString(0, 1357625438, 3, typeof(FrmSelectDataFeed));
            this.chkOrdersValidationMode.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chkOrdersValidationMode.CheckedChanged += new EventHandler(this.chkOrdersValidationMode_CheckedChanged);
            // 
            // lnkSelectOrderSymbol
            // 
            this.lnkSelectOrderSymbol.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.lnkSelectOrderSymbol, ctlInfoFutureBlock.DecryptString(null, 5, 12L, 594685872));
            this.lnkSelectOrderSymbol.Name = ctlInfoFutureBlock.DecryptString(null, 0, 9L, 594685877);
            this.lnkSelectOrderSymbol.Style = eDotNetBarStyle.StyleManagerControlled;
            this.lnkSelectOrderSymbol.Click += new EventHandler(this.lnkSelectOrderSymbol_Click);
            // 
            // grpHistory
            // 
            this.grpHistory.BackColor = FrmSymbolsCreation.GetStatusColor('Ò', 182);
            this.grpHistory.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.tlpMain.SetColumnSpan(this.grpHistory, 2);
            this.grpHistory.Controls.Add(this.tlpHistory);
            this.grpHistory.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.grpHistory, SingleAssetChartSource.DecodeString(3, 495257703, null));
            this.grpHistory.Name = SingleAssetChartSource.DecodeString(5, 495257697, null);
            this.grpHistory.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.grpHistory.Style.BackColorGradientAngle = 90;
            this.grpHistory.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.grpHistory.Style.BorderBottom = eStyleBorderType.Solid;
            this.grpHistory.Style.BorderBottomWidth = 1;
            this.grpHistory.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.grpHistory.Style.BorderLeft = eStyleBorderType.Solid;
            this.grpHistory.Style.BorderLeftWidth = 1;
            this.grpHistory.Style.BorderRight = eStyleBorderType.Solid;
            this.grpHistory.Style.BorderRightWidth = 1;
            this.grpHistory.Style.BorderTop = eStyleBorderType.Solid;
            this.grpHistory.Style.BorderTopWidth = 1;
            this.grpHistory.Style.CornerDiameter = 4;
            this.grpHistory.Style.CornerType = eCornerType.Rounded;
            this.grpHistory.Style.TextAlignment = eStyleTextAlignment.Center;
            this.grpHistory.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.grpHistory.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.grpHistory.StyleMouseDown.CornerType = eCornerType.Square;
            this.grpHistory.StyleMouseOver.CornerType = eCornerType.Square;
            // 
            // tlpHistory
            // 
            this.tlpHistory.BackColor = OpenInterestExport.ChartDataItem.GetColor('ə', 524);
            resources.ApplyResources(this.tlpHistory, ChartPriceEditor.ResolveResourceString(31, 989108598, 6));
            this.tlpHistory.Controls.Add(this.nudHistoricalTo, 1, 3);
            this.tlpHistory.Controls.Add(this.lblFilterTo, 0, 3);
            this.tlpHistory.Controls.Add(this.lblFilterFrom, 0, 2);
            this.tlpHistory.Controls.Add(this.lblFilterData, 0, 1);
            this.tlpHistory.Controls.Add(this.chkFilterInputData, 1, 1);
            this.tlpHistory.Controls.Add(this.nudHistoricalFrom, 1, 2);
            this.tlpHistory.Name = ChartPriceEditor.ResolveResourceString(30, 989108597, 5);
            // 
            // nudHistoricalTo
            // 
            this.nudHistoricalTo.BackgroundStyle.Class = OpenInterestByExpiry.ChartDataItem.ResolveString(2, 1632378585, null, 7);
            this.nudHistoricalTo.BackgroundStyle.CornerType = eCornerType.Square;
            this.nudHistoricalTo.ButtonDropDown.Shortcut = eShortcut.AltDown;
            resources.ApplyResources(this.nudHistoricalTo, OrderSideStringConverter.LookupString(3, 1357625431, 4, typeof(FrmOrderConfirmation.ConfirmationState)));
            this.nudHistoricalTo.Format = eDateTimePickerFormat.ShortTime;
            this.nudHistoricalTo.IsPopupCalendarOpen = false;
            this.nudHistoricalTo.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
            this.nudHistoricalTo.MonthCalendar.CalendarDimensions = new Size(1, 1);
            this.nudHistoricalTo.MonthCalendar.ClearButtonVisible = true;
            this.nudHistoricalTo.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.BarBackground2;
            this.nudHistoricalTo.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.nudHistoricalTo.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.BarBackground;
            this.nudHistoricalTo.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Solid;
            this.nudHistoricalTo.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.nudHistoricalTo.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.nudHistoricalTo.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
            this.nudHistoricalTo.MonthCalendar.DisplayMonth = new DateTime(2018, 1, 1, 0, 0, 0, 0);
            this.nudHistoricalTo.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
            this.nudHistoricalTo.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.nudHistoricalTo.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.nudHistoricalTo.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.nudHistoricalTo.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
            this.nudHistoricalTo.MonthCalendar.TodayButtonVisible = true;
            this.nudHistoricalTo.MonthCalendar.Visible = false;
            this.nudHistoricalTo.Name = OrderSideStringConverter.LookupString(13, 1357625424, 3, typeof(global::App.Charting.ႤႷႤ));
            this.nudHistoricalTo.ShowUpDown = true;
            this.nudHistoricalTo.Style = eDotNetBarStyle.StyleManagerControlled;
            this.nudHistoricalTo.Value = new DateTime(2018, 1, 23, 17, 30, 8, 0);
            // 
            // lblFilterTo
            // 
            resources.ApplyResources(this.lblFilterTo, OpenInterestExport.ChartDataItem.LookupString(2, 241598151, 17));
            this.lblFilterTo.Name = OpenInterestExport.ChartDataItem.LookupString(3, 241598150, 22);
            // 
            // lblFilterFrom
            // 
            resources.ApplyResources(this.lblFilterFrom, FrmSelectDatafeedMultiple.ResolveString(2139519046, typeof(CompositeAsset.DateRangeClosure), 5, null));
            this.lblFilterFrom.Name = FrmSelectDatafeedMultiple.ResolveString(2139519044, typeof(ChainDownloadProgressDelegate), 7, null);
            // 
            // lblFilterData
            // 
            resources.ApplyResources(this.lblFilterData, SingleAssetSettingsControl.DecodeString(1176216054, 3, '¸', 6));
            this.lblFilterData.Name = SingleAssetSettingsControl.DecodeString(1176216048, 5, '\u008F', 15);
            // 
            // chkFilterInputData
            // 
            this.chkFilterInputData.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.chkFilterInputData, SingleAssetSettingsControl.DecodeString(1176216181, 2, 'z', 14));
            this.chkFilterInputData.Name = SingleAssetSettingsControl.DecodeString(1176216176, 7, 'j', 4);
            this.chkFilterInputData.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chkFilterInputData.CheckedChanged += new EventHandler(this.chkFilterInputData_CheckedChanged);
            // 
            // nudHistoricalFrom
            // 
            this.nudHistoricalFrom.BackgroundStyle.Class = OpenInterestByExpiry.ChartDataItem.ResolveString(31, 1632378589, null, 3);
            this.nudHistoricalFrom.BackgroundStyle.CornerType = eCornerType.Square;
            this.nudHistoricalFrom.ButtonDropDown.Shortcut = eShortcut.AltDown;
            resources.ApplyResources(this.nudHistoricalFrom, OpenInterestByExpiry.ChartDataItem.ResolveString(9, 1632378354, null, 2));
            this.nudHistoricalFrom.Format = eDateTimePickerFormat.ShortTime;
            this.nudHistoricalFrom.IsPopupCalendarOpen = false;
            this.nudHistoricalFrom.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
            this.nudHistoricalFrom.MonthCalendar.CalendarDimensions = new Size(1, 1);
            this.nudHistoricalFrom.MonthCalendar.ClearButtonVisible = true;
            this.nudHistoricalFrom.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.BarBackground2;
            this.nudHistoricalFrom.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.nudHistoricalFrom.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.BarBackground;
            this.nudHistoricalFrom.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Solid;
            this.nudHistoricalFrom.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.nudHistoricalFrom.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.nudHistoricalFrom.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
            this.nudHistoricalFrom.MonthCalendar.DisplayMonth = new DateTime(2018, 1, 1, 0, 0, 0, 0);
            this.nudHistoricalFrom.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
            this.nudHistoricalFrom.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.nudHistoricalFrom.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.nudHistoricalFrom.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.nudHistoricalFrom.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
            this.nudHistoricalFrom.MonthCalendar.TodayButtonVisible = true;
            this.nudHistoricalFrom.MonthCalendar.Visible = false;
            this.nudHistoricalFrom.Name = OpenInterestByExpiry.ChartDataItem.ResolveString(23, 1632378356, null, 4);
            this.nudHistoricalFrom.ShowUpDown = true;
            this.nudHistoricalFrom.Style = eDotNetBarStyle.StyleManagerControlled;
            this.nudHistoricalFrom.Value = new DateTime(2018, 1, 23, 17, 30, 8, 0);
            // 
            // grpInfo
            // 
            this.grpInfo.BackColor = Color.White;
            this.grpInfo.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.tlpMain.SetColumnSpan(this.grpInfo, 2);
            this.grpInfo.Controls.Add(this.tlpInfo);
            this.grpInfo.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.grpInfo, SingleAssetChartSource.DecodeString(8, 495257832, null));
            this.grpInfo.Name = SingleAssetChartSource.DecodeString(6, 495257830, null);
            this.grpInfo.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.grpInfo.Style.BackColorGradientAngle = 90;
            this.grpInfo.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.grpInfo.Style.BorderBottom = eStyleBorderType.Solid;
            this.grpInfo.Style.BorderBottomWidth = 1;
            this.grpInfo.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.grpInfo.Style.BorderLeft = eStyleBorderType.Solid;
            this.grpInfo.Style.BorderLeftWidth = 1;
            this.grpInfo.Style.BorderRight = eStyleBorderType.Solid;
            this.grpInfo.Style.BorderRightWidth = 1;
            this.grpInfo.Style.BorderTop = eStyleBorderType.Solid;
            this.grpInfo.Style.BorderTopWidth = 1;
            this.grpInfo.Style.CornerDiameter = 4;
            this.grpInfo.Style.CornerType = eCornerType.Rounded;
            this.grpInfo.Style.TextAlignment = eStyleTextAlignment.Center;
            this.grpInfo.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.grpInfo.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.grpInfo.StyleMouseDown.CornerType = eCornerType.Square;
            this.grpInfo.StyleMouseOver.CornerType = eCornerType.Square;
            // 
            // tlpInfo
            // 
            this.tlpInfo.BackColor = Color.Transparent;
            resources.ApplyResources(this.tlpInfo, SingleAssetSettingsControl.DecodeString(1176216048, 0, '\u0095', 13));
            this.tlpInfo.Controls.Add(this.lblDescription, 1, 2);
            this.tlpInfo.Controls.Add(this.lblDescriptionCaption, 0, 2);
            this.tlpInfo.Controls.Add(this.lblTime, 1, 1);
            this.tlpInfo.Controls.Add(this.lblTimeCaption, 0, 1);
            this.tlpInfo.Controls.Add(this.lblInfoTitle, 0, 0);
            this.tlpInfo.Name = SingleAssetSettingsControl.DecodeString(1176216054, 6, 'Ú', 11);
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, OpenInterestByStrike.ChartDataItem.ResolveLookupString(0, 7, 2081051419, 4));
            this.lblDescription.Name = OpenInterestByStrike.ChartDataItem.ResolveLookupString(8, 2, 2081051411, 1);
            // 
            // lblDescriptionCaption
            // 
            resources.ApplyResources(this.lblDescriptionCaption, ctlInfoFutureBlock.DecryptString(null, 6, 3L, 594685377));
            this.lblDescriptionCaption.Name = ctlInfoFutureBlock.DecryptString(null, 2, 0L, 594685381);
            // 
            // lblTime
            // 
            resources.ApplyResources(this.lblTime, ctlInfoFutureBlock.DecryptString(null, 5, 0L, 594685010));
            this.lblTime.Name = ctlInfoFutureBlock.DecryptString(null, 3, 14L, 594685012);
            // 
            // lblTimeCaption
            // 
            resources.ApplyResources(this.lblTimeCaption, OpenInterestExport.ChartDataItem.LookupString(7, 241597386, 1));
            this.lblTimeCaption.Name = OpenInterestExport.ChartDataItem.LookupString(2, 241597391, 19);
            // 
            // lblInfoTitle
            // 
            resources.ApplyResources(this.lblInfoTitle, OrderSideStringConverter.LookupString(8, 1357626146, 8, typeof(OptionChain.CopyElementHolder)));
            this.tlpInfo.SetColumnSpan(this.lblInfoTitle, 2);
            this.lblInfoTitle.ForeColor = Color.PaleGreen;
            this.lblInfoTitle.Name = OrderSideStringConverter.LookupString(5, 1357626152, 2, typeof(ChartSelection));
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOk, ctlInfoFutureBlock.DecryptString(null, 2, 14L, 594685814));
            this.btnOk.Name = ctlInfoFutureBlock.DecryptString(null, 8, 2L, 594685820);
            this.btnOk.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnOk.Click += new EventHandler(this.lnkAccept_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = AccessibleRole.PushButton;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, OpenInterestByExpiry.ChartDataItem.ResolveString(24, 1632378314, null, 1));
            this.btnCancel.Name = OpenInterestByExpiry.ChartDataItem.ResolveString(22, 1632378316, null, 7);
            this.btnCancel.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // pnlMain
            // 
            this.pnlMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlMain.Controls.Add(this.tlpMain);
            this.pnlMain.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.pnlMain, FrmSelectDatafeedMultiple.ResolveString(2139519085, typeof(MultiLegOrderForm), 6, null));
            // the panel's and the main table's docking (the form's resource set is not in the source): they fill the form,
            // so the table's OK and Cancel lie inside it
            this.pnlMain.Dock = DockStyle.Fill;
            this.tlpMain.Dock = DockStyle.Fill;
            this.pnlMain.Name = FrmSelectDatafeedMultiple.ResolveString(2139519084, typeof(MultiLegTickCache.KeySelectorHolder), 7, null);
            this.pnlMain.Style.Alignment = StringAlignment.Center;
            this.pnlMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlMain.Style.Border = eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            // 
            // FrmSelectChart
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, ChartPriceEditor.ResolveAssemblyString(2, null, null, 1947107644));
            this.Controls.Add(this.pnlMain);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = SingleAssetChartSource.DecodeString(0, 495258693, null);
            this.Shown += new EventHandler(this.FrmSelectChart_Shown);
            this.tlpMain.ResumeLayout(false);
            this.grpSymbol.ResumeLayout(false);
            this.tlpSymbol.ResumeLayout(false);
            this.tlpSymbol.PerformLayout();
            ((ISupportInitialize)(this.numInterval)).EndInit();
            ((ISupportInitialize)(this.nudHistoricalDefaultBarsCount)).EndInit();
            this.grpOrders.ResumeLayout(false);
            this.tlpOrders.ResumeLayout(false);
            this.tlpOrders.PerformLayout();
            this.grpHistory.ResumeLayout(false);
            this.tlpHistory.ResumeLayout(false);
            this.tlpHistory.PerformLayout();
            ((ISupportInitialize)(this.nudHistoricalTo)).EndInit();
            ((ISupportInitialize)(this.nudHistoricalFrom)).EndInit();
            this.grpInfo.ResumeLayout(false);
            this.tlpInfo.ResumeLayout(false);
            this.tlpInfo.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Carries one trading-hours result from OnTradingHours to ProcessFilterRange. UseFilter
        /// maps to ArrangeFilterHistory's available flag, and Text becomes the description.
        /// </summary>
        private sealed class ChartRangeState
        {
            public bool FilterData;
            public bool UseFilter;
            public DateTime ToDate;
            public string Text;
            public DateTime FromDate;
        }
    }
}
