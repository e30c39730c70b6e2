/*
 * Builds an options-chain request from the dialog's inputs and database rows, then starts a
 * background download. SaveOptionsSymbol, an event handler, first checks that the primary MySQL
 * connection is open and that a connected data feed is available, offering a connect dialog once.
 * It then reads the row selected by AccountId to fill an OptionsSymbol, maps integer codes to
 * option style and pricing method, and resolves security type and currency names from two lookup
 * queries. Finally it attaches the symbol to the feed's selection, disables the form behind a
 * progress window and runs worker.FetchChain on a new thread, handing worker.JoinWorker to the
 * progress form.
 */
using DataFeed;
using SymbolManager2.Resources.Forms;
using DevComponents.DotNetBar.Metro;
using MySql.Data.MySqlClient;
using SymbolManager2;
using SymbolManager2.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using beeUI;

namespace App.GridEditing
{
	internal sealed partial class BrokerTransactionDialog : MetroForm
	{
        private void SaveOptionsSymbol(object sender, EventArgs e)
        {
            // The worker object gathers the feed, selection, chain and thread that the background
            // fetch uses.
            ChainWorker worker = new ChainWorker();
            worker.Owner = this;
            // Without an open primary connection the handler does nothing and shows no message;
            // every query below runs on this connection.
            if (AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
                return;

            // When the lookup fails, worker.Feed ends up null, which opens the modal connect
            // dialog below.
            if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(FormWizardCommissioni.DecodeString(235218994, '\u0081', 2), out worker.Feed))
                worker.Feed = null;
            if (worker.Feed == null)
            {
                using (FrmConnectDataFeed frmConnectDataFeed = new FrmConnectDataFeed())
                    frmConnectDataFeed.ShowDialog();
            }

            // The feed dictionary is read again after the connect dialog closes, so a feed
            // connected there is picked up. If there is still no feed, an error dialog is shown
            // and the handler stops.
            if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(FormWizardCommissioni.DecodeString(235218993, '¦', 1), out worker.Feed))
                worker.Feed = null;
            if (worker.Feed == null)
            {
                FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(Common.ResourceText32(), Common.ResourceText24(), true, null, 'ǲ', 408);
                return;
            }

            // Get the symbol
            BrokerOrderParameters accountParameters = ((IEnumerable<BrokerOrderParameters>)worker.Feed.GetAllAccounts()).FirstOrDefault();
            // accountParameters is the first account the feed reports, or null when it reports
            // none, and it is passed on unchanged. ChainDownloadMode is cast straight from the
            // combo index, so index 2 gives enum value 2 and an empty selection (-1) gives value
            // -1.
            OptionsSymbol symbol = new OptionsSymbol
            {
                ChainDownloadMode = (OptionsChainDownloadMode)brokerComboBox.SelectedIndex,
                IB_Symbol = new SymbolSelection
                {
                    DataFeed = FormWizardCommissioni.DecodeString(235219000, 'å', 8),
                    BrokerCostsID = ComboBoxHelpers.GetSelectedValue(dataInputs.categoryCombo),
                    BrokerOrderParameters = accountParameters
                }
            };

            // Each code starts at -1. If the query returns no row, the style and method mappings
            // below leave those properties unset, and the underlying id -1 goes to the feed.
            int underlyingId = -1;
            int securityTypeId = -1;
            int exerciseStyle = -1;
            int pricingMethod = -1;
            using (MySqlCommand sqlCommand = new MySqlCommand(DataManagerExt.ResolveText(6, 8, null, 62029454), AppSettings.ConnectionPrimary))
            {
                MySqlParameter parameter = new MySqlParameter(DataFeedForm.DecodeString(6, 11L, 1083098738), MySqlDbType.Int32);
                parameter.Value = AccountId;
                sqlCommand.Parameters.Add(parameter);
                // Only the first row is read. Columns are taken by position, so the query's column
                // order must match these indexes; columns 0, 1 and 8 are not used.
                using (MySqlDataReader dataReader = sqlCommand.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        underlyingId = dataReader.GetInt32(2);
                        securityTypeId = dataReader.GetInt32(3);
                        symbol.IB_Symbol.PointValue = dataReader.GetDouble(4);
                        symbol.IB_Symbol.LotSize = dataReader.GetDouble(5);
                        exerciseStyle = dataReader.GetInt32(6);
                        pricingMethod = dataReader.GetInt32(7);
                        symbol.IB_Symbol.CurrencyID = dataReader.GetInt32(9);
                        symbol.IB_Symbol.TickID = dataReader.GetInt32(10);
                    }
                    dataReader.Close();
                }
            }

            // The feed turns the underlying id into its own selection. A null result shows an
            // error and returns before any thread is started.
            worker.Selection = worker.Feed.GetSymbolSelectionFromSymbolManagerID(underlyingId, accountParameters);
            if (worker.Selection == null)
            {
                FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(Common.ResourceText32(), Common.ResourceText28(), true, null, 'ȫ', 577);
                return;
            }

            // Option style (American or European)
            if (exerciseStyle == 0)
                symbol.Style = OptionClass.AMERICAN;
            else if (exerciseStyle == 1)
                symbol.Style = OptionClass.EUROPEAN;

