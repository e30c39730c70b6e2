/*
 * Dialog that shows currency pairs and rate entries for editing and posts them to a REST service.
 * The constructor builds the controls, styles the tab strip, fills the currencies panel from the
 * given codes and the grid from the rate entries, then picks the start tab and sets up the REST
 * client. Grid edits are written back into the BloombergRateEntry kept in each row's Tag, so the
 * grid and the caller's entries share state. Pressing OK hides the form, posts the currencies,
 * then the rates, and closes with DialogResult.OK; any exception on the way is logged instead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using calneVo;
using galdaLio.BloombergImport;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using Newtonsoft.Json;
using RestSharp;


namespace PortfolioCharts
{
    internal sealed partial class BloombergImportForm : MetroForm
    {
		/// <summary>
		/// Source data from the constructor; LoadCurrencies and LoadRates look up stored currency
		/// pairs and rate data in it, and both do nothing when it is null.
		/// </summary>
		private DbBloombergData _bloombergData;
        private Dictionary<string, DbBloombergCurrencies> currencyLookup;
        /// <summary>
        /// One control per currency pair on the currencies tab; SendCurrencies reads the rates back
        /// from these, and SelectRatesTab checks how many there are.
        /// </summary>
        private List<CurrencyRateControl> currencyControls;
        /// <summary>
        /// Created at the end of the constructor, so SendCurrencies and SendRates can only run once
        /// construction has finished.
        /// </summary>
        private RestClient client;
        private System.ComponentModel.IContainer components = null;

        private SuperTabControl tabMain;
        private SuperTabControlPanel tabPanelCurrencies;
        private SuperTabItem tabItemCurrencies;
        private SuperTabControlPanel tabPanelRates;
        private SuperTabItem tabItemRates;
        private PanelEx pnlRates;
        private beeTableLayoutPanel layoutRates;
        private System.Windows.Forms.Label lblBenchmark;
        private TextBoxX txtBenchmark;
        private beeSuperGrid grdStrategies;
        private GridColumn colCurrency;
        private GridColumn colLabel;
        private GridColumn colExchange;
        private GridColumn colNotes;
        private GridColumn colRatio;
        private ButtonX btnRefresh;
        private ButtonX btnCancel;
        private PanelEx pnlMain;
        private beeTableLayoutPanel layoutMain;
        private PanelEx pnlCurrencies;
     
        /// <summary>
        /// Returns the field itself, not a copy, so callers see and change the same dictionary.
        /// </summary>
        public Dictionary<string, DbBloombergCurrencies> GetCurrencyLookup()
        {
            return this.currencyLookup;
        }

        public BloombergImportForm(string portfolioCurrency, HashSet<string> ccys,
            List<BloombergRateEntry> entries,
            DbBloombergData bloombergData, bool forceReload = true)
        {
            // The list must exist before LoadCurrencies and SelectRatesTab run, since both read
            // it.
            this.currencyControls = new List<CurrencyRateControl>();
			this.InitializeComponent();
            // The icon is optional: when the file is missing next to the executable, the form
            // keeps its default icon.
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "ICON.ico");
            if (File.Exists(iconPath))
            {
                this.Icon = new Icon(iconPath);
            }

            // Forcing the window handle into existence here gives InvokeRequired and Invoke in the
            // Load methods a handle to work against, even before the form is shown.
            this.CreateControl();
            if (!this.IsHandleCreated)
            {
                base.CreateHandle();
            }
            
            _ = base.Handle;
            this.btnRefresh.Click += btnRefresh_Click;
            // Editing is switched on here, overriding the read-only, no-edit settings that
            // InitializeComponent gives the grid.
            this.grdStrategies.Font = this.Font;
            this.grdStrategies.PrimaryGrid.AllowEdit = true;
            this.grdStrategies.PrimaryGrid.ReadOnly = false;
            this.grdStrategies.BeginEdit += grdStrategies_BeginEdit;
            this.grdStrategies.EndEdit += grdStrategies_EndEdit;
            this.grdStrategies.GetCellFormattedValue += grdStrategies_GetCellFormattedValue;
            Color canvasColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            this.tabMain.TabStripColor.Background.Colors = new Color[] { canvasColor };
            SuperTabControlBoxStateColorTable tabMainControlBox = this.tabMain.TabStripColor.ControlBoxDefault;
            canvasColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            // The control box glyph color follows the canvas brightness, with channels weighted
            // 299, 587 and 114 per thousand: a white canvas (255,255,255) gives 255 and black
            // glyphs, while a dark canvas (30,30,30) gives 30 and white glyphs.
            tabMainControlBox.Image = (canvasColor.R * 299 + canvasColor.G * 587 + canvasColor.B * 114) / 1000 > 127
                ? Color.Black
                : Color.White;
            this.tabMain.SelectedTabIndex = 0;
            this.KeyPreview = true;
            // Must be assigned before the two Load calls, which return early when it is null.
            this._bloombergData = bloombergData;
            this.LoadCurrencies(portfolioCurrency, ccys);
            this.LoadRates(entries, forceReload);
            // Runs after both loads because it picks the tab from the number of currency controls
            // and grid rows.
            this.SelectRatesTab();
            this.client = new RestClient("https://hedge.example");
            this.client.Pipelined = true;
            // The same JsonNetSerializer factory is registered for each JSON content type and for
            // an empty content type, so responses without a content type are handled by it too.
            this.client.AddHandler("application/json", () => JsonNetSerializer.Create());
            this.client.AddHandler(String.Empty, () => JsonNetSerializer.Create());
            this.client.AddHandler("text/json", () => JsonNetSerializer.Create());
            this.client.AddHandler("text/x-json", () => JsonNetSerializer.Create());
            this.client.AddHandler("text/javascript", () => JsonNetSerializer.Create());
        }

        /// <summary>
        /// Fills the currency list with one control for every currency paired with the portfolio currency.
        /// </summary>
        private void LoadCurrencies(string portfolioCurrency, HashSet<string> ccys)
        {
            // An empty portfolio currency, a disposed form or missing Bloomberg data leave the
            // panel untouched.
            if (string.IsNullOrEmpty(portfolioCurrency))
                return;

            if (this.IsDisposed || this.Disposing)
                return;

            // When called off the UI thread, it reruns itself synchronously on the UI thread and
            // returns.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => LoadCurrencies(portfolioCurrency, ccys)));
                return;
            }

            if (this._bloombergData == null)
                return;

            if (this._bloombergData.Currencies == null)
                return;
            
            this.currencyControls.Clear();
			int h = 0;
            // Codes are sorted with the default string comparer, and empty codes and the portfolio
            // currency itself are skipped; with portfolio EUR and codes {USD, EUR, GBP}, controls
            // are built for the EUR/GBP pair, then the EUR/USD pair.
            foreach (string ccy in ccys.OrderBy(c => c))
            {
                if (string.IsNullOrEmpty(ccy)) continue;
                if (ccy == portfolioCurrency) continue;
                string pair = SimulationOptions.FormatLabel(portfolioCurrency, ccy);
                // A pair with no stored record gets a fresh DbBloombergCurrencies holding only the
                // pair label, so each remaining code still gets a control.
                if (!_bloombergData.Currencies.TryGetValue(pair, out DbBloombergCurrencies currency))
                    currency = null;

                if (currency == null)
                {
                    currency = new DbBloombergCurrencies();
                    currency.Currency = pair;
                }

                CurrencyRateControl uc = new CurrencyRateControl(currency);
                if (uc == null) continue;
                uc.Dock = DockStyle.Top;
                uc.Height = 28;
                this.pnlCurrencies.Controls.Add(uc);
                // The scroll height adds 34 per control, more than the 28-pixel control height, so
                // two controls give a minimum scroll height of 68.
                h += 34;
                this.currencyControls.Add(uc);
            }

            this.pnlCurrencies.AutoScrollMinSize = new Size(0, h);
        }

        /// <summary>
        /// Sends the edited currency rates to the service.
        /// </summary>
        private void SendCurrencies()
        {
            // Nothing is sent when no currency controls were created.
            if (this.currencyControls.Count < 1)
                return;

            List<DbBloombergCurrencies> currencies = new List<DbBloombergCurrencies>();
            foreach (CurrencyRateControl uc in this.currencyControls)
            {
                if (uc == null) continue;
                if (uc.Currency == null) continue;
                if (string.IsNullOrEmpty(uc.Currency.Currency)) continue;

                // CommitRate runs before Rate is read, so the value read is the committed one; NaN
                // or non-positive rates are left out of the request.
                uc.CommitRate();
                double rate = uc.Currency.Rate;
                if (double.IsNaN(rate) || rate <= 0) continue;

                currencies.Add(uc.Currency);
            }

            // The filtered list is posted as a JSON string in a single currencies parameter, with
            // the current user's default credentials.
            RestRequest request = new RestRequest("/hedge/v4/currencies", Method.POST);
            request.UseDefaultCredentials = true;
            request.RequestFormat = DataFormat.Json;
            request.AddParameter("currencies", JsonConvert.SerializeObject(currencies));

            // Execute blocks the UI thread until the call ends; no response, a status other than
            // 200, or a body other than the exact text OK each shows an error dialog.
            IRestResponse response = this.client.Execute(request);
            if (response == null)
            {
                beeDialogs.ShowTaskError("Bloomberg data", "No response from the server.", true, null);
                return;
            }

            if (response.StatusCode != HttpStatusCode.OK)
            {
                beeDialogs.ShowTaskError("Bloomberg data", "The request failed: " + response.StatusDescription, true, null);
                return;
            }

            string content = response.Content;
            if (content != "OK")
                beeDialogs.ShowTaskError("Bloomberg data", "Unexpected response: " + content, true, null);
        }

        /// <summary>
        /// Fills the grid with the rate entries of the current portfolio.
        /// </summary>
        private void LoadRates(List<BloombergRateEntry> entries, bool forceReload = true)
        {
            if (this.Disposing || this.IsDisposed)
                return;

            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => LoadRates(entries, forceReload)));
                return;
            }
            
            if (this._bloombergData == null)
                return;
            
            if (this._bloombergData.RatesData == null)
                return;

            if (entries == null)
                return;

            // With forceReload, each entry is handed the stored rate data for its currency, or
            // null when none is stored, before any rows are built.
            if (forceReload)
            {
                foreach (BloombergRateEntry entry in entries)
                {
                    if (entry == null) continue;
                    DbBloombergRatesData rt;
                    if (!this._bloombergData.RatesData.TryGetValue(entry.Currency, out rt))
                        rt = null;
                    entry.SetRatesData(rt, false);
                }
            }

            // The row adds sit between BeginDataUpdate and EndDataUpdate; each row shows five
            // entry values and keeps the entry itself in Tag, which the edit handler and SendRates
            // read back.
            this.grdStrategies.PrimaryGrid.BeginDataUpdate();
            foreach (BloombergRateEntry entry in entries)
            {
                if (entry == null) continue;
                GridRow row = new GridRow(new object[] { entry.Currency, entry.Label, entry.Exchange, entry.Notes, entry.Ratio });
                row.Tag = entry;
                this.grdStrategies.PrimaryGrid.Rows.Add(row);
            }

            this.grdStrategies.PrimaryGrid.EndDataUpdate();
        }

        /// <summary>
        /// Shows the rates tab when there is nothing to edit on the currencies tab or the grid holds rows.
        /// </summary>
        private void SelectRatesTab()
        {
            if (this.Disposing || this.IsDisposed)
                return;

            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => SelectRatesTab()));
                return;
            }

            // The currencies tab stays selected only when at least one currency control exists and
            // the grid is empty: 2 controls and 0 rows keep tab 0, while 0 controls or any rows
            // switch to tab 1, the Rates tab.
            if (this.currencyControls.Count >= 1 && this.grdStrategies.PrimaryGrid.Rows.Count <= 0)
                return;

            this.tabMain.SelectedTabIndex = 1;
        }

        /// <summary>
        /// Sends the rate data of the grid rows to the service.
        /// </summary>
        private void SendRates()
        {
            // Rows whose Tag is not a rate entry, or whose entry has no rate data, are skipped;
            // when nothing is left, no request is made.
            List<DbBloombergRatesData> ratesData = new List<DbBloombergRatesData>();
            foreach (GridElement element in this.grdStrategies.PrimaryGrid.Rows)
            {
                BloombergRateEntry entry = ((GridRow)element).Tag as BloombergRateEntry;
                if (entry == null) continue;

                DbBloombergRatesData rt = entry.RatesData;
                if (rt == null) continue;

                ratesData.Add(rt);
            }

            if (ratesData.Count < 1)
                return;

            DbBloombergRatesHeader header = new DbBloombergRatesHeader();
            // The header always carries Id 1 and the benchmark text exactly as typed.
            header.Id = 1;
            header.Benchmark = this.txtBenchmark.Text;

            RestRequest request = new RestRequest("/hedge/v4/takion", Method.POST);
            request.UseDefaultCredentials = true;
            request.RequestFormat = DataFormat.Json;
            // Header and rates go as two separate JSON-string parameters of the same POST.
            request.AddParameter("header", JsonConvert.SerializeObject(header));
            request.AddParameter("rates", JsonConvert.SerializeObject(ratesData));

            IRestResponse response = this.client.Execute(request);
            if (response == null)
            {
                beeDialogs.ShowTaskError("Bloomberg data", "No response from the server.", true, null);
                return;
            }

            if (response.StatusCode != HttpStatusCode.OK)
            {
                beeDialogs.ShowTaskError("Bloomberg data", "The request failed: " + response.StatusDescription, true, null);
                return;
            }

            string content = response.Content;
            if (content != "OK")
            {
                beeDialogs.ShowTaskError("Bloomberg data", "Unexpected response: " + content, true, null);
                return;
            }

            // Reached only after the service returns status 200 with the body OK.
            galdaLio.Security.RestoreCachedBondsDeltaRatio();
        }

        /// <summary>
        /// Handles the EndEdit event of the grid and writes the edited value
        /// back to the rate entry of the row
        /// </summary>
        /// <param name="sender">
        /// Sender object.
        /// </param>
        /// <param name="e">
        /// Grid edit event information.
        /// </param>
        private void grdStrategies_EndEdit(object sender, GridEditEventArgs e)
        {
            if (e == null)
                return;

            // Cancel starts true, so every early return rejects the edit; a branch sets it false
            // only when it accepts the value.
            e.Cancel = true;
            if (e.GridCell == null)
                return;

            if (e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
                return;

            BloombergRateEntry entry = e.GridCell.GridRow.Tag as BloombergRateEntry;
            if (entry == null)
                return;

            string text;
            if (e.GridCell.GridColumn == this.colCurrency)
            {
                // Currency, exchange and notes accept only non-empty strings; an empty or
                // non-string value cancels the edit and the cell keeps its old value.
                text = e.EditControl.EditorValue as string;
                if (!string.IsNullOrEmpty(text))
                {
                    entry.Currency = text;
                    e.Cancel = false;
                }
            }
            else if (e.GridCell.GridColumn == this.colLabel)
            {
                // For the label column the edit is accepted even when the text is empty, but the
                // entry then keeps its old label.
                text = e.EditControl.EditorValue as string;
                if (!string.IsNullOrEmpty(text))
                    entry.Label = text;
                e.Cancel = false;
            }
            else if (e.GridCell.GridColumn == this.colExchange)
            {
                text = e.EditControl.EditorValue as string;
                if (!string.IsNullOrEmpty(text))
                {
                    entry.Exchange = text;
                    e.Cancel = false;
                }
            }
            else if (e.GridCell.GridColumn == this.colNotes)
            {
                text = e.EditControl.EditorValue as string;
                if (!string.IsNullOrEmpty(text))
                {
                    entry.Notes = text;
                    e.Cancel = false;
                }
            }
            else if (e.GridCell.GridColumn == this.colRatio)
            {
                // The ratio is rejected when ConvertToDouble gives NaN; an accepted value goes
                // through SetRatio and is also written into the cell.
                double cellval = e.EditControl.EditorValue.ConvertToDouble();
                if(!double.IsNaN(cellval))
                {
                    entry.SetRatio(cellval);
                    e.GridCell.Value = cellval;
                    e.Cancel = false;
                }
            }
        }

        /// <summary>
        /// Handles the GetCellFormattedValue event of the grid control
        /// and formats the ratio values
        /// </summary>
        /// <param name="sender">
        /// Sender object.
        /// </param>
        /// <param name="e">
        /// Grid getCellValue event information.
        /// </param>
        private void grdStrategies_GetCellFormattedValue(object sender,
	        GridGetCellFormattedValueEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridColumn == null)
                return;

            if (e.GridCell.GridRow == null || e.GridCell.Value == null)
                return;
	        
	        // Only ratio cells are reformatted: 0.5 shows as 0.5000 and 1234.56789 as 1,234.5679,
	        // whatever the user's culture.
	        if (e.GridCell.GridColumn != this.colRatio)
		        return;

	        double value = e.GridCell.Value.ConvertToDouble();
	        // Values that do not convert keep the grid's default text.
	        if (double.IsNaN(value)) return;
	        
	        e.FormattedValue = value.ToString("N4", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Handles the Click event of the btnRefresh control and
        /// sends the currencies and the rates to the service
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // The form is hidden before the blocking requests, and currencies are sent before
                // rates; an error dialog in the first send does not stop the second.
                this.Hide();
                this.SendCurrencies();
                this.SendRates();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception exception)
            {
                // An exception skips setting DialogResult and closing and is only logged, so the
                // form is left hidden without a result.
                zalneBex.Logger.Iceberg.Error(exception);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the component container is disposed here, before the base form.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a three-column main table holds the tab control across its top row
        /// and the OK and Cancel buttons in its bottom row, and the rates tab holds the benchmark
        /// box above the five-column grid. Cancel closes the dialog through its DialogResult, while
        /// OK has none and relies on its click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabMain = new SuperTabControl();
            this.tabPanelCurrencies = new SuperTabControlPanel();
            this.tabItemCurrencies = new SuperTabItem();
            this.tabPanelRates = new SuperTabControlPanel();
            this.pnlRates = new PanelEx();
            this.layoutRates = new beeTableLayoutPanel();
            this.lblBenchmark = new System.Windows.Forms.Label();
            this.txtBenchmark = new TextBoxX();
            this.grdStrategies = new beeSuperGrid();
            this.colCurrency = new GridColumn();
            this.colLabel = new GridColumn();
            this.colExchange = new GridColumn();
            this.colNotes = new GridColumn();
            this.colRatio = new GridColumn();
            this.tabItemRates = new SuperTabItem();
            this.btnRefresh = new ButtonX();
            this.btnCancel = new ButtonX();
            this.pnlMain = new PanelEx();
            this.layoutMain = new beeTableLayoutPanel();
            this.pnlCurrencies = new PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).BeginInit();
            this.tabMain.SuspendLayout();
            this.tabPanelCurrencies.SuspendLayout();
            this.tabPanelRates.SuspendLayout();
            this.pnlRates.SuspendLayout();
            this.layoutRates.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.layoutMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            this.layoutMain.SetColumnSpan(this.tabMain, 3);
            this.tabMain.ControlBox.CloseBox.Name = "";
            this.tabMain.ControlBox.MenuBox.Name = "";
            this.tabMain.ControlBox.Name = "";
            this.tabMain.ControlBox.SubItems.AddRange(new BaseItem[] {
            this.tabMain.ControlBox.MenuBox,
            this.tabMain.ControlBox.CloseBox});
            this.tabMain.Controls.Add(this.tabPanelCurrencies);
            this.tabMain.Controls.Add(this.tabPanelRates);
            this.tabMain.Dock = DockStyle.Fill;
            this.tabMain.Location = new Point(3, 3);
            this.tabMain.Name = "tabMain";
            this.tabMain.ReorderTabsEnabled = true;
            this.tabMain.SelectedTabFont = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.tabMain.SelectedTabIndex = 0;
            this.tabMain.Size = new Size(618, 328);
            this.tabMain.TabFont = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tabMain.TabIndex = 0;
            this.tabMain.Tabs.AddRange(new BaseItem[] {
            this.tabItemCurrencies,
            this.tabItemRates});
            this.tabMain.TabStyle = eSuperTabStyle.VisualStudio2008Dock;
            this.tabMain.Text = "";
            // 
            // tabPanelCurrencies
            // 
            this.tabPanelCurrencies.Controls.Add(this.pnlCurrencies);
            this.tabPanelCurrencies.Dock = DockStyle.Fill;
            this.tabPanelCurrencies.Location = new Point(0, 25);
            this.tabPanelCurrencies.Name = "tabPanelCurrencies";
            this.tabPanelCurrencies.Size = new Size(618, 303);
            this.tabPanelCurrencies.TabIndex = 1;
            this.tabPanelCurrencies.TabItem = this.tabItemCurrencies;
            // 
            // tabItemCurrencies
            // 
            this.tabItemCurrencies.AttachedControl = this.tabPanelCurrencies;
            this.tabItemCurrencies.GlobalItem = false;
            this.tabItemCurrencies.Name = "tabItemCurrencies";
            this.tabItemCurrencies.PredefinedColor = (eTabItemColor)16;
            this.tabItemCurrencies.Text = "Currencies";
            // 
            // tabPanelRates
            // 
            this.tabPanelRates.Controls.Add(this.pnlRates);
            this.tabPanelRates.Dock = DockStyle.Fill;
            this.tabPanelRates.Location = new Point(0, 25);
            this.tabPanelRates.Name = "tabPanelRates";
            this.tabPanelRates.Size = new Size(618, 303);
            this.tabPanelRates.TabIndex = 0;
            this.tabPanelRates.TabItem = this.tabItemRates;
            // 
            // pnlRates
            // 
            this.pnlRates.CanvasColor = Color.Empty;
            this.pnlRates.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlRates.Controls.Add(this.layoutRates);
            this.pnlRates.DisabledBackColor = Color.Empty;
            this.pnlRates.Dock = DockStyle.Fill;
            this.pnlRates.Location = new Point(0, 0);
            this.pnlRates.Name = "pnlRates";
            this.pnlRates.Size = new Size(618, 303);
            this.pnlRates.Style.Alignment = StringAlignment.Center;
            this.pnlRates.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlRates.Style.Border = eBorderType.SingleLine;
            this.pnlRates.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlRates.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlRates.Style.GradientAngle = 90;
            this.pnlRates.TabIndex = 9;
            // 
            // layoutRates
            // 
            this.layoutRates.ColumnCount = 4;
            this.layoutRates.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.layoutRates.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.layoutRates.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.layoutRates.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.layoutRates.Controls.Add(this.lblBenchmark, 0, 0);
            this.layoutRates.Controls.Add(this.txtBenchmark, 1, 0);
            this.layoutRates.Controls.Add(this.grdStrategies, 0, 1);
            this.layoutRates.Dock = DockStyle.Fill;
            this.layoutRates.Location = new Point(0, 0);
            this.layoutRates.Name = "layoutRates";
            this.layoutRates.RowCount = 2;
            this.layoutRates.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.layoutRates.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.layoutRates.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.layoutRates.Size = new Size(618, 303);
            this.layoutRates.TabIndex = 0;
            // 
            // lblBenchmark
            // 
            this.lblBenchmark.AutoSize = true;
            this.lblBenchmark.Dock = DockStyle.Fill;
            this.lblBenchmark.ImeMode = ImeMode.NoControl;
            this.lblBenchmark.Location = new Point(3, 0);
            this.lblBenchmark.Name = "lblBenchmark";
            this.lblBenchmark.Size = new Size(94, 28);
            this.lblBenchmark.TabIndex = 0;
            this.lblBenchmark.Text = "Benchmark";
            this.lblBenchmark.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtBenchmark
            // 
            this.txtBenchmark.Border.Class = "TextBoxBorder";
            this.txtBenchmark.Border.CornerType = eCornerType.Square;
            this.layoutRates.SetColumnSpan(this.txtBenchmark, 3);
            this.txtBenchmark.Dock = DockStyle.Fill;
            this.txtBenchmark.Location = new Point(103, 3);
            this.txtBenchmark.Name = "txtBenchmark";
            this.txtBenchmark.PreventEnterBeep = true;
            this.txtBenchmark.Size = new Size(512, 22);
            this.txtBenchmark.TabIndex = 1;
            // 
            // grdStrategies
            // 
            this.layoutRates.SetColumnSpan(this.grdStrategies, 4);
            this.grdStrategies.Dock = DockStyle.Fill;
            this.grdStrategies.Location = new Point(3, 31);
            this.grdStrategies.Name = "grdStrategies";
            this.grdStrategies.PrimaryGrid.AllowEdit = false;
            this.grdStrategies.PrimaryGrid.AllowRowHeaderResize = true;
            this.grdStrategies.PrimaryGrid.AllowRowResize = true;
            this.grdStrategies.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
            this.grdStrategies.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.grdStrategies.PrimaryGrid.Columns.Add(this.colCurrency);
            this.grdStrategies.PrimaryGrid.Columns.Add(this.colLabel);
            this.grdStrategies.PrimaryGrid.Columns.Add(this.colExchange);
            this.grdStrategies.PrimaryGrid.Columns.Add(this.colNotes);
            this.grdStrategies.PrimaryGrid.Columns.Add(this.colRatio);
            this.grdStrategies.PrimaryGrid.ExpandButtonType = ExpandButtonType.Circle;
            this.grdStrategies.PrimaryGrid.FilterLevel = FilterLevel.None;
            this.grdStrategies.PrimaryGrid.Footer.AllowSelection = false;
            this.grdStrategies.PrimaryGrid.Footer.RowHeight = 40;
            this.grdStrategies.PrimaryGrid.Footer.Visible = false;
            this.grdStrategies.PrimaryGrid.GroupByRow.WatermarkText = "";
            this.grdStrategies.PrimaryGrid.MultiSelect = false;
            this.grdStrategies.PrimaryGrid.ReadOnly = true;
            this.grdStrategies.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.grdStrategies.PrimaryGrid.RowHeaderWidth = 40;
            this.grdStrategies.PrimaryGrid.ShowCheckBox = false;
            this.grdStrategies.PrimaryGrid.ShowRowDirtyMarker = false;
            this.grdStrategies.PrimaryGrid.ShowRowGridIndex = true;
            this.grdStrategies.PrimaryGrid.ShowTreeButtons = false;
            this.grdStrategies.Size = new Size(612, 269);
            this.grdStrategies.TabIndex = 2;
            this.grdStrategies.Text = "";
            // 
            // colCurrency
            // 
            this.colCurrency.AutoSizeMode = ColumnAutoSizeMode.Fill;
            this.colCurrency.HeaderText = "Currency";
            this.colCurrency.Name = "colCurrency";
            // 
            // colLabel
            // 
            this.colLabel.AutoSizeMode = ColumnAutoSizeMode.Fill;
            this.colLabel.HeaderText = "Label";
            this.colLabel.Name = "colLabel";
            // 
            // colExchange
            // 
            this.colExchange.AutoSizeMode = ColumnAutoSizeMode.Fill;
            this.colExchange.HeaderText = "Exchange";
            this.colExchange.Name = "colExchange";
            // 
            // colNotes
            // 
            this.colNotes.AutoSizeMode = ColumnAutoSizeMode.Fill;
            this.colNotes.EnableHeaderMarkup = true;
            this.colNotes.HeaderText = "Notes";
            this.colNotes.Name = "colNotes";
            // 
            // colRatio
            // 
            this.colRatio.AutoSizeMode = ColumnAutoSizeMode.Fill;
            this.colRatio.EditorType = typeof(beeGridDoubleInputEditControl);
            this.colRatio.EnableHeaderMarkup = true;
            this.colRatio.HeaderText = "Ratio";
            this.colRatio.Name = "colRatio";
            // 
            // tabItemRates
            // 
            this.tabItemRates.AttachedControl = this.tabPanelRates;
            this.tabItemRates.GlobalItem = false;
            this.tabItemRates.Name = "tabItemRates";
            this.tabItemRates.PredefinedColor = (eTabItemColor)17;
            this.tabItemRates.Text = "Rates";
            // 
            // btnRefresh
            // 
            this.btnRefresh.AccessibleRole = AccessibleRole.PushButton;
            this.btnRefresh.Dock = DockStyle.Fill;
            this.btnRefresh.Location = new Point(427, 337);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(94, 22);
            this.btnRefresh.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnRefresh.TabIndex = 3;
            this.btnRefresh.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = AccessibleRole.PushButton;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Dock = DockStyle.Fill;
            this.btnCancel.Location = new Point(527, 337);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(94, 22);
            this.btnCancel.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            // 
            // pnlMain
            // 
            this.pnlMain.CanvasColor = Color.Empty;
            this.pnlMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlMain.Controls.Add(this.layoutMain);
            this.pnlMain.DisabledBackColor = Color.Empty;
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Location = new Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new Size(624, 362);
            this.pnlMain.Style.Alignment = StringAlignment.Center;
            this.pnlMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlMain.Style.Border = eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            this.pnlMain.TabIndex = 5;
            // 
            // layoutMain
            // 
            this.layoutMain.ColumnCount = 3;
            this.layoutMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.layoutMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.layoutMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.layoutMain.Controls.Add(this.btnCancel, 2, 1);
            this.layoutMain.Controls.Add(this.btnRefresh, 1, 1);
            this.layoutMain.Controls.Add(this.tabMain, 0, 0);
            this.layoutMain.Dock = DockStyle.Fill;
            this.layoutMain.Location = new Point(0, 0);
            this.layoutMain.Name = "layoutMain";
            this.layoutMain.RowCount = 2;
            this.layoutMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.layoutMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.layoutMain.Size = new Size(624, 362);
            this.layoutMain.TabIndex = 0;
            // 
            // pnlCurrencies
            // 
            this.pnlCurrencies.AutoScroll = true;
            this.pnlCurrencies.CanvasColor = Color.Empty;
            this.pnlCurrencies.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlCurrencies.DisabledBackColor = Color.Empty;
            this.pnlCurrencies.Dock = DockStyle.Fill;
            this.pnlCurrencies.Location = new Point(0, 0);
            this.pnlCurrencies.Name = "pnlCurrencies";
            this.pnlCurrencies.Size = new Size(618, 303);
            this.pnlCurrencies.Style.Alignment = StringAlignment.Center;
            this.pnlCurrencies.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlCurrencies.Style.Border = eBorderType.SingleLine;
            this.pnlCurrencies.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlCurrencies.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlCurrencies.Style.GradientAngle = 90;
            this.pnlCurrencies.TabIndex = 0;
            // 
            // BloombergImportForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(624, 362);
            this.Controls.Add(this.pnlMain);
            this.DoubleBuffered = true;
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BloombergImportForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Bloomberg data";
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).EndInit();
            this.tabMain.ResumeLayout(false);
            this.tabPanelCurrencies.ResumeLayout(false);
            this.tabPanelRates.ResumeLayout(false);
            this.pnlRates.ResumeLayout(false);
            this.layoutRates.ResumeLayout(false);
            this.layoutRates.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.layoutMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
