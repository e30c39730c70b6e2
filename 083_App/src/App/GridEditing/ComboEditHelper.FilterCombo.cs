/*
 * Two SuperGrid edit handlers that need the primary MySQL connection to be open: one fills and
 * styles a filter-row combo editor from a cached item list, the other saves the chosen combo value
 * to the database inside a transaction and then updates the grid. Both set e.Cancel to true first
 * and clear it only as their last step, so any early return or failure leaves the edit cancelled.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar.Controls;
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
        public static void PopulateFilterComboEditor(GridFilterBeginEditEventArgs e)
        {
            // Every return below leaves the filter edit cancelled; only reaching the end lets the
            // editor open.
            e.Cancel = true;
            if (AppSettings.ConnectionPrimary == null)
                return;
            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
                return;
            if (e == null || e.GridColumn == null)
                return;

            FilterPanel filter_panel = GetFilterPanel(e, 887, 818);
            if (filter_panel == null || e.GridColumn.EditControl == null)
                return;

            GridComboBoxExEditControl cbEditor = e.GridColumn.EditControl as GridComboBoxExEditControl;
            if (cbEditor == null)
                return;

            // The font is null when the header style is not a FilterColumnHeaderVisualStyle, and
            // LoadComboSource receives it either way.
            FilterColumnHeaderVisualStyle stiles = OptionSettingsForm.GetFilterHeaderStyle(filter_panel, 'ʛ', 'ʫ') as FilterColumnHeaderVisualStyle;
            Font font = null;
            if (stiles != null)
                font = stiles.Font;

            ComboCache tmp = LoadComboSource(font);

            if (tmp == null || tmp.Items == null)
                return;

            // Clearing first keeps repeated filter edits from piling up duplicate items.
            cbEditor.Items.Clear();
            cbEditor.StretchBehavior = StretchBehavior.Both;

            foreach (ComboItem item in tmp.Items)
            {
                try
                {
                    int aa = (int)(item.Value);
                }
                catch { }
                cbEditor.Items.Add(item);
            }


            if (stiles != null)
            {
                if (stiles.Background != null)
                    cbEditor.BackColor = stiles.Background.Color1;
                cbEditor.ForeColor = stiles.TextColor;

                // Colours and drop-down width are applied only when a header style was found; the
                // width comes from the cache's Position value.
                cbEditor.DropDownWidth = tmp.Position;
            }

            e.Cancel = false;
        }
        /// <summary>
        /// Writes the selected item's Int32 value for record newAssistCur; only after a successful
        /// commit are that value copied into подкурс and the item's text shown in the edited cell.
        /// </summary>
        public static void SaveComboValue(GridEditEventArgs e, string newValue, int newAssistCur, GridCell подкурс)
        {
            e.Cancel = true;
            if (AppSettings.ConnectionPrimary == null)
                return;
            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
                return;
            if (e == null ||
                e.GridCell == null ||
                e.GridCell.GridRow == null ||
                e.GridCell.GridColumn == null ||
                e.GridPanel == null ||
                e.EditControl == null)
                return;
            // An empty newValue, an id of zero or less, or a missing подкурс cell cancels without
            // touching the database.
            if (string.IsNullOrEmpty(newValue) ||
                newAssistCur <= 0 ||
                подкурс == null)
                return;
            System.Int32 curName;
            ComboBoxEx cbBox = e.EditControl as GridComboBoxExEditControl;
            if (cbBox == null)
                return;

            ComboItem tmpComboItem = cbBox.SelectedItem as ComboItem;
            if (tmpComboItem == null)
                return;
            curName = -1;
            // Value must unbox to exactly Int32; a boxed long such as 5L throws here, and the
            // catch cancels the edit.
            try
            {
                curName = (Int32)(tmpComboItem.Value);
            }
            catch
            {
                e.Cancel = true;
                return;
            }
            POTransaction transactions = new POTransaction(AppSettings.ConnectionPrimary);
            try
            {
                MySqlParameter sp_Val = null;
                string query = string.Format(DataFeedForm.DecodeString(4, 13L, 1083102315), newValue);
                // The branch decides the statement's tail: either text built from newValue, or a
                // clause with an extra Int32 parameter whose value comes from ComputeChecksum.
                if (BrokerAssignmentForm.IsAccessAllowed(788, 789))
                {
                    query = string.Concat(query, ComboBoxHelpers.GetCachedString('ç', 7, 1185772354, newValue));
                }
                else
                {
                    query = string.Concat(query, FormWizardCommissioni.DecodeString(235223098, '\u0094', 6));
                    sp_Val = new MySqlParameter(FormWizardCommissioni.DecodeString(235219360, '0', 5), MySqlDbType.Int32);
                    sp_Val.Value = ComboBoxHelpers.ComputeChecksum(344, 376);
                }
                MySqlCommand cmd = new MySqlCommand(query, AppSettings.ConnectionPrimary);
                try
                {
                    if (sp_Val != null)
                    {
                        cmd.Parameters.Add(sp_Val);
                    }
                    // curName and newAssistCur are bound as Int32 parameters under names resolved
                    // at run time.
                    MySqlParameter sp_Cur = new MySqlParameter(DataManagerExt.ResolveText(8, newAssistCur, null, 62025760), MySqlDbType.Int32);
                    sp_Cur.Value = curName;
                    cmd.Parameters.Add(sp_Cur);
                    MySqlParameter sp_Id = new MySqlParameter(DataFeedForm.DecodeString(0, 12L, 1083098740), MySqlDbType.Int32);
                    sp_Id.Value = newAssistCur;
                    cmd.Parameters.Add(sp_Id);

                    cmd.ExecuteNonQuery();

                }
                finally
                {
                    if (cmd != null)
                    {
                        cmd.Dispose();
                    }
                }
                // Commit runs only after the command has executed and been disposed; any exception
                // before it rolls back, is logged and cancels the edit.
                transactions.Commit();
            }
            catch (Exception Ex)
            {
                transactions.Rollback();
                zalneBex.Logger.SymbolManager.Error(Ex);
                e.Cancel = true;
                return;
            }
            finally
            {
                // Disposal runs on both the success and failure paths.
                if (transactions != null) ((IDisposable)transactions).Dispose();
            }
            // Reached only after a commit, so the grid never shows a value that was not saved.
            подкурс.Value = curName;
            e.GridCell.Value = tmpComboItem.Text;
            e.Cancel = false;
            // The saved mode is put back right after the temporary None, so the column keeps its
            // configured setting.
            ColumnAutoSizeMode модеауторазмера = e.GridCell.GridColumn.AutoSizeMode;
            //изменить модеа рзмера так чтобу не ужимало колонку
            e.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
            e.GridCell.GridColumn.AutoSizeMode = модеауторазмера;
            // Control.Update repaints invalidated regions at once, so the new text shows without
            // waiting for the next paint cycle.
            if (e.GridCell.SuperGrid != null)
            {
                ((Control)e.GridCell.SuperGrid).Update();
            }
        }
    }
}
