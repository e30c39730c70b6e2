/*
 * Handles the chart-group side of a watchlist data manager: it finds grid rows by their RowTag,
 * sizes the main panel, picks or clears the active chart group and tints the button panel to
 * match, and hands a selected row to the window through a posted message. It also applies a
 * session-time filter to the gathered row tags and builds a chart from the first selected tag.
 * Loading data and the save prompt both check the dataManagerState.IsChartVisible flag. LoadData
 * always resets that flag when it finishes, whether the load succeeds or throws.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar.SuperGrid;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;
using lorreRia;
using DataFeed;
using zalneBex;
using beeUI;
using static DataFeedUI.DataFeedUIExtensions;
using calneVo;
using Resource = dalmeRel.Resources.DataManagerUI2;

namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist
    {
        /// <summary>
        /// Depth-first search that returns the first row whose tag matches. A null parent starts at
        /// the primary grid's top-level rows, and a null tag returns null at once.
        /// </summary>
        GridRow FindGridRow(RowTag tag, GridRow parent)
        {
            GridItemsCollection rows;
            if (tag == null)
                return null;
            else if (parent != null)
            {
                // The parent is tested before its children, so calling this on a matching row
                // returns that row without searching below it.
                if ((parent.Tag as RowTag) == tag)
                    return parent;
                rows = parent.Rows;
            }
            else
                rows = symbolGrid.PrimaryGrid.Rows;
            foreach (GridRow row in rows)
                if ((row.Tag as RowTag) == tag)
                    return row;
                else
                {
                    // Recurses into each child row in order; the first non-null result ends the
                    // whole search.
                    GridRow found = FindGridRow(tag, row);
                    if (found != null)
                    {
                        return found;
                    }
                    else
                    {
                        continue;
                    }
                }
            return null;
        }

        void ResizeSplitter(object sender, EventArgs e)
        {

            // While the panel is collapsed the height stays 0, and subtracting the table layout
            // can make it negative; the 200 floor in the last line covers both cases.
            int height = 0;
            Size clientSize;

            if (expandablePanelMain.Expanded)
            {
                clientSize = ClientSize;
                height = clientSize.Height - splitter.Height;
            }

            if (mainTableLayout.Visible)
                height -= mainTableLayout.Height;

            // For example, a client height of 900, a splitter of 6 and a layout of 150 give 744 *
            // 0.33 = 245.52, which rounds to 246.
            expandablePanelMain.Height = Math.Max((int)Math.Round((height * 0.33)), 200);
        }

        public override void SetChartGroup()
        {
            using (var selectchartgroup = new beeChart.frmSelectChartGroup(dataManagerState.ActiveChartGroup, true))
            {
                // SelectedChartGroup is assigned only on OK, so cancelling keeps the current
                // group.
                if (selectchartgroup.ShowDialog() == DialogResult.OK)
                {
                    SelectedChartGroup = selectchartgroup.SelectedGroup;
                }
            }
        }
        public override void RemoveChartGroup()
        {
            SelectedChartGroup = null;
        }

        /// <summary>
        /// With no active group the panel takes the canvas color and no padding. With a group, the
        /// 2-pixel padding leaves a margin of the group color around the panel's contents.
        /// </summary>
        void ApplyGroupColor()
        {
            if (dataManagerState.ActiveChartGroup == null)
            {
                buttonPanel.BackColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
                buttonPanel.Padding = new Padding(0);
            }
            else
            {
                ChartGroup cg = dataManagerState.ActiveChartGroup;
                buttonPanel.BackColor = cg.GroupColor;
                buttonPanel.Padding = new Padding(2);
            }
        }

        void ClearCurrentRow(object state)
        {
            // Change(-1, -1) stops the timer so this callback does not fire again until the timer
            // is restarted.
            if (refreshTimer3 != null)
                refreshTimer3.Change(-1, -1);

            if (!Visible)
                return;
            else if (IsDisposed)
                return;

            RowTag rowTag;
            // selectedRow is taken and cleared in one locked step, so each selection is consumed
            // once and a later callback finds null.
            lock (currentRowTag)
            {
                rowTag = selectedRow;
                selectedRow = null;
            }

            if (rowTag == null)
                return;

            else if (rowTag.ChartSelection == null)
                return;
            else if (rowTag.ChartSelection.SymbolSelection == null)
                return;

            // The row is stored in currentRowTag before the message is posted, so the window's
            // message handling can read it. PostMessage returns without waiting for that handling.
            currentRowTag.Set(rowTag);
            UIExtensions.PostMessage(dataManagerState.HandleReference, 1027u, IntPtr.Zero, IntPtr.Zero);
        }

        void NotifyChartSelection(RowTag tag)
        {
            if (tag == null)
                return;
            else if (tag.ChartSelection == null)
                return;
            else if (tag.ChartSelection.SymbolSelection == null)
                return;
            else
                FireOnChangeChartSelectionForChartGroup(tag.ChartSelection, dataManagerState.ActiveChartGroup);
        }

        /// <summary>
        /// The state argument is ignored; the result is the last flag passed to RefreshCharts.
        /// </summary>
        bool IsRefreshing(object state) => filterSessionTimes;

        void RefreshCharts(bool filter)
        {
            filterSessionTimes = filter;
            // One timestamp is shared by the whole loop, so every row is filtered against the same
            // moment.
            DateTime now = DateTime.Now;

            var rowTags = new List<RowTag>();
            CollectNestedRowTags(null, ref rowTags);
            foreach (object row in rowTags)
                if (row is RowTag)
                {
                    Resources.ctlChart.SetSessionTimesFilter((RowTag)row, filterSessionTimes, now, 295, 363);
                }
        }
        public override bool CreateChartFromSelection()
        {
            // Only the first collected tag is used, and it must carry a ChartSelection with a
            // SymbolSelection. Otherwise the method returns false and no chart is created.
            List<RowTag> rowTags = null;
            CollectRowTags(null, ref rowTags);

            if (rowTags == null)
                return false;

            else if (rowTags.Count < 1)
                return false;

            RowTag first = rowTags[0];
            if (first == null)
                return false;
            else if (first.ChartSelection == null)
                return false;
            else if (first.ChartSelection.SymbolSelection == null)
                return false;

            FireOnCreateNewChart(first.ChartSelection.SymbolSelection);
            return true;
        }

        public override bool QuerySaveChanges()
        {
            // While IsChartVisible is set the user is shown a message and the request is refused.
            if (dataManagerState.IsChartVisible.Value)
            {
                MessageBoxEx.Show(Resource.LocalizedText17(), Resource.LocalizedText16());
                return false;
            }

            List<RowTag> rowTags = new List<RowTag>();
            CollectNestedRowTags(null, ref rowTags);

            if (rowTags == null)
                return true;

            // With no row tags there is nothing to save, so the method returns true without
            // asking.
            if (rowTags.Count < 1)
                return true;


            int result = global::Support.SettingsForm.ShowTaskDialogResult<string, IWin32Window, string, string, string, string>(Resource.LocalizedText16(), Resource.LocalizedText14(), new string[] { Resource.LocalizedText15(), Resource.LocalizedText12(), Resource.LocalizedText13() }, null, "", "", false, "", 71, 99);
            // A result of 100 saves the template and 101 continues without saving; both return
            // true. Any other result returns false.
            switch (result)
            {
                case 100:
                    SaveTemplate();
                    return true;
                case 101:
                    return true;
                default:
                    return false;
            }
        }

        public override void LoadData(object watchlistData)
        {
            object data;
            if (!Visible)
                return;
            else if (IsDisposed)
                return;

            data = watchlistData as DataManagerUIData;
            if (!(data is DataManagerUIData))
                return;

            else if (Resource.TryLockBool(dataManagerState.IsChartVisible, false, true, 338, 270))
                return;

            try
            {
                ApplyUIData((DataManagerUIData)data);
            }
            catch (Exception ex)
            {
                // Exceptions from ApplyUIData are logged and not rethrown.
                Resources.frmWatchlistMoneyManagement.GetLogger(27, 110).Error(ex);
            }
            finally
            {
                // The flag is cleared even after a failure, so QuerySaveChanges stops refusing.
                dataManagerState.IsChartVisible.Value = false;
            }
        }
    }
}
