/*
 * Handles a finished cell edit in the forward-curve segment grid by writing the edited price or
 * date into the ForwardCurveSegment bound to that row. After the edit is written, the neighbouring
 * segment is changed to match so that consecutive segments stay joined. A new start value becomes
 * the previous segment's end, and a new end value becomes the next segment's start. That
 * neighbour's grid cell is updated in place, message 1025 is posted to forwardTestState's window
 * and the columns are resized. Message 1026 is posted on every exit through the finally block,
 * including the early returns.
 */
using System;
using System.Windows.Forms;
using beeUI;
using zalneBex;
using IxroLio.WhatIf;
using IxroLio.WhatIf.Resources;

namespace App.ForwardCurves
{
    internal sealed partial class ControlHelpers
    {
        /// <summary>
        /// Runs after the grid commits an edit, with s carrying the edited cell and its editor. Any
        /// exception in the body is logged and not rethrown, so a bad edit never leaves the grid's
        /// event handler.
        /// </summary>
        private void HandleGridCellEdited(object p, DevComponents.DotNetBar.SuperGrid.GridEditEventArgs s)
        {
            try
            {
                // An edit without a cell, column or row is ignored, but the finally block still
                // posts 1026.
                if (s == null || s.GridCell == null || s.GridCell.GridColumn == null || s.GridCell.GridRow == null) return;
                // Rows are bound to their model object through Tag, so rows without a
                // ForwardCurveSegment, such as non-data rows, are skipped.
                var t = s.GridCell.GridRow.Tag as ForwardCurveSegment;
                if (t == null) return;
                var columnTag = s.GridCell.GridColumn.Tag as beeUI.GenericColumnTag;
                if (columnTag == null) return;
                // The column's GenericColumnTag carries the numeric column id. Ids outside the
                // four cases below change nothing but still reach the column resize.
                switch ((ColumnId)columnTag.columnID)
                {
                    case ColumnId.StartPrice:
                    {
                        double startPrice = double.NaN;
                        try
                        {
                            // This is an unboxing cast, so a null or non-double editor value
                            // throws. The exception is caught here and turned into NaN.
                            startPrice = (double)s.EditControl.EditorValue;
                        }
                        catch
                        {
                            startPrice = double.NaN;
                        }
                        // NaN means the value is unusable, or the user really entered NaN. The
                        // edit is then dropped without cancelling it and without posting 1025 or
                        // resizing.
                        if (double.IsNaN(startPrice))
                        {
                            return;
                        }
                        t.StartPrice = startPrice;
                        // The model is updated before FillRowCells is called, so the row is
                        // rebuilt from the new StartPrice.
                        FillRowCells(s.GridCell.GridRow, t);
                        // IndexOf returns -1 for a segment that is not in the curve, and the first
                        // segment has no predecessor. Both cases fail index > 0. With segments A,
                        // B and C, setting B's start to 42 sets A.EndPrice to 42.
                        var index = forwardCurve.Segments.IndexOf(t);
                        if (index > 0)
                        {
                            var previous = forwardCurve.Segments[index - 1];
                            if (previous != null)
                            {
                                previous.EndPrice = startPrice;
                                // Each row is checked, so every row tagged with the previous
                                // segment gets its EndPrice cell updated. The model was changed
                                // directly, so its cell is set here rather than through another
                                // edit event.
                                foreach (var v in superGrid.PrimaryGrid.Rows)
                                {
                                    var row = (DevComponents.DotNetBar.SuperGrid.GridRow)v;
                                    if ((row.Tag as ForwardCurveSegment) == previous)
                                    {
                                        var cell = superGrid.GetCell(row, ColumnId.EndPrice) as DevComponents.DotNetBar.SuperGrid.GridCell;
                                        if (cell != null)
                                        {
                                            cell.Value = startPrice;
                                        }
                                    }
                                }
                            }
                        }
                        // Posted only after a value has been applied to the model.
                        beeUI.UIExtensions.PostMessage(forwardTestState.Handle, 1025u, System.IntPtr.Zero, System.IntPtr.Zero);
                        break;
                    }
                    case ColumnId.EndPrice:
                    {
                        var endPrice = double.NaN;
                        try
                        {
                            endPrice = (double)s.EditControl.EditorValue;
                        }
                        catch
                        {
                            endPrice = double.NaN;
                        }
                        if (double.IsNaN(endPrice))
                        {
                            return;
                        }
                        t.EndPrice = endPrice;
                        FillRowCells(s.GridCell.GridRow, t);
                        var index = forwardCurve.Segments.IndexOf(t);
                        // The -1 result for a missing segment is excluded here, and the last
                        // segment has no successor. With A, B and C, setting C's end price changes
                        // only C, while setting A's end to 10 sets B.StartPrice to 10.
                        if (index >= 0)
                        {
                            if (index < forwardCurve.Segments.Count - 1)
                            {
                                var next = forwardCurve.Segments[index + 1];
                                if (next != null)
                                {
                                    next.StartPrice = endPrice;
                                    foreach (var v in superGrid.PrimaryGrid.Rows)
                                    {
                                        var row = (DevComponents.DotNetBar.SuperGrid.GridRow)v;
                                        if ((row.Tag as ForwardCurveSegment) == next)
                                        {
                                            // The new end price is written into the next segment's
                                            // StartPrice cell to match its model.
                                            var cell = superGrid.GetCell(row, ColumnId.StartPrice) as DevComponents.DotNetBar.SuperGrid.GridCell;
                                            if (cell != null)
                                            {
                                                cell.Value = endPrice;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        beeUI.UIExtensions.PostMessage(forwardTestState.Handle, 1025u, System.IntPtr.Zero, System.IntPtr.Zero);
                        break;
                    }
                    case ColumnId.StartDate:
                    {
                        var startDate = System.DateTime.MinValue;
                        try
                        {
                            // Unboxing to DateTime throws on null or on any other type. Unlike
                            // prices, a failed date is rejected outright.
                            startDate = (System.DateTime)s.EditControl.EditorValue;
                        }
                        catch
                        {
                            // Cancelling the edit keeps the cell from accepting the value.
                            // RaiseSelectionChanged runs before the return, so listeners still
                            // hear of it.
                            s.Cancel = true;
                            RaiseSelectionChanged();
                            return;
                        }
                        // StartDate is written to the model before the row is rebuilt and before
                        // the previous segment's EndDate is changed.
                        t.StartDate = startDate;
                        FillRowCells(s.GridCell.GridRow, t);
                        var index = forwardCurve.Segments.IndexOf(t);
                        if (index > 0)
                        {
                            var previous = forwardCurve.Segments[index - 1];
                            if (previous != null)
                            {
                                previous.EndDate = startDate;
                                foreach (var v in superGrid.PrimaryGrid.Rows)
                                {
                                    var row = (DevComponents.DotNetBar.SuperGrid.GridRow)v;
                                    if ((row.Tag as ForwardCurveSegment) == previous)
                                    {
                                        var cell = superGrid.GetCell(row, ColumnId.EndDate) as DevComponents.DotNetBar.SuperGrid.GridCell;
                                        if (cell != null)
                                        {
                                            // Date cells hold the formatted text in Value and the
                                            // raw DateTime in Tag, so both are set to keep display
                                            // and data together.
                                            cell.Value = startDate.ToString(DecodeString(388993499, null, 8, 4L));
                                            cell.Tag = startDate;
                                        }
                                    }
                                }
                            }
                        }
                        beeUI.UIExtensions.PostMessage(forwardTestState.Handle, 1025u, System.IntPtr.Zero, System.IntPtr.Zero);
                        break;
                    }
                    case ColumnId.EndDate:
                    {
                        var endDate = DateTime.MinValue;
                        try
                        {
                            endDate = (DateTime)s.EditControl.EditorValue;
                        }
                        catch
                        {
                            s.Cancel = true;
                            RaiseSelectionChanged();
                            return;
                        }
                        t.EndDate = endDate;
                        FillRowCells(s.GridCell.GridRow, t);
                        // The same bounds rules as the end price apply: a missing segment or the
                        // last segment leaves the neighbours untouched.
                        var index = forwardCurve.Segments.IndexOf(t);
                        if (index >= 0)
                        {
                            if (index < forwardCurve.Segments.Count - 1)
                            {
                                var next = forwardCurve.Segments[index + 1];
                                if (next != null)
                                {
                                    next.StartDate = endDate;
                                    foreach (var v in superGrid.PrimaryGrid.Rows)
                                    {
                                        var row = (DevComponents.DotNetBar.SuperGrid.GridRow)v;
                                        if ((row.Tag as ForwardCurveSegment) == next)
                                        {
                                            var cell = superGrid.GetCell(row, ColumnId.StartDate) as DevComponents.DotNetBar.SuperGrid.GridCell;
                                            if (cell != null)
                                            {
                                                // The next segment's StartDate cell gets the same
                                                // text-in-Value and DateTime-in-Tag pair as other
                                                // date cells.
                                                cell.Value = endDate.ToString(DecodeString(388993499, null, 8, 15L));
                                                cell.Tag = endDate;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        beeUI.UIExtensions.PostMessage(forwardTestState.Handle, 1025u, System.IntPtr.Zero, System.IntPtr.Zero);
                        break;
                    }
                }
                // Reached only when no case returned early, so rejected edits leave column widths
                // unchanged.
                beeUI.GridStyle.AutoSizeColumns(superGrid.PrimaryGrid, Font);
            }
            catch (Exception ex)
            {
                // A failure anywhere above, including in FillRowCells or the neighbour updates,
                // can leave the model partly changed. It is only logged.
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                // Runs after every path, whether success, early return or exception. So 1026
                // follows any 1025 sent above and is also posted when nothing changed.
                beeUI.UIExtensions.PostMessage(forwardTestState.Handle, 1026u, System.IntPtr.Zero, System.IntPtr.Zero);
            }
        }
    }
}