            // Pricing Method
            switch (pricingMethod)
            {
                // Codes 0 to 5 map one to one; any other value, including -1, leaves Method as it
                // was.
                case 0: { symbol.Method = OptionCalcMethod.Analytical; break; }
                case 1: { symbol.Method = OptionCalcMethod.BinomialCRR_Internal; break; }
                case 2: { symbol.Method = OptionCalcMethod.PDE_Tavella; break; }
                case 3: { symbol.Method = OptionCalcMethod.BrennanSchwartz; break; }
                case 4: { symbol.Method = OptionCalcMethod.BinomialCRR_External; break; }
                case 5: { symbol.Method = OptionCalcMethod.N_A_Opt; break; }
            }

            //Get Security Type
            Dictionary<int, string> security_type_list = new Dictionary<int, string>();
            using (MySqlCommand sqlCommand = new MySqlCommand(DataManagerExt.ResolveText(2, 0, null, 62029657), AppSettings.ConnectionPrimary))
            using (MySqlDataReader dataReader = sqlCommand.ExecuteReader())
            {
                while (dataReader.Read())
                {
                    // Rows with a null id or name are skipped; a duplicate id would make Add
                    // throw.
                    if (dataReader.IsDBNull(0) || dataReader.IsDBNull(1))
                        continue;
                    security_type_list.Add(dataReader.GetInt32(0), dataReader.GetString(1));
                }
                dataReader.Close();
            }

            string security_type;
            // If the type id is not in the list, SecurityType is left unchanged.
            if (security_type_list.TryGetValue(securityTypeId, out security_type))
                symbol.IB_Symbol.SecurityType = security_type;

            // Get currency ID
            Dictionary<int, string> currency_id_list = new Dictionary<int, string>();
            using (MySqlCommand sqlCommand = new MySqlCommand(BrokerCostsWizardForm.DecodeString(1329796829, '¼', 8), AppSettings.ConnectionPrimary))
            using (MySqlDataReader dataReader = sqlCommand.ExecuteReader())
            {
                while (dataReader.Read())
                {
                    if (dataReader.IsDBNull(0) || dataReader.IsDBNull(1))
                        continue;
                    currency_id_list.Add(dataReader.GetInt32(0), dataReader.GetString(1));
                }
                dataReader.Close();
            }

            string currency_code;
            // The currency code is found by the CurrencyID read from column 9 of the account row.
            if (currency_id_list.TryGetValue(symbol.IB_Symbol.CurrencyID, out currency_code))
                symbol.IB_Symbol.Currency = currency_code;

            //Clear the other fields
            symbol.IB_Symbol.Exchange = dataInputs.exchangeBox.Text;
            symbol.IB_Symbol.Expiry = DateTime.MinValue;
            symbol.IB_Symbol.IncludeExpired = false;
            symbol.IB_Symbol.LocalSymbol = string.Empty;
            symbol.IB_Symbol.LotSize = symbol.LotSize;
            symbol.IB_Symbol.PointValue = symbol.PointValue;
            symbol.IB_Symbol.MarketIDs.Clear();

            // Multiplier
            symbol.IB_Symbol.Multiplier = dataInputs.multiplierInput.Value.ToString(SymbolManager2.Resources.NewSecurities.Common.ResolveCulture(1013, 904));
            symbol.IB_Symbol.OptionsData = null;
            symbol.IB_Symbol.OrderType = default;
            symbol.IB_Symbol.PrimaryExchange = exchangeTextBox.Text;
            symbol.IB_Symbol.Right = string.Empty;
            symbol.IB_Symbol.strExpiry = string.Empty;
            symbol.IB_Symbol.Strike = 0.0;
            symbol.IB_Symbol.Symbol = dataInputs.symbolBox.Text;
            symbol.IB_Symbol.TickID = -1;
            symbol.IB_Symbol.Timezone = string.Empty;
            symbol.IB_Symbol.TradingClass = dataInputs.isinBox.Text;
            symbol.IB_Symbol.Weight = 1.0;
            symbol.IB_Symbol.StrikeMultiplier = dataInputs.priceInput.Value;
            symbol.IB_Symbol.SmartExchangeCombo = dataInputs.activeCheckBox.Checked;
            // The finished OptionsSymbol reaches the fetch thread inside the selection that the
            // feed returned.
            worker.Selection.OptionsData = symbol;

            // Chain is reset to null before the new fetch. The form is disabled and shows the wait
            // cursor, so it takes no input while the thread runs.
            worker.Chain = null;
            this.Enabled = false;
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            worker.Thread = null;
            // progressForm is a field, so the window outlives this handler. It receives
            // worker.JoinWorker as its action and is shown before the thread starts.
            progressForm = new frmProgress(DataFeedForm.DecodeString(6, 11L, 1083097707), true, new Action(worker.JoinWorker));
            progressForm.ChangeText(string.Empty);
            progressForm.NotifySetup(100);
            progressForm.Show();
            // The thread is started last, after Feed, Selection and Chain on the worker have been
            // set. The handler then returns while FetchChain runs in the background.
            worker.Thread = new Thread(new ThreadStart(worker.FetchChain));
            worker.Thread.Start();
        }
    }
}
