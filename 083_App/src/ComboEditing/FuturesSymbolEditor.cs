/*
 * Edits one futures symbol for a broker: LoadData fills the fields from the database when an
 * existing id is given, and btnOk_Click writes them back. When the form is not restricted, OK
 * inserts or updates the symbol row and runs UpdateBrokerSymbols in one transaction; when
 * restricted, only the broker-costs selection can change, and it is saved in its own transaction.
 * After a successful save, RefreshFuturesCache calls DownloadFuturesChain, which deletes a file
 * per id and issues one background web request per id. btnSearch_Click builds a FuturesSymbol from
 * the current, possibly unsaved, field values and asks a connected data feed for its futures chain
 * off the UI thread. The static methods SaveSymbolSet, IsOwnedByCurrentUser and SaveSymbolRecord
 * each run one parameterised statement for a given id and report the outcome as a bool.
 */
namespace ComboEditing
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using zalneBex;
    using beeUI;
    using DataFeed;
    using DevComponents.DotNetBar.Metro;
    using MySql.Data.MySqlClient;
    using SymbolManager2.Resources.Forms;
    using SymbolManagerConnector;

    internal sealed partial class FuturesSymbolEditor : MetroForm
    {
        /// <summary>
        /// Any value below 1 means the symbol is not stored yet, so OK takes the insert path;
        /// InsertSymbol replaces it with the new row id, which callers read through SymbolId after
        /// the dialog returns OK.
        /// </summary>
        private int symbolId = -1;
        private int brokerId = -1;
        /// <summary>
        /// Set from the constructor argument; when true the contract fields are disabled and
        /// btnOk_Click saves only the broker-costs choice.
        /// </summary>
        private bool restricted;
        /// <summary>
        /// Stays -1 until LoadData finds a value; the restricted save compares the combo selection
        /// with it so an unchanged choice skips the database write.
        /// </summary>
        private int brokerCostsId = -1;

        public int SymbolId => symbolId;

        /// <summary>
        /// The ids are stored and the fields cleared and the combo filled before LoadData runs,
        /// because LoadData reads the ids and only overwrites fields whose columns are not null,
        /// leaving the rest empty.
        /// </summary>
        public FuturesSymbolEditor(int symbolId, int brokerId, string title, bool restricted)
        {
            InitializeComponent();
            Icon = new Icon(DataLoginForm2.CombineToString(AppDomain.CurrentDomain.BaseDirectory, SymbolManager2.Properties.Resources.GetText(2042843755, null, 3), FormText.GetText(0, 1083013950, 20), 452, 493));
            label1.Text = title;
            this.symbolId = symbolId;
            this.brokerId = brokerId;
            ctlTxtIBSymbol.Text = string.Empty;
            ctlTxtExchange.Text = string.Empty;
            ctlTxtPrimaryExchange.Text = string.Empty;
            ContractEditForm.ConfigureDoubleInput(ctlValMultiplier, 1d, 719, 697);
            ctlTxtTradingClass.Text = string.Empty;
            ComboItemHelper.LoadComboItems(cmbBrokerCosts);
            LoadData();
            // LoadData does not read this flag, so assigning it after loading changes only which
            // controls are enabled and which save path OK takes.
            this.restricted = restricted;
            ctlTxtIBSymbol.Enabled = !restricted;
            ctlTxtExchange.Enabled = !restricted;
            ctlTxtPrimaryExchange.Enabled = !restricted;
            ctlValMultiplier.Enabled = !restricted;
            ctlTxtTradingClass.Enabled = !restricted;
            // The binder is given every editable control plus the OK and Cancel buttons and is not
            // kept in a field.
            new ControlKeyBinder(new List<Control> { ctlTxtIBSymbol, ctlTxtExchange, ctlTxtPrimaryExchange, ctlValMultiplier, ctlTxtTradingClass, cmbBrokerCosts }, btnOk, btnCancel);
        }

        /// <summary>
        /// Returns without touching the controls for a new symbol (id below 1) or when the
        /// connection is missing or not open.
        /// </summary>
        private void LoadData()
        {
            if (symbolId < 1) return;
            if (AppDatabase.Connection is null || AppDatabase.Connection.State != ConnectionState.Open) return;

            // Reset so a value from an earlier load cannot survive when the first query finds no
            // row.
            brokerCostsId = -1;
            using (MySqlCommand l_c = new MySqlCommand(FormText.GetText(7, 1083011749, 4), AppDatabase.Connection))
            {
                l_c.Parameters.Add(new MySqlParameter(EditEventGetter.GetText(6, 376851674, null), MySqlDbType.Int32) { Value = brokerId });
                l_c.Parameters.Add(new MySqlParameter(EditEventGetter.GetText(4, 376851573, null), MySqlDbType.Int32) { Value = BrokerEditForm.ComputeKey(448, 387) });
                using (MySqlDataReader r_l = l_c.ExecuteReader())
                {
                    // A row from this first query, looked up by broker and by the computed key,
                    // takes precedence over the symbol row's own value at column 8.
                    if (r_l.Read()) brokerCostsId = r_l.GetInt32(0);
                    r_l.Close();
                }
            }
            using (MySqlCommand l_c = new MySqlCommand(FormText.GetText(4, 1083011421, 11), AppDatabase.Connection))
            {
                l_c.Parameters.Add(new MySqlParameter(FrmDataLogin.GetText(1857193033, 3, typeof(FuturesPanel), 8), MySqlDbType.Int32) { Value = symbolId });

                using (MySqlDataReader r_l = l_c.ExecuteReader())
                {
                    if (r_l.Read())
                    {
                        // Columns 3 and 6 are read without a null check, so the row must hold
                        // values there or the reader throws; columns 4, 5 and 7 may be null and
                        // then leave their text boxes empty.
                        ctlTxtIBSymbol.Text = r_l.GetString(3);
                        if (!r_l.IsDBNull(4)) ctlTxtExchange.Text = r_l.GetString(4);
                        if (!r_l.IsDBNull(5)) ctlTxtPrimaryExchange.Text = r_l.GetString(5);
                        ctlValMultiplier.Value = r_l.GetDouble(6);
                        if (!r_l.IsDBNull(7)) ctlTxtTradingClass.Text = r_l.GetString(7);
                        // Fallback example: the first query found no row, so brokerCostsId is
                        // still -1; if column 8 holds 5, brokerCostsId becomes 5 and the combo
                        // selects item 5.
                        if (brokerCostsId < 0) brokerCostsId = r_l.GetInt32(8);
                        // The combo is selected only when the symbol row exists; otherwise it
                        // keeps whatever LoadComboItems left selected.
                        ComboItemHelper.SelectItemByValue(cmbBrokerCosts, brokerCostsId);
                    }
                    r_l.Close();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns without closing when there is no valid broker or no open connection, so the
        /// dialog stays open with no message.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            if (brokerId < 1) return;
            if (AppDatabase.Connection is null || AppDatabase.Connection.State != ConnectionState.Open) return;

            if (!restricted)
            {
                // An empty IB symbol is the only required field: focus moves to it and the dialog
                // stays open.
                if (ComboItemHelper.IsEmptyString(ctlTxtIBSymbol.Text, '͌', 808))
                {
                    RecordEditForm.FocusControl(ctlTxtIBSymbol, 'ȼ', 557);
                    return;
                }

                // Optional fields left empty are passed to the statements as null instead of an
                // empty string.
                string exchange = null;
                string primaryExchange = null;
                string tradingClass = null;
                if (!ComboItemHelper.IsEmptyString(ctlTxtExchange.Text, '͈', 812)) exchange = ctlTxtExchange.Text;
                if (!ComboItemHelper.IsEmptyString(ctlTxtPrimaryExchange.Text, 'Ʉ', 544)) primaryExchange = ctlTxtPrimaryExchange.Text;
                if (!ComboItemHelper.IsEmptyString(ctlTxtTradingClass.Text, 'Ŏ', 298)) tradingClass = ctlTxtTradingClass.Text;

                bool l_bSaved = false;
                // Kept so the catch block can undo the id that InsertSymbol may already have set,
                // and so the code after the commit can tell an insert from an update; for example
                // a new symbol starts at -1, InsertSymbol sets 42, and if UpdateBrokerSymbols then
                // throws, symbolId goes back to -1 and the next OK inserts again instead of
                // updating a rolled-back row.
                int originalSymbolId = symbolId;
                // The insert or update and the broker symbol updates commit together. Any
                // exception rolls all of them back and shows the error, and the dialog stays open.
                using (POTransaction l = new POTransaction(AppDatabase.Connection))
                {
                    try
                    {
                        if (symbolId >= 1)
                        {
                            UpdateSymbol(exchange, primaryExchange, tradingClass);
                        }
                        else
                        {
                            // InsertSymbol sets symbolId from the new row id, which AddFutureEntry
                            // uses after the commit.
                            InsertSymbol(exchange, primaryExchange, tradingClass);
                        }
                        UpdateBrokerSymbols();
                        l.Commit();
                        l_bSaved = true;
                    }
                    catch (Exception ex)
                    {
                        l.Rollback();
                        symbolId = originalSymbolId;
                        Logger.SymbolManager.Error(ex);
                        beeDialogs.ShowTaskError(Common.GetTitle(), string.Format(SymbolManager2.Resources.NewSecurities.Common.GetErrorFormat(), calneVo.Extensions.ExtendedMessage(ex, -1)), true, null);
                    }
                }
                if (!l_bSaved) return;

                // Only a newly inserted symbol is added to the broker grid; an update leaves the
                // grid entry as it is.
                if (originalSymbolId < 1)
                    BrokerGridPanel.AddFutureEntry(BrokerGridPanel.BrokersColumns.IB, brokerId, symbolId);
                RefreshFuturesCache();
                DialogResult = DialogResult.OK;
                SymbolSettingsForm2.SetMainFormInstance(this, 745, 688);
                return;
            }

            // Restricted path: a selection below 1 returns silently and the dialog stays open.
            int selected = ComboItemHelper.GetSelectedValue(cmbBrokerCosts);
            if (selected < 1) return;

            // When the selection equals the loaded value nothing is written, but the cache is
            // still refreshed and the dialog closes with OK.
            if (selected != brokerCostsId)
            {
                bool l_bCommited = false;
                using (POTransaction ts = new POTransaction(AppDatabase.Connection))
                {
                    try
                    {
                        // Both statements run in one transaction: the first is keyed by broker and
                        // the computed key, the second by broker, the current user's
                        // SymbolManagerID and the selected value, so either both apply or neither
                        // does.
                        using (MySqlCommand com = new MySqlCommand(SymbolManager2.Properties.Resources.GetText(2042844403, null, 7), AppDatabase.Connection))
                        {
                            com.Parameters.Add(new MySqlParameter(EditEventGetter.GetText(8, 376851668, null), MySqlDbType.Int32) { Value = brokerId });
                            com.Parameters.Add(new MySqlParameter(EditEventGetter.GetText(0, 376851569, null), MySqlDbType.Int32) { Value = BrokerEditForm.ComputeKey(5, 70) });
                            com.ExecuteNonQuery();
                        }
                        using (MySqlCommand com = new MySqlCommand(ColumnMappingWizard.DecodeString(3, null, 1188769858), AppDatabase.Connection))
                        {
                            com.Parameters.Add(new MySqlParameter(EditEventGetter.GetText(8, 376851668, null), MySqlDbType.Int32) { Value = brokerId });
                            com.Parameters.Add(new MySqlParameter(EditEventGetter.GetText(5, 376851572, null), MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID });
                            com.Parameters.Add(new MySqlParameter(FormLegend.GetText(0, 5L, null, 539264530), MySqlDbType.Int32) { Value = selected });
                            com.ExecuteNonQuery();
                        }
                        ts.Commit();
                        l_bCommited = true;
                    }
                    catch (Exception ex)
                    {
                        ts.Rollback();
                        Logger.SymbolManager.Error(ex);
                        beeDialogs.ShowTaskError(Common.GetTitle(), string.Format(SymbolManager2.Resources.NewSecurities.Common.GetErrorFormat(), calneVo.Extensions.ExtendedMessage(ex, -1)), true, null);
                    }
                }
                // A failed write has already shown the error; returning keeps the dialog open so
                // the user can retry or cancel.
                if (!l_bCommited) return;
            }

            RefreshFuturesCache();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Runs inside the caller's transaction and throws on failure, letting btnOk_Click roll
        /// back; the broker-costs value is read straight from the combo rather than from
        /// brokerCostsId.
        /// </summary>
        private void InsertSymbol(string exchange, string primaryExchange, string tradingClass)
        {
            using (MySqlCommand l_c = new MySqlCommand(FormLegend.GetText(5, 12L, null, 539266689), AppDatabase.Connection))
            {
                l_c.Parameters.Add(new MySqlParameter(EditEventGetter.GetText(7, 376851574, null), MySqlDbType.Int32) { Value = BrokerEditForm.ComputeKey(524, 591) });
                l_c.Parameters.Add(new MySqlParameter(EditEventGetter.GetText(7, 376851675, null), MySqlDbType.Int32) { Value = brokerId });
                l_c.Parameters.Add(new MySqlParameter(FrmDataLogin.GetText(1857193021, 9, typeof(FuturesSymbolEditor), 6), MySqlDbType.String) { Value = ctlTxtIBSymbol.Text });
                l_c.Parameters.Add(new MySqlParameter(EditEventGetter.GetText(4, 376851950, null), MySqlDbType.String) { Value = exchange });
                l_c.Parameters.Add(new MySqlParameter(ColumnMappingWizard.DecodeString(7, null, 1188771430), MySqlDbType.String) { Value = primaryExchange });
                l_c.Parameters.Add(new MySqlParameter(FormText.GetText(6, 1083013527, 13), MySqlDbType.Double) { Value = ctlValMultiplier.Value });
                l_c.Parameters.Add(new MySqlParameter(FrmDataLogin.GetText(1857193957, 15, typeof(RecordLoader.CachedKeySetHolder), 6), MySqlDbType.String) { Value = tradingClass });
                l_c.Parameters.Add(new MySqlParameter(FormLegend.GetText(6, 8L, null, 539264532), MySqlDbType.Int32) { Value = ComboItemHelper.GetSelectedValue(cmbBrokerCosts) });
                l_c.ExecuteNonQuery();
                // LastInsertedId is a long and is cast to int; this assignment is what turns the
                // next OK into an update.
                symbolId = (int)l_c.LastInsertedId;
            }
        }

        /// <summary>
        /// Writes the same fields as InsertSymbol to the row with this symbolId; unlike the insert
        /// it does not pass the broker id or the computed key.
        /// </summary>
        private void UpdateSymbol(string exchange, string primaryExchange, string tradingClass)
        {
            using (MySqlCommand com = new MySqlCommand(SymbolManager2.Properties.Resources.GetText(2042844317, null, 6), AppDatabase.Connection))
            {
                com.Parameters.Add(new MySqlParameter(FrmDataLogin.GetText(1857193026, 0, typeof(PurchaseOrderControl), 3), MySqlDbType.Int32) { Value = symbolId });
                com.Parameters.Add(new MySqlParameter(FrmDataLogin.GetText(1857193018, 15, typeof(PurchaseOrderControl), 1), MySqlDbType.String) { Value = ctlTxtIBSymbol.Text });
                com.Parameters.Add(new MySqlParameter(EditEventGetter.GetText(8, 376851938, null), MySqlDbType.String) { Value = exchange });
                com.Parameters.Add(new MySqlParameter(ColumnMappingWizard.DecodeString(0, null, 1188771425), MySqlDbType.String) { Value = primaryExchange });
                com.Parameters.Add(new MySqlParameter(FormText.GetText(7, 1083013526, 25), MySqlDbType.Double) { Value = ctlValMultiplier.Value });
                com.Parameters.Add(new MySqlParameter(FrmDataLogin.GetText(1857193963, 6, typeof(RecordLoader), 8), MySqlDbType.String) { Value = tradingClass });
                com.Parameters.Add(new MySqlParameter(FormLegend.GetText(1, 11L, null, 539264531), MySqlDbType.Int32) { Value = ComboItemHelper.GetSelectedValue(cmbBrokerCosts) });
                com.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Does nothing when the broker has no ids; otherwise one prepared command is reused and
        /// only the id parameter changes per row.
        /// </summary>
        private void UpdateBrokerSymbols()
        {
            HashSet<int> ids = SecurityGridPanel.LoadIdSet(brokerId);
            if (ids is null || ids.Count < 1) return;

            using (MySqlCommand l_c = new MySqlCommand(BrokerCostForm.DecodeString(7, 7L, 1351609082), AppDatabase.Connection))
            {
                MySqlParameter idParameter = new MySqlParameter(FormLegend.GetText(4, 9L, null, 539264665), MySqlDbType.Int32);
                // The two string values and the timestamp are set once before the loop, so every
                // row in the batch gets the same values, including the same time.
                l_c.Parameters.Add(new MySqlParameter(BrokerCostForm.DecodeString(1, 13L, 1351608839), MySqlDbType.String) { Value = FrmDataLogin.GetText(1857193395, 8, typeof(MarketEditForm), 0) });
                l_c.Parameters.Add(new MySqlParameter(SymbolManager2.Properties.Resources.GetText(2042843706, null, 8), MySqlDbType.String) { Value = ColumnMappingWizard.DecodeString(5, null, 1188770815) });
                l_c.Parameters.Add(new MySqlParameter(FormLegend.GetText(5, 8L, null, 539264650), MySqlDbType.DateTime) { Value = PurchaseOrderControl.GetCurrentTime(110, 121) });
                l_c.Parameters.Add(idParameter);

                foreach (int id in ids)
                {
                    idParameter.Value = id;
                    // An exception here leaves the loop and reaches btnOk_Click's catch, which
                    // rolls back all rows updated so far along with the symbol write.
                    l_c.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Returns silently for an invalid broker id or a closed connection; the folder path is
        /// built from the user folder, a broker-specific name and a fixed subfolder, then prepared
        /// before any files are touched.
        /// </summary>
        internal static void DownloadFuturesChain(int brokerId, bool single = false)
        {
            if (brokerId < 1) return;
            if (AppDatabase.Connection is null || AppDatabase.Connection.State != ConnectionState.Open) return;

            string folder = BrokerEditForm.CombinePath(SymbolSettingsForm2.GetUserFolder('\u0008', 60), FrmDataLogin.GetText(1857193919, brokerId, typeof(FormSectors), 4), 41, 38);
            folder = BrokerEditForm.CombinePath(folder, BrokerCostForm.DecodeString(1, 7L, 1351609477), 911, 896);
            Common.PreparePath(folder, 'Ʋ', 441);

            HashSet<int> ids = new HashSet<int>();
            // With single set, the broker id itself is the only id processed; otherwise the ids
            // come from LoadIdSet, and a null result ends the method.
            if (single) ids.Add(brokerId);
            else ids = SecurityGridPanel.LoadIdSet(brokerId);

            if (ids is null) return;

            foreach (int id in ids)
            {
                // The lambdas below capture this local, so each request and its messages use the
                // id of its own iteration.
                int contractId = id;
                string file = BrokerEditForm.CombinePath(folder, contractId.ToString(), 615, 616);
                // The old file is deleted synchronously on the calling thread before the request
                // is queued.
                if (File.Exists(file)) File.Delete(file);

                // Each id gets its own thread-pool task, so requests run in parallel and the
                // method returns before any finishes; callers get no completion or result.
                Task.Run(() =>
                {
                    string url = SymbolEditForm.FormatMessage<object, object, string>(FrmDataLogin.GetText(1857193602, 11, typeof(FuturesSymbolDialog), 7), BrokerCostForm.DecodeString(5, 6L, 1351609692), contractId.ToString(), 744, 640);
                    using (WebClient client = new WebClient())
                    {
                        // On a transport error the error is logged and an error dialog names the
                        // contract id; otherwise the normalised response is compared with an
                        // expected text and any other content also shows an error naming the id.
                        client.DownloadStringCompleted += (s, args) =>
                        {
                            if (args.Error != null)
                            {
                                Logger.SymbolManager.Error(args.Error);
                                beeDialogs.ShowTaskError(SymbolManager2.Properties.Resources.GetText(2042843498, null, 3), FormText.GetText(4, 1083013333, 13) + contractId.ToString(), true, null);
                                return;
                            }
                            if (FormMarkets.ConvertText(SecurityGridPanel2.NormalizeValue(args.Result, '˄', 'ˣ'), 157, 246) != EditEventGetter.GetText(0, 376852140, null))
                            {
                                beeDialogs.ShowTaskError(SymbolManager2.Properties.Resources.GetText(2042843503, null, 6), FormText.GetText(7, 1083013334, 31) + contractId.ToString(), true, null);
                            }
                        };
                        client.DownloadStringAsync(new Uri(url));
                    }
                });
            }
        }

        /// <summary>
        /// Always refreshes every id of the current broker, never the single-id mode.
        /// </summary>
        private void RefreshFuturesCache()
        {
            DownloadFuturesChain(brokerId, false);
        }

        /// <summary>
        /// Searches with whatever is typed in the fields, so unsaved edits affect the result; only
        /// the connection state is checked up front.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (AppDatabase.Connection is null || AppDatabase.Connection.State != ConnectionState.Open) return;

            IDataFeed feed;
            if (!DataManager.ConnectedDataFeeds.TryGetValue(FrmDataLogin.GetText(1857193397, 8, typeof(RecordLoader.CodeRecordDetail), 6), out feed)) feed = null;
            // If the feed is not connected, the connect dialog is shown modally and the lookup is
            // repeated afterwards; still not connected shows an info message and stops.
            if (feed is null)
            {
                using (SymbolManager2.Forms.FrmConnectDataFeed dataFeed = new SymbolManager2.Forms.FrmConnectDataFeed())
                {
                    dataFeed.ShowDialog();
                }
            }

            if (!DataManager.ConnectedDataFeeds.TryGetValue(FrmDataLogin.GetText(1857193397, 1, typeof(SymbolManager2.Forms.FormLegend), 6), out feed)) feed = null;
            if (feed is null)
            {
                CommissionEntryForm.ShowMessageForm<string, IWin32Window, string>(Common.GetTitle(), Common.GetInfoText(), true, null, 309, 321);
                return;
            }

            FuturesSymbol futures = new FuturesSymbol
            {
                BrokerCostsID = ComboItemHelper.GetSelectedValue(cmbBrokerCosts),
                IB_Exchange = ctlTxtExchange.Text
            };
            double multiplier = ctlValMultiplier.Value;
            // The multiplier is turned into text using the culture returned by GetCulture, so the
            // decimal separator follows that culture rather than the current UI culture.
            futures.IB_Multiplier = multiplier.ToString(SymbolManager2.DataManagerExt.GetCulture(922, 998));
            futures.IB_PrimaryExchange = ctlTxtPrimaryExchange.Text;
            futures.IB_Symbol = ctlTxtIBSymbol.Text;
            futures.IB_TradingClass = ctlTxtTradingClass.Text;

            int securityId = -1;
            int currencyId = -1;
            using (MySqlCommand l_c = new MySqlCommand(SymbolManager2.Properties.Resources.GetText(2042845157, null, 3), AppDatabase.Connection))
            {
                l_c.Parameters.Add(new MySqlParameter(FrmDataLogin.GetText(1857193033, 11, typeof(BrokerAccountForm), 8), MySqlDbType.Int32) { Value = brokerId });
                using (MySqlDataReader r_l = l_c.ExecuteReader())
                {
                    // With no row for the broker, securityId and currencyId stay -1 and the point
                    // value, lot size and tick id stay unset; the currency query then runs with
                    // -1.
                    if (r_l.Read())
                    {
                        securityId = r_l.GetInt32(2);
                        futures.PointValue = FormCategories.ReadField(r_l, 3, 174, 248);
                        futures.LotSize = FormCategories.ReadField(r_l, 4, 964, 914);
                        currencyId = r_l.GetInt32(6);
                        futures.TickID = r_l.GetInt32(7);
                    }
                    r_l.Close();
                }
            }

            using (MySqlCommand l_c = new MySqlCommand(SymbolManager2.Properties.Resources.GetText(2042845136, null, 7), AppDatabase.Connection))
            {
                l_c.Parameters.Add(new MySqlParameter(FrmDataLogin.GetText(1857193030, 2, typeof(OptionsPanel), 7), MySqlDbType.Int32) { Value = currencyId });
                using (MySqlDataReader r_l = l_c.ExecuteReader())
                {
                    // IB_Currency is set only when the currency row exists.
                    if (r_l.Read()) futures.IB_Currency = r_l.GetString(0);
                    r_l.Close();
                }
            }

            // The first account is passed, or null when the feed returns a null or empty list.
            List<BrokerOrderParameters> accounts = feed.GetAllAccounts();
            SymbolSelection selection = feed.GetSymbolSelectionFromSymbolManagerID(securityId, accounts?.FirstOrDefault());
            if (selection == null)
            {
                beeDialogs.ShowTaskMessage(Common.GetTitle(), Common.GetWarningText(), true, null);
                return;
            }

            // FuturesData is reduced to exactly this one contract whether or not it already held
            // entries.
            if (selection.FuturesData == null) selection.FuturesData = new List<FuturesSymbol>();
            else selection.FuturesData.Clear();
            selection.FuturesData.Add(futures);
            // The button stays disabled and the wait cursor stays on until the continuation
            // restores them, so a second search cannot start meanwhile.
            btnSearch.Enabled = false;

            Cursor = Cursors.WaitCursor;
            IList<SymbolSelection> chain = null;
            // ContinueWith runs whether GetFuturesChain returns or throws; after an exception
            // chain is still null and the user sees the info message.
            Task.Run(() => { chain = feed.GetFuturesChain(selection, true); }).ContinueWith(t =>
            {
                // Either check returning true ends the continuation before any UI work.
                if (RecordEditForm.FocusControl(this, '̧', 821)) return;
                if (GridMainForm.IsControlReady(this, 361, 258)) return;

                // The continuation runs on the thread pool, so the button, cursor and dialogs are
                // handled through Invoke on the form's thread.
                Invoke((MethodInvoker)(() =>
                {
                    btnSearch.Enabled = true;
                    Cursor = Cursors.Default;
                    if (chain == null)
                    {
                        CommissionEntryForm.ShowMessageForm<string, IWin32Window, string>(Common.GetTitle(), Common.GetInfoText(), true, null, 884, 768);
                        return;
                    }
                    using (SymbolSelectionForm form = new SymbolSelectionForm(chain))
                    {
                        form.ShowDialog();
                    }
                }));
            });
        }

        /// <summary>
        /// Returns false for an invalid id or closed connection; users with full access run a
        /// statement keyed only by id, others run a different statement that also carries the
        /// computed key as a user parameter.
        /// </summary>
        public static bool SaveSymbolSet(int id)
        {
            if (id < 1) return false;
            if (AppDatabase.Connection is null || AppDatabase.Connection.State != ConnectionState.Open) return false;

            string l_strSQL;
            MySqlParameter userParameter = null;
            bool l_bCommited = false;
            int affected = 0;

            if (FormWizardCommissioni.HasFullAccess(225, 192))
            {
                l_strSQL = FormLegend.GetText(5, 11L, null, 539266974);
            }
            else
            {
                l_strSQL = FormLegend.GetText(7, 8L, null, 539266981);
                userParameter = new MySqlParameter(EditEventGetter.GetText(1, 376851568, null), MySqlDbType.Int32) { Value = BrokerEditForm.ComputeKey(38, 101) };
            }

            // Errors are logged and rolled back without a dialog; the caller sees only false.
            using (POTransaction ts = new POTransaction(AppDatabase.Connection))
            {
                try
                {
                    using (MySqlCommand com = new MySqlCommand(l_strSQL, AppDatabase.Connection))
                    {
                        com.Parameters.Add(new MySqlParameter(FrmDataLogin.GetText(1857193024, id, typeof(OptionChainForm2), 1), MySqlDbType.Int32) { Value = id });
                        if (userParameter != null) com.Parameters.Add(userParameter);
                        affected = com.ExecuteNonQuery();
                    }
                    ts.Commit();
                    l_bCommited = true;
                }
                catch (Exception ex)
                {
                    ts.Rollback();
                    Logger.SymbolManager.Error(ex);
                }
            }
            if (!l_bCommited) return false;
            // A committed statement that touched no rows still returns false, e.g. a
            // non-full-access user whose statement matched 0 rows.
            return affected > 0;
        }

        /// <summary>
        /// Returns false when the connection is not open, true for ids below 1 and true for full
        /// access; only otherwise is the database consulted.
        /// </summary>
        public static bool IsOwnedByCurrentUser(int id)
        {
            if (AppDatabase.Connection is null || AppDatabase.Connection.State != ConnectionState.Open) return false;
            if (id < 1) return true;
            if (FormWizardCommissioni.HasFullAccess(884, 853)) return true;

            int owner = -1;
            using (MySqlCommand l_c = new MySqlCommand(EditEventGetter.GetText(2, 376849493, null), AppDatabase.Connection))
            {
                l_c.Parameters.Add(new MySqlParameter(FrmDataLogin.GetText(1857193029, id, typeof(FormText), 4), MySqlDbType.Int32) { Value = id });
                using (MySqlDataReader r_l = l_c.ExecuteReader())
                {
                    // With no row the owner stays -1, so the result is false unless the current
                    // SymbolManagerID is also -1.
                    if (r_l.Read()) owner = r_l.GetInt32(0);
                    r_l.Close();
                }
            }
            return owner == calneVo.UserInfo.SymbolManagerID;
        }

        /// <summary>
        /// Requires full access as well as a valid id and an open connection; otherwise it returns
        /// false without running anything.
        /// </summary>
        public static bool SaveSymbolRecord(int id, int userId = -1)
        {
            if (id < 1) return false;
            if (AppDatabase.Connection is null || AppDatabase.Connection.State != ConnectionState.Open) return false;
            if (!FormWizardCommissioni.HasFullAccess(338, 371)) return false;

            bool l_bCommited = false;
            int affected = 0;
            // A userId of 1 or more is used as the owner; for the default -1, or 0, the computed
            // key is used instead.
            int owner = userId >= 1 ? userId : BrokerEditForm.ComputeKey(536, 603);

            using (POTransaction ts = new POTransaction(AppDatabase.Connection))
            {
                try
                {
                    using (MySqlCommand com = new MySqlCommand(ColumnMappingWizard.DecodeString(2, null, 1188770246), AppDatabase.Connection))
                    {
                        com.Parameters.Add(new MySqlParameter(FrmDataLogin.GetText(1857193031, userId, typeof(RecordLoader.RecordRow), 6), MySqlDbType.Int32) { Value = id });
                        com.Parameters.Add(new MySqlParameter(EditEventGetter.GetText(4, 376851573, null), MySqlDbType.Int32) { Value = owner });
                        affected = com.ExecuteNonQuery();
                    }
                    ts.Commit();
                    l_bCommited = true;
                }
                catch (Exception ex)
                {
                    ts.Rollback();
                    Logger.SymbolManager.Error(ex);
                }
            }
            // Returns true only when the transaction committed and the statement affected at least
            // one row.
            if (!l_bCommited) return false;
            return affected > 0;
        }
    }
}
