/*
 * Shows a dialog that edits one broker item of a security (symbol, exchanges, expiry, multiplier,
 * code, point value and broker costs) and stores it through the shared
 * ConnectionHolder.Connection2. The constructor fills the broker costs list, loads the stored row
 * with fillFieldsFromDB and then locks fields for ask only mode. In normal mode, Save inserts or
 * updates the item and writes a change log row in one transaction. In ask only mode it only
 * replaces the current user's broker costs row for the security. Three static helpers delete an
 * item, check its ownership and reassign it, with the administrator flag widening or gating each,
 * and every database path returns early when the connection is not open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace SecurityGrid
{
    /// <summary>
    /// Modal editor for a broker item; callers read BrokerId after an OK result to learn the id of
    /// a newly inserted item.
    /// </summary>
    internal sealed class BrokerEditForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        #region Declarations
        /// <summary>
        /// Broker item ID, -1 if not yet inserted into the DB
        /// </summary>
        private int _brokerItemID = -1;

        /// <summary>
        /// Security ID, -1 if not known
        /// </summary>
        private int _symbolID = -1;

        /// <summary>
        /// True if the dialog is in ask only mode
        /// </summary>
        private bool _askOnly;

        /// <summary>
        /// Broker costs ID, -1 if not known
        /// </summary>
        private int _brokerCostsID = -1;

        /// <summary>
        /// Designer component container, released in Dispose; the controls below are created and
        /// laid out in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.PanelEx panelEx;
        private beeUI.beeTableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label labelSource;
        private System.Windows.Forms.Label labelSymbol;
        private System.Windows.Forms.Label labelExchange;
        private System.Windows.Forms.Label labelPrimaryExchange;
        private System.Windows.Forms.Label labelExpiry;
        private System.Windows.Forms.Label labelMultiplier;
        private System.Windows.Forms.Label labelCode;
        private System.Windows.Forms.Label labelPointValue;
        private System.Windows.Forms.Label labelBrokerCosts;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxSymbol;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxExchange;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxPrimaryExchange;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxExpiry;
        private beeUI.beeDoubleInput doubleInputContractSize;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxCode;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxPointValue;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxBrokerCosts;
        private DevComponents.DotNetBar.ButtonX buttonSave;
        private DevComponents.DotNetBar.ButtonX buttonCancel;
        private DevComponents.DotNetBar.ButtonX buttonLoadHistory;
        private DevComponents.DotNetBar.ButtonX buttonSearchContract;
        #endregion

        /// <summary>
        /// ID of the broker item, -1 if not yet inserted into the DB
        /// </summary>
        public int BrokerId
        {
            // Holds the constructor's sourceID until a successful first save replaces it with the
            // inserted id; a failed save restores the previous value.
            get { return _brokerItemID; }
        }


        /// <summary>
        /// sourceID is the broker item id, and any value below 1 is treated as a new item; symbol
        /// is only displayed in labelSource. The order matters: controls must exist before being
        /// set, the combo must be filled before fillFieldsFromDB selects a value in it, and change
        /// handlers are hooked only after loading so the loaded values do not disable the history
        /// button.
        /// </summary>
        public BrokerEditForm(int sourceID, int symbolID, string symbol, bool askOnly)
        {
            InitializeComponent();

            // show the panel icon
            this.Icon = new Icon(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Icons", "BrokersPanel.ico"));

            // The caption shows the passed symbol text, not the symbol loaded from the database.
            labelSource.Text = symbol;

            _brokerItemID = sourceID;
            _symbolID = symbolID;

            // Defaults for a new item; fillFieldsFromDB overwrites them only when a stored row is
            // found, so a missing row leaves these empty values.
            textBoxSymbol.Text = string.Empty;
            textBoxExchange.Text = string.Empty;
            textBoxPrimaryExchange.Text = string.Empty;
            textBoxExpiry.Text = string.Empty;
            // A new item starts with a multiplier of 1.
            doubleInputContractSize.Value = 1;
            textBoxCode.Text = string.Empty;
            textBoxPointValue.Text = string.Empty;

            // Must run before fillFieldsFromDB, whose SelectItemByValue call can only select an
            // entry that is already in the list.
            ComboBoxHelper.FillFromDatabase(comboBoxBrokerCosts);

            // May enable or disable expiry and multiplier depending on the security type, so it
            // runs before the ask only block, which has the last word.
            fillFieldsFromDB();

            // in ask only mode just the broker costs can be changed
            _askOnly = askOnly;
            // Symbol, exchanges, code and point value simply follow the mode. Expiry and
            // multiplier are only ever disabled here, never enabled, so in normal mode the state
            // chosen by fillFieldsFromDB for stocks is kept.
            textBoxSymbol.Enabled = !askOnly;
            textBoxExchange.Enabled = !askOnly;
            textBoxPrimaryExchange.Enabled = !askOnly;
            if (askOnly)
                textBoxExpiry.Enabled = false;
            if (askOnly)
                doubleInputContractSize.Enabled = false;
            textBoxCode.Enabled = !askOnly;
            textBoxPointValue.Enabled = !askOnly;

            // The contract search is offered to administrators only.
            buttonSearchContract.Visible = FlagHelper.IsAdministrator();

            // hide the rows of invisible fields
            tableLayoutPanel.RowStyles[tableLayoutPanel.GetRow(textBoxCode)].Height = textBoxCode.Visible ? 26f : 0f;
            // Each of these two rows gets a height of 26 when its text box reports Visible and 0
            // otherwise, so a hidden field leaves no gap in the table.
            tableLayoutPanel.RowStyles[tableLayoutPanel.GetRow(textBoxPointValue)].Height = textBoxPointValue.Visible ? 26f : 0f;

            // hook up the event handlers
            textBoxSymbol.TextChanged += textBoxItemTextChanged;
            // Every editable control, including the combo, routes to the same handler, so any
            // change disables loading history.
            textBoxExchange.TextChanged += textBoxItemTextChanged;
            textBoxPrimaryExchange.TextChanged += textBoxItemTextChanged;
            textBoxExpiry.TextChanged += textBoxItemTextChanged;
            doubleInputContractSize.ValueChanged += textBoxItemTextChanged;
            textBoxCode.TextChanged += textBoxItemTextChanged;
            textBoxPointValue.TextChanged += textBoxItemTextChanged;
            comboBoxBrokerCosts.SelectedIndexChanged += textBoxItemTextChanged;

            // History can only be loaded for an item that already has a database id; an edit later
            // disables it again.
            buttonLoadHistory.Enabled = _brokerItemID >= 1;
        }


        #region Database

        /// <summary>
        /// Fills the fields with the values of the broker item and the broker costs of the security
        /// </summary>
        private void fillFieldsFromDB()
        {
            // The order of the queries matters: the security's own broker costs are read first so
            // that they can take precedence over the value stored on the item.
            if (_brokerItemID < 1)
                return;     // not yet in the DB

            // Without an open connection the fields keep the constructor defaults, and the stock
            // rule below is not applied either.
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
                return;     // connection is not open

            // get the broker costs of the security for the current user
            _brokerCostsID = -1;
            // Per user setting, keyed by security and the current user's SymbolManagerID; when no
            // row exists _brokerCostsID stays -1, which lets the item's value be used.
            using (MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("SELECT BrokerCostsID FROM SecuritiesBrokerCosts WHERE (SecurityID = @S) AND (SymbolManagerID = @SM)", ConnectionHolder.Connection2))
            {
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"S", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = _symbolID });
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"SM", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID });
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    // Only the first row is used if several match.
                    if (reader.Read())
                        _brokerCostsID = reader.GetInt32(0);
                    reader.Close();
                }
            }

            // get the type of the security
            string symbolType = string.Empty;
            // The type is only used to decide whether expiry and multiplier are editable; when no
            // row is found it stays empty and the else branch enables them.
            using (DbCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("SELECT SymbolType FROM Securities WHERE (SecurityID = @S)", ConnectionHolder.Connection2))
            {
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"S", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = _symbolID });
                using (DbDataReader reader = (cmd as MySql.Data.MySqlClient.MySqlCommand).ExecuteReader())
                {
                    if (reader.Read())
                        symbolType = reader.GetString(0);
                    reader.Close();
                }
            }

            // fill the fields of the broker item
            using (DbCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("SELECT BrokerItemID, SecurityID, SymbolManagerID, Symbol, Exchange, PrimaryExchange, Expiry, Multiplier, Code, PointValue, BrokerCostsID " +
                "FROM BrokersItems WHERE (BrokerItemID = @ID)", ConnectionHolder.Connection2))
            {
                // Column indices below follow the SELECT list: 3 is Symbol, 4 to 6 are exchange,
                // primary exchange and expiry, 7 is Multiplier, 8 is Code, 9 is PointValue and 10
                // is BrokerCostsID.
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"ID", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = _brokerItemID });
                using (DbDataReader reader = (cmd as MySql.Data.MySqlClient.MySqlCommand).ExecuteReader())
                {
                    // Nullable columns are checked with IsDBNull, and a NULL leaves the empty
                    // default from the constructor in place. Symbol, multiplier and broker costs
                    // id are read without that check.
                    if (reader.Read())
                    {
                        // get the symbol
                        textBoxSymbol.Text = reader.GetString(3);

                        // and the exchange
                        if (!reader.IsDBNull(4)) textBoxExchange.Text = reader.GetString(4);

                        // and the primary exchange
                        if (!reader.IsDBNull(5)) textBoxPrimaryExchange.Text = reader.GetString(5);

                        // the expiry
                        if (!reader.IsDBNull(6)) textBoxExpiry.Text = reader.GetString(6);

                        // multiplier
                        doubleInputContractSize.Value = reader.GetDouble(7);

                        // the code
                        if (!reader.IsDBNull(8)) textBoxCode.Text = reader.GetString(8);

                        // point value
                        if (!reader.IsDBNull(9)) textBoxPointValue.Text = reader.GetDouble(9).ToString("0.########", CultureInfo.InvariantCulture);

                        // broker costs id, the one of the security has priority
                        if (_brokerCostsID < 0)
                            _brokerCostsID = reader.GetInt32(10);

                        // Selects the security's broker costs when present, otherwise the item's;
                        // for example, a security row of 4 and an item value of 2 select 4.
                        ComboBoxHelper.SelectItemByValue(comboBoxBrokerCosts, _brokerCostsID);
                    }
                    // The enabling below runs whether or not the item row was found.
                    reader.Close();
                }
            }

            // stocks have neither expiry nor multiplier
            if (symbolType == "STK")
            {
                // Disabling the labels as well greys out the whole row; the else branch re-enables
                // them because this method does not rely on the designer's initial state.
                textBoxExpiry.Enabled = false;
                doubleInputContractSize.Enabled = false;
                labelExpiry.Enabled = false;
                labelMultiplier.Enabled = false;
            }
            else
            {
                textBoxExpiry.Enabled = true;
                doubleInputContractSize.Enabled = true;
                labelExpiry.Enabled = true;
                labelMultiplier.Enabled = true;
            }
        }


        /// <summary>
        /// Inserts a new broker item into the database
        /// </summary>
        private void insertBrokerItemIntoDB(object exchange, object primaryExchange, object expiry, object code, object pointValue)
        {
            // The new row is owned by the current user's SymbolManagerID. The exchange, expiry,
            // code and point value arguments come in as null when the field was left empty.
            string query = "INSERT INTO BrokersItems (SymbolManagerID, SecurityID, Symbol, Exchange, PrimaryExchange, Expiry, Multiplier, Code, PointValue, BrokerCostsID) " +
                "VALUES (@SM, @S, @Sy, @Exchange, @PrimaryExchange, @Expiry, @M, @Code, @Point, @CI)";
            using (DbCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(query, ConnectionHolder.Connection2))
            {
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"SM", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID });
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"S", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = _symbolID });
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"Sy", MySql.Data.MySqlClient.MySqlDbType.String) { Value = textBoxSymbol.Text });
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"Exchange", MySql.Data.MySqlClient.MySqlDbType.String) { Value = exchange });
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"PrimaryExchange", MySql.Data.MySqlClient.MySqlDbType.String) { Value = primaryExchange });
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"Expiry", MySql.Data.MySqlClient.MySqlDbType.String) { Value = expiry });
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"M", MySql.Data.MySqlClient.MySqlDbType.Double) { Value = doubleInputContractSize.Value });
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"Code", MySql.Data.MySqlClient.MySqlDbType.String) { Value = code });
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"Point", MySql.Data.MySqlClient.MySqlDbType.Double) { Value = pointValue });
                // The broker costs id is read from the combo's current selection, not from
                // _brokerCostsID.
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"CI", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = ComboBoxHelper.GetSelectedValue(comboBoxBrokerCosts) });

                // Runs on the shared connection inside the transaction opened by buttonSave_Click,
                // which commits or rolls back around this call.
                cmd.ExecuteNonQuery();

                // The auto increment id of the insert becomes the form's id, and the caller uses
                // it to tell a new item from an update. The cast to int assumes the id fits into
                // 32 bits.
                _brokerItemID = (int)(cmd as MySql.Data.MySqlClient.MySqlCommand).LastInsertedId;
            }
        }

        /// <summary>
        /// Updates the broker item in the database
        /// </summary>
        private void updateBrokerItemIntoDB(object exchange, object primaryExchange, object expiry, object code, object pointValue)
        {
            // Owner and security are not part of the SET list, so an update never moves an item to
            // another user or security; only SaveCommission changes the owner.
            string query = @"UPDATE BrokersItems SET Symbol = @Sy, Exchange = @Exchange, PrimaryExchange = @PrimaryExchange, Expiry = @Expiry, 
                Multiplier = @M, Code = @Code, PointValue = @Point, BrokerCostsID = @CI
                WHERE (BrokerItemID = @ID)";

            using (DbCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(query, ConnectionHolder.Connection2))
            {
                // When no row has this id the update affects nothing and raises no error.
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"ID", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = _brokerItemID });
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"Sy", MySql.Data.MySqlClient.MySqlDbType.String) { Value = textBoxSymbol.Text });
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"Exchange", MySql.Data.MySqlClient.MySqlDbType.String) { Value = exchange });
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"PrimaryExchange", MySql.Data.MySqlClient.MySqlDbType.String) { Value = primaryExchange });
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"Expiry", MySql.Data.MySqlClient.MySqlDbType.String) { Value = expiry });
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"M", MySql.Data.MySqlClient.MySqlDbType.Double) { Value = doubleInputContractSize.Value });
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"Code", MySql.Data.MySqlClient.MySqlDbType.String) { Value = code });
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"Point", MySql.Data.MySqlClient.MySqlDbType.Double) { Value = pointValue });
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"CI", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = ComboBoxHelper.GetSelectedValue(comboBoxBrokerCosts) });

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Notes the change of the security in the database
        /// </summary>
        private void insertChangeLogIntoDB()
        {
            // Adds one log row per save, always with table name BrokersItems, action Changed, the
            // security id and the current UTC time, so each successful save leaves exactly one
            // entry.
            using (DbCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("INSERT INTO ChangeLog (TableName, Action, SecurityID, ChangedUTC) VALUES (@T, @A, @S, @D)", ConnectionHolder.Connection2))
            {
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"T", MySql.Data.MySqlClient.MySqlDbType.String) { Value = "BrokersItems" });
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"A", MySql.Data.MySqlClient.MySqlDbType.String) { Value = "Changed" });
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"S", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = _symbolID });
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"D", MySql.Data.MySqlClient.MySqlDbType.DateTime) { Value = DateTime.UtcNow });

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes the broker item, only own items unless the user is an administrator
        /// </summary>
        public static bool CommissionExists(int brokerItemID)
        {
            // Deletes the broker item and returns true only when the delete committed and removed
            // at least one row. Ids below 1 and a closed connection return false without touching
            // the database.
            if (brokerItemID < 1)
                return false;

            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
                return false;

            string query = string.Empty;
            MySql.Data.MySqlClient.MySqlParameter ownerParameter = null;
            bool done = false;
            int count = 0;

            // Administrators may delete any item. Other users only match rows whose
            // SymbolManagerID is their own, so deleting someone else's item removes 0 rows and
            // returns false.
            if (FlagHelper.IsAdministrator())
                query = "DELETE FROM BrokersItems WHERE (BrokerItemID = @ID)";
            else
            {
                query = "DELETE FROM BrokersItems WHERE (BrokerItemID = @ID) AND (SymbolManagerID = @SM)";
                ownerParameter = new MySql.Data.MySqlClient.MySqlParameter(@"SM", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID };
            }

            // The delete runs in its own transaction; any exception rolls it back, is logged and
            // leaves done false.
            using (SymbolManagerConnector.POTransaction transaction = new SymbolManagerConnector.POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    using (DbCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(query, ConnectionHolder.Connection2))
                    {
                        cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"ID", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = brokerItemID });
                        if (ownerParameter != null)
                            cmd.Parameters.Add(ownerParameter);

                        // The affected row count, not the commit, decides the result: a committed
                        // delete of a missing id still returns false.
                        count = cmd.ExecuteNonQuery();
                    }

                    transaction.Commit();
                    done = true;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                }
            }

            if (!done)
                return false;

            return count > 0;
        }

        /// <summary>
        /// Checks whether the broker item belongs to the current user
        /// </summary>
        public static bool IsOwnedByCurrentUser(int brokerItemID)
        {
            // The connection is checked before the administrator shortcut, so even an
            // administrator gets false while the connection is closed.
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
                return false;

            if (brokerItemID < 1)
                return false;

            // administrators own everything
            if (FlagHelper.IsAdministrator())
                return true;

            // When the item row does not exist ownerID stays -1 and is compared as such.
            int ownerID = -1;
            using (DbCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("SELECT SymbolManagerID FROM BrokersItems WHERE (BrokerItemID = @ID)", ConnectionHolder.Connection2))
            {
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"ID", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = brokerItemID });
                using (DbDataReader reader = (cmd as MySql.Data.MySqlClient.MySqlCommand).ExecuteReader())
                {
                    if (reader.Read())
                        ownerID = reader.GetInt32(0);
                    reader.Close();
                }
            }

            // True only when the stored owner equals the current user's SymbolManagerID.
            return ownerID == calneVo.UserInfo.SymbolManagerID;
        }

        /// <summary>
        /// Hands the broker item over to the given user, to the current user if none is given
        /// </summary>
        public static bool SaveCommission(int brokerItemID, int symbolManagerID = -1)
        {
            // Reassigns the item's owner. Only administrators may do this, and non-administrators
            // get false before any query runs.
            if (brokerItemID < 1)
                return false;

            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
                return false;

            if (!FlagHelper.IsAdministrator())
                return false;

            bool done = false;
            int count = 0;
            // Any id below 1, including the default -1 and 0, selects the current user; for
            // example, SaveCommission(7) gives item 7 to the current user and SaveCommission(7,
            // 12) gives it to manager 12.
            int managerID = symbolManagerID >= 1 ? symbolManagerID : calneVo.UserInfo.SymbolManagerID;

            // Runs in its own transaction with the same commit, rollback and logging pattern as
            // the delete; the result is true only when at least one row was updated.
            using (SymbolManagerConnector.POTransaction transaction = new SymbolManagerConnector.POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    using (DbCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("UPDATE BrokersItems SET SymbolManagerID = @SM WHERE (BrokerItemID = @ID)", ConnectionHolder.Connection2))
                    {
                        cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"ID", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = brokerItemID });
                        cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"SM", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = managerID });

                        count = cmd.ExecuteNonQuery();
                    }

                    transaction.Commit();
                    done = true;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                }
            }

            if (!done)
                return false;

            return count > 0;
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Saves the broker item, in ask only mode only the broker costs of the security
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Without a known security nothing is saved and the dialog stays open without any
            // message; in ask only mode the broker costs cannot be stored without it either.
            if (_symbolID < 1)
                return;

            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
                return;     // connection is not open

            if (!_askOnly)
            {
                // the symbol is required
                if (string.IsNullOrWhiteSpace(textBoxSymbol.Text))
                {
                    // A blank symbol only moves focus to the field, with no message, and the
                    // dialog stays open.
                    textBoxSymbol.Focus();
                    return;
                }

                // empty fields are stored as NULL
                object exchange = null, primaryExchange = null, expiry = null, code = null, pointValue = null;
                if (!string.IsNullOrWhiteSpace(textBoxExchange.Text))
                    exchange = textBoxExchange.Text;
                if (!string.IsNullOrWhiteSpace(textBoxPrimaryExchange.Text))
                    primaryExchange = textBoxPrimaryExchange.Text;
                if (!string.IsNullOrWhiteSpace(textBoxExpiry.Text))
                    expiry = textBoxExpiry.Text;
                if (!string.IsNullOrWhiteSpace(textBoxCode.Text))
                    code = textBoxCode.Text;
                // An empty or unparsable point value is stored as NULL without any warning.
                // Parsing uses the invariant culture, which matches the decimal point the KeyPress
                // handler inserts.
                double value = 0;
                if (!string.IsNullOrWhiteSpace(textBoxPointValue.Text) &&
                    double.TryParse(textBoxPointValue.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out value))
                    pointValue = value;

                bool saved = false;
                // Kept so that a failed insert, which may already have set _brokerItemID from
                // LastInsertedId, can be undone in the catch block.
                int previousBrokerItemId = _brokerItemID;
                using (SymbolManagerConnector.POTransaction transaction = new SymbolManagerConnector.POTransaction(ConnectionHolder.Connection2))
                {
                    try
                    {
                        // An id of 1 or more means the row exists and is updated; otherwise a new
                        // row is inserted and its id is stored in _brokerItemID.
                        if (_brokerItemID >= 1)
                            updateBrokerItemIntoDB(exchange, primaryExchange, expiry, code, pointValue);
                        else
                        {
                            insertBrokerItemIntoDB(exchange, primaryExchange, expiry, code, pointValue);
                        }

                        // Written in the same transaction as the item, so the item and its log row
                        // are committed or rolled back together.
                        insertChangeLogIntoDB();

                        transaction.Commit();
                        saved = true;
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        // Restores the id, so a retry inserts again instead of updating a row that
                        // was rolled back.
                        _brokerItemID = previousBrokerItemId;
                        zalneBex.Logger.SymbolManager.Error(ex);
                        beeUI.beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ErrorTitle,
                            string.Format(SymbolManager2.Resources.NewSecurities.Common.ErrorSavingBrokerItem, calneVo.Extensions.ExtendedMessage(ex, -1)), true, null);
                    }
                }

                if (!saved)
                    return;

                // Only a newly inserted item is added to the broker grid; updates of existing
                // items skip this.
                if (previousBrokerItemId < 1)
                    BrokerGridPanel.AddSecurityEntry(BrokerGridPanel.BrokersColumns.IB, _symbolID, _brokerItemID);
                // These two calls run with the security id and true after every successful save in
                // normal mode, before the dialog closes.
                OptionChainForm2.ProcessTickFiles(_symbolID, true);
                FuturesSymbolEditForm.LaunchSymbolLookup(_symbolID, true);
                this.DialogResult = DialogResult.OK;
                Close();
                return;
            }

            // ask only mode: store the broker costs of the security
            int costsID = ComboBoxHelper.GetSelectedValue(comboBoxBrokerCosts);
            if (costsID < 1)
                return;

            // The comparison is against the value shown at load. That value may be the broker
            // item's own id, so confirming it unchanged writes nothing and simply closes with OK.
            if (costsID != _brokerCostsID)
            {
                bool saved = false;
                using (SymbolManagerConnector.POTransaction transaction = new SymbolManagerConnector.POTransaction(ConnectionHolder.Connection2))
                {
                    try
                    {
                        // Replaces the user's setting: the old row for this security and user is
                        // deleted and a new one inserted in the same transaction, which leaves at
                        // most one row per pair and restores the old row if the insert fails.
                        using (DbCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("DELETE FROM SecuritiesBrokerCosts WHERE (SecurityID = @S) AND (SymbolManagerID = @SM)", ConnectionHolder.Connection2))
                        {
                            cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"S", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = _symbolID });
                            cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"SM", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID });
                            cmd.ExecuteNonQuery();
                        }

                        using (DbCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("INSERT INTO SecuritiesBrokerCosts (SecurityID, SymbolManagerID, BrokerCostsID) VALUES (@S, @SM, @CI)", ConnectionHolder.Connection2))
                        {
                            cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"S", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = _symbolID });
                            cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"SM", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID });
                            cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"CI", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = costsID });
                            cmd.ExecuteNonQuery();
                        }

                        transaction.Commit();
                        saved = true;
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        zalneBex.Logger.SymbolManager.Error(ex);
                        beeUI.beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ErrorTitle,
                            string.Format(SymbolManager2.Resources.NewSecurities.Common.ErrorSavingBrokerItem, calneVo.Extensions.ExtendedMessage(ex, -1)), true, null);
                    }
                }

                // After a failure the error has been shown and the dialog stays open; the
                // unchanged case skips the whole block and closes.
                if (!saved)
                    return;
            }

            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Accepts comma and point as decimal separator
        /// </summary>
        private void textBoxPointValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The invariant decimal separator is a point, so a typed comma becomes a point, for
            // example 1,25 becomes 1.25, which matches the invariant parsing on save.
            if (e.KeyChar == ',' || e.KeyChar == '.')
                e.KeyChar = CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator[0];
        }

        /// <summary>
        /// The entries differ from the stored ones, loading history is not possible
        /// </summary>
        private void textBoxItemTextChanged(object sender, EventArgs e)
        {
            // Nothing in this form enables the button again, so history can only be loaded for
            // values exactly as they were stored.
            buttonLoadHistory.Enabled = false;
        }

        /// <summary>
        /// Opens the dialog to load historical data of the contract
        /// </summary>
        private void buttonLoadHistory_Click(object sender, EventArgs e)
        {
            // Builds a symbol selection from the entered contract fields plus the security's
            // master data and opens the historical data dialog with it.
            if (_symbolID < 1)
                return;

            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
                return;     // connection is not open

            // the contract as entered
            DataFeed.SymbolSelection selection = new DataFeed.SymbolSelection() { DataFeed = "IB" };
            // These text values equal the stored item, because any edit has already disabled this
            // button.
            selection.Symbol = textBoxSymbol.Text;
            selection.Exchange = textBoxExchange.Text;
            selection.PrimaryExchange = textBoxPrimaryExchange.Text;
            selection.strExpiry = textBoxExpiry.Text;
            // The multiplier is passed as text with up to eight decimals, for example 100 becomes
            // "100" and 0.1 becomes "0.1".
            selection.Multiplier = doubleInputContractSize.Value.ToString("0.########", CultureInfo.InvariantCulture);
            selection.BrokerCostsID = ComboBoxHelper.GetSelectedValue(comboBoxBrokerCosts);

            // add the data of the security
            using (DbCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("SELECT SecurityID, Symbol, Name, ISIN, Expiry, PointValue, LotSize, MarketID, CategoryID, SectorID, CurrencyID, TickID " +
                "FROM Securities WHERE (SecurityID = @S)", ConnectionHolder.Connection2))
            {
                // Columns 0 and 1 are selected but not used. Each remaining column is copied only
                // when it is not NULL, so the selection keeps its own defaults for the missing
                // ones.
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"S", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = _symbolID });
                using (DbDataReader reader = (cmd as MySql.Data.MySqlClient.MySqlCommand).ExecuteReader())
                {
                    if (reader.Read())
                    {
                        if (!reader.IsDBNull(2)) selection.Name = reader.GetString(2);
                        if (!reader.IsDBNull(3)) selection.ISIN = reader.GetString(3);
                        // The security's expiry is a date from the master data, kept apart from
                        // the text expiry of the broker item set above.
                        if (!reader.IsDBNull(4)) selection.Expiry = reader.GetDateTime(4);
                        if (!reader.IsDBNull(5)) selection.PointValue = reader.GetDouble(5);
                        if (!reader.IsDBNull(6)) selection.LotSize = reader.GetDouble(6);
                        // A single market id is wrapped into a one element list.
                        if (!reader.IsDBNull(7)) selection.MarketIDs = new List<int>() { reader.GetInt32(7) };
                        if (!reader.IsDBNull(8)) selection.CategoryID = reader.GetInt32(8);
                        if (!reader.IsDBNull(9)) selection.SectorID = reader.GetInt32(9);
                        if (!reader.IsDBNull(10)) selection.CurrencyID = reader.GetInt32(10);
                        if (!reader.IsDBNull(11)) selection.TickID = reader.GetInt32(11);
                    }
                    reader.Close();
                }
            }

            // the security type of the category
            if (selection.CategoryID > 0)
            {
                // Only the SecurityType column, index 3, is copied from the category.
                using (DbCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("SELECT CategoryID, Category, Description, SecurityType FROM Categories WHERE (CategoryID = @C)", ConnectionHolder.Connection2))
                {
                    cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"C", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = selection.CategoryID });
                    using (DbDataReader reader = (cmd as MySql.Data.MySqlClient.MySqlCommand).ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            if (!reader.IsDBNull(3))
                                selection.SecurityType = reader.GetString(3);
                        }
                        reader.Close();
                    }
                }
            }

            // the currency
            if (selection.CurrencyID > 0)
            {
                // Column 2 becomes the currency and column 3 the currency symbol; the other
                // columns are not used.
                using (DbCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("SELECT CurrencyID, Name, Currency, Symbol FROM Currencies WHERE (CurrencyID = @C)", ConnectionHolder.Connection2))
                {
                    cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(@"C", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = selection.CurrencyID });
                    using (DbDataReader reader = (cmd as MySql.Data.MySqlClient.MySqlCommand).ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            if (!reader.IsDBNull(2))
                                selection.Currency = reader.GetString(2);
                            if (!reader.IsDBNull(3))
                                selection.CurrencySymbol = reader.GetString(3);
                        }
                        reader.Close();
                    }
                }
            }

            // Shown modally and disposed by the using block when it closes.
            using (IB.frmEditHistoricalData form = new IB.frmEditHistoricalData(selection))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the search for the contract of the entered symbol
        /// </summary>
        private void buttonSearchContract_Click(object sender, EventArgs e)
        {
            // A blank symbol only moves the focus, as in Save.
            if (string.IsNullOrWhiteSpace(textBoxSymbol.Text))
            {
                textBoxSymbol.Focus();
                return;
            }

            DateTime? expiry = null;
            DateTime date;
            // The expiry is passed only when it is eight digits in year, month, day order; any
            // other text, such as a six digit year and month, passes null instead of failing.
            if (!string.IsNullOrWhiteSpace(textBoxExpiry.Text) &&
                DateTime.TryParseExact(textBoxExpiry.Text, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                expiry = date;

            // The symbol is trimmed and upper-cased before the lookup dialog opens modally;
            // nothing from that dialog is read back into this form.
            new SymbolManager2.Editors.FormIBContractID(textBoxSymbol.Text.Trim().ToUpper(), expiry).ShowDialog();
        }
        #endregion

        /// <summary>
        /// Disposes the designer components only when called from Dispose, then lets the base form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Designer
        /// <summary>
        /// Places labels in column 1 and inputs in column 2 of the table, with broker costs in row
        /// 7 between multiplier and code. Save sits in row 13 beside Cancel, which closes the
        /// dialog with a Cancel result through its DialogResult property and no handler. Symbol,
        /// exchanges and code force upper case, but expiry and point value do not. The contract
        /// size rejects negative values and raises ValueChanged only on validation, so it disables
        /// history only after the field is left. Only the point value box gets the KeyPress
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrokerEditForm));
            this.panelEx = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.labelSource = new System.Windows.Forms.Label();
            this.labelSymbol = new System.Windows.Forms.Label();
            this.labelExchange = new System.Windows.Forms.Label();
            this.labelPrimaryExchange = new System.Windows.Forms.Label();
            this.labelExpiry = new System.Windows.Forms.Label();
            this.labelMultiplier = new System.Windows.Forms.Label();
            this.labelCode = new System.Windows.Forms.Label();
            this.labelPointValue = new System.Windows.Forms.Label();
            this.labelBrokerCosts = new System.Windows.Forms.Label();
            this.textBoxSymbol = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxExchange = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxPrimaryExchange = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxExpiry = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.doubleInputContractSize = new beeUI.beeDoubleInput();
            this.textBoxCode = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxPointValue = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.comboBoxBrokerCosts = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.buttonSave = new DevComponents.DotNetBar.ButtonX();
            this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
            this.buttonLoadHistory = new DevComponents.DotNetBar.ButtonX();
            this.buttonSearchContract = new DevComponents.DotNetBar.ButtonX();
            this.panelEx.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputContractSize)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx
            // 
            this.panelEx.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx.Controls.Add(this.tableLayoutPanel);
            this.panelEx.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx, "panelEx");
            this.panelEx.Name = "panelEx";
            this.panelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.labelSource, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.labelSymbol, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.labelExchange, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.labelPrimaryExchange, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.labelExpiry, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.labelMultiplier, 1, 6);
            this.tableLayoutPanel.Controls.Add(this.labelCode, 1, 8);
            this.tableLayoutPanel.Controls.Add(this.labelPointValue, 1, 9);
            this.tableLayoutPanel.Controls.Add(this.labelBrokerCosts, 1, 7);
            this.tableLayoutPanel.Controls.Add(this.textBoxSymbol, 2, 2);
            this.tableLayoutPanel.Controls.Add(this.textBoxExchange, 2, 3);
            this.tableLayoutPanel.Controls.Add(this.textBoxPrimaryExchange, 2, 4);
            this.tableLayoutPanel.Controls.Add(this.textBoxExpiry, 2, 5);
            this.tableLayoutPanel.Controls.Add(this.doubleInputContractSize, 2, 6);
            this.tableLayoutPanel.Controls.Add(this.textBoxCode, 2, 8);
            this.tableLayoutPanel.Controls.Add(this.textBoxPointValue, 2, 9);
            this.tableLayoutPanel.Controls.Add(this.comboBoxBrokerCosts, 2, 7);
            this.tableLayoutPanel.Controls.Add(this.buttonSave, 2, 13);
            this.tableLayoutPanel.Controls.Add(this.buttonCancel, 3, 13);
            this.tableLayoutPanel.Controls.Add(this.buttonLoadHistory, 2, 10);
            this.tableLayoutPanel.Controls.Add(this.buttonSearchContract, 2, 11);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // labelSource
            // 
            resources.ApplyResources(this.labelSource, "labelSource");
            this.tableLayoutPanel.SetColumnSpan(this.labelSource, 3);
            this.labelSource.Name = "labelSource";
            // 
            // labelSymbol
            // 
            resources.ApplyResources(this.labelSymbol, "labelSymbol");
            this.labelSymbol.Name = "labelSymbol";
            // 
            // labelExchange
            // 
            resources.ApplyResources(this.labelExchange, "labelExchange");
            this.labelExchange.Name = "labelExchange";
            // 
            // labelPrimaryExchange
            // 
            resources.ApplyResources(this.labelPrimaryExchange, "labelPrimaryExchange");
            this.labelPrimaryExchange.Name = "labelPrimaryExchange";
            // 
            // labelExpiry
            // 
            resources.ApplyResources(this.labelExpiry, "labelExpiry");
            this.labelExpiry.Name = "labelExpiry";
            // 
            // labelMultiplier
            // 
            resources.ApplyResources(this.labelMultiplier, "labelMultiplier");
            this.labelMultiplier.Name = "labelMultiplier";
            // 
            // labelCode
            // 
            resources.ApplyResources(this.labelCode, "labelCode");
            this.labelCode.Name = "labelCode";
            // 
            // labelPointValue
            // 
            resources.ApplyResources(this.labelPointValue, "labelPointValue");
            this.labelPointValue.Name = "labelPointValue";
            // 
            // labelBrokerCosts
            // 
            resources.ApplyResources(this.labelBrokerCosts, "labelBrokerCosts");
            this.labelBrokerCosts.Name = "labelBrokerCosts";
            // 
            // textBoxSymbol
            // 
            this.textBoxSymbol.BackColor = System.Drawing.Color.White;
            this.textBoxSymbol.Border.Class = "TextBoxBorder";
            this.textBoxSymbol.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxSymbol.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tableLayoutPanel.SetColumnSpan(this.textBoxSymbol, 2);
            this.textBoxSymbol.DisabledBackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.textBoxSymbol, "textBoxSymbol");
            this.textBoxSymbol.ForeColor = System.Drawing.Color.Black;
            this.textBoxSymbol.Name = "textBoxSymbol";
            this.textBoxSymbol.PreventEnterBeep = true;
            // 
            // textBoxExchange
            // 
            this.textBoxExchange.BackColor = System.Drawing.Color.White;
            this.textBoxExchange.Border.Class = "TextBoxBorder";
            this.textBoxExchange.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxExchange.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tableLayoutPanel.SetColumnSpan(this.textBoxExchange, 2);
            this.textBoxExchange.DisabledBackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.textBoxExchange, "textBoxExchange");
            this.textBoxExchange.ForeColor = System.Drawing.Color.Black;
            this.textBoxExchange.Name = "textBoxExchange";
            this.textBoxExchange.PreventEnterBeep = true;
            // 
            // textBoxPrimaryExchange
            // 
            this.textBoxPrimaryExchange.BackColor = System.Drawing.Color.White;
            this.textBoxPrimaryExchange.Border.Class = "TextBoxBorder";
            this.textBoxPrimaryExchange.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxPrimaryExchange.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tableLayoutPanel.SetColumnSpan(this.textBoxPrimaryExchange, 2);
            this.textBoxPrimaryExchange.DisabledBackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.textBoxPrimaryExchange, "textBoxPrimaryExchange");
            this.textBoxPrimaryExchange.ForeColor = System.Drawing.Color.Black;
            this.textBoxPrimaryExchange.Name = "textBoxPrimaryExchange";
            this.textBoxPrimaryExchange.PreventEnterBeep = true;
            // 
            // textBoxExpiry
            // 
            this.textBoxExpiry.BackColor = System.Drawing.Color.White;
            this.textBoxExpiry.Border.Class = "TextBoxBorder";
            this.textBoxExpiry.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel.SetColumnSpan(this.textBoxExpiry, 2);
            this.textBoxExpiry.DisabledBackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.textBoxExpiry, "textBoxExpiry");
            this.textBoxExpiry.ForeColor = System.Drawing.Color.Black;
            this.textBoxExpiry.Name = "textBoxExpiry";
            this.textBoxExpiry.PreventEnterBeep = true;
            // 
            // doubleInputContractSize
            // 
            this.doubleInputContractSize.AcceptAllDecimalSeparators = true;
            this.doubleInputContractSize.AllowNegative = false;
            this.doubleInputContractSize.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputContractSize.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputContractSize.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayoutPanel.SetColumnSpan(this.doubleInputContractSize, 2);
            this.doubleInputContractSize.DisplayFormat = "0.####";
            resources.ApplyResources(this.doubleInputContractSize, "doubleInputContractSize");
            this.doubleInputContractSize.Increment = 1D;
            this.doubleInputContractSize.Name = "doubleInputContractSize";
            this.doubleInputContractSize.ShowUpDown = true;
            this.doubleInputContractSize.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Validated;
            // 
            // textBoxCode
            // 
            this.textBoxCode.BackColor = System.Drawing.Color.White;
            this.textBoxCode.Border.Class = "TextBoxBorder";
            this.textBoxCode.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tableLayoutPanel.SetColumnSpan(this.textBoxCode, 2);
            this.textBoxCode.DisabledBackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.textBoxCode, "textBoxCode");
            this.textBoxCode.ForeColor = System.Drawing.Color.Black;
            this.textBoxCode.Name = "textBoxCode";
            this.textBoxCode.PreventEnterBeep = true;
            // 
            // textBoxPointValue
            // 
            this.textBoxPointValue.BackColor = System.Drawing.Color.White;
            this.textBoxPointValue.Border.Class = "TextBoxBorder";
            this.textBoxPointValue.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel.SetColumnSpan(this.textBoxPointValue, 2);
            this.textBoxPointValue.DisabledBackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.textBoxPointValue, "textBoxPointValue");
            this.textBoxPointValue.ForeColor = System.Drawing.Color.Black;
            this.textBoxPointValue.Name = "textBoxPointValue";
            this.textBoxPointValue.PreventEnterBeep = true;
            this.textBoxPointValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPointValue_KeyPress);
            // 
            // comboBoxBrokerCosts
            // 
            this.tableLayoutPanel.SetColumnSpan(this.comboBoxBrokerCosts, 2);
            this.comboBoxBrokerCosts.DisplayMember = "Text";
            resources.ApplyResources(this.comboBoxBrokerCosts, "comboBoxBrokerCosts");
            this.comboBoxBrokerCosts.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxBrokerCosts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBrokerCosts.ForeColor = System.Drawing.Color.Black;
            this.comboBoxBrokerCosts.FormattingEnabled = true;
            this.comboBoxBrokerCosts.Name = "comboBoxBrokerCosts";
            this.comboBoxBrokerCosts.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // buttonSave
            // 
            this.buttonSave.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // buttonLoadHistory
            // 
            this.buttonLoadHistory.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.tableLayoutPanel.SetColumnSpan(this.buttonLoadHistory, 2);
            resources.ApplyResources(this.buttonLoadHistory, "buttonLoadHistory");
            this.buttonLoadHistory.Name = "buttonLoadHistory";
            this.buttonLoadHistory.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonLoadHistory.Click += new System.EventHandler(this.buttonLoadHistory_Click);
            // 
            // buttonSearchContract
            // 
            this.buttonSearchContract.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.tableLayoutPanel.SetColumnSpan(this.buttonSearchContract, 2);
            resources.ApplyResources(this.buttonSearchContract, "buttonSearchContract");
            this.buttonSearchContract.Name = "buttonSearchContract";
            this.buttonSearchContract.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonSearchContract.Click += new System.EventHandler(this.buttonSearchContract_Click);
            // 
            // BrokerEditForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BrokerEditForm";
            this.panelEx.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputContractSize)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
