/*
 * A modal dialog that links one securities broker, whose id is kept in controls.rowCount, to a set
 * of checked accounts and a broker panel, and stores that link in the MySQL tables brokerCosts and
 * brokerCostsPanel over ConnectionHolder.Connection2. The constructor fills the account check list
 * from the local SQLite file accounts.db and fills the panel combo box. For an existing
 * brokerCosts row it then re-checks the stored accounts and selects the stored panel. On OK, each
 * path writes inside one transaction and closes the dialog only after a commit: one path only
 * relinks the panel, the other inserts or updates the brokerCosts row and logs related changes
 * before export files are deleted. Accounts move between the list and the database as one
 * pipe-joined string of item texts.
 */
using calneVo;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SecurityGrid
{
    internal sealed class BrokerSymbolForm : MetroForm
    {
        /// <summary>
        /// The ControlBag must exist before InitializeComponent, because that method stores the
        /// combo box, check list and labels inside it. LoadAccounts must run before
        /// LoadBrokerCosts, since SetCheckedAccounts can only check items already in the list.
        /// FillFromDatabase must also run before LoadBrokerCosts, so the stored panel value has an
        /// item to select. _brokerCostsID below 1 means a new record, and _mainBroker becomes
        /// controls.rowCount, the broker id used by every query.
        /// </summary>
        public BrokerSymbolForm(int _brokerCostsID, int _mainBroker, string _title, bool newFromBroker)
        {
            this.controls = new ContractIdWizardForm.ControlBag();
            this._brokerCostsID = -1;
            this.controls.rowCount = -1;
            this._brokerPanelID = -1;

            this.InitializeComponent();
            // new Icon throws if Images\SymbolManager.ico is missing under the base directory, so
            // the form cannot be built without that file.
            base.Icon = new Icon(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "SymbolManager.ico"));
            this.labelTitle.Text = _title;
            this._brokerCostsID = _brokerCostsID;
            this.controls.rowCount = _mainBroker;
            this.LoadAccounts();
            ComboBoxHelper.FillFromDatabase(this.controls.comboBox);
            this.LoadBrokerCosts();
            this.newFromBroker = newFromBroker;
            // In newFromBroker mode OK only saves the panel link, so the account list and the
            // refresh button are disabled.
            this.controls.checkList.Enabled = !newFromBroker;
            this.buttonRefresh.Enabled = !newFromBroker;
        }

        /// <summary>
        /// After an OK that inserted a row this returns the new id from LastInsertedId. If the save
        /// rolled back, it returns the value passed in again, because buttonOk_Click restores it.
        /// </summary>
        public int BrokerId
        {
            get
            {
                return this._brokerCostsID;
            }
        }

        /// <summary>
        /// Rebuilds the check list from scratch with one unchecked item per brokerPanel row,
        /// ordered by Broker, so every earlier check is lost. A caller that wants to keep checks
        /// must read them first, as buttonRefresh_Click does. A read error is logged and leaves
        /// only the items added before the failure.
        /// </summary>
        protected void LoadAccounts()
        {
            string databasePath = Path.Combine(PurchaseOrderPanel.GetAppDataFolder(), "accounts.db");
            using (SQLiteConnection connection = new SQLiteConnection(string.Format("Data Source={0};Version=3;", databasePath)))
            {
                connection.Open();
                using (SQLiteCommand cmd = new SQLiteCommand("SELECT liquidates FROM brokerPanel WHERE (Liquidates > 0)", connection))
                {
                    cmd.ExecuteNonQuery();
                }

                using (SQLiteCommand cmd2 = new SQLiteCommand("SELECT broker, brokerPanelID FROM brokerPanel WHERE Active = 1", connection))
                {
                    cmd2.ExecuteNonQuery();
                }

                using (SQLiteCommand cmd3 = new SQLiteCommand("SELECT COUNT(*) FROM brokerPanel", connection))
                {
                    cmd3.ExecuteNonQuery();
                }

                try
                {
                    // BeginUpdate pairs with the EndUpdate in finally, so the list redraws again
                    // even when the reader throws.
                    this.controls.checkList.BeginUpdate();
                    this.controls.checkList.Items.Clear();
                    using (SQLiteCommand mySqlCommand2 = new SQLiteCommand("SELECT brokerPanelID, BrokerGroupID, Broker, DateTime FROM brokerPanel ORDER BY Broker;", connection))
                    {
                        using (SQLiteDataReader mySqlDataReader2 = mySqlCommand2.ExecuteReader())
                        {
                            while (mySqlDataReader2.Read())
                            {
                                // Each item shows column 2 of the query, the Broker, and
                                // all items start unchecked.
                                ListViewItem listViewItem = new ListViewItem(mySqlDataReader2.GetString(2));
                                listViewItem.Checked = false;
                                this.controls.checkList.Items.Add(listViewItem);
                            }
                            mySqlDataReader2.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.SymbolManager.Error(ex);
                }
                finally
                {
                    this.controls.checkList.EndUpdate();
                }
                connection.Close();
            }
        }

        /// <summary>
        /// Splits the text on '|', dropping empty parts, and then sets every item's check state. An
        /// item is checked only when its text exactly matches one part, case-sensitively, so items
        /// not named become unchecked. Example: "A||B" gives ["A","B"]; with items A, B and C, A
        /// and B end up checked and C unchecked. Null or empty text returns at once and leaves the
        /// current checks as they are.
        /// </summary>
        private void SetCheckedAccounts(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            string[] array = text.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            if (array == null || array.Length < 1)
            {
                return;
            }

            foreach (ListViewItem listViewItem in this.controls.checkList.Items)
            {
                listViewItem.Checked = Enumerable.Contains<string>(array, listViewItem.Text);
            }
        }

        /// <summary>
        /// Joins the texts of the checked items, in list order, with '|'. Example: A and C checked
        /// gives "A|C". With nothing checked it returns an empty string, which buttonOk_Click
        /// treats as no selection.
        /// </summary>
        private string GetCheckedAccounts()
        {
            List<string> list = new List<string>();
            foreach (object obj in this.controls.checkList.Items)
            {
                ListViewItem listViewItem = (ListViewItem)obj;
                if (listViewItem.Checked)
                {
                    list.Add(listViewItem.Text);
                }
            }

            return string.Join("|", list);
        }

        /// <summary>
        /// First proves that a login to the Obbeno feed succeeds and logs out again. On failure it
        /// shows an error and leaves the list untouched. It then saves the checked names, rebuilds
        /// the list and re-applies them, so checks survive for accounts that still exist after the
        /// reload.
        /// </summary>
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            IDataFeed webSource = new Obbeno.Obbeno();
            if (!webSource.Login((LoginControl)null))
            {
                beeUI.beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.YouCantRunSymbolManager_Title, SymbolManager2.Resources.Forms.Common.YouCantRunSymbolManager_Text, true, null);
                return;
            }
            webSource.LogOut();
            object value = this.GetCheckedAccounts();
            this.LoadAccounts();
            this.SetCheckedAccounts(value as string);
        }

        /// <summary>
        /// Does nothing for a new record (id below 1) or when Connection2 is not open. The panel
        /// comes first from brokerCostsPanel for this broker and the current manager. The
        /// brokerPanelID column of the brokerCosts row is used only when that lookup found nothing,
        /// so the per-manager link wins.
        /// </summary>
        private void LoadBrokerCosts()
        {
            if (this._brokerCostsID < 1)
            {
                return;
            }
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return;
            }
            // Reset so that a missing brokerCostsPanel row leaves -1, which the fallback below
            // tests for.
            this._brokerPanelID = -1;
            using (MySqlCommand mySqlCommand = new MySqlCommand("SELECT brokerPanelID FROM brokerCostsPanel WHERE securitiesBrokerID = @securitiesBrokerID AND symbolManagerID = @symbolManagerID", ConnectionHolder.Connection2))
            {
                mySqlCommand.Parameters.Add(new MySqlParameter("@securitiesBrokerID", MySqlDbType.Int32)
                {
                    Value = this.controls.rowCount
                });
                mySqlCommand.Parameters.Add(new MySqlParameter("@symbolManagerID", MySqlDbType.Int32)
                {
                    Value = CommissionEditor.GetManagerId()
                });
                using (MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader())
                {
                    if (mySqlDataReader.Read())
                    {
                        this._brokerPanelID = mySqlDataReader.GetInt32(0);
                    }
                    mySqlDataReader.Close();
                }
            }
            using (MySqlCommand mySqlCommand2 = new MySqlCommand("SELECT brokerCostsID, securitiesBrokerID, symbolManagerID, accounts, brokerPanelID FROM brokerCosts WHERE brokerCostsID = @brokerCostsID", ConnectionHolder.Connection2))
            {
                mySqlCommand2.Parameters.Add(new MySqlParameter("@brokerCostsID", MySqlDbType.Int32)
                {
                    Value = this._brokerCostsID
                });
                using (MySqlDataReader mySqlDataReader2 = mySqlCommand2.ExecuteReader())
                {
                    while (mySqlDataReader2.Read())
                    {
                        // Column 3 is the stored accounts string. If several rows matched, each
                        // call replaces the checks of the one before.
                        this.SetCheckedAccounts(mySqlDataReader2.GetString(3));
                        if (this._brokerPanelID < 0)
                        {
                            this._brokerPanelID = mySqlDataReader2.GetInt32(4);
                        }
                    }
                    // Runs even when no row was read, then with -1 or the panel found by the first
                    // query.
                    ComboBoxHelper.SelectItemByValue(this.controls.comboBox, this._brokerPanelID);
                    mySqlDataReader2.Close();
                }
            }
        }

        /// <summary>
        /// Returns without a message, leaving the dialog open, when the broker id is below 1 or
        /// Connection2 is not open.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (this.controls.rowCount < 1)
            {
                return;
            }
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return;
            }
            // This path writes only brokerCostsPanel: it deletes every link row for this broker
            // and manager pair, then inserts one with the chosen panel, both in one transaction.
            // The brokerCosts row and the checked accounts are not saved here.
            if (this.newFromBroker)
            {
                int brokerPanelID = ComboBoxHelper.GetSelectedValue(this.controls.comboBox);
                // With no valid panel selected the dialog stays open.
                if (brokerPanelID < 1)
                {
                    return;
                }
                // When the chosen panel equals the one loaded, nothing is written and the dialog
                // still closes with OK.
                if (brokerPanelID != this._brokerPanelID)
                {
                    bool panelSaved = false;
                    using (SymbolManagerConnector.POTransaction potransaction = new SymbolManagerConnector.POTransaction(ConnectionHolder.Connection2))
                    {
                        try
                        {
                            using (MySqlCommand mySqlCommand = new MySqlCommand("DELETE FROM brokerCostsPanel WHERE securitiesBrokerID = @securitiesBrokerID AND symbolManagerID = @symbolManagerID", ConnectionHolder.Connection2))
                            {
                                mySqlCommand.Parameters.Add(new MySqlParameter("@securitiesBrokerID", MySqlDbType.Int32)
                                {
                                    Value = this.controls.rowCount
                                });
                                mySqlCommand.Parameters.Add(new MySqlParameter("@symbolManagerID", MySqlDbType.Int32)
                                {
                                    Value = CommissionEditor.GetManagerId()
                                });
                                mySqlCommand.ExecuteNonQuery();
                            }
                            using (MySqlCommand mySqlCommand2 = new MySqlCommand("INSERT INTO brokerCostsPanel (securitiesBrokerID, symbolManagerID, brokerPanelID) VALUES (@securitiesBrokerID, @symbolManagerID, @brokerPanelID)", ConnectionHolder.Connection2))
                            {
                                mySqlCommand2.Parameters.Add(new MySqlParameter("@securitiesBrokerID", MySqlDbType.Int32)
                                {
                                    Value = this.controls.rowCount
                                });
                                mySqlCommand2.Parameters.Add(new MySqlParameter("@symbolManagerID", MySqlDbType.Int32)
                                {
                                    Value = CommissionEditor.GetManagerId()
                                });
                                mySqlCommand2.Parameters.Add(new MySqlParameter("@brokerPanelID", MySqlDbType.Int32)
                                {
                                    Value = brokerPanelID
                                });
                                mySqlCommand2.ExecuteNonQuery();
                            }
                            potransaction.Commit();
                            panelSaved = true;
                        }
                        catch (Exception ex)
                        {
                            potransaction.Rollback();
                            Logger.SymbolManager.Error(ex);
                            beeUI.beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.YouCantRunSymbolManager_Title, string.Format(SymbolManager2.Resources.NewSecurities.Common.CantConnectTheSelectedBrokerToInstruments_Text, ex.ExtendedMessage(-1)), true, null);
                        }
                    }
                    // A rollback already showed its error, so the dialog stays open for another
                    // try.
                    if (!panelSaved)
                    {
                        return;
                    }
                }
                base.DialogResult = DialogResult.OK;
                base.Close();
                return;
            }

            // Outside newFromBroker mode at least one account must be checked; otherwise focus
            // moves to the list and nothing is saved.
            string accounts = this.GetCheckedAccounts();
            if (string.IsNullOrEmpty(accounts))
            {
                this.controls.checkList.Focus();
                return;
            }
            bool saved = false;
            // InsertAccounts overwrites _brokerCostsID before the commit. Restoring it on rollback
            // makes the next OK insert again, rather than update a row that never committed.
            int previousBrokerCostsID = this._brokerCostsID;
            using (SymbolManagerConnector.POTransaction potransaction = new SymbolManagerConnector.POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    if (this._brokerCostsID >= 1)
                    {
                        this.UpdateAccounts(accounts);
                    }
                    else
                    {
                        this.InsertAccounts(accounts);
                    }
                    // Runs in the same transaction, so the changeLog rows commit or roll back
                    // together with the brokerCosts write.
                    this.LogRelatedChanges();
                    potransaction.Commit();
                    saved = true;
                }
                catch (Exception ex)
                {
                    potransaction.Rollback();
                    this._brokerCostsID = previousBrokerCostsID;
                    Logger.SymbolManager.Error(ex);
                    beeUI.beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.YouCantRunSymbolManager_Title, string.Format(SymbolManager2.Resources.NewSecurities.Common.CantConnectTheSelectedBrokerToInstruments_Text, ex.ExtendedMessage(-1)), true, null);
                }
            }
            if (!saved)
            {
                return;
            }
            // The option entry uses the _brokerCostsID that InsertAccounts set, and is added only
            // after the commit.
            if (previousBrokerCostsID < 1)
            {
                BrokerGridPanel.AddOptionEntry(BrokerGridPanel.BrokersColumns.T3, this.controls.rowCount, this._brokerCostsID);
            }
            // Export files are deleted only after a successful commit, for this broker and its
            // related ids.
            this.ClearBrokerFiles();
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        /// <summary>
        /// Adds a brokerCosts row for the current manager and broker, taking the panel from the
        /// combo box. It then stores LastInsertedId, cast to int, in _brokerCostsID. It runs on
        /// Connection2 inside the caller's transaction and lets exceptions reach the caller's
        /// rollback.
        /// </summary>
        private void InsertAccounts(string accounts)
        {
            using (MySqlCommand mySqlCommand = new MySqlCommand("INSERT INTO brokerCosts (symbolManagerID, securitiesBrokerID, accounts, brokerPanelID) VALUES (@symbolManagerID, @securitiesBrokerID, @accounts, @brokerPanelID)", ConnectionHolder.Connection2))
            {
                mySqlCommand.Parameters.Add(new MySqlParameter("@symbolManagerID", MySqlDbType.Int32)
                {
                    Value = CommissionEditor.GetManagerId()
                });
                mySqlCommand.Parameters.Add(new MySqlParameter("@securitiesBrokerID", MySqlDbType.Int32)
                {
                    Value = this.controls.rowCount
                });
                mySqlCommand.Parameters.Add(new MySqlParameter("@accounts", MySqlDbType.String)
                {
                    Value = accounts
                });
                mySqlCommand.Parameters.Add(new MySqlParameter("@brokerPanelID", MySqlDbType.Int32)
                {
                    Value = ComboBoxHelper.GetSelectedValue(this.controls.comboBox)
                });
                mySqlCommand.ExecuteNonQuery();
                this._brokerCostsID = (int)mySqlCommand.LastInsertedId;
            }
        }

        /// <summary>
        /// Overwrites only the accounts and panel columns of the existing row; the manager and
        /// broker columns are left as they were.
        /// </summary>
        private void UpdateAccounts(string accounts)
        {
            using (MySqlCommand mySqlCommand = new MySqlCommand("UPDATE brokerCosts SET accounts = @accounts, brokerPanelID = @brokerPanelID WHERE brokerCostsID = @brokerCostsID", ConnectionHolder.Connection2))
            {
                mySqlCommand.Parameters.Add(new MySqlParameter("@brokerCostsID", MySqlDbType.Int32)
                {
                    Value = this._brokerCostsID
                });
                mySqlCommand.Parameters.Add(new MySqlParameter("@accounts", MySqlDbType.String)
                {
                    Value = accounts
                });
                mySqlCommand.Parameters.Add(new MySqlParameter("@brokerPanelID", MySqlDbType.Int32)
                {
                    Value = ComboBoxHelper.GetSelectedValue(this.controls.comboBox)
                });
                mySqlCommand.ExecuteNonQuery();
            }
        }

        private void LogRelatedChanges()
        {
            HashSet<int> relatedIds = DataGridPanel.LoadRelatedIds(this.controls.rowCount);
            if (relatedIds == null || relatedIds.Count < 1)
            {
                return;
            }
            using (MySqlCommand mySqlCommand = new MySqlCommand("INSERT INTO changeLog (tableName, action, changeDate, recordID) VALUES (@tableName, @action, @changeDate, @recordID)", ConnectionHolder.Connection2))
            {
                MySqlParameter recordParameter = new MySqlParameter("@recordID", MySqlDbType.Int32);
                mySqlCommand.Parameters.Add(new MySqlParameter("@tableName", MySqlDbType.String)
                {
                    Value = "securitiesbroker"
                });
                mySqlCommand.Parameters.Add(new MySqlParameter("@action", MySqlDbType.String)
                {
                    Value = "update"
                });
                mySqlCommand.Parameters.Add(new MySqlParameter("@changeDate", MySqlDbType.DateTime)
                {
                    Value = CommissionEditorForm.GetUtcDate()
                });
                mySqlCommand.Parameters.Add(recordParameter);
                foreach (int relatedId in relatedIds)
                {
                    recordParameter.Value = relatedId;
                    mySqlCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Uses the connected data feed keyed "Obbeno". If it is missing, the connect dialog is
        /// shown once and the lookup repeated; if it is still missing, an error ends the handler.
        /// It then builds an OptionsSymbol from this broker's securitiesbroker row and the checked
        /// accounts, resolves a SymbolSelection, downloads expirations and strikes, and shows them
        /// in OptionChainForm.
        /// </summary>
        private void buttonOptionChain_Click(object sender, EventArgs e)
        {
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return;
            }
            IDataFeed dataFeed;
            if (!DataManager.ConnectedDataFeeds.TryGetValue("Obbeno", out dataFeed))
            {
                dataFeed = null;
            }
            if (dataFeed == null)
            {
                using (SymbolManager2.Forms.FrmConnectDataFeed frmConnectDataFeed = new SymbolManager2.Forms.FrmConnectDataFeed())
                {
                    frmConnectDataFeed.ShowDialog();
                }
            }
            if (!DataManager.ConnectedDataFeeds.TryGetValue("Obbeno", out dataFeed))
            {
                dataFeed = null;
            }
            if (dataFeed == null)
            {
                beeUI.beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.YouCantRunSymbolManager_Title, SymbolManager2.Resources.Forms.Common.DataFeedOnNotConnected_Text, true, null);
                return;
            }

            OptionsSymbol optionsSymbol = new OptionsSymbol
            {
                BrokerCostsID = ComboBoxHelper.GetSelectedValue(this.controls.comboBox)
            };
            // These -1 defaults stay when no securitiesbroker row is found. Neither mapping below
            // then matches, and Style and Method keep the values OptionsSymbol starts with.
            int optionSymbolManagerID = -1;
            int optionStyle = -1;
            int calcMethod = -1;
            using (MySqlCommand mySqlCommand = new MySqlCommand("SELECT securitiesBrokerID, symbol, symbolManagerID, underlying, pointValue, lotSize, optionStyle, calcMethod, expiry, strike, tickID FROM securitiesbroker WHERE securitiesBrokerID = @securitiesBrokerID", ConnectionHolder.Connection2))
            {
                mySqlCommand.Parameters.Add(new MySqlParameter("@securitiesBrokerID", MySqlDbType.Int32)
                {
                    Value = this.controls.rowCount
                });
                using (MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader())
                {
                    if (mySqlDataReader.Read())
                    {
                        optionSymbolManagerID = mySqlDataReader.GetInt32(2);
                        optionsSymbol.PointValue = mySqlDataReader.GetDouble(4);
                        optionsSymbol.LotSize = mySqlDataReader.GetDouble(5);
                        optionStyle = mySqlDataReader.GetInt32(6);
                        calcMethod = mySqlDataReader.GetInt32(7);
                        optionsSymbol.TickID = mySqlDataReader.GetInt32(10);
                    }
                    mySqlDataReader.Close();
                }
            }

            // Only codes 0 (American) and 1 (European) set Style; any other code leaves it
            // unchanged.
            if (optionStyle == 0)
            {
                optionsSymbol.Style = OptionClass.American;
            }
            else if (optionStyle == 1)
            {
                optionsSymbol.Style = OptionClass.European;
            }
            // Codes 0 to 5 each pick one pricing method; any other code leaves Method unchanged.
            switch (calcMethod)
            {
                case 0:
                    optionsSymbol.Method = OptionCalcMethod.BlackScholes;
                    break;
                case 1:
                    optionsSymbol.Method = OptionCalcMethod.Black76;
                    break;
                case 2:
                    optionsSymbol.Method = OptionCalcMethod.BjerksundStensland;
                    break;
                case 3:
                    optionsSymbol.Method = OptionCalcMethod.Trinomial;
                    break;
                case 4:
                    optionsSymbol.Method = OptionCalcMethod.Binomial;
                    break;
                case 5:
                    optionsSymbol.Method = OptionCalcMethod.BaroneAdesiWhaley;
                    break;
            }
            // Search and Exclude are emptied and stay empty; only Underlying is refilled, with the
            // texts of the checked accounts.
            optionsSymbol.T3_Search.Clear();
            optionsSymbol.T3_Exclude.Clear();
            optionsSymbol.T3_Underlying.Clear();
            foreach (object obj in this.controls.checkList.Items)
            {
                ListViewItem listViewItem = (ListViewItem)obj;
                if (listViewItem.Checked)
                {
                    optionsSymbol.T3_Underlying.Add(listViewItem.Text);
                }
            }

            List<BrokerOrderParameters> allAccounts = dataFeed.GetAllAccounts();
            // The first account the feed reports is passed along, or null when the feed returns no
            // list.
            SymbolSelection symbolSelection = dataFeed.GetSymbolSelectionFromSymbolManagerID(optionSymbolManagerID, (allAccounts == null) ? null : allAccounts.FirstOrDefault<BrokerOrderParameters>()) as SymbolSelection;
            if (symbolSelection == null)
            {
                beeUI.beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.Common.YouCantRunSymbolManager_Title, SymbolManager2.Resources.Forms.Common.YouCantUpdateTheProductSpecsNow_Text, true, null);
                return;
            }
            symbolSelection.OptionsData = optionsSymbol;

            OptionChain optionChain = null;
            // The download blocks the UI thread, so the form is disabled and the wait cursor shown
            // first. DoEvents lets that repaint happen before the call. The finally block restores
            // both even when the call throws; the exception is only logged, and the null chain
            // then shows the message below.
            this.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            try
            {
                optionChain = dataFeed.GetOptionChain(symbolSelection, OptionsChainDownloadFlags.Expirations | OptionsChainDownloadFlags.Strikes, null) as OptionChain;
            }
            catch (Exception ex)
            {
                Logger.SymbolManager.Error(ex);
            }
            finally
            {
                this.Enabled = true;
                this.Cursor = Cursors.Default;
            }
            if (optionChain == null)
            {
                beeUI.beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.Common.YouCantRunSymbolManager_Title, SymbolManager2.Resources.Forms.Common.YouCantUpdateTheProductSpecsNow_Text, true, null);
                return;
            }
            using (OptionChainForm optionChainForm = new OptionChainForm(optionChain))
            {
                optionChainForm.ShowDialog();
            }
        }

        /// <summary>
        /// Export files are named by broker id alone, without extension, under
        /// AppData\Export\Brokers. Example: id 12 maps to Export\Brokers\12. With onlyThis only
        /// that id's file is removed; otherwise every id from LoadRelatedIds is removed. Missing
        /// files are skipped. The method returns early for ids below 1 or a closed Connection2,
        /// even when onlyThis is set.
        /// </summary>
        internal static void DeleteExportFiles(int securitiesBrokerID, bool onlyThis = false)
        {
            if (securitiesBrokerID < 1)
            {
                return;
            }
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return;
            }
            string folder = Path.Combine(PurchaseOrderPanel.GetAppDataFolder(), "Export");
            folder = Path.Combine(folder, "Brokers");
            // CreateDirectory does nothing when the folder exists, so the later File calls always
            // have a valid folder path.
            Directory.CreateDirectory(folder);
            HashSet<int> ids = new HashSet<int>();
            if (onlyThis)
            {
                ids.Add(securitiesBrokerID);
            }
            else
            {
                ids = DataGridPanel.LoadRelatedIds(securitiesBrokerID);
            }
            if (ids == null)
            {
                return;
            }
            foreach (int id in ids)
            {
                string file = Path.Combine(folder, id.ToString());
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
            }
        }

        /// <summary>
        /// Deletes the export files of the current broker and all of its related ids.
        /// </summary>
        private void ClearBrokerFiles()
        {
            BrokerSymbolForm.DeleteExportFiles(this.controls.rowCount, false);
        }

        /// <summary>
        /// Returns false when Connection2 is not open, checked before the id, so even an unsaved id
        /// gets false then. Otherwise it returns true for ids below 1 and in local mode, without a
        /// query. For other ids it compares the row's symbolManagerID with
        /// UserInfo.SymbolManagerID. A missing row leaves -1, which gives false unless
        /// SymbolManagerID is also -1.
        /// </summary>
        public static bool IsOwnedByCurrentUser(int brokerCostsID)
        {
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return false;
            }
            if (brokerCostsID < 1)
            {
                return true;
            }
            if (FlagHelper.IsLocalMode())
            {
                return true;
            }
            int ownerID = -1;
            using (MySqlCommand mySqlCommand = new MySqlCommand("SELECT symbolManagerID FROM brokerCosts WHERE brokerCostsID = @brokerCostsID", ConnectionHolder.Connection2))
            {
                mySqlCommand.Parameters.Add(new MySqlParameter("@brokerCostsID", MySqlDbType.Int32)
                {
                    Value = brokerCostsID
                });
                using (MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader())
                {
                    if (mySqlDataReader.Read())
                    {
                        ownerID = mySqlDataReader.GetInt32(0);
                    }
                    mySqlDataReader.Close();
                }
            }
            return ownerID == UserInfo.SymbolManagerID;
        }

        /// <summary>
        /// Adds an owner row for brokerCostsID in its own transaction, using symbolManagerID or,
        /// when that is below 1, GetManagerId. It returns false for an invalid id, a closed
        /// connection, local mode or a failed write. With INSERT IGNORE, MySQL skips a row it
        /// ignores, for example a duplicate key, and reports 0 affected rows. The method then
        /// returns false even though the transaction committed.
        /// </summary>
        public static bool InsertRecord(int brokerCostsID, int symbolManagerID = -1)
        {
            if (brokerCostsID < 1)
            {
                return false;
            }
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return false;
            }
            if (FlagHelper.IsLocalMode())
            {
                return false;
            }
            bool saved = false;
            int affected = 0;
            int ownerID = (symbolManagerID >= 1) ? symbolManagerID : CommissionEditor.GetManagerId();
            using (SymbolManagerConnector.POTransaction potransaction = new SymbolManagerConnector.POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    using (MySqlCommand mySqlCommand = new MySqlCommand("INSERT IGNORE INTO brokerCostsOwners (brokerCostsID, symbolManagerID) VALUES (@brokerCostsID, @symbolManagerID)", ConnectionHolder.Connection2))
                    {
                        mySqlCommand.Parameters.Add(new MySqlParameter("@brokerCostsID", MySqlDbType.Int32)
                        {
                            Value = brokerCostsID
                        });
                        mySqlCommand.Parameters.Add(new MySqlParameter("@symbolManagerID", MySqlDbType.Int32)
                        {
                            Value = ownerID
                        });
                        affected = mySqlCommand.ExecuteNonQuery();
                    }
                    potransaction.Commit();
                    saved = true;
                }
                catch (Exception ex)
                {
                    potransaction.Rollback();
                    Logger.SymbolManager.Error(ex);
                }
            }
            if (!saved)
            {
                return false;
            }
            return affected > 0;
        }

        /// <summary>
        /// The components container lives in the ControlBag rather than on the form, so it is
        /// disposed from there before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.controls.components != null)
            {
                this.controls.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and stores the combo box, check list, layout panel and two labels in
        /// this.controls. Each control is placed on the table layout at a (column, row) cell, and
        /// size, text and position come from the form's resources. Only OK, Refresh and Option
        /// chain get Click handlers; Cancel closes the modal form through its DialogResult of
        /// Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BrokerSymbolForm));
            this.panelEx = new PanelEx();
            this.controls.layoutPanel = new beeTableLayoutPanel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.controls.titleLabel = new System.Windows.Forms.Label();
            this.controls.comboBox = new ComboBoxEx();
            this.buttonOk = new ButtonX();
            this.buttonCancel = new ButtonX();
            this.labelAccounts = new System.Windows.Forms.Label();
            this.controls.statusLabel = new System.Windows.Forms.Label();
            this.controls.checkList = new beeCheckBoxList();
            this.buttonRefresh = new ButtonX();
            this.buttonOptionChain = new ButtonX();
            this.panelEx.SuspendLayout();
            this.controls.layoutPanel.SuspendLayout();
            base.SuspendLayout();

            this.panelEx.CanvasColor = Color.Empty;
            this.panelEx.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelEx.Controls.Add(this.controls.layoutPanel);
            this.panelEx.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.panelEx, "panelEx");
            this.panelEx.Name = "panelEx";
            this.panelEx.Style.Alignment = StringAlignment.Center;
            this.panelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx.Style.Border = eBorderType.SingleLine;
            this.panelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx.Style.GradientAngle = 90;

            resources.ApplyResources(this.controls.layoutPanel, "layoutPanel");
            this.controls.layoutPanel.Controls.Add(this.labelTitle, 1, 1);
            this.controls.layoutPanel.Controls.Add(this.controls.titleLabel, 1, 6);
            this.controls.layoutPanel.Controls.Add(this.controls.comboBox, 3, 6);
            this.controls.layoutPanel.Controls.Add(this.buttonOk, 3, 8);
            this.controls.layoutPanel.Controls.Add(this.buttonCancel, 4, 8);
            this.controls.layoutPanel.Controls.Add(this.labelAccounts, 1, 2);
            this.controls.layoutPanel.Controls.Add(this.controls.statusLabel, 1, 3);
            this.controls.layoutPanel.Controls.Add(this.controls.checkList, 3, 2);
            this.controls.layoutPanel.Controls.Add(this.buttonRefresh, 3, 5);
            this.controls.layoutPanel.Controls.Add(this.buttonOptionChain, 1, 8);
            this.controls.layoutPanel.Name = "layoutPanel";

            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.controls.layoutPanel.SetColumnSpan(this.labelTitle, 4);
            this.labelTitle.Name = "labelTitle";

            resources.ApplyResources(this.controls.titleLabel, "titleLabel");
            this.controls.layoutPanel.SetColumnSpan(this.controls.titleLabel, 2);
            this.controls.titleLabel.Name = "titleLabel";

            this.controls.layoutPanel.SetColumnSpan(this.controls.comboBox, 2);
            this.controls.comboBox.DisplayMember = "Text";
            resources.ApplyResources(this.controls.comboBox, "comboBox");
            this.controls.comboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.controls.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.controls.comboBox.FormattingEnabled = true;
            this.controls.comboBox.Name = "comboBox";
            this.controls.comboBox.Style = eDotNetBarStyle.StyleManagerControlled;

            this.buttonOk.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);

            this.buttonCancel.AccessibleRole = AccessibleRole.PushButton;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Style = eDotNetBarStyle.StyleManagerControlled;

            resources.ApplyResources(this.labelAccounts, "labelAccounts");
            this.controls.layoutPanel.SetColumnSpan(this.labelAccounts, 2);
            this.labelAccounts.Name = "labelAccounts";

            resources.ApplyResources(this.controls.statusLabel, "statusLabel");
            this.controls.layoutPanel.SetColumnSpan(this.controls.statusLabel, 2);
            this.controls.statusLabel.Name = "statusLabel";

            this.controls.checkList.Border.Class = "ListViewBorder";
            this.controls.checkList.Border.CornerType = eCornerType.Square;
            this.controls.checkList.CheckBoxes = true;
            this.controls.layoutPanel.SetColumnSpan(this.controls.checkList, 2);
            resources.ApplyResources(this.controls.checkList, "checkList");
            this.controls.checkList.HeaderStyle = ColumnHeaderStyle.None;
            this.controls.checkList.MultiSelect = false;
            this.controls.checkList.Name = "checkList";
            this.controls.layoutPanel.SetRowSpan(this.controls.checkList, 3);
            this.controls.checkList.UseCompatibleStateImageBehavior = false;
            this.controls.checkList.View = View.Details;

            this.buttonRefresh.AccessibleRole = AccessibleRole.PushButton;
            this.controls.layoutPanel.SetColumnSpan(this.buttonRefresh, 2);
            resources.ApplyResources(this.buttonRefresh, "buttonRefresh");
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonRefresh.Click += new EventHandler(this.buttonRefresh_Click);

            this.buttonOptionChain.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonOptionChain, "buttonOptionChain");
            this.buttonOptionChain.Name = "buttonOptionChain";
            this.buttonOptionChain.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonOptionChain.Click += new EventHandler(this.buttonOptionChain_Click);

            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.panelEx);
            this.DoubleBuffered = true;
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "BrokerSymbolForm";
            this.panelEx.ResumeLayout(false);
            this.controls.layoutPanel.ResumeLayout(false);
            this.controls.layoutPanel.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// The brokerCosts row id; a value below 1 means OK will insert a new row instead of
        /// updating.
        /// </summary>
        private int _brokerCostsID;

        /// <summary>
        /// Chooses the OK path: true saves only the panel link, false saves the accounts row.
        /// </summary>
        private bool newFromBroker;

        /// <summary>
        /// The panel found by LoadBrokerCosts, or -1; the panel-only save writes only when the
        /// selection differs from it.
        /// </summary>
        private int _brokerPanelID;

        private PanelEx panelEx;

        private System.Windows.Forms.Label labelTitle;

        private ButtonX buttonOk;

        private ButtonX buttonCancel;

        private System.Windows.Forms.Label labelAccounts;

        private ButtonX buttonRefresh;

        private ButtonX buttonOptionChain;

        /// <summary>
        /// Holds the check list, combo box, labels and components container, and in rowCount the
        /// securities broker id that every query on this form uses.
        /// </summary>
        private ContractIdWizardForm.ControlBag controls;

        internal sealed class FormControls
        {
            internal int ItemId;

            internal bool HasChanges;

            internal PanelEx ContentPanel;

            internal System.Windows.Forms.Label ValueLabel;

            internal System.Windows.Forms.Label TitleLabel;

            internal TextBoxX InputBox;

            internal ButtonX ActionButton;
        }
    }
}
