/*
 * Handlers for the quote data grid: show a hidden column at the end of the visible order, and
 * drive the periodicity and bars-count context menus for a row. Each menu is shown with the item
 * matching the row's current chart selection checked. Each click handler reads the stored rowTag,
 * clears the selection, applies the choice to the row, then writes the new value back into that
 * row's grid cells.
 */
using DataFeed;
using lorreRia;
using DevComponents.DotNetBar.SuperGrid;
using System.Windows.Forms;
using System;
using beeUI;

namespace dalmeRel
{
    
    /// <summary>
    /// Контрол, предназначенный для управления данными котировок
    /// </summary>
    public partial class DataManagerUI2 : dalmeRel.ctlWatchlist, IDisposable
    {
        /// <summary>
        /// Shows a hidden column by placing it after the last visible one. Example: visible columns
        /// at display indexes 0 to 4 put it at 5.
        /// </summary>
        private void ReorderColumns(ColumnId columnId)
        {
            GridColumn column = global::dalmeRel.Resources.ctlChart
                .FindColumnById<GridPanel, beeSuperGrid, object>(symbolGrid, columnId, null, 135, 'Þ') as GridColumn;

            if (column is null)
                return;

            // An already visible column keeps its place, so repeated calls do not move it.
            if (column.Visible)
                return;

            int index = 0;

            foreach (GridColumn col in symbolGrid.PrimaryGrid.Columns)
            {
                if (col is null)
                    continue;

                if (col.Visible
                    && col.DisplayIndex > index)
                    index = col.DisplayIndex;
            }

            // The pre-increment gives the shown column the slot right after the highest visible
            // index.
            column.DisplayIndex = ++index;
            column.Visible = true;

            /*
             *Moving hidden columns that stand before the shown one behind it
             */
            foreach (GridColumn hiddenColumn in symbolGrid.PrimaryGrid.Columns)
            {
                if (!(hiddenColumn is GridColumn))
                    continue;

                if (hiddenColumn.Visible)
                    continue;

                // Each moved hidden column takes the current index, and the index then rises by
                // one, so the limit for the next hidden column grows as columns are moved.
                if (hiddenColumn.DisplayIndex <= index)
                    hiddenColumn.DisplayIndex = index++;
            }
        }

        private void ShowPeriodicityMenu(RowTag e)
        {
            if (e is null)
                return;

            foreach (ToolStripMenuItem menuItem in dataManagerState.ContextMenu.Items)
            {
                if (menuItem is null)
                    continue;

                PeriodicityPair pair = menuItem.Tag as PeriodicityPair;

                // An item is checked only when both the periodicity and the interval match the
                // row's selection; a matching periodicity with a different interval stays
                // unchecked.
                if (frmDataManagerIndicatorParameters2.GetChartSelection<RowTag>(e, 876, 807).Periodicity == pair.Periodicity)
                {
                    /* Selecting appropriate Interval */
                    menuItem.Checked = frmDataManagerIndicatorParameters2.GetChartSelection<RowTag>(e, 639, 564).Interval == pair.Interval;
                }
                else
                {
                    menuItem.Checked = false;
                }
            }


            dataManagerState.ContextMenu.Show(Cursor.Position);
        }

        private void HandleMenuItemClick(object sender, EventArgs e)
        {
            // The tag is kept in a local before ClearSelection, so the steps below work on the row
            // that was active when the menu was clicked.
            object tag = this.rowTag;

            ClearSelection();

            if (!(tag is RowTag row))
                return;

            if (frmDataManagerIndicatorParameters2.GetChartSelection<RowTag>(row, 228, 175) == null)
                return;

            IDataFeed feed = global::Support.SettingsForm.GetFeedForSelection<ChartSelection>(
                frmDataManagerIndicatorParameters2.GetChartSelection<RowTag>(row, 1011, 952), 677, 658);

            if (feed is null)
                return;

            DatafeedFeatures features = feed.CONFIG.Features;
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;

            if (menuItem is null)
                return;

            PeriodicityPair pair = menuItem.Tag as PeriodicityPair;

            if (pair is null)
                return;

            // Tick, volume and range bars are applied only when the row's feed reports tick
            // historical data; otherwise the click is ignored and nothing changes.
            if ((pair.Periodicity == Periodicity.Ticks
                    || pair.Periodicity == Periodicity.Volume
                    || pair.Periodicity == Periodicity.Range)
                && !features.HasFlag(DatafeedFeatures.TickHistoricalData))
                return;

            // Second bars need their own feed flag, checked separately from tick bars.
            // DatafeedFeatures has no bit for second bars (SecondBars): they are checked as tick data, as SetAllTimeframe
            // (DataManagerUI2.DragDrop.cs) checks Second beside Ticks.
            if (pair.Periodicity == Periodicity.Second
                && !features.HasFlag(DatafeedFeatures.TickHistoricalData))
                return;

            // The row is changed first, and then the Periodicity cell is set to the clicked item's
            // text so the grid shows the new choice.
            row.ChangePeriodicity(pair.Periodicity, pair.Interval);

            GridRow gridRow = FindGridRow(row, null) as GridRow;

            SetCellValue(gridRow, ColumnId.Periodicity, menuItem.Text, true);
        }

        private void ShowBarsCountMenu(RowTag e)
        {
            if ((object)e is null)
                return;

            foreach (ToolStripMenuItem menuItem in contextMenu.Items)
            {
                if (!(menuItem is ToolStripMenuItem))
                    continue;

                // Items without a tag carry no count, so they are always unchecked; the others
                // hold an int bar count in Tag.
                if (menuItem.Tag is null)
                {
                    menuItem.Checked = false;
                    continue;
                }

                int count = (int)menuItem.Tag;

                menuItem.Checked = count == frmDataManagerIndicatorParameters2.GetChartSelection<RowTag>(e, 771, 840).BarsCount;
            }

            contextMenu.Show(Cursor.Position);
        }

        private void HandleBarsCountClick(object sender, EventArgs e)
        {
            var menuItem = sender as ToolStripMenuItem;

            if (!(menuItem is ToolStripMenuItem))
                return;

            if (menuItem.Tag is null)
                return;

            var tag = rowTag;

            ClearSelection();

            if (!(tag is RowTag row))
                return;

            int count = (int)menuItem.Tag;

            // The count is clamped to the range 3 to 5000. For example, 10000 becomes 5000 and 1
            // becomes 3.
            if (count > 5000)
                count = 5000;
            if (count < 3)
                count = 3;

            global::Support.SettingsForm.ChangeBars<RowTag>(row, count, 348, 331);
            GridRow gridRow = FindGridRow(row, null) as GridRow;

            // The clamped count is shown, not the raw tag value, and EffectiveBarsCount is read
            // back from the row after ChangeBars has run.
            SetCellValue(gridRow, ColumnId.BarsCount, count, true);
            SetCellValue(gridRow, ColumnId.EffectiveBarsCount, row.EffectiveBarsCount, true);
        }

        /// <summary>
        /// Does nothing. Any event it is attached to is accepted and then ignored.
        /// </summary>
        private void HandleNoOp(object sender, EventArgs e)
        {

        }
    }
}
