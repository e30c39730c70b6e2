/*
 * Writes rows for the form's selected id through the shared MySQL connection, and starts a
 * background load of a data feed's symbol selection. SaveSymbolSelections runs one parameterized
 * command per id in the set loaded for the selected id. OnSyncRequested needs an open connection
 * and a connected feed, and offers a connect dialog if the feed is missing. It then builds a
 * FuturesSymbol from form controls and a database row, and hands a SymbolSelection to a
 * SelectionLoader that runs on a worker task and then continues on the form. TryInsertRecord runs
 * one command in a transaction and reports whether any row was affected.
 */
using DataFeed;
using DevComponents.DotNetBar.Metro;
using MySql.Data.MySqlClient;
using SymbolManager2;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Forms
{
    internal sealed partial class DataFeedForm2 : MetroForm
    {
        private void SaveSymbolSelections()
        {
            object ids;

            // The id set comes back typed as object, so this type test guards the casts below. A
            // null, a set of another type or an empty set skips the method and creates no command.
            if ((ids = ColumnGridPanel.LoadIdSet(controls.SelectedId)) is HashSet<int> && (ids as HashSet<int>).Count >= 1)
            {
                using (var command = new MySqlCommand(StringLookup.Get(961373825, null, 6, 12L), ConnectionHolder.Connection2))
                {
                    // The id parameter is created here but added last, after the three fixed
                    // parameters, because only its value changes from one execution to the next.
                    var idParameter = new MySqlParameter(DataFeedForm.LookupText(6L, 1, 851693980), MySqlDbType.Int32);

                    var firstParameter = new MySqlParameter(DecodeText(0, 1071696302, 3), MySqlDbType.String);
                    BrokersPanel.SetParameterValue<DbParameter, object>(firstParameter, DataFeedForm.LookupText(0L, 0, 851693938), 'Ê', 215);
                    FuturesSymbolForm.AddParameter(CommandParameters.GetParameters<MySqlCommand>(command, 619, 'ɣ'), firstParameter, 95, 123);

                    var secondParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564170, 8, 2L, 'M'), MySqlDbType.String);
                    BrokersPanel.SetParameterValue<DbParameter, object>(secondParameter, StringDecoder.Decode('»', 7, 1455497947, 3), '\u0344', 857);
                    FuturesSymbolForm.AddParameter(CommandParameters.GetParameters<MySqlCommand>(command, 180, '¼'), secondParameter, 1014, 978);

                    var dateParameter = new MySqlParameter(DecodeText(23, 1071696295, 4), MySqlDbType.DateTime);
                    // The timestamp is read once, so every row written in this call gets the same
                    // date value.
                    BrokersPanel.SetParameterValue<DbParameter, object>(dateParameter, Common.GetTimestamp(34, ' '), 'ʪ', 695);
                    FuturesSymbolForm.AddParameter(CommandParameters.GetParameters<MySqlCommand>(command, 259, 'ċ'), dateParameter, 243, 215);

                    CommandParameters.GetParameters<MySqlCommand>(command, 656, 'ʘ').Add(idParameter);

                    // The same command runs once per id, with only idParameter rebound. For
                    // example, a set {3, 7} gives two executions. No transaction wraps the loop,
                    // so an exception on a later id leaves the earlier rows written.
                    using (var enumerator = (ids as HashSet<int>).GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            var id = enumerator.Current;

                            idParameter.Value = id;

                            command.ExecuteNonQuery();
                        }
                    }
                }
            }
        }

        private void OnSyncRequested(object sender, EventArgs e)
        {
            var loader = new SelectionLoader
            {
                Owner = this
            };

            // Returns without any message when the connection is null or not open; the loader
            // created above is then dropped.
            if (ConnectionHolder.Connection2 == null || SymbolManager2.Forms.FormLegend.GetConnectionState<DbConnection>(ConnectionHolder.Connection2, 'ǟ', 'Ƕ') != ConnectionState.Open)
            {
                return;
            }

            if (!DataManager.ConnectedDataFeeds.TryGetValue(DataFeedForm.LookupText(10L, 1, 851693939), out loader.Feed))
            {
                loader.Feed = null;
            }

            // If no feed is connected, the modal connect dialog gives the user one chance to
            // connect. The dictionary is checked again after the dialog closes.
            if (loader.Feed == null)
            {
                using (var connectForm = new SymbolManager2.Forms.FrmConnectDataFeed())
                {
                    OrderEntryForm.ShowFormDialog<Form>(connectForm, 'w', ':');
                }
            }

            if (!DataManager.ConnectedDataFeeds.TryGetValue(DataFeedForm.LookupText(5L, 6, 851693940), out loader.Feed))
            {
                loader.Feed = null;
            }

            // If there is still no feed after the dialog, the user is told and nothing is loaded.
            if (loader.Feed == null)
            {
                FormLegend.ShowMessage<IWin32Window, string, string>(Common.GetCaption(), Common.GetFeedMissingText(), true, null, 915, 941);

                return;
            }

            // The symbol starts with values from the form controls. Point value, lot size and tick
            // id are added below only if the query returns a row.
            var symbol = new FuturesSymbol
            {
                BrokerCostsID = SymbolComboHelper.GetSelectedValue(marketComboBox),

                Zenvirel_MarketCode = GetSelectedMarket(),

                Zenvirel_UnderlyingMarketCode = OptionChainForm.GetControlText<Control>(controls.UnderlyingMarketControl, 495, 426),

                Zenvirel_UnderlyingStockCode = OptionChainForm.GetControlText<Control>(codeTextBox, 124, 57)
            };

            // Stays -1 when the reader returns no row, and -1 is still passed to
            // GetSymbolSelectionFromSymbolManagerID below.
            int symbolManagerId = -1;

            using (var command = new MySqlCommand(StringDecoder.Decode('\u0003', 2, 1455497764, 5), ConnectionHolder.Connection2))
            {
                var idParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564188, 7, 6L, 'ã'), MySqlDbType.Int32);
                BrokersPanel.SetParameterValue<DbParameter, object>(idParameter, controls.SelectedId, 'Ǯ', 499);
                FuturesSymbolForm.AddParameter(CommandParameters.GetParameters<MySqlCommand>(command, 396, 'Ƅ'), idParameter, 43, 15);

                using (var reader = FuturesSymbolForm.OpenMySqlReader<MySqlCommand>(command, 'æ', '²') as MySqlDataReader)
                {
                    if (FormTicks.ReadNext<DbDataReader>(reader, 25, 90))
                    {
                        symbolManagerId = ReadColumnInt<DbDataReader>(reader, 2, 336, 'ū');

                        symbol.PointValue = DataManagerExt.ReadValue<DbDataReader>(reader, 3, 214, 206);

                        symbol.LotSize = DataManagerExt.ReadValue<DbDataReader>(reader, 4, 729, 705);

                        symbol.TickID = ReadColumnInt<DbDataReader>(reader, 7, 987, 'Ϡ');
                    }

                    OptionChainForm2.CloseReader<DbDataReader>(reader, 'ͯ', 810);
                }
            }

            var feed = loader.Feed;

            var accounts = loader.Feed.GetAllAccounts();

            // The conditional access passes null as the account when GetAllAccounts returns null,
            // and FirstOrDefault passes null when the list is empty.
            loader.Selection = feed.GetSymbolSelectionFromSymbolManagerID(symbolManagerId, accounts?.FirstOrDefault());

            // A selection that compares equal to null ends the handler with a message, and the
            // sync button and cursor stay as they were.
            if (SymbolEditForm2.AreSymbolsEqual<SymbolSelection, SymbolSelection>(loader.Selection, null, 351, 'Č'))
            {
                beeUI.beeDialogs.ShowTaskMessage(Common.GetCaption(), Common.GetSymbolMissingText(), true, null);
            }
            else
            {
                if (loader.Selection.FuturesData == null)
                {
                    loader.Selection.FuturesData = new List<FuturesSymbol>();
                }

                // Clearing after the null check leaves the list holding only the one symbol built
                // above.
                loader.Selection.FuturesData.Clear();

                loader.Selection.FuturesData.Add(symbol);

                // The button is disabled and the wait cursor set before the task starts; this
                // method does not restore either one.
                controls.SyncButton.Enabled = false;

                this.Cursor = Cursors.WaitCursor;

                loader.Selections = null;

                // LoadSelections runs on a pool task. ContinueWith with default options runs
                // RunOnOwnerThread after the task finishes, whether it completed or faulted.
                Task.Factory.StartNew(loader.LoadSelections).ContinueWith(loader.RunOnOwnerThread);
            }
        }

        public static bool TryInsertRecord(int id)
        {
            // Returns false for an id below 1 or a missing or closed connection, before any
            // command is built.
            if (id < 1 || ConnectionHolder.Connection2 == null || SymbolManager2.Forms.FormLegend.GetConnectionState<DbConnection>(ConnectionHolder.Connection2, 'Μ', 'ε') != ConnectionState.Open)
            {
                return false;
            }

            var query = string.Empty;

            IDbDataParameter extraParameter = null;

            bool succeeded = false;

            var affected = 0;

            // Picks one of two command texts. With the flag on, an extra Int32 parameter is
            // prepared. Otherwise the text is produced with id as an argument and no extra
            // parameter is added.
            if (FormLegend.IsEnabled('˗', 716))
            {
                query = SymbolComboHelper.DecryptString(1814563789, 7, 7L, 'º');

                var parameter = new MySqlParameter(StringLookup.Get(961373802, null, 3, 15L), MySqlDbType.Int32);
                BrokersPanel.SetParameterValue<DbParameter, object>(parameter, DataGridForm.ComputeCode('Ť', 265), 'Ã', 222);
                extraParameter = parameter;
            }
            else
            {
                query = StringDecoder.Decode('¶', id, 1455500642, 8);
            }

            // An exception from building or running the command is rolled back and logged, not
            // rethrown, so callers see only false.
            using (var transaction = new POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    using (var command = new MySqlCommand(query, ConnectionHolder.Connection2))
                    {
                        var idParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564179, 8, 4L, '¼'), MySqlDbType.Int32);
                        BrokersPanel.SetParameterValue<DbParameter, object>(idParameter, id, 'ξ', 931);
                        FuturesSymbolForm.AddParameter(CommandParameters.GetParameters<MySqlCommand>(command, 676, 'ʬ'), idParameter, 414, 442);

                        // extraParameter is only assigned in the flagged branch; when it is null
                        // the type test fails and nothing extra is bound.
                        if (extraParameter is MySqlParameter)
                        {
                            FuturesSymbolForm.AddParameter(CommandParameters.GetParameters<MySqlCommand>(command, 308, 'ļ'), (MySqlParameter)extraParameter, 463, 491);
                        }

                        affected = ProgressForm.ExecuteCommand<DbCommand>(command, 753, 681);
                    }

                    transaction.Commit();

                    succeeded = true;
                }
                catch (Exception e)
                {
                    transaction.Rollback();

                    zalneBex.Logger.SymbolManager.Error(e);
                }
            }

            // Success needs both a commit and at least one affected row. For example, a commit
            // that touched 0 rows still returns false.
            if (!succeeded)
            {
                return false;
            }

            return affected > 0;
        }
    }
}
