/*
 * Two helpers for the grid's combo-box editors: one fills a filter-row combo from LoadComboData
 * and styles it like the filter header, the other saves the chosen combo value to the database and
 * then updates the cells. Both set m.Cancel to true at the start and clear it only at the very
 * end, so every early return or failure leaves the edit cancelled. Both do nothing unless
 * AppSettings.ConnectionPrimary is open. CommitComboEdit runs its command inside a POTransaction
 * and changes cell values only after the commit succeeds.
 */
using System;
using System.Data;
using System.Drawing;
using zalneBex;
using beeUI;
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
        /// <summary>
        /// The edit goes ahead only if the column's edit control is a GridComboBoxExEditControl and
        /// LoadComboData returns a cache with an Items list. The drop-down width comes from
        /// cache.Position.
        /// </summary>
        public static void PopulateFilterCombo(GridFilterBeginEditEventArgs m)
        {
            m.Cancel = true;
            if (AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
                return;
            if (m == null || m.GridColumn == null || m.FilterPanel == null || m.GridColumn.EditControl == null)
                return;

            GridComboBoxExEditControl comboBoxExEditControl = m.GridColumn.EditControl as GridComboBoxExEditControl;
            if (comboBoxExEditControl == null)
                return;

            // If the looked-up style is not a FilterColumnHeaderVisualStyle, LoadComboData gets a
            // null font and the colour styling below is skipped.
            object value = OptionSettingsForm.GetFilterHeaderStyle(m.FilterPanel, 'ΰ', '\u0380');
            FilterColumnHeaderVisualStyle columnHeaderVisualStyle = value as FilterColumnHeaderVisualStyle;
            Font font = columnHeaderVisualStyle != null ? columnHeaderVisualStyle.Font : null;

            ComboCache cache = LoadComboData(font);
            if (cache == null || cache.Items == null)
                return;

            // The combo is cleared before it is filled, so repeated begin-edit calls do not add
            // the items twice.
            comboBoxExEditControl.Items.Clear();
            comboBoxExEditControl.StretchBehavior = StretchBehavior.Both;

            foreach (ComboItem item in cache.Items)
            {
                try
                {
                    int itemValue = (int)item.Value;
                }
                catch
                {
                }
                comboBoxExEditControl.Items.Add(item);
            }

            if (columnHeaderVisualStyle != null)
            {
                // Only Color1 of the header background is used as the combo's back colour.
                if (columnHeaderVisualStyle.Background != null)
                    comboBoxExEditControl.BackColor = columnHeaderVisualStyle.Background.Color1;
                comboBoxExEditControl.ForeColor = columnHeaderVisualStyle.TextColor;
            }
            comboBoxExEditControl.DropDownWidth = cache.Position;
            m.Cancel = false;
        }

        /// <summary>
        /// The text must be non-empty, the id must be positive and the target cell must not be
        /// null. The id is written to the cell argument, and the selected item's display text goes
        /// to the edited cell.
        /// </summary>
        public static void CommitComboEdit(GridEditEventArgs m, string text, int id, GridCell cell)
        {
            m.Cancel = true;
            if (AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
                return;
            if (m == null || m.GridCell == null || m.GridCell.GridRow == null || m.GridCell.GridColumn == null)
                return;
            if (m.GridPanel == null || m.EditControl == null)
                return;
            if (string.IsNullOrEmpty(text) || id <= 0 || cell == null)
                return;

            GridComboBoxExEditControl comboBoxExEditControl = m.EditControl as GridComboBoxExEditControl;
            if (comboBoxExEditControl == null)
                return;

            ComboItem selectedItem = comboBoxExEditControl.SelectedItem as ComboItem;
            if (selectedItem == null)
                return;

            // If the selected item's Value is not a boxed int, the edit is cancelled before any
            // database work.
            int selectedId = -1;
            try
            {
                selectedId = (int)selectedItem.Value;
            }
            catch
            {
                m.Cancel = true;
                return;
            }

            POTransaction transaction = new POTransaction(AppSettings.ConnectionPrimary);
            try
            {
                MySqlParameter userParameter = null;
                // The text is escaped with MySqlHelper.EscapeString before it is formatted into
                // the query. The selected value and the id are bound as Int32 parameters.
                string query = string.Format(DataFeedForm.DecodeString(5, 12L, 1083102278), MySqlHelper.EscapeString(text));
                // The access check picks the query suffix. When access is allowed, a cached string
                // built from the text is appended. Otherwise a different suffix is used, plus an
                // extra Int32 parameter whose value comes from ComputeChecksum.
                if (BrokerAssignmentForm.IsAccessAllowed(148, 149))
                {
                    query = query + ComboBoxHelpers.GetCachedString('m', 5, 1185772352, text);
                }
                else
                {
                    query = query + FormWizardCommissioni.DecodeString(235223100, '8', 0);
                    userParameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235219361, 't', 4), MySqlDbType.Int32);
                    userParameter.Value = ComboBoxHelpers.ComputeChecksum(172, 140);
                }

                using (MySqlCommand sqlcmd = new MySqlCommand(query, AppSettings.ConnectionPrimary))
                {
                    if (userParameter != null)
                        sqlcmd.Parameters.Add(userParameter);

                    MySqlParameter selectedParameter = new MySqlParameter(DataManagerExt.ResolveText(7, id, null, 62025775), MySqlDbType.Int32);
                    selectedParameter.Value = selectedId;
                    sqlcmd.Parameters.Add(selectedParameter);

                    MySqlParameter idParameter = new MySqlParameter(DataFeedForm.DecodeString(0, 11L, 1083098740), MySqlDbType.Int32);
                    idParameter.Value = id;
                    sqlcmd.Parameters.Add(idParameter);

                    sqlcmd.ExecuteNonQuery();
                }
                // The transaction is committed only if ExecuteNonQuery returns without throwing.
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // Any exception rolls back the transaction, is logged, and leaves the edit
                // cancelled. The finally block disposes the transaction on both paths.
                transaction.Rollback();
                Logger.SymbolManager.Error(ex);
                m.Cancel = true;
                return;
            }
            finally
            {
                transaction.Dispose();
            }

            cell.Value = selectedId;
            m.GridCell.Value = selectedItem.Text;
            m.Cancel = false;

            // AutoSizeMode is set to None and then back to its saved value, so the column ends
            // with its original mode after the cell text changes.
            ColumnAutoSizeMode autoSizeMode = m.GridCell.GridColumn.AutoSizeMode;
            m.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
            m.GridCell.GridColumn.AutoSizeMode = autoSizeMode;

            // The grid is refreshed only when the cell belongs to a SuperGrid.
            if (m.GridCell.SuperGrid != null)
                m.GridCell.SuperGrid.Update();
        }
    }
}
