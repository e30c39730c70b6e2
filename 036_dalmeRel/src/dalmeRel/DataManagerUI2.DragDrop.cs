/*
 * Handles drag-and-drop of selected rows inside symbolGrid, and applies bulk timeframe and
 * bar-count changes to the grid's rows. A drop on empty space moves the dragged rows to the top
 * level. A drop onto a row nests them under that row, or under a new group row when the target
 * carries a RowTag. The two bulk setters gather rows with CollectGridRows and act only on rows
 * tagged with RowTag, updating the tag first and then the display cells. Grid edits run between
 * BeginUpdate and EndUpdate and finish by autosizing the columns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DataHolders;
using DevComponents.DotNetBar.SuperGrid;
using System.Drawing;
using zalneBex;
using beeSettings;
using DataFeed;
using EasyScript;
using lorreRia;
using beeIndicators;
using DevComponents.DotNetBar;
using beeUI;
using SQLWatchlist;
using beeCorrelation;
using DevComponents.AdvTree;
using DataFeedUI;
using HistoricalData;


namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist
    {
        #region Events handlers

        /// <summary>
        /// Picks the destination from the row under the pointer; the dragged rows are then moved
        /// with MoveRowToPanel or MoveRow.
        /// </summary>
        private void HandleGridDragDrop(object e, DragEventArgs m)
        {
            // Only a SuperGrid selection is accepted; any other payload ends the drop here, as in
            // HandleGridDragEnter.
            SelectedElementCollection As = m.Data.GetData(typeof(SelectedElementCollection)) as SelectedElementCollection;

            if (As == null)
                return;

            GridRow parent = null;

            // Drop coordinates arrive in screen space, so they are converted before hit-testing
            // the grid.
            Point point = symbolGrid.PointToClient(new Point(m.X, m.Y));
            Object clickedItem = symbolGrid.GetElementAt(point.X, point.Y);

            // A drop on a cell counts as a drop on that cell's row.
            if (clickedItem is GridCell)
                parent = (clickedItem as GridCell).GridRow;
            else
                parent = clickedItem as GridRow;

            // No row under the pointer, so every dragged row goes to the top level of the primary
            // grid.
            if (parent == null)
            {
                symbolGrid.BeginUpdate();

                try
                {
                    foreach (var item in As)
                    {
                        if (item is GridRow row)
                            MoveRowToPanel(row, symbolGrid.PrimaryGrid);
                    }

                    GridStyle.AutoSizeColumns(symbolGrid.PrimaryGrid, this.Font);
                }
                catch (Exception F)
                {
                    Logger.Main.Error(nameof(DataManagerUI2), F);
                }

                symbolGrid.EndUpdate();
                return;
            }

            // Cancels the whole drop, moving nothing, as soon as ContainsRow is true for any
            // dragged row and the target.
            foreach (var item in As)
            {
                if (item is GridRow row && ContainsRow(row, parent))
                    return;
            }

            symbolGrid.BeginUpdate();

            try
            {
                GridRow target;

                // A RowTag row is not used as a container. A new row is inserted at its level (its
                // parent's rows, or the top level) and the target is moved into it first. For
                // example, dropping B on top-level row A yields a new top-level row holding A,
                // then B.
                if (parent.Tag is RowTag)
                {
                    target = BuildGridRow();
                    GridItemsCollection rows = symbolGrid.PrimaryGrid.Rows;

                    GridRow parentRow = parent.Parent as GridRow;

                    if (parentRow != null)
                        rows = parentRow.Rows;

                    rows.Add(target);
                    MoveRow(parent, target);
                }
                else
                    target = parent;

                foreach (var item in As)
                {
                    if (item is GridRow row)
                        MoveRow(row, target);
                }

                // Expanding the target keeps the moved rows visible.
                target.ExpandItemTree();
                target.ExpandAll();

                GridStyle.AutoSizeColumns(symbolGrid.PrimaryGrid, this.Font);
            }
            catch (Exception F)
            {
                Logger.Main.Error(nameof(DataManagerUI2), F);
            }

            symbolGrid.EndUpdate();
        }

        
        private void HandleGridDragEnter(object e, DragEventArgs m)
        {
            // Starts at None, so any payload other than a SuperGrid selection shows a no-drop
            // cursor.
            m.Effect = DragDropEffects.None;

            if (!(m.Data.GetData(typeof(SelectedElementCollection)) is DevComponents.DotNetBar.SuperGrid.SelectedElementCollection)) return;

            m.Effect = DragDropEffects.Move;
        }

        public override void SetAllTimeframe(Periodicity periodicity, int interval)
        {
            // The title is computed once and written into each updated row's Periodicity cell.
            string b = ChartSelection.GetPeriodicityTitle(periodicity, interval);
                                    
            //  Make the change at the RowTag level
            List<GridRow> Rows = null;
            CollectGridRows(null, ref Rows);

            foreach (var item in Rows)
            {
                var tag = item.Tag as RowTag;

                if (tag?.ChartSelection == null)
                    continue;

                // Rows for which no feed is found are left unchanged.
                var dataSource = Support.SettingsForm.GetFeedForSelection(tag.ChartSelection, 734, 745);

                if (dataSource == null)
                    continue;

                var f = dataSource.CONFIG.Features;

                // None, Ticks and Second require TickHistoricalData, and Monthly requires
                // MonthlyHistoricalData. Every other periodicity is applied without a feature
                // check.
                if (periodicity == DataFeed.Periodicity.None || periodicity == DataFeed.Periodicity.Ticks || periodicity == DataFeed.Periodicity.Second)
                    if (!f.HasFlag(DataFeed.DatafeedFeatures.TickHistoricalData))
                        continue;

                if (periodicity == DataFeed.Periodicity.Monthly)
                    if (!f.HasFlag(DataFeed.DatafeedFeatures.MonthlyHistoricalData))
                        continue;

                // The tag changes before the cell, so the grid text only reflects periodicities
                // that were applied.
                tag.ChangePeriodicity(periodicity, interval);
                FindCell(item, ColumnId.Periodicity).Value = b;
            }
        }

        public override void SetAllBarsCount(int value)
        {
            //  Make the change at the RowTag level
            List<GridRow> Rows = null;
            CollectGridRows(null, ref Rows);

            foreach (var item in Rows)
            {
                if (!(item.Tag is RowTag tag))
                        continue;
                                                
                // The settings form applies the new count to the tag, and both bar columns are
                // then refreshed.
                Support.SettingsForm.ChangeBars(tag, value, 734, 745);

                // The numeric column shows the requested value directly.
                SetCellValue(item, ColumnId.NumberOfBars, value, true);
                // The text column is read back from the manager after the count is set, so it
                // shows the manager's own rendering of the new value.
                // The manager (QDManager) is another version's: this version's row holds the count itself (BarsCount).
                SetCellValue(item, ColumnId.NumberOfBarsToText, tag.BarsCount.ToString(), true);
            }
        }
        #endregion
    }
}
