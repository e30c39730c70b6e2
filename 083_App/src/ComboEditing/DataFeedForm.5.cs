/*
 * Runs futures import and reload for this form, using the shared MySQL connection in
 * ConnectionHolder and the feed registry in DataManager.ConnectedDataFeeds. ImportSymbols builds
 * one FuturesSymbol from the form's selections and database rows, attaches it to a feed selection,
 * and runs loader.LoadFutures on a background task with OnTaskCompleted as its continuation.
 * ConfirmAndReloadFeeds disables the form and calls LoadFutures synchronously, for one market and
 * futures pair or, after confirmation, for everything. That LoadFutures needs an open connection
 * and a connected feed that is also a LannoVia instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.Metro;
using MySql.Data.MySqlClient;
using SymbolManager2.Forms;

namespace ComboEditing
{
    internal sealed partial class DataFeedForm : MetroForm
    {
        private void ImportSymbols(object sender, EventArgs e)
        {
            FuturesLoader loader = new FuturesLoader();
            // The loader is created and linked to this form before the connection check, so an
            // early return simply discards it.
            loader.Owner = this;

            // Without an open shared connection the import stops silently, before any dialog or
            // message.
            if (ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
            {
                return;
            }

            // A missing registry entry leaves Feed null, which is what opens the login dialog
            // below.
            if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(SymbolManager2.Resources.Forms.FrmDataLogin.ShieldText(1857193151, 5, typeof(FormHelper.ReaderType), 0), out loader.Feed))
            {
                loader.Feed = null;
            }

            if (loader.Feed == null)
            {
                // Open login form
                using (FrmConnectDataFeed form = new FrmConnectDataFeed())
                {
                    // The dialog's result is ignored; the registry is queried again afterwards, so
                    // a feed connected in the dialog is picked up there.
                    form.ShowDialog();
                }
            }

            if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(SymbolManager2.Resources.Forms.FrmDataLogin.ShieldText(1857193145, 4, typeof(SecurityGridPanel.BrokerKeyType), 6), out loader.Feed))
            {
                loader.Feed = null;
            }

            // Still no feed after the login attempt, so the user is told and the import stops.
            if (loader.Feed == null)
            {
                beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.Common.DataFeedCaption(),
                    SymbolManager2.Resources.Forms.Common.DataFeedNotConnected(), true, null);
                return;
            }

            FuturesSymbol symbol = new FuturesSymbol
            {
                BrokerCostsID = ComboItemHelper.GetSelectedValue(dataManager.BrokerCostsCombo),
                IW_Market = GetSelectedMarket(),
                IW_Type = GetSelectedFutures(),
                IW_Search = new List<string>()
            };

            // Only checked, non-null items are added; with none checked IW_Search stays an empty
            // list, not null.
            foreach (ListViewItem item in symbolCheckList.Items)
            {
                if (item != null && item.Checked)
                {
                    symbol.IW_Search.Add(item.Text);
                }
            }

            // Both ids stay -1 if the first query returns no row; the currency query then runs
            // with -1, and PointValue, LotSize and TickID keep their initial values.
            int symbolManagerId = -1;
            int currencyId = -1;

            using (MySqlCommand command = new MySqlCommand(SymbolManager2.Properties.Resources.ShieldText(2042845152, null, 6), ConnectionHolder.Connection))
            {
                MySqlParameter parameter = new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.ShieldText(1857193024, 2, typeof(BrokerAccountForm), 1), MySqlDbType.Int32);
                parameter.Value = dataManager.SymbolId;
                command.Parameters.Add(parameter);

                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    // Only the first row is read, and columns are taken by ordinal (2, 3, 4, 6,
                    // 7), so they must match the column order of the query text.
                    if (reader.Read())
                    {
                        symbolManagerId = reader.GetInt32(2);
                        symbol.PointValue = reader.GetDouble(3);
                        symbol.LotSize = reader.GetDouble(4);
                        currencyId = reader.GetInt32(6);
                        symbol.TickID = reader.GetInt32(7);
                    }
                    reader.Close();
                }
            }

            using (MySqlCommand command = new MySqlCommand(SymbolManager2.Properties.Resources.ShieldText(2042845142, null, 1), ConnectionHolder.Connection))
            {
                MySqlParameter parameter = new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.ShieldText(1857193029, 1, typeof(SecurityGridPanel2.CellKeyType), 4), MySqlDbType.Int32);
                parameter.Value = currencyId;
                command.Parameters.Add(parameter);

                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // IB_Currency is set only when a currency row exists for currencyId.
                        symbol.IB_Currency = reader.GetString(0);
                    }
                    reader.Close();
                }
            }

            List<BrokerOrderParameters> accounts = loader.Feed.GetAllAccounts();
            // A null account list and an empty one both pass null as the account.
            loader.Selection = loader.Feed.GetSymbolSelectionFromSymbolManagerID(symbolManagerId,
                accounts == null ? null : accounts.FirstOrDefault());

            if (loader.Selection == null)
            {
                beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.Common.DataFeedCaption(),
                    SymbolManager2.Resources.Forms.Common.SymbolNotFound(), true, null);
                return;
            }

            // Whether or not the selection already had a list, it ends up holding just the symbol
            // built here.
            if (loader.Selection.FuturesData != null)
            {
                loader.Selection.FuturesData.Clear();
            }
            else
            {
                loader.Selection.FuturesData = new List<FuturesSymbol>();
            }
            loader.Selection.FuturesData.Add(symbol);

            // The button and wait cursor are set before the background run starts; neither is
            // restored in this method.
            connectButton.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            loader.Futures = null;

            // LoadFutures runs on a thread-pool thread; ContinueWith has no options or scheduler,
            // so OnTaskCompleted runs after it even when it faults, and not on the UI thread.
            Task.Run(new Action(loader.LoadFutures))
                .ContinueWith(new Action<Task>(loader.OnTaskCompleted));
        }

        private void ConfirmAndReloadFeeds(object sender, EventArgs e)
        {
            string market = GetSelectedMarket();
            string futures = GetSelectedFutures();

            // A single-pair reload needs both values non-empty; if either is empty, the choice is
            // a full reload.
            if (!string.IsNullOrEmpty(market) && !string.IsNullOrEmpty(futures))
            {
                // DoEvents lets the disabled form and wait cursor paint before LoadFutures blocks
                // the UI thread.
                this.Enabled = false;
                Application.UseWaitCursor = true;
                Application.DoEvents();
                LoadFutures(market, futures);
            }
            else
            {
                // Only a dialog result of 100 goes on to the full reload; any other result returns
                // with the form still enabled and nothing reloaded.
                if (MeasureHelper.ShowTaskDialog(SymbolManager2.Resources.NewSecurities.Common.ReloadFuturesCaption(),
                        SymbolManager2.Resources.NewSecurities.Common.ReloadFuturesQuestion(),
                        new string[] { SymbolManager2.Resources.Forms.Common.ReloadAllText(), SymbolManager2.Resources.Forms.Common.CancelText() },
                        null,
                        ParameterNames.ShieldText(7, 376851401, null),
                        ParameterNames.ShieldText(1, 376851407, null),
                        false,
                        ParameterNames.ShieldText(5, 376851403, null)) != 100)
                {
                    return;
                }

                base.Enabled = false;
                Application.UseWaitCursor = true;
                Application.DoEvents();
                LoadFutures(null, null);
            }

            // The form is re-enabled after LoadFutures returns in either branch, including its
            // early returns and reported exceptions.
            base.Enabled = true;
            Application.UseWaitCursor = false;
            Application.DoEvents();
        }

        private void LoadFutures(string market, string futures)
        {
            // As in ImportSymbols, a closed connection returns silently; the caller then
            // re-enables the form.
            if (ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
            {
                return;
            }

            IDataFeed dataFeed;
            if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(SymbolManager2.Resources.Forms.FrmDataLogin.ShieldText(1857193148, 5, typeof(RecordLoader), 3), out dataFeed))
            {
                dataFeed = null;
            }

            if (dataFeed == null)
            {
                // Open login form
                using (FrmConnectDataFeed form = new FrmConnectDataFeed())
                {
                    form.ShowDialog();
                }
            }

            // The registry is read again after the login dialog, and a still-missing feed is
            // reported below.
            if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(SymbolManager2.Resources.Forms.FrmDataLogin.ShieldText(1857193151, 15, typeof(global::App.GridEditing.AppSettings.SymbolTypeEnum), 0), out dataFeed))
            {
                dataFeed = null;
            }

            if (dataFeed == null)
            {
                beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.Common.DataFeedCaption(),
                    SymbolManager2.Resources.Forms.Common.DataFeedNotConnected(), true, null);
                return;
            }

            // Reloading needs the LannoVia interface. A connected feed that lacks it is reported the
            // same way as a feed that is not connected.
            LannoVia.LannoVia bankInterface = dataFeed as LannoVia.LannoVia;
            if (bankInterface == null)
            {
                beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.Common.DataFeedCaption(),
                    SymbolManager2.Resources.Forms.Common.DataFeedNotConnected(), true, null);
                return;
            }

            try
            {
                // This repeats the caller's test: LoadFutures(null, null), or any empty value,
                // takes the full branch.
                if (!string.IsNullOrEmpty(market) && !string.IsNullOrEmpty(futures))
                {
                    bankInterface.ReloadFutures(market, futures);
                    RefreshFromDatabase(market, futures);
                }
                else
                {
                    // The full branch preloads every futures entry, refreshes all data from the
                    // database, and then calls LoadData; the single-pair branch refreshes only
                    // that pair.
                    bankInterface.PrecaricaFutures();
                    RefreshFromDatabase(null, null);
                    LoadData();
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the reload or refresh are shown as a message rather than
                // rethrown, so ConfirmAndReloadFeeds still runs its re-enable steps.
                beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.Common.DataFeedCaption(),
                    ex.Message, true, null);
            }
        }
    }
}
