/*
 * Handles grid events for a securities grid that runs in virtual mode. OnRefreshFilter rebuilds
 * and sorts the shared visibleRows list and resets the grid's VirtualRowCount. The grid then
 * raises virtual-row events, and OnVirtualRow fills each requested row by index from that list.
 * Formatting, styling, clicks and filter combo editors are passed on to RecordCopier and
 * ComboEditHelper, each behind null checks. Mouse and activation events keep the shared
 * selectedCell current, and Delete or Backspace call SynchronizeItems when no cell editor is open.
 */
using System;
using System.Data.SQLite;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;

namespace App.GridEditing
{
    using System.Linq;

    internal sealed partial class SecuritiesGridControl : UserControl
    {
        #region SuperGrid events
        
        /// <summary>
        /// Acts only on filter editors that are combo boxes on columns carrying a GenericColumnTag.
        /// Any other column keeps the grid's default filter editor untouched, because every guard
        /// and the default case simply return.
        /// </summary>
        private static void OnFilterBeginEdit(object sender, GridFilterBeginEditEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            if (e.GridColumn == null)
            {
                return;
            }

            if (e.GridColumn.EditControl == null)
            {
                return;
            }

            if (!(e.GridColumn.EditControl is GridComboBoxExEditControl))
            {
                return;
            }

            var oTag = e.GridColumn.Tag as GenericColumnTag;
            if (oTag == null)
            {
                return;
            }

            // columnID is cast without a range check. An ID outside the five combo columns reaches
            // the default case and is ignored.
            RecordCopier.SecuritiesColumns iColumn = (RecordCopier.SecuritiesColumns)oTag.columnID;
            switch (iColumn)
            {
                case RecordCopier.SecuritiesColumns.CATEGORY:
                    ComboEditHelper.ConfigureFilterEditor(e);
                    break;
                case RecordCopier.SecuritiesColumns.MARKET:
                    ComboEditHelper.OnFilterBeginEdit(e);
                    break;
                case RecordCopier.SecuritiesColumns.SECTOR:
                    ComboEditHelper.PopulateFilterCombo(e);
                    break;
                case RecordCopier.SecuritiesColumns.CURRENCY:
                    // CURRENCY is the only case that passes an extra argument, false, to its
                    // helper.
                    ComboEditHelper.ApplyFilterBeginEdit(e, false);
                    break;
                case RecordCopier.SecuritiesColumns.TICK:
                    ComboEditHelper.PopulateFilterComboEditor(e);
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Rows are filtered first and then sorted, so sorting works on the filtered set only.
        /// </summary>
        private void OnRefreshFilter(object sender, GridRefreshFilterEventArgs e)
        {
            RebuildFilteredRows();
            ApplyColumnSorting();
            // Setting the count to zero first means the next assignment is always a change. The
            // grid then asks for its rows again even when the filtered count equals the old one.
            grid.SuperGrid.PrimaryGrid.VirtualRowCount = 0;
            // A null visibleRows gives an empty grid instead of throwing.
            grid.SuperGrid.PrimaryGrid.VirtualRowCount = visibleRows?.Count ?? 0;
        }

        /// <summary>
        /// Returns silently unless the event, cell, row, column and panel are all present.
        /// FormatSecurityCell is therefore only called with a fully populated event.
        /// </summary>
        private static void OnGetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            
            if (e.GridCell == null)
            {
                return;
            }

            if (e.GridCell.GridRow == null)
            {
                return;
            }
            
            if (e.GridCell.GridColumn == null)
            {
                return;
            }
            
            if (e.GridPanel == null)
            {
                return;
            }

            RecordCopier.FormatSecurityCell(e);
        }
        
        /// <summary>
        /// Uses the same five null guards as formatting before passing the styling to
        /// ApplyRowStyle.
        /// </summary>
        private static void OnGetCellStyle(object sender, GridGetCellStyleEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            if (e.GridCell == null)
            {
                return;
            }

            if (e.GridCell.GridRow == null)
            {
                return;
            }

            if (e.GridCell.GridColumn == null)
            {
                return;
            }

            if (e.GridPanel == null)
            {
                return;
            }

            RecordCopier.ApplyRowStyle(e);
        }
        
        /// <summary>
        /// Fills the grid row the grid asks for from visibleRows[e.Index]. The index must lie in
        /// 0..Count-1: with 10 visible rows, index 10 returns at once and the row stays unfilled.
        /// </summary>
        private void OnVirtualRow(object sender, GridVirtualRowEventArgs e)
        {
            if (visibleRows == null)
            {
                return;
            }

            int rowCount = visibleRows.Count;
            if (e == null)
            {
                return;
            }

            if (e.GridRow == null)
            {
                return;
            }

            if (e.Index < 0)
            {
                return;
            }

            if (e.Index >= rowCount)
            {
                return;
            }

            var security = visibleRows[e.Index];
            if (security is RecordCopier.SecurityRecord == false)
            {
                return;
            }

            // The row's Tag keeps the source record, which links the grid row back to its record.
            e.GridRow.Tag = security;
            
            foreach (GridCell oCell in e.GridRow.Cells)
            {
                // Cells whose column has no GenericColumnTag are skipped entirely, including the
                // read-only settings below.
                if (oCell is GridCell == false)
                {
                    continue;
                }
                GenericColumnTag oTag = (oCell as GridCell).GridColumn?.Tag as GenericColumnTag;
                if (oTag is GenericColumnTag == false)
                {
                    continue;
                }

                RecordCopier.SecuritiesColumns iColumn = (RecordCopier.SecuritiesColumns)oTag.columnID;
                // Each column ID copies one record property into the cell. Go by this mapping, not
                // by the column names. DETAILS shows a fixed resource text instead of record data.
                // IDs with no case leave the cell value unchanged.
                switch (iColumn)
                {
                    case RecordCopier.SecuritiesColumns.DETAILS:
                        oCell.Value = SymbolManager2.Resources.Forms.Common.ResourceText25();
                        break;
                    case RecordCopier.SecuritiesColumns.NAME:
                        oCell.Value = security.Label;
                        break;
                    case RecordCopier.SecuritiesColumns.ISIN:
                        oCell.Value = security.Prefix;
                        break;
                    case RecordCopier.SecuritiesColumns.EXPIRY:
                        oCell.Value = security.LastUpdated;
                        break;
                    case RecordCopier.SecuritiesColumns.POINT_VALUE:
                        oCell.Value = security.MaxWidth;
                        break;
                    case RecordCopier.SecuritiesColumns.LOT_SIZE:
                        oCell.Value = security.MinWidth;
                        break;
                    case RecordCopier.SecuritiesColumns.CATEGORY:
                        oCell.Value = security.Title;
                        break;
                    case RecordCopier.SecuritiesColumns.MARKET:
                        oCell.Value = security.Format;
                        break;
                    case RecordCopier.SecuritiesColumns.SECTOR:
                        oCell.Value = security.Tag;
                        break;
                    case RecordCopier.SecuritiesColumns.CURRENCY:
                        oCell.Value = security.Description;
                        break;
                    case RecordCopier.SecuritiesColumns.TICK:
                        oCell.Value = security.Depth;
                        break;
                    case RecordCopier.SecuritiesColumns.USE_BIDASK:
                        oCell.Value = security.IsLocked;
                        break;
                    case RecordCopier.SecuritiesColumns.OWNER:
                        oCell.Value = security.Owner;
                        break;
                    case RecordCopier.SecuritiesColumns.CATEGORY_ID:
                        oCell.Value = security.Id;
                        break;
                    case RecordCopier.SecuritiesColumns.MARKET_ID:
                        oCell.Value = security.Precision;
                        break;
                    case RecordCopier.SecuritiesColumns.SECTOR_ID:
                        oCell.Value = security.Offset;
                        break;
                    case RecordCopier.SecuritiesColumns.CURRENCY_ID:
                        oCell.Value = security.Width;
                        break;
                    case RecordCopier.SecuritiesColumns.TICK_ID:
                        oCell.Value = security.Limit;
                        break;
                    case RecordCopier.SecuritiesColumns.TOTAL_RETURN:
                        oCell.Value = security.IsReadOnly;
                        break;
                    default:
                        break;
                }

                // Runs for every tagged cell, including default-case columns. When IsVisible is
                // true the cell is read-only and cannot be edited; when false it is editable.
                oCell.ReadOnly = security.IsVisible;
                oCell.AllowEdit = !security.IsVisible;
            }
        }

        private void OnCellActivated(object sender, GridCellActivatedEventArgs e)
        {
            // Keeps selectedCell in step when the active cell changes by keyboard or code, not
            // only by mouse.
            selectedCell = e.NewActiveCell;
        }

        private void OnCellMouseDown(object sender, GridCellMouseEventArgs e)
        {
            // selectedCell is updated for any mouse button before the right-button check. So when
            // the context menu opens, selectedCell already refers to the clicked cell.
            selectedCell = e.GridCell;
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            // The menu opens at the screen position of the mouse cursor, not at the cell's
            // position.
            contextMenu.Show(Cursor.Position);
        }
        
        private static void OnCellClick(object sender, GridCellClickEventArgs e)
        {
            RecordCopier.SaveRowFlags(e);
        }

        private static void OnCellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
        {
            RecordCopier.HandleCellDoubleClick(e);
        }

        /// <summary>
        /// Does nothing while a cell editor is open, so Delete and Backspace act on the editor's
        /// text there. Otherwise both keys call SynchronizeItems.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (grid.SuperGrid.EditorCell != null)
            {
                return;
            }

            // Delete does not set Handled, so the key still passes on to other handlers after
            // synchronising.
            if (e.KeyCode == Keys.Delete)
            {
                SynchronizeItems();
                return;
            }

            if (e.KeyCode != Keys.Back)
            {
                return;
            }

            // Only Backspace is marked handled, which stops further default handling of that key.
            e.Handled = true;
            SynchronizeItems();
        }

        #endregion
    }
}
