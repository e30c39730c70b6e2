/*
 * Shows a dialog for editing currency pairs and rate rows, filled from a DbBloombergData object,
 * and posts both back to a REST service when OK is pressed. The constructor builds the controls,
 * makes the grid editable, and copies the data in. The first tab stacks one BloombergCurrencyForm
 * per non-base currency; the second lists BloombergRateRow objects in a grid whose rows carry the
 * rate object in Tag. Cell edits write straight into those objects through
 * HistoricalDates_EndEdit. btnOk_Click calls SaveCurrencies and then SaveRates, and each one
 * reports a failed response in an error dialog instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using Newtonsoft.Json;
using RestSharp;
using galdaLio.BloombergImport;
using beeUI;
using IxroLio.Portfolio.Resources.Controls;
using Charting = System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
  internal sealed partial class BloombergCurrencyForm2 : MetroForm
  {
    /// <summary>
    /// One row control per non-base currency, in sorted order; SaveCurrencies reads them back, and
    /// SelectInitialTab treats an empty list as having no currencies.
    /// </summary>
    private List<BloombergCurrencyForm> _currencyRows;
    /// <summary>
    /// Created at the end of the constructor with JSON handlers registered, and used by both save
    /// methods for synchronous POSTs.
    /// </summary>
    private RestClient _restClient;
    private System.ComponentModel.IContainer components;
    private SuperTabControl ctlMainTabs;
    private SuperTabControlPanel tabControlPanelDataImport;
    private SuperTabControlPanel tabControlPanelSecuritiesFound;
    private SuperTabItem Stab_HistoricalData;
    private PanelEx ctlAvailableDataPanel;
    private beeTableLayoutPanel tLayoutHistoricalImport;
    private TextBoxX txtPostProcess;
    private beeSuperGrid HistoricalDates;
    /// <summary>
    /// Shows and edits the rate's Description, not its ticker; the row values in LoadRates follow
    /// the column order Ticker, Symbol, Currency, SecurityName, Ratio.
    /// </summary>
    private GridColumn Symbol;
    /// <summary>
    /// Shows and edits the rate's Exchange value, even though its header text reads "Name".
    /// </summary>
    private GridColumn SecurityName;
    private GridColumn Ratio;
    private PanelEx ctlBottom;
    private PanelEx ctlTop;
    /// <summary>
    /// Source of the stored currencies and rate data; it must be assigned before LoadCurrencies and
    /// LoadRates run, or both return without adding anything.
    /// </summary>
    private DbBloombergData _bloombergData;
    private ButtonX btnOk;
    private ButtonX btnCancel;
    private beeTableLayoutPanel tLayoutButtons;
    private Label lblPostProcess;
    private GridColumn Ticker;
    private GridColumn Currency;
    private SuperTabItem Stab_Rates;

    public Dictionary<string, DbBloombergCurrencies> Currencies { get; private set; }

    public BloombergCurrencyForm2(
      string baseCurrency,
      HashSet<string> currencies,
      List<BloombergRateRow> rates,
      DbBloombergData bloombergData,
      bool refreshRates = true)
    {
      this._currencyRows = new List<BloombergCurrencyForm>();
      this.InitializeComponent();
      // The icon path is built from the base directory and two helper-produced segments, one of
      // which receives baseCurrency; no icon is set if the file is missing.
      string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AttributeReader.ReadText('Ù', 2, typeof (BloombergUnderlyingFactory.CurrencyFilter), 1188599728), PortfolioChartControl2.DecodeString(1773932325, 1, 'I', baseCurrency));
      if (File.Exists(iconPath))
        this.Icon = new Icon(iconPath);
      // Creates the window handle on the constructing thread, so the InvokeRequired checks in the
      // load methods can marshal later calls from other threads back to this one.
      this.CreateControl();
      if (!this.IsDisposed)
        this.CreateHandle();
      _ = this.Handle;
      this.btnOk.Click += new EventHandler(this.btnOk_Click);
      this.HistoricalDates.Font = this.Font;
      // Overrides the AllowEdit = false and ReadOnly = true set in InitializeComponent, so rate
      // cells can be edited here.
      this.HistoricalDates.PrimaryGrid.AllowEdit = true;
      this.HistoricalDates.PrimaryGrid.ReadOnly = false;
      this.HistoricalDates.BeginEdit += new EventHandler<GridEditEventArgs>(this.HistoricalDates_BeginEdit);
      this.HistoricalDates.EndEdit += new EventHandler<GridEditEventArgs>(this.HistoricalDates_EndEdit);
      this.HistoricalDates.GetCellFormattedValue += new EventHandler<GridGetCellFormattedValueEventArgs>(this.HistoricalDates_GetCellFormattedValue);
      SuperTabLinearGradientColorTable tabStripBackground = this.ctlMainTabs.TabStripColor.Background;
      Color[] backgroundColors = new Color[1];
      MetroColorGeneratorParameters metroParameters = StyleManager.MetroColorGeneratorParameters;
      backgroundColors[0] = metroParameters.CanvasColor;
      tabStripBackground.Colors = backgroundColors;
      SuperTabControlBoxStateColorTable controlBoxColors = this.ctlMainTabs.TabStripColor.ControlBoxDefault;
      metroParameters = StyleManager.MetroColorGeneratorParameters;
      // Picks one of two control-box images depending on whether the canvas colour's luminance
      // value exceeds 127.
      controlBoxColors.Image = OptionsDialog.GetColorLuminance(metroParameters.CanvasColor, 85, 1) > 127 ? ChartStripLineStyles.GetDarkColor(268, 'ź') : SecurityBuilder.PickColor(18, 97);
      this.ctlMainTabs.SelectedTabIndex = 0;
      this.KeyPreview = true;
      // Has to be set before the two load calls below, since both return early while it is null.
      this._bloombergData = bloombergData;
      this.LoadCurrencies(baseCurrency, currencies);
      this.LoadRates(rates, refreshRates);
      this.SelectInitialTab();
      // The service base URL comes from a helper that also receives baseCurrency; Pipelined is
      // switched on for this client.
      RestClient client = new RestClient(PortfolioChartControl2.DecodeString(1773932075, 1, '\u0015', baseCurrency));
      client.Pipelined = true;
      this._restClient = client;
      this._restClient.AddHandler("application/json", () => JsonSerializerAdapter.Create());
      this._restClient.AddHandler("text/json", () => JsonSerializerAdapter.Create());
      this._restClient.AddHandler("text/x-json", () => JsonSerializerAdapter.Create());
      this._restClient.AddHandler("text/javascript", () => JsonSerializerAdapter.CreateDefault());
      this._restClient.AddHandler("*+json", () => JsonSerializerAdapter.CreateDefault());
    }

    /// <summary>
    /// Adds one editable row per currency, keyed by a label built from the base and the other
    /// currency; currencies must not be null, since it is sorted before the loop.
    /// </summary>
    private void LoadCurrencies(string baseCurrency, HashSet<string> currencies)
    {
      // With no base currency no rows are added, so SelectInitialTab may move to the rates tab.
      if (string.IsNullOrEmpty(baseCurrency))
        return;
      if (this.Disposing)
        return;
      if (this.IsDisposed)
        return;
      if (this.InvokeRequired)
      {
        this.Invoke(new MethodInvoker(() => this.LoadCurrencies(baseCurrency, currencies)));
        return;
      }
      if (this._bloombergData == null)
        return;
      if (this._bloombergData.Currencies == null)
        return;
      this._currencyRows.Clear();
      int scrollHeight = 0;
      // Sorted with the default string comparer, so rows appear alphabetically; empty entries and
      // an exact, case-sensitive match of the base currency are skipped.
      foreach (string currency in currencies.OrderBy(p => p))
      {
        if (string.IsNullOrEmpty(currency))
          continue;
        if (currency.Equals(baseCurrency))
          continue;
        string key = RenameOptions.FormatLabel(baseCurrency, currency);
        DbBloombergCurrencies bloombergCurrency;
        this._bloombergData.Currencies.TryGetValue(key, out bloombergCurrency);
        // A pair with no stored record still gets a row, backed by a new record that holds only
        // the key.
        if (bloombergCurrency == null)
        {
          bloombergCurrency = new DbBloombergCurrencies();
          bloombergCurrency.Currency = key;
        }
        BloombergCurrencyForm row = new BloombergCurrencyForm(bloombergCurrency);
        row.Dock = DockStyle.Top;
        row.Height = 28;
        this.ctlTop.Controls.Add(row);
        // Each row is 28 pixels high, but 34 is counted per row; for example, three currencies
        // give a minimum scroll height of 102.
        scrollHeight += 34;
        this._currencyRows.Add(row);
      }
      this.ctlTop.AutoScrollMinSize = new Size(0, scrollHeight);
    }

    /// <summary>
    /// Sends every currency row whose rate is a number; rows whose Rate is NaN after ApplyRate are
    /// left out, so the posted list can be empty even when rows exist.
    /// </summary>
    private void SaveCurrencies()
    {
      if (this._currencyRows.Count < 1)
        return;
      List<DbBloombergCurrencies> currencies = new List<DbBloombergCurrencies>();
      foreach (BloombergCurrencyForm row in this._currencyRows)
      {
        if (row == null || row.GetBloombergCurrency() == null)
          continue;
        if (string.IsNullOrEmpty(row.GetBloombergCurrency().Currency))
          continue;
        // Pushes the row's edited value into its record before the NaN check reads Rate.
        row.ApplyRate();
        if (!double.IsNaN(row.GetBloombergCurrency().Rate))
          currencies.Add(row.GetBloombergCurrency());
      }
      RestRequest request = new RestRequest("GetForexSeries", Method.POST);
      request.AlwaysMultipartFormData = true;
      request.RequestFormat = DataFormat.Json;
      request.AddParameter(PortfolioChartControl2.DecodeString(1773932159, 1, '\u008F', null), JsonConvert.SerializeObject(currencies));
      // Sent synchronously on the UI thread; the multipart body carries the JSON list as one form
      // parameter.
      IRestResponse response = this._restClient.Execute(request);
      if (response == null)
      {
        beeDialogs.ShowTaskError(AttributeReader.ReadText('ä', 1, typeof (GreeksSettingsControl), 1188597973), "No response from service, is it running?", true, (IWin32Window) null);
        return;
      }
      if (response.StatusCode != HttpStatusCode.OK)
      {
        beeDialogs.ShowTaskError(AttributeReader.ReadText('L', 0, typeof (ChartPanel.ChartMode), 1188597972), BloombergRateRow.DecodeString(1526011498, null, 2, typeof (PayoffRiskRewardForm)) + response.StatusDescription, true, (IWin32Window) null);
        return;
      }
      string content = response.Content;
      // Any body other than the one expected string counts as failure, and the body is appended to
      // the error text.
      if (content != PortfolioView2.DecodeString(3, 0, 13, 499292600))
        beeDialogs.ShowTaskError(AttributeReader.ReadText('®', 2, typeof (IxroLio.Portfolio.Import.GallalorImport.ImportResponse), 1188597974), BloombergRateRow.DecodeString(1526011499, null, 3, typeof (ExposureChartControl)) + content, true, (IWin32Window) null);
    }

    /// <summary>
    /// Optionally refreshes each rate from stored data by ticker, then appends one grid row per
    /// rate; existing grid rows are kept, so a second call adds duplicates.
    /// </summary>
    private void LoadRates(List<BloombergRateRow> rates, bool refresh = true)
    {
      if (this.IsDisposed)
        return;
      if (this.Disposing)
        return;
      if (this.InvokeRequired)
      {
        this.Invoke(new MethodInvoker(() => this.LoadRates(rates, refresh)));
        return;
      }
      if (this._bloombergData == null)
        return;
      if (this._bloombergData.RatesData == null)
        return;
      if (rates == null)
        return;
      if (refresh)
      {
        foreach (BloombergRateRow rate in rates)
        {
          if (rate == null)
            continue;
          DbBloombergRatesData ratesData;
          // A ticker with no stored entry leaves ratesData null, and it is still passed to
          // ImportRates.
          this._bloombergData.RatesData.TryGetValue(rate.Ticker, out ratesData);
          rate.ImportRates(ratesData, false);
        }
      }
      // The row additions are wrapped in BeginDataUpdate and EndDataUpdate so the grid handles
      // them as one update.
      this.HistoricalDates.PrimaryGrid.BeginDataUpdate();
      foreach (BloombergRateRow rate in rates)
      {
        if (rate == null)
          continue;
        GridRow gridRow = new GridRow(new object[] { rate.Ticker, rate.Description, rate.Currency, rate.Exchange, rate.Ratio });
        // The Tag keeps a reference to the rate object, so edits in EndEdit and the records built
        // in SaveRates work on that same instance.
        gridRow.Tag = rate;
        this.HistoricalDates.PrimaryGrid.Rows.Add(gridRow);
      }
      this.HistoricalDates.PrimaryGrid.EndDataUpdate();
    }

    /// <summary>
    /// Opens the rates tab (index 1) only when there are no currency rows but the grid has at least
    /// one row; otherwise the first tab stays selected.
    /// </summary>
    private void SelectInitialTab()
    {
      if (this.IsDisposed)
        return;
      if (this.Disposing)
        return;
      if (this.InvokeRequired)
      {
        this.Invoke(new MethodInvoker(this.SelectInitialTab));
        return;
      }
      if (this._currencyRows.Count >= 1)
        return;
      if (this.HistoricalDates.PrimaryGrid.Rows.Count <= 0)
        return;
      this.ctlMainTabs.SelectedTabIndex = 1;
    }

    /// <summary>
    /// Builds one record per tagged grid row and posts it with a header holding Id 1 and the
    /// post-process text; nothing is sent when no records are built.
    /// </summary>
    private void SaveRates()
    {
      List<DbBloombergRatesData> rates = new List<DbBloombergRatesData>();
      foreach (GridElement element in this.HistoricalDates.PrimaryGrid.Rows)
      {
        BloombergRateRow row = ((GridRow) element).Tag as BloombergRateRow;
        if (row == null)
          continue;
        DbBloombergRatesData rate = row.ToRateRecord();
        if (rate != null)
          rates.Add(rate);
      }
      if (rates.Count < 1)
        return;
      DbBloombergRatesHeader header = new DbBloombergRatesHeader();
      header.Id = 1;
      header.PostProcess = this.txtPostProcess.Text;
      RestRequest request = new RestRequest(PortfolioView2.DecodeString(1, 13, 2, 499292607), Method.POST);
      request.AlwaysMultipartFormData = true;
      request.RequestFormat = DataFormat.Json;
      request.AddParameter(SecurityBuilder.BuildLookupText(998337027, 7, 7), JsonConvert.SerializeObject(header));
      request.AddParameter(ctlPortfolio.DecodeString(1494300463, null, '\u00A0', 5), JsonConvert.SerializeObject(rates));
      IRestResponse response = this._restClient.Execute(request);
      if (response == null)
      {
        beeDialogs.ShowTaskError(AttributeReader.ReadText('¤', 4, typeof (ExposureChartControl), 1188597968), SecurityBuilder.BuildLookupText(998337042, 1, 11), true, (IWin32Window) null);
        return;
      }
      if (response.StatusCode != HttpStatusCode.OK)
      {
        beeDialogs.ShowTaskError(AttributeReader.ReadText('ù', 7, typeof (ChartStripLineStyles), 1188597971), HistogramSettingsControl.DecryptString(15, 8, 388007502) + response.StatusDescription, true, (IWin32Window) null);
        return;
      }
      string content = response.Content;
      if (content != PortfolioView2.DecodeString(1, 15, 7, 499292602))
      {
        beeDialogs.ShowTaskError(AttributeReader.ReadText('\u009B', 5, typeof (AttributeReader), 1188597969), HistogramSettingsControl.DecryptString(4, 0, 388007494) + content, true, (IWin32Window) null);
        return;
      }
      // Runs only after a response with status OK and the expected body.
      galdaLio.Security.RestoreCachedBondsDeltaRatio();
    }

    /// <summary>
    /// Accepts or rejects a finished cell edit and copies accepted values into the row's
    /// BloombergRateRow.
    /// </summary>
    private void HistoricalDates_EndEdit(object sender, GridEditEventArgs e)
    {
      if (e == null)
        return;
      // The edit is rejected by default, so every early return below discards the new value; only
      // a branch that stores a value sets Cancel back to false.
      e.Cancel = true;
      if (e.GridCell == null)
        return;
      if (e.GridCell.GridRow == null)
        return;
      if (e.GridCell.GridColumn == null)
        return;
      BloombergRateRow row = e.GridCell.GridRow.Tag as BloombergRateRow;
      if (row == null)
        return;
      if (e.GridCell.GridColumn == this.Ticker)
      {
        string ticker = e.EditControl.EditorValue as string;
        if (string.IsNullOrEmpty(ticker))
          return;
        row.Ticker = ticker;
        e.Cancel = false;
      }
      else if (e.GridCell.GridColumn == this.Symbol)
      {
        string description = e.EditControl.EditorValue as string;
        if (string.IsNullOrEmpty(description))
          return;
        row.Description = description;
        e.Cancel = false;
      }
      else if (e.GridCell.GridColumn == this.Currency)
      {
        string currency = e.EditControl.EditorValue as string;
        if (string.IsNullOrEmpty(currency))
          return;
        row.Currency = currency;
        e.Cancel = false;
      }
      else if (e.GridCell.GridColumn == this.SecurityName)
      {
        string exchange = e.EditControl.EditorValue as string;
        if (string.IsNullOrEmpty(exchange))
          return;
        row.Exchange = exchange;
        e.Cancel = false;
      }
      else if (e.GridCell.GridColumn == this.Ratio)
      {
        // A value that does not convert gives NaN and the edit is rejected; an accepted value is
        // also written back to the cell as a double, which the formatter below reads.
        double ratio = calneVo.Extensions.ConvertToDouble(e.EditControl.EditorValue);
        if (double.IsNaN(ratio))
          return;
        row.Ratio = ratio;
        e.GridCell.Value = ratio;
        e.Cancel = false;
      }
    }

    /// <summary>
    /// Formats only Ratio cells, using a fixed format string with the invariant culture; other
    /// columns and values that do not convert keep their default display.
    /// </summary>
    private void HistoricalDates_GetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
    {
      if (e == null)
        return;
      if (e.GridCell == null)
        return;
      if (e.GridCell.GridColumn == null)
        return;
      if (e.GridCell.GridRow == null)
        return;
      if (e.GridCell.Value == null)
        return;
      if (e.GridCell.GridColumn != this.Ratio)
        return;
      double value = calneVo.Extensions.ConvertToDouble(e.GridCell.Value);
      if (double.IsNaN(value))
        return;
      e.FormattedValue = value.ToString(AttributeReader.ReadText('¦', 7, typeof (ChartStripLineStyles), 1188598863), CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Saves currencies before rates; a failed response is only reported, so the dialog still
    /// closes with OK.
    /// </summary>
    private void btnOk_Click(object sender, EventArgs e)
    {
      try
      {
        this.SuspendLayout();
        this.SaveCurrencies();
        this.SaveRates();
        this.DialogResult = DialogResult.OK;
        this.Close();
      }
      catch (Exception ex)
      {
        // An exception skips any remaining save and Close, so it is logged and the dialog stays
        // open.
        zalneBex.Logger.Iceberg.Error(ex);
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Sets up the layout: the tab control spans three columns in the top row of tLayoutButtons,
    /// and OK and Cancel sit below it; Cancel closes through its DialogResult without saving.
    /// </summary>
    private void InitializeComponent()
    {
      this.ctlMainTabs = new SuperTabControl();
      this.tabControlPanelSecuritiesFound = new SuperTabControlPanel();
      this.Stab_HistoricalData = new SuperTabItem();
      this.tabControlPanelDataImport = new SuperTabControlPanel();
      this.ctlAvailableDataPanel = new PanelEx();
      this.tLayoutHistoricalImport = new beeTableLayoutPanel();
      this.lblPostProcess = new Label();
      this.txtPostProcess = new TextBoxX();
      this.HistoricalDates = new beeSuperGrid();
      this.Ticker = new GridColumn();
      this.Symbol = new GridColumn();
      this.Currency = new GridColumn();
      this.SecurityName = new GridColumn();
      this.Ratio = new GridColumn();
      this.Stab_Rates = new SuperTabItem();
      this.btnOk = new ButtonX();
      this.btnCancel = new ButtonX();
      this.ctlBottom = new PanelEx();
      this.tLayoutButtons = new beeTableLayoutPanel();
      this.ctlTop = new PanelEx();
      ((System.ComponentModel.ISupportInitialize) this.ctlMainTabs).BeginInit();
      this.ctlMainTabs.SuspendLayout();
      this.tabControlPanelSecuritiesFound.SuspendLayout();
      this.tabControlPanelDataImport.SuspendLayout();
      this.ctlAvailableDataPanel.SuspendLayout();
      this.tLayoutHistoricalImport.SuspendLayout();
      this.ctlBottom.SuspendLayout();
      this.tLayoutButtons.SuspendLayout();
      this.SuspendLayout();
      // 
      // ctlMainTabs
      // 
      this.tLayoutButtons.SetColumnSpan(this.ctlMainTabs, 3);
      this.ctlMainTabs.ControlBox.CloseBox.Name = ctlPortfolio.DecodeString(1494300031, null, '®', 3);
      this.ctlMainTabs.ControlBox.MenuBox.Name = ctlPortfolio.DecodeString(1494300029, null, 'Ü', 1);
      this.ctlMainTabs.ControlBox.Name = ctlPortfolio.DecodeString(1494300027, null, 'Ï', 7);
      this.ctlMainTabs.ControlBox.SubItems.AddRange(new BaseItem[2]
      {
        this.ctlMainTabs.ControlBox.MenuBox,
        this.ctlMainTabs.ControlBox.CloseBox
      });
      this.ctlMainTabs.Controls.Add(this.tabControlPanelSecuritiesFound);
      this.ctlMainTabs.Controls.Add(this.tabControlPanelDataImport);
      this.ctlMainTabs.Dock = DockStyle.Fill;
      this.ctlMainTabs.Location = new Point(3, 3);
      this.ctlMainTabs.Name = BloombergRateRow.DecodeString(1526010976, null, 0, typeof (GridAccessor));
      this.ctlMainTabs.ReorderTabsEnabled = true;
      this.ctlMainTabs.SelectedTabFont = new Font(PortfolioChartControl2.DecodeString(1773931819, 3, 'Q', null), 9f, FontStyle.Bold);
      this.ctlMainTabs.SelectedTabIndex = 0;
      this.ctlMainTabs.Size = new Size(618, 328);
      this.ctlMainTabs.TabFont = new Font(PortfolioChartControl2.DecodeString(1773931819, 3, 'ß', null), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.ctlMainTabs.TabIndex = 0;
      this.ctlMainTabs.Tabs.AddRange(new BaseItem[2]
      {
        this.Stab_HistoricalData,
        this.Stab_Rates
      });
      this.ctlMainTabs.TabStyle = (eSuperTabStyle) 3;
      this.ctlMainTabs.Text = AlignmentHelper.GetText(typeof (PortfolioChartControl3.ChartViewMode), 5L, 5, 785071035);
      // 
      // tabControlPanelSecuritiesFound
      // 
      this.tabControlPanelSecuritiesFound.Controls.Add(this.ctlTop);
      this.tabControlPanelSecuritiesFound.Dock = DockStyle.Fill;
      this.tabControlPanelSecuritiesFound.Location = new Point(0, 25);
      this.tabControlPanelSecuritiesFound.Name = PortfolioView2.DecodeString(5, 7, 8, 499293652);
      this.tabControlPanelSecuritiesFound.Size = new Size(618, 303);
      this.tabControlPanelSecuritiesFound.TabIndex = 1;
      this.tabControlPanelSecuritiesFound.TabItem = this.Stab_HistoricalData;
      // 
      // Stab_HistoricalData
      // 
      this.Stab_HistoricalData.AttachedControl = this.tabControlPanelSecuritiesFound;
      this.Stab_HistoricalData.GlobalItem = false;
      this.Stab_HistoricalData.Name = "stabHistoricalData";
      this.Stab_HistoricalData.PredefinedColor = (eTabItemColor) 16;
      this.Stab_HistoricalData.Text = AttributeReader.ReadText('P', 8, typeof (PortfolioSettingsForm), 1188598269);
      // 
      // tabControlPanelDataImport
      // 
      this.tabControlPanelDataImport.Controls.Add(this.ctlAvailableDataPanel);
      this.tabControlPanelDataImport.Dock = DockStyle.Fill;
      this.tabControlPanelDataImport.Location = new Point(0, 25);
      this.tabControlPanelDataImport.Name = BloombergRateRow.DecodeString(1526010989, null, 1, typeof (PortfolioChartControl2.StrategyEditorContext));
      this.tabControlPanelDataImport.Size = new Size(618, 303);
      this.tabControlPanelDataImport.TabIndex = 0;
      this.tabControlPanelDataImport.TabItem = this.Stab_Rates;
      // 
      // ctlAvailableDataPanel
      // 
      this.ctlAvailableDataPanel.CanvasColor = Color.Empty;
      this.ctlAvailableDataPanel.ColorSchemeStyle = (eDotNetBarStyle) 9;
      this.ctlAvailableDataPanel.Controls.Add(this.tLayoutHistoricalImport);
      this.ctlAvailableDataPanel.DisabledBackColor = Color.Empty;
      this.ctlAvailableDataPanel.Dock = DockStyle.Fill;
      this.ctlAvailableDataPanel.Location = new Point(0, 0);
      this.ctlAvailableDataPanel.Name = HistogramSettingsControl.DecryptString(8, 0, 388007045);
      this.ctlAvailableDataPanel.Size = new Size(618, 303);
      this.ctlAvailableDataPanel.Style.Alignment = StringAlignment.Center;
      this.ctlAvailableDataPanel.Style.BackColor1.ColorSchemePart = (eColorSchemePart) 51;
      this.ctlAvailableDataPanel.Style.Border = (eBorderType) 1;
      this.ctlAvailableDataPanel.Style.BorderColor.ColorSchemePart = (eColorSchemePart) 53;
      this.ctlAvailableDataPanel.Style.ForeColor.ColorSchemePart = (eColorSchemePart) 54;
      this.ctlAvailableDataPanel.Style.GradientAngle = 90;
      this.ctlAvailableDataPanel.TabIndex = 9;
      // 
      // tLayoutHistoricalImport
      // 
      this.tLayoutHistoricalImport.ColumnCount = 4;
      this.tLayoutHistoricalImport.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
      this.tLayoutHistoricalImport.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
      this.tLayoutHistoricalImport.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
      this.tLayoutHistoricalImport.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
      this.tLayoutHistoricalImport.Controls.Add(this.lblPostProcess, 0, 0);
      this.tLayoutHistoricalImport.Controls.Add(this.txtPostProcess, 1, 0);
      this.tLayoutHistoricalImport.Controls.Add(this.HistoricalDates, 0, 1);
      this.tLayoutHistoricalImport.Dock = DockStyle.Fill;
      this.tLayoutHistoricalImport.Location = new Point(0, 0);
      this.tLayoutHistoricalImport.Name = SecurityBuilder.BuildLookupText(998338452, 7, 1);
      this.tLayoutHistoricalImport.RowCount = 2;
      this.tLayoutHistoricalImport.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
      this.tLayoutHistoricalImport.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
      this.tLayoutHistoricalImport.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
      this.tLayoutHistoricalImport.Size = new Size(618, 303);
      this.tLayoutHistoricalImport.TabIndex = 0;
      // 
      // lblPostProcess
      // 
      this.lblPostProcess.AutoSize = true;
      this.lblPostProcess.Dock = DockStyle.Fill;
      this.lblPostProcess.ImeMode = ImeMode.NoControl;
      this.lblPostProcess.Location = new Point(3, 0);
      this.lblPostProcess.Name = BloombergRateRow.DecodeString(1526011896, null, 4, typeof (PortfolioExposureChart.StrategyCurrencyHolder));
      this.lblPostProcess.Size = new Size(94, 28);
      this.lblPostProcess.TabIndex = 0;
      this.lblPostProcess.Text = HistogramSettingsControl.DecryptString(8, 8, 388007511);
      this.lblPostProcess.TextAlign = ContentAlignment.MiddleRight;
      // 
      // txtPostProcess
      // 
      this.txtPostProcess.Border.Class = AlignmentHelper.GetText(typeof (RegistryNames), 7L, 0, 785071898);
      this.txtPostProcess.Border.CornerType = (eCornerType) 1;
      this.tLayoutHistoricalImport.SetColumnSpan(this.txtPostProcess, 3);
      this.txtPostProcess.Dock = DockStyle.Fill;
      this.txtPostProcess.Location = new Point(103, 3);
      this.txtPostProcess.Name = SecurityBuilder.BuildLookupText(998337933, 3, 14);
      this.txtPostProcess.PreventEnterBeep = true;
      this.txtPostProcess.Size = new Size(512, 22);
      this.txtPostProcess.TabIndex = 1;
      // 
      // HistoricalDates
      // 
      this.tLayoutHistoricalImport.SetColumnSpan(this.HistoricalDates, 4);
      this.HistoricalDates.Dock = DockStyle.Fill;
      this.HistoricalDates.ExpandButtonType = (ExpandButtonType) 0;
      this.HistoricalDates.LicenseKey = PortfolioView2.DecodeString(0, 14, 11, 499294171);
      this.HistoricalDates.Location = new Point(3, 31);
      this.HistoricalDates.Name = "HistoricalDates";
      this.HistoricalDates.PrimaryGrid.AllowEdit = false;
      PortfolioSettingsPanel2.ApplyGridPanelOptions(this.HistoricalDates.PrimaryGrid, true, 'D', '\u000F');
      this.HistoricalDates.PrimaryGrid.AllowRowHeaderResize = true;
      this.HistoricalDates.PrimaryGrid.ColumnAutoSizeMode = (ColumnAutoSizeMode) 7;
      this.HistoricalDates.PrimaryGrid.ColumnHeader.RowHeight = 40;
      this.HistoricalDates.PrimaryGrid.Columns.Add(this.Ticker);
      this.HistoricalDates.PrimaryGrid.Columns.Add(this.Symbol);
      this.HistoricalDates.PrimaryGrid.Columns.Add(this.Currency);
      this.HistoricalDates.PrimaryGrid.Columns.Add(this.SecurityName);
      this.HistoricalDates.PrimaryGrid.Columns.Add(this.Ratio);
      this.HistoricalDates.PrimaryGrid.ExpandButtonType = (ExpandButtonType) 2;
      this.HistoricalDates.PrimaryGrid.FilterLevel = (FilterLevel) 0;
      this.HistoricalDates.PrimaryGrid.Footer.AllowSelection = false;
      this.HistoricalDates.PrimaryGrid.Footer.RowHeight = 40;
      this.HistoricalDates.PrimaryGrid.Footer.Visible = false;
      this.HistoricalDates.PrimaryGrid.GroupByRow.WatermarkText = PortfolioView2.DecodeString(0, 13, 11, 499294199);
      PortfolioTabView.ConfigureGridPanel(this.HistoricalDates.PrimaryGrid, false, 'ˣ', '˩');
      this.HistoricalDates.PrimaryGrid.ReadOnly = true;
      this.HistoricalDates.PrimaryGrid.RowHeaderIndexOffset = 1;
      this.HistoricalDates.PrimaryGrid.RowHeaderWidth = 40;
      this.HistoricalDates.PrimaryGrid.ShowCheckBox = false;
      PortfolioSettingsPanel.SetGridPanelOptions(this.HistoricalDates.PrimaryGrid, false, 751, 739);
      this.HistoricalDates.PrimaryGrid.ShowRowGridIndex = true;
      this.HistoricalDates.PrimaryGrid.ShowTreeButtons = false;
      this.HistoricalDates.Size = new Size(612, 269);
      this.HistoricalDates.TabIndex = 2;
      this.HistoricalDates.Text = SecurityBuilder.BuildLookupText(998338433, 2, 7);
      // 
      // Ticker
      // 
      this.Ticker.AutoSizeMode = (ColumnAutoSizeMode) 7;
      this.Ticker.HeaderText = SecurityBuilder.BuildLookupText(998337075, 4, 12);
      this.Ticker.Name = PortfolioView2.DecodeString(2, 3, 1, 499292635);
      // 
      // Symbol
      // 
      this.Symbol.AutoSizeMode = (ColumnAutoSizeMode) 7;
      this.Symbol.HeaderText = AlignmentHelper.GetText(typeof (IxroLio.Portfolio.Forms.FrmPortfolioSettings), 10L, 3, 785070237);
      this.Symbol.Name = HistogramSettingsControl.DecryptString(14, 5, 388007856);
      // 
      // Currency
      // 
      this.Currency.AutoSizeMode = (ColumnAutoSizeMode) 7;
      this.Currency.HeaderText = HistogramSettingsControl.DecryptString(8, 6, 388007870);
      this.Currency.Name = ControlTextResources.GetTextByKey(512694877, 5L, 24, 5);
      // 
      // SecurityName
      // 
      this.SecurityName.AutoSizeMode = (ColumnAutoSizeMode) 7;
      this.SecurityName.EnableHeaderMarkup = true;
      this.SecurityName.HeaderText = "Name";
      this.SecurityName.Name = AttributeReader.ReadText('Ï', 0, typeof (ValuePickerForm), 1188598240);
      // 
      // Ratio
      // 
      this.Ratio.AutoSizeMode = (ColumnAutoSizeMode) 7;
      this.Ratio.EditorType = typeof (beeGridDoubleInputEditControl);
      this.Ratio.EnableHeaderMarkup = true;
      this.Ratio.HeaderText = ctlPortfolio.DecodeString(1494300430, null, '\'', 1);
      this.Ratio.Name = AttributeReader.ReadText('x', 5, typeof (AlertsPartControl.AlertGridPanel.ColumnKind), 1188598034);
      // 
      // Stab_Rates
      // 
      this.Stab_Rates.AttachedControl = this.tabControlPanelDataImport;
      this.Stab_Rates.GlobalItem = false;
      this.Stab_Rates.Name = HistogramSettingsControl.DecryptString(6, 2, 388007816);
      this.Stab_Rates.PredefinedColor = (eTabItemColor) 17;
      this.Stab_Rates.Text = HistogramSettingsControl.DecryptString(11, 5, 388007834);
      // 
      // btnOk
      // 
      this.btnOk.AccessibleRole = AccessibleRole.PushButton;
      this.btnOk.Dock = DockStyle.Fill;
      this.btnOk.Location = new Point(427, 337);
      this.btnOk.Name = AttributeReader.ReadText('\u0006', 0, typeof (SecurityBuilder), 1188599695);
      this.btnOk.Size = new Size(94, 22);
      this.btnOk.Style = (eDotNetBarStyle) 9;
      this.btnOk.TabIndex = 3;
      this.btnOk.Text = PortfolioView2.DecodeString(2, 5, 8, 499292601);
      // 
      // btnCancel
      // 
      this.btnCancel.AccessibleRole = AccessibleRole.PushButton;
      this.btnCancel.DialogResult = DialogResult.Cancel;
      this.btnCancel.Dock = DockStyle.Fill;
      this.btnCancel.Location = new Point(527, 337);
      this.btnCancel.Name = AttributeReader.ReadText('^', 7, typeof (ChartDashboardControl), 1188599062);
      this.btnCancel.Size = new Size(94, 22);
      this.btnCancel.Style = (eDotNetBarStyle) 9;
      this.btnCancel.TabIndex = 4;
      this.btnCancel.Text = PortfolioView2.DecodeString(4, 10, 9, 499294074);
      // 
      // ctlBottom
      // 
      this.ctlBottom.CanvasColor = Color.Empty;
      this.ctlBottom.ColorSchemeStyle = (eDotNetBarStyle) 9;
      this.ctlBottom.Controls.Add(this.tLayoutButtons);
      this.ctlBottom.DisabledBackColor = Color.Empty;
      this.ctlBottom.Dock = DockStyle.Fill;
      this.ctlBottom.Location = new Point(0, 0);
      this.ctlBottom.Name = ControlTextResources.GetText(typeof (ExposureChartControl.PriceShift), 15, 7, 1164518515);
      this.ctlBottom.Size = new Size(624, 362);
      this.ctlBottom.Style.Alignment = StringAlignment.Center;
      this.ctlBottom.Style.BackColor1.ColorSchemePart = (eColorSchemePart) 51;
      this.ctlBottom.Style.Border = (eBorderType) 1;
      this.ctlBottom.Style.BorderColor.ColorSchemePart = (eColorSchemePart) 53;
      this.ctlBottom.Style.ForeColor.ColorSchemePart = (eColorSchemePart) 54;
      this.ctlBottom.Style.GradientAngle = 90;
      this.ctlBottom.TabIndex = 5;
      // 
      // tLayoutButtons
      // 
      this.tLayoutButtons.ColumnCount = 3;
      this.tLayoutButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
      this.tLayoutButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
      this.tLayoutButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
      this.tLayoutButtons.Controls.Add(this.btnCancel, 2, 1);
      this.tLayoutButtons.Controls.Add(this.btnOk, 1, 1);
      this.tLayoutButtons.Controls.Add(this.ctlMainTabs, 0, 0);
      this.tLayoutButtons.Dock = DockStyle.Fill;
      this.tLayoutButtons.Location = new Point(0, 0);
      this.tLayoutButtons.Name = ControlTextResources.GetTextByKey(512694672, 6L, 5, 2);
      this.tLayoutButtons.RowCount = 2;
      this.tLayoutButtons.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
      this.tLayoutButtons.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
      this.tLayoutButtons.Size = new Size(624, 362);
      this.tLayoutButtons.TabIndex = 0;
      // 
      // ctlTop
      // 
      this.ctlTop.AutoScroll = true;
      this.ctlTop.CanvasColor = Color.Empty;
      this.ctlTop.ColorSchemeStyle = (eDotNetBarStyle) 9;
      this.ctlTop.DisabledBackColor = Color.Empty;
      this.ctlTop.Dock = DockStyle.Fill;
      this.ctlTop.Location = new Point(0, 0);
      this.ctlTop.Name = AlignmentHelper.GetText(typeof (PortfolioChartControl3.SecondStrategyAccumulator), 15L, 1, 785070689);
      this.ctlTop.Size = new Size(618, 303);
      this.ctlTop.Style.Alignment = StringAlignment.Center;
      this.ctlTop.Style.BackColor1.ColorSchemePart = (eColorSchemePart) 51;
      this.ctlTop.Style.Border = (eBorderType) 1;
      this.ctlTop.Style.BorderColor.ColorSchemePart = (eColorSchemePart) 53;
      this.ctlTop.Style.ForeColor.ColorSchemePart = (eColorSchemePart) 54;
      this.ctlTop.Style.GradientAngle = 90;
      this.ctlTop.TabIndex = 0;
      // 
      // BloombergCurrencyForm2
      // 
      this.AutoScaleDimensions = new SizeF(7f, 14f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(624, 362);
      this.Controls.Add(this.ctlBottom);
      this.DoubleBuffered = true;
      this.Font = new Font(PortfolioChartControl2.DecodeString(1773931817, 1, 'Í', null), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = BloombergRateRow.DecodeString(1526011487, null, 8, typeof (PortfolioChartControl4));
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "Historical Data";
      ((System.ComponentModel.ISupportInitialize) this.ctlMainTabs).EndInit();
      this.ctlMainTabs.ResumeLayout(false);
      this.tabControlPanelSecuritiesFound.ResumeLayout(false);
      this.tabControlPanelDataImport.ResumeLayout(false);
      this.ctlAvailableDataPanel.ResumeLayout(false);
      this.tLayoutHistoricalImport.ResumeLayout(false);
      this.tLayoutHistoricalImport.PerformLayout();
      this.ctlBottom.ResumeLayout(false);
      this.tLayoutButtons.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Groups the state of one chart: a portfolio, five chart series, a thread-safe rendering flag,
    /// a line colour and the host controls; the empty constructor leaves every field at its
    /// default.
    /// </summary>
    internal sealed class ChartState
    {
      internal galdaLio.Portfolio.PortfolioData Portfolio;
      internal Charting.Series ReferenceSeries;
      internal Charting.Series UnderlyingSeries;
      internal Charting.Series PayoffSeries;
      internal Charting.Series ExpirySeries;
      internal Charting.Series CurrentSeries;
      internal calneVo.ThreadSafeBool IsRendering;
      internal Color LineColor;
      internal Control chartHost;
      internal Charting.Chart chartControl;
      internal PanelEx panelHost;

      internal ChartState()
      {
      }
    }
  }
}
