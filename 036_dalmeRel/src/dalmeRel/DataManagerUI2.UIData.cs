/*
 * Fills the symbol grid from a DataManagerUIData snapshot and applies its chart group and column
 * order. ApplyUIData reloads the grid and adds either flat rows or nested groups. It then applies
 * indicators and alerts, stores the snapshot in dataManagerState and notifies that state's window
 * handle. AddRowsGroup recurses through sub-groups, building a header row for each group with its
 * child rows under it. Callbacks on an ApplyState object bracket the row loading, and which set is
 * used depends on the calling thread.
 */
using calneVo;
using lorreRia;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace dalmeRel
{

    public partial class DataManagerUI2 : ctlWatchlist, IDisposable
    {
        /// <summary>
        /// Each stage has its own try block, so an exception while adding rows still runs the end
        /// callback and still applies indicators and alerts. The complete callback runs in the
        /// outer finally even after an error.
        /// </summary>
        private void ApplyUIData(DataManagerUIData e)
        {
            if (IsDisposed)
                return;

            if (Disposing)
                return;

            if (e == null)
                return;

            ApplyState state = new ApplyState();
            state.Owner = this;
            state.Data = e;

            Action rowAdded = null;
            Action begin = null;
            Action end = null;
            Action complete = null;

            try
            {
                // When rowLimit equals this thread's managed id, Cache.Instance.ResetState runs
                // after every added row or group and filter-based callbacks bracket the load.
                // Otherwise no per-row callback is set and the data-based callbacks are used.
                if (rowLimit == Thread.CurrentThread.ManagedThreadId)
                {
                    rowAdded = Cache.Instance.ResetState;
                    begin = state.ApplyFilterAndBeginUpdate;
                    end = state.EndUpdate2;
                    complete = state.UpdateTitle;
                }
                else
                {
                    begin = state.ApplyData;
                    end = state.PostRefresh;
                    complete = state.ApplyTitle;
                }

                ReloadGrid();

                if (begin != null)
                    begin();

                try
                {
                    try
                    {
                        // Grouped data takes precedence: if RowsGroup holds any rows or
                        // sub-groups, data.Rows is ignored. Only an empty group falls back to the
                        // flat Rows list.
                        if (state.Data.RowsGroup.Rows.Count != 0 || state.Data.RowsGroup.SubGroups.Count != 0)
                        {
                            foreach (RowTag r in state.Data.RowsGroup.Rows)
                            {
                                CreateGridRow(r);

                                if (rowAdded != null)
                                    rowAdded();
                            }

                            foreach (DataManagerRowsGroup g in state.Data.RowsGroup.SubGroups)
                            {
                                AddRowsGroup(g, null);

                                if (rowAdded != null)
                                    rowAdded();
                            }
                        }
                        else
                        {
                            foreach (RowTag r in state.Data.Rows)
                            {
                                CreateGridRow(r);

                                if (rowAdded != null)
                                    rowAdded();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        zalneBex.Logger.Main.Error(ex);
                    }
                }
                finally
                {
                    // Placed in finally so the end callback always pairs with begin, even when
                    // building rows throws.
                    if (end != null)
                        end();
                }

                try
                {
                    ApplyIndicators(state.Data.Indicators);
                    RefreshAlertGrid(state.Data.Alerts);

                    // The snapshot is stored only after rows, indicators and alerts are in place,
                    // and only then is message 1031 sent to the handle.
                    dataManagerState.SafeUiData.Value = state.Data;

                    beeUI.UIExtensions.SendMessage(dataManagerState.HandleReference, 1031u, IntPtr.Zero, IntPtr.Zero);
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.Main.Error(ex);
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
            finally
            {
                if (complete != null)
                    complete();
            }
        }

        private void ApplyChartGroupAndColumns(DataManagerUIData data)
        {
            if (data == null)
                return;

            ChartGroup chartGroup = null;

            // Names are compared after ToLower, so "Default" matches "default". An empty name, or
            // no match, leaves SelectedChartGroup null.
            if (!string.IsNullOrEmpty(data.ChartGroupName))
                chartGroup = ChartGroup.Groups.Where(t => t.Name.ToLower() == data.ChartGroupName.ToLower()).FirstOrDefault();

            SelectedChartGroup = chartGroup;

            try
            {
                List<ColumnId> keys = new List<ColumnId>();

                // Entries are taken in key order. An explicit ColumnID is used as is; otherwise
                // the grid column is found by name and its GenericColumnTag supplies the id. For
                // example, {2: Name "Bid", 1: ColumnID 5} yields [5, Bid's tag id]. Null entries,
                // unknown names and columns without that tag are skipped.
                foreach (var pair in data.Columns.OrderBy(t => t.Key))
                {
                    if (pair.Value == null)
                        continue;

                    if (pair.Value.ColumnID.HasValue)
                    {
                        keys.Add((ColumnId)pair.Value.ColumnID.Value);
                        continue;
                    }

                    GridColumn column = symbolGrid.PrimaryGrid.Columns[pair.Value.Name];

                    if (column == null)
                        continue;

                    GenericColumnTag tag = column.Tag as GenericColumnTag;

                    if (tag is GenericColumnTag)
                        keys.Add((ColumnId)tag.columnID);
                }

                ApplyColumnOrder(keys);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }



        /// <summary>
        /// Recursive. With a null parent the group header is added at the top level of the primary
        /// grid, otherwise under parent, so nesting follows the SubGroups tree.
        /// </summary>
        private void AddRowsGroup(DataManagerRowsGroup e, GridRow parent)
        {
            if (e == null)
                return;

            GridContainer row = BuildGridRow();
            ApplyRowStyles((GridRow)row, e.BackgroundColor);
            // The group's name goes into the Key cell of its header row.
            SetCellValue((GridRow)row, ColumnId.Key, e.Name, false);

            if (parent == null)
                symbolGrid.PrimaryGrid.Rows.Add(row);
            else
                parent.Rows.Add(row);


            foreach (var r in e.Rows)
            {
                GridRow out_row = CreateGridRow(r);

                // Rows for which CreateGridRow returns null are skipped. Each other row is passed
                // to MoveRow with the group header as target.
                if (out_row != null)
                {
                    MoveRow(out_row, (GridRow)row);

                    // DoEvents processes pending window messages between rows, which keeps the UI
                    // responsive but lets other handlers run while the group is only partly built.
                    Application.DoEvents();
                }
            }


            foreach (DataManagerRowsGroup grp in e.SubGroups)
            {
                AddRowsGroup(grp, (GridRow)row);

                Application.DoEvents();
            }

        }
    }
}
