/*
 * Handles the cointegration results grid, which shows the pairs in _filteredResults as virtual
 * rows. A sort request copies that list, sorts the copy on a background task with
 * OverspreadGridSortComparer, stores the result back in _filteredResults, and then calls
 * FinalizeGrid. FinalizeGrid moves the call to the GUI thread and runs FillGrids. FillGrids resets
 * the virtual row count so that Grd_LoadVirtualRow fills the cells again from the list. A double
 * click first checks that every selected pair has enough data and then asks onCreateView to open a
 * view for each one.
 */
using calneVo;
using zalneBex;
using lorriTix.Resources.Controls;
using lorriTix.Resources.Forms;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using lorriTix.Resources.Classes;
using System.Reflection;
using beeSettings;
using beeUI;
using App.Charting;
using DevComponents.DotNetBar.SuperGrid;

namespace lorriTix
{
    public partial class ctlCointegrationResult : System.Windows.Forms.UserControl
    {
        protected void Grd_ColumnMoved(object sender, GridColumnEventArgs e)
        {
        }

        #region Local functions
        protected void FinalizeGrid()
        {
            // Work that ends on a task continuation arrives here off the GUI thread, so the call
            // is posted back with BeginInvoke and repeated there.
            if (System.Threading.Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
            {
                this.BeginInvoke(new System.Windows.Forms.MethodInvoker(
                                                                delegate ()
                                                                {
                                                                    FinalizeGrid();
                                                                }
                                                                )
                                        );
            }
            else
                FillGrids();
        }

        protected void FillGrids()
        {
            // The selection is read before the rows are rebuilt, so the highlight below can be
            // restored on the same pair.
            object selectedItem = m_currentlySelectedPair;

            ResizeColumns();
            // The count is set to zero before the real one, so the grid rebuilds its rows even
            // when a sort only changes their order and not their number.
            grd.PrimaryGrid.VirtualRowCount = 0;
            grd.PrimaryGrid.VirtualRowCount = _filteredResults.Count;

            // The highlight is restored only while the grid has focus and the popup menu is
            // closed. The search stops at the first row whose tag equals the selected pair under
            // ==.
            if ((selectedItem is CointegrationPair) && grd.Focused && !mnuPopup.Visible)
            {
                // Highlight the selected pair if any
                for (int i = 0; i < _filteredResults.Count; i++)
                {
                    object srow = grd.PrimaryGrid.VirtualRows[i];
                    if (!(srow is GridRow))
                        continue;
                    CointegrationPair row = ((GridRow)srow).Tag as CointegrationPair;
                    if (row is CointegrationPair)
                    {
                        if (row == (selectedItem as CointegrationPair))
                        {
                            ((GridRow)srow).SetActive();
                            grd.PrimaryGrid.SetSelectedRows(((GridRow)srow).Index, 1, true);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sorts the columns when a column name is clicked and applies a bidirectional (descending - ascending sort).
        /// </summary>
        protected void Grd_SortChanged(object sender, GridEventArgs e)
        {
            // BeginInvoke on a disposed control would fail, so the handler stops first.
            if (IsDisposed)
                return;
            if (System.Threading.Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
            {
                this.BeginInvoke(new System.Windows.Forms.MethodInvoker(
                                                                delegate() 
                                                                {
                                                                    Grd_SortChanged(sender, e);
                                                                }
                                                                )
                                        );
                return;
            }
            // The handler does nothing when no sort column is set.
            if ((grd.PrimaryGrid as GridPanel).SortColumns.Count > 0)
            {
                IEnumerable<GridColumn> col = (grd.PrimaryGrid as GridPanel).SortColumns;
                IList<CointegrationPair> pairs2Sort;

                // A null list is replaced by Pairs, which is created empty if needed, so the sort
                // always has a list to copy.
                if (_filteredResults == null)
                {
                    if (Pairs == null) 
                        Pairs = new System.Collections.Generic.List<CointegrationPair>();
                    _filteredResults = Pairs;
                }
                // Force use for concrete List
                pairs2Sort = new System.Collections.Generic.List<CointegrationPair>(_filteredResults);
                // The task gets its own copies of the pairs and the sort columns, so it never
                // reads the grid's live collections while it runs.
                GridColumn[] sortedColumns = new System.Collections.Generic.List<GridColumn>(col).ToArray();
                System.Threading.Tasks.Task.Run(() =>
                {
                    // Sort takes the list by ref, so it may hand back a different list. The result
                    // is copied into a new list before it is stored.
                    OverspreadGridSortComparer.Sort(ref pairs2Sort, sortedColumns);
                    _filteredResults = new System.Collections.Generic.List<CointegrationPair>(pairs2Sort);
                }).ContinueWith(
                    delegate (System.Threading.Tasks.Task a)
                    {
                        // The continuation runs after the sort has ended, whether it succeeded or
                        // not. FinalizeGrid sends the refresh to the GUI thread.
                        FinalizeGrid();
                    }
                );
            }
        }

        protected void Grd_LoadVirtualRow(object sender, GridVirtualRowEventArgs  e)
        {        
            GridRow row = e.GridRow;
            DevComponents.DotNetBar.SuperGrid.GridPanel panel = e.GridPanel;
            // GridIndex is used as the position in _filteredResults, so row 5 shows the sixth pair
            // in the current sort order.
            int rowIndex = row.GridIndex;
            row.Expanded = false;
            if (_filteredResults == null)
            {
                if (Pairs == null) Pairs = new System.Collections.Generic.List<CointegrationPair>();
                _filteredResults = Pairs;
            }
            // The grid can ask for a row that is past the end of the list. That row's cells are
            // left as they are.
            if (rowIndex >= _filteredResults.Count)
            {
                return;
            }

            object pair = _filteredResults[rowIndex];
            row.Tag = pair as CointegrationPair;
            if (pair is CointegrationPair)
            {
                for (int colIndex = 0; colIndex < panel.Columns.Count; colIndex++)
                {
                    // A column without a GenericColumnTag has no column ID, so its cell is
                    // cleared. Every other cell gets the pair's formatted value for that column.
                    object col = panel.Columns[colIndex].Tag as GenericColumnTag;
                    if (!(col is GenericColumnTag))
                    {
                        row.Cells[colIndex].Value = null;
                        continue;
                    }
                    row.Cells[colIndex].Value = (pair as CointegrationPair).GetFormattedValue(
                            (TGridColumns)(col as GenericColumnTag).columnID
                    );
                }
            }
            else
            {
                for (int colIndex = 0; colIndex < panel.Columns.Count; colIndex++)
                {
                    row.Cells[colIndex].Value = null;
                }
            }
            // Every row load pushes the timer back by AUTOSIZE_COLUMNS_DELAY. The columns are
            // auto-sized only once rows stop loading for that long.
            if (m_timerAutoSizeColumns != null)
                m_timerAutoSizeColumns.Change(
                    AUTOSIZE_COLUMNS_DELAY,
                    AUTOSIZE_COLUMNS_DELAY
                    );
        }


        protected void Grd_DoubleClick(object sender, EventArgs e)
        {
            if (grd.PrimaryGrid.SelectedElements.Count < 0)
                return;
            // The first pass only checks the data. If any selected pair is too short, a message is
            // shown and no view opens for any of the selected pairs.
            foreach (object row in grd.PrimaryGrid.SelectedElements)
            {
                if (!(row is GridRow))
                    continue;
                CointegrationPair pair = (row as GridRow).Tag as CointegrationPair;
                if (!(pair is CointegrationPair))
                    continue;
                if (pair.parameters == null)
                    continue;
                if (pair.Results == null)
                    continue;
                // A static pair is fully recalculated before its data is measured, and Results is
                // checked again afterwards.
                if (pair.IsStatic)
                    pair.FullRecalc();
                if (pair.Results == null)
                    continue;
                int minimumValues = 0;
                // The usable length is the shorter of the two indexed series, and it is zero if
                // either series is null. For example, with lengths 120 and 100 and
                // paramScorePeriods 150, the length is 100. Since 100 < 150, the message is shown;
                // with 200 periods of data the pair passes.
                if (pair.Results.indexed0 != null && pair.Results.indexed1 != null)
                    minimumValues = Math.Min(
                        pair.Results.indexed0.Length,
                        pair.Results.indexed1.Length
                    );
                if (minimumValues >= pair.parameters.paramScorePeriods)
                    continue;
                // No data to compute ZScore
                PairChartControl.CreateForm<string, string, System.Windows.Forms.IWin32Window>(
                            lorriTix.Resources.Controls.ctlCointegrationResult.GetTextP(),
                            lorriTix.Resources.Controls.ctlCointegrationResult.GetTextO(),
                            true,
                            null,
                            391,
                            473
                );
                return;
            }
            // The second pass opens a view for each selected pair that has parameters and results.
            // It does not check the series lengths again.
            foreach (object row in grd.PrimaryGrid.SelectedElements)
            {
                if (!(row is GridRow))
                    continue;
                CointegrationPair pair = (row as GridRow).Tag as CointegrationPair;
                if (!(pair is CointegrationPair))
                    continue;
                if (pair.parameters == null)
                    continue;
                if (pair.Results == null)
                    continue;
                if (onCreateView == null)
                    continue;
                TCointergationView defaultView = TCointergationView.VIEW_ASSETS_ZSCORE;
                // If reading DefaultViewType throws, the view falls back to VIEW_ASSETS_ZSCORE.
                try
                {
                    defaultView = (TCointergationView)lorriTix.Properties.Settings.Default.DefaultViewType;
                }
                catch
                {
                    defaultView = TCointergationView.VIEW_ASSETS_ZSCORE;
                }
                onCreateView(pair, defaultView, null, Guid.Empty);
            }
        }
        #endregion
    }
}
