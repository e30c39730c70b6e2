/*
 * Turns the symbol grid into a savable DataManagerUIData snapshot and loads saved symbol lists
 * back into it. BuildRowGroups walks the grid recursively: rows carrying a RowTag are data rows,
 * and every other row is treated as a group header that becomes a nested DataManagerRowsGroup.
 * GetData runs on the UI thread, builds these groups and fills the snapshot's other parts from
 * dataManagerState and the control's own fields. LoadSymbolList asks the user for a file, reads a
 * ChartSelectionList from it and passes it to the LoadSymbolList overload only when all of the
 * list's data feeds are connected.
 */
using System;
using System.Collections.Concurrent;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Linq;

using dalmeRel.Resources;

using lorreRia;

using DataFeed;
using calneVo;
using beeUI;
using zalneBex;

using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using beeScripts;
using beeHistoricalData;

namespace dalmeRel
{
    public partial class DataManagerUI2
    {
        #region Move and Check

        /// <summary>
        /// Pass Main GridGroup and it will scan all rows and subgroup and do his magic to get the RowTags from the GridRows
        /// </summary>
        /// <param name="rowsGroup"></param>
        /// <param name="row"></param>
        /// <param name="activeGroupColumn"></param>
        private void BuildRowGroups(DataManagerRowsGroup rowsGroup, GridRow row, GridColumn activeGroupColumn)
        {
            // A null target group collects nothing.
            if (rowsGroup == null)
                return;

            // A null row means the walk starts at the top level of the primary grid, which itself
            // has no name or colour to copy.
            if (row == null)
            {
                // The rows are copied with ToList before the loop, so the loop reads a fixed copy
                // rather than the live collection.
                foreach (GridRow r in symbolGrid.PrimaryGrid.Rows.Cast<GridRow>().ToList())
                {
                    var rowTag = r.Tag as lorreRia.RowTag;
                    if (rowTag != null)
                    {
                        rowsGroup.Rows.Add(rowTag);
                    }
                    else
                    {
                        var groupSubGroup = new DataManagerRowsGroup();
                        rowsGroup.SubGroups.Add(groupSubGroup);
                        BuildRowGroups(groupSubGroup, r, activeGroupColumn);
                    }
                }
            }
            else
            {
                // The group keeps the header row's default background Color1.
                rowsGroup.BackgroundColor = row.CellStyles.Default.Background.Color1;

                // When no group column was passed in, the group-name column (Key) is located once and then
                // handed down to every nested level.
                if (activeGroupColumn == null)
                {
                    foreach (GridColumn column in symbolGrid.PrimaryGrid.Columns)
                    {
                        if (column == null)
                            continue;

                        var columnTag = column.Tag as GenericColumnTag;
                        // Columns without a GenericColumnTag are skipped, and the first Key column
                        // found is used.
                        if (columnTag == null || (ColumnId)columnTag.columnID != ColumnId.Key)
                            continue;

                        activeGroupColumn = column;
                        break;
                    }
                }

                // Without a Key column the group gets no name and its child rows are not
                // collected.
                if (activeGroupColumn == null)
                    return;

                // Convert.ToString turns a null cell value into an empty name.
                rowsGroup.Name = Convert.ToString(row.Cells[activeGroupColumn.ColumnIndex].Value);

                // Child rows of the header are split the same way as top-level rows, and the
                // resolved column is passed to deeper levels. Because the top-level call passes
                // null, each top-level group searches for the Key column again.
                foreach (GridRow r in ((GridRow)row).Rows.Cast<GridRow>().ToList())
                {
                    var rowTag = r.Tag as lorreRia.RowTag;
                    if (rowTag != null)
                    {
                        rowsGroup.Rows.Add(rowTag);
                    }
                    else
                    {
                        var groupSubGroup = new DataManagerRowsGroup();
                        rowsGroup.SubGroups.Add(groupSubGroup);
                        BuildRowGroups(groupSubGroup, r, activeGroupColumn);
                    }
                }
            }
        }
        #endregion

        #region Get Data for Saving of Watchlists and Loading of Symbol Lists

