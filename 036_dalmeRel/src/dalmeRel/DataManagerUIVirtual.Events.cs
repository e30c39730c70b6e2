/*
 * Handles grid events. Refresh and row activation both clear the selection first. Row activation
 * then passes the activated row's WatchlistItem to UpdateChartSelection, but only while
 * gridHost.ChartGroup exists and its Symbol flag is set. Column header tooltips replace the grid's
 * built-in tooltip with ShowItemTooltip, choosing the text from the column's GenericColumnTag id
 * and the checked state of submitButton. Cell edits start out cancelled and are let through only
 * for two column ids whose values pass checks, and those values are written into the row's
 * WatchlistItem.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using lorreRia;
using beeUI;

namespace dalmeRel
{
    public partial class DataManagerUIVirtual
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void OnRefreshRequested(object sender, EventArgs e)
        {
            ClearSelection();
        }

        /// <summary>
        /// Each guard returns silently, so activating a row while the chart group is absent, while
        /// its Symbol flag is false, or when the row has no WatchlistItem tag only clears the
        /// selection.
        /// </summary>
        private void OnGridRowActivated(object sender, GridRowActivatedEventArgs e)
        {
            ClearSelection();
            if (gridHost.ChartGroup is null) return;
            if (!gridHost.ChartGroup.Symbol) return;
            if (e.NewActiveRow is null) return;
            var row = e.NewActiveRow.Tag as WatchlistItem;
            if (row is null) return;
            UpdateChartSelection(row);
        }


        private void OnColumnHeaderToolTip(object sender, GridGetColumnHeaderToolTipEventArgs e)
        {
            if (e is null) return;

            // Cancelling the built-in tooltip up front means every path below either shows its own
            // tooltip through ShowItemTooltip or shows nothing.
            e.Cancel = true;
            e.ToolTip = string.Empty;

            if (e.GridColumn is null) return;

            // The cursor position is read once, so every branch places the tooltip at the same
            // point.
            var position = Cursor.Position;
            var wlicoltag = e.GridColumn.Tag as GenericColumnTag;
            // Columns without a GenericColumnTag fall back to their own ToolTip text and show
            // nothing when that text is empty.
            if (wlicoltag is null)
            {
                if (string.IsNullOrEmpty(e.GridColumn.ToolTip)) return;
                ShowItemTooltip(e.GridColumn.HeaderText, e.GridColumn.ToolTip, position);
                return;
            }

            var tagenum = (ColumnId)wlicoltag.columnID;

            switch (tagenum)
            {
                // While submitButton is checked, each of the four tagged cases shows the text of a
                // menu item instead of its localized resource text; the same pattern repeats in
                // every case down to the default.
                case ColumnId.LastPrice:
                    {
                        if (submitButton.Checked)
                        {
                            ShowItemTooltip(e.GridColumn.HeaderText, gridHost.FileMenuItem.Text, position);
                            break;
                        }
                        ShowItemTooltip(e.GridColumn.HeaderText, Resources.DataManagerUI2.LocalizedText80(), position);
                        break;
                    }
                case ColumnId.NetChange:
                    {
                        if (submitButton.Checked)
                        {
                            ShowItemTooltip(e.GridColumn.HeaderText, rowSelectMenuItem.Text, position);
                            break;
                        }
                        ShowItemTooltip(e.GridColumn.HeaderText, Resources.DataManagerUI2.LocalizedText86(), position);
                        break;
                    }
                case ColumnId.Volume:
                    {
                        if (submitButton.Checked)
                        {
                            ShowItemTooltip(e.GridColumn.HeaderText, addMenuItem2.Text, position);
                            break;
                        }
                        ShowItemTooltip(e.GridColumn.HeaderText, Resources.DataManagerUI2.LocalizedText88(), position);
                        break;
                    }
                case ColumnId.Z:
                    {
                        if (submitButton.Checked)
                        {
                            ShowItemTooltip(e.GridColumn.HeaderText, gridHost.EditMenuItem.Text, position);
                            break;
                        }
                        ShowItemTooltip(e.GridColumn.HeaderText, Resources.DataManagerUI2.LocalizedText81(), position);
                        break;
                    }
                default:
                    {
                        var tooltip = e.GridColumn.ToolTip;
                        if (string.IsNullOrEmpty(tooltip))
                        {
                            // Unlike the untagged branch above, which just returns, an empty
                            // tooltip here calls HideTooltip explicitly.
                            HideTooltip();
                            break;
                        }
                        ShowItemTooltip(e.GridColumn.HeaderText, tooltip, position);
                        break;
                    }
            }
        }

        private void OnGridCellEditing(object sender, GridEditEventArgs e)
        {
            // The edit is rejected by default, and only the two accepted branches below set Cancel
            // back to false, so any guard that returns leaves the edit cancelled.
            e.Cancel = true;
            if (e.EditControl is null) return;
            var cell = e.GridCell?.GridRow as GridRow;
            if (cell is null) return;
            var wli = cell.Tag as WatchlistItem;
            if (wli is null) return;
            var colid = e.GridCell.GridColumn?.Tag as GenericColumnTag;
            if (colid is null) return;
            ColumnId tagenum;
            try
            {
                tagenum = (ColumnId)colid.columnID;
            }
            catch
            {
                return;
            }
            // Column ids other than the two handled here fall through the switch with Cancel still
            // true, so they are never editable.
            switch (tagenum)
            {
                case ColumnId.RangeBarPercent:
                    {
                        if (e.EditControl.EditorValue is null) return;

                        double rbpercent;
                        try
                        {
                            rbpercent = Convert.ToDouble(e.EditControl.EditorValue);
                        }
                        catch
                        {
                            return;
                        }
                        // The Epsilon comparison rejects negative values as well as zero: both -5
                        // and 0 fail this check, while 0.5 passes and is accepted.
                        if (double.IsNaN(rbpercent) || rbpercent < double.Epsilon)
                        {
                            // do not allow Range Bar percentage to be:
                            // not a number
                            // or equal to 0
                            return;
                        }

                        e.Cancel = false;
                        if (wli.RangeBars is null) return;
                        wli.RangeBars.RangePercent = rbpercent;

                        break;
                    }
                case ColumnId.UserNotes:
                    {
                        // A null editor value stores null in UserNotes rather than rejecting the
                        // edit.
                        wli.UserNotes = e.EditControl.EditorValue?.ToString();
                        e.Cancel = false;
                        cell.RowHeight = 0;
                        break;
                    }
            }
        }

        private void OnColumnHeaderClick(object sender, GridColumnHeaderClickEventArgs e)
        {
            if (e is null) return;
            if (e.GridColumn is null) return;

            var wlicoltag = e.GridColumn.Tag as GenericColumnTag;
            if (wlicoltag is null) return;

            var tagenum = (ColumnId)wlicoltag.columnID;

            // Only these two column ids have their header click cancelled; every other column, and
            // any column without a GenericColumnTag, keeps the grid's default handling.
            if (tagenum == ColumnId.ItemLoadReason) e.Cancel = true;
            if (tagenum == ColumnId.RowNumber) e.Cancel = true;
        }

    }
}
