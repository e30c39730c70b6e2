/*
 * Moves a watchlist grid's layout and contents to and from a saved data object and loads symbol
 * lists from file. GetData captures the selected items, indicators, alerts, column map, title and
 * chart group. ApplyVirtualData restores the chart group and the column order and visibility from
 * such an object, and it resets both even when part of the restore fails. LoadSymbolList reads a
 * symbol list chosen through a file dialog and hands it to an overload only when all of its data
 * feeds are connected.
 */
namespace dalmeRel
{
    using calneVo;
    using lorreRia;
    using zalneBex;
    using beeUI;
    using DataFeed;
    using DevComponents.DotNetBar.SuperGrid;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class DataManagerUIVirtual : ctlWatchlist
    {
        /// <summary>
        /// Permission checked in ApplyVirtualData before any tagged column, other than the three
        /// exempt ones, may be shown.
        /// </summary>
        private const UserPermissions ColumnPermission = (UserPermissions)85;

        /// <summary>
        /// A null argument leaves the grid untouched, and no refresh or width step runs.
        /// </summary>
        private void ApplyVirtualData(DataManagerVirtualData e)
        {
            if (e != null)
            {
                // An empty name, or one that matches no group, clears the selected chart group to
                // null. This is the inverse of GetData, which writes an empty string when there is
                // no group.
                ChartGroup chartGroup = null;
                if (!string.IsNullOrEmpty(e.ChartGroupName))
                {
                    chartGroup = ChartGroup.Groups.Where(cg => cg.Name == e.ChartGroupName).FirstOrDefault();
                }
                this.SelectedChartGroup = chartGroup;
                try
                {
                    // Each key is the saved display index for the column whose name is in the
                    // value. Any lookup that does not yield a GridColumn, including null, is
                    // skipped.
                    foreach (KeyValuePair<int, DataManagerUIColumn> current in e.Columns)
                    {
                        GridElement element = this.gridHost.MainGrid.PrimaryGrid.Columns[current.Value.Name];
                        if (element is GridColumn)
                        {
                            ((GridColumn) element).DisplayIndex = current.Key;
                            // The "as" cast yields null for tags of other types, so those columns
                            // fall through to the untagged branch and keep their saved visibility.
                            object tag = ((GridColumn) element).Tag as GenericColumnTag;
                            if (tag is GenericColumnTag)
                            {
                                switch ((ColumnId) ((GenericColumnTag) tag).columnID)
                                {
                                    // These three column kinds take the saved visibility with no
                                    // permission check.
                                    case ColumnId.UserDefined1:
                                    case ColumnId.UserDefined2:
                                    case ColumnId.PriceScripts:
                                        ((GridColumn) element).Visible = current.Value.Visible;
                                        break;

                                    default:
                                        // Without the permission, every other tagged column is
                                        // forced hidden, whatever was saved.
                                        if (global::Support.ControlHelpers.HasPermission(ColumnPermission, 'ϝ', 972))
                                        {
                                            ((GridColumn) element).Visible = current.Value.Visible;
                                        }
                                        else
                                        {
                                            ((GridColumn) element).Visible = false;
                                        }
                                        break;
                                }
                            }
                            else
                            {
                                ((GridColumn) element).Visible = current.Value.Visible;
                            }
                        }
                    }
                    // Saved indices may leave gaps, so visible columns are renumbered from zero in
                    // their current order, and hidden columns follow. For example, visible columns
                    // at 3, 7 and 1 become 1→0, 3→1 and 7→2, and the hidden columns get 3, 4 and
                    // so on in collection order.
                    int displayIndex = 0;
                    SortedDictionary<int, GridColumn> visibleColumns = new SortedDictionary<int, GridColumn>();
                    foreach (GridColumn column in this.gridHost.MainGrid.PrimaryGrid.Columns)
                    {
                        if (column.Visible)
                        {
                            // Two visible columns with the same display index make Add throw. The
                            // catch below logs that error, and the renumbering stops partway.
                            visibleColumns.Add(column.DisplayIndex, column);
                        }
                    }
                    foreach (KeyValuePair<int, GridColumn> pair in visibleColumns)
                    {
                        pair.Value.DisplayIndex = displayIndex++;
                    }
                    foreach (GridColumn column in this.gridHost.MainGrid.PrimaryGrid.Columns)
                    {
                        if (!column.Visible)
                        {
                            column.DisplayIndex = displayIndex++;
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Errors are only logged. The finally block still scrolls, posts the message
                    // to the grid window and applies column widths.
                    Logger.Main.Error(exception);
                }
                finally
                {
                    this.ScrollToMidpoint();
                    UIExtensions.PostMessage(this.gridHost.WindowHandle, 0x411, IntPtr.Zero, IntPtr.Zero);
                    this.ApplyColumnWidth();
                }
            }
        }

        /// <summary>
        /// Returns null once the control is disposing or disposed, so callers must handle a missing
        /// snapshot.
        /// </summary>
        public override object GetData()
        {
            if (base.IsDisposed || base.Disposing)
            {
                return null;
            }
            if (base.InvokeRequired)
            {
                DataManagerVirtualData result = null;
                // When called from another thread, the call re-enters itself on the UI thread,
                // where it takes the direct path below. The caller blocks until that call
                // finishes.
                base.Invoke(new MethodInvoker(() => result = this.GetData() as DataManagerVirtualData));
                return result;
            }
            DataManagerVirtualData data = new DataManagerVirtualData();
            data.Items.AddRange(this.selectedItems);
            // Indicators tied to a chart group are cloned before the group name is filled in, so
            // the live indicators are not modified. Indicators with no group are passed through as
            // they are.
            data.Indicators = this.gridHost.ActiveIndicators.Select<DataManagerScriptedIndicator, DataManagerScriptedIndicator>(delegate (DataManagerScriptedIndicator ind) {
                if (ind.ChartGroupID == null)
                {
                    return ind;
                }
                DataManagerScriptedIndicator clone = ind.Clone();
                clone.ChartGroupName = ChartGroup.GetGroupByID(ind.ChartGroupID.Value).Name;
                return clone;
            }).ToList<DataManagerScriptedIndicator>();
            data.Alerts = (from ind in this.alertsById select ind.Value).ToList<DataManagerAlert>();
            data.Columns = this.BuildColumnMap();
            // Falls back to the title supplied by the event handler when the base title is empty.
            data.DocumentTitle = string.IsNullOrEmpty(base.Title) ? this.FireOnGetWatchlistTitle() : base.Title;
            data.FilterSessionTimes = this.gridHost.IsBusy;
            ChartGroup selectedChartGroup = this.gridHost.ChartGroup;
            data.ChartGroupName = (selectedChartGroup != null) ? selectedChartGroup.Name : string.Empty;
            return data;
        }

        public override void LoadSymbolList()
        {
            // Builds the file dialog filter from a format string and a resource string, and makes
            // sure the symbols folder is prepared before the dialog opens.
            string filter = string.Format(global::Support.SettingsForm.DecodeString(124040091, 12L, 7), dalmeRel.Resources.CommonWatchlistScanner.GetResourceString28());
            string folder = calneVo.brameDorFolders.symbolsFolder;
            global::Support.ControlHelpers.PrepareFolder<string>(folder, 479, 392);
            string path = dalmeRel.Resources.frmWatchlistLoadFromPortfolio.ShowOpenOrSaveDialog<string, string, string>(filter, folder, dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUI2.ButtonResources), 4, 1935499198), 945, 'Υ') as string;
            // A cancelled or empty dialog result ends the method without logging.
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            Logger.Main.InfoFormat(dalmeRel.Resources.CommonWatchlistScanner.GetResourceString21(), dalmeRel.Properties.Resources.NormalizeText<string>(path, 413, 401));
            try
            {
                ChartSelectionList list = dalmeRel.Resources.frmWatchlistMoneyManagement.LoadChartSelectionList<string>(path, 'À', '\u008F') as ChartSelectionList;
                // When the loader does not return a ChartSelectionList, the method returns
                // silently without showing any message.
                if (list == null)
                {
                    return;
                }
                // Selections without their own data feed inherit the list's default feed name
                // before the feed names are gathered, so those defaults are included in the
                // connection check.
                if (!string.IsNullOrEmpty(list.DataFeedName))
                {
                    foreach (ChartSelection selection in list.Selections)
                    {
                        if (string.IsNullOrEmpty(selection.SymbolSelection.DataFeed))
                        {
                            selection.SymbolSelection.DataFeed = list.DataFeedName;
                        }
                    }
                }
                List<string> dataFeedNames = list.GetDataFeedNames();
                // If any required feed is not connected, an error naming the required feeds and
                // the connected feeds is shown, and nothing is loaded.
                if (!global::DataFeed.DataManager.CheckAllDataFeedsConnected(dataFeedNames))
                {
                    string message = string.Format(dalmeRel.Resources.CommonWatchlistScanner.GetResourceString40(), dataFeedNames.StringListJoin(frmDataManagerIndicatorParameters2.DecryptString(14, 1661190024, 3)), dalmeRel.Resources.ctlChart.GetConnectedFeedNames(85, 65));
                    beeDialogs.ShowTaskError(dalmeRel.Resources.CommonWatchlistScanner.GetResourceString41(), message, true, null);
                    return;
                }
                // The overload does the actual loading. The count logged afterwards is the number
                // of selections in the file.
                this.LoadSymbolList(list, true);
                Logger.Main.InfoFormat(dalmeRel.Resources.CommonWatchlistScanner.GetResourceString29(), list.Selections.Count);
            }
            catch (Exception exception)
            {
                // Any failure while loading is logged and reported to the user as a general error,
                // and the grid is left as it was before the load began.
                Logger.Main.Error(exception);
                beeDialogs.ShowTaskError(dalmeRel.Resources.CommonWatchlistScanner.GetResourceString10(), dalmeRel.Resources.CommonWatchlistScanner.GetResourceString09(), true, null);
            }
        }
    }
}
