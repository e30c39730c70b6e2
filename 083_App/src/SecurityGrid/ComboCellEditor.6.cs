/*
 * Two static handlers connect a SuperGrid combo-box column to the database. HandleFilterBeginEdit
 * fills the column's filter combo from LoadComboItems2 before the filter editor opens.
 * CommitComboEdit writes the chosen item's integer value to the database inside a POTransaction,
 * then copies it into the grid. Both depend on ConnectionHolder.Connection2 being open, and both
 * start by cancelling the event. They allow it only after every check and step has succeeded, so
 * an early return always leaves the edit cancelled.
 */
using System;
using System.Data;
using System.Drawing;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using beeUI;
using SymbolManager2.Resources.Forms;

namespace SecurityGrid
{
    internal static partial class ComboCellEditor
    {
        public static void HandleFilterBeginEdit(GridFilterBeginEditEventArgs e)
        {
            e.Cancel = true;

            if (ConnectionHolder.Connection2 == null)
                return;

            if (ConnectionHolder.Connection2.State == ConnectionState.Open)
            {
                if (e != null)
                {
                    if (e.GridColumn == null) return;
                    if (e.FilterPanel == null) return;
                    if (e.GridColumn.EditControl == null) return;

                    if (e.GridColumn.EditControl is GridComboBoxExEditControl ec)
                    {
                        // The filter panel's effective style supplies the font, colors and
                        // background; when it is not a FilterColumnHeaderVisualStyle, the font
                        // stays null.
                        var filterStyle = e.FilterPanel.GetEffectiveStyle() as FilterColumnHeaderVisualStyle;

                        Font font = null;
                        if (filterStyle != null)
                        {
                            font = filterStyle.Font;
                        }

                        // The items come back already built, using the filter font when there is
                        // one; a null result or null item list leaves the editor cancelled.
                        var cache = LoadComboItems2(font);
                        if (cache == null) return;
                        if (cache.Items == null) return;

                        // Old items are cleared so repeated openings of the filter do not pile up
                        // duplicate entries.
                        ec.Items.Clear();
                        ec.StretchBehavior = StretchBehavior.Both;

                        foreach (var comboItem in cache.Items)
                        {
                            ec.Items.Add(comboItem);
                        }

                        if (filterStyle != null)
                        {
                            if (filterStyle.Background != null)
                            {
                                ec.BackColor = filterStyle.Background.Color1;
                            }
                            ec.ForeColor = filterStyle.TextColor;
                        }

                        // The drop-down width is taken from the cache's ItemIndex value.
                        ec.DropDownWidth = cache.ItemIndex;
                        e.Cancel = false;
                    }
                }
            }
        }

