/*
 * Lets the user pick a symbol from the data feed's selection dialog, resets the template list and
 * preview state, and then shows what is known about that symbol. The option chain is downloaded on
 * a background task, and its completion callback runs back on the UI thread. Meanwhile, stored
 * observation statistics and a count of contract codes are read synchronously from the SQLite
 * database and handed to UpdatePreview. Symbols that are not options also get a second column with
 * a currency choice built from their base and quote currencies.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Threading.Tasks;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using calneVo;
using zalneBex;
using beeUI;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.Controls;
using IxroLio.Search.UI.DesignControls;
using IxroLio.UI;
using SearchPanels;
using SymbolManagerConnector;

namespace IxroLio.Search.UI.SimpleDesign
{
    public partial class FormSimpleTemplateSelection : MetroForm {
        private void OnSelectSymbolClick(object sender, EventArgs e) {
            var loader = new OptionChainLoader();
            loader.Owner = this;
            loader.Feed = DataManager.SelectDataFeed("Symbol selection");
            List<SymbolSelection> symbols;
            // A null list, an empty list or a null first entry returns before any UI change, and
            // only the first selected symbol is used.
            if ((symbols = loader.Feed.SelectSymbols(SymbolSelectionFlags.None, null, null)) != null) {
                if (symbols.Count < 1)
                    return;
                if (symbols[0] == null)
                    return;
                resultPreview.selectedSymbol = symbols[0];
            } else
                return;
            symbolLabel.Text = resultPreview.selectedSymbol.Name;
            templateCheckList.BeginUpdate();
            templateCheckList.Items.Clear();
            templateCheckList.EndUpdate();
            optionChain.Value = null;
            previewTimer.Enabled = true;
            progressBar.Maximum = 100;
            progressBar.Value = 0;
            statusLabel.Text = string.Empty;
            statusPanel.Visible = true;
            // DownloadChain runs on the thread pool, and OnChainDownloaded is scheduled on the
            // synchronization context captured here, which is the UI thread this handler runs on.
            // The statistics query below runs while the download is still in progress.
            Task.Run(new Action(loader.DownloadChain)).ContinueWith(new Action<Task>(loader.OnChainDownloaded), TaskScheduler.FromCurrentSynchronizationContext());
            LoadSymbolStatistics(resultPreview.selectedSymbol);
            if (resultPreview.selectedSymbol.SecurityType != "OPT") {
                columnPanel.ColumnStyles[0].Width = 50f;
                columnPanel.ColumnStyles[1].Width = 50f;
                bottomGroupPanel.Visible = true;
                currencyComboBox.Items.Clear();
                CurrencyDescription baseCurrency, quoteCurrency;
                if (!Connection.currencies.TryGetValue(resultPreview.selectedSymbol.CurrencyID, out baseCurrency))
                    baseCurrency = null;
                if (!Connection.currencies.TryGetValue(resultPreview.selectedSymbol.QuoteCurrencyID, out quoteCurrency))
                    quoteCurrency = null;
                // The quote currency is only added when a base currency was found and the names
                // differ, so a symbol whose base and quote share a name gets one entry.
                if (baseCurrency != null) {
                    currencyComboBox.Items.Add(baseCurrency);
                    if (quoteCurrency != null && quoteCurrency.Name != baseCurrency.Name)
                        currencyComboBox.Items.Add(quoteCurrency);
                }
                // With two entries the quote currency at index 1 is preselected, and with one
                // entry the base currency is.
                if (currencyComboBox.Items.Count > 0) {
                    int selectedIndex = 0;
                    if (currencyComboBox.Items.Count > 1)
                        selectedIndex = 1;
                    currencyComboBox.SelectedIndex = selectedIndex;
                }
            } else {
                // Option symbols give the whole width to the first column and hide the currency
                // panel.
                columnPanel.ColumnStyles[0].Width = 100f;
                bottomGroupPanel.Visible = false;
                columnPanel.ColumnStyles[1].Width = 0f;
            }
        }

        private void LoadSymbolStatistics(SymbolSelection symbol) {
            // These defaults mean no data and reach UpdatePreview unchanged when no row matches or
            // a query fails.
            DateTime start = DateTime.MinValue, end = DateTime.MinValue, observation = DateTime.MinValue;
            double priceReference = double.NaN, volatility = double.NaN;
            int contractCount = 0;
            string error = null;
            var connection = SearchMainForm.OpenDatabase(ref error) as SQLiteConnection;
            // If the database cannot be opened, UpdatePreview is never called, so the preview
            // keeps whatever values it already had.
            if (connection == null)
                return;
            try {
                // LIKE treats % and _ in the identifier as wildcards, and only the first returned
                // row is read.
                using (var command = new SQLiteCommand("SELECT `obs_start`, `obs_end`, `obs_no`, `price_reference`, `volatility` \r\n                    FROM `_obs_interval` \r\n                    WHERE `AssetID` LIKE @AssetID;", connection)) {
                    var parameters = command.Parameters;
                    var parameter = new SQLiteParameter("@AssetID");
                    parameter.DbType = System.Data.DbType.String;
                    parameter.Value = symbol.Identifier;
                    parameters.Add(parameter);
                    using (var reader = command.ExecuteReader()) {
                        if (reader.Read()) {
                            if (!reader.IsDBNull(0))
                                start = reader.GetDateTime(0);
                            if (!reader.IsDBNull(1))
                                end = reader.GetDateTime(1);
                            if (!reader.IsDBNull(2))
                                observation = reader.GetDateTime(2);
                            if (!reader.IsDBNull(3))
                                priceReference = reader.GetDouble(3);
                            if (!reader.IsDBNull(4))
                                volatility = reader.GetDouble(4);
                        }
                        reader.Close();
                    }
                }
                // Each matching row adds one to contractCount, and the code values themselves are
                // not kept.
                using (var command = new SQLiteCommand("SELECT `contract_code`\r\n                    FROM `_rule_contract_code`\r\n                    WHERE `AssetID` LIKE @AssetID;", connection)) {
                    var parameters = command.Parameters;
                    var parameter = new SQLiteParameter("@AssetID");
                    parameter.DbType = System.Data.DbType.String;
                    parameter.Value = symbol.Identifier;
                    parameters.Add(parameter);
                    using (var reader = command.ExecuteReader()) {
                        while (reader.Read())
                            contractCount++;
                        reader.Close();
                    }
                }
            } catch (Exception ex) {
                // A failure in the second query still passes on the statistics read by the first.
                Logger.Iceberg.Error(ex);
            } finally {
                connection.Close();
                connection.Dispose();
                connection = null;
                // This runs in finally, after the connection is closed, so the preview is
                // refreshed whether the queries succeed or an exception is logged.
                UpdatePreview(start, end, observation, contractCount, priceReference, volatility);
            }
        }
    }
}
