/*
 * Saves commission-form data over the MySQL connection in ConnectionHolder.Connection2.
 * SaveSelectedIds runs one parameterised command once for each symbol id loaded for the current
 * broker. OnSaveClick checks that the connection is open and that a data feed is connected,
 * offering the connect dialog once if it is not. It then builds a FuturesSymbol from the form
 * inputs and a row read for the broker, resolves a symbol selection from the feed, and hands chain
 * loading to a background task through a DialogState object. TrySaveOrder runs one of two
 * commands, chosen by a feature flag, inside a transaction and reports whether any rows changed.
 */
namespace SecurityGrid
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using MySql.Data.MySqlClient;
    using SymbolManager2.Forms;
    using SymbolManager2.Resources.Forms;

    internal sealed partial class CommissionForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        private void SaveSelectedIds()
        {
            // Ids come from the current broker; a null or empty set returns before any command is
            // built.
            HashSet<int> ids = SecuritiesPanel.LoadSymbolIds(this.brokerId);
            if ((ids == null) || (ids.Count < 1))
            {
                return;
            }
            using (MySqlCommand command = new MySqlCommand(LegendForm.DecodeString(174625676, 5, null), ConnectionHolder.Connection2))
            {
                // The id parameter is created first but added after the three fixed-value
                // parameters; only its Value changes per loop pass, so one command object serves
                // every id.
                MySqlParameter idParameter = new MySqlParameter(LegendForm.DecodeStringAlt(10L, 22, 7, 1476781055), MySqlDbType.Int32);

                MySqlParameter firstParameter = new MySqlParameter(PurchaseOrderPanel.ReadTableString(2, 7, typeof(ConnectionHandler), 1009689236), MySqlDbType.String);
                firstParameter.Value = LegendForm.DecodeStringAlt(0L, 3, 0, 1476781011);
                command.Parameters.Add(firstParameter);

                MySqlParameter secondParameter = new MySqlParameter(DecodeText(27, 'å', 659077044, 7), MySqlDbType.String);
                secondParameter.Value = BrokersForm.DecodeLookupString(4, 509996587, null);
                command.Parameters.Add(secondParameter);

                MySqlParameter dateParameter = new MySqlParameter(PurchaseOrderPanel.ReadTableString(7, 8, typeof(FormLegend), 1009689237), MySqlDbType.DateTime);
                // The date is read once, so every row written in the loop gets the same timestamp.
                dateParameter.Value = CommissionEditorForm.GetUtcDate('Ϥ', 1012);
                command.Parameters.Add(dateParameter);

                command.Parameters.Add(idParameter);

                // With three ids the command executes three times; an exception from
                // ExecuteNonQuery ends the loop, and rows already written by earlier passes stay,
                // since no transaction surrounds these calls.
                foreach (int id in ids)
                {
                    idParameter.Value = id;
                    command.ExecuteNonQuery();
                }
            }
        }

        private void OnSaveClick(object sender, EventArgs e)
        {
            // DialogState carries the form, feed, selection and chain because the handler returns
            // before loading finishes and the task and its continuation need them.
            DialogState state = new DialogState();
            state.form = this;
            if (ConnectionHolder.Connection2 == null)
            {
                return;
            }
            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return;
            }

            // If no feed is found, the connect dialog is shown modally and the lookup below is
            // repeated to see whether a feed is now connected.
            DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(LegendForm.DecodeStringAlt(11L, 26, 3, 1476781008), out state.Feed);
            if (state.Feed == null)
            {
                using (FrmConnectDataFeed dialog = new FrmConnectDataFeed())
                {
                    dialog.ShowDialog();
                }
            }

            DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(LegendForm.DecodeStringAlt(14L, 19, 2, 1476781009), out state.Feed);
            if (state.Feed == null)
            {
                beeUI.beeDialogs.ShowTaskMessage(Common.GetWarningTitle(), Common.GetNoDataFeedMessage(), true, (IWin32Window)null);
                return;
            }

            DataFeed.FuturesSymbol symbol = new DataFeed.FuturesSymbol();
            symbol.BrokerCostsID = ComboBoxHelper.GetSelectedValue(this.accountComboBox);
            symbol.Zenvirel_MarketCode = this.GetSelectedMarket();
            symbol.Zenvirel_UnderlyingMarketCode = this.nameTextBox.Text;
            symbol.Zenvirel_UnderlyingStockCode = this.model.InputBox.Text;

            // Stays -1 when the reader returns no row; -1 is still passed to
            // GetSymbolSelectionFromSymbolManagerID below.
            int symbolManagerId = -1;
            using (MySqlCommand command = new MySqlCommand(BrokersForm.DecodeLookupString(7, 509996579, null), ConnectionHolder.Connection2))
            {
                MySqlParameter brokerParameter = new MySqlParameter(FormSectors.ReadString(6, null, typeof(LookupEntry.Tag), 1750130646), MySqlDbType.Int32);
                brokerParameter.Value = this.brokerId;
                command.Parameters.Add(brokerParameter);

                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    // Only the first row is used; columns are read by ordinal: 2 symbol manager
                    // id, 3 point value, 4 lot size, 7 tick id.
                    if (reader.Read())
                    {
                        symbolManagerId = reader.GetInt32(2);
                        symbol.PointValue = reader.GetDouble(3);
                        symbol.LotSize = reader.GetDouble(4);
                        symbol.TickID = reader.GetInt32(7);
                    }
                    reader.Close();
                }
            }

            List<DataFeed.BrokerOrderParameters> accounts = state.Feed.GetAllAccounts();
            // Null when the feed returns null or an empty account list.
            DataFeed.BrokerOrderParameters account = (accounts == null) ? null : accounts.FirstOrDefault();
            state.selection = state.Feed.GetSymbolSelectionFromSymbolManagerID(symbolManagerId, account);
            if (state.selection == null)
            {
                beeUI.beeDialogs.ShowTaskMessage(Common.GetWarningTitle(), Common.GetSymbolNotFoundMessage(), true, (IWin32Window)null);
                return;
            }

            // FuturesData is created or cleared so the selection holds exactly this one symbol.
            if (state.selection.FuturesData == null)
            {
                state.selection.FuturesData = new List<DataFeed.FuturesSymbol>();
            }
            else
            {
                state.selection.FuturesData.Clear();
            }
            state.selection.FuturesData.Add(symbol);
            // The close button and cursor are changed before the task starts, so the button cannot
            // be used while loading runs.
            this.closeButton.Enabled = false;

            this.Cursor = Cursors.WaitCursor;
            state.Chain = null;
            // LoadChain runs on a thread-pool task; OnChainLoaded is attached with ContinueWith
            // without options, so it runs after LoadChain ends whether it completed or threw.
            Task.Factory.StartNew(new Action(state.LoadChain)).ContinueWith(new Action<Task>(state.OnChainLoaded));
        }

        /// <summary>
        /// Returns true only when the id is at least 1, the connection is open, the command commits
        /// and at least one row is affected.
        /// </summary>
        public static bool TrySaveOrder(int id)
        {
            if (id < 1)
            {
                return false;
            }
            if (ConnectionHolder.Connection2 == null)
            {
                return false;
            }
            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return false;
            }

            string query;
            MySqlParameter ownerParameter = null;
            bool saved = false;
            int affected = 0;
            // With the flag active, the first query runs with only the id parameter; otherwise the
            // other query also binds the manager id as a second parameter.
            if (FeatureFlags.IsActive(298, 274))
            {
                query = BrokersForm.DecodeLookupString(3, 509993305, null);
            }
            else
            {
                query = DecodeText(21, 'Á', 659075438, 8);
                ownerParameter = new MySqlParameter(LegendForm.DecodeString(174625490, 6, null), MySqlDbType.Int32);
                ownerParameter.Value = CommissionEditor.GetManagerId(194, 168);
            }

            using (SymbolManagerConnector.POTransaction transaction = new SymbolManagerConnector.POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    using (MySqlCommand command = new MySqlCommand(query, ConnectionHolder.Connection2))
                    {
                        MySqlParameter idParameter = new MySqlParameter(FormSectors.ReadString(2, null, typeof(AccountSetupForm), 1750130642), MySqlDbType.Int32);
                        idParameter.Value = id;
                        command.Parameters.Add(idParameter);
                        if (ownerParameter != null)
                        {
                            command.Parameters.Add(ownerParameter);
                        }
                        affected = command.ExecuteNonQuery();
                    }
                    // Commit happens only after ExecuteNonQuery returns; any exception rolls back,
                    // logs, and leaves saved false.
                    transaction.Commit();
                    saved = true;
                }
                catch (Exception exception)
                {
                    transaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(exception);
                }
            }

            if (!saved)
            {
                return false;
            }
            // A committed command that matched no rows still returns false, so callers can tell an
            // id with no matching row from a success.
            return affected > 0;
        }
    }
}
