/*
 * A modal dialog that edits one option-contract record belonging to an owning record (OtherID),
 * including its broker-cost assignment. The constructor fills the market and broker-cost lists and
 * then calls LoadData, which reads the stored row over the shared primary MySQL connection and
 * sets the controls from it. Saving in edit mode inserts or updates the row and touches linked
 * securities in one transaction. In read-only mode, saving only replaces the broker-cost
 * assignment when its selection changed. After the dialog closes, callers read the row id through
 * GetContractId, and the static helpers run owner checks and guarded statements for a record id.
 */
namespace App.GridEditing
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using calneVo;
    using zalneBex;
    using beeUI;
    using DataFeed;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using MySql.Data.MySqlClient;
    using SymbolManagerConnector;
    using FormsCommon = SymbolManager2.Resources.Forms.Common;
    using NewSecuritiesCommon = SymbolManager2.Resources.NewSecurities.Common;
    using FormWizardCommissioni = SymbolManager2.Resources.Forms.FormWizardCommissioni;

    internal sealed partial class OptionChainForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        private IContainer components;
        private PanelEx PanelMain;
        private beeTableLayoutPanel TableLayout;
        private Label TxtInfo2;
        private Label LblMarket;
        private Label LblUnderlyingMarket;
        private Label LblUnderlyingStock;
        private Label LblBrokerCosts;
        private TextBoxX TxtUnderlyingMarket;
        private TextBoxX TxtUnderlyingStock;
        private ComboBoxEx CmbBrokerCosts;
        private ButtonX CmdSave;
        private ButtonX CmdCancel;
        private ComboBoxEx CmbMarket;
        private ButtonX CmdOptionChain;
        private Label LblInfo1;
        private Label LblInfo2;
        private CheckBoxX ChkEnabled;
        private StyleManagerAmbient StyleManagerAmbient1;

        /// <summary>
        /// Id of the owning record. Both save paths do nothing while it is below 1, and the load,
        /// save and option-chain queries all pass it as a parameter.
        /// </summary>
        private int OtherID;
        /// <summary>
        /// Broker-cost id of the loaded record. It is taken from the per-user lookup in LoadData,
        /// or from the contract row when that lookup finds nothing. The read-only save compares the
        /// current selection against it to decide whether anything must be written.
        /// </summary>
        private int ID;
        /// <summary>
        /// Contract row id. A value below 1 means a new record, so LoadData skips loading and
        /// CmdSave_Click inserts instead of updating.
        /// </summary>
        private int NewSelectedID;
        /// <summary>
        /// Chooses the save path: false writes the full record, true writes only a changed
        /// broker-cost assignment.
        /// </summary>
        private bool ReadOnlyMode;

        public OptionChainForm(int selected, int otherID, string title, bool readOnly)
        {
            // The fields are reset before InitializeComponent so that no designer code sees stale
            // ids.
            OtherID = -1;
            ID = -1;
            NewSelectedID = -1;

            InitializeComponent();

            Icon = new Icon(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                DataFeedForm.DecodeString(3, 4L, 1083098820),
                FormWizardCommissioni.DecodeString(235219375, 'x', 5)));

            TxtInfo2.Text = title;

            // The contract id and OtherID must be set before LoadData, because both of its queries
            // read them. BindingList and FillComboBox must run first too, so that SelectMarket and
            // SelectItemByValue find items to select.
            SetContractId(selected);
            OtherID = otherID;
            BindingList();
            TxtUnderlyingMarket.Text = string.Empty;
            TxtUnderlyingStock.Text = string.Empty;
            ComboBoxHelpers.FillComboBox(CmbBrokerCosts);
            LoadData();

            // Read-only mode is applied after loading and disables only the market and underlying
            // fields. The broker-cost combo stays enabled because the read-only save path still
            // writes that choice.
            ReadOnlyMode = readOnly;
            CmbMarket.Enabled = !readOnly;
            TxtUnderlyingMarket.Enabled = !readOnly;
            TxtUnderlyingStock.Enabled = !readOnly;

            new KeyHandlerBinder(new List<Control>
            {
                CmbMarket,
                TxtUnderlyingMarket,
                TxtUnderlyingStock,
                CmbBrokerCosts,
                ChkEnabled
            }, CmdSave, CmdCancel);
        }

        /// <summary>
        /// After a successful insert this returns the new row id. If a save fails, CmdSave_Click
        /// restores the value it had before the save.
        /// </summary>
        public int GetContractId()
        {
            return NewSelectedID;
        }

        private void SetContractId(int value)
        {
            NewSelectedID = value;
        }

        /// <summary>
        /// Bind List
        /// </summary>
        private void BindingList()
        {
            // The drop-down is widened only when the widest measured market text exceeds the
            // combo's width. For example, a combo of 120 px, a widest text of 150 px and a 17 px
            // scroll bar give 150 + 17 + 8 = 175 px.
            var maxWidth = 0;

            try
            {
                CmbMarket.BeginUpdate();
                CmbMarket.Items.Clear();

                foreach (var market in OblaRel.OblaRel.DerivateMarkets)
                {
                    CmbMarket.Items.Add(market);
                    var size = TextRenderer.MeasureText(market, Font);
                    maxWidth = Math.Max(maxWidth, size.Width);
                }

                CmbMarket.DropDownWidth = CmbMarket.Width;
                if (maxWidth > CmbMarket.Width)
                {
                    CmbMarket.DropDownWidth = maxWidth + SystemInformation.VerticalScrollBarWidth + 8;
                }

                // The first market is preselected so a new record has a market to save. LoadData
                // may replace this selection with the stored one.
                if (CmbMarket.Items.Count > 0)
                {
                    CmbMarket.SelectedIndex = 0;
                }
            }
            catch (Exception exc)
            {
                // An error here is only logged, so the list may be left partly filled. The finally
                // block still calls EndUpdate, so the combo resumes painting.
                Logger.SymbolManager.Error(exc);
            }
            finally
            {
                CmbMarket.EndUpdate();
            }
        }

        private void LoadData()
        {
            // A new record (id below 1) keeps the default control values and runs no queries.
            if (GetContractId() < 1)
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

            // ID is reset so that an empty result from the first query leaves -1, which triggers
            // the fallback to the contract row's column further down.
            ID = -1;

            // The first query is keyed by OtherID and the current user's id. Column 0 of its first
            // row, if there is one, becomes the broker-cost id.
            using (var locCmd = new MySqlCommand(MainForm2.DecodeString(null, 13, 1025424426, 2), AppSettings.ConnectionPrimary))
            {
                locCmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(7, 4L, 1083098794), MySqlDbType.Int32)
                {
                    Value = OtherID
                });
                locCmd.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219364, 'k', 1), MySqlDbType.Int32)
                {
                    Value = UserInfo.SymbolManagerID
                });

                using (var reader = locCmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        ID = reader.GetInt32(0);
                    }
                    reader.Close();
                }
            }

            // The second query reads the contract row by its id, and columns are taken by
            // position: 3 market, 4 underlying market, 7 or else 5 underlying stock, 6 fallback
            // broker cost, 8 enabled flag. Changing the column order of that query breaks these
            // reads.
            using (var locCmd = new MySqlCommand(DataFeedForm.DecodeString(1, 0L, 1083098070), AppSettings.ConnectionPrimary))
            {
                locCmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(8, 5L, 1083098748), MySqlDbType.Int32)
                {
                    Value = GetContractId()
                });

                using (var reader = locCmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        SelectMarket(reader.GetString(3));

                        if (!reader.IsDBNull(4))
                        {
                            TxtUnderlyingMarket.Text = reader.GetString(4);
                        }

                        // Column 7 takes priority, and column 5 is shown only when 7 is NULL. When
                        // both are NULL the field keeps the empty text the constructor set.
                        if (!reader.IsDBNull(7))
                        {
                            TxtUnderlyingStock.Text = reader.GetString(7);
                        }
                        else if (!reader.IsDBNull(5))
                        {
                            TxtUnderlyingStock.Text = reader.GetString(5);
                        }

                        // The contract row's own broker-cost column is used only when the per-user
                        // lookup found no row.
                        if (ID < 0)
                        {
                            ID = reader.GetInt32(6);
                        }
                        ComboBoxHelpers.SelectItemByValue(CmbBrokerCosts, ID);

                        // A NULL flag counts as 0, so the checkbox is cleared.
                        short flag = 0;
                        if (!reader.IsDBNull(8))
                        {
                            flag = reader.GetInt16(8);
                        }
                        ChkEnabled.Checked = flag != 0;
                    }
                    reader.Close();
                }
            }
        }

        private void SelectMarket(string market)
        {
            // A null or empty market, or one that is not in the list, leaves the current selection
            // (the first item) in place.
            if (string.IsNullOrEmpty(market))
            {
                return;
            }

            // IndexOf needs an item equal to the stored text, so a market whose text differs in
            // case or spacing is not found.
            var index = CmbMarket.Items.IndexOf(market);
            if (index >= 0)
            {
                CmbMarket.SelectedIndex = index;
            }
        }

        private string GetSelectedMarket()
        {
            // This returns null when nothing is selected, and that null is then passed as the
            // market parameter.
            return CmbMarket.SelectedItem as string;
        }

        /// <summary>
        /// Save
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CmdSave_Click(object sender, EventArgs e)
        {
            // Without an owning record neither save path can run, and the dialog stays open.
            if (OtherID < 1)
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

            if (!ReadOnlyMode)
            {
                object underlyingMarket = null;
                object underlyingStock = null;

                // Empty text is turned into a null object, so the parameter carries null rather
                // than an empty string.
                if (!string.IsNullOrEmpty(TxtUnderlyingMarket.Text))
                {
                    underlyingMarket = TxtUnderlyingMarket.Text;
                }

                if (!string.IsNullOrEmpty(TxtUnderlyingStock.Text))
                {
                    underlyingStock = TxtUnderlyingStock.Text;
                }

                var saved = false;
                // The prior id is kept for two reasons. InsertOptionData sets the new id before
                // the commit, so a rollback must undo that. The value also decides whether the
                // grid entry is added after the commit.
                var previousContractId = GetContractId();

                // Insert or update and the linked-security updates share one transaction, so a
                // failure in any step rolls all of them back and the form stays open.
                using (var locT = new POTransaction(AppSettings.ConnectionPrimary))
                {
                    try
                    {
                        // An id of at least 1 means the row exists and is updated; otherwise a new
                        // row is inserted.
                        if (GetContractId() >= 1)
                        {
                            UpdateOptionData(underlyingMarket, underlyingStock);
                        }
                        else
                        {
                            InsertOptionData(underlyingMarket, underlyingStock);
                        }

                        UpdateLinkedSecurities();

                        locT.Commit();
                        saved = true;
                    }
                    catch (Exception exc)
                    {
                        locT.Rollback();
                        // Without this restore, a rolled-back insert would leave GetContractId
                        // pointing at a row that does not exist, and the next save would try to
                        // update it.
                        SetContractId(previousContractId);
                        Logger.SymbolManager.Error(exc);
                        beeDialogs.ShowTaskError(FormsCommon.ResourceText32(),
                            string.Format(NewSecuritiesCommon.GetMenuText(), exc.ExtendedMessage(-1)), true, null);
                    }
                }

                if (!saved)
                {
                    return;
                }

                // The grid entry is added only for a newly inserted row and only after the commit,
                // so a rollback never leaves a grid entry behind.
                if (previousContractId < 1)
                {
                    BrokerGridPanel.AddOptionEntry(BrokerGridPanel.BrokersColumns.ZENVIREL, OtherID, GetContractId());
                }

                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            // The read-only path requires a broker-cost selection of at least 1; otherwise the
            // click does nothing.
            var brokerCostsID = ComboBoxHelpers.GetSelectedValue(CmbBrokerCosts);
            if (brokerCostsID < 1)
            {
                return;
            }

            // An unchanged selection skips the database and just closes the dialog with OK.
            if (brokerCostsID != ID)
            {
                var retc = false;

                using (var locT = new POTransaction(AppSettings.ConnectionPrimary))
                {
                    try
                    {
                        // Both statements take the owner and user ids, and the second also takes
                        // the selected broker-cost id. They share one transaction, so either both
                        // take effect or neither does.
                        using (var locCmd = new MySqlCommand(BrokerCostsWizardForm.DecodeString(1329796391, '|', 2), AppSettings.ConnectionPrimary))
                        {
                            locCmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(0, 10L, 1083098797), MySqlDbType.Int32)
                            {
                                Value = OtherID
                            });
                            locCmd.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219363, '¯', 6), MySqlDbType.Int32)
                            {
                                Value = UserInfo.SymbolManagerID
                            });
                            locCmd.ExecuteNonQuery();
                        }

                        using (var locCmd = new MySqlCommand(ComboBoxHelpers.GetCachedString('\u008C', 0, 1185774312, null), AppSettings.ConnectionPrimary))
                        {
                            locCmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(3, 1L, 1083098798), MySqlDbType.Int32)
                            {
                                Value = OtherID
                            });
                            locCmd.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219364, '¾', 1), MySqlDbType.Int32)
                            {
                                Value = UserInfo.SymbolManagerID
                            });
                            locCmd.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 10, 1025423540, 5), MySqlDbType.Int32)
                            {
                                Value = brokerCostsID
                            });
                            locCmd.ExecuteNonQuery();
                        }

                        locT.Commit();
                        retc = true;
                    }
                    catch (Exception exc)
                    {
                        locT.Rollback();
                        Logger.SymbolManager.Error(exc);
                        beeDialogs.ShowTaskError(FormsCommon.ResourceText32(),
                            string.Format(NewSecuritiesCommon.GetMenuText(), exc.ExtendedMessage(-1)), true, null);
                    }
                }

                // After a failure the error has already been shown, and the dialog stays open so
                // the user can retry or cancel.
                if (!retc)
                {
                    return;
                }
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void InsertOptionData(object underlyingMarket, object underlyingStock)
        {
            var sql = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683963, 18, 10, 8);
            // The stock code is the first ';'-separated segment, with empty segments dropped. For
            // example, "ABC;XYZ" gives "ABC", ";ABC" gives "ABC", and null gives an empty string.
            // The full text is stored separately.
            var parts = (underlyingStock as string)?.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            var stockCode = parts != null && parts.Length > 0 ? parts[0] : string.Empty;

            using (var locCmd = new MySqlCommand(sql, AppSettings.ConnectionPrimary))
            {
                // The insert also records the current user's id and OtherID, which the update
                // never changes.
                locCmd.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219373, 'l', 8), MySqlDbType.Int32)
                {
                    Value = UserInfo.SymbolManagerID
                });
                locCmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(7, 0L, 1083098794), MySqlDbType.Int32)
                {
                    Value = OtherID
                });
                locCmd.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 4, 1025424852, 2), MySqlDbType.String)
                {
                    Value = GetSelectedMarket()
                });
                locCmd.Parameters.Add(new MySqlParameter(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069682610, 17, 23, 7), MySqlDbType.String)
                {
                    Value = underlyingMarket
                });
                locCmd.Parameters.Add(new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329796344, '\u0001', 7), MySqlDbType.String)
                {
                    Value = stockCode
                });
                locCmd.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 7, 1025423538, 3), MySqlDbType.Int32)
                {
                    Value = ComboBoxHelpers.GetSelectedValue(CmbBrokerCosts)
                });
                locCmd.Parameters.Add(new MySqlParameter(SymbolManager2.DataManagerExt.ResolveText(3, 8, null, 62027857), MySqlDbType.String)
                {
                    Value = underlyingStock
                });
                // The checkbox is stored as a short, 1 when checked and 0 when not.
                locCmd.Parameters.Add(new MySqlParameter(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069682268, 22, 30, 2), MySqlDbType.Int16)
                {
                    Value = (short)(ChkEnabled.Checked ? 1 : 0)
                });

                locCmd.ExecuteNonQuery();
                // The new row id becomes the contract id, so the AddOptionEntry call after the
                // commit in CmdSave_Click links OtherID to this row. A second save on the same
                // form then updates instead of inserting again.
                SetContractId((int)locCmd.LastInsertedId);
            }
        }

        /// <summary>
        /// This writes the same values as the insert except the user and owner ids, keyed by the
        /// current contract id, so it must only run when that id is at least 1.
        /// </summary>
        private void UpdateOptionData(object underlyingMarket, object underlyingStock)
        {
            var sql = FormWizardCommissioni.DecodeString(235220436, '\u0091', 2);
            var parts = (underlyingStock as string)?.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            var stockCode = parts != null && parts.Length > 0 ? parts[0] : string.Empty;

            using (var locCmd = new MySqlCommand(sql, AppSettings.ConnectionPrimary))
            {
                locCmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(1, 9L, 1083098741), MySqlDbType.Int32)
                {
                    Value = GetContractId()
                });
                locCmd.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 29, 1025424848, 6), MySqlDbType.String)
                {
                    Value = GetSelectedMarket()
                });
                locCmd.Parameters.Add(new MySqlParameter(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069682610, 28, 15, 7), MySqlDbType.String)
                {
                    Value = underlyingMarket
                });
                locCmd.Parameters.Add(new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329796348, '\u0095', 3), MySqlDbType.String)
                {
                    Value = stockCode
                });
                locCmd.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 15, 1025423542, 7), MySqlDbType.Int32)
                {
                    Value = ComboBoxHelpers.GetSelectedValue(CmbBrokerCosts)
                });
                locCmd.Parameters.Add(new MySqlParameter(SymbolManager2.DataManagerExt.ResolveText(3, 9, null, 62027857), MySqlDbType.String)
                {
                    Value = underlyingStock
                });
                locCmd.Parameters.Add(new MySqlParameter(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069682270, 7, 18, 0), MySqlDbType.Int16)
                {
                    Value = (short)(ChkEnabled.Checked ? 1 : 0)
                });

                locCmd.ExecuteNonQuery();
            }
        }

        private void UpdateLinkedSecurities()
        {
            // The `as` cast yields null when LoadIds returns something other than a HashSet<int>,
            // and in that case, as with an empty set, no rows are touched.
            var ids = SecurityGridPanel.LoadIds(OtherID) as HashSet<int>;
            if (ids == null || ids.Count < 1)
            {
                return;
            }

            // One command is built once and run once per id, with only the id parameter changing.
            // All rows therefore get the same two fixed strings and the same UTC timestamp. An
            // exception stops the loop and reaches CmdSave_Click, which rolls the whole save back.
            using (var locCmd = new MySqlCommand(ComboBoxHelpers.GetCachedString('W', 0, 1185775198, null), AppSettings.ConnectionPrimary))
            {
                var idParam = new MySqlParameter(MainForm2.DecodeString(null, 10, 1025423362, 0), MySqlDbType.Int32);

                locCmd.Parameters.Add(new MySqlParameter(ComboBoxHelpers.GetCachedString('\u001D', 1, 1185775336, null), MySqlDbType.String)
                {
                    Value = FormWizardCommissioni.DecodeString(235219406, 'Þ', 8)
                });
                locCmd.Parameters.Add(new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329796026, '3', 8), MySqlDbType.String)
                {
                    Value = DataFeedForm.DecodeString(1, 11L, 1083097703)
                });
                locCmd.Parameters.Add(new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329796026, 'r', 5), MySqlDbType.DateTime)
                {
                    Value = DateTime.UtcNow
                });
                locCmd.Parameters.Add(idParam);

                foreach (var id in ids)
                {
                    idParam.Value = id;
                    locCmd.ExecuteNonQuery();
                }
            }
        }

        private void CmdOptionChain_Click(object sender, EventArgs e)
        {
            if (AppSettings.ConnectionPrimary == null)
            {
                return;
            }

            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return;
            }

            IDataFeed feed;
            // If no feed is connected under this key, the connect dialog is shown and the lookup
            // is repeated afterwards.
            if (!DataManager.ConnectedDataFeeds.TryGetValue(FormWizardCommissioni.DecodeString(235219406, 'd', 8), out feed))
            {
                feed = null;
            }

            if (feed == null)
            {
                using (var connectForm = new SymbolManager2.Forms.FrmConnectDataFeed())
                {
                    connectForm.ShowDialog();
                }
            }

            if (!DataManager.ConnectedDataFeeds.TryGetValue(FormWizardCommissioni.DecodeString(235219392, '\u0003', 6), out feed))
            {
                feed = null;
            }

            if (feed == null)
            {
                // If the feed is still missing after the connect dialog, a warning is shown and no
                // chain is requested.
                beeDialogs.ShowTaskWarning(FormsCommon.ResourceText32(), FormsCommon.ResourceText24(), true, null);
                return;
            }

            var selection = new SymbolSelection
            {
                OptionsData = new OptionsSymbol
                {
                    BrokerCostsID = ComboBoxHelpers.GetSelectedValue(CmbBrokerCosts)
                }
            };

            var symbolID = -1;
            var styleCode = -1;
            var methodCode = -1;

            // This query is keyed by OtherID and reads columns by position: 2 symbol id, 4 point
            // value, 5 lot size, 6 style, 7 method, 10 tick id. With no row, the codes stay -1 and
            // Style and Method keep their defaults.
            using (var locCmd = new MySqlCommand(SymbolManager2.DataManagerExt.ResolveText(1, 5, null, 62029449), AppSettings.ConnectionPrimary))
            {
                locCmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(5, 14L, 1083098737), MySqlDbType.Int32)
                {
                    Value = OtherID
                });

                using (var reader = locCmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        symbolID = reader.GetInt32(2);
                        selection.OptionsData.PointValue = reader.GetDouble(4);
                        selection.OptionsData.LotSize = reader.GetDouble(5);
                        styleCode = reader.GetInt32(6);
                        methodCode = reader.GetInt32(7);
                        selection.OptionsData.TickID = reader.GetInt32(10);
                    }
                    reader.Close();
                }
            }

            // Only codes 0 and 1 map to a style; any other code leaves Style at its default.
            if (styleCode == 0)
            {
                selection.OptionsData.Style = OptionClass.AMERICAN;
            }
            else if (styleCode == 1)
            {
                selection.OptionsData.Style = OptionClass.EUROPEAN;
            }

            // Codes 0 to 5 map to a calculation method; any other code leaves Method at its
            // default.
            switch (methodCode)
            {
                case 0:
                    selection.OptionsData.Method = OptionCalcMethod.BLACKSCHOLES;
                    break;
                case 1:
                    selection.OptionsData.Method = OptionCalcMethod.FUTUREBLACKSCHOLES;
                    break;
                case 2:
                    selection.OptionsData.Method = OptionCalcMethod.BINOMIAL;
                    break;
                case 3:
                    selection.OptionsData.Method = OptionCalcMethod.Bjerksund;
                    break;
                case 4:
                    selection.OptionsData.Method = OptionCalcMethod.BaroneAdesi;
                    break;
                case 5:
                    selection.OptionsData.Method = OptionCalcMethod.MonteCarlo;
                    break;
            }

            // The market and underlying values come from the current controls, so edits that have
            // not been saved are used in the request.
            selection.OptionsData.Zenvirel_MarketCode = GetSelectedMarket();
            selection.OptionsData.Zenvirel_UnderlyingMarketCode = TxtUnderlyingMarket.Text;
            selection.OptionsData.Zenvirel_UnderlyingStockCode = TxtUnderlyingStock.Text;

            // The symbol text is looked up by the symbol id read above. If that id stayed -1,
            // Symbol is set only when a row matches -1.
            using (var locCmd = new MySqlCommand(FormWizardCommissioni.DecodeString(235220175, 'h', 1), AppSettings.ConnectionPrimary))
            {
                locCmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(5, 7L, 1083098737), MySqlDbType.Int32)
                {
                    Value = symbolID
                });

                using (var reader = locCmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        selection.Symbol = reader.GetString(0);
                    }
                    reader.Close();
                }
            }

            OptionChain chain = null;
            // The download runs on the UI thread. The form is disabled and shows a wait cursor,
            // and DoEvents lets it repaint before the blocking call.
            Enabled = false;
            Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            try
            {
                chain = feed.GetOptionChain(selection, OptionsChainDownloadFlags.Calls | OptionsChainDownloadFlags.Puts, null, null);
            }
            catch (Exception exc)
            {
                // A failed download is only logged and leaves chain null, which leads to the
                // message shown below.
                Logger.SymbolManager.Error(exc);
            }
            finally
            {
                Enabled = true;
                Cursor = Cursors.Default;
            }

            if (chain == null)
            {
                beeDialogs.ShowTaskMessage(FormsCommon.ResourceText32(), FormsCommon.ResourceText28(), true, null);
                return;
            }

            using (var chainForm = new OptionChainForm2(chain))
            {
                chainForm.ShowDialog();
            }
        }

        /// <summary>
        /// This runs one statement for a record id inside its own transaction. It returns true only
        /// when the commit succeeded and at least one row was affected. An id below 1, or a
        /// connection that is null or not open, returns false without any database access.
        /// </summary>
        public static bool ExecuteInTransaction(int id)
        {
            if (id < 1)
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
            MySqlParameter ownerParam = null;
            var done = false;
            var rows = 0;

            // The access check picks between two statements. Only the second one gets the current
            // user's id as an extra parameter, which is added inside the transaction.
            if (BrokerAssignmentForm.IsAccessAllowed(916, 917))
            {
                sql = BrokerCostsWizardForm.DecodeString(1329796315, 'ì', 8);
            }
            else
            {
                sql = BrokerCostsWizardForm.DecodeString(1329796287, '\u00A0', 2);
                ownerParam = new MySqlParameter(FormWizardCommissioni.DecodeString(235219363, '%', 6), MySqlDbType.Int32)
                {
                    Value = UserInfo.SymbolManagerID
                };
            }

            using (var locT = new POTransaction(AppSettings.ConnectionPrimary))
            {
                try
                {
                    using (var locCmd = new MySqlCommand(sql, AppSettings.ConnectionPrimary))
                    {
                        locCmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(1, 14L, 1083098741), MySqlDbType.Int32)
                        {
                            Value = id
                        });
                        if (ownerParam != null)
                        {
                            locCmd.Parameters.Add(ownerParam);
                        }
                        // Rows is only read when done is true, so a failed statement cannot turn
                        // into a true result.
                        rows = locCmd.ExecuteNonQuery();
                    }

                    locT.Commit();
                    done = true;
                }
                catch (Exception exc)
                {
                    locT.Rollback();
                    Logger.SymbolManager.Error(exc);
                }
            }

            if (!done)
            {
                return false;
            }

            return rows > 0;
        }

        /// <summary>
        /// The connection is checked before the id, so a new record (id below 1) counts as owned
        /// only when the connection is open. With no connection the result is false even for a new
        /// record.
        /// </summary>
        public static bool IsOwnedByCurrentUser(int id)
        {
            if (AppSettings.ConnectionPrimary == null)
            {
                return false;
            }

            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return false;
            }

            if (id < 1)
            {
                return true;
            }

            // A user who passes this access check counts as the owner of every record.
            if (BrokerAssignmentForm.IsAccessAllowed(639, 638))
            {
                return true;
            }

            // If no row matches, owner stays -1 and the result is false unless the current user's
            // id is itself -1.
            var owner = -1;

            using (var locCmd = new MySqlCommand(DataFeedForm.DecodeString(1, 5L, 1083098109), AppSettings.ConnectionPrimary))
            {
                locCmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(8, 14L, 1083098748), MySqlDbType.Int32)
                {
                    Value = id
                });

                using (var reader = locCmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        owner = reader.GetInt32(0);
                    }
                    reader.Close();
                }
            }

            return owner == UserInfo.SymbolManagerID;
        }

        /// <summary>
        /// This sets a record's owner inside its own transaction and returns true only when the
        /// commit succeeded and at least one row changed. An ownerID below 1 falls back to the
        /// current user, so SetRecordOwner(5) assigns the current user while SetRecordOwner(5, 12)
        /// assigns 12.
        /// </summary>
        public static bool SetRecordOwner(int id, int ownerID = -1)
        {
            if (id < 1)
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

            // Without the required access no statement runs and the result is false.
            if (!BrokerAssignmentForm.IsAccessAllowed(766, 767))
            {
                return false;
            }

            var done = false;
            var rows = 0;
            var owner = ownerID >= 1 ? ownerID : UserInfo.SymbolManagerID;

            using (var locT = new POTransaction(AppSettings.ConnectionPrimary))
            {
                try
                {
                    using (var locCmd = new MySqlCommand(FormWizardCommissioni.DecodeString(235219999, '\u0002', 3), AppSettings.ConnectionPrimary))
                    {
                        locCmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(5, 14L, 1083098737), MySqlDbType.Int32)
                        {
                            Value = id
                        });
                        locCmd.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219373, '\u00A0', 8), MySqlDbType.Int32)
                        {
                            Value = owner
                        });
                        rows = locCmd.ExecuteNonQuery();
                    }

                    locT.Commit();
                    done = true;
                }
                catch (Exception exc)
                {
                    locT.Rollback();
                    Logger.SymbolManager.Error(exc);
                }
            }

            if (!done)
            {
                return false;
            }

            return rows > 0;
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container holds StyleManagerAmbient1, so disposing it releases that
            // component along with the form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This builds the layout by table cell (column, row). Only CmdSave and CmdOptionChain get
        /// Click handlers. CmdCancel closes the dialog through its DialogResult of Cancel, with no
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(OptionChainForm));
            PanelMain = new PanelEx();
            TableLayout = new beeTableLayoutPanel();
            TxtInfo2 = new Label();
            LblMarket = new Label();
            LblUnderlyingMarket = new Label();
            LblUnderlyingStock = new Label();
            LblBrokerCosts = new Label();
            TxtUnderlyingMarket = new TextBoxX();
            TxtUnderlyingStock = new TextBoxX();
            CmbBrokerCosts = new ComboBoxEx();
            CmdSave = new ButtonX();
            CmdCancel = new ButtonX();
            CmbMarket = new ComboBoxEx();
            CmdOptionChain = new ButtonX();
            LblInfo1 = new Label();
            LblInfo2 = new Label();
            ChkEnabled = new CheckBoxX();
            StyleManagerAmbient1 = new StyleManagerAmbient(components);
            PanelMain.SuspendLayout();
            TableLayout.SuspendLayout();
            SuspendLayout();

            PanelMain.CanvasColor = Color.Empty;
            PanelMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            PanelMain.Controls.Add(TableLayout);
            PanelMain.DisabledBackColor = Color.Empty;
            resources.ApplyResources(PanelMain, ComboBoxHelpers.GetCachedString('Ç', 6, 1185775370, null));
            PanelMain.Name = ComboBoxHelpers.GetCachedString('"', 6, 1185775370, null);
            PanelMain.Style.Alignment = StringAlignment.Center;
            PanelMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            PanelMain.Style.Border = eBorderType.SingleLine;
            PanelMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            PanelMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            PanelMain.Style.GradientAngle = 90;

            resources.ApplyResources(TableLayout, ComboBoxHelpers.GetCachedString('\u0019', 8, 1185775407, null));
            TableLayout.Controls.Add(TxtInfo2, 1, 1);
            TableLayout.Controls.Add(LblMarket, 1, 2);
            TableLayout.Controls.Add(LblUnderlyingMarket, 1, 3);
            TableLayout.Controls.Add(LblUnderlyingStock, 1, 4);
            TableLayout.Controls.Add(LblBrokerCosts, 1, 5);
            TableLayout.Controls.Add(TxtUnderlyingMarket, 3, 3);
            TableLayout.Controls.Add(TxtUnderlyingStock, 3, 4);
            TableLayout.Controls.Add(CmbBrokerCosts, 3, 5);
            TableLayout.Controls.Add(CmdSave, 3, 8);
            TableLayout.Controls.Add(CmdCancel, 4, 8);
            TableLayout.Controls.Add(CmbMarket, 3, 2);
            TableLayout.Controls.Add(CmdOptionChain, 1, 8);
            TableLayout.Controls.Add(LblInfo1, 1, 7);
            TableLayout.Controls.Add(LblInfo2, 1, 6);
            TableLayout.Controls.Add(ChkEnabled, 3, 6);
            TableLayout.Name = ComboBoxHelpers.GetCachedString('\u0095', 6, 1185775393, null);

            resources.ApplyResources(TxtInfo2, ComboBoxHelpers.GetCachedString('å', 8, 1185775360, null));
            TableLayout.SetColumnSpan(TxtInfo2, 4);
            TxtInfo2.Name = ComboBoxHelpers.GetCachedString('*', 8, 1185775360, null);

            resources.ApplyResources(LblMarket, SymbolManager2.DataManagerExt.ResolveText(1, 9, null, 62028821));
            TableLayout.SetColumnSpan(LblMarket, 2);
            LblMarket.Name = SymbolManager2.DataManagerExt.ResolveText(6, 11, null, 62028818);

            resources.ApplyResources(LblUnderlyingMarket, BrokerCostsWizardForm.DecodeString(1329795980, '\u0004', 1));
            TableLayout.SetColumnSpan(LblUnderlyingMarket, 2);
            LblUnderlyingMarket.Name = BrokerCostsWizardForm.DecodeString(1329795977, '^', 4);

            resources.ApplyResources(LblUnderlyingStock, SymbolManager2.DataManagerExt.ResolveText(4, 15, null, 62029169));
            TableLayout.SetColumnSpan(LblUnderlyingStock, 2);
            LblUnderlyingStock.Name = SymbolManager2.DataManagerExt.ResolveText(5, 11, null, 62029168);

            resources.ApplyResources(LblBrokerCosts, SymbolManager2.DataManagerExt.ResolveText(2, 8, null, 62028940));
            TableLayout.SetColumnSpan(LblBrokerCosts, 2);
            LblBrokerCosts.Name = SymbolManager2.DataManagerExt.ResolveText(4, 12, null, 62028938);

            TxtUnderlyingMarket.BackColor = Color.White;
            TxtUnderlyingMarket.Border.Class = BrokerCostsWizardForm.DecodeString(1329795988, '.', 5);
            TxtUnderlyingMarket.Border.CornerType = eCornerType.Square;
            TableLayout.SetColumnSpan(TxtUnderlyingMarket, 2);
            TxtUnderlyingMarket.DisabledBackColor = Color.White;
            resources.ApplyResources(TxtUnderlyingMarket, SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683347, 24, 31, 6));
            TxtUnderlyingMarket.ForeColor = Color.Black;
            TxtUnderlyingMarket.Name = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683344, 21, 28, 5);
            TxtUnderlyingMarket.PreventEnterBeep = true;

            TxtUnderlyingStock.BackColor = Color.White;
            TxtUnderlyingStock.Border.Class = BrokerCostsWizardForm.DecodeString(1329795991, 'Ð', 6);
            TxtUnderlyingStock.Border.CornerType = eCornerType.Square;
            TableLayout.SetColumnSpan(TxtUnderlyingStock, 2);
            TxtUnderlyingStock.DisabledBackColor = Color.White;
            resources.ApplyResources(TxtUnderlyingStock, MainForm2.DecodeString(null, 7, 1025424277, 0));
            TxtUnderlyingStock.ForeColor = Color.Black;
            TxtUnderlyingStock.Name = MainForm2.DecodeString(null, 5, 1025424285, 8);
            TxtUnderlyingStock.PreventEnterBeep = true;

            TableLayout.SetColumnSpan(CmbBrokerCosts, 2);
            CmbBrokerCosts.DisplayMember = FormWizardCommissioni.DecodeString(235219240, '@', 2);
            resources.ApplyResources(CmbBrokerCosts, SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683344, 1, 6, 0));
            CmbBrokerCosts.DrawMode = DrawMode.OwnerDrawFixed;
            CmbBrokerCosts.DropDownStyle = ComboBoxStyle.DropDownList;
            CmbBrokerCosts.ForeColor = Color.Black;
            CmbBrokerCosts.FormattingEnabled = true;
            CmbBrokerCosts.Name = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683347, 7, 21, 3);
            CmbBrokerCosts.Style = eDotNetBarStyle.StyleManagerControlled;

            CmdSave.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(CmdSave, BrokerCostsWizardForm.DecodeString(1329795163, '\u009A', 7));
            CmdSave.Name = BrokerCostsWizardForm.DecodeString(1329795167, '\u008F', 3);
            CmdSave.Style = eDotNetBarStyle.StyleManagerControlled;
            CmdSave.Click += CmdSave_Click;

            CmdCancel.AccessibleRole = AccessibleRole.PushButton;
            CmdCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(CmdCancel, ComboBoxHelpers.GetCachedString('½', 1, 1185775539, null));
            CmdCancel.Name = ComboBoxHelpers.GetCachedString('\u0002', 1, 1185775539, null);
            CmdCancel.Style = eDotNetBarStyle.StyleManagerControlled;

            TableLayout.SetColumnSpan(CmbMarket, 2);
            CmbMarket.DisplayMember = FormWizardCommissioni.DecodeString(235219234, ']', 8);
            resources.ApplyResources(CmbMarket, FormWizardCommissioni.DecodeString(235219025, 'ñ', 5));
            CmbMarket.DrawMode = DrawMode.OwnerDrawFixed;
            CmbMarket.DropDownStyle = ComboBoxStyle.DropDownList;
            CmbMarket.ForeColor = Color.Black;
            CmbMarket.FormattingEnabled = true;
            CmbMarket.Name = FormWizardCommissioni.DecodeString(235219036, '¹', 8);
            CmbMarket.Style = eDotNetBarStyle.StyleManagerControlled;

            CmdOptionChain.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(CmdOptionChain, BrokerCostsWizardForm.DecodeString(1329795104, '$', 1));
            CmdOptionChain.Name = BrokerCostsWizardForm.DecodeString(1329795104, '\u0098', 1);
            CmdOptionChain.Style = eDotNetBarStyle.StyleManagerControlled;
            CmdOptionChain.Click += CmdOptionChain_Click;

            resources.ApplyResources(LblInfo1, SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683264, 25, 29, 8));
            TableLayout.SetColumnSpan(LblInfo1, 4);
            LblInfo1.Name = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683275, 0, 10, 3);

            resources.ApplyResources(LblInfo2, SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683273, 9, 24, 4));
            TableLayout.SetColumnSpan(LblInfo2, 2);
            LblInfo2.Name = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683279, 22, 6, 2);

            ChkEnabled.BackgroundStyle.CornerType = eCornerType.Square;
            TableLayout.SetColumnSpan(ChkEnabled, 2);
            resources.ApplyResources(ChkEnabled, SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683658, 3, 17, 3));
            ChkEnabled.Name = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683649, 10, 3, 8);
            ChkEnabled.Style = eDotNetBarStyle.StyleManagerControlled;

            resources.ApplyResources(this, DataFeedForm.DecodeString(3, 6L, 1083098749));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(PanelMain);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = FormWizardCommissioni.DecodeString(235220053, 'í', 3);
            PanelMain.ResumeLayout(false);
            TableLayout.ResumeLayout(false);
            TableLayout.PerformLayout();
            ResumeLayout(false);
        }
    }
}
