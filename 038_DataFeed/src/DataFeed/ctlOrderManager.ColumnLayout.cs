/*
 * Saves, loads and restores the order and visibility of the order manager grid's columns, and also
 * toggles the legend and schedules grid refreshes. GetSortedLayout is the shared reader: it walks
 * the primary grid's tagged columns that are not smart-movable and pairs each column key with its
 * localized header. Saving and GetCurrentLayout use that reader. Loading from a file and restoring
 * the default both build lists of key/header pairs and pass them to ApplyColumnOrder, while
 * SetCurrentLayout applies a plain list of key integers by setting Visible and DisplayIndex
 * directly.
 */
using DataFeed.Resources;
using beeUI;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System;
using System.Linq;
using System.Data;
using System.Text;

namespace DataFeed
{
    //*******************************************************************
    /// <summary>
    /// Summary description for ctlOrderManager.
    /// </summary>
    //*******************************************************************
    public partial class ctlOrderManager : ctlBaseOrderManager
    {
        #region Layout functions

        /// <summary>
        /// Visible columns go into a dictionary keyed by DisplayIndex, so its values come out in
        /// on-screen order. Two visible columns sharing a DisplayIndex would make Add throw. When
        /// the list is not null, every tagged column, visible or hidden, is appended to it in
        /// collection order.
        /// </summary>
        private SortedDictionary<int, Tuple<object, string>> GetSortedLayout(ref List<Tuple<object, string>> layout)
        {
            var sorted = new SortedDictionary<int, Tuple<object, string>>();

            foreach (GridColumn c in loginControl.Grid.PrimaryGrid.Columns)
            {
                if (SmartMovableColumns.IsSmartMoveable(c))
                    continue;

                var columnTag = c.Tag as GenericColumnTag;
                if (columnTag == null)
                    continue;

                var id = (ColumnKey)columnTag.columnID;
                // The header text is looked up in the resources by the column name plus a fixed
                // suffix.
                var name = Properties.Resources.OrderManager_Header_ResourceManager.GetString(c.Name + "_Header_c__EditorHeader_");

                var item = new Tuple<object, string>(id, name);

                if (c.Visible)
                    sorted.Add(c.DisplayIndex, item);

                if (layout != null)
                    layout.Add(item);
            }

            return sorted;
        }

        public override void LoadColumnLayout(string fileName)
        {
            List<Tuple<object, string>> layout = LoadSave.LoadFromFile<List<Tuple<object, string>>>(fileName);
            // A file that yields no list leaves the current layout unchanged.
            if (layout == null) return;

            ApplyColumnOrder(loginControl.Grid.PrimaryGrid, layout);
        }

        public override void SaveColumnLayout(string fileName)
        {
            var layout = new List<Tuple<object, string>>();

            // Only the dictionary values are written, so the file holds the visible columns in
            // display order.
            LoadSave.SaveToFile(GetSortedLayout(ref layout).Values.ToList(), fileName);
        }

        private void RestoreDefaultLayout()
        {
            List<int> data = GetDefaultLayout();
            if (data == null)
                return;

            var layout = new List<Tuple<object, string>>();

            // The outer loop follows the default order, so the pairs are built in that order. An
            // id with no matching tagged column adds nothing.
            foreach (var item in data)
            {
                ColumnKey id = (ColumnKey)item;

                foreach (GridColumn column in loginControl.Grid.PrimaryGrid.Columns)
                {
                    if (SmartMovableColumns.IsSmartMoveable(column))
                        continue;

                    var tag = column.Tag as GenericColumnTag;
                    if (tag == null)
                        continue;

                    var columnId = (ColumnKey)tag.columnID;
                    if (columnId != id)
                        continue;

                    string name = Properties.Resources.OrderManager_Header_ResourceManager.GetString(column.Name + "_Header_c__EditorHeader_");
                    layout.Add(new Tuple<object, string>(columnId, name));
                }
            }

            ApplyColumnOrder(loginControl.Grid.PrimaryGrid, layout);
        }

        public static List<int> GetDefaultLayout()
        {
            // порядок отображения колонок задается явно
            return new List<int>
            {
                0, 1, 4, 5, 6, 11, 12, 13, 7, 8, 15, 16, 17, 14, 2, 3, 10, 9, 18, 19, 20, 21, 22, 23
            };
        }

        /// <summary>
        /// Returns the key integers of the visible columns in display order, which is the format
        /// SetCurrentLayout accepts.
        /// </summary>
        public List<int> GetCurrentLayout()
        {
            var layout = new List<int>();

            var orderLayout = new List<Tuple<object, string>>();
            var sortedLayout = GetSortedLayout(ref orderLayout);
            foreach (var col in sortedLayout)
            {
                if (col.Value != null)
                {
                    // only visible cols
                    var id = (int)(ColumnKey)col.Value.Item1;
                    layout.Add(id);
                }
            }

            return layout;
        }

        public void SetCurrentLayout(List<int> layout)
        {
            if (layout == null)
                return;

            if (layout.Count < 1)
                return;

            // Counting the smart-movable columns first makes the listed columns' indexes start
            // after them. For example, with two smart-movable columns and a layout of [4, 0], key
            // 4 gets index 2, key 0 gets 3, and hidden columns continue from 4.
            int _DisplayIndex = 0;

            // hiding non visible columns
            foreach (GridColumn c in loginControl.Grid.PrimaryGrid.Columns)
            {
                if (SmartMovableColumns.IsSmartMoveable(c))
                {
                    _DisplayIndex++;
                    c.Visible = true;
                    continue;
                }

                c.Visible = false;
            }

            foreach (var item in layout)
            {
                // Ids with no matching column are skipped without affecting the counter.
                var id = (ColumnKey)item;

                var c = Resources.Forms.Common.FindColumnByTag(loginControl.Grid, id, null) as GridColumn;
                if (c == null)
                    continue;

                if (SmartMovableColumns.IsSmartMoveable(c))
                    continue;

                c.Visible = true;
                c.DisplayIndex = _DisplayIndex++;
            }

            // hidden columns go after the visible ones
            foreach (GridColumn c in loginControl.Grid.PrimaryGrid.Columns)
            {
                if (c.Visible)
                    continue;

                // Every column left hidden is numbered after all the visible ones, so no two
                // columns share a DisplayIndex.
                c.DisplayIndex = _DisplayIndex++;
            }

            // Widths are recomputed for the new set of visible columns using the control's font.
            GridStyle.AutoSizeColumns(loginControl.Grid.PrimaryGrid, this.Font);
        }

        #endregion

        public override void ShowHideLegend()
        {
            // XOR with true flips the flag on each call.
            LegendVisible ^= true;
        }

        void LegendToolClick(object sender, EventArgs e)
        {
            ShowHideLegend();
        }
        
        public override void GridRefresh()
        {
            // Without a timer, a background load starts. With one, the timer is rescheduled to
            // fire once after 200 ms, so repeated calls within that window push the refresh back.
            if (refreshTimer == null)
                StartBackgroundLoad();
            else
                refreshTimer.Change(200, System.Threading.Timeout.Infinite);
        }
    }
}
