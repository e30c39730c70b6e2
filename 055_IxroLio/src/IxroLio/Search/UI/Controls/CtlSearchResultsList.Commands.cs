/*
 * Applies a column layout to the results grid by hiding every ID-tagged column, re-showing and
 * ordering the listed ones, then optionally selecting the first on-screen row with a synthesised
 * mouse click. Menu click handlers forward to the choose, load and save layout operations. A
 * refresh timer callback stops its timer and then sizes the columns, making sure the grid work
 * runs on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;

namespace IxroLio.Search.UI.Controls
{
	public partial class CtlSearchResultsList : UserControl
    {
        public void SetColumnsLayout(List<galdaLio.Strategies.StrategyContext.Properties> layout,
                                    bool autoSelectFirstRow, bool useAsDefault = false)
        {
            // A null layout leaves the grid and the stored default untouched.
            if (layout == null)
                return;

            if (useAsDefault)
                DefaultColumns = layout;
            var ct = 0;

            // Untagged columns are neither hidden nor counted into the layout, so they keep the
            // first display positions; ct ends as their count.
            foreach (GridColumn column in this.gridHost.dataGridView1.PrimaryGrid.Columns)
            {
                var columnTag = column.Tag as beeUI.GenericColumnTag;
                if (columnTag != null && columnTag.columnID != null)
                    column.Visible = false;
                else
                    ct++;
            }

            foreach (var v in layout)
            {
                // Layout entries with no matching column are skipped. With 2 untagged columns and
                // 3 matched entries, the entries get display indices 2, 3 and 4.
                var column = this.gridHost.dataGridView1.GetColumnByID(v, this.gridHost.dataGridView1.PrimaryGrid) as GridColumn;
                if (column != null)
                {
                    column.Visible = true;
                    column.DisplayIndex = ct++;
                }
            }

            // Columns still hidden are placed after all visible ones, continuing from ct (5 onward
            // in the example above).
            foreach (DevComponents.DotNetBar.SuperGrid.GridColumn c in gridHost.dataGridView1.PrimaryGrid.Columns)
            {
                if (!c.Visible)
                    c.DisplayIndex = ct++;
            }

            UpdateVirtualRows();

            if (autoSelectFirstRow)
            {
                var row = gridHost.dataGridView1.PrimaryGrid.FirstOnScreenRow;
                // Auto-selection only happens when the first on-screen row is a GridContainer,
                // since its bounds give the click target.
                if (row is GridContainer == false)
                    return;
                Rectangle display = ((GridContainer)row).Bounds;
                Point screenLocation = display.Location;
                screenLocation = gridHost.dataGridView1.PointToScreen(screenLocation);

                // Scrolling does not work well so we have to "replay" the mouse!
                var oldPosSaved = MouseOperations.GetCursorPosition();
                // Clicks 2 pixels inside the row's top-left corner and then restores the user's
                // cursor position.
                MouseOperations.SetCursorPosition(screenLocation.X + 2, screenLocation.Y + 2);
                MouseOperations.MouseEvent(MouseOperations.MouseEventFlags.LeftDown);
                MouseOperations.MouseEvent(MouseOperations.MouseEventFlags.LeftUp);
                MouseOperations.SetCursorPosition(oldPosSaved);
            }
        }

        private void OnChooseColumnsClick(object sender, EventArgs e)
        {
            ChooseColumns();
        }

        private void OnLoadLayoutClick(object sender, EventArgs e)
        {
            LoadLayout();
        }

        private void OnSaveLayoutClick(object sender, EventArgs e)
        {
            SaveLayout();
        }

        void OnRefreshTimerTick(object o)
        {
            // Change(-1, -1) stops the timer so the callback acts once per start.
            if (refreshTimer != null)
                refreshTimer.Change(-1, -1);
            AutoSizeColumnsSafe();
        }

        private void AutoSizeColumnsSafe()
        {
            if (IsDisposed || Disposing)
                return;
            // When called off the UI thread, posts ApplyPageLayout to the UI thread and returns
            // without sizing here.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(ApplyPageLayout));
                return;
            }
            GridStyle.AutoSizeColumns(gridHost.dataGridView1.PrimaryGrid, this.Font);
        }
    }
}
