/*
 * Colors the cells of one grid column, and up to three linked columns, on a scale set by the
 * column's own numeric values across all Pairs. A first pass over Pairs finds the column's min and
 * max, after optional clamping and distance-from-center folding. That range is stored as ColorInfo
 * on the column tags. A second pass turns each pair's value into background, foreground and
 * selected colors stored per column id on the pair. Calls from other threads are re-run on the GUI
 * thread.
 */
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace lorriTix
{
    public partial class ctlCointegrationResult : UserControl
    {
        /// <summary>
        /// The linked columns col2 to col4 share col's range and colors and never get a range of
        /// their own. minLimit and maxLimit clamp values, and distanceFrom folds them around a
        /// center; NaN turns each option off.
        /// </summary>
        protected void ColorizeColumn(GridColumn col,
           beeUI.GenericColumnTag.TColorizeOrder order = beeUI.GenericColumnTag.TColorizeOrder.COLORIZE_ASCENDING, double distanceFrom = double.NaN, GridColumn col2 = null, GridColumn col3 = null, GridColumn col4 = null,
           double minLimit = double.NaN,
           double maxLimit = double.NaN)
        {
            if (col == null)
                return;
            if (Pairs == null)
                return;
            // Invoke blocks until the same call has run on the GUI thread, and the return keeps
            // the body from running a second time on this thread.
            if (Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
            {
                Invoke((MethodInvoker)delegate
                {
                    ColorizeColumn(col, order, distanceFrom, col2, col3, col4, minLimit, maxLimit);
                });
                return;
            }
            var t1 = col.Tag as beeUI.GenericColumnTag;
            if (t1 == null)
                return;
            // Both bounds start at the opposite infinity, so the first valid value sets both of
            // them; if no value passes the filters, they stay infinite.
            double min = double.PositiveInfinity, max = double.NegativeInfinity;
            var id = (TGridColumns)t1.columnID;

            // Calculate Min and Max of the column
            foreach (var data in Pairs)
            {
                var obj = data.GetMeasureValue(id);
                if (obj == null)
                    continue;
                // Only int and double values count; any other type becomes NaN and is skipped, as
                // NaN doubles are.
                double val;
                if (obj is int)
                    val = (int)obj;
                else if (obj is double)
                    val = (double)obj;
                else
                    val = double.NaN;
                if (double.IsNaN(val))
                    continue;
                // Clamping happens before folding: with minLimit 0, maxLimit 1 and distanceFrom
                // 0.5, a value of 1.5 clamps to 1 and then folds to 0.5.
                if (!double.IsNaN(minLimit))
                    val = Math.Max(val, minLimit);
                if (!double.IsNaN(maxLimit))
                    val = Math.Min(val, maxLimit);
                if (!double.IsNaN(distanceFrom))
                    val = Math.Abs(val - distanceFrom);

                if (val > max)
                    max = val;
                if (val < min)
                    min = val;
            }

            // For COLORIZE_DESCENDING the range is negated and swapped so that negated values still
            // fall inside it. Values from 2 to 10 give min -10 and max -2, and a value of 4 is
            // later mapped to -4.
            if (order == beeUI.GenericColumnTag.TColorizeOrder.COLORIZE_DESCENDING)
            {
                var tmp = -min;
                min = -max;
                max = tmp;
            }

            // Colorize the column
            t1.ColorInfo = new beeUI.GenericColumnTag.ColumnColorizationInfo()
            {
                MaxValue = max,
                MinValue = min,
                ColorOrder = order,
                ColorCenterValue = distanceFrom,
                Colored = true,
            };

            // With no numeric values, col keeps ColorInfo with infinite bounds, the linked columns
            // get no ColorInfo and no cell colors are added.
            if (double.IsInfinity(min) || double.IsInfinity(max))
                return;

            // Each linked tag gets the same range, order and center, and records col's index as
            // ColorParent.
            if (col2 != null)
            {
                var t2 = ((GridElement)col2).Tag as beeUI.GenericColumnTag;
                if (t2 != null)
                    t2.ColorInfo = new beeUI.GenericColumnTag.ColumnColorizationInfo()
                    {
                        MaxValue = max,
                        MinValue = min,
                        ColorOrder = order,
                        ColorCenterValue = distanceFrom,
                        ColorParent = col.ColumnIndex,
                        Colored = true
                    };

            }

            if (col3 != null)
            {
                var t3 = ((GridElement)col3).Tag as beeUI.GenericColumnTag;
                if (t3 is beeUI.GenericColumnTag)
                    t3.ColorInfo = new beeUI.GenericColumnTag.ColumnColorizationInfo()
                    {
                        MaxValue = max,
                        MinValue = min,
                        ColorOrder = order,
                        ColorCenterValue = distanceFrom,
                        ColorParent = col.ColumnIndex,
                        Colored = true
                    };

            }

            if (col4 != null)
            {
                var t4 = ((GridElement)col4).Tag as beeUI.GenericColumnTag;
                if (t4 != null)
                    t4.ColorInfo = new beeUI.GenericColumnTag.ColumnColorizationInfo()
                    {
                        MaxValue = max,
                        MinValue = min,
                        ColorOrder = order,
                        ColorCenterValue = distanceFrom,
                        ColorParent = col.ColumnIndex,
                        Colored = true
                    };
            }

            // color the result data
            foreach (var data in Pairs)
            {
                // ColorInfo was just set above, so every pair is mapped against the same range,
                // order and center.
                var objColorInfo = t1.ColorInfo;
                var obj = data.GetMeasureValue(id);
                if (obj == null)
                    continue;
                if (obj is string)
                    continue;
                // A value that is not null, string, int or double stays 0 here and is then
                // clamped.
                double val = 0;
                if (obj is int)
                    val = (int)obj;
                else if (obj is double)
                    val = (double)obj;
                if (!double.IsNaN(minLimit))
                    val = Math.Max(val, minLimit);
                if (!double.IsNaN(maxLimit))
                    val = Math.Min(val, maxLimit);
                if (objColorInfo == null)
                    continue;
                // The center comes from the stored ColorInfo, which holds distanceFrom, so this
                // fold matches the one used to find the range.
                if (!double.IsNaN(objColorInfo.ColorCenterValue))
                    val = Math.Abs(val - objColorInfo.ColorCenterValue);
                // This negation matches the swapped range built for COLORIZE_DESCENDING, so that order
                // maps to the opposite end of the scale.
                if (objColorInfo.ColorOrder != beeUI.GenericColumnTag.TColorizeOrder.COLORIZE_ASCENDING)
                    val = -val;

                // The value is mapped against the stored min and max; the selected background is a
                // darkened form of that color.
                var color = CalculateColor(val, objColorInfo.MinValue, objColorInfo.MaxValue, 255);
                var colorInverted = Darken(color);
                // GetBrightness gives a value from 0 to 1, so this gives 0 to 255. At 0.6 it is
                // 153, which is at least 127, so the text is black and the selected text is dark
                // olive.
                var brightness = color.GetBrightness() * 255;
                var foreColorBackColorContrast = brightness >= 127 ? Color.Black : Color.White;
                var foreColor = Color.FromArgb(192, 192, 0);
                if (brightness >= 127)
                    foreColor = Color.FromArgb(64, 64, 0);

                // Colors are keyed by column id on each pair, so the grid can look up each cell's
                // colors by its column.
                data.BackgroundColor.Add(id, color);
                data.ForegroundColor.Add(id, foreColorBackColorContrast);
                data.SelectedBackgroundColor.Add(id, colorInverted);
                data.SelectedForegroundColor.Add(id, foreColor);

                // Each linked column gets the same four colors as col, keyed by its own column id.
                if (col2 != null)
                {
                    var t2 = ((GridElement)col2).Tag as beeUI.GenericColumnTag;
                    if (t2 is beeUI.GenericColumnTag)
                    {
                        data.BackgroundColor.Add((TGridColumns)t2.columnID, color);
                        data.ForegroundColor.Add((TGridColumns)t2.columnID, foreColorBackColorContrast);
                        data.SelectedBackgroundColor.Add((TGridColumns)t2.columnID, colorInverted);
                        data.SelectedForegroundColor.Add((TGridColumns)t2.columnID, foreColor);
                    }
                }
                if (col3 != null)
                {
                    var t3 = ((GridElement)col3).Tag as beeUI.GenericColumnTag;
                    if (t3 is beeUI.GenericColumnTag)
                    {
                        data.BackgroundColor.Add((TGridColumns)t3.columnID, color);
                        data.ForegroundColor.Add((TGridColumns)t3.columnID, foreColorBackColorContrast);
                        data.SelectedBackgroundColor.Add((TGridColumns)t3.columnID, colorInverted);
                        data.SelectedForegroundColor.Add((TGridColumns)t3.columnID, foreColor);
                    }
                }
                if (col4 != null)
                {
                    var t4 = ((GridElement)col4).Tag as beeUI.GenericColumnTag;
                    if (t4 is beeUI.GenericColumnTag)
                    {
                        data.BackgroundColor.Add((TGridColumns)t4.columnID, color);
                        data.ForegroundColor.Add((TGridColumns)t4.columnID, foreColorBackColorContrast);
                        data.SelectedBackgroundColor.Add((TGridColumns)t4.columnID, colorInverted);
                        data.SelectedForegroundColor.Add((TGridColumns)t4.columnID, foreColor);
                    }
                }
            }
        }
    }
}
