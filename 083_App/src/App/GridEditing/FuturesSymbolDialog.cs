/*
 * A modal WinForms dialog that edits the futures settings (market, code, underlying, broker cost)
 * of one security-detail record in MySQL through AppSettings.ConnectionPrimary. The constructor
 * fills the market and broker-cost combos and then preselects them from the stored row that
 * AccountId points to. OK has two paths. When IsMartCafeConnected is false, it inserts or updates
 * that row and its linked records in one POTransaction. When it is true, it only replaces the
 * broker-cost assignment. Search builds a FuturesSymbol from the inputs and asks a connected data
 * feed for a futures chain on a background task. The static helpers run single permission-gated
 * statements on the same connection.
 */
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.GridEditing
{
    internal sealed partial class FuturesSymbolDialog : MetroForm
    {
        #region Fields
        /// <summary>
        /// Set only by the constructor. When true, the market, code and underlying inputs are
        /// disabled and OK takes the broker-cost-only path.
        /// </summary>
        private readonly bool IsMartCafeConnected = false;
        /// <summary>
        /// The security detail being edited; it is passed as a parameter to most queries. Below 1,
        /// OK returns without doing anything.
        /// </summary>
        private int _secDetailId = -1;
        /// <summary>
        /// The broker-cost id as loaded by LoadBrokerCosts, or -1 when none was found. In the
        /// connected path, OK compares the combo selection with it to skip an unchanged save.
        /// </summary>
        private int _brokerCostID = -1;
        /// <summary>
        /// Backing field for AccountId. A value below 1 means no row exists yet, so OK inserts
        /// rather than updates.
        /// </summary>
        private int _accountId = -1;

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.PanelEx panelExMain;
        private beeUI.beeTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblMarket;
        private System.Windows.Forms.Label lblCode;
        private System.Windows.Forms.Label lblUnderlying;
        private System.Windows.Forms.Label lblBrokerCosts;
        private DevComponents.DotNetBar.ButtonX btnOk;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.ButtonX btnSearch;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboMarket;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboBrokerCosts;
        private DevComponents.DotNetBar.Controls.TextBoxX txtCode;
        private DevComponents.DotNetBar.Controls.TextBoxX txtUnderlying;
        #endregion

        #region Constructors
        /// <summary>
        /// secName is only displayed. campoProdId becomes AccountId and secDetailId identifies the
        /// record for every query the dialog runs.
        /// </summary>
        public FuturesSymbolDialog(int campoProdId, int secDetailId, string secName, bool mc_is_connected)
        {
            this.InitializeComponent();

            // The icon is read from a file under the application base directory. If that file is
            // missing, the Icon constructor throws and the dialog is never created.
            this.Icon = new Icon(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DataFeedForm.DecodeString(5, 8L, 1083098818), SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219375, 'ä', 5)));

            this.lblName.Text = secName;

            // AccountId has to be set before LoadBrokerCosts, which returns early when it is below
            // 1 and leaves the inputs empty with the first market selected.
            this.AccountId = campoProdId;
            this._secDetailId = secDetailId;

            this.txtCode.Text = string.Empty;
            this.txtUnderlying.Text = string.Empty;

            // The order matters here. LoadBrokerCosts calls SelectMarket, which can only pick
            // names already in cboMarket. It also selects by value in cboBrokerCosts, which
            // therefore has to be filled first by FillComboBox.
            this.LoadMarkets();
            ComboBoxHelpers.FillComboBox(this.cboBrokerCosts);
            this.LoadBrokerCosts();

            this.IsMartCafeConnected = mc_is_connected;

            // cboBrokerCosts stays enabled in both modes, since the broker cost is the only value
            // the connected path saves.
            this.txtCode.Enabled = !mc_is_connected;
            this.txtUnderlying.Enabled = !mc_is_connected;
            this.cboMarket.Enabled = !mc_is_connected;

            new KeyHandlerBinder(new List<Control>() { this.cboMarket, this.txtCode, this.txtUnderlying, this.cboBrokerCosts }, this.btnOk, this.btnCancel);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Public read, so the caller can get the new id after an insert. It is set privately by
        /// the constructor, by insertSecurityDetailsTable and by the rollback restore in
        /// cmdOK_Click.
        /// </summary>
        public int AccountId
        {
            get { return _accountId; }
            private set { _accountId = value; }
        }
        #endregion

        /// <summary>
        /// Refills cboMarket with OblaRel.OblaRel.DerivateMarkets sorted ascending, measuring each
        /// name in the form's font. The drop-down is widened when the widest name exceeds the combo
        /// width. Example: a combo of 120 px, a widest name of 150 px and a 17 px scroll bar give
        /// DropDownWidth 150 + 17 + 8 = 175. A widest name of 100 px leaves it at 120.
        /// </summary>
        private void LoadMarkets()
        {
            int maxMarketNameLength = 0;
            this.cboMarket.BeginUpdate();
            try
            {
                this.cboMarket.Items.Clear();

                foreach (string MarketName in OblaRel.OblaRel.DerivateMarkets.OrderBy(x => x))
                {
                    this.cboMarket.Items.Add(MarketName);

                    Size txtSize = TextRenderer.MeasureText(MarketName, this.Font);
                    maxMarketNameLength = Math.Max(maxMarketNameLength, txtSize.Width);
                }

                // Reset to the combo width first, so a list of only short names never keeps a
                // wider value from an earlier load.
                this.cboMarket.DropDownWidth = this.cboMarket.Width;
                if (maxMarketNameLength > this.cboMarket.Width)
                {
                    this.cboMarket.DropDownWidth = maxMarketNameLength + SystemInformation.VerticalScrollBarWidth + 8;
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged. The finally block still ends the update and selects the
                // first item if any were added before the failure.
                zalneBex.Logger.SymbolManager.Error(ex);
            }
            finally
            {
                this.cboMarket.EndUpdate();

                // Selecting index 0 gives GetMarket a value even when no stored row later calls
                // SelectMarket. An empty list leaves nothing selected, so GetMarket returns null.
                if (cboMarket.Items.Count > 0)
                {
                    this.cboMarket.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Null or empty names, and names that match no item exactly, leave the current selection
        /// unchanged. After LoadMarkets that selection is the first market.
        /// </summary>
        private void SelectMarket(string marketName)
        {
            if (string.IsNullOrEmpty(marketName))
            {
                return;
            }

            int resMki = this.cboMarket.Items.IndexOf(marketName);
            if (resMki >= 0)
            {
                this.cboMarket.SelectedIndex = resMki;
            }
        }

        /// <summary>
        /// Returns null when nothing is selected. That null is passed as-is to the insert, the
        /// update and the FuturesSymbol built by Search.
        /// </summary>
        private string GetMarket()
        {
            return this.cboMarket.SelectedItem as string;
        }

        /// <summary>
        /// Runs two queries. The first reads a broker-cost id for _secDetailId and a
        /// ComputeChecksum value into _brokerCostID. The second reads the row for AccountId:
        /// columns 0 to 2 fill market, code and underlying, and column 3 serves as the broker-cost
        /// id only when the first query found nothing. The chosen id is then selected in
        /// cboBrokerCosts.
        /// </summary>
        private void LoadBrokerCosts()
        {
            if (this.AccountId < 1)
            {
                return;
            }

            if (AppSettings.ConnectionPrimary == null)
            {
                return;
            }

            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return;
            }

            // Reset before querying, so that "no row from the first query" is reliably seen as -1
            // below.
            _brokerCostID = -1;

            using (MySqlCommand sqlCmd1 = new MySqlCommand(ComboBoxHelpers.GetCachedString('Ü', 7, 1185773683, null), AppSettings.ConnectionPrimary))
            {
                sqlCmd1.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(2, 14L, 1083098799), MySqlDbType.Int32) { Value = this._secDetailId });
                sqlCmd1.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219373, '\u0017', 8), MySqlDbType.Int32) { Value = ComboBoxHelpers.ComputeChecksum(440, 408) });
                using (MySqlDataReader dataReader = sqlCmd1.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        this._brokerCostID = dataReader.GetInt32(0);
                    }
                    // The reader has to be closed before the connection runs the next command,
                    // since a MySQL connection allows only one open reader at a time.
                    dataReader.Close();
                }
            }

            using (MySqlCommand sqlCmd1 = new MySqlCommand(BrokerCostsWizardForm.DecodeString(1329798061, '\u0091', 4), AppSettings.ConnectionPrimary))
            {
                sqlCmd1.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(4, 9L, 1083098736), MySqlDbType.Int32) { Value = this.AccountId });
                using (MySqlDataReader dataReader = sqlCmd1.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        this.SelectMarket(dataReader.GetString(0));

                        // Null columns leave the text boxes empty, as the constructor set them.
                        if (!dataReader.IsDBNull(1))
                        {
                            this.txtCode.Text = dataReader.GetString(1);
                        }

                        if (!dataReader.IsDBNull(2))
                        {
                            this.txtUnderlying.Text = dataReader.GetString(2);
                        }

                        // Example: if the first query returned 12, column 3 is ignored and the
                        // combo shows 12. If it returned no row, _brokerCostID is still -1 and
                        // column 3 supplies the id.
                        if (this._brokerCostID < 0)
                        {
                            _brokerCostID = dataReader.GetInt32(3);
                        }

                        // Reached only when the row exists. Otherwise the combo keeps whatever
                        // FillComboBox selected.
                        ComboBoxHelpers.SelectItemByValue(this.cboBrokerCosts, _brokerCostID);
                    }
                    dataReader.Close();
                }
            }
        }

        /// <summary>
        /// Returns without closing the dialog when _secDetailId is below 1 or the connection is
        /// missing or not open. Which path runs after that depends on IsMartCafeConnected.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            if (this._secDetailId < 1)
            {
                return;
            }

            if (AppSettings.ConnectionPrimary == null)
            {
                return;
            }

            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return;
            }

            if (!this.IsMartCafeConnected)
            {
                bool resultY = false;
                // Kept for two reasons. A rollback can restore AccountId, which
                // insertSecurityDetailsTable has already overwritten with the new id. And the code
                // below can tell whether this save created a new row.
                int previousAccountId = this.AccountId;

                using (POTransaction mytransaction = new POTransaction(AppSettings.ConnectionPrimary))
                {
                    try
                    {
                        // A new row is inserted first, because insertSecurityDetailsTable sets
                        // AccountId from LastInsertedId, which AddFutureEntry uses after the
                        // commit.
                        if (this.AccountId < 1)
                        {
                            this.insertSecurityDetailsTable();
                        }
                        else
                        {
                            this.updateSecurityDetailsTable();
                        }

                        this.insertLinkedRecords();
                        mytransaction.Commit();
                        resultY = true;
                    }
                    catch (Exception ex)
                    {
                        mytransaction.Rollback();
                        // Without this restore, the next OK click would update an id whose insert
                        // was rolled back, instead of inserting again.
                        this.AccountId = previousAccountId;

                        zalneBex.Logger.SymbolManager.Error(ex);
                        beeUI.beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ResourceText32(), string.Format(SymbolManager2.Resources.NewSecurities.Common.GetMenuText(), ex.ExtendedMessage(-1)), true, null);
                    }
                }

                // On failure the dialog stays open with its inputs intact, so the user can retry
                // after the error message.
                if (resultY == false)
                {
                    return;
                }

                // Only a newly inserted row is added to BrokerGridPanel as a ZENVIREL entry, using
                // the AccountId set by the committed insert. Updates skip this step.
                if (previousAccountId < 1)
                {
                    BrokerGridPanel.AddFutureEntry(BrokerGridPanel.BrokersColumns.ZENVIREL, this._secDetailId, this.AccountId);
                }

                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
                return;
            }

            // Connected path: only the broker-cost selection is saved. A selected value below 1
            // makes OK do nothing.
            int brokerCostId = ComboBoxHelpers.GetSelectedValue(this.cboBrokerCosts);
            if (brokerCostId < 1)
            {
                return;
            }

            // Example: loaded 12 and still selected 12, so the dialog closes with OK without
            // touching the database. Selected 15, so both commands below run.
            if (brokerCostId != this._brokerCostID)
            {
                bool saved = false;

                using (POTransaction mytransaction = new POTransaction(AppSettings.ConnectionPrimary))
                {
                    try
                    {
                        // The first command takes _secDetailId and a ComputeChecksum value. The
                        // second takes _secDetailId, UserInfo.SymbolManagerID and the newly
                        // selected id. Both commit or roll back together.
                        using (MySqlCommand sqlCmd1 = new MySqlCommand(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069682970, 3, 22, 2), AppSettings.ConnectionPrimary))
                        {
                            sqlCmd1.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(1, 15L, 1083098796), MySqlDbType.Int32) { Value = this._secDetailId });
                            sqlCmd1.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219362, '\u008C', 7), MySqlDbType.Int32) { Value = ComboBoxHelpers.ComputeChecksum(954, 922) });
                            sqlCmd1.ExecuteNonQuery();
                        }

                        using (MySqlCommand sqlCmd2 = new MySqlCommand(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235220543, 'L', 5), AppSettings.ConnectionPrimary))
                        {
                            sqlCmd2.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(1, 15L, 1083098796), MySqlDbType.Int32) { Value = this._secDetailId });
                            sqlCmd2.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219360, '\u009F', 5), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                            sqlCmd2.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 3, 1025423538, 3), MySqlDbType.Int32) { Value = brokerCostId });
                            sqlCmd2.ExecuteNonQuery();
                        }

                        mytransaction.Commit();
                        saved = true;
                    }
                    catch (Exception ex)
                    {
                        mytransaction.Rollback();

                        zalneBex.Logger.SymbolManager.Error(ex);
                        beeUI.beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ResourceText32(), string.Format(SymbolManager2.Resources.NewSecurities.Common.GetMenuText(), ex.ExtendedMessage(-1)), true, null);
                    }
                }

                if (!saved)
                {
                    return;
                }
            }

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Inserts the current market, code, underlying and selected broker cost for _secDetailId,
        /// then stores the new auto-increment id in AccountId. It must run inside the caller's
        /// transaction. Any exception reaches cmdOK_Click, which rolls back and restores AccountId.
        /// </summary>
        private void insertSecurityDetailsTable()
        {
            using (MySqlCommand sqlCmd1 = new MySqlCommand(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683136, 11, 3, 6), AppSettings.ConnectionPrimary))
            {
                sqlCmd1.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219361, 'g', 4), MySqlDbType.Int32) { Value = ComboBoxHelpers.ComputeChecksum(289, 257) });
                sqlCmd1.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(1, 10L, 1083098796), MySqlDbType.Int32) { Value = this._secDetailId });
                sqlCmd1.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 3, 1025424854, 0), MySqlDbType.String) { Value = this.GetMarket() });
                sqlCmd1.Parameters.Add(new MySqlParameter(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069682610, 27, 13, 7), MySqlDbType.String) { Value = this.txtCode.Text });
                sqlCmd1.Parameters.Add(new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329796347, 'c', 4), MySqlDbType.String) { Value = this.txtUnderlying.Text });
                sqlCmd1.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 21, 1025423540, 5), MySqlDbType.Int32) { Value = ComboBoxHelpers.GetSelectedValue(this.cboBrokerCosts) });
                sqlCmd1.ExecuteNonQuery();

                // LastInsertedId is a long; the explicit cast gives the id as the int that
                // AccountId and the later Int32 parameters use.
                this.AccountId = (int)sqlCmd1.LastInsertedId;
            }
        }

        /// <summary>
        /// Writes the same four input values as the insert, but to the existing row identified by
        /// AccountId, inside the caller's transaction.
        /// </summary>
        private void updateSecurityDetailsTable()
        {
            using (MySqlCommand sqlCmd1 = new MySqlCommand(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235217336, 'm', 2), AppSettings.ConnectionPrimary))
            {
                sqlCmd1.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(6, 11L, 1083098738), MySqlDbType.Int32) { Value = this.AccountId });
                sqlCmd1.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 28, 1025424854, 0), MySqlDbType.String) { Value = this.GetMarket() });
                sqlCmd1.Parameters.Add(new MySqlParameter(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069682613, 13, 9, 0), MySqlDbType.String) { Value = this.txtCode.Text });
                sqlCmd1.Parameters.Add(new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329796345, '\n', 6), MySqlDbType.String) { Value = this.txtUnderlying.Text });
                sqlCmd1.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 13, 1025423539, 2), MySqlDbType.Int32) { Value = ComboBoxHelpers.GetSelectedValue(this.cboBrokerCosts) });
                sqlCmd1.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Gets ids from ColumnGridPanel.LoadExistingIds for _secDetailId and executes one command
        /// per id. A null or empty set inserts nothing. It runs inside OK's transaction, so a
        /// failure on any id rolls back the whole save, including the insert or update.
        /// </summary>
        private void insertLinkedRecords()
        {
            HashSet<int> ids = ColumnGridPanel.LoadExistingIds(this._secDetailId);
            if (ids == null)
            {
                return;
            }

            if (ids.Count < 1)
            {
                return;
            }

            using (MySqlCommand sqlCmd1 = new MySqlCommand(ComboBoxHelpers.GetCachedString('-', 8, 1185775190, null), AppSettings.ConnectionPrimary))
            {
                // The id parameter is kept in a local so the loop can change its Value and reuse
                // the command. The other three parameters stay fixed. Example: ids {4, 9} give two
                // executions, first with 4 and then with 9.
                MySqlParameter idParameter = new MySqlParameter(MainForm2.DecodeString(null, 27, 1025423360, 2), MySqlDbType.Int32);
                sqlCmd1.Parameters.Add(new MySqlParameter(ComboBoxHelpers.GetCachedString(';', 7, 1185775342, null), MySqlDbType.String) { Value = SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219392, 'X', 6) });
                sqlCmd1.Parameters.Add(new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329796018, '\u0018', 0), MySqlDbType.String) { Value = SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235220492, '\u008A', 4) });
                // The timestamp is computed once, before the loop, so every row inserted in one
                // save gets the same value.
                sqlCmd1.Parameters.Add(new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329796031, '\u0098', 0), MySqlDbType.DateTime) { Value = ItemGridForm.GetUtcTimestamp(1000, 'ρ') });
                sqlCmd1.Parameters.Add(idParameter);

                foreach (int id in ids)
                {
                    idParameter.Value = id;
                    sqlCmd1.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Looks up a data feed by key in DataFeed.DataManager.ConnectedDataFeeds, offering
        /// FrmConnectDataFeed once when none is found, and then looks again. It then builds a
        /// FuturesSymbol from the inputs plus values read for _secDetailId, resolves a
        /// SymbolSelection from the feed, and fetches the chain on a thread-pool task.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (AppSettings.ConnectionPrimary == null)
            {
                return;
            }

            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return;
            }

            DataFeed.IDataFeed futuresData;

            if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219396, '\u0017', 2), out futuresData))
            {
                futuresData = null;
            }

            if (futuresData == null)
            {
                using (SymbolManager2.Forms.FrmConnectDataFeed frmConnect = new SymbolManager2.Forms.FrmConnectDataFeed())
                {
                    frmConnect.ShowDialog();
                }
            }

            // The second lookup picks up a feed connected through the dialog just shown. If there
            // is still none, the user gets a message and nothing else happens.
            if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219394, '\0', 4), out futuresData))
            {
                futuresData = null;
            }

            if (futuresData == null)
            {
                beeUI.beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.Common.ResourceText32(), SymbolManager2.Resources.Forms.Common.ResourceText24(), true, null);
                return;
            }

            DataFeed.FuturesSymbol futSymbol = new DataFeed.FuturesSymbol();
            futSymbol.BrokerCostsID = ComboBoxHelpers.GetSelectedValue(this.cboBrokerCosts);
            futSymbol.Zenvirel_MarketCode = this.GetMarket();
            futSymbol.Zenvirel_UnderlyingMarketCode = this.txtCode.Text;
            futSymbol.Zenvirel_UnderlyingStockCode = this.txtUnderlying.Text;

            // Stays -1 when the query returns no row. It is then passed to
            // GetSymbolSelectionFromSymbolManagerID as-is, and PointValue, LotSize and TickID keep
            // their defaults.
            int symbolManagerId = -1;

            using (MySqlCommand sqlCmd1 = new MySqlCommand(ComboBoxHelpers.GetCachedString('¨', 1, 1185773610, null), AppSettings.ConnectionPrimary))
            {
                sqlCmd1.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(4, 11L, 1083098736), MySqlDbType.Int32) { Value = this._secDetailId });
                using (MySqlDataReader dataReader = sqlCmd1.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        // Columns are read by position: 2 is the id, 3 and 4 are doubles, 7 is an
                        // int. Reordering the query's select list would break these reads.
                        symbolManagerId = dataReader.GetInt32(2);
                        futSymbol.PointValue = dataReader.GetDouble(3);
                        futSymbol.LotSize = dataReader.GetDouble(4);
                        futSymbol.TickID = dataReader.GetInt32(7);
                    }
                    dataReader.Close();
                }
            }

            List<DataFeed.BrokerOrderParameters> accounts = futuresData.GetAllAccounts();
            // accounts?.FirstOrDefault() passes null when GetAllAccounts returns null or an empty
            // list.
            DataFeed.SymbolSelection selection = futuresData.GetSymbolSelectionFromSymbolManagerID(symbolManagerId, accounts?.FirstOrDefault());

            if (selection == null)
            {
                beeUI.beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.Common.ResourceText32(), SymbolManager2.Resources.Forms.Common.ResourceText28(), true, null);
                return;
            }

            // FuturesData is emptied or created, so the feed receives exactly one FuturesSymbol:
            // the one built from this dialog.
            if (selection.FuturesData == null)
            {
                selection.FuturesData = new List<DataFeed.FuturesSymbol>();
            }
            else
            {
                selection.FuturesData.Clear();
            }

            selection.FuturesData.Add(futSymbol);
            // The button stays disabled, with a wait cursor, until ShowFuturesChain restores both.
            // This blocks a second request while the first is running.
            this.btnSearch.Enabled = false;

            this.Cursor = Cursors.WaitCursor;

            IList<DataFeed.SymbolSelection> futuresChain = null;
            // GetFuturesChain runs off the UI thread and writes the captured futuresChain
            // variable. The continuation runs whether or not the task faulted, so a failed fetch
            // leaves futuresChain null. It marshals back to the UI thread with Invoke.
            Task.Run(() =>
            {
                futuresChain = futuresData.GetFuturesChain(selection, true);
            }).ContinueWith(task =>
            {
                // If the dialog was closed meanwhile, the result is dropped, because Invoke on a
                // disposed form would throw.
                if (this.IsDisposed || this.Disposing)
                {
                    return;
                }

                this.Invoke(new MethodInvoker(() => this.ShowFuturesChain(futuresChain)));
            });
        }

        /// <summary>
        /// Runs on the UI thread. It restores the button and cursor before checking the result, so
        /// both recover on every outcome. A null chain shows a message; otherwise the chain opens
        /// in a modal SymbolGridForm that is disposed on close.
        /// </summary>
        private void ShowFuturesChain(IList<DataFeed.SymbolSelection> futuresChain)
        {
            this.btnSearch.Enabled = true;
            this.Cursor = Cursors.Default;

            if (futuresChain == null)
            {
                beeUI.beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.Common.ResourceText32(), SymbolManager2.Resources.Forms.Common.ResourceText28(), true, null);
                return;
            }

            using (SymbolGridForm frmChain = new SymbolGridForm(futuresChain))
            {
                frmChain.ShowDialog();
            }
        }

        /// <summary>
        /// Executes one statement for recordId in its own transaction.
        /// BrokerAssignmentForm.IsAccessAllowed(998, 999) picks the statement. When it is true,
        /// only the record id is bound. Otherwise a different statement also gets an owner
        /// parameter from ComputeChecksum. Exceptions are rolled back and logged but not shown.
        /// </summary>
        public static bool InsertRecord(int recordId)
        {
            if (recordId < 1)
            {
                return false;
            }

            if (AppSettings.ConnectionPrimary == null)
            {
                return false;
            }

            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return false;
            }

            string sql;
            MySqlParameter ownerParameter = null;
            bool result = false;
            int affectedRows = 0;

            if (BrokerAssignmentForm.IsAccessAllowed(998, 999))
            {
                sql = BrokerCostsWizardForm.DecodeString(1329797972, 'æ', 1);
            }
            else
            {
                sql = BrokerCostsWizardForm.DecodeString(1329797945, '\n', 6);
                ownerParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219363, 'H', 6), MySqlDbType.Int32) { Value = ComboBoxHelpers.ComputeChecksum(817, 785) };
            }

            using (POTransaction mytransaction = new POTransaction(AppSettings.ConnectionPrimary))
            {
                try
                {
                    using (MySqlCommand sqlCmd1 = new MySqlCommand(sql, AppSettings.ConnectionPrimary))
                    {
                        sqlCmd1.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(6, 3L, 1083098738), MySqlDbType.Int32) { Value = recordId });
                        if (ownerParameter != null)
                        {
                            sqlCmd1.Parameters.Add(ownerParameter);
                        }
                        affectedRows = sqlCmd1.ExecuteNonQuery();
                    }

                    mytransaction.Commit();
                    result = true;
                }
                catch (Exception ex)
                {
                    mytransaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                }
            }

            // Example: if the statement commits but affects 0 rows, the method returns false. If
            // it affects 1 row, it returns true.
            if (!result)
            {
                return false;
            }

            return affectedRows > 0;
        }

        /// <summary>
        /// Returns false for an unavailable connection or an id below 1. It returns true at once
        /// when IsAccessAllowed(330, 331) holds. Otherwise it reads an owner id for recordId and
        /// compares it with UserInfo.SymbolManagerID. With no row, ownerId stays -1, so the result
        /// is false unless SymbolManagerID is also -1.
        /// </summary>
        public static bool MatchesCurrentUser(int recordId)
        {
            if (AppSettings.ConnectionPrimary == null)
            {
                return false;
            }

            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return false;
            }

            if (recordId < 1)
            {
                return false;
            }

            if (BrokerAssignmentForm.IsAccessAllowed(330, 331))
            {
                return true;
            }

            int ownerId = -1;

            using (MySqlCommand sqlCmd1 = new MySqlCommand(DataFeedForm.DecodeString(5, 1L, 1083097480), AppSettings.ConnectionPrimary))
            {
                sqlCmd1.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(3, 9L, 1083098743), MySqlDbType.Int32) { Value = recordId });
                using (MySqlDataReader dataReader = sqlCmd1.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        ownerId = dataReader.GetInt32(0);
                    }
                    dataReader.Close();
                }
            }

            return ownerId == UserInfo.SymbolManagerID;
        }

        /// <summary>
        /// Returns false unless IsAccessAllowed(569, 568) holds. The owner is userId when it is at
        /// least 1, and otherwise a ComputeChecksum value. Example: the default -1, or 0, gives the
        /// computed value; 7 gives 7. The return rules are the same as in InsertRecord: true only
        /// after a commit that affected at least one row.
        /// </summary>
        public static bool InsertAccountLink(int recordId, int userId = -1)
        {
            if (recordId < 1)
            {
                return false;
            }

            if (AppSettings.ConnectionPrimary == null)
            {
                return false;
            }

            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return false;
            }

            if (!BrokerAssignmentForm.IsAccessAllowed(569, 568))
            {
                return false;
            }

            bool result = false;
            int affectedRows = 0;
            int ownerId = userId >= 1 ? userId : ComboBoxHelpers.ComputeChecksum(1023, 991);

            using (POTransaction mytransaction = new POTransaction(AppSettings.ConnectionPrimary))
            {
                try
                {
                    using (MySqlCommand sqlCmd1 = new MySqlCommand(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235217229, 'ª', 1), AppSettings.ConnectionPrimary))
                    {
                        sqlCmd1.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(5, 8L, 1083098737), MySqlDbType.Int32) { Value = recordId });
                        sqlCmd1.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219363, '\'', 6), MySqlDbType.Int32) { Value = ownerId });
                        affectedRows = sqlCmd1.ExecuteNonQuery();
                    }

                    mytransaction.Commit();
                    result = true;
                }
                catch (Exception ex)
                {
                    mytransaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                }
            }

            if (!result)
            {
                return false;
            }

            return affectedRows > 0;
        }

        /// <summary>
        /// Disposes the designer component container only when called from Dispose rather than from
        /// a finalizer, then lets the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and places them in the tableLayoutPanel1 grid, then applies their
        /// resources. Labels sit in column 1, inputs in column 3 spanning two columns, and the
        /// buttons in row 7. It wires btnOk to cmdOK_Click and btnSearch to btnSearch_Click.
        /// btnCancel has no handler; its DialogResult of Cancel closes the modal dialog.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FuturesSymbolDialog));
            this.panelExMain = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.lblName = new System.Windows.Forms.Label();
            this.lblMarket = new System.Windows.Forms.Label();
            this.lblCode = new System.Windows.Forms.Label();
            this.btnOk = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.cboMarket = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblUnderlying = new System.Windows.Forms.Label();
            this.lblBrokerCosts = new System.Windows.Forms.Label();
            this.cboBrokerCosts = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.txtCode = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtUnderlying = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnSearch = new DevComponents.DotNetBar.ButtonX();
            this.panelExMain.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelExMain
            // 
            this.panelExMain.CanvasColor = System.Drawing.Color.Empty;
            this.panelExMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelExMain.Controls.Add(this.tableLayoutPanel1);
            this.panelExMain.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelExMain, DataFeedForm.DecodeString(8, 5L, 1083098434));
            this.panelExMain.Name = DataFeedForm.DecodeString(2, 5L, 1083098440);
            this.panelExMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelExMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelExMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExMain.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, ComboBoxHelpers.GetCachedString('(', 2, 1185775397, null));
            this.tableLayoutPanel1.Controls.Add(this.lblName, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblMarket, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblCode, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnOk, 3, 7);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 4, 7);
            this.tableLayoutPanel1.Controls.Add(this.cboMarket, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblUnderlying, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblBrokerCosts, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.cboBrokerCosts, 3, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtCode, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtUnderlying, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.btnSearch, 1, 7);
            this.tableLayoutPanel1.Name = ComboBoxHelpers.GetCachedString('N', 8, 1185775407, null);
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, SymbolManager2.DataManagerExt.ResolveText(6, 5, null, 62028843));
            this.tableLayoutPanel1.SetColumnSpan(this.lblName, 4);
            this.lblName.Name = SymbolManager2.DataManagerExt.ResolveText(7, 12, null, 62028842);
            // 
            // lblMarket
            // 
            resources.ApplyResources(this.lblMarket, BrokerCostsWizardForm.DecodeString(1329795978, '\u0097', 7));
            this.tableLayoutPanel1.SetColumnSpan(this.lblMarket, 2);
            this.lblMarket.Name = BrokerCostsWizardForm.DecodeString(1329795973, '9', 8);
            // 
            // lblCode
            // 
            resources.ApplyResources(this.lblCode, BrokerCostsWizardForm.DecodeString(1329795118, 'W', 8));
            this.tableLayoutPanel1.SetColumnSpan(this.lblCode, 2);
            this.lblCode.Name = BrokerCostsWizardForm.DecodeString(1329795111, 'È', 1);
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOk, ComboBoxHelpers.GetCachedString('u', 4, 1185775505, null));
            this.btnOk.Name = ComboBoxHelpers.GetCachedString('Ê', 5, 1185775504, null);
            this.btnOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOk.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683335, 11, 3, 4));
            this.btnCancel.Name = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683335, 12, 20, 4);
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cboMarket
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.cboMarket, 2);
            this.cboMarket.DisplayMember = SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219246, 'ç', 4);
            resources.ApplyResources(this.cboMarket, MainForm2.DecodeString(null, 0, 1025424282, 2));
            this.cboMarket.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboMarket.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMarket.FormattingEnabled = true;
            this.cboMarket.Name = MainForm2.DecodeString(null, 5, 1025424286, 6);
            this.cboMarket.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblUnderlying
            // 
            resources.ApplyResources(this.lblUnderlying, SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683341, 27, 20, 3));
            this.tableLayoutPanel1.SetColumnSpan(this.lblUnderlying, 2);
            this.lblUnderlying.Name = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683338, 1, 14, 4);
            // 
            // lblBrokerCosts
            // 
            resources.ApplyResources(this.lblBrokerCosts, MainForm2.DecodeString(null, 12, 1025424231, 4));
            this.tableLayoutPanel1.SetColumnSpan(this.lblBrokerCosts, 2);
            this.lblBrokerCosts.Name = MainForm2.DecodeString(null, 28, 1025424224, 3);
            // 
            // cboBrokerCosts
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.cboBrokerCosts, 2);
            this.cboBrokerCosts.DisplayMember = SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219240, 'Ø', 2);
            resources.ApplyResources(this.cboBrokerCosts, DataFeedForm.DecodeString(6, 15L, 1083098177));
            this.cboBrokerCosts.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboBrokerCosts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBrokerCosts.FormattingEnabled = true;
            this.cboBrokerCosts.Name = DataFeedForm.DecodeString(6, 4L, 1083098177);
            this.cboBrokerCosts.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // txtCode
            // 
            this.txtCode.Border.Class = BrokerCostsWizardForm.DecodeString(1329795986, 'ñ', 3);
            this.txtCode.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.txtCode, 2);
            resources.ApplyResources(this.txtCode, ComboBoxHelpers.GetCachedString('q', 6, 1185773724, null));
            this.txtCode.Name = ComboBoxHelpers.GetCachedString('w', 6, 1185773724, null);
            this.txtCode.PreventEnterBeep = true;
            // 
            // txtUnderlying
            // 
            this.txtUnderlying.Border.Class = BrokerCostsWizardForm.DecodeString(1329795990, 'ß', 7);
            this.txtUnderlying.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.txtUnderlying, 2);
            resources.ApplyResources(this.txtUnderlying, SymbolManager2.DataManagerExt.ResolveText(0, 8, null, 62029176));
            this.txtUnderlying.Name = SymbolManager2.DataManagerExt.ResolveText(8, 1, null, 62029168);
            this.txtUnderlying.PreventEnterBeep = true;
            // 
            // btnSearch
            // 
            this.btnSearch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnSearch, ComboBoxHelpers.GetCachedString('ò', 7, 1185773792, null));
            this.btnSearch.Name = ComboBoxHelpers.GetCachedString('Ý', 4, 1185773795, null);
            this.btnSearch.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // FuturesSymbolDialog
            // 
            resources.ApplyResources(this, DataFeedForm.DecodeString(7, 11L, 1083098745));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelExMain);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = SymbolManager2.DataManagerExt.ResolveText(7, 1, null, 62028435);
            this.panelExMain.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
