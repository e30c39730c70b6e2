/*
 * Provides a modal dialog that creates or edits a market linked to a symbol, with a name and a
 * type chosen from a combo box. The constructor fills the combo, then LoadData reads the current
 * name and type from the open MySQL connection in AppDatabase. When the user clicks OK,
 * OkButton_Click follows one of two paths. An unlocked dialog writes the market, its details and
 * the symbol flags in one transaction. A locked dialog only replaces the symbol's type row when
 * the selection changed. The static helpers TrySaveMarket, IsOwnedByCurrentUser and
 * TryInsertMarket run their own single-statement checks or transactions and need no form instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using calneVo;
using zalneBex;
using beeUI;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using MySql.Data.MySqlClient;

using SymbolManagerConnector;

namespace ComboEditing
{
    /// <summary>
    /// Dialog result is OK only after a successful write, or after a locked edit with an unchanged
    /// type; the Cancel button closes with Cancel.
    /// </summary>
    internal sealed class MarketEditForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        #region "Fields"
        /// <summary>
        /// True means the name box stays as loaded and OK only acts on the type combo; it is set
        /// once in the constructor.
        /// </summary>
        private bool locked;
        /// <summary>
        /// Type value read by LoadData, or -1 when nothing was found; OkButton_Click compares the
        /// current combo value with it to skip writes when the type is unchanged.
        /// </summary>
        private int initialSelection;
        private DevComponents.DotNetBar.PanelEx mainPanel;
        private beeUI.beeTableLayoutPanel layoutPanel;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.Label typeLabel;
        private DevComponents.DotNetBar.Controls.ComboBoxEx typeCombo;
        private DevComponents.DotNetBar.ButtonX cancelButton;
        /// <summary>
        /// Holds the market and symbol ids and the name box and OK button, which
        /// InitializeComponent creates and stores here.
        /// </summary>
        private SymbolManager2.Resources.Forms.FormMarkets.MarketState state;
        #endregion
        #region "Constructor"
        /// <summary>
        /// An id below 1 for marketId means a new market, so LoadData reads nothing and OK inserts
        /// a row; symbolId must be at least 1 or OK does nothing.
        /// </summary>
        public MarketEditForm(Int32 marketId, Int32 symbolId, string title, bool locked)
        {
            // InitializeComponent writes the name box and OK button into state, so state has to
            // exist before it runs.
            state = new SymbolManager2.Resources.Forms.FormMarkets.MarketState();
            state.MarketId = -1;
            state.SymbolId = -1;
            initialSelection = -1;
            InitializeComponent();
            // The icon path is built from the application base directory and two resource strings
            // passed to DataLoginForm2.CombineToString.
            this.Icon = new System.Drawing.Icon(DataLoginForm2.CombineToString(AppDomain.CurrentDomain.BaseDirectory, SymbolManager2.Properties.Resources.DecodeString(2042843744, null, 8), FormText.DecodeString(1, 1083013951, 7), 659, 698));
            titleLabel.Text = title;
            state.MarketId = marketId;
            state.SymbolId = symbolId;
            state.NameTextBox.Text = string.Empty;
            // The combo is filled before LoadData so SelectItemByValue can find the stored type
            // among its items.
            ComboItemHelper.LoadComboItems(typeCombo);
            LoadData();
            this.locked = locked;
            // The flag is passed as !locked for the name box, so a locked dialog gets the opposite
            // setting of an editable one.
            SymbolManager2.Properties.Resources.SetControlFlag(state.NameTextBox, !locked, '\u038D', 1017);
            // The binder is constructed with both inputs and both buttons and is not kept in a
            // field.
            new ControlKeyBinder(new List<Control> { state.NameTextBox, typeCombo }, state.OkButton, cancelButton);
        }
        /// <summary>
        /// Runs once, before the first instance or static member of this type is used, so
        /// FuturesSymbolForm.EnsureResourceResolver is in place for the resource lookups below.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static MarketEditForm()
        {
            FuturesSymbolForm.EnsureResourceResolver();
        }
        #endregion
        #region "Properties"
        /// <summary>
        /// After a successful save of a new market this returns the id of the inserted row; after a
        /// rolled-back save it returns the id the dialog started with.
        /// </summary>
        public Int32 GetMarketId()
        {
            return state.MarketId;
        }
        #endregion
        #region "Utility"
        /// <summary>
        /// Reads nothing for a new market or a closed connection, which leaves the name empty and
        /// initialSelection at -1.
        /// </summary>
        private void LoadData()
        {
            if (state.MarketId < 1)
                return;
            if (AppDatabase.Connection == null || AppDatabase.Connection.State != ConnectionState.Open)
                return;
            // The first query is keyed by the symbol id and a value from
            // BrokerEditForm.ComputeKey, and its first column becomes the preferred type.
            initialSelection = -1;
            using (MySqlCommand command = new MySqlCommand(EditEventGetter.DecodeString(8, 376851574, null), AppDatabase.Connection))
            {
                command.Parameters.Add(new MySqlParameter(EditEventGetter.DecodeString(1, 376851677, null), MySqlDbType.Int32)
                {
                    Value = state.SymbolId
                });
                command.Parameters.Add(new MySqlParameter(EditEventGetter.DecodeString(7, 376851574, null), MySqlDbType.Int32)
                {
                    Value = BrokerEditForm.ComputeKey(952, 1019)
                });
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    // At most one row is used; no row leaves initialSelection at -1 so the
                    // market's own type can fill it below.
                    if (reader.Read())
                        initialSelection = reader.GetInt32(0);
                    reader.Close();
                }
            }
            // The second query, keyed by the market id, returns the name in column 0 and the
            // market's type in column 1.
            using (MySqlCommand command = new MySqlCommand(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193083, 4, typeof(DataFeedPanel), 0), AppDatabase.Connection))
            {
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193025, 15, typeof(ControlKeyBinder.IntegerInputHandler), 0), MySqlDbType.Int32)
                {
                    Value = state.MarketId
                });
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        state.NameTextBox.Text = reader.GetString(0);
                        // The value from the first query wins. For example, if the first query
                        // gave 3 and this row gives 5, the combo shows 3.
                        if (initialSelection < 0)
                            initialSelection = reader.GetInt32(1);
                        ComboItemHelper.SelectItemByValue(typeCombo, initialSelection);
                    }
                    reader.Close();
                }
            }
        }
        /// <summary>
        /// Does nothing when the symbol id is below 1 or the connection is not open, and the dialog
        /// stays open.
        /// </summary>
        private void OkButton_Click(object sender, System.EventArgs e)
        {
            if (state.SymbolId < 1)
                return;
            if (AppDatabase.Connection == null || AppDatabase.Connection.State != ConnectionState.Open)
                return;
            if (!locked)
            {
                // An empty name keeps the dialog open and moves focus to the name box instead of
                // writing anything.
                if (String.IsNullOrEmpty(state.NameTextBox.Text))
                {
                    state.NameTextBox.Focus();
                    return;
                }
                Boolean saved = false;
                // Kept so a failed transaction can restore the id, because InsertMarket overwrites
                // state.MarketId before the commit.
                Int32 originalMarketId = state.MarketId;
                using (POTransaction transaction = new POTransaction(AppDatabase.Connection))
                {
                    try
                    {
                        // Order matters. InsertMarket sets state.MarketId from the new row's id,
                        // which InsertMarketDetails and, after the commit, AddSecurityEntry use.
                        if (state.MarketId < 1)
                        {
                            // Only runs for a new market; an existing market goes straight to the
                            // details and flags statements.
                            InsertMarket();
                        }
                        InsertMarketDetails();
                        UpdateMarketFlags();
                        transaction.Commit();
                        saved = true;
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        // Without this reset a retry would skip InsertMarket and use an id whose
                        // row was rolled back.
                        state.MarketId = originalMarketId;
                        Logger.SymbolManager.Error(ex);
                        // The error dialog shows the exception text formatted into the
                        // updating-error message, and the form stays open so the user can try
                        // again.
                        beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.GetUpdatingTitle(), String.Format(SymbolManager2.Resources.NewSecurities.Common.GetUpdatingErrorText(), ex.ExtendedMessage(-1)), true, (IWin32Window)null);
                    }
                }
                if (!saved)
                    return;
                // The security entry is added only for a market that did not exist when the dialog
                // opened, and only after the commit, so it gets the committed id.
                if (originalMarketId < 1)
                    BrokerGridPanel.AddSecurityEntry(BrokerGridPanel.BrokersColumns.ZENVIREL, state.SymbolId, state.MarketId);
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
                return;
            }
            // Locked path: a value below 1 means no usable type is selected, and the dialog stays
            // open.
            Int32 selected = ComboItemHelper.GetSelectedValue(typeCombo);
            if (selected < 1)
                return;
            // An unchanged type skips the database and closes with OK at once.
            if (selected != initialSelection)
            {
                Boolean updated = false;
                using (POTransaction transaction = new POTransaction(AppDatabase.Connection))
                {
                    try
                    {
                        // Within one transaction, the first command is keyed by the symbol id and
                        // a ComputeKey value, and the second writes the symbol id,
                        // UserInfo.SymbolManagerID and the selected type.
                        using (MySqlCommand command = new MySqlCommand(BrokerCostForm.DecodeString(8, 9L, 1351608999), AppDatabase.Connection))
                        {
                            command.Parameters.Add(new MySqlParameter(EditEventGetter.DecodeString(3, 376851679, null), MySqlDbType.Int32)
                            {
                                Value = state.SymbolId
                            });
                            command.Parameters.Add(new MySqlParameter(EditEventGetter.DecodeString(4, 376851573, null), MySqlDbType.Int32)
                            {
                                Value = BrokerEditForm.ComputeKey(313, 378)
                            });
                            command.ExecuteNonQuery();
                        }
                        using (MySqlCommand command = new MySqlCommand(ColumnMappingWizard.DecodeString(3, null, 1188771564), AppDatabase.Connection))
                        {
                            command.Parameters.Add(new MySqlParameter(EditEventGetter.DecodeString(6, 376851674, null), MySqlDbType.Int32)
                            {
                                Value = state.SymbolId
                            });
                            command.Parameters.Add(new MySqlParameter(EditEventGetter.DecodeString(8, 376851577, null), MySqlDbType.Int32)
                            {
                                Value = UserInfo.SymbolManagerID
                            });
                            command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormLegend.DecodeString(6, 12L, null, 539264532), MySqlDbType.Int32)
                            {
                                Value = selected
                            });
                            command.ExecuteNonQuery();
                        }
                        transaction.Commit();
                        updated = true;
                    }
                    catch (Exception ex)
                    {
                        // A failure rolls back both commands, so neither takes effect, and the
                        // dialog stays open.
                        transaction.Rollback();
                        Logger.SymbolManager.Error(ex);
                        beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.GetUpdatingTitle(), String.Format(SymbolManager2.Resources.NewSecurities.Common.GetUpdatingErrorText(), ex.ExtendedMessage(-1)), true, (IWin32Window)null);
                    }
                }
                if (!updated)
                    return;
            }
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
        /// <summary>
        /// Must run inside the caller's transaction; it reads the name and the selected type from
        /// the controls at call time.
        /// </summary>
        private void InsertMarket()
        {
            using (MySqlCommand command = new MySqlCommand(SymbolManager2.Resources.Forms.FormLegend.DecodeString(7, 6L, null, 539264518), AppDatabase.Connection))
            {
                command.Parameters.Add(new MySqlParameter(EditEventGetter.DecodeString(4, 376851573, null), MySqlDbType.Int32)
                {
                    Value = BrokerEditForm.ComputeKey(392, 459)
                });
                command.Parameters.Add(new MySqlParameter(EditEventGetter.DecodeString(8, 376851668, null), MySqlDbType.Int32)
                {
                    Value = state.SymbolId
                });
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193018, 10, typeof(FuturesSymbolDialog.ContractCodeMapper), 1), MySqlDbType.String)
                {
                    Value = state.NameTextBox.Text
                });
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormLegend.DecodeString(0, 4L, null, 539264530), MySqlDbType.Int32)
                {
                    Value = ComboItemHelper.GetSelectedValue(typeCombo)
                });
                command.ExecuteNonQuery();
                // command.LastInsertedId is the auto-increment id of the row just inserted, and
                // InsertMarketDetails and AddSecurityEntry depend on it.
                state.MarketId = (Int32)command.LastInsertedId;
            }
        }
        /// <summary>
        /// Writes the market id, the name and the selected type; for a new market it relies on
        /// InsertMarket having set state.MarketId first.
        /// </summary>
        private void InsertMarketDetails()
        {
            using (MySqlCommand command = new MySqlCommand(SymbolManager2.Properties.Resources.DecodeString(2042843749, null, 5), AppDatabase.Connection))
            {
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193030, 12, typeof(RecordLoader.CodeRecord), 7), MySqlDbType.Int32)
                {
                    Value = state.MarketId
                });
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193023, 11, typeof(SymbolManager2.Resources.Forms.FormBrokerCosts), 4), MySqlDbType.String)
                {
                    Value = state.NameTextBox.Text
                });
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormLegend.DecodeString(6, 8L, null, 539264532), MySqlDbType.Int32)
                {
                    Value = ComboItemHelper.GetSelectedValue(typeCombo)
                });
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Binds two fixed string values, the symbol id and the current UTC time as a DateTime, so
        /// the stored timestamp does not depend on the machine's time zone.
        /// </summary>
        private void UpdateMarketFlags()
        {
            using (MySqlCommand command = new MySqlCommand(BrokerCostForm.DecodeString(6, 15L, 1351609083), AppDatabase.Connection))
            {
                command.Parameters.Add(new MySqlParameter(BrokerCostForm.DecodeString(6, 0L, 1351608832), MySqlDbType.String)
                {
                    Value = SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193008, 8, typeof(SecurityDetailsForm), 1)
                });
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Properties.Resources.DecodeString(2042843703, null, 5), MySqlDbType.String)
                {
                    Value = ColumnMappingWizard.DecodeString(0, null, 1188771479)
                });
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormLegend.DecodeString(1, 7L, null, 539264668), MySqlDbType.Int32)
                {
                    Value = state.SymbolId
                });
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormLegend.DecodeString(6, 5L, null, 539264649), MySqlDbType.DateTime)
                {
                    Value = DateTime.UtcNow
                });
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Returns false for an id below 1, a closed connection, a failed statement or zero
        /// affected rows; true means the commit succeeded and at least one row changed.
        /// </summary>
        public static Boolean TrySaveMarket(Int32 marketId)
        {
            if (marketId < 1)
                return false;
            if (AppDatabase.Connection == null || AppDatabase.Connection.State != ConnectionState.Open)
                return false;
            String sql;
            MySqlParameter userParameter = null;
            Boolean done = false;
            Int32 affected = 0; // Number of affected rows
            // Admin users run one statement with only the market id, and other users run another
            // statement that also binds a value from BrokerEditForm.ComputeKey.
            if (SymbolManager2.Resources.Forms.FormWizardCommissioni.IsAdminUser(755, 722))
                sql = SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857192978, marketId, typeof(RecordLoader.ArchivedRecord), 8);
            else
            {
                sql = SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193215, 12, typeof(FuturesSymbolDialog.FuturesChainLoader), 7);
                userParameter = new MySqlParameter(EditEventGetter.DecodeString(2, 376851571, null), MySqlDbType.Int32)
                {
                    Value = BrokerEditForm.ComputeKey(2, 65)
                };
            }
            using (POTransaction transaction = new POTransaction(AppDatabase.Connection))
            {
                try
                {
                    using (MySqlCommand command = new MySqlCommand(sql, AppDatabase.Connection))
                    {
                        command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193024, 10, typeof(SymbolManager2.Resources.Forms.FormMarkets), 1), MySqlDbType.Int32)
                        {
                            Value = marketId
                        });
                        if (userParameter != null)
                            command.Parameters.Add(userParameter);
                        affected = command.ExecuteNonQuery();
                    }
                    transaction.Commit();
                    done = true;
                }
                catch (Exception ex)
                {
                    // Errors are logged but not shown, and the caller only sees false.
                    transaction.Rollback();
                    Logger.SymbolManager.Error(ex);
                }
            }
            if (!done)
                return false;
            // A committed statement that matched no rows still returns false.
            return affected > 0;
        }
        /// <summary>
        /// A new market (id below 1) and any admin user count as owned; otherwise the owner id from
        /// the first row is compared with UserInfo.SymbolManagerID.
        /// </summary>
        public static Boolean IsOwnedByCurrentUser(Int32 marketId)
        {
            if (AppDatabase.Connection == null || AppDatabase.Connection.State != ConnectionState.Open)
                return false;
            if (marketId < 1)
                return true;
            if (SymbolManager2.Resources.Forms.FormWizardCommissioni.IsAdminUser(327, 358))
                return true;
            // With no matching row this stays -1, so the result is false unless SymbolManagerID is
            // also -1.
            Int32 ownerId = -1;
            using (MySqlCommand command = new MySqlCommand(BrokerCostForm.DecodeString(7, 2L, 1351608859), AppDatabase.Connection))
            {
                command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193029, marketId, typeof(SymbolManager2.Resources.Forms.FormLegend), 4), MySqlDbType.Int32)
                {
                    Value = marketId
                });
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                        ownerId = reader.GetInt32(0);
                    reader.Close();
                }
            }
            return ownerId == UserInfo.SymbolManagerID;
        }
        /// <summary>
        /// Only admin users can run this; for other users it returns false without touching the
        /// database.
        /// </summary>
        public static Boolean TryInsertMarket(Int32 marketId, Int32 ownerId = -1)
        {
            if (marketId < 1)
                return false;
            if (AppDatabase.Connection == null || AppDatabase.Connection.State != ConnectionState.Open)
                return false;
            if (!SymbolManager2.Resources.Forms.FormWizardCommissioni.IsAdminUser(485, 452))
                return false;
            Boolean done = false;
            Int32 affected = 0; // Number of affected rows
            // An ownerId below 1, including the default -1, is replaced by a
            // BrokerEditForm.ComputeKey value.
            Int32 owner = ownerId < 1 ? BrokerEditForm.ComputeKey(224, 163) : ownerId;
            using (POTransaction transaction = new POTransaction(AppDatabase.Connection))
            {
                try
                {
                    using (MySqlCommand command = new MySqlCommand(SymbolManager2.Resources.Forms.FormLegend.DecodeString(6, 14L, null, 539264703), AppDatabase.Connection))
                    {
                        command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193031, ownerId, typeof(SymbolManager2.Resources.Forms.FormBrokerCosts), 6), MySqlDbType.Int32)
                        {
                            Value = marketId
                        });
                        command.Parameters.Add(new MySqlParameter(EditEventGetter.DecodeString(6, 376851575, null), MySqlDbType.Int32)
                        {
                            Value = owner
                        });
                        affected = command.ExecuteNonQuery();
                    }
                    transaction.Commit();
                    done = true;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    Logger.SymbolManager.Error(ex);
                }
            }
            if (!done)
                return false;
            // As in TrySaveMarket, true needs both a commit and at least one affected row.
            return affected > 0;
        }
        #endregion
        #region "Methods"
        /// <summary>
        /// Reads the column only when check XOR key minus 69 is zero, and otherwise returns
        /// default(DateTime). For example, key 'A' (65) and check 4 give 65 ^ 4 = 69, so the column
        /// is read.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static DateTime ReadDateTime<T0>(T0 reader, Int32 column, char key, short check) where T0 : System.Data.Common.DbDataReader
        {
            if ((check ^ key) - 69 != 0)
                return default(DateTime);
            return reader.GetDateTime(column);
        }
        /// <summary>
        /// Returns the cell's column only when check XOR key equals 48, for example key 50 and
        /// check 2; any other pair returns null.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static GridColumn GetGridColumn<T0>(T0 cell, short key, short check) where T0 : GridCell
        {
            if ((check ^ key) - 48 != 0)
                return null;
            return cell.GridColumn;
        }
        /// <summary>
        /// Sets the auto-size mode only when key XOR check equals 2; otherwise the column is left
        /// unchanged without any error.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetAutoSizeMode<T0>(T0 column, ColumnAutoSizeMode mode, char key, short check) where T0 : GridColumn
        {
            if ((key ^ check) - 2 == 0)
                column.AutoSizeMode = mode;
        }
        /// <summary>
        /// Returns args.Error only when check XOR key equals 113, otherwise null, so a null result
        /// does not always mean the operation succeeded.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static Exception GetAsyncError<T0>(T0 args, char key, int check) where T0 : System.ComponentModel.AsyncCompletedEventArgs
        {
            if ((check ^ key) - 113 != 0)
                return null;
            return args.Error;
        }
        /// <summary>
        /// Assigns the role only when key XOR check equals 117; otherwise it does nothing.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetAccessibleRole<T0>(T0 control, AccessibleRole role, char key, short check) where T0 : Control
        {
            if ((key ^ check) - 117 == 0)
                control.AccessibleRole = role;
        }
        /// <summary>
        /// The path argument is cast to string, so a non-string class argument fails the cast once
        /// the check passes; a failing check returns null.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static FileVersionInfo GetFileVersion<T0>(T0 path, char key, int check) where T0 : class
        {
            if ((key ^ check) - 12 != 0)
                return null;
            return FileVersionInfo.GetVersionInfo((string)(object)path);
        }
        /// <summary>
        /// Returns panel.StyleMouseDown when key XOR check equals 7, otherwise null.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static ElementStyle GetMouseDownStyle<T0>(T0 panel, short key, short check) where T0 : PanelControl
        {
            if ((key ^ check) - 7 != 0)
                return null;
            return panel.StyleMouseDown;
        }
        /// <summary>
        /// Looks up the name through manager.GetString when check XOR key equals 127; otherwise
        /// returns null without calling the manager.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static string GetResourceString<T0, T1>(T0 manager, T1 name, char key, int check)
            where T0 : System.Resources.ResourceManager
            where T1 : class
        {
            if ((check ^ key) - 127 != 0)
                return null;
            return manager.GetString((string)(object)name);
        }
        /// <summary>
        /// The rectangle is passed by reference and only read; a failing check returns
        /// default(Point), the origin.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static Point GetRectangleLocation(ref Rectangle rectangle, int key, int check)
        {
            if ((key ^ check) - 45 != 0)
                return default(Point);
            return rectangle.Location;
        }
        /// <summary>
        /// Sets picker.Format only when check XOR key equals 3.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetDateFormat<T0>(T0 picker, DateTimePickerFormat format, char key, int check) where T0 : DateTimePicker
        {
            if ((check ^ key) - 3 == 0)
                picker.Format = format;
        }
        /// <summary>
        /// Returns the manifest resource names when check XOR key equals 43, otherwise null rather
        /// than an empty array.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static string[] GetManifestNames<T0>(T0 assembly, short key, int check) where T0 : System.Reflection.Assembly
        {
            if ((check ^ key) - 43 != 0)
                return null;
            return assembly.GetManifestResourceNames();
        }
        /// <summary>
        /// Returns the wizard's HeaderStyle when check XOR key equals 18, otherwise null.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static ElementStyle GetHeaderStyle<T0>(T0 wizard, char key, short check) where T0 : Wizard
        {
            if ((check ^ key) - 18 != 0)
                return null;
            return wizard.HeaderStyle;
        }
        #endregion
        #region "Dispose"
        /// <summary>
        /// state.Components is disposed only when disposing is true and it is not null;
        /// base.Dispose then releases the controls the form owns.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && state.Components != null)
                state.Components.Dispose();
            base.Dispose(disposing);
        }
        #endregion
        #region "Code generated by designer"
        /// <summary>
        /// Builds the control tree and applies the localized layout and text from the form's
        /// resources. The table places items by column and row: the title spans three columns in
        /// row 1, the name and type rows pair labels with inputs spanning two columns, and OK and
        /// Cancel sit in row 5. Cancel carries DialogResult.Cancel, so it closes the dialog without
        /// a handler, while OK is wired to OkButton_Click. Layout is suspended during setup and
        /// resumed at the end so the controls are laid out once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarketEditForm));
            mainPanel = new DevComponents.DotNetBar.PanelEx();
            layoutPanel = new beeUI.beeTableLayoutPanel();
            titleLabel = new System.Windows.Forms.Label();
            nameLabel = new System.Windows.Forms.Label();
            typeLabel = new System.Windows.Forms.Label();
            this.state.NameTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            typeCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.state.OkButton = new DevComponents.DotNetBar.ButtonX();
            cancelButton = new DevComponents.DotNetBar.ButtonX();
            mainPanel.SuspendLayout();
            layoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // mainPanel
            // 
            mainPanel.CanvasColor = System.Drawing.Color.Empty;
            mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            mainPanel.Controls.Add(layoutPanel);
            mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(mainPanel, SymbolManager2.Resources.Forms.FormLegend.DecodeString(0, 12L, null, 539264715));
            mainPanel.Name = SymbolManager2.Resources.Forms.FormLegend.DecodeString(1, 14L, null, 539264714);
            mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            mainPanel.Style.GradientAngle = 90;
            // 
            // layoutPanel
            // 
            resources.ApplyResources(layoutPanel, BrokerCostForm.DecodeString(5, 8L, 1351608945));
            layoutPanel.Controls.Add(titleLabel, 1, 1);
            layoutPanel.Controls.Add(nameLabel, 1, 2);
            layoutPanel.Controls.Add(typeLabel, 1, 3);
            layoutPanel.Controls.Add(this.state.NameTextBox, 2, 2);
            layoutPanel.Controls.Add(typeCombo, 2, 3);
            layoutPanel.Controls.Add(this.state.OkButton, 2, 5);
            layoutPanel.Controls.Add(cancelButton, 3, 5);
            layoutPanel.Name = BrokerCostForm.DecodeString(5, 10L, 1351608945);
            // 
            // titleLabel
            // 
            resources.ApplyResources(titleLabel, SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193161, 9, typeof(ColumnLocator), 4));
            layoutPanel.SetColumnSpan(titleLabel, 3);
            titleLabel.Name = SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193162, 7, typeof(ColumnTypeMap), 7);
            // 
            // nameLabel
            // 
            resources.ApplyResources(nameLabel, SymbolManager2.Properties.Resources.DecodeString(2042843658, null, 5));
            nameLabel.Name = SymbolManager2.Properties.Resources.DecodeString(2042843663, null, 0);
            // 
            // typeLabel
            // 
            resources.ApplyResources(typeLabel, EditEventGetter.DecodeString(3, 376851692, null));
            typeLabel.Name = EditEventGetter.DecodeString(7, 376851688, null);
            // 
            // NameTextBox
            // 
            this.state.NameTextBox.Border.Class = EditEventGetter.DecodeString(2, 376851697, null);
            this.state.NameTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            layoutPanel.SetColumnSpan(this.state.NameTextBox, 2);
            resources.ApplyResources(this.state.NameTextBox, SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193156, 5, typeof(AppDatabase.SymbolTypeEnum), 5));
            this.state.NameTextBox.Name = SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193158, 5, typeof(PurchaseOrderControl), 7);
            this.state.NameTextBox.PreventEnterBeep = true;
            // 
            // typeCombo
            // 
            layoutPanel.SetColumnSpan(typeCombo, 2);
            typeCombo.DisplayMember = ColumnMappingWizard.DecodeString(7, null, 1188771435);
            resources.ApplyResources(typeCombo, BrokerCostForm.DecodeString(3, 14L, 1351608947));
            typeCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            typeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            typeCombo.FormattingEnabled = true;
            typeCombo.Name = BrokerCostForm.DecodeString(3, 9L, 1351608947);
            typeCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // OkButton
            // 
            this.state.OkButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.state.OkButton, SymbolManager2.Properties.Resources.DecodeString(2042843659, null, 8));
            this.state.OkButton.Name = SymbolManager2.Properties.Resources.DecodeString(2042843652, null, 7);
            this.state.OkButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.state.OkButton.Click += new System.EventHandler(OkButton_Click);
            // 
            // cancelButton
            // 
            cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(cancelButton, SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193155, 9, typeof(RecordLoader.ItemRecord), 7));
            cancelButton.Name = SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193156, 6, typeof(OptionChainForm2), 0);
            cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // MarketEditForm
            // 
            resources.ApplyResources(this, SymbolManager2.Resources.Forms.FormLegend.DecodeString(1, 11L, null, 539264718));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(mainPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = BrokerCostForm.DecodeString(5, 14L, 1351608910);
            mainPanel.ResumeLayout(false);
            layoutPanel.ResumeLayout(false);
            layoutPanel.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
        #region "Nested code structures"
        /// <summary>
        /// LayoutKind.Auto lets the runtime choose the field order, so this struct must not be
        /// passed to native code that expects a fixed layout.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct WizardControls
        {
            /// <summary>
            /// Groups one wizard with its start, value and finish pages and the labels, inputs,
            /// panels and layouts placed on them.
            /// </summary>
            internal DevComponents.DotNetBar.Wizard Wizard;
            internal DevComponents.DotNetBar.WizardPage StartPage;
            internal System.Windows.Forms.Label StartLabel;
            internal DevComponents.DotNetBar.WizardPage ValuePage;
            internal DevComponents.Editors.DoubleInput ValueInput;
            internal System.Windows.Forms.Label ValueLabel;
            internal System.Windows.Forms.Label UnitLabel;
            internal DevComponents.DotNetBar.Controls.TextBoxX NameTextBox;
            internal System.Windows.Forms.Label NameLabel;
            internal System.Windows.Forms.Label HintLabel;
            internal DevComponents.DotNetBar.WizardPage FinishPage;
            internal System.Windows.Forms.Label FinishLabel;
            internal System.Windows.Forms.Label SummaryLabel;
            internal System.Windows.Forms.Label NoteLabel;
            internal DevComponents.DotNetBar.PanelEx StartPanel;
            internal beeUI.beeTableLayoutPanel StartLayout;
            internal beeUI.beeTableLayoutPanel ValueLayout;
            internal System.Windows.Forms.Label OptionLabel;
            internal DevComponents.DotNetBar.Controls.CheckBoxX OptionCheckBox;
            internal DevComponents.DotNetBar.PanelEx ValuePanel;
            internal beeUI.beeTableLayoutPanel FinishLayout;
            internal DevComponents.DotNetBar.PanelEx FinishPanel;
            internal beeUI.beeTableLayoutPanel ExtraLayout;
            internal DevComponents.DotNetBar.PanelEx ExtraPanel;
        }
        #endregion
    }
}
