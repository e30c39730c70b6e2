/*
 * Fills a grid's filter combo box with drop-down items, and saves a combo selection from a grid
 * cell into the `security_web` table. Both methods need ConnectionHolder.Connection to be open.
 * Each sets the event's Cancel flag first and clears it only if every step succeeds.
 * PopulateFilterCombo takes its items from LoadDropDownData, using the font of the filter header
 * style, then applies that style's colors. SaveCellValue reads the integer behind the selected
 * ComboItem and writes it inside a POTransaction; only after the commit does it update the cells
 * and refresh the grid.
 */
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System;
using System.Data.Common;
using System.Drawing;
using beeUI;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;
using MySql.Data.MySqlClient;
using zalneBex;

namespace ComboEditing
{
	internal static partial class ComboCellEditor
    {
        public static void PopulateFilterCombo(GridFilterBeginEditEventArgs m)
        {
            // Cancel starts true, so every early return below leaves the filter edit cancelled;
            // only the last line clears it, once the combo has been filled and styled.
            m.Cancel = true;

            if (ConnectionHolder.Connection == null)
                return;

            if (ConnectionHolder.Connection.State != System.Data.ConnectionState.Open)
                return;

            if (m == null)
                return;

            if (m.GridColumn == null)
                return;
            if (m.FilterPanel == null)
                return;
            if (m.GridColumn.EditControl == null)
                return;

            GridComboBoxExEditControl cbx = m.GridColumn.EditControl as GridComboBoxExEditControl;
            if (cbx == null)
                return;

            // A null style passes a null font to LoadDropDownData and skips the color step below.
            FilterColumnHeaderVisualStyle style = (FilterColumnHeaderVisualStyle)BrokerEntryForm.GetFilterHeaderStyle(m.FilterPanel, '@', 'A');

            Font font = null;
            if (style != null)
                font = style.Font;

            ComboItemList list = LoadDropDownData(font);
            if (list == null)
                return;
            if (list.Items == null)
                return;

            // Clearing first keeps items from a previous filter edit from piling up next to the
            // new ones.
            cbx.Items.Clear();
            cbx.StretchBehavior = StretchBehavior.Both;

            foreach (var cb in list.Items)
                cbx.Items.Add(cb);

            if (style != null)
            {
                if (style.Background != null)
                    cbx.BackColor = style.Background.Color1;
                cbx.ForeColor = style.TextColor;
            }

            // The list's Position value is used directly as the drop-down width.
            cbx.DropDownWidth = list.Position;

            m.Cancel = false;
        }

        public static void SaveCellValue(GridEditEventArgs m, string Value, int ID, GridCell editcell)
        {
            // This follows the same cancel-by-default pattern: the edit is accepted only once the
            // update has committed.
            m.Cancel = true;

            if (ConnectionHolder.Connection == null)
                return;

            if (ConnectionHolder.Connection.State != System.Data.ConnectionState.Open)
                return;

            if (m == null)
                return;
            if (m.GridCell == null)
                return;
            if (m.GridCell.GridRow == null)
                return;
            if (m.GridCell.GridColumn == null)
                return;
            if (m.GridPanel == null)
                return;
            if (m.EditControl == null)
                return;

            if (String.IsNullOrEmpty(Value))
                return;

            if (ID <= 0)
                return;

            if (editcell == null)
                return;

            GridComboBoxExEditControl cbx = m.EditControl as GridComboBoxExEditControl;
            if (cbx == null)
                return;

            beeUI.ComboItem selitem = cbx.SelectedItem as beeUI.ComboItem;
            if (selitem == null)
                return;

            // Trying to Get Value, but could be something off
            int cbxVal = -1;
            try
            {
                // Unboxing succeeds only when Value holds a boxed int; a null value, a long or a
                // string throws and cancels the edit.
                cbxVal = (int)selitem.Value;
            }
            catch
            {
                m.Cancel = true;
                return;
            }

            using (POTransaction trans = new POTransaction(ConnectionHolder.Connection))
            {
                try
                {
                    MySqlParameter securityid = null;
                    // Value names the column to update. Doubling its backticks keeps it inside the
                    // quoted identifier, so a`b becomes `a``b`. The new value itself is bound
                    // through @security_web.
                    String commandText = String.Format("UPDATE `security_web` SET `{0}`=@security_web", Value.Replace("`", "``"));
                    // When this check is true the row is matched by id alone; otherwise the match
                    // also requires the owner key from ComputeKey.
                    if (FormWizardCommissioni.Ⴃ(704, 737))
                        commandText += " WHERE `security_id` = @security_id";
                    else
                    {
                        commandText += " WHERE `security_id` = @security_id AND `security_owner` = @security_owner";
                        securityid = new MySqlParameter("@security_owner", MySqlDbType.Int32);
                        securityid.Value = BrokerEditForm.ComputeKey(26, 89);
                    }

                    using (MySqlCommand command = new MySqlCommand(commandText, ConnectionHolder.Connection as MySqlConnection))
                    {
                        if (securityid != null)
                            command.Parameters.Add(securityid);

                        command.Parameters.Add(new MySqlParameter("@security_web", MySqlDbType.Int32)).Value = cbxVal;

                        command.Parameters.Add(new MySqlParameter("@security_id", MySqlDbType.Int32)).Value = ID;

                        command.ExecuteNonQuery();
                    }

                    // The commit comes only after ExecuteNonQuery returns. Any exception rolls
                    // back, logs the error, leaves Cancel true and leaves both cells unchanged.
                    trans.Commit();
                }
                catch (Exception exc)
                {
                    trans.Rollback();
                    zalneBex.Logger.SymbolManager.Error(exc);

                    m.Cancel = true;
                    return;
                }
            }

            // editcell holds the numeric key, while the edited cell shows the item's display text.
            editcell.Value = cbxVal;
            m.GridCell.Value = selitem.Text;

            m.Cancel = false;

            ColumnAutoSizeMode autoSizeMode = m.GridCell.GridColumn.AutoSizeMode;
            // Setting None and then restoring the old mode makes the column size itself again to
            // fit the new text.
            m.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
            m.GridCell.GridColumn.AutoSizeMode = autoSizeMode;

            if (m.GridCell.SuperGrid != null)
                m.GridCell.SuperGrid.Update();
        }
    }
}
