/*
 * Edits one option record tied to a symbol, reading and writing it through the shared MySQL
 * connection in ConnectionHolder.Connection2. The constructor stores the record id and symbol id,
 * fills the market combo and the exchange combo, and then LoadDataOption fills the text boxes and
 * preselects both combos from two queries. On save, one of two paths runs, chosen by
 * controlGroup.hasSelection: either the record is inserted or updated together with its data feed
 * links under one POTransaction, or only the exchange link for the symbol and user is rewritten.
 * The calc button builds a SymbolSelection from database rows and the controls, then asks a
 * connected data feed for an option chain. The static helpers each run one command on an option id
 * and report whether it affected at least one row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;

namespace SecurityGrid
{
    internal sealed class SymbolEditorForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        #region Variabili

        /// <summary>
        /// Record id of the option being edited. A value below 1 means no record exists yet, so
        /// save inserts instead of updating and LoadDataOption loads nothing. The constructor sets
        /// it from its InstrumentType argument, and a successful insert replaces it.
        /// </summary>
        int id;
        /// <summary>
        /// Symbol id passed to the constructor. The load, insert, link and calc queries use it as a
        /// parameter, and save does nothing while it is below 1.
        /// </summary>
        int idSymbol;

        private System.ComponentModel.IContainer components;
        private PanelEx panelEx;
        private beeUI.beeTableLayoutPanel tableLayout;
        private System.Windows.Forms.Label lblMarketCode;
        private System.Windows.Forms.Label lblUnderlyingMarket;
        private System.Windows.Forms.Label lblUnderlyingStock;
        private ButtonX btnSaveToDb;
        private ButtonX btnCancel;
        private ButtonX btnCalc;
        private System.Windows.Forms.Label lblInfo;
        private CommissionForm.ControlGroup controlGroup;

        #endregion

        /// <summary>
        /// Read after the dialog closes. After a successful insert it holds the new id from
        /// LastInsertedId; after a failed save it is put back to its value from before the save.
        /// </summary>
        public int Id
        {
            get { return id; }
        }

        #region Codice non modificabile da linea di comando
        /// <summary>
        /// Order matters here: the controls must exist before anything touches them, and both
        /// combos must be filled before LoadDataOption runs, because LoadDataOption selects
        /// existing items and finds nothing in an empty combo.
        /// </summary>
        public SymbolEditorForm(int InstrumentType, int IDSymbol, string BrokerName, bool ViewOnly)
        {
            id = -1;
            idSymbol = -1;
            controlGroup.selectedIndex = -1;
            InitializeComponent();

            this.Icon = Icon.ExtractAssociatedIcon(System.IO.Path.Combine(
                calneVo.UserInfo.ApplicationFolder,
                calneVo.UserInfo.ApplicationName + ".exe"));
            controlGroup.SymbolLabel.Text = BrokerName;
            // Both ids are set before LoadDataOption, which reads them as query parameters.
            id = InstrumentType;
            idSymbol = IDSymbol;
            LoadBrokerCosts();
            // The boxes are cleared first so the form opens empty when LoadDataOption returns
            // early, for example for a new record or a closed connection.
            controlGroup.SymbolBox.Text = string.Empty;
            controlGroup.MonthBox.Text = string.Empty;
            ComboBoxHelper.FillFromDatabase(controlGroup.ExchangeCombo);
            LoadDataOption();

            // ViewOnly becomes hasSelection, which makes btnSaveToDb_Click write only the exchange
            // link. In that mode the market combo and both text boxes are disabled, so the
            // exchange combo is the only editable field.
            controlGroup.hasSelection = ViewOnly;
            controlGroup.MonthCombo.Enabled = !ViewOnly;
            controlGroup.SymbolBox.Enabled = !ViewOnly;
            controlGroup.MonthBox.Enabled = !ViewOnly;
        }
        #endregion

        #region Code

        /// <summary>
        /// Carica combo mercati.
        /// </summary>
        private void LoadBrokerCosts()
        {
            // Despite its name, this holds the widest item text measured in pixels, not an item
            // index.
            int index = 0;
            try
            {
                // BeginUpdate stops redrawing while items are added. The finally block ensures
                // EndUpdate runs even if filling throws; the exception is only logged and the
                // combo may be left partly filled.
                controlGroup.MonthCombo.BeginUpdate();
                controlGroup.MonthCombo.Items.Clear();

                foreach (string broker in OblaRel.OblaRel.DerivateMarkets)
                {
                    controlGroup.MonthCombo.Items.Add(broker);
                    Size size = TextRenderer.MeasureText(broker, this.Font);
                    index = Math.Max(index, size.Width);
                }
                // The dropdown starts as wide as the combo and is widened only when the widest
                // item is wider. For example, a combo 120 px wide whose widest item is 150 px,
                // with a 17 px scroll bar, gets 150 + 17 + 8 = 175 px.
                controlGroup.MonthCombo.DropDownWidth = controlGroup.MonthCombo.Width;
                if (index > controlGroup.MonthCombo.Width)
                    controlGroup.MonthCombo.DropDownWidth = index + SystemInformation.VerticalScrollBarWidth + 8;

                // The first item is selected so GetSelectedMarket has a value even when the loaded
                // record names no market or a market missing from the list.
                if (controlGroup.MonthCombo.Items.Count > 0)
                    controlGroup.MonthCombo.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.SymbolManager.Error(ex);
            }
            finally
            {
                controlGroup.MonthCombo.EndUpdate();
            }
        }

        /// <summary>
        /// Cerca e setta indice mercato.
        /// </summary>
        private void SetIndexBrokers(string nameBroker)
        {
            // The match is exact, through Items.IndexOf. An empty name or a name not in the list
            // leaves the current selection, which is the first item set by LoadBrokerCosts.
            if (string.IsNullOrEmpty(nameBroker)) return;

            var index = controlGroup.MonthCombo.Items.IndexOf(nameBroker);
            if (index >= 0)
                controlGroup.MonthCombo.SelectedIndex = index;
        }

        private string GetSelectedMarket()
        {
            // Gives null when nothing is selected or the item is not a string, and insert, update
            // and calc pass that null on.
            return controlGroup.MonthCombo.SelectedItem as string;
        }

        /// <summary>
        /// Load Option data from option id selected.
        /// </summary>
        private void LoadDataOption()
        {
            // A new record (id below 1), a missing connection or a closed connection leaves the
            // controls as the constructor set them.
            if (id < 1) return;
            if (ConnectionHolder.Connection2 == null) return;
            if (ConnectionHolder.Connection2.State != ConnectionState.Open) return;

            // Reset so that, if the first query returns no row, the fallback from the second query
            // applies. The first query uses the symbol id and current user id and takes column 0
            // of its first row as the stored exchange value.
            controlGroup.selectedIndex = -1;

            using (MySqlCommand command = new MySqlCommand(CommissionForm.DecodeText(27, 'M', 659076315, 7), ConnectionHolder.Connection2))
            {
                command.Parameters.Add(new MySqlParameter(PurchaseOrderPanel.ReadTableString(11, 1, typeof(LegendForm.InteropHeader), 1009689095), MySqlDbType.Int32)).Value = idSymbol;
                command.Parameters.Add(new MySqlParameter(LegendForm.DecodeString(174625495, 3, null), MySqlDbType.Int32)).Value = calneVo.UserInfo.SymbolManagerID;
                using (var Datarow = command.ExecuteReader())
                {
                    if (Datarow.Read())
                        controlGroup.selectedIndex = Datarow.GetInt32(0);
                    Datarow.Close();
                }
            }

            // Reads the record by id. Column 3 selects the market, column 4 fills SymbolBox, and
            // MonthBox takes column 7, or column 5 when 7 is null. Column 6 is the fallback
            // exchange value.
            using (MySqlCommand Command = new MySqlCommand(LegendForm.DecodeString(174626038, 4, null), ConnectionHolder.Connection2))
            {
                Command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.GetText(7, null, typeof(LegendLoader.CachedRows), 1750130647), MySqlDbType.Int32)).Value = id;
                using (var Datarow = Command.ExecuteReader())
                {
                    if (Datarow.Read())
                    {
                        SetIndexBrokers(Datarow.GetString(3));
                        if (!Datarow.IsDBNull(4))
                            controlGroup.SymbolBox.Text = Datarow.GetString(4);

                        if (!Datarow.IsDBNull(7))
                            controlGroup.MonthBox.Text = Datarow.GetString(7);
                        else if (!Datarow.IsDBNull(5))
                            controlGroup.MonthBox.Text = Datarow.GetString(5);

                        // A stored value from the first query wins; column 6 is used only when
                        // that query found no row. The resulting value then selects the matching
                        // item in ExchangeCombo.
                        if (controlGroup.selectedIndex < 0)
                            controlGroup.selectedIndex = Datarow.GetInt32(6);

                        ComboBoxHelper.SelectItemByValue(controlGroup.ExchangeCombo, controlGroup.selectedIndex);
                    }
                    Datarow.Close();
                }
            }
        }

        /// <summary>
        /// Insert new Option into db.
        /// </summary>
        private void InsertOption(object underlyingMarket, object underlyingStock)
        {
            // The first non-empty part before a ';' becomes the stock code, while the full text is
            // also sent as the last parameter. For example, "ABC;XY" gives stock code "ABC", and
            // ";XY" gives "XY". Null, non-string input or only separators give an empty string.
            string query = BrokersForm.DecodeLookupString(8, 509996171, null);
            string[] parts = (underlyingStock as string)?.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            string stockCode = (parts != null && parts.Length > 0) ? parts[0] : string.Empty;

            // Sends the current user id, symbol id, selected market, underlying market, stock
            // code, selected exchange value and full stock text. It runs on the caller's open
            // connection, inside the caller's transaction.
            using (MySqlCommand Cmd = new MySqlCommand(query, ConnectionHolder.Connection2))
            {
                Cmd.Parameters.Add(new MySqlParameter(LegendForm.DecodeString(174625491, 7, null), MySqlDbType.Int32)).Value = calneVo.UserInfo.SymbolManagerID;
                Cmd.Parameters.Add(new MySqlParameter(PurchaseOrderPanel.ReadTableString(8, 1, typeof(FuturesSymbolEditForm), 1009689095), MySqlDbType.Int32)).Value = idSymbol;
                Cmd.Parameters.Add(new MySqlParameter(CommissionForm.DecodeText(24, '\u0095', 659076160, 6), MySqlDbType.String)).Value = GetSelectedMarket();
                Cmd.Parameters.Add(new MySqlParameter(LegendForm.DecodeString(174626205, 4, null), MySqlDbType.String)).Value = underlyingMarket;
                Cmd.Parameters.Add(new MySqlParameter(PurchaseOrderPanel.ReadTableString(8, 2, typeof(SymbolManager2.Resources.Forms.FormCurrencies), 1009689998), MySqlDbType.String)).Value = stockCode;
                Cmd.Parameters.Add(new MySqlParameter(CommissionForm.DecodeText(21, '\u00B2', 659077030, 6), MySqlDbType.Int32)).Value = ComboBoxHelper.GetSelectedValue(controlGroup.ExchangeCombo);
                Cmd.Parameters.Add(new MySqlParameter(CommissionForm.DecodeText(13, '\u00C8', 659076177, 4), MySqlDbType.String)).Value = underlyingStock;
                Cmd.ExecuteNonQuery();
                // The new auto-increment id, a long cast to int, is stored at once so the caller
                // can report it. If the transaction later rolls back, btnSaveToDb_Click restores
                // the old id.
                id = (int)Cmd.LastInsertedId;
            }
        }

        /// <summary>
        /// Update existing Option.
        /// </summary>
        private void UpdateOption(object underlyingMarket, object underlyingStock)
        {
            // Parses the stock text the same way as InsertOption but targets the existing record
            // by id and sends no user or symbol id. It does not change id.
            string query = LegendForm.DecodeStringAlt(0L, 2, 6, 1476780252);
            string[] parts = (underlyingStock as string)?.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            string stockCode = (parts != null && parts.Length > 0) ? parts[0] : string.Empty;

            using (MySqlCommand cmd = new MySqlCommand(query, ConnectionHolder.Connection2))
            {
                cmd.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.GetText(8, null, typeof(LegendLoader.LegendRecord), 1750130648), MySqlDbType.Int32)).Value = id;
                cmd.Parameters.Add(new MySqlParameter(CommissionForm.DecodeText(14, '\u00C5', 659076166, 0), MySqlDbType.String)).Value = GetSelectedMarket();
                cmd.Parameters.Add(new MySqlParameter(LegendForm.DecodeString(174626200, 1, null), MySqlDbType.String)).Value = underlyingMarket;
                cmd.Parameters.Add(new MySqlParameter(PurchaseOrderPanel.ReadTableString(4, 1, typeof(SecuritiesPanel.ResourceKey), 1009689997), MySqlDbType.String)).Value = stockCode;
                cmd.Parameters.Add(new MySqlParameter(CommissionForm.DecodeText(8, '\u00B8', 659077029, 5), MySqlDbType.Int32)).Value = ComboBoxHelper.GetSelectedValue(controlGroup.ExchangeCombo);
                cmd.Parameters.Add(new MySqlParameter(CommissionForm.DecodeText(12, 'X', 659076179, 6), MySqlDbType.String)).Value = underlyingStock;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Salva i collegamenti della security ai data feed.
        /// </summary>
        private void SaveDataFeedLinks()
        {
            // The `as` cast gives null unless LoadRelatedIds returns a HashSet<int>. In that case,
            // or when the set is empty, no links are written, and no error is raised.
            var ids = DataGridPanel.LoadRelatedIds(idSymbol) as HashSet<int>;
            if (ids == null) return;
            if (ids.Count < 1) return;

            // One command is reused for every related id. Only the id parameter changes between
            // runs, so each id gets one execution with the same two string values.
            using (MySqlCommand command = new MySqlCommand(LegendForm.DecodeString(174625677, 4, null), ConnectionHolder.Connection2))
            {
                var idParameter = new MySqlParameter(LegendForm.DecodeStringAlt(10L, 25, 2, 1476781050), MySqlDbType.Int32);
                command.Parameters.Add(new MySqlParameter(PurchaseOrderPanel.ReadTableString(0, 1, typeof(BrokerEditForm), 1009689234), MySqlDbType.String)).Value = LegendForm.DecodeStringAlt(1L, 31, 2, 1476781009);
                command.Parameters.Add(new MySqlParameter(CommissionForm.DecodeText(4, '\u0080', 659077041, 2), MySqlDbType.String)).Value = BrokersForm.DecodeLookupString(6, 509996514, null);
                // DateTime.UtcNow is read once, so every link row written in one save carries the
                // same timestamp.
                command.Parameters.Add(new MySqlParameter(PurchaseOrderPanel.ReadTableString(0, 4, typeof(ResourceTypeMarker), 1009689241), MySqlDbType.DateTime)).Value = DateTime.UtcNow;
                command.Parameters.Add(idParameter);

                foreach (int relatedId in ids)
                {
                    idParameter.Value = relatedId;
                    command.ExecuteNonQuery();
                }
            }
        }
        #endregion

        #region Eventi
        /// <summary>
        /// OnsaveToDb clicked
        /// save Option into db
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveToDb_Click(object sender, EventArgs e)
        {
            // These guards return silently: the dialog stays open and no message is shown.
            if (idSymbol < 1) return;
            if (ConnectionHolder.Connection2 == null) return;
            if (ConnectionHolder.Connection2.State != ConnectionState.Open) return;

            // This is the editable path, where hasSelection is false because the form was not
            // opened view-only.
            if (!controlGroup.hasSelection)
            {
                object underlyingMarket = null;
                object underlyingStock = null;
                // Empty boxes are passed as null instead of empty strings. A null stock text also
                // makes the stock code empty.
                if (!string.IsNullOrEmpty(controlGroup.SymbolBox.Text))
                    underlyingMarket = controlGroup.SymbolBox.Text;
                if (!string.IsNullOrEmpty(controlGroup.MonthBox.Text))
                    underlyingStock = controlGroup.MonthBox.Text;

                var successed = false;
                // Kept so that a failed insert does not leave id pointing at a row that was rolled
                // back. It also decides below whether the save created a new record.
                int previousId = id;

                // The record write and the link writes all run before Commit. An exception in any
                // of them leads to Rollback, a log entry and an error dialog, and the form stays
                // open.
                using (var transaction = new POTransaction(ConnectionHolder.Connection2))
                {
                    try
                    {
                        if (id < 1)
                        {
                            InsertOption(underlyingMarket, underlyingStock);
                        }
                        else
                        {
                            UpdateOption(underlyingMarket, underlyingStock);
                        }

                        SaveDataFeedLinks();
                        transaction.Commit();
                        successed = true;
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        zalneBex.Logger.SymbolManager.Error(ex);
                        beeUI.beeDialogs.ShowTaskError(
                            SymbolManager2.Resources.Forms.Common.MessageTitle(),
                            string.Format(SymbolManager2.Resources.NewSecurities.Common.MessageErrorBody(), calneVo.Extensions.ExtendedMessage(ex, -1)),
                            true, null);
                    }
                }
                // A failed save restores the old id and keeps the dialog open so the user can
                // retry or cancel.
                if (successed == false)
                {
                    id = previousId;
                    return;
                }

                // A grid entry is added only when this save created the record, using the new id.
                if (previousId < 1)
                    BrokerGridPanel.AddOptionEntry(BrokerGridPanel.BrokersColumns.ZENVIREL, idSymbol, id);

                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }

            // This is the view-only path. An exchange value below 1, for example nothing selected,
            // returns without closing.
            int brokerCostsId = ComboBoxHelper.GetSelectedValue(controlGroup.ExchangeCombo);
            if (brokerCostsId < 1) return;

            // When the chosen value equals the one LoadDataOption found, nothing is written and
            // the form closes with OK anyway.
            if (brokerCostsId != controlGroup.selectedIndex)
            {
                var saved = false;

                using (var transaction = new POTransaction(ConnectionHolder.Connection2))
                {
                    try
                    {
                        // The first command takes only the symbol id and user id, and the second
                        // adds the chosen value. Both run before Commit, so an exception in either
                        // rolls back both.
                        using (MySqlCommand Cmd = new MySqlCommand(BrokersForm.DecodeLookupString(3, 509996382, null), ConnectionHolder.Connection2))
                        {
                            Cmd.Parameters.Add(new MySqlParameter(PurchaseOrderPanel.ReadTableString(10, 5, typeof(SymbolManager2.Resources.Forms.FormBrokerCosts), 1009689091), MySqlDbType.Int32)).Value = idSymbol;
                            Cmd.Parameters.Add(new MySqlParameter(LegendForm.DecodeString(174625492, 0, null), MySqlDbType.Int32)).Value = calneVo.UserInfo.SymbolManagerID;
                            Cmd.ExecuteNonQuery();
                        }

                        using (MySqlCommand command = new MySqlCommand(LegendForm.DecodeString(174625822, 7, null), ConnectionHolder.Connection2))
                        {
                            command.Parameters.Add(new MySqlParameter(PurchaseOrderPanel.ReadTableString(4, 1, typeof(OptionChainForm2.LoadContext), 1009689095), MySqlDbType.Int32)).Value = idSymbol;
                            command.Parameters.Add(new MySqlParameter(LegendForm.DecodeString(174625491, 7, null), MySqlDbType.Int32)).Value = calneVo.UserInfo.SymbolManagerID;
                            command.Parameters.Add(new MySqlParameter(CommissionForm.DecodeText(4, '&', 659077030, 6), MySqlDbType.Int32)).Value = brokerCostsId;
                            command.ExecuteNonQuery();
                        }

                        transaction.Commit();
                        saved = true;
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        zalneBex.Logger.SymbolManager.Error(ex);
                        beeUI.beeDialogs.ShowTaskError(
                            SymbolManager2.Resources.Forms.Common.MessageTitle(),
                            string.Format(SymbolManager2.Resources.NewSecurities.Common.MessageErrorBody(), calneVo.Extensions.ExtendedMessage(ex, -1)),
                            true, null);
                    }
                }
                // On failure the form stays open with the error already shown.
                if (saved == false)
                    return;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Calc option prices.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCalc_Click(object sender, EventArgs e)
        {
            if (ConnectionHolder.Connection2 == null) return;
            if (ConnectionHolder.Connection2.State != ConnectionState.Open) return;

            IDataFeed dataFeed;
            // If no feed is found under this key, the user is shown the connect dialog modally and
            // then a second lookup runs.
            if (!DataManager.ConnectedDataFeeds.TryGetValue(LegendForm.DecodeStringAlt(1L, 30, 0, 1476781011), out dataFeed))
                dataFeed = null;

            if (dataFeed == null)
            {
                using (var connectfeed = new SymbolManager2.Forms.FrmConnectDataFeed())
                {
                    connectfeed.ShowDialog();
                }
            }

            if (!DataManager.ConnectedDataFeeds.TryGetValue(LegendForm.DecodeStringAlt(3L, 1, 2, 1476781009), out dataFeed))
                dataFeed = null;

            // If there is still no feed, a message is shown and nothing is calculated.
            if (dataFeed == null)
            {
                beeUI.beeDialogs.ShowTaskMessage(
                    SymbolManager2.Resources.Forms.Common.MessageTitle(),
                    SymbolManager2.Resources.Forms.Common.MessageCaption(),
                    true, null);
                return;
            }

            var symbol = new SymbolSelection()
            {
                OptionsData = new OptionsSymbol()
                {
                    BrokerCostsID = ComboBoxHelper.GetSelectedValue(controlGroup.ExchangeCombo),
                }
            };

            // Loadoption
            int tickerID = -1, optEuAmer = -1, optCalcMethod = -1;
            // Reads the symbol row by idSymbol. Column 2 is the ticker id, 4 the point value, 5
            // the lot size, 6 the style code, 7 the method code and 10 the tick id. Without a row
            // the codes stay -1 and the numeric fields keep their defaults.
            using (MySqlCommand Cmd = new MySqlCommand(LegendForm.DecodeStringAlt(8L, 20, 8, 1476780358), ConnectionHolder.Connection2))
            {
                Cmd.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.GetText(2, null, typeof(ResourceTypeMarker), 1750130642), MySqlDbType.Int32)).Value = idSymbol;
                using (var Datarow = Cmd.ExecuteReader())
                {
                    if (Datarow.Read())
                    {
                        tickerID = Datarow.GetInt32(2);
                        symbol.OptionsData.PointValue = Datarow.GetDouble(4);
                        symbol.OptionsData.LotSize = Datarow.GetDouble(5);
                        optEuAmer = Datarow.GetInt32(6);
                        optCalcMethod = Datarow.GetInt32(7);
                        symbol.OptionsData.TickID = Datarow.GetInt32(10);
                    }
                    Datarow.Close();
                }
            }

            // Code 0 means American and 1 means European. Any other value, including -1 when no
            // row was read, leaves Style as constructed.
            switch (optEuAmer)
            {
                case 0:
                    symbol.OptionsData.Style = DataFeed.OptionClass.American;
                    break;
                case 1:
                    symbol.OptionsData.Style = DataFeed.OptionClass.European;
                    break;
            }

            // Codes 0 to 5 each map to one method. Any other value, including -1, leaves Method as
            // constructed.
            switch (optCalcMethod)
            {
                case 0:
                    symbol.OptionsData.Method = OptionCalcMethod.CoxRossRubinstein;
                    break;
                case 1:
                    symbol.OptionsData.Method = OptionCalcMethod.Integral;
                    break;
                case 2:
                    symbol.OptionsData.Method = OptionCalcMethod.BlackScholes;
                    break;
                case 3:
                    symbol.OptionsData.Method = OptionCalcMethod.Bjerksund;
                    break;
                case 4:
                    symbol.OptionsData.Method = OptionCalcMethod.LeisenReimer;
                    break;
                case 5:
                    symbol.OptionsData.Method = OptionCalcMethod.Trigeorgis;
                    break;
            }
            // The MonthBox text is passed raw here, not split on ';' as insert and update do.
            symbol.OptionsData.Zenvirel_MarketCode = GetSelectedMarket();
            symbol.OptionsData.Zenvirel_UnderlyingMarketCode = controlGroup.SymbolBox.Text;
            symbol.OptionsData.Zenvirel_UnderlyingStockCode = controlGroup.MonthBox.Text;

            // Looks up the ticker by tickerID and takes column 0 of the first row as the symbol
            // text. When no row matches, Symbol is left as constructed.
            using (MySqlCommand Command = new MySqlCommand(SymbolManager2.Resources.Forms.FormSectors.GetText(6, null, typeof(ControlUtilities), 1750128756), ConnectionHolder.Connection2))
            {
                Command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.GetText(4, null, typeof(ColumnWidthHelper), 1750130644), MySqlDbType.Int32)).Value = tickerID;
                using (var Datarow = Command.ExecuteReader())
                {
                    if (Datarow.Read())
                        symbol.Symbol = Datarow.GetString(0);
                    Datarow.Close();
                }
            }

            DataFeed.OptionChain chain = null;
            // GetOptionChain blocks the UI thread, so the form is disabled first. DoEvents lets
            // the disabled state and wait cursor paint before the call, and the finally block
            // restores both.
            this.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            try
            {
                // Exceptions here are only logged. The chain stays null, so the user sees the
                // no-chain message instead of an error.
                chain = dataFeed.GetOptionChain(symbol, OptionsChainDownloadFlags.GetExpiryAndStrikes, null);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.SymbolManager.Error(ex);
            }
            finally
            {
                this.Enabled = true;
                this.Cursor = Cursors.Default;
            }

            if (chain == null)
            {
                beeUI.beeDialogs.ShowTaskMessage(
                    SymbolManager2.Resources.Forms.Common.MessageTitle(),
                    SymbolManager2.Resources.Forms.Common.MessageNoChain(),
                    true, null);
                return;
            }

            // Apre form risultati prezzi.
            using (var frm = new OptionChainForm(chain))
            {
                // The results form is shown modally and disposed when closed, and this form stays
                // open afterwards.
                frm.ShowDialog();
            }
        }
        #endregion

        #region Utility statiche
        /// <summary>
        /// Administrators get a command that takes only the option id; other users get a different
        /// command with their user id added as a second parameter. The method returns false on any
        /// guard, on an exception (after rollback and logging) or when no row was affected.
        /// </summary>
        public static bool SaveRecord(int optionId)
        {
            if (optionId < 1) return false;
            if (ConnectionHolder.Connection2 == null) return false;
            if (ConnectionHolder.Connection2.State != ConnectionState.Open) return false;

            string query = string.Empty;
            MySqlParameter ownerParameter = null;
            bool successed = false;
            int result = 0;

            if (FlagHelper.IsAdministrator())
            {
                query = BrokersForm.DecodeLookupString(2, 509997042, null);
            }
            else
            {
                query = CommissionForm.DecodeText(0, '4', 659076017, 3);
                ownerParameter = new MySqlParameter(LegendForm.DecodeString(174625492, 0, null), MySqlDbType.Int32);
                ownerParameter.Value = calneVo.UserInfo.SymbolManagerID;
            }

            using (var transaction = new POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    using (MySqlCommand command = new MySqlCommand(query, ConnectionHolder.Connection2))
                    {
                        command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.GetText(8, null, typeof(BrokerEditForm), 1750130648), MySqlDbType.Int32)).Value = optionId;
                        if (ownerParameter != null)
                            command.Parameters.Add(ownerParameter);
                        result = command.ExecuteNonQuery();
                    }

                    transaction.Commit();
                    successed = true;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                }
            }

            if (!successed) return false;
            return result > 0;
        }

        /// <summary>
        /// Returns false when the connection is missing or closed. An id below 1 and any
        /// administrator count as owned. Otherwise column 0 of the first row must equal the current
        /// user id, and a missing row leaves owner at -1.
        /// </summary>
        public static bool IsOwnedByCurrentUser(int optionId)
        {
            if (ConnectionHolder.Connection2 == null) return false;
            if (ConnectionHolder.Connection2.State != ConnectionState.Open) return false;
            if (optionId < 1) return true;
            if (FlagHelper.IsAdministrator()) return true;

            int owner = -1;
            using (MySqlCommand command = new MySqlCommand(CommissionForm.DecodeText(1, 'P', 659076077, 0), ConnectionHolder.Connection2))
            {
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.GetText(8, null, typeof(SecuritiesPanel), 1750130648), MySqlDbType.Int32)).Value = optionId;
                using (var Datarow = command.ExecuteReader())
                {
                    if (Datarow.Read())
                        owner = Datarow.GetInt32(0);
                    Datarow.Close();
                }
            }
            return owner == calneVo.UserInfo.SymbolManagerID;
        }

        /// <summary>
        /// Only administrators can run this. An ownerId below 1 falls back to the current user: for
        /// example -1 becomes SymbolManagerID, while 5 stays 5. It returns true only when the
        /// commit succeeded and at least one row was affected.
        /// </summary>
        public static bool PersistRecord(int optionId, int ownerId = -1)
        {
            if (optionId < 1) return false;
            if (ConnectionHolder.Connection2 == null) return false;
            if (ConnectionHolder.Connection2.State != ConnectionState.Open) return false;
            if (!FlagHelper.IsAdministrator()) return false;

            bool successed = false;
            int result = 0;
            int owner = ownerId >= 1 ? ownerId : calneVo.UserInfo.SymbolManagerID;

            using (var transaction = new POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    using (MySqlCommand command = new MySqlCommand(PurchaseOrderPanel.ReadTableString(optionId, 4, typeof(LegendLoader.BatchRunner), 1009690020), ConnectionHolder.Connection2))
                    {
                        command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.GetText(4, null, typeof(OrderParameters), 1750130644), MySqlDbType.Int32)).Value = optionId;
                        command.Parameters.Add(new MySqlParameter(LegendForm.DecodeString(174625488, 4, null), MySqlDbType.Int32)).Value = owner;
                        result = command.ExecuteNonQuery();
                    }

                    transaction.Commit();
                    successed = true;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                }
            }

            if (!successed) return false;
            return result > 0;
        }
        #endregion

        /// <summary>
        /// The components container owns the StyleManagerAmbient created in InitializeComponent, so
        /// disposing the container releases it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, places each one in a (column, row) cell of tableLayout, applies
        /// the stored resources and wires the Save and Calc click handlers. Cancel has no handler;
        /// its DialogResult closes the form. Layout is suspended until all controls are set up.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolEditorForm));
            this.panelEx = new PanelEx();
            this.tableLayout = new beeUI.beeTableLayoutPanel();
            this.controlGroup.SymbolLabel = new System.Windows.Forms.Label();
            this.lblMarketCode = new System.Windows.Forms.Label();
            this.lblUnderlyingMarket = new System.Windows.Forms.Label();
            this.lblUnderlyingStock = new System.Windows.Forms.Label();
            this.controlGroup.ExchangeLabel = new System.Windows.Forms.Label();
            this.controlGroup.SymbolBox = new TextBoxX();
            this.controlGroup.MonthBox = new TextBoxX();
            this.controlGroup.ExchangeCombo = new ComboBoxEx();
            this.btnSaveToDb = new ButtonX();
            this.btnCancel = new ButtonX();
            this.controlGroup.MonthCombo = new ComboBoxEx();
            this.btnCalc = new ButtonX();
            this.lblInfo = new System.Windows.Forms.Label();
            this.controlGroup.StyleAmbient = new StyleManagerAmbient(this.components);
            this.panelEx.SuspendLayout();
            this.tableLayout.SuspendLayout();
            this.SuspendLayout();
            //
            // panelEx
            //
            this.panelEx.CanvasColor = Color.Empty;
            this.panelEx.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelEx.Controls.Add(this.tableLayout);
            this.panelEx.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.panelEx, LegendForm.DecodeString(174625552, 2, null));
            this.panelEx.Name = LegendForm.DecodeString(174625559, 5, null);
            this.panelEx.Style.Alignment = StringAlignment.Center;
            this.panelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx.Style.Border = eBorderType.SingleLine;
            this.panelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx.Style.GradientAngle = 90;
            //
            // tableLayout
            //
            resources.ApplyResources(this.tableLayout, LegendForm.DecodeString(174625567, 5, null));
            this.tableLayout.Controls.Add(this.controlGroup.SymbolLabel, 1, 1);
            this.tableLayout.Controls.Add(this.lblMarketCode, 1, 2);
            this.tableLayout.Controls.Add(this.lblUnderlyingMarket, 1, 3);
            this.tableLayout.Controls.Add(this.lblUnderlyingStock, 1, 4);
            this.tableLayout.Controls.Add(this.controlGroup.ExchangeLabel, 1, 5);
            this.tableLayout.Controls.Add(this.controlGroup.SymbolBox, 3, 3);
            this.tableLayout.Controls.Add(this.controlGroup.MonthBox, 3, 4);
            this.tableLayout.Controls.Add(this.controlGroup.ExchangeCombo, 3, 5);
            this.tableLayout.Controls.Add(this.btnSaveToDb, 3, 7);
            this.tableLayout.Controls.Add(this.btnCancel, 4, 7);
            this.tableLayout.Controls.Add(this.controlGroup.MonthCombo, 3, 2);
            this.tableLayout.Controls.Add(this.btnCalc, 1, 7);
            this.tableLayout.Controls.Add(this.lblInfo, 1, 6);
            this.tableLayout.Name = LegendForm.DecodeString(174625561, 3, null);
            //
            // SymbolLabel
            //
            resources.ApplyResources(this.controlGroup.SymbolLabel, PurchaseOrderPanel.ReadTableString(4, 0, typeof(SymbolManager2.Resources.Forms.FormBrokerCosts), 1009690404));
            this.tableLayout.SetColumnSpan(this.controlGroup.SymbolLabel, 4);
            this.controlGroup.SymbolLabel.Name = PurchaseOrderPanel.ReadTableString(4, 6, typeof(SecuritiesPanel), 1009690402);
            //
            // lblMarketCode
            //
            resources.ApplyResources(this.lblMarketCode, SymbolManager2.Resources.Forms.FormSectors.GetText(6, null, typeof(PurchaseOrderForm), 1750130413));
            this.tableLayout.SetColumnSpan(this.lblMarketCode, 2);
            this.lblMarketCode.Name = SymbolManager2.Resources.Forms.FormSectors.GetText(4, null, typeof(CommissionForm.DialogState), 1750130415);
            //
            // lblUnderlyingMarket
            //
            resources.ApplyResources(this.lblUnderlyingMarket, CommissionForm.DecodeText(8, '\u00D4', 659077094, 4));
            this.tableLayout.SetColumnSpan(this.lblUnderlyingMarket, 2);
            this.lblUnderlyingMarket.Name = CommissionForm.DecodeText(23, '=', 659077091, 1);
            //
            // lblUnderlyingStock
            //
            resources.ApplyResources(this.lblUnderlyingStock, SymbolManager2.Resources.Forms.FormSectors.GetText(8, null, typeof(StyleRegistry), 1750128652));
            this.tableLayout.SetColumnSpan(this.lblUnderlyingStock, 2);
            this.lblUnderlyingStock.Name = SymbolManager2.Resources.Forms.FormSectors.GetText(1, null, typeof(StringHelpers), 1750128645);
            //
            // ExchangeLabel
            //
            resources.ApplyResources(this.controlGroup.ExchangeLabel, CommissionForm.DecodeText(31, 'M', 659076687, 8));
            this.tableLayout.SetColumnSpan(this.controlGroup.ExchangeLabel, 2);
            this.controlGroup.ExchangeLabel.Name = CommissionForm.DecodeText(17, 'x', 659076674, 5);
            //
            // SymbolBox
            //
            this.controlGroup.SymbolBox.BackColor = Color.White;
            this.controlGroup.SymbolBox.Border.Class = PurchaseOrderPanel.ReadTableString(11, 0, typeof(CommissionEditor), 1009689259);
            this.controlGroup.SymbolBox.Border.CornerType = eCornerType.Square;
            this.tableLayout.SetColumnSpan(this.controlGroup.SymbolBox, 2);
            this.controlGroup.SymbolBox.DisabledBackColor = Color.White;
            resources.ApplyResources(this.controlGroup.SymbolBox, LegendForm.DecodeStringAlt(0L, 26, 1, 1476780370));
            this.controlGroup.SymbolBox.ForeColor = Color.Black;
            this.controlGroup.SymbolBox.Name = LegendForm.DecodeStringAlt(13L, 10, 3, 1476780368);
            this.controlGroup.SymbolBox.PreventEnterBeep = true;
            //
            // MonthBox
            //
            this.controlGroup.MonthBox.BackColor = Color.White;
            this.controlGroup.MonthBox.Border.Class = PurchaseOrderPanel.ReadTableString(0, 6, typeof(BrokerGridPanel.EntryListHolder), 1009689261);
            this.controlGroup.MonthBox.Border.CornerType = eCornerType.Square;
            this.tableLayout.SetColumnSpan(this.controlGroup.MonthBox, 2);
            this.controlGroup.MonthBox.DisabledBackColor = Color.White;
            resources.ApplyResources(this.controlGroup.MonthBox, LegendForm.DecodeString(174626228, 6, null));
            this.controlGroup.MonthBox.ForeColor = Color.Black;
            this.controlGroup.MonthBox.Name = LegendForm.DecodeString(174626225, 3, null);
            this.controlGroup.MonthBox.PreventEnterBeep = true;
            //
            // ExchangeCombo
            //
            this.tableLayout.SetColumnSpan(this.controlGroup.ExchangeCombo, 2);
            this.controlGroup.ExchangeCombo.DisplayMember = SymbolManager2.Resources.Forms.FormSectors.GetText(2, null, typeof(ConnectionHolder), 1750130413);
            resources.ApplyResources(this.controlGroup.ExchangeCombo, LegendForm.DecodeString(174626515, 7, null));
            this.controlGroup.ExchangeCombo.DrawMode = DrawMode.OwnerDrawFixed;
            this.controlGroup.ExchangeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.controlGroup.ExchangeCombo.ForeColor = Color.Black;
            this.controlGroup.ExchangeCombo.FormattingEnabled = true;
            this.controlGroup.ExchangeCombo.Name = LegendForm.DecodeString(174626516, 0, null);
            this.controlGroup.ExchangeCombo.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // btnSaveToDb
            //
            this.btnSaveToDb.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnSaveToDb, BrokersForm.DecodeLookupString(8, 509995530, null));
            this.btnSaveToDb.Name = BrokersForm.DecodeLookupString(1, 509995523, null);
            this.btnSaveToDb.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnSaveToDb.Click += new EventHandler(this.btnSaveToDb_Click);
            //
            // btnCancel
            //
            this.btnCancel.AccessibleRole = AccessibleRole.PushButton;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, LegendForm.DecodeStringAlt(7L, 25, 2, 1476780382));
            this.btnCancel.Name = LegendForm.DecodeStringAlt(10L, 7, 7, 1476780379);
            this.btnCancel.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // MonthCombo
            //
            this.tableLayout.SetColumnSpan(this.controlGroup.MonthCombo, 2);
            this.controlGroup.MonthCombo.DisplayMember = SymbolManager2.Resources.Forms.FormSectors.GetText(4, null, typeof(LegendLoader.PageRecord), 1750130411);
            resources.ApplyResources(this.controlGroup.MonthCombo, CommissionForm.DecodeText(1, '\u00FD', 659076057, 4));
            this.controlGroup.MonthCombo.DrawMode = DrawMode.OwnerDrawFixed;
            this.controlGroup.MonthCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.controlGroup.MonthCombo.ForeColor = Color.Black;
            this.controlGroup.MonthCombo.FormattingEnabled = true;
            this.controlGroup.MonthCombo.Name = CommissionForm.DecodeText(4, '\u00C8', 659076056, 5);
            this.controlGroup.MonthCombo.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // btnCalc
            //
            this.btnCalc.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnCalc, LegendForm.DecodeString(174626235, 4, null));
            this.btnCalc.Name = LegendForm.DecodeString(174626231, 8, null);
            this.btnCalc.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnCalc.Click += new EventHandler(this.btnCalc_Click);
            //
            // lblInfo
            //
            resources.ApplyResources(this.lblInfo, CommissionForm.DecodeText(9, '\u00D0', 659075874, 0));
            this.tableLayout.SetColumnSpan(this.lblInfo, 4);
            this.lblInfo.Name = CommissionForm.DecodeText(27, '\u00FA', 659075876, 6);
            //
            // SymbolEditorForm
            //
            resources.ApplyResources(this, LegendForm.DecodeString(174625569, 7, null));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelEx);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = CommissionForm.DecodeText(6, '|', 659075879, 0);
            this.panelEx.ResumeLayout(false);
            this.tableLayout.ResumeLayout(false);
            this.tableLayout.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