        /// <summary>
        /// Collect Watchlist from this Watchlist Grid then We need to remember primarily the Indicators and Alerts in dataManagerState
        /// Columns with their properties to be able to reconstruct, then the Rows (which will be restored in the Manager Grid using RowTag objec)
        /// Finally RowGroups are recorded so we restore the Grouped Look of the Grid that was save for this WatchlistItemLoaded
        /// </summary>
        /// <returns></returns>
        public override object GetData()
        {
            // A disposed control, or one with no window handle, yields null instead of a snapshot.
            if (IsDisposed)
                return null;
            if (!IsHandleCreated)
                return null;

            // Invoke runs GetData again on the UI thread and blocks until it returns. The nested
            // call passes this check, and its result comes back through the captured variable.
            if (InvokeRequired)
            {
                object snapshot = null;
                Invoke(new MethodInvoker(() => snapshot = GetData()));
                return snapshot;
            }

            DataManagerUIData data = new DataManagerUIData()
            {
                IsDynamicWatchlist = true
            };

            // Both the group tree and the flat row list are read from the same grid state.
            // data.Rows is passed by ref, so the callee may replace the list as well as fill it.
            this.BuildRowGroups(data.RowsGroup, null, null);
            CollectNestedRowTags(null, ref data.Rows);
            // ToList copies the state's collections into new lists, so later changes to those
            // lists do not alter the snapshot's lists.
            data.Indicators = dataManagerState.ScriptedIndicators.Select(d => d).ToList();
            data.Alerts = dataManagerState.AlertsById.Select(d => d.Value).ToList();
            data.Columns = BuildColumnMap();
            // When Title is null or empty, the title is taken from FireOnGetWatchlistTitle.
            data.DocumentTitle = string.IsNullOrEmpty(Title) ? FireOnGetWatchlistTitle() : Title;
            data.FilterSessionTimes = filterSessionTimes;
            // An empty string is stored when no chart group is active.
            data.ChartGroupName = dataManagerState.ActiveChartGroup != null ? dataManagerState.ActiveChartGroup.Name : string.Empty;
            return data;
        }

        public override void LoadSymbolList()
        {
            string filter = string.Format(global::Support.SettingsForm.DecodeString(124040084, 8L, 8), CommonWatchlistScanner.GetResourceString28());
            string folder = calneVo.brameDorFolders.symbolsFolder;

            string sym = null;
            using (var openFileDialog = new System.Windows.Forms.OpenFileDialog())
            {
                openFileDialog.Filter = filter;
                openFileDialog.InitialDirectory = folder;
                openFileDialog.Title = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(global::Support.PortfolioLoadForm.ColumnId), 4, 1935499198);
                // The path is set only when the user confirms the dialog. Cancelling leaves it
                // null, and the method returns at the next check.
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                    sym = openFileDialog.FileName;
            }

            if (string.IsNullOrEmpty(sym))
                return;

            Logger.Main.InfoFormat(CommonWatchlistScanner.GetResourceString21(), sym ?? "");
            // A path that no longer exists is logged and then ignored without a message.
            if (!File.Exists(sym))
                return;

            try
            {
                var chartSelectionList = DataFeed.ChartSelectionList.LoadFromFile(sym);
                if (chartSelectionList != null)
                {
                    // The list-level feed name is a default for selections that have none. For
                    // example, with a list feed "A", a selection with an empty feed becomes "A",
                    // while one set to "B" keeps "B".
                    if (!string.IsNullOrEmpty(chartSelectionList.DataFeedName))
                    {
                        foreach(var m in chartSelectionList.Selections)
                        {
                            if (string.IsNullOrEmpty(m.SymbolSelection.DataFeed))
                            {
                                m.SymbolSelection.DataFeed = chartSelectionList.DataFeedName;
                            }
                        }
                    }

                    // Feed names are gathered after the defaults are filled in, so defaulted
                    // selections also count toward the connection check.
                    var datafeeds = chartSelectionList.GetDataFeedNames().ToList();
                    // If any required feed is not connected, the user sees the required feeds and
                    // the connected ones, and nothing is loaded.
                    if (!DataFeed.DataManager.CheckAllDataFeedsConnected(datafeeds))
                    {
                        string msg = string.Format(CommonWatchlistScanner.GetResourceString40(), calneVo.Extensions.StringListJoin(datafeeds, dalmeRel.frmDataManagerIndicatorParameters2.DecryptString(0, 1661190027, 0)), dalmeRel.Resources.ctlChart.GetConnectedFeedNames(461, 473));
                        beeDialogs.ShowTaskError(CommonWatchlistScanner.GetResourceString41(), msg, true, null);
                    }
                    else
                    {
                        LoadSymbolList(chartSelectionList, true);
                        // The number logged is the count of selections in the file that was read.
                        Logger.Main.InfoFormat(CommonWatchlistScanner.GetResourceString29(), chartSelectionList.Selections.Count);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception while reading or applying the list is logged, and a generic error
                // dialog is shown instead of the exception being rethrown.
                Logger.Main.Error(ex);
                beeDialogs.ShowTaskError(CommonWatchlistScanner.GetResourceString10(), CommonWatchlistScanner.GetResourceString09(), true, null);
            }
        }
        #endregion
    }

}
