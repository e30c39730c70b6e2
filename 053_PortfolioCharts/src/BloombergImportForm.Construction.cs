/*
 * Sets up a currency-rate import dialog and asks a remote REST service for rates that are still
 * missing. The constructor builds the layout, wires the grid's edit and formatting events and
 * themes the tab strip from the Metro canvas color. It then creates one rate row control per
 * non-base currency and fills the grid. The chartHost's RateControls list is the shared state:
 * BuildCurrencyRows fills it and FetchCurrencies reads it, collecting entries whose rate is NaN
 * and posting them as JSON. Any failure is reported through an error dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.BloombergImport;
using beeUI;
using Newtonsoft.Json;
using RestSharp;

namespace PortfolioCharts
{
    internal sealed partial class BloombergImportForm : MetroForm
    {
        private RestClient restClient;
        private Dictionary<string, DbBloombergCurrencies> currencyCache;
        private SuperTabItem ratesTab;
        private beeTableLayoutPanel layoutPanel;
        private ButtonX loadButton;
        private beeTableLayoutPanel gridLayout;
        private Label statusLabel;
        private beeSuperGrid dataGrid;
        private GridColumn codeColumn;
        private GridColumn valueColumn;
        private PanelEx ContentPanel;
        /// <summary>
        /// Holds the shared RateControls list, the import Data and the Tabs control that the rest
        /// of the form reads.
        /// </summary>
        private IxroLio.Portfolio.Properties.Resources.ChartHost chartHost;

        public Dictionary<string, DbBloombergCurrencies> Currencies
        {
            get { return this.currencyCache; }
            private set { this.currencyCache = value; }
        }

        /// <summary>
        /// applyAll is passed straight to RefreshGridRows.
        /// </summary>
        public BloombergImportForm(string baseCurrency, HashSet<string> currencies, List<RateRow> rates, DbBloombergData data, bool applyAll = true)
        {
            // chartHost and its RateControls list must exist before BuildCurrencyRows, which
            // clears and appends to that list.
            this.chartHost = new IxroLio.Portfolio.Properties.Resources.ChartHost();
            MetroColorGeneratorParameters colorParameters;
            this.chartHost.RateControls = new List<CurrencyRateControl>();
            this.BuildLayout();
            // The icon is optional: when the file is absent the form keeps its default icon.
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ICON_FOLDER", "ICON_FILE");
            if (File.Exists(iconPath))
                this.Icon = new Icon(iconPath);
            this.PerformLayout();
            // A handle must exist so that InvokeRequired in BuildCurrencyRows reports the owning
            // thread correctly; reading Handle also forces creation.
            if (!this.IsHandleCreated)
                this.CreateHandle();
            var handle = this.Handle;
            this.loadButton.Click += new EventHandler(this.RefreshAndClose);
            this.dataGrid.Font = this.Font;
            this.dataGrid.PrimaryGrid.MultiSelect = true;
            this.dataGrid.PrimaryGrid.ShowTreeButtons = false;
            this.dataGrid.BeginEdit += new EventHandler<GridEditEventArgs>(this.OnBeginEdit);
            this.dataGrid.EndEdit += new EventHandler<GridEditEventArgs>(this.ValidateCellEdit);
            this.dataGrid.GetCellFormattedValue += new EventHandler<GridGetCellFormattedValueEventArgs>(this.OnGetCellFormattedValue);
            // The tab strip background takes the Metro canvas color. The close-box image depends
            // on luminance: above 127, such as a white canvas at 255, it uses GetDefaultColor;
            // otherwise it uses ResolveColor.
            colorParameters = StyleManager.MetroColorGeneratorParameters;
            ((SuperTabControl) this.chartHost.Tabs).TabStripColor.Background.Colors = new Color[1]
            {
                colorParameters.CanvasColor
            };
            colorParameters = StyleManager.MetroColorGeneratorParameters;
            ((SuperTabControl) this.chartHost.Tabs).TabStripColor.ControlBoxDefault.Image =
                PortfolioSettingsPanel.GetColorLuminance(colorParameters.CanvasColor) > 127
                    ? HedgeSettingsForm.GetDefaultColor()
                    : ChartPartControl3.ResolveColor('\0', '\0');
            ((SuperTabControl) this.chartHost.Tabs).SelectedTabIndex = 0;
            this.TopMost = true;
            // Data must be assigned before BuildCurrencyRows, which returns early when Data or its
            // Currencies map is null.
            this.chartHost.Data = data;
            this.BuildCurrencyRows(baseCurrency, currencies);
            this.RefreshGridRows(rates, applyAll);
            this.SelectRatesTab();
            RestClient client = new RestClient("https://www.bloomberg.com/markets/api");
            client.FollowRedirects = true;
            this.restClient = client;
            // Each JSON-like content type the service may return is mapped to its own deserializer
            // from the factory.
            this.restClient.AddHandler("application/json", DeserializerFactory.Instance.CreatePrimary);
            this.restClient.AddHandler("application/problem+json", DeserializerFactory.Instance.CreateSecondary);
            this.restClient.AddHandler("text/json", DeserializerFactory.Instance.CreateTertiary);
            this.restClient.AddHandler("text/x-json", DeserializerFactory.Instance.CreateQuaternary);
            this.restClient.AddHandler("text/javascript", DeserializerFactory.Instance.CreateQuinary);
        }

        /// <summary>
        /// Adds one CurrencyRateControl per currency other than the base, in sorted order, and
        /// sizes the scroll area to fit them.
        /// </summary>
        private void BuildCurrencyRows(string baseCurrency, HashSet<string> currencies)
        {
            // With an empty base currency nothing is built, and RateControls keeps whatever it
            // already held.
            if (string.IsNullOrEmpty(baseCurrency))
            {
                return;
            }

            if (this.IsDisposed || this.Disposing)
                return;
            // Calls from other threads are marshalled to the UI thread, and the early return keeps
            // the body from running twice.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.BuildCurrencyRows(baseCurrency, currencies)));
                return;
            }

            if (this.chartHost.Data == null || this.chartHost.Data.Currencies == null)
                return;
            this.chartHost.RateControls.Clear();

            var ordered = from currency in currencies orderby currency select currency;
            int totalHeight = 0;
            foreach (string currency in ordered)
            {
                // For example, base EUR with {EUR, USD, GBP} yields rows for GBP and then USD
                // only.
                if (string.IsNullOrEmpty(currency) || currency == baseCurrency)
                    continue;
                // The same key is used both to look up the stored entry and as the Currency of any
                // newly created entry.
                string key = TextDecoder.Decrypt(baseCurrency, currency);
                DbBloombergCurrencies entry;
                if (!this.chartHost.Data.Currencies.TryGetValue(key, out entry))
                    entry = null;
                // A pair with no stored data gets a fresh entry with only Currency set, so every
                // row has a non-null entry.
                if (entry == null)
                {
                    DbBloombergCurrencies created = new DbBloombergCurrencies();
                    created.Currency = key;
                    entry = created;
                }

                CurrencyRateControl row = new CurrencyRateControl(entry);
                row.Dock = DockStyle.Top;
                row.Height = 28;

                this.ContentPanel.Controls.Add(row);
                // The height grows by 34 per row, so three rows set AutoScrollMinSize to 102 and
                // enable vertical scrolling when the panel is shorter.
                totalHeight += 34;
                this.chartHost.RateControls.Add(row);
            }


            ((ScrollableControl) this.ContentPanel).AutoScrollMinSize = new Size(0, totalHeight);
        }

        /// <summary>
        /// Collects rows still lacking a rate and posts them to the securityFinder endpoint,
        /// reporting failures in a dialog.
        /// </summary>
        private void FetchCurrencies()
        {
            // With no rows, no request is sent.
            if (this.chartHost.RateControls.Count < 1)
                return;
            List<DbBloombergCurrencies> requested = new List<DbBloombergCurrencies>();
            using (List<CurrencyRateControl>.Enumerator enumerator = this.chartHost.RateControls.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    // Only rows with an entry and a non-empty currency count. ApplyRate runs
                    // before the NaN check, so only entries still NaN after applying are
                    // requested.
                    if (enumerator.Current is CurrencyRateControl && enumerator.Current.Currency != null &&
                        !string.IsNullOrEmpty(enumerator.Current.Currency.Currency))
                    {
                        enumerator.Current.ApplyRate();
                        if (double.IsNaN(enumerator.Current.Currency.Rate))
                            requested.Add(enumerator.Current.Currency);
                    }
                }
            }

            RestRequest request = new RestRequest("instruments/securityFinder", Method.POST);
            request.UseDefaultCredentials = true;
            request.RequestFormat = DataFormat.Json;
            // The query parameter carries the requested entries as a JSON array, which is "[]"
            // when every rate is already known.
            request.AddParameter("query", JsonConvert.SerializeObject(requested));
            IRestResponse response = this.restClient.Execute(request);
            // A null response, a non-OK status and the service's no-result body each produce an
            // error dialog.
            if (response == null)
            {
                beeDialogs.ShowTaskError("Bloomberg web service", "No Response", true, null);
            }
            else if (response.StatusCode != HttpStatusCode.OK)
            {
                beeDialogs.ShowTaskError("Bloomberg web service",
                    "STATUS_PREFIX" + response.StatusDescription, true, null);
            }
            else
            {
                string content = response.Content;
                // The no-result body is matched by exact string equality. Any other OK body leaves
                // the method without a dialog.
                if (content ==
                    "[{\"currency\":\"No result found\",\"name\":null}]")
                {
                    beeDialogs.ShowTaskError("Bloomberg web service",
                        "No result found" + content, true, null);
                    return;
                }
            }
        }
    }
}
