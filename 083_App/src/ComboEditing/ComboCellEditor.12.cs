/*
 * Fills a grid cell's combo-box editor with two fixed text items and writes the user's choice back
 * to MySQL for one account. PopulateComboEditor clears and refills the editor, preselects the item
 * whose position equals the cell's integer value, copies the cell's colours and sizes the
 * drop-down. CommitComboSelection reads the SelectedIndex of that same editor, stores it for the
 * account inside a transaction, and only then puts the item's text into the cell. Both methods use
 * the connection in ConnectionHolder and leave m.Cancel true unless they finish.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using SymbolManager2.Resources.Forms;

namespace ComboEditing
{
    internal static partial class ComboCellEditor
    {
        public static void PopulateComboEditor(GridEditEventArgs m)
        {
            // Cancel is set first, so every early return below leaves the edit cancelled.
            m.Cancel = true;
            if (ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
                return;
            if (m == null || m.GridCell == null || m.GridCell.GridRow == null || m.GridCell.GridColumn == null || m.GridPanel == null || m.EditControl == null)
                return;
            GridComboBoxExEditControl boxExEditControl = m.EditControl as GridComboBoxExEditControl;
            if (boxExEditControl == null)
                return;
            boxExEditControl.Items.Clear();
            boxExEditControl.StretchBehavior = StretchBehavior.Both;
            CellVisualStyle cellVisualStyle = m.GridCell.GetEffectiveStyle(StyleType.Default);
            // Holds the pixel width of the widest item text, measured in the cell's effective
            // font.
            int num1 = 0;
            foreach (string str in new List<string>()
            {
                ParameterNames.Ⴗ(8, 376848792, null),
                BrokerCostForm.DecodeString(4, 8L, 1351607774)
            })
            {
                if (cellVisualStyle.Font != null)
                {
                    Size size = TextRenderer.MeasureText(str, cellVisualStyle.Font);
                    if (size.Width > num1)
                        num1 = size.Width;
                }
                boxExEditControl.Items.Add(str);
            }
            // The item index is taken from the cell value. Anything that is not a boxed int,
            // including null or the text that CommitComboSelection writes, throws and falls back
            // to -1, so nothing is preselected.
            int num2;
            try
            {
                num2 = (int)m.GridCell.Value;
            }
            catch
            {
                num2 = -1;
            }
            if (num2 >= 0)
                boxExEditControl.SelectedIndex = num2;
            if (cellVisualStyle != null)
            {
                if (cellVisualStyle.Background != null)
                    boxExEditControl.BackColor = cellVisualStyle.Background.Color1;
                boxExEditControl.ForeColor = cellVisualStyle.TextColor;
            }
            // If no font was available, nothing was measured and 100 pixels is used. The scroll
            // bar width plus 8 is then added, so a widest item of 80 pixels with a 17-pixel scroll
            // bar gives 80 + 17 + 8 = 105.
            if (num1 < 1)
                num1 = 100;
            num1 += SystemInformation.VerticalScrollBarWidth + 8;
            boxExEditControl.DropDownWidth = num1;
            m.Cancel = false;
        }

        public static void CommitComboSelection(GridEditEventArgs m, int accountId)
        {
            m.Cancel = true;
            if (ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
                return;
            if (m == null || m.GridCell == null || m.GridCell.GridRow == null || m.GridCell.GridColumn == null || m.GridPanel == null || m.EditControl == null)
                return;
            // Only positive account ids are written.
            if (accountId <= 0)
                return;
            GridComboBoxExEditControl boxExEditControl = m.EditControl as GridComboBoxExEditControl;
            if (boxExEditControl == null)
                return;
            int selectedIndex = boxExEditControl.SelectedIndex;
            if (selectedIndex < 0)
            {
                m.Cancel = true;
                return;
            }
            using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection))
            {
                try
                {
                    // Stays null unless the branch below adds the extra Int32 parameter to the
                    // query.
                    MySqlParameter mySqlParameter1 = null;
                    string query = BrokerCostForm.DecodeString(7, 14L, 1351612545);
                    if (FormWizardCommissioni.Ⴃ(805, 772))
                    {
                        query = query + ParameterNames.Ⴗ(1, 376849150, null);
                        MySqlParameter mySqlParameter2 = new MySqlParameter(ParameterNames.Ⴗ(7, 376851574, null), MySqlDbType.Int32);
                        mySqlParameter2.Value = BrokerEditForm.ComputeKey(218, 153);
                        mySqlParameter1 = mySqlParameter2;
                    }
                    else
                        query = query + ColumnMappingWizard.DecodeString(5, null, 1188767393);
                    using (MySqlCommand mySqlCommand = new MySqlCommand(query, ConnectionHolder.Connection))
                    {
                        if (mySqlParameter1 != null)
                            mySqlCommand.Parameters.Add(mySqlParameter1);
                        // The database stores the item's position, not its text, together with the
                        // account id.
                        MySqlParameter indexParameter = new MySqlParameter(FormLegend.Ⴃ(0, 14L, null, 539268857), MySqlDbType.Int32);
                        indexParameter.Value = selectedIndex;
                        mySqlCommand.Parameters.Add(indexParameter);
                        MySqlParameter accountParameter = new MySqlParameter(FrmDataLogin.Ⴅ(1857193030, accountId, typeof(BrokerGridPanel.BrokerEntry), 7), MySqlDbType.Int32);
                        accountParameter.Value = accountId;
                        mySqlCommand.Parameters.Add(accountParameter);
                        mySqlCommand.ExecuteNonQuery();
                    }
                    // Commits only after ExecuteNonQuery returns. Any exception rolls back, logs
                    // and cancels the edit, so the cell keeps its old value.
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                    m.Cancel = true;
                    return;
                }
            }
            // The cell shows the selected item's text, while the database holds its index.
            if (boxExEditControl.SelectedItem != null)
                m.GridCell.Value = boxExEditControl.SelectedItem.ToString();
            m.Cancel = false;
            // Setting AutoSizeMode to None and then back to the saved mode makes the column apply
            // its own mode again with the new cell text.
            ColumnAutoSizeMode autoSizeMode = m.GridCell.GridColumn.AutoSizeMode;
            m.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
            m.GridCell.GridColumn.AutoSizeMode = autoSizeMode;
            if (m.GridCell.SuperGrid != null)
                m.GridCell.SuperGrid.Update();
        }
    }
}
