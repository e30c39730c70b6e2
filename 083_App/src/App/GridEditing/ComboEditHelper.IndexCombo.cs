/*
 * Two helpers for a SuperGrid combo-box cell editor. PopulateComboBoxEditor fills the editor with
 * two fixed options, preselects the option whose position equals the cell's integer value, and
 * sizes and colours the drop-down from the cell style. CommitComboBoxEdit writes the selected
 * position for the given row id to the database inside a transaction, then shows the chosen text
 * in the cell. Both need the primary connection to be open. Both also start with m.Cancel set to
 * true and clear it only on success, so every early return cancels the edit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using MySql.Data.MySqlClient;
using SymbolManager2;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;

namespace App.GridEditing
{
    internal static partial class ComboEditHelper
    {
        public static void PopulateComboBoxEditor(GridEditEventArgs m)
        {
            // Set first so that any early return below leaves the edit cancelled.
            m.Cancel = true;
            if (AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
                return;
            if (m == null || m.GridCell == null || m.GridCell.GridRow == null || m.GridCell.GridColumn == null || m.GridPanel == null || m.EditControl == null)
                return;

            GridComboBoxExEditControl comboBox = m.EditControl as GridComboBoxExEditControl;
            if (comboBox == null)
                return;

            comboBox.Items.Clear();
            comboBox.StretchBehavior = StretchBehavior.Both;

            CellVisualStyle style = DataFeedWizardForm2.GetCellVisualStyle(m.GridCell, StyleType.Default, ']', '\n') as CellVisualStyle;

            // Holds the widest option text in pixels, measured with the cell font, and later
            // becomes the drop-down width.
            int width = 0;
            List<string> options = new List<string>
            {
                FormWizardCommissioni.DecodeString(235223535, 'n', 6),
                BrokerCostsWizardForm.DecodeString(1329791569, 'þ', 2)
            };
            foreach (string option in options)
            {
                if (style.Font != null)
                {
                    Size size = TextRenderer.MeasureText(option, style.Font);
                    if (size.Width > width)
                        width = size.Width;
                }
                comboBox.Items.Add(option);
            }

            int selectedIndex = -1;
            try
            {
                // Only a boxed int succeeds. A null or a string throws and falls back to -1,
                // leaving nothing selected. After a commit the cell holds the item text, so the
                // next populate finds a string here and selects nothing.
                selectedIndex = (int)m.GridCell.Value;
            }
            catch
            {
                selectedIndex = -1;
            }

            if (selectedIndex >= 0)
                comboBox.SelectedIndex = selectedIndex;

            if (style != null)
            {
                if (style.Background != null)
                    comboBox.BackColor = style.Background.Color1;
                comboBox.ForeColor = style.TextColor;
            }

            // If no font was available, nothing was measured and 100 px is used. Room for the
            // scroll bar plus 8 px is then added. For example, a widest text of 120 px with a 17
            // px scroll bar gives 145.
            if (width < 1)
                width = 100;
            width += SystemInformation.VerticalScrollBarWidth + 8;
            comboBox.DropDownWidth = width;

            m.Cancel = false;
        }

        public static void CommitComboBoxEdit(GridEditEventArgs m, int id)
        {
            m.Cancel = true;
            if (AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
                return;
            if (m == null || m.GridCell == null || m.GridCell.GridRow == null || m.GridCell.GridColumn == null || m.GridPanel == null || m.EditControl == null)
                return;
            // A non-positive id cancels the edit before any database work.
            if (id <= 0)
                return;

            GridComboBoxExEditControl comboBox = m.EditControl as GridComboBoxExEditControl;
            if (comboBox == null)
                return;

            int selectedIndex = comboBox.SelectedIndex;
            // -1 means no option is chosen, so the edit is cancelled without touching the
            // database.
            if (selectedIndex < 0)
            {
                m.Cancel = true;
                return;
            }

            using (POTransaction transaction = new POTransaction(AppSettings.ConnectionPrimary))
            {
                try
                {
                    MySqlParameter filterParameter = null;
                    // The SQL text is built from a base plus one of two endings chosen by the
                    // access check. Only the second ending adds an extra Int32 parameter, valued
                    // by ComputeChecksum(73, 105).
                    string sql = BrokerCostsWizardForm.DecodeString(1329792832, '1', 5);
                    if (BrokerAssignmentForm.IsAccessAllowed(336, 337))
                    {
                        sql = sql + ComboBoxHelpers.GetCachedString('\u0097', 1, 1185772356, null);
                    }
                    else
                    {
                        sql = sql + FormWizardCommissioni.DecodeString(235223101, 'ÿ', 1);
                        filterParameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235219360, '\u009A', 5), MySqlDbType.Int32);
                        filterParameter.Value = ComboBoxHelpers.ComputeChecksum(73, 105);
                    }

                    using (MySqlCommand command = new MySqlCommand(sql, AppSettings.ConnectionPrimary))
                    {
                        if (filterParameter != null)
                            command.Parameters.Add(filterParameter);

                        MySqlParameter indexParameter = new MySqlParameter(DataManagerExt.ResolveText(5, 0, null, 62025773), MySqlDbType.Int32);
                        // The stored value is the zero-based position in the combo box, not the
                        // option text.
                        indexParameter.Value = selectedIndex;
                        command.Parameters.Add(indexParameter);

                        MySqlParameter idParameter = new MySqlParameter(DataFeedForm.DecodeString(1, 6L, 1083098741), MySqlDbType.Int32);
                        idParameter.Value = id;
                        command.Parameters.Add(idParameter);

                        // Runs inside the transaction opened above. Nothing is kept unless Commit
                        // is reached.
                        command.ExecuteNonQuery();
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // On any failure, the update is rolled back, the error is logged, and the edit
                    // is cancelled, so the cell keeps its old value.
                    transaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                    m.Cancel = true;
                    return;
                }
            }

            if (comboBox.SelectedItem != null)
                m.GridCell.Value = comboBox.SelectedItem.ToString();

            m.Cancel = false;
            ColumnAutoSizeMode autoSizeMode = m.GridCell.GridColumn.AutoSizeMode;
            // Switching to None and back to the saved mode leaves the setting unchanged but makes
            // the grid apply it again to the new cell text. Update then redraws the grid.
            m.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
            m.GridCell.GridColumn.AutoSizeMode = autoSizeMode;
            if (m.GridCell.SuperGrid != null)
                m.GridCell.SuperGrid.Update();
        }
    }
}