        public static void CommitComboEdit(GridEditEventArgs e, string columnName, int id, GridCell marketIDGridCell)
        {
            e.Cancel = true;

            if (ConnectionHolder.Connection2 == null)
                return;

            if (ConnectionHolder.Connection2.State == ConnectionState.Open)
            {
                if (e != null)
                {
                    if (e.GridCell == null) return;
                    if (e.GridCell.GridRow == null) return;
                    if (e.GridCell.GridColumn == null) return;
                    if (e.GridPanel == null) return;
                    if (e.EditControl == null) return;

                    if (string.IsNullOrEmpty(columnName)) return;

                    // The column name is placed directly into the SQL text by string.Format rather
                    // than passed as a parameter, so only letters, digits and underscores are
                    // accepted: "Market_ID" passes, "Market ID" returns on the space.
                    foreach (char ch in columnName)
                    {
                        if (!char.IsLetterOrDigit(ch) && ch != '_') return;
                    }

                    // Non-positive row ids are rejected before any database work.
                    if (id <= 0) return;

                    if (marketIDGridCell == null) return;

                    if (e.EditControl is GridComboBoxExEditControl combo)
                    {
                        // With no ComboItem selected there is nothing to store, so the edit stays
                        // cancelled.
                        if (!(combo.SelectedItem is ComboItem selectedComboItem))
                        {
                            return;
                        }

                        int marketID = -1;
                        try
                        {
                            // Unboxing succeeds only when Value holds a boxed int; a long, string
                            // or null throws, and the catch keeps the edit cancelled.
                            marketID = (int)selectedComboItem.Value;
                        }
                        catch
                        {
                            e.Cancel = true;
                            return;
                        }

                        POTransaction dataTransaction = new POTransaction(ConnectionHolder.Connection2);

                        try
                        {
                            string stmt = null;
                            MySqlParameter param = null;

                            // The statement text is built from a decoded format string with the
                            // column name inserted, and FlagHelper.IsSet then chooses which of two
                            // decoded suffixes to append.
                            stmt = string.Format(BrokersForm.DecodeLookupString(5, 509997900, null), columnName);

                            if (FlagHelper.IsSet(602, 610))
                            {
                                stmt = stmt + FormSectors.ReadString(0, null, typeof(BrokerGridForm), 1750124431);
                            }
                            else
                            {
                                stmt = stmt + CommissionForm.DecodeText(29, '!', 659074160, 0);
                            }

                            param = new MySqlParameter(LegendForm.DecodeString(174625488, 4, columnName), MySqlDbType.Int32);
                            param.Value = CommissionEditor.GetManagerId(66, 40);

                            MySqlCommand command = new MySqlCommand(stmt, ConnectionHolder.Connection2);
                            try
                            {
                                if (param != null)
                                {
                                    command.Parameters.Add(param);
                                }

                                var cmd = command.Parameters;

                                // Three Int32 parameters are attached in order: the value from
                                // GetManagerId, the selected market id and the row id.
                                MySqlParameter marketParam = new MySqlParameter(BrokersForm.DecodeLookupString(5, 510000206, columnName), MySqlDbType.Int32);
                                marketParam.Value = marketID;

                                cmd.Add(marketParam);

                                var prm = command.Parameters;

                                MySqlParameter idParam = new MySqlParameter(FormSectors.ReadString(8, null, typeof(BrokerGridPanel), 1750130648), MySqlDbType.Int32);
                                idParam.Value = id;

                                prm.Add(idParam);

                                command.ExecuteNonQuery();
                            }
                            finally
                            {
                                if (command != null)
                                {
                                    ((IDisposable)command).Dispose();
                                }
                            }

                            // Commit runs only after ExecuteNonQuery returns and the command is
                            // disposed; any exception before this point goes to the rollback.
                            dataTransaction.Commit();
                        }
                        catch (Exception s)
                        {
                            // On failure the transaction is rolled back, the exception is logged
                            // and the edit is cancelled, so the grid keeps its old values.
                            dataTransaction.Rollback();
                            zalneBex.Logger.SymbolManager.Error(s);
                            e.Cancel = true;
                            return;
                        }
                        finally
                        {
                            if (dataTransaction != null)
                            {
                                ((IDisposable)dataTransaction).Dispose();
                            }
                        }

                        // Grid cells change only after a successful commit. The hidden market cell
                        // gets the integer id and the edited cell shows the item's text.
                        marketIDGridCell.Value = marketID;
                        e.GridCell.Value = selectedComboItem.Text;

                        e.Cancel = false;
                        // The column's auto-size mode is saved, set to None and then restored, so
                        // the column sees a change to that setting after its new text is set.
                        var autoSizeMode = e.GridCell.GridColumn.AutoSizeMode;
                        e.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;

                        e.GridCell.GridColumn.AutoSizeMode = autoSizeMode;

                        if (e.GridCell.SuperGrid != null)
                        {
                            // The grid is redrawn only when the cell belongs to a SuperGrid.
                            e.GridCell.SuperGrid.Update();
                        }
                    }
                }
            }
        }
    }
}
