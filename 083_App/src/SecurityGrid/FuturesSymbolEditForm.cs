/*
 * Edits one futures symbol record's broker fields for a security, or, in link-only mode, just
 * re-links the security to a broker-costs entry, using the shared MySQL connection in
 * ConnectionHolder.Connection2. Fill_Form loads the stored values into the controls by id.
 * btnSave_Click writes them back in a transaction along with change-log rows, starts background
 * symbol downloads and closes the form with OK. Static helpers save, check ownership of, and
 * delete records without the form. Two nested classes carry state into background tasks: one
 * downloads per symbol id, the other loads a futures chain from a connected data feed and hands
 * the result back to the form's thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using DataFeed;
using DevComponents.DotNetBar.Metro;
using MySql.Data.MySqlClient;
using SymbolManager2.Forms;
using SymbolManagerConnector;
using FormsText = SymbolManager2.Resources.Forms.Common;
using SecuritiesText = SymbolManager2.Resources.NewSecurities.Common;

namespace SecurityGrid
{
    internal sealed partial class FuturesSymbolEditForm : MetroForm
    {
        #region REMS
        /// <summary>
        /// Key of the futures symbol record. Below 1 means no record exists yet: Fill_Form loads
        /// nothing, and save inserts a row and stores the new key here.
        /// </summary>
        private int id;
        public int BrokerId { get { return id; } }
        #endregion REMS
        /// <summary>
        /// Security the record belongs to. It keys the broker-costs link and the symbol-id lookups.
        /// Save refuses to run when it is below 1.
        /// </summary>
        private int securityId;
        /// <summary>
        /// Broker-costs id currently in effect for the security. It is -1 until Fill_Form reads it.
        /// In link-only save it is compared with the combo selection, so an unchanged selection
        /// writes nothing.
        /// </summary>
        private int brokerCostsId;
        /// <summary>
        /// When true, save skips the futures record entirely and only replaces the security's
        /// broker-costs link.
        /// </summary>
        private bool linkOnly;
        /// <summary>
        /// Loads the record for id into the controls. The broker-costs query must run first,
        /// because its result decides whether the record's own broker column is used.
        /// </summary>
        private void Fill_Form()
        {
            // Check database connection
            if (this.id < 1)
            { return; }
            if (ConnectionHolder.Connection2 == null)
            { return; }
            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
            { return; }
            #region Broker costs
            // Reset so that a missing link row leaves -1, which lets the futures record's own
            // value take over below.
            this.brokerCostsId = -1;
            using (MySqlCommand command = new MySqlCommand("SQL_SELECT_SECURITY_BROKER_COSTS", ConnectionHolder.Connection2))
            {
                command.Parameters.Add(new MySqlParameter("@pSecurityID", MySqlDbType.Int32)).Value = this.securityId;
                command.Parameters.Add(new MySqlParameter("@pSymbolManagerID", MySqlDbType.Int32)).Value = UserInfo.SymbolManagerID;
                using (MySqlDataReader idr = command.ExecuteReader())
                {
                    // Only the first row is used; any further rows are ignored.
                    if (idr.Read())
                    { this.brokerCostsId = idr.GetInt32(0); }
                    idr.Close();
                }
            }
            #endregion
            #region Futures symbol
            using (MySqlCommand command = new MySqlCommand("SQL_SELECT_FUTURES_SYMBOL", ConnectionHolder.Connection2))
            {
                command.Parameters.Add(new MySqlParameter("@pID", MySqlDbType.Int32)).Value = this.id;
                using (MySqlDataReader idr = command.ExecuteReader())
                {
                    if (idr.Read())
                    {
                        // Column ordinals 3 to 8 follow the select list of the futures symbol
                        // query. The nullable columns fill their text boxes only when not NULL, so
                        // a NULL keeps whatever text the box already had.
                        txtIBSymbol.Text = idr.GetString(3);
                        if (!idr.IsDBNull(4))
                        { txtIBExchange.Text = idr.GetString(4); }
                        if (!idr.IsDBNull(5))
                        { txtIBPrimaryExchange.Text = idr.GetString(5); }
                        nudIBMultiplier.Value = idr.GetDouble(6);
                        if (!idr.IsDBNull(7))
                        { txtIBTradingClass.Text = idr.GetString(7); }
                        // The per-security link row takes precedence. Example: if the link row
                        // gave 12, the combo shows 12 even if column 8 holds 5. With no link row
                        // the value is still -1, so column 8's 5 is used.
                        if (this.brokerCostsId < 0)
                        { this.brokerCostsId = idr.GetInt32(8); }
                        ComboBoxHelper.SelectItemByValue(cbxMarkets, this.brokerCostsId);
                    }
                    idr.Close();
                }
            }
            #endregion
        }
        /// <summary>
        /// Saves either the full futures record, when linkOnly is false, or only the broker-costs
        /// link. It closes the form with OK only after a successful commit, or after a link-only
        /// save whose selection is unchanged.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (this.securityId < 1)
            { return; }
            if (ConnectionHolder.Connection2 == null)
            { return; }
            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
            { return; }
            if (!linkOnly)
            {
                // The broker symbol is required. When it is empty, the box gets focus and nothing
                // is written or closed.
                if (string.IsNullOrEmpty(txtIBSymbol.Text))
                {
                    txtIBSymbol.Focus();
                    return;
                }
                // Empty optional boxes are passed as null instead of an empty string.
                object exchange = null, primaryexchange = null, tradingclass = null;
                if (!string.IsNullOrEmpty(txtIBExchange.Text))
                { exchange = txtIBExchange.Text; }
                if (!string.IsNullOrEmpty(txtIBPrimaryExchange.Text))
                { primaryexchange = txtIBPrimaryExchange.Text; }
                if (!string.IsNullOrEmpty(txtIBTradingClass.Text))
                { tradingclass = txtIBTradingClass.Text; }
                bool saved = false;
                // Kept for two reasons: a rollback restores id after a failed insert already
                // assigned it, and after commit it tells whether the grid needs a new entry.
                int previousId = this.id;
                using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
                {
                    try
                    {
                        // An id of 1 or more means an existing row. Otherwise the insert assigns
                        // this.id, and the grid entry is added with the new id after the commit.
                        if (this.id >= 1)
                        { FuturesSymbolModify(exchange, primaryexchange, tradingclass); }
                        else
                        {
                            FuturesSymbolInsert(exchange, primaryexchange, tradingclass);
                        }
                        // The change-log rows share the transaction, so a failure while logging
                        // also rolls back the symbol insert or update.
                        ChangesLogInsert();
                        transaction.Commit();
                        saved = true;
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        // Without this, a failed insert would leave the new but rolled-back key in
                        // id, and a retry would try to update a row that does not exist.
                        this.id = previousId;
                        Logger.SymbolManager.Error(ex);
                        beeUI.beeDialogs.ShowTaskError(FormsText.Source(), string.Format(SecuritiesText.SaveError(), calneVo.Extensions.ExtendedMessage(ex, -1)), true, null);
                    }
                }
                if (!saved)
                { return; }
                // Example: a new record (previousId 0) whose insert returned 57 adds a grid entry
                // for security and 57. Editing existing record 57 adds nothing.
                if (previousId < 1)
                { BrokerGridPanel.AddFutureEntry(BrokerGridPanel.BrokersColumns.IB, this.securityId, this.id); }
                // Starts background downloads for every symbol id of the security; the form does
                // not wait for them.
                RefreshSymbolData();
                DialogResult = DialogResult.OK;
                Close();
                // Returning here means the link section below runs only in link-only mode.
                return;
            }
            #region Broker costs link
            int selectedBrokerCostsId = ComboBoxHelper.GetSelectedValue(cbxMarkets);
            // With no valid selection the method returns and the form stays open.
            if (selectedBrokerCostsId < 1)
            { return; }
            // An unchanged selection skips the database, but the code still refreshes symbol data
            // and closes.
            if (selectedBrokerCostsId != this.brokerCostsId)
            {
                bool updated = false;
                using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
                {
                    try
                    {
                        // Delete then insert inside one transaction replaces the link for this
                        // security and symbol manager; if the insert fails, the rollback restores
                        // the deleted link.
                        using (MySqlCommand command = new MySqlCommand("SQL_DELETE_SECURITY_BROKER_COSTS", ConnectionHolder.Connection2))
                        {
                            command.Parameters.Add(new MySqlParameter("@pSecurityID", MySqlDbType.Int32)).Value = this.securityId;
                            command.Parameters.Add(new MySqlParameter("@pSymbolManagerID", MySqlDbType.Int32)).Value = UserInfo.SymbolManagerID;
                            command.ExecuteNonQuery();
                        }
                        using (MySqlCommand command = new MySqlCommand("SQL_INSERT_SECURITY_BROKER_COSTS", ConnectionHolder.Connection2))
                        {
                            command.Parameters.Add(new MySqlParameter("@pSecurityID", MySqlDbType.Int32)).Value = this.securityId;
                            command.Parameters.Add(new MySqlParameter("@pSymbolManagerID", MySqlDbType.Int32)).Value = UserInfo.SymbolManagerID;
                            command.Parameters.Add(new MySqlParameter("@pBrokersID", MySqlDbType.Int32)).Value = selectedBrokerCostsId;
                            command.ExecuteNonQuery();
                        }
                        transaction.Commit();
                        updated = true;
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        Logger.SymbolManager.Error(ex);
                        beeUI.beeDialogs.ShowTaskError(FormsText.Source(), string.Format(SecuritiesText.SaveError(), calneVo.Extensions.ExtendedMessage(ex, -1)), true, null);
                    }
                }
                if (!updated)
                { return; }
            }
            #endregion
            RefreshSymbolData();
            DialogResult = DialogResult.OK;
            Close();
        }
        #region Futures symbol
        /// <summary>
        /// Inserts the record using the caller's open transaction and stores the generated key in
        /// id. The caller relies on that to add the grid entry and to undo it on rollback.
        /// </summary>
        private void FuturesSymbolInsert(object exchange, object primaryexchange, object tradingclass)
        {
            using (MySqlCommand command = new MySqlCommand("SQL_INSERT_FUTURES_SYMBOL", ConnectionHolder.Connection2))
            {
                command.Parameters.Add(new MySqlParameter("@pSymbolManagerID", MySqlDbType.Int32)).Value = UserInfo.SymbolManagerID;
                command.Parameters.Add(new MySqlParameter("@pSecurityID", MySqlDbType.Int32)).Value = this.securityId;
                command.Parameters.Add(new MySqlParameter("@pIB_Symbol", MySqlDbType.String)).Value = txtIBSymbol.Text;
                command.Parameters.Add(new MySqlParameter("@pIB_Exchange", MySqlDbType.String)).Value = exchange;
                command.Parameters.Add(new MySqlParameter("@pIB_PrimaryExchange", MySqlDbType.String)).Value = primaryexchange;
                command.Parameters.Add(new MySqlParameter("@pIB_Multiplier", MySqlDbType.Double)).Value = nudIBMultiplier.Value;
                command.Parameters.Add(new MySqlParameter("@pIB_TradingClass", MySqlDbType.String)).Value = tradingclass;
                command.Parameters.Add(new MySqlParameter("@pBrokersID", MySqlDbType.Int32)).Value = ComboBoxHelper.GetSelectedValue(cbxMarkets);
                command.ExecuteNonQuery();
                // LastInsertedId is a long and is narrowed to int here.
                this.id = (int)command.LastInsertedId;
            }
        }
        /// <summary>
        /// Updates the existing row keyed by id with the same field values the insert uses, except
        /// the security and owner, which it leaves unchanged.
        /// </summary>
        private void FuturesSymbolModify(object exchange, object primaryexchange, object tradingclass)
        {
            using (MySqlCommand command = new MySqlCommand("SQL_UPDATE_FUTURES_SYMBOL", ConnectionHolder.Connection2))
            {
                command.Parameters.Add(new MySqlParameter("@pID", MySqlDbType.Int32)).Value = this.id;
                command.Parameters.Add(new MySqlParameter("@pIB_Symbol", MySqlDbType.String)).Value = txtIBSymbol.Text;
                command.Parameters.Add(new MySqlParameter("@pIB_Exchange", MySqlDbType.String)).Value = exchange;
                command.Parameters.Add(new MySqlParameter("@pIB_PrimaryExchange", MySqlDbType.String)).Value = primaryexchange;
                command.Parameters.Add(new MySqlParameter("@pIB_Multiplier", MySqlDbType.Double)).Value = nudIBMultiplier.Value;
                command.Parameters.Add(new MySqlParameter("@pIB_TradingClass", MySqlDbType.String)).Value = tradingclass;
                command.Parameters.Add(new MySqlParameter("@pBrokersID", MySqlDbType.Int32)).Value = ComboBoxHelper.GetSelectedValue(cbxMarkets);
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Writes one change-log row per symbol id of the security, reusing a single command and
        /// changing only the symbol parameter between executions. A null or empty id set writes
        /// nothing.
        /// </summary>
        private void ChangesLogInsert()
        {
            // The 'as' cast gives null when LoadSymbolIds returns anything other than a
            // HashSet<int>, and then nothing is logged.
            HashSet<int> symbolIds = SecuritiesPanel.LoadSymbolIds(this.securityId) as HashSet<int>;
            if (symbolIds == null)
            { return; }
            if (symbolIds.Count < 1)
            { return; }
            using (MySqlCommand command = new MySqlCommand("SQL_INSERT_CHANGES_LOG", ConnectionHolder.Connection2))
            {
                MySqlParameter symbolParameter = new MySqlParameter("@pSymbolID", MySqlDbType.Int32);
                command.Parameters.Add(new MySqlParameter("@pTable", MySqlDbType.String)).Value = "TABLE_NAME";
                command.Parameters.Add(new MySqlParameter("@pSource", MySqlDbType.String)).Value = "SOURCE_NAME";
                // The timestamp is taken once, so every row written in this call carries the same
                // UTC time.
                command.Parameters.Add(new MySqlParameter("@pDate", MySqlDbType.DateTime)).Value = DateTime.UtcNow;
                command.Parameters.Add(symbolParameter);
                foreach (int symbolId in symbolIds)
                {
                    symbolParameter.Value = symbolId;
                    command.ExecuteNonQuery();
                }
            }
        }
        #endregion
        /// <summary>
        /// Starts a download for each symbol id of a security. With single set, it uses the given
        /// id itself as the only symbol id instead of loading the set.
        /// </summary>
        internal static void LaunchSymbolLookup(int securityId, bool single = false)
        {
            if (securityId < 1)
            { return; }
            if (ConnectionHolder.Connection2 == null)
            { return; }
            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
            { return; }
            string folder = Path.Combine(PurchaseOrderPanel.GetAppDataFolder(935, 'ϳ'), "DATA_FOLDER");
            folder = Path.Combine(folder, "SYMBOLS_FOLDER");
            // CreateDirectory does nothing if the folder already exists, so repeated calls are
            // harmless.
            Directory.CreateDirectory(folder);
            HashSet<int> symbolIds = new HashSet<int>();
            if (single)
            { symbolIds.Add(securityId); }
            else
            { symbolIds = SecuritiesPanel.LoadSymbolIds(securityId) as HashSet<int>; }
            if (symbolIds == null)
            { return; }
            // Each id gets its own downloader instance, so each task works with its own SymbolId.
            foreach (int symbolId in symbolIds)
            {
                SymbolDownloader downloader = new SymbolDownloader();
                downloader.SymbolId = symbolId;
                string fileName = Path.Combine(folder, downloader.SymbolId.ToString());
                // Any local file named after the symbol id is removed before the new download
                // starts.
                if (File.Exists(fileName))
                { File.Delete(fileName); }
                // The task is not awaited. Results and errors surface only through the
                // downloader's completion handler.
                Task.Factory.StartNew(new Action(downloader.DownloadSymbols));
            }
        }
        private void RefreshSymbolData()
        {
            LaunchSymbolLookup(this.securityId, false);
        }
        /// <summary>
        /// Builds a futures symbol from the current, possibly unsaved control values. It then asks
        /// the connected data feed for its futures chain on a background task and shows the chain
        /// once the task ends.
        /// </summary>
        private void btnFuturesChain_Click(object sender, EventArgs e)
        {
            FuturesChainLoader loader = new FuturesChainLoader();
            loader.Owner = this;
            if (ConnectionHolder.Connection2 == null)
            { return; }
            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
            { return; }
            // Looks up the data feed. If it is missing, the connect dialog is shown and the lookup
            // below is tried once more.
            if (!DataManager.ConnectedDataFeeds.TryGetValue("DATA_FEED_KEY", out loader.dataFeed))
            { loader.dataFeed = null; }
            if (loader.dataFeed == null)
            {
                using (FrmConnectDataFeed form = new FrmConnectDataFeed())
                { form.ShowDialog(); }
            }
            if (!DataManager.ConnectedDataFeeds.TryGetValue("DATA_FEED_KEY", out loader.dataFeed))
            { loader.dataFeed = null; }
            if (loader.dataFeed == null)
            {
                beeUI.beeDialogs.ShowBoxError(FormsText.Source(), FormsText.DataFeedNotConnected(), true, null);
                return;
            }
            // The values come from the controls, not the database, so edits not yet saved are
            // used.
            FuturesSymbol futuresSymbol = new FuturesSymbol
            {
                BrokerCostsID = ComboBoxHelper.GetSelectedValue(cbxMarkets),
                IB_Exchange = txtIBExchange.Text
            };
            // Invariant culture keeps the decimal point fixed. Example: 12.5 becomes "12.5" even
            // under a locale that writes "12,5".
            futuresSymbol.IB_Multiplier = nudIBMultiplier.Value.ToString(CultureInfo.InvariantCulture);
            futuresSymbol.IB_PrimaryExchange = txtIBPrimaryExchange.Text;
            futuresSymbol.IB_Symbol = txtIBSymbol.Text;
            futuresSymbol.IB_TradingClass = txtIBTradingClass.Text;
            // These stay -1 if no ticks row is found. The currency query then runs with -1, and
            // the symbol lookup uses symbol manager -1.
            int symbolManagerId = -1;
            int currencyId = -1;
            #region Ticks
            using (MySqlCommand command = new MySqlCommand("SQL_SELECT_SECURITY_TICKS", ConnectionHolder.Connection2))
            {
                command.Parameters.Add(new MySqlParameter("@pID", MySqlDbType.Int32)).Value = this.securityId;
                using (MySqlDataReader idr = command.ExecuteReader())
                {
                    if (idr.Read())
                    {
                        symbolManagerId = idr.GetInt32(2);
                        futuresSymbol.PointValue = idr.GetDouble(3);
                        futuresSymbol.LotSize = idr.GetDouble(4);
                        currencyId = idr.GetInt32(6);
                        futuresSymbol.TickID = idr.GetInt32(7);
                    }
                    idr.Close();
                }
            }
            #endregion
            #region Currency
            using (MySqlCommand command = new MySqlCommand("SQL_SELECT_CURRENCY", ConnectionHolder.Connection2))
            {
                command.Parameters.Add(new MySqlParameter("@pID", MySqlDbType.Int32)).Value = currencyId;
                using (MySqlDataReader idr = command.ExecuteReader())
                {
                    if (idr.Read())
                    { futuresSymbol.IB_Currency = idr.GetString(0); }
                    idr.Close();
                }
            }
            #endregion
            // The first account is used, or null when the feed returns no list or an empty one.
            List<BrokerOrderParameters> accounts = loader.dataFeed.GetAllAccounts();
            BrokerOrderParameters account;
            if (accounts == null)
            { account = null; }
            else
            { account = accounts.FirstOrDefault(); }
            loader.selection = loader.dataFeed.GetSymbolSelectionFromSymbolManagerID(symbolManagerId, account);
            if (loader.selection == null)
            {
                beeUI.beeDialogs.ShowTaskMessage(FormsText.Source(), FormsText.SymbolNotFound(), true, null);
                return;
            }
            // The selection's futures data is replaced so that it holds only this one symbol.
            if (loader.selection.FuturesData == null)
            { loader.selection.FuturesData = new List<FuturesSymbol>(); }
            else
            { loader.selection.FuturesData.Clear(); }
            loader.selection.FuturesData.Add(futuresSymbol);
            // The button stays disabled and the wait cursor stays on until ShowChainDialog
            // restores them on the UI thread.
            btnFuturesChain.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            // Cleared before the task starts. If LoadFuturesChain throws, the value stays null and
            // ShowChainDialog reports the symbol as not found.
            loader.futuresChain = null;
            // The continuation has no options, so it runs whether loading succeeded or faulted.
            Task.Factory.StartNew(new Action(loader.LoadFuturesChain)).ContinueWith(new Action<Task>(loader.OnChainLoaded));
        }
        /// <summary>
        /// Saves the futures symbol for a security through one of two commands. Administrators run
        /// the unrestricted one; other users run the owner variant, bound to their SymbolManagerID.
        /// </summary>
        public static bool SaveFuturesSymbol(int securityId)
        {
            if (securityId < 1)
            { return false; }
            if (ConnectionHolder.Connection2 == null)
            { return false; }
            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
            { return false; }
            string commandText = string.Empty;
            MySqlParameter ownerParameter = null;
            bool committed = false;
            int affected = 0;
            if (FlagHelper.IsAdministrator())
            { commandText = "SQL_SAVE_FUTURES_SYMBOL"; }
            else
            {
                commandText = "SQL_SAVE_FUTURES_SYMBOL_OWNER";
                ownerParameter = new MySqlParameter("@pSymbolManagerID", MySqlDbType.Int32);
                ownerParameter.Value = UserInfo.SymbolManagerID;
            }
            using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    using (MySqlCommand command = new MySqlCommand(commandText, ConnectionHolder.Connection2))
                    {
                        command.Parameters.Add(new MySqlParameter("@pID", MySqlDbType.Int32)).Value = securityId;
                        if (ownerParameter != null)
                        { command.Parameters.Add(ownerParameter); }
                        affected = command.ExecuteNonQuery();
                    }
                    transaction.Commit();
                    committed = true;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    Logger.SymbolManager.Error(ex);
                }
            }
            if (!committed)
            { return false; }
            // True only when the commit succeeded and at least one row changed. Example: the owner
            // variant matching no row of this user commits but returns false.
            return affected > 0;
        }
        /// <summary>
        /// Decides whether the current user may edit a record. No open connection gives false. A
        /// new record (id below 1) and an administrator both give true. Otherwise the stored owner
        /// must equal UserInfo.SymbolManagerID.
        /// </summary>
        public static bool IsOwnedByCurrentUser(int recordId)
        {
            if (ConnectionHolder.Connection2 == null)
            { return false; }
            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
            { return false; }
            if (recordId < 1)
            { return true; }
            if (FlagHelper.IsAdministrator())
            { return true; }
            // If no owner row exists, -1 remains, so the result is false unless SymbolManagerID is
            // also -1.
            int ownerId = -1;
            using (MySqlCommand command = new MySqlCommand("SQL_SELECT_FUTURES_SYMBOL_OWNER", ConnectionHolder.Connection2))
            {
                command.Parameters.Add(new MySqlParameter("@pID", MySqlDbType.Int32)).Value = recordId;
                using (MySqlDataReader idr = command.ExecuteReader())
                {
                    if (idr.Read())
                    { ownerId = idr.GetInt32(0); }
                    idr.Close();
                }
            }
            return ownerId == UserInfo.SymbolManagerID;
        }
        /// <summary>
        /// Deletes a record, and only for administrators. The result is true only when the commit
        /// succeeded and a row was affected.
        /// </summary>
        public static bool RemoveSymbolRecord(int recordId, int ownerId = -1)
        {
            if (recordId < 1)
            { return false; }
            if (ConnectionHolder.Connection2 == null)
            { return false; }
            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
            { return false; }
            if (!FlagHelper.IsAdministrator())
            { return false; }
            bool committed = false;
            int affected = 0;
            // Example: RemoveSymbolRecord(40) deletes with the current user's SymbolManagerID, and
            // RemoveSymbolRecord(40, 7) deletes with owner 7.
            int owner = ownerId >= 1 ? ownerId : UserInfo.SymbolManagerID;
            using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    using (MySqlCommand command = new MySqlCommand("SQL_DELETE_FUTURES_SYMBOL", ConnectionHolder.Connection2))
                    {
                        command.Parameters.Add(new MySqlParameter("@pID", MySqlDbType.Int32)).Value = recordId;
                        command.Parameters.Add(new MySqlParameter("@pSymbolManagerID", MySqlDbType.Int32)).Value = owner;
                        affected = command.ExecuteNonQuery();
                    }
                    transaction.Commit();
                    committed = true;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    Logger.SymbolManager.Error(ex);
                }
            }
            if (!committed)
            { return false; }
            return affected > 0;
        }
        /// <summary>
        /// Carries one symbol id into a background task and reports the outcome of its download
        /// through dialogs.
        /// </summary>
        private sealed class SymbolDownloader
        {
            public int SymbolId;
            /// <summary>
            /// Created on first use and kept, so repeated calls on the same instance attach the
            /// same handler.
            /// </summary>
            public DownloadStringCompletedEventHandler DownloadHandler;
            /// <summary>
            /// Builds the request address from SymbolId and starts an asynchronous string download.
            /// The outcome arrives in OnDownloadCompleted, not in this method.
            /// </summary>
            internal void DownloadSymbols()
            {
                string address = string.Format("https://data.example/{0}/{1}", "SYMBOLS_PATH", SymbolId.ToString());
                using (WebClient client = new WebClient())
                {
                    if (DownloadHandler == null)
                    { DownloadHandler = new DownloadStringCompletedEventHandler(OnDownloadCompleted); }
                    client.DownloadStringCompleted += DownloadHandler;
                    client.DownloadStringAsync(new Uri(address));
                }
            }
            /// <summary>
            /// A transport error is logged and shown with the symbol id. Otherwise the body must
            /// read OK, ignoring case and surrounding whitespace, so " ok\n" passes and anything
            /// else shows an error.
            /// </summary>
            internal void OnDownloadCompleted(object sender, DownloadStringCompletedEventArgs e)
            {
                if (e.Error != null)
                {
                    Logger.SymbolManager.Error(e.Error);
                    beeUI.beeDialogs.ShowTaskError("CAPTION", string.Concat("DOWNLOAD_ERROR_MESSAGE", SymbolId.ToString()), true, null);
                    return;
                }
                if (e.Result.Trim().ToUpperInvariant() != "OK")
                { beeUI.beeDialogs.ShowTaskError("CAPTION", "DOWNLOAD_RESULT_MESSAGE" + SymbolId.ToString(), true, null); }
            }
        }
        /// <summary>
        /// Holds the state that btnFuturesChain_Click fills in before the task starts.
        /// LoadFuturesChain runs on a pool thread, and OnChainLoaded moves the result back onto the
        /// form's thread.
        /// </summary>
        private sealed class FuturesChainLoader
        {
            public IList<SymbolSelection> futuresChain;
            public IDataFeed dataFeed;
            public SymbolSelection selection;
            public FuturesSymbolEditForm Owner;
            public MethodInvoker updateDelegate;
            internal void LoadFuturesChain()
            {
                // Overwrites futuresChain only when the call returns; an exception leaves the null
                // set before the task started.
                futuresChain = dataFeed.GetFuturesChain(selection, true);
            }
            internal void OnChainLoaded(Task task)
            {
                // If the form was closed while the chain loaded, the result is dropped, because
                // calling Invoke on a disposed form would fail.
                if (Owner.IsDisposed)
                { return; }
                if (Owner.Disposing)
                { return; }
                if (updateDelegate == null)
                { updateDelegate = new MethodInvoker(ShowChainDialog); }
                // Invoke is synchronous, so the worker thread waits until ShowChainDialog returns,
                // including while the modal selection dialog stays open.
                Owner.Invoke(updateDelegate);
            }
            /// <summary>
            /// Runs on the UI thread. It restores the button and cursor first, so they recover even
            /// when no chain was found, and then shows either an error or the chain for selection.
            /// </summary>
            internal void ShowChainDialog()
            {
                Owner.btnFuturesChain.Enabled = true;
                Owner.Cursor = Cursors.Default;
                if (futuresChain == null)
                {
                    beeUI.beeDialogs.ShowBoxError(FormsText.Source(), FormsText.SymbolNotFound(), true, null);
                    return;
                }
                using (SymbolSelectionForm form = new SymbolSelectionForm(futuresChain))
                { form.ShowDialog(); }
            }
        }
    }
}
