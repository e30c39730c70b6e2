/*
 * Opens an option chain for the symbol whose ID is in DefaultValues.SymbolId. The click handler
 * first checks the database connection and makes sure a data feed is registered under "<None>",
 * offering the connect dialog once if it is not. It then reads the symbol row, asks the feed to
 * resolve a symbol selection, and turns stored integer codes and labels into an OptionsSymbol
 * filled from the form's controls. Finally it disables the form, shows a cancellable progress
 * window and starts the fetch on a background thread, with the ChainFetcher carrying Owner, Feed,
 * Selection, Chain and Worker between this form and that thread.
 */
using SymbolManager2.Forms;
using SymbolManager2.Properties;
using SymbolManager2.Resources.Forms;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System;
using System.Windows.Forms;
using static SymbolManager2.Resources.Forms.Common;

namespace App.Forms
{
    internal sealed partial class OptionChainForm2 : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// The handler returns silently, with nothing shown, when Connection2 is null or not open.
        /// </summary>
        private void LoadOptionsChain(object m, EventArgs e)
        {
            ChainFetcher fetcher = new ChainFetcher();
            fetcher.Owner = this;
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
                return;
            // TryGetValue leaves the out value at its default on a miss, and the explicit null
            // makes the "no feed" state plain for the check below.
            if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue("<None>", out fetcher.Feed))
                fetcher.Feed = null;
            // The dialog's result is not inspected. The lookup is repeated afterwards to see
            // whether a feed was connected while the dialog was open.
            if (fetcher.Feed == null)
            {
                using (FrmConnectDataFeed frmConnectDataFeed = new FrmConnectDataFeed())
                {
                    frmConnectDataFeed.ShowDialog();
                }
            }
            if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue("<None>", out fetcher.Feed))
                fetcher.Feed = null;
            if (fetcher.Feed == null)
            {
                // The handler stops here if there is still no feed after the dialog, so no account
                // or symbol lookup is attempted.
                MessageBox.Show(Common.NoDataFeedConnected(), Common.ErrorCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // This is null when the feed reports no accounts. The same value becomes the
            // selection's BrokerOrderParameters and is passed to
            // GetSymbolSelectionFromSymbolManagerID.
            DataFeed.BrokerOrderParameters firstOrDefault = fetcher.Feed.GetAllAccounts().FirstOrDefault<DataFeed.BrokerOrderParameters>();
            // The download mode is cast straight from the combo box index, so the order of the
            // combo items must match the enum's order.
            DataFeed.OptionsSymbol optionsSymbol1 = new DataFeed.OptionsSymbol()
            {
                ChainDownloadMode = (DataFeed.OptionsChainDownloadMode)brokerComboBox.SelectedIndex,
                IB_Symbol = new DataFeed.SymbolSelection()
                {
                    DataFeed = "<None>",
                    BrokerCostsID = SymbolComboHelper.GetSelectedValue(brokerComboBox2),
                    BrokerOrderParameters = firstOrDefault
                }
            };
            // These -1 values remain when no row matches. The feed then receives -1 as the ID, and
            // the switches below match no case.
            int symbolManagerId = -1;
            int num1 = -1;
            int num2 = -1;
            int num3 = -1;
            using (MySql.Data.MySqlClient.MySqlCommand mySqlCommand = new MySql.Data.MySqlClient.MySqlCommand("SELECT * FROM al2tick WHERE ID = @ID", ConnectionHolder.Connection2))
            {
                mySqlCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("@ID", MySql.Data.MySqlClient.MySqlDbType.Int32)
                {
                    Value = DefaultValues.SymbolId
                });
                using (MySql.Data.MySqlClient.MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader())
                {
                    // Columns are read by position (2 to 7, then 9 and 10), so the table's column
                    // order must match these indexes. If several rows match, the last row read
                    // wins.
                    while (mySqlDataReader.Read())
                    {
                        symbolManagerId = mySqlDataReader.GetInt32(2);
                        num1 = mySqlDataReader.GetInt32(3);
                        optionsSymbol1.IB_Symbol.PointValue = mySqlDataReader.GetDouble(4);
                        optionsSymbol1.IB_Symbol.LotSize = mySqlDataReader.GetDouble(5);
                        num2 = mySqlDataReader.GetInt32(6);
                        num3 = mySqlDataReader.GetInt32(7);
                        optionsSymbol1.IB_Symbol.CurrencyID = mySqlDataReader.GetInt32(9);
                        optionsSymbol1.IB_Symbol.TickID = mySqlDataReader.GetInt32(10);
                    }
                    mySqlDataReader.Close();
                }
            }
            fetcher.Selection = fetcher.Feed.GetSymbolSelectionFromSymbolManagerID(symbolManagerId, firstOrDefault);
            // When the feed resolves no selection, only an error is shown. The form stays enabled
            // and no thread starts.
            if (fetcher.Selection == null)
            {
                MessageBox.Show(Common.SymbolNotFound(), Common.ErrorCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // For example, a stored value of 1 gives European, while any value other than 0 or
                // 1 leaves Style unchanged.
                switch (num2)
                {
                    case 0:
                        optionsSymbol1.Style = DataFeed.OptionClass.American;
                        break;
                    case 1:
                        optionsSymbol1.Style = DataFeed.OptionClass.European;
                        break;
                }
                // Codes 0 to 5 select a calculation method. Any other code, including the -1
                // sentinel, leaves Method as it was.
                switch (num3)
                {
                    case 0:
                        optionsSymbol1.Method = DataFeed.OptionCalcMethod.CRRBinomialEuroProjected;
                        break;
                    case 1:
                        optionsSymbol1.Method = DataFeed.OptionCalcMethod.BAWAmericanApprox;
                        break;
                    case 2:
                        optionsSymbol1.Method = DataFeed.OptionCalcMethod.JuVolaApprox;
                        break;
                    case 3:
                        optionsSymbol1.Method = DataFeed.OptionCalcMethod.PmVolaApprox;
                        break;
                    case 4:
                        optionsSymbol1.Method = DataFeed.OptionCalcMethod.BjerksundStenslandAmericanApprox;
                        break;
                    case 5:
                        optionsSymbol1.Method = DataFeed.OptionCalcMethod.HybridTree;
                        break;
                }
                // This builds a map from code to label using the TypeEnum rows with ENUMNo 5,
                // skipping rows where either of the first two columns is NULL. A repeated code
                // makes Dictionary.Add throw.
                Dictionary<int, string> dictionary1 = new Dictionary<int, string>();
                using (MySql.Data.MySqlClient.MySqlCommand mySqlCommand = new MySql.Data.MySqlClient.MySqlCommand("SELECT * FROM TypeEnum WHERE ENUMNo = 5", ConnectionHolder.Connection2))
                {
                    using (MySql.Data.MySqlClient.MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader())
                    {
                        while (mySqlDataReader.Read())
                        {
                            if (!mySqlDataReader.IsDBNull(0) && !mySqlDataReader.IsDBNull(1))
                                dictionary1.Add(mySqlDataReader.GetInt32(0), mySqlDataReader.GetString(1));
                        }
                        mySqlDataReader.Close();
                    }
                }
                string str1;
                // If the row's code is 2 and the map holds 2, SecurityType takes that label. With
                // no match, SecurityType keeps its previous value.
                if (dictionary1.TryGetValue(num1, out str1))
                    optionsSymbol1.IB_Symbol.SecurityType = str1;
                // Currency labels follow the same pattern, keyed by the CurrencyID read from
                // column 9 above.
                Dictionary<int, string> dictionary2 = new Dictionary<int, string>();
                using (MySql.Data.MySqlClient.MySqlCommand mySqlCommand = new MySql.Data.MySqlClient.MySqlCommand("SELECT * FROM cy2label WHERE ID > 0", ConnectionHolder.Connection2))
                {
                    using (MySql.Data.MySqlClient.MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader())
                    {
                        while (mySqlDataReader.Read())
                        {
                            if (!mySqlDataReader.IsDBNull(0) && !mySqlDataReader.IsDBNull(1))
                                dictionary2.Add(mySqlDataReader.GetInt32(0), mySqlDataReader.GetString(1));
                        }
                        mySqlDataReader.Close();
                    }
                }
                string str2;
                if (dictionary2.TryGetValue(optionsSymbol1.IB_Symbol.CurrencyID, out str2))
                    optionsSymbol1.IB_Symbol.Currency = str2;
                // The rest of IB_Symbol comes from the form's text boxes and inputs, and expiry,
                // strike and right are reset to empty values.
                optionsSymbol1.IB_Symbol.Exchange = codeTextBox2.Text;
                optionsSymbol1.IB_Symbol.Expiry = DateTime.MinValue;
                optionsSymbol1.IB_Symbol.IncludeExpired = false;
                optionsSymbol1.IB_Symbol.LocalSymbol = string.Empty;
                optionsSymbol1.IB_Symbol.LotSize = optionsSymbol1.LotSize;
                optionsSymbol1.IB_Symbol.PointValue = optionsSymbol1.PointValue;
                optionsSymbol1.IB_Symbol.MarketIDs.Clear();
                DataFeed.SymbolSelection symbolSelection = optionsSymbol1.IB_Symbol;
                // The value is formatted with the invariant culture, so 100.5 becomes "100.5" even
                // where the current culture would write "100,5".
                double num4 = priceInput.Value;
                string str3 = num4.ToString(CultureInfo.InvariantCulture);
                symbolSelection.Multiplier = str3;
                optionsSymbol1.IB_Symbol.OptionsData = null;
                optionsSymbol1.IB_Symbol.OrderType = default(DataFeed.OrderType);
                optionsSymbol1.IB_Symbol.PrimaryExchange = codeTextBox.Text;
                optionsSymbol1.IB_Symbol.Right = string.Empty;
                optionsSymbol1.IB_Symbol.strExpiry = string.Empty;
                optionsSymbol1.IB_Symbol.Strike = 0.0;
                optionsSymbol1.IB_Symbol.Symbol = nameTextBox.Text;
                optionsSymbol1.IB_Symbol.TickID = -1;
                optionsSymbol1.IB_Symbol.Timezone = string.Empty;
                optionsSymbol1.IB_Symbol.TradingClass = notesTextBox.Text;
                optionsSymbol1.IB_Symbol.Weight = 1.0;
                optionsSymbol1.IB_Symbol.StrikeMultiplier = amountInput.Value;
                optionsSymbol1.IB_Symbol.SmartExchangeCombo = activeCheckBox.Checked;
                // Attaching the options parameters to the resolved selection is what passes them
                // to the worker through the fetcher.
                fetcher.Selection.OptionsData = optionsSymbol1;
                fetcher.Chain = null;
                // The form is disabled and shows the wait cursor here. This method does not
                // re-enable it.
                this.Enabled = false;
                this.Cursor = Cursors.WaitCursor;
                fetcher.Worker = null;
                // The progress window's cancel action is bound to fetcher.Cancel. The window is
                // stored in the progressForm field.
                progressForm = new beeUI.frmProgress(Resources.PleaseWaitOpeningSymbol, true, new Action(fetcher.Cancel));
                progressForm.ChangeText(string.Empty);
                progressForm.NotifySetup(100);
                progressForm.Show();
                // FetchChain runs on a new thread, so the handler returns right after starting it.
                // Chain and Worker are cleared earlier so the fetcher starts from no chain.
                fetcher.Worker = new Thread(new ThreadStart(fetcher.FetchChain));
                fetcher.Worker.Start();
            }
        }
    }
}
