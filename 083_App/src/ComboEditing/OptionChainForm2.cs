/*
 * Edits one option chain record for a security in a modal dialog and offers static helpers that
 * act on chain rows by id. The constructor fills the market and broker-costs lists first, then
 * loads the stored row, so the stored values can be selected in those lists. When the restriction
 * flag is set, the market and symbol fields are disabled. BtnOK_Click has two paths: an
 * unrestricted save that inserts or updates the chain and writes update requests in one
 * transaction, and a restricted save that only changes the broker-costs assignment.
 * LoadOptionChain_Click builds a SymbolSelection from the security row and the current field
 * values, asks a connected data feed for the listed chain, and shows the result. Every database
 * path reads the shared ConnectionHolder.Connection and returns early when it is null or not open.
 */
namespace ComboEditing
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using calneVo;
    using DataFeed;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.Metro;
    using MySql.Data.MySqlClient;
    using SymbolManagerConnector;
    using SymbolManager2.Resources.Forms;

    /// <summary>
    /// Modal dialog. After it closes, the caller reads DialogResult, which is OK only after a save
    /// or an unchanged restricted confirm, and ChainId, which holds the key of a newly inserted
    /// chain.
    /// </summary>
    internal sealed class OptionChainForm2 : MetroForm
    {
        #region Member Variables

        /// <summary>
        /// A value below 1 means a new chain, and 1 or more means an existing row.
        /// InsertOptionChain replaces it with the inserted key, and BtnOK_Click restores the
        /// previous value when the transaction rolls back.
        /// </summary>
        int OptionChainID;
        /// <summary>
        /// Key of the security the chain belongs to. BtnOK_Click does nothing while it is below 1.
        /// </summary>
        int SecurityID;
        /// <summary>
        /// When true, OK skips the chain insert or update and only rewrites the broker-costs
        /// assignment, and only when the selection changed.
        /// </summary>
        bool RestrictionFlag;
        /// <summary>
        /// Broker-costs id as loaded from the database, or -1 when none was found. The restricted
        /// save compares the combo selection with it to decide whether anything must be written.
        /// </summary>
        int BrokerCostsID;

        /// <summary>
        /// Owns styleManager1, so Dispose releases it along with the form.
        /// </summary>
        IContainer components;
        PanelEx panelEx1;
        beeUI.beeTableLayoutPanel tableLayoutPanel1;
        Label lbl_Broker;
        Label lbl_Market;
        Label symbolLbl;
        Label dataFeedSymbolLbl;
        Label lbl_BrokerCosts;
        Label lbl_Option;
        Label lbl_Info;
        TextBoxX TxtSymbol;
        TextBoxX txtDataFeedSymbol;
        ComboBoxEx cmb_Market;
        ComboBoxEx cmbBrokerCosts;
        ButtonX btnOK;
        ButtonX btnCancel;
        ButtonX btnLoadOptionChain;
        CheckBoxX chkMarkOfAConstantPriceEveryDay;
        StyleManagerAmbient styleManager1;

        #endregion

        #region Constructor

        public OptionChainForm2(int optionChainId, int securityId, string brokerName, bool restrictionFlag)
        {
            // Each key starts at -1, the "no row" marker. OptionChainID and SecurityID are
            // overwritten from the arguments below, and BrokerCostsID keeps -1 unless
            // LoadOptionChainData finds a value.
            this.OptionChainID = -1;
            this.SecurityID = -1;
            this.BrokerCostsID = -1;

            // Every control must exist before the lines below set text, fill lists or change
            // Enabled.
            LoadInternalComponents();

            // The icon is read from a file under the application base directory. The folder and
            // file name come from resource strings.
            this.Icon = new Icon(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SymbolManager2.Properties.Resources.DecodeString(2042843744, null, 8), ComboItemLookup.DecodeString(0, 1083013950, 12)));
            lbl_Broker.Text = brokerName;

            this.OptionChainID = optionChainId;
            this.SecurityID = securityId;
            // The order matters here. LoadLists fills the market list and selects its first entry,
            // and LoadComboItems fills the broker-costs list. Only then can LoadOptionChainData
            // select the stored market and costs, because SelectMarket and SelectItemByValue can
            // only pick items that are already in the lists.
            LoadLists();
            TxtSymbol.Text = string.Empty;
            txtDataFeedSymbol.Text = string.Empty;
            ComboItemHelper.LoadComboItems(cmbBrokerCosts);
            LoadOptionChainData();

            // The restriction is applied after loading, so the stored values still appear in the
            // disabled fields. The broker-costs combo and the checkbox stay editable in both
            // modes.
            this.RestrictionFlag = restrictionFlag;
            cmb_Market.Enabled = !restrictionFlag;
            TxtSymbol.Enabled = !restrictionFlag;
            txtDataFeedSymbol.Enabled = !restrictionFlag;

            // Hands the five editable controls, together with the OK and Cancel buttons, to
            // ControlKeyBinder.
            new ControlKeyBinder(new List<Control>()
            {
                cmb_Market, TxtSymbol, txtDataFeedSymbol, cmbBrokerCosts, chkMarkOfAConstantPriceEveryDay
            }, btnOK, btnCancel);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Holds the inserted key after a successful insert, the pre-save value after a failed
        /// save, and the constructor argument when nothing was saved.
        /// </summary>
        public int ChainId
        {
            get { return OptionChainID; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fills cmb_Market from OblaRel.OblaRel.DerivateMarkets and widens the drop-down so the
        /// longest market name fits.
        /// </summary>
        void LoadLists()
        {
            try
            {
                var maxWidth = 0;
                // BeginUpdate stops repainting while items are added. The finally block calls
                // EndUpdate even if the enumeration throws, so the combo is not left frozen.
                cmb_Market.BeginUpdate();
                cmb_Market.Items.Clear();

                foreach (string market in OblaRel.OblaRel.DerivateMarkets)
                {
                    cmb_Market.Items.Add(market);
                    Size size = TextRenderer.MeasureText(market, this.Font);
                    // Each name is measured with the form's font, so the width tracks the font
                    // actually used to draw the list.
                    maxWidth = Math.Max(maxWidth, size.Width);
                }

                // Starting from the box width keeps the drop-down at least as wide as the box. For
                // example, with a 120-pixel box, a widest name of 150 pixels and a 17-pixel scroll
                // bar, the drop-down becomes 150 + 17 + 8 = 175 pixels.
                cmb_Market.DropDownWidth = cmb_Market.Width;
                if (maxWidth > cmb_Market.Width)
                    cmb_Market.DropDownWidth = maxWidth + SystemInformation.VerticalScrollBarWidth + 8;
                // Preselecting the first market means a new chain has a market even if the user
                // never opens the list. With an empty list there is no selection, and
                // GetSelectedMarket returns null.
                if (cmb_Market.Items.Count > 0)
                    cmb_Market.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the dialog still opens, possibly with a
                // partial list.
                zalneBex.Logger.SymbolManager.Error(ex);
            }
            finally
            {
                cmb_Market.EndUpdate();
            }
        }

        /// <summary>
        /// For a new chain (id below 1) or a closed connection this returns at once, leaving the
        /// symbol fields blank, the first market selected and BrokerCostsID at -1.
        /// </summary>
        void LoadOptionChainData()
        {
            if (OptionChainID < 1 || ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
                return;

            // Cleared again so a value from an earlier load cannot survive when the first query
            // finds no row.
            BrokerCostsID = -1;
            // The first query takes SecurityID and a ComputeKey value. Only the first row is read,
            // and its first column becomes BrokerCostsID.
            using (MySqlCommand command = new MySqlCommand(FormLegend.DecodeString(2, 5L, null, 539262999), ConnectionHolder.Connection))
            {
                command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(6, 376851674, null), MySqlDbType.Int32) { Value = SecurityID });
                command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(1, 376851568, null), MySqlDbType.Int32) { Value = BrokerEditForm.ComputeKey(983, 916) });
                using (var reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        BrokerCostsID = reader.GetInt32(0);
                    }
                    reader.Close();
                }
            }

            // The second query reads the chain row by OptionChainID. It uses column 3 for the
            // market, 4 for the underlying market text, 7 or else 5 for the data feed text, 6 for
            // the fallback broker costs and 8 for the flag.
            using (MySqlCommand command = new MySqlCommand(FormLegend.DecodeString(4, 0L, null, 539263079), ConnectionHolder.Connection))
            {
                command.Parameters.Add(new MySqlParameter(FrmDataLogin.DecodeString(1857193027, 3, typeof(RecordLoader.RecordRow), 2), MySqlDbType.Int32) { Value = OptionChainID });

                using (var reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // SelectMarket keeps the current selection, the first market, when the
                        // stored text is empty or not in the list.
                        SelectMarket(reader.GetString(3));

                        if (!reader.IsDBNull(4))
                        {
                            TxtSymbol.Text = reader.GetString(4);
                        }

                        // Column 7 takes precedence over column 5. When both are set, column 7 is
                        // shown; when column 7 is null and column 5 is not, column 5 is shown;
                        // when both are null, the box stays empty.
                        if (!reader.IsDBNull(7))
                        {
                            txtDataFeedSymbol.Text = reader.GetString(7);
                        }
                        else if (!reader.IsDBNull(5))
                        {
                            txtDataFeedSymbol.Text = reader.GetString(5);
                        }

                        // Column 6 is used only when the first query found no row, so a value from
                        // the first query takes precedence.
                        if (BrokerCostsID < 0)
                        {
                            BrokerCostsID = reader.GetInt32(6);
                        }

                        // This selection becomes the baseline that the restricted save compares
                        // against BrokerCostsID.
                        ComboItemHelper.SelectItemByValue(cmbBrokerCosts, BrokerCostsID);

                        // A null or 0 in column 8 leaves the box unchecked. Any nonzero value,
                        // such as 1 or 2, checks it.
                        short markOfAConstantPriceEveryDay = 0;
                        if (!reader.IsDBNull(8))
                        {
                            markOfAConstantPriceEveryDay = reader.GetInt16(8);
                        }
                        chkMarkOfAConstantPriceEveryDay.Checked = markOfAConstantPriceEveryDay != 0;
                    }
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// The stored market must match a list item exactly, because Items.IndexOf compares with
        /// Equals.
        /// </summary>
        void SelectMarket(string market)
        {
            if (string.IsNullOrEmpty(market))
                return;

            int index = cmb_Market.Items.IndexOf(market);
            if (index >= 0)
                cmb_Market.SelectedIndex = index;
        }

        /// <summary>
        /// Returns null when nothing is selected, and that null is then passed as the market
        /// parameter value on insert or update. The list is DropDownList, so any non-null result is
        /// one of the loaded market names.
        /// </summary>
        string GetSelectedMarket()
        {
            return cmb_Market.SelectedItem as string;
        }

        /// <summary>
        /// Saves the dialog. The unrestricted path writes the chain row and the update requests;
        /// the restricted path writes only the broker-costs change. The dialog closes with OK only
        /// after a successful save or an unchanged restricted selection.
        /// </summary>
        void BtnOK_Click(object sender, EventArgs e)
        {
            // Without a security or an open connection the click has no effect, and the dialog
            // stays open.
            if (SecurityID < 1 || ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
                return;

            if (!RestrictionFlag)
            {
                // A blank text box leaves these as null instead of passing an empty string as the
                // parameter value.
                object underlyingMarket = null;
                object underlyingStock = null;

                if (!string.IsNullOrEmpty(TxtSymbol.Text))
                {
                    underlyingMarket = TxtSymbol.Text;
                }

                if (!string.IsNullOrEmpty(txtDataFeedSymbol.Text))
                {
                    underlyingStock = txtDataFeedSymbol.Text;
                }

                bool isSaved = false;
                // Kept so a rollback can restore the id. After the commit it also decides whether
                // a grid entry is needed, because an insert replaces OptionChainID.
                int previousOptionChainId = OptionChainID;
                // The chain write and the update requests share one transaction, so the commit
                // runs only after every step has succeeded.
                using (var transaction = new POTransaction(ConnectionHolder.Connection))
                {
                    try
                    {
                        // An existing id updates that row. Otherwise InsertOptionChain adds a row
                        // and sets OptionChainID to its key.
                        if (OptionChainID >= 1)
                        {
                            UpdateOptionChain(underlyingMarket, underlyingStock);
                        }
                        else
                        {
                            InsertOptionChain(underlyingMarket, underlyingStock);
                        }

                        // Written after the chain row and inside the same transaction, so a
                        // failure here also undoes the insert or update.
                        InsertSecurityUpdateRequests();
                        transaction.Commit();
                        isSaved = true;
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        // An insert may already have replaced OptionChainID with a key that the
                        // rollback removed. Restoring the old value keeps ChainId consistent and
                        // lets a retry insert again.
                        OptionChainID = previousOptionChainId;
                        zalneBex.Logger.SymbolManager.Error(ex);
                        // The error is shown and isSaved stays false, so the dialog stays open for
                        // another attempt.
                        beeUI.beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.MessageCaption(), string.Format(SymbolManager2.Resources.NewSecurities.Common.SaveErrorFormat(), Extensions.ExtendedMessage(ex, -1)), true, null);
                    }
                }

                if (isSaved)
                {
                    // Only a chain that was new before the save gets a broker grid entry, and it
                    // uses the freshly inserted key.
                    if (previousOptionChainId < 1)
                        BrokerGridPanel.AddOptionEntry(BrokerGridPanel.BrokersColumns.ZENVIREL, SecurityID, OptionChainID);
                    DialogResult = DialogResult.OK;
                    Close();
                }
                return;
            }

            // Restricted path: only the broker-costs selection can change.
            int brokerCostsId = ComboItemHelper.GetSelectedValue(cmbBrokerCosts);
            // With no valid selection (below 1) nothing is written and the dialog stays open.
            if (brokerCostsId < 1)
                return;

            // An unchanged selection skips the database and falls through to close with OK.
            if (brokerCostsId != BrokerCostsID)
            {
                bool isSaved = false;
                using (var transaction = new POTransaction(ConnectionHolder.Connection))
                {
                    try
                    {
                        // Two statements run in one transaction. The first takes SecurityID and a
                        // ComputeKey value; the second takes SecurityID, UserInfo.SymbolManagerID
                        // and the chosen broker-costs id.
                        using (var command = new MySqlCommand(BrokerCostForm.DecodeString(5, 9L, 1351610299), ConnectionHolder.Connection))
                        {
                            command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(3, 376851679, null), MySqlDbType.Int32) { Value = SecurityID });
                            command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(1, 376851568, null), MySqlDbType.Int32) { Value = BrokerEditForm.ComputeKey(158, 221) });
                            command.ExecuteNonQuery();
                        }

                        using (var command = new MySqlCommand(FrmDataLogin.DecodeString(1857193866, 1, typeof(RowStateHelper), 8), ConnectionHolder.Connection))
                        {
                            command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(0, 376851676, null), MySqlDbType.Int32) { Value = SecurityID });
                            command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(7, 376851574, null), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                            command.Parameters.Add(new MySqlParameter(FormLegend.DecodeString(1, 12L, null, 539264531), MySqlDbType.Int32) { Value = brokerCostsId });
                            command.ExecuteNonQuery();
                        }

                        transaction.Commit();
                        isSaved = true;
                    }
                    catch (Exception ex)
                    {
                        // Unlike the unrestricted path, no id needs restoring here, because this
                        // path never changes OptionChainID.
                        transaction.Rollback();
                        zalneBex.Logger.SymbolManager.Error(ex);
                        beeUI.beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.MessageCaption(), string.Format(SymbolManager2.Resources.NewSecurities.Common.SaveErrorFormat(), Extensions.ExtendedMessage(ex, -1)), true, null);
                    }
                }

                // After a failed save the dialog stays open. Success continues to the shared close
                // below.
                if (!isSaved)
                    return;
            }

            // Reached only in restricted mode, either after a committed change or when the
            // selection equals BrokerCostsID.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Called only from BtnOK_Click inside its transaction. An exception here propagates to
        /// that method's rollback.
        /// </summary>
        void InsertOptionChain(object underlyingMarket, object underlyingStock)
        {
            string query = ColumnMappingWizard.DecodeString(4, null, 1188771243);
            // The data feed text is split on ';' with empty entries removed, and the first part
            // becomes the stock code. For example, "AAA;BBB" gives "AAA", while ";;", an empty box
            // or null give an empty string. The full text is still passed separately below.
            string[] stockCodes = (underlyingStock as string)?.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            string stockCode = stockCodes != null && stockCodes.Length > 0 ? stockCodes[0] : string.Empty;

            using (var command = new MySqlCommand(query, ConnectionHolder.Connection))
            {
                // Besides the form's values, the insert carries a ComputeKey value and SecurityID,
                // neither of which the update sends.
                command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(5, 376851572, null), MySqlDbType.Int32) { Value = BrokerEditForm.ComputeKey(850, 785) });
                command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(7, 376851675, null), MySqlDbType.Int32) { Value = SecurityID });
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Properties.Resources.DecodeString(2042844883, null, 0), MySqlDbType.String) { Value = GetSelectedMarket() });
                command.Parameters.Add(new MySqlParameter(FrmDataLogin.DecodeString(1857191938, 11, typeof(ContractEditForm), 0), MySqlDbType.String) { Value = underlyingMarket });
                command.Parameters.Add(new MySqlParameter(BrokerCostForm.DecodeString(5, 11L, 1351610305), MySqlDbType.String) { Value = stockCode });
                // The broker-costs id is read from the combo at save time, not from BrokerCostsID.
                command.Parameters.Add(new MySqlParameter(FormLegend.DecodeString(7, 15L, null, 539264533), MySqlDbType.Int32) { Value = ComboItemHelper.GetSelectedValue(cmbBrokerCosts) });
                command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(7, 376850546, null), MySqlDbType.String) { Value = underlyingStock });
                // The checkbox is stored as a short, 1 when checked and 0 otherwise, the same
                // encoding LoadOptionChainData reads back from column 8.
                command.Parameters.Add(new MySqlParameter(ColumnMappingWizard.DecodeString(5, null, 1188770412), MySqlDbType.Int16) { Value = (short)(chkMarkOfAConstantPriceEveryDay.Checked ? 1 : 0) });
                command.ExecuteNonQuery();
                // The new row's key becomes the form's OptionChainID, which ChainId returns after
                // the dialog closes and which the grid entry added after the commit in BtnOK_Click
                // uses.
                OptionChainID = (int)command.LastInsertedId;
            }
        }

        /// <summary>
        /// Writes the same form values as the insert, keyed by OptionChainID, which stays
        /// unchanged. It runs inside BtnOK_Click's transaction.
        /// </summary>
        void UpdateOptionChain(object underlyingMarket, object underlyingStock)
        {
            string query = FrmDataLogin.DecodeString(1857192178, 11, typeof(OptionChainForm2), 7);
            // Uses the same split rule as the insert, so both paths derive an identical stock code
            // from the same text.
            string[] stockCodes = (underlyingStock as string)?.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            string stockCode = stockCodes != null && stockCodes.Length > 0 ? stockCodes[0] : string.Empty;

            using (var command = new MySqlCommand(query, ConnectionHolder.Connection))
            {
                command.Parameters.Add(new MySqlParameter(FrmDataLogin.DecodeString(1857193033, 10, typeof(BrokerGridPanel.ClearFilter), 8), MySqlDbType.Int32) { Value = OptionChainID });
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Properties.Resources.DecodeString(2042844884, null, 7), MySqlDbType.String) { Value = GetSelectedMarket() });
                command.Parameters.Add(new MySqlParameter(FrmDataLogin.DecodeString(1857191937, 2, typeof(CommissionEntryForm), 3), MySqlDbType.String) { Value = underlyingMarket });
                command.Parameters.Add(new MySqlParameter(BrokerCostForm.DecodeString(2, 3L, 1351610310), MySqlDbType.String) { Value = stockCode });
                command.Parameters.Add(new MySqlParameter(FormLegend.DecodeString(6, 11L, null, 539264532), MySqlDbType.Int32) { Value = ComboItemHelper.GetSelectedValue(cmbBrokerCosts) });
                command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(1, 376850548, null), MySqlDbType.String) { Value = underlyingStock });
                command.Parameters.Add(new MySqlParameter(ColumnMappingWizard.DecodeString(2, null, 1188770411), MySqlDbType.Int16) { Value = (short)(chkMarkOfAConstantPriceEveryDay.Checked ? 1 : 0) });
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes one request row per security id returned by SecurityGridPanel2.LoadIds for this
        /// security. The 'as' cast treats any result that is not a HashSet&lt;int&gt; as empty, and
        /// an empty or missing set writes nothing.
        /// </summary>
        void InsertSecurityUpdateRequests()
        {
            var securityIds = SecurityGridPanel2.LoadIds(SecurityID) as HashSet<int>;
            if (securityIds == null || securityIds.Count < 1)
                return;

            // One command is prepared once and executed per id. Only idParameter changes between
            // runs, so the other three values, including the timestamp taken once from
            // GetCurrentTime, are identical on every row. For example, three ids give three
            // executions with the same time.
            using (var command = new MySqlCommand(BrokerCostForm.DecodeString(6, 15L, 1351609083), ConnectionHolder.Connection))
            {
                var idParameter = new MySqlParameter(FormLegend.DecodeString(2, 11L, null, 539264671), MySqlDbType.Int32);
                command.Parameters.Add(new MySqlParameter(BrokerCostForm.DecodeString(2, 14L, 1351608836), MySqlDbType.String) { Value = FrmDataLogin.DecodeString(1857193015, 8, typeof(SymbolSelectionForm.ExpiryComparers), 6) });
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Properties.Resources.DecodeString(2042843698, null, 0), MySqlDbType.String) { Value = ComboItemLookup.DecodeString(7, 1083014711, 25) });
                command.Parameters.Add(new MySqlParameter(FormLegend.DecodeString(6, 7L, null, 539264649), MySqlDbType.DateTime) { Value = PurchaseOrderControl.GetCurrentTime(768, 791) });
                command.Parameters.Add(idParameter);

                // The ids come from a HashSet, so no security receives two requests in one save.
                foreach (int securityId in securityIds)
                {
                    idParameter.Value = securityId;
                    command.ExecuteNonQuery();
                }
            }
        }

        #region Load
        /// <summary>
        /// Fetches the listed option chain for this security from a data feed and shows it. Nothing
        /// is saved to the database here.
        /// </summary>
        void LoadOptionChain_Click(object sender, EventArgs e)
        {
            if (ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
                return;

            IDataFeed df;
            // When no connected feed is found under the key, the connect dialog is shown modally.
            // The dictionary is then queried again below, because that dialog may have added a
            // feed.
            if (!DataManager.ConnectedDataFeeds.TryGetValue(FrmDataLogin.DecodeString(1857193015, 9, typeof(MeasureHelper), 6), out df))
            {
                df = null;
            }

            if (df == null)
            {
                using (var connectForm = new SymbolManager2.Forms.FrmConnectDataFeed())
                {
                    connectForm.ShowDialog();
                }
            }

            if (!DataManager.ConnectedDataFeeds.TryGetValue(FrmDataLogin.DecodeString(1857193015, 5, typeof(FormMarkets), 6), out df))
            {
                df = null;
            }

            // Still no feed after the connect dialog, so the user is told and the load stops.
            if (df == null)
            {
                beeUI.beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.Common.MessageCaption(), SymbolManager2.Resources.Forms.Common.DataFeedNotConnectedMessage(), true, null);
                return;
            }

            // The request starts with the broker costs currently selected in the combo, which may
            // differ from the stored value.
            SymbolSelection sel = new SymbolSelection()
            {
                OptionsData = new OptionsSymbol()
                {
                    BrokerCostsID = ComboItemHelper.GetSelectedValue(cmbBrokerCosts)
                }
            };

            // These -1 defaults remain when the security query returns no row. Style and method
            // then match no case below, so OptionsData keeps its own defaults, and the symbol
            // lookup runs with -1.
            int underlyingSymbolID = -1;
            int styleID = -1;
            int calculationMethodID = -1;

            // Reads the security row by SecurityID: column 2 for the underlying id, 4 for the
            // point value, 5 for the lot size, 6 for the style, 7 for the method and 10 for the
            // tick id.
            using (var command = new MySqlCommand(ParameterNames.DecodeString(1, 376852424, null), ConnectionHolder.Connection))
            {
                command.Parameters.Add(new MySqlParameter(FrmDataLogin.DecodeString(1857193024, 7, typeof(BrokerGridPanel.BrokerDataLoader), 1), MySqlDbType.Int32) { Value = SecurityID });

                using (var reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        underlyingSymbolID = reader.GetInt32(2);
                        sel.OptionsData.PointValue = reader.GetDecimal(4);
                        sel.OptionsData.LotSize = reader.GetDecimal(5);
                        styleID = reader.GetInt32(6);
                        calculationMethodID = reader.GetInt32(7);
                        sel.OptionsData.TickID = reader.GetInt32(10);
                    }
                    reader.Close();
                }
            }

            // Style code 0 maps to American and 1 to European. Any other code leaves Style
            // unchanged.
            switch (styleID)
            {
                case 0:
                    sel.OptionsData.Style = OptionClass.American;
                    break;
                case 1:
                    sel.OptionsData.Style = OptionClass.European;
                    break;
            }

            // Method codes 0 to 5 map to the six methods below. Any other code, including -1,
            // leaves Method unchanged.
            switch (calculationMethodID)
            {
                case 0:
                    sel.OptionsData.Method = OptionCalcMethod.Automatic;
                    break;
                case 1:
                    sel.OptionsData.Method = OptionCalcMethod.BlackScholesMertonModified;
                    break;
                case 2:
                    sel.OptionsData.Method = OptionCalcMethod.Bjerksund;
                    break;
                case 3:
                    sel.OptionsData.Method = OptionCalcMethod.ContinuousNoDividends;
                    break;
                case 4:
                    sel.OptionsData.Method = OptionCalcMethod.BlackScholesMertonAmericanAdjusted;
                    break;
                case 5:
                    sel.OptionsData.Method = OptionCalcMethod.BinomialTree;
                    break;
            }

            // The request uses the current, possibly unsaved, field values rather than the stored
            // row, so edits can be tried before pressing OK.
            sel.OptionsData.Zenvirel_MarketCode = GetSelectedMarket();
            sel.OptionsData.Zenvirel_UnderlyingMarketCode = TxtSymbol.Text;
            sel.OptionsData.Zenvirel_UnderlyingStockCode = txtDataFeedSymbol.Text;

            // Looks up the underlying symbol text by underlyingSymbolID. When no row is found,
            // sel.Symbol keeps whatever SymbolSelection set by default.
            using (var command = new MySqlCommand(FrmDataLogin.DecodeString(1857192415, 5, typeof(GridMainForm), 2), ConnectionHolder.Connection))
            {
                command.Parameters.Add(new MySqlParameter(FrmDataLogin.DecodeString(1857193027, 8, typeof(DataFeedForm.Selectors), 2), MySqlDbType.Int32) { Value = underlyingSymbolID });

                using (var reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        sel.Symbol = reader.GetString(0);
                    }
                    reader.Close();
                }
            }

            object oc = null;
            // The form is disabled and shows a wait cursor. DoEvents lets that repaint happen
            // before GetOptionChain blocks the UI thread.
            Enabled = false;

            Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            try
            {
                oc = df.GetOptionChain(sel, OptionsChainDownloadFlags.Listed, null);
            }
            catch (Exception ex)
            {
                // Failures are only logged. oc stays null, so the user sees the not-found message
                // below rather than an error.
                zalneBex.Logger.SymbolManager.Error(ex);
            }
            finally
            {
                // The finally block restores the form and cursor whether the call succeeded or
                // threw.
                Enabled = true;
                Cursor = Cursors.Default;
            }

            // Any result that is not an OptionChain, including null, is reported as not found.
            if (!(oc is OptionChain))
            {
                beeUI.beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.Common.MessageCaption(), SymbolManager2.Resources.Forms.Common.OptionChainNotFoundMessage(), true, null);
                return;
            }

            // The chain is shown modally in OptionChainForm and disposed when that dialog closes.
            using (var f = new OptionChainForm((OptionChain)oc))
            {
                f.ShowDialog();
            }
        }
        #endregion

        #region Static

        /// <summary>
        /// Returns true only when the statement committed and affected at least one row. It returns
        /// false for an id below 1, a closed connection, an exception (which is logged, with no
        /// dialog shown) or zero affected rows.
        /// </summary>
        public static bool SaveOptionChain(int optionChainId)
        {
            if (optionChainId < 1 || ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
                return false;

            string query = string.Empty;
            MySqlParameter userParameter = null;
            bool isSaved = false;
            int affectedRows = 0;

            // Administrators get a query without the user parameter. Everyone else gets a
            // different query that also takes a ComputeKey value.
            if (FormWizardCommissioni.IsAdministrator(9, 40))
            {
                query = SymbolManager2.Properties.Resources.DecodeString(2042844833, null, 3);
            }
            else
            {
                query = SymbolManager2.Properties.Resources.DecodeString(2042844828, null, 0);
                userParameter = new MySqlParameter(ParameterNames.DecodeString(1, 376851568, null), MySqlDbType.Int32) { Value = BrokerEditForm.ComputeKey(108, 47) };
            }

            using (var transaction = new POTransaction(ConnectionHolder.Connection))
            {
                try
                {
                    using (var command = new MySqlCommand(query, ConnectionHolder.Connection))
                    {
                        command.Parameters.Add(new MySqlParameter(FrmDataLogin.DecodeString(1857193027, optionChainId, typeof(BrokerAccountForm), 2), MySqlDbType.Int32) { Value = optionChainId });
                        if (userParameter != null)
                            command.Parameters.Add(userParameter);
                        affectedRows = command.ExecuteNonQuery();
                    }

                    transaction.Commit();
                    isSaved = true;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                }
            }

            if (!isSaved)
                return false;
            // A committed statement that matched no row, for example an id that does not exist,
            // still returns false.
            return affectedRows > 0;
        }

        /// <summary>
        /// The connection check comes first, so a closed connection returns false even for a new
        /// chain. After that, ids below 1 and administrators return true without a query, and
        /// otherwise the first column of the first row must equal UserInfo.SymbolManagerID.
        /// </summary>
        public static bool IsChainOwner(int optionChainId)
        {
            if (ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
                return false;

            if (optionChainId < 1)
                return true;

            if (FormWizardCommissioni.IsAdministrator(684, 653))
                return true;

            // When the query returns no row, this stays -1 and is compared as is.
            int ownerId = -1;
            using (var command = new MySqlCommand(ComboItemLookup.DecodeString(6, 1083014432, 2), ConnectionHolder.Connection))
            {
                command.Parameters.Add(new MySqlParameter(FrmDataLogin.DecodeString(1857193026, 0, typeof(GridMainForm), 3), MySqlDbType.Int32) { Value = optionChainId });

                using (var reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        ownerId = reader.GetInt32(0);
                    }
                    reader.Close();
                }
            }

            return ownerId == UserInfo.SymbolManagerID;
        }

        /// <summary>
        /// Only administrators can use this. The owner written is userId when it is 1 or more;
        /// otherwise, including the default of -1 and 0, it is a ComputeKey value. It returns true
        /// only after a commit that affected at least one row.
        /// </summary>
        public static bool SaveChainRow(int optionChainId, int userId = -1)
        {
            if (optionChainId < 1 || ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
                return false;

            if (!FormWizardCommissioni.IsAdministrator(976, 1009))
                return false;

            bool isSaved = false;
            int affectedRows = 0;
            int ownerId = userId >= 1 ? userId : BrokerEditForm.ComputeKey(844, 783);

            using (var transaction = new POTransaction(ConnectionHolder.Connection))
            {
                try
                {
                    using (var command = new MySqlCommand(FrmDataLogin.DecodeString(1857192353, 10, typeof(FormHelper.ReaderType), 2), ConnectionHolder.Connection))
                    {
                        command.Parameters.Add(new MySqlParameter(FrmDataLogin.DecodeString(1857193031, 9, typeof(SymbolManager2.Forms.FormLegend), 6), MySqlDbType.Int32) { Value = optionChainId });
                        command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(4, 376851573, null), MySqlDbType.Int32) { Value = ownerId });
                        affectedRows = command.ExecuteNonQuery();
                    }

                    transaction.Commit();
                    isSaved = true;
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and rolled back without a dialog, and the method
                    // returns false.
                    transaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                }
            }

            if (!isSaved)
                return false;
            return affectedRows > 0;
        }

        #endregion

        /// <summary>
        /// Creates and lays out every control. Layout is suspended while properties are set and
        /// resumed once at the end. Text, sizes and positions come from the form's resources, and
        /// the grid cells place labels in column 1, inputs in column 3 and buttons in row 8.
        /// </summary>
        void LoadInternalComponents()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OptionChainForm2));
            this.panelEx1 = new PanelEx();
            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.lbl_Broker = new Label();
            this.lbl_Market = new Label();
            this.symbolLbl = new Label();
            this.dataFeedSymbolLbl = new Label();
            this.lbl_BrokerCosts = new Label();
            this.TxtSymbol = new TextBoxX();
            this.txtDataFeedSymbol = new TextBoxX();
            this.cmbBrokerCosts = new ComboBoxEx();
            this.btnOK = new ButtonX();
            this.btnCancel = new ButtonX();
            this.cmb_Market = new ComboBoxEx();
            this.btnLoadOptionChain = new ButtonX();
            this.lbl_Info = new Label();
            this.lbl_Option = new Label();
            this.chkMarkOfAConstantPriceEveryDay = new CheckBoxX();
            this.styleManager1 = new StyleManagerAmbient(this.components);
            this.panelEx1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // panelEx1
            this.panelEx1.CanvasColor = Color.Empty;
            this.panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tableLayoutPanel1);
            this.panelEx1.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.panelEx1, ComboItemLookup.DecodeString(8, 1083013679, 12));
            this.panelEx1.Name = ComboItemLookup.DecodeString(8, 1083013679, 3);
            this.panelEx1.Style.Alignment = StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // tableLayoutPanel1
            resources.ApplyResources(this.tableLayoutPanel1, SymbolManager2.Properties.Resources.DecodeString(2042843658, null, 5));
            this.tableLayoutPanel1.Controls.Add(this.lbl_Broker, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lbl_Market, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.symbolLbl, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.dataFeedSymbolLbl, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.lbl_BrokerCosts, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.TxtSymbol, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtDataFeedSymbol, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.cmbBrokerCosts, 3, 5);
            this.tableLayoutPanel1.Controls.Add(this.btnOK, 3, 8);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 4, 8);
            this.tableLayoutPanel1.Controls.Add(this.cmb_Market, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnLoadOptionChain, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.lbl_Info, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.lbl_Option, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.chkMarkOfAConstantPriceEveryDay, 3, 6);
            this.tableLayoutPanel1.Name = SymbolManager2.Properties.Resources.DecodeString(2042843659, null, 4);
            // lbl_Broker
            resources.ApplyResources(this.lbl_Broker, ColumnMappingWizard.DecodeString(7, null, 1188771426));
            this.tableLayoutPanel1.SetColumnSpan(this.lbl_Broker, 4);
            this.lbl_Broker.Name = ColumnMappingWizard.DecodeString(3, null, 1188771430);
            // lbl_Market
            resources.ApplyResources(this.lbl_Market, SymbolManager2.Properties.Resources.DecodeString(2042844136, null, 8));
            this.tableLayoutPanel1.SetColumnSpan(this.lbl_Market, 2);
            this.lbl_Market.Name = SymbolManager2.Properties.Resources.DecodeString(2042844133, null, 5);
            // symbolLbl
            resources.ApplyResources(this.symbolLbl, ParameterNames.DecodeString(3, 376851692, null));
            this.tableLayoutPanel1.SetColumnSpan(this.symbolLbl, 2);
            this.symbolLbl.Name = ParameterNames.DecodeString(8, 376851687, null);
            // dataFeedSymbolLbl
            resources.ApplyResources(this.dataFeedSymbolLbl, SymbolManager2.Properties.Resources.DecodeString(2042844992, null, 7));
            this.tableLayoutPanel1.SetColumnSpan(this.dataFeedSymbolLbl, 2);
            this.dataFeedSymbolLbl.Name = SymbolManager2.Properties.Resources.DecodeString(2042844993, null, 6);
            // lbl_BrokerCosts
            resources.ApplyResources(this.lbl_BrokerCosts, FrmDataLogin.DecodeString(1857192563, 10, typeof(ComboCellEditor), 6));
            this.tableLayoutPanel1.SetColumnSpan(this.lbl_BrokerCosts, 2);
            this.lbl_BrokerCosts.Name = FrmDataLogin.DecodeString(1857192561, 12, typeof(DataFeedForm.FuturesLoader), 4);
            // TxtSymbol
            this.TxtSymbol.BackColor = Color.White;
            this.TxtSymbol.Border.Class = ParameterNames.DecodeString(6, 376851701, null);
            this.TxtSymbol.Border.CornerType = eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.TxtSymbol, 2);
            this.TxtSymbol.DisabledBackColor = Color.White;
            resources.ApplyResources(this.TxtSymbol, SymbolManager2.Properties.Resources.DecodeString(2042845023, null, 3));
            this.TxtSymbol.ForeColor = Color.Black;
            this.TxtSymbol.Name = SymbolManager2.Properties.Resources.DecodeString(2042845023, null, 3);
            this.TxtSymbol.PreventEnterBeep = true;
            // txtDataFeedSymbol
            this.txtDataFeedSymbol.BackColor = Color.White;
            this.txtDataFeedSymbol.Border.Class = ParameterNames.DecodeString(1, 376851698, null);
            this.txtDataFeedSymbol.Border.CornerType = eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.txtDataFeedSymbol, 2);
            this.txtDataFeedSymbol.DisabledBackColor = Color.White;
            resources.ApplyResources(this.txtDataFeedSymbol, BrokerCostForm.DecodeString(7, 14L, 1351610327));
            this.txtDataFeedSymbol.ForeColor = Color.Black;
            this.txtDataFeedSymbol.Name = BrokerCostForm.DecodeString(7, 11L, 1351610327);
            this.txtDataFeedSymbol.PreventEnterBeep = true;
            // cmbBrokerCosts
            this.tableLayoutPanel1.SetColumnSpan(this.cmbBrokerCosts, 2);
            this.cmbBrokerCosts.DisplayMember = ColumnMappingWizard.DecodeString(2, null, 1188771438);
            resources.ApplyResources(this.cmbBrokerCosts, ColumnMappingWizard.DecodeString(5, null, 1188770376));
            this.cmbBrokerCosts.DrawMode = DrawMode.OwnerDrawFixed;
            // DropDownList prevents typing a value that is not in the list, so SelectedItem is
            // either a loaded item or null.
            this.cmbBrokerCosts.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBrokerCosts.ForeColor = Color.Black;
            this.cmbBrokerCosts.FormattingEnabled = true;
            this.cmbBrokerCosts.Name = ColumnMappingWizard.DecodeString(6, null, 1188770379);
            this.cmbBrokerCosts.Style = eDotNetBarStyle.StyleManagerControlled;
            // btnOK
            this.btnOK.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOK, ColumnMappingWizard.DecodeString(6, null, 1188770382));
            this.btnOK.Name = ColumnMappingWizard.DecodeString(7, null, 1188770383);
            this.btnOK.Style = eDotNetBarStyle.StyleManagerControlled;
            // Only OK and the load button run code. Cancel closes the modal dialog through its
            // DialogResult without a handler.
            this.btnOK.Click += new EventHandler(BtnOK_Click);
            // btnCancel
            this.btnCancel.AccessibleRole = AccessibleRole.PushButton;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, BrokerCostForm.DecodeString(3, 7L, 1351610152));
            this.btnCancel.Name = BrokerCostForm.DecodeString(5, 2L, 1351610158);
            this.btnCancel.Style = eDotNetBarStyle.StyleManagerControlled;
            // cmb_Market
            this.tableLayoutPanel1.SetColumnSpan(this.cmb_Market, 2);
            this.cmb_Market.DisplayMember = ColumnMappingWizard.DecodeString(1, null, 1188771437);
            resources.ApplyResources(this.cmb_Market, SymbolManager2.Properties.Resources.DecodeString(2042845013, null, 4));
            this.cmb_Market.DrawMode = DrawMode.OwnerDrawFixed;
            // DropDownList here keeps GetSelectedMarket limited to names loaded from
            // DerivateMarkets.
            this.cmb_Market.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb_Market.ForeColor = Color.Black;
            this.cmb_Market.FormattingEnabled = true;
            this.cmb_Market.Name = SymbolManager2.Properties.Resources.DecodeString(2042845010, null, 3);
            this.cmb_Market.Style = eDotNetBarStyle.StyleManagerControlled;
            // btnLoadOptionChain
            this.btnLoadOptionChain.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnLoadOptionChain, FormLegend.DecodeString(7, 10L, null, 539263113));
            this.btnLoadOptionChain.Name = FormLegend.DecodeString(3, 5L, null, 539263117);
            this.btnLoadOptionChain.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnLoadOptionChain.Click += new EventHandler(LoadOptionChain_Click);
            // lbl_Info
            resources.ApplyResources(this.lbl_Info, BrokerCostForm.DecodeString(6, 5L, 1351610144));
            this.tableLayoutPanel1.SetColumnSpan(this.lbl_Info, 4);
            this.lbl_Info.Name = BrokerCostForm.DecodeString(3, 13L, 1351610149);
            // lbl_Option
            resources.ApplyResources(this.lbl_Option, FrmDataLogin.DecodeString(1857193453, 6, typeof(BrokerCostsForm2), 8));
            this.tableLayoutPanel1.SetColumnSpan(this.lbl_Option, 2);
            this.lbl_Option.Name = FrmDataLogin.DecodeString(1857193444, 12, typeof(SymbolEditForm), 1);
            // chkMarkOfAConstantPriceEveryDay
            this.chkMarkOfAConstantPriceEveryDay.BackgroundStyle.CornerType = eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.chkMarkOfAConstantPriceEveryDay, 2);
            resources.ApplyResources(this.chkMarkOfAConstantPriceEveryDay, FormLegend.DecodeString(6, 8L, null, 539264039));
            this.chkMarkOfAConstantPriceEveryDay.Name = FormLegend.DecodeString(8, 12L, null, 539264041);
            this.chkMarkOfAConstantPriceEveryDay.Style = eDotNetBarStyle.StyleManagerControlled;
            // OptionChainForm2
            resources.ApplyResources(this, FormLegend.DecodeString(2, 10L, null, 539264717));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = ColumnMappingWizard.DecodeString(5, null, 1188770374);
            this.panelEx1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Disposer

        /// <summary>
        /// Releases the components container that holds the style manager. Child controls are
        /// disposed by the base Form through its Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
