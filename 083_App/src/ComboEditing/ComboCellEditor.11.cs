/*
 * Writes the item chosen in a grid combo cell to the database and builds a shared list of combo
 * items with a display width. ApplyComboSelection runs the update inside a POTransaction on
 * ConnectionHolder.Connection. Only after a commit does it copy the choice into the
 * RecordLoader.PurchaseOrder record and the grid cell. BuildComboCache loads value/label pairs
 * once, sizes them, and keeps the result in cachedInstance until ResetCache clears it. The grid
 * edit is accepted only when e.Cancel ends up false.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using zalneBex;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;

namespace ComboEditing
{
    internal static partial class ComboCellEditor
    {
        /// <summary>
        /// Salva la scelta di un certo varibites.
        /// </summary>
        public static void ApplyComboSelection(
          GridEditEventArgs e,
          string UpdateField,
          int variablesID,
          RecordLoader.PurchaseOrder variablesCombo)
        {
            // Cancel is set first so that every early return below rejects the edit; only the
            // successful path at the end sets it back to false.
            e.Cancel = true;
            if (ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
                return;
            if (e == null)
                return;
            if (e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
                return;
            if (e.GridPanel == null || e.EditControl == null)
                return;
            // The row key must be positive and a target record must exist, otherwise nothing is
            // written.
            if (string.IsNullOrEmpty(UpdateField) || variablesID <= 0 || variablesCombo == null)
                return;

            GridComboBoxExEditControl comboBoxItem = e.EditControl as GridComboBoxExEditControl;
            if (comboBoxItem == null)
                return;
            beeUI.ComboItem selectedItem = comboBoxItem.SelectedItem as beeUI.ComboItem;
            if (selectedItem == null)
                return;
            int num1 = -1;
            try
            {
                // The unboxing cast throws unless Value holds an int, and such an item is rejected
                // rather than written.
                num1 = (int)selectedItem.Value;
            }
            catch
            {
                e.Cancel = true;
                return;
            }
            // The transaction is created on the same shared connection that the command below
            // uses, so Commit or Rollback covers that single update.
            using (POTransaction poTransaction = new POTransaction(ConnectionHolder.Connection))
            {
                try
                {
                    MySqlParameter userParameter = null;
                    // UpdateField is the column name, which cannot be a parameter, so it is escaped
                    // and any backtick is doubled before being formatted into the SQL text.
                    string sqlCommand = string.Format(FormLegend.DecodeString(3, 10L, null, 539267900), MySqlHelper.EscapeString(UpdateField).Replace("`", "``"));
                    // Both branches append more SQL text to the statement, but only the second one
                    // binds an extra Int32 parameter, whose value comes from
                    // BrokerEditForm.ComputeKey.
                    if (FormWizardCommissioni.IsUnrestricted(441, 408))
                    {
                        sqlCommand += ColumnMappingWizard.DecodeString(7, null, 1188767395);
                    }
                    else
                    {
                        sqlCommand += ParameterNames.DecodeString(3, 376849148, null);
                        userParameter = new MySqlParameter(ParameterNames.DecodeString(7, 376851574, null), MySqlDbType.Int32);
                        userParameter.Value = BrokerEditForm.ComputeKey(304, 371);
                    }
                    using (MySqlCommand mySqlCommand = new MySqlCommand(sqlCommand, ConnectionHolder.Connection))
                    {
                        if (userParameter != null)
                            mySqlCommand.Parameters.Add(userParameter);
                        // The selected value and variablesID are bound as Int32 parameters, so
                        // only the column name is formatted into the text.
                        MySqlParameter parameter1 = new MySqlParameter(FormLegend.DecodeString(0, 8L, null, 539268857), MySqlDbType.Int32);
                        parameter1.Value = num1;
                        mySqlCommand.Parameters.Add(parameter1);
                        MySqlParameter parameter2 = new MySqlParameter(FrmDataLogin.DecodeString(1857193027, 13, typeof(RecordLoader.CodeRecord), 2), MySqlDbType.Int32);
                        parameter2.Value = variablesID;
                        mySqlCommand.Parameters.Add(parameter2);
                        mySqlCommand.ExecuteNonQuery();
                    }
                    poTransaction.Commit();
                }
                catch (Exception ex)
                {
                    // On any failure the update is rolled back and logged, and the edit is
                    // cancelled, so the cell and the record keep their old values.
                    poTransaction.Rollback();
                    Logger.SymbolManager.Error(ex);
                    e.Cancel = true;
                    return;
                }
            }
            // The in-memory record and the cell change only after a commit, which keeps them in
            // step with what was stored.
            variablesCombo.ItemId = num1;
            variablesCombo.ItemText = selectedItem.Text;
            e.GridCell.Value = selectedItem.Text;
            e.GridCell.InvalidateRender();
            e.Cancel = false;
            // The auto-size mode is switched to None and back again, so the column applies its own
            // sizing afresh for the new text.
            ColumnAutoSizeMode aa = e.GridCell.GridColumn.AutoSizeMode;
            e.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
            e.GridCell.GridColumn.AutoSizeMode = aa;
            if (e.GridCell.SuperGrid != null)
                e.GridCell.SuperGrid.Update();
        }

        /// <summary>
        /// Returns the cached list when one exists; otherwise it reads the items and sets Position
        /// to a pixel width computed from their labels.
        /// </summary>
        private static ComboItemList BuildComboCache(Font font)
        {
            if (cachedInstance != null)
                return cachedInstance;
            ComboItemList itemSourceWithWidth1 = new ComboItemList();
            try
            {
                IDataParameter mySqlParameter1 = null;
                string commandText;
                // When the check fails, the query takes a single Int32 parameter from ComputeKey;
                // otherwise an empty parameter array is passed.
                if (FormWizardCommissioni.IsUnrestricted(720, 753))
                {
                    commandText = SymbolManager2.Properties.Resources.DecodeString(2042841067, null, 7);
                }
                else
                {
                    commandText = BrokerCostForm.DecodeString(1, 14L, 1351613298);
                    MySqlParameter userParameter = new MySqlParameter(ParameterNames.DecodeString(5, 376851572, null), MySqlDbType.Int32);
                    userParameter.Value = BrokerEditForm.ComputeKey(68, 7);
                    mySqlParameter1 = userParameter;
                }
                int num2 = 0;
                StringBuilder stringBuilder1 = new StringBuilder();
                MySqlParameter[] connection = mySqlParameter1 != null
                    ? new MySqlParameter[] { (MySqlParameter)mySqlParameter1 }
                    : Array.Empty<MySqlParameter>();
                using (DbDataReader mySqlDataReader = SymbolEditForm.ExecuteReaderQuery(ComboItemLookup.GetDatabaseName(Connection.ForcedDBPermissions.None, 619, 'Ⱥ'), commandText, connection, 184, 197))
                {
                    while (mySqlDataReader.Read())
                    {
                        // Each row must have an int in column 0 and a string in column 1. Every
                        // label is also appended to one string for measuring.
                        int value = mySqlDataReader.GetInt32(0);
                        string label = mySqlDataReader.GetString(1);
                        itemSourceWithWidth1.Items.Add(new beeUI.ComboItem(label, value));
                        stringBuilder1.Append(label);
                    }
                    mySqlDataReader.Close();
                }
                Size size;
                if (font != null)
                {
                    // The width measured is that of all the labels joined together, within a 2000
                    // by 2000 bound.
                    size = TextRenderer.MeasureText(stringBuilder1.ToString(), font, new Size(2000, 2000), TextFormatFlags.TextBoxControl);
                    num2 = size.Width;
                }
                else
                {
                    // With no font given, a temporary 9-point font is created for measuring and is
                    // disposed right after.
                    using (Font EmptyFont = new Font(FrmDataLogin.DecodeString(1857193548, 14, typeof(RecordLoader.RecordRow), 7), 9f, FontStyle.Regular))
                    {
                        size = TextRenderer.MeasureText(stringBuilder1.ToString(), EmptyFont, new Size(2000, 2000), TextFormatFlags.TextBoxControl);
                    }
                    num2 = size.Width;
                }
                // For example, a measured width of 0 becomes 100, and with a 17-pixel scroll bar
                // the final Position is 100 + 17 + 8 = 125.
                if (num2 < 1)
                    num2 = 100;
                num2 += SystemInformation.VerticalScrollBarWidth + 8;
                itemSourceWithWidth1.Position = num2;
            }
            catch (Exception ex)
            {
                Logger.SymbolManager.Error(ex);
                // A failure returns null without caching anything, so the next call queries again.
                return null;
            }
            cachedInstance = itemSourceWithWidth1;
            return itemSourceWithWidth1;
        }

        /// <summary>
        /// Clearing the cache makes the next BuildComboCache call reload the items and measure them
        /// again.
        /// </summary>
        public static void ResetCache() => cachedInstance = null;
    }
}
